using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using Melvanex.ExForms;
using Melvanex.ExInterfaces;
using Melvanex.ExVariables;
using Melvanex.BelteTia;

namespace Melvanex.ExPageControls
{
	// ------------------------------------------------------------------------
	/// <summary>
	/// A page control that sets or clears a bit pattern in its variable when checked.
	/// </summary>
	[Serializable]
	public class PageCheckBox : PageControl
	{
		private CheckBox checkBox;
		private Variable variable;
		private Variable textVariable;
		private Variable patternVariable;
		private bool monitoring = false;
		private bool showing = false;
		private string text = "";
		private string variableName = "";
		private string pattern = "";

		// ------------------------------------------------------------------------
		/// <summary>
		/// Constructor.
		/// </summary>
		public PageCheckBox()
		{
			checkBox = new CheckBox();
			checkBox.Name = "CheckBox";
			checkBox.ContextMenu = new ContextMenu();
			checkBox.ContextMenu.Popup += new EventHandler(OnContextMenuPopup);
			checkBox.CheckedChanged += new EventHandler(OnCheckedChanged);
			SetControl(checkBox);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Releases the check box, its read monitor and its bindings.
		/// </summary>
		public override void Dispose()
		{
			if (application != null)
				application.ui.AppEvent -= new ApplicationEventHandler(OnApplicationEvent);
			SetVariable(null);
			SetTextVariable(null);
			SetPatternVariable(null);
			checkBox.Dispose();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Binds the check box to the application and shows its variable.
		/// </summary>
		public override void OnLoad(ExApplication application)
		{
			base.OnLoad(application);
			application.ui.AppEvent += new ApplicationEventHandler(OnApplicationEvent);
			CheckOpenedVariables(application);
			UpdateCheckBox();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The type name shown in lists.
		/// </summary>
		[XmlIgnore]
		public override string TypeName
		{
			get { return "CheckBox"; }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// True while the page holding the check box is shown.
		/// </summary>
		[XmlIgnore]
		public override bool IsVisible
		{
			get { return isVisible; }
			set
			{
				base.IsVisible = value;
				UpdateStatus();
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// False while the check box sits on a tab page that is not selected.
		/// </summary>
		[XmlIgnore]
		public override bool IsTabVisible
		{
			get { return isTabVisible; }
			set
			{
				base.IsTabVisible = value;
				UpdateStatus();
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The text shown beside the check box, or a variable's design name whose display name
		/// is shown.
		/// </summary>
		[DefaultValue("")]
		public string Text
		{
			get { return text; }
			set
			{
				if (text != value)
				{
					text = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.Text, value, true);
					SetTextVariable(application == null ? null : application.GetVariable(text));
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The design name of the variable this control is bound to.
		/// </summary>
		[DefaultValue("")]
		public string VariableName
		{
			get { return variableName; }
			set
			{
				if (variableName != value)
				{
					variableName = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.Variable, value, true);
					if (application != null)
					{
						SetVariable(application.GetVariable(variableName));
						UpdateCheckBox();
					}
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The bit pattern written when the box is checked; a value or a variable's design name.
		/// </summary>
		[DefaultValue("")]
		public string Pattern
		{
			get { return pattern; }
			set
			{
				if (pattern != value)
				{
					pattern = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.Pattern, value, true);
					if (application != null)
						SetPatternVariable(application.GetVariable(pattern));
					UpdateCheckBox();
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Whether the hosted control takes input; set by trigger actions.
		/// </summary>
		[XmlIgnore]
		public bool Enabled
		{
			get { return control.Enabled; }
			set { control.Enabled = value; }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Whether the hosted control is shown; set by trigger actions.
		/// </summary>
		[XmlIgnore]
		public bool Visible
		{
			get { return control.Visible; }
			set { control.Visible = value; }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// If false, property changes are not reported to the page (trigger actions clear it).
		/// </summary>
		[XmlIgnore]
		public bool UpdatePage
		{
			get { return updatePage; }
			set { updatePage = value; }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Checks or unchecks the box as if it had been clicked.
		/// </summary>
		public void OnCheckBoxCheckUnCheck(bool check)
		{
			if (checkBox.Checked != check)
				checkBox.Checked = check;
			else
				Write(check);
		}

		// ------------------------------------------------------------------------
		private void OnApplicationEvent(ApplicationEvent appEvent, object obj)
		{
			switch (appEvent)
			{
				case ApplicationEvent.OpenedDrive:
				case ApplicationEvent.OpenedPage:
					CheckOpenedVariables((IVariableOwner)obj);
					UpdateCheckBox();
					break;
				case ApplicationEvent.ClosedDrive:
				case ApplicationEvent.ClosedPage:
					IVariableOwner owner = (IVariableOwner)obj;
					if (textVariable != null && owner.HasVariable(textVariable))
						SetTextVariable(null);
					if (patternVariable != null && owner.HasVariable(patternVariable))
						SetPatternVariable(null);
					if (variable != null && owner.HasVariable(variable))
						SetVariable(null);
					UpdateCheckBox();
					break;
			}
		}

		// ------------------------------------------------------------------------
		private void CheckOpenedVariables(IVariableOwner owner)
		{
			if (textVariable == null)
				SetTextVariable(owner.GetVariable(text));
			if (patternVariable == null)
				SetPatternVariable(owner.GetVariable(pattern));
			if (variable == null)
				SetVariable(owner.GetVariable(variableName));
		}

		// ------------------------------------------------------------------------
		private void SetVariable(Variable v)
		{
			if (variable != null)
			{
				variable.ValueChanged -= new VariableValueChangedEventHandler(OnValueChanged);
				variable.PropertyChanged -= new VariablePropertyChangedEventHandler(OnVariablePropertyChanged);
				if (variable.Connection != null)
					variable.Connection.ConnectionEvent -= new ConnectionEventHandler(OnConnectionEvent);
				if (monitoring && variable.Connection != null)
					variable.Connection.RemoveMonitor(TransactionType.Read, variable);
				monitoring = false;
			}
			variable = v;
			if (variable != null)
			{
				variable.ValueChanged += new VariableValueChangedEventHandler(OnValueChanged);
				variable.PropertyChanged += new VariablePropertyChangedEventHandler(OnVariablePropertyChanged);
				if (variable.Connection != null)
					variable.Connection.ConnectionEvent += new ConnectionEventHandler(OnConnectionEvent);
			}
			UpdateStatus();
			IsEnabled = variable != null && variable.Access != VarAccess.READ_ONLY;
		}

		// ------------------------------------------------------------------------
		private void SetPatternVariable(Variable v)
		{
			if (patternVariable != null)
				patternVariable.ValueChanged -= new VariableValueChangedEventHandler(OnValueChanged);
			patternVariable = v;
			if (patternVariable != null)
				patternVariable.ValueChanged += new VariableValueChangedEventHandler(OnValueChanged);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Shows the variable's display name, or the text itself when it names no variable.
		/// </summary>
		private void SetTextVariable(Variable v)
		{
			if (textVariable != null)
				textVariable.PropertyChanged -= new VariablePropertyChangedEventHandler(OnTextVariablePropertyChanged);
			textVariable = v;
			if (textVariable != null)
			{
				textVariable.PropertyChanged += new VariablePropertyChangedEventHandler(OnTextVariablePropertyChanged);
				checkBox.Text = textVariable.DisplayName;
			}
			else
				checkBox.Text = IsVariableIdString(text) ? "" : text;
		}

		// ------------------------------------------------------------------------
		private void OnTextVariablePropertyChanged(object sender, VariableProperty property, object obj)
		{
			if (property == VariableProperty.DisplayName)
				checkBox.Text = (string)obj;
		}

		// ------------------------------------------------------------------------
		private void OnValueChanged(Variable v, string newValue)
		{
			UpdateCheckBox();
		}

		// ------------------------------------------------------------------------
		private void OnVariablePropertyChanged(object sender, VariableProperty property, object obj)
		{
			if (property == VariableProperty.Connection)
			{
				monitoring = false;
				if (obj is Connection)
					((Connection)obj).ConnectionEvent += new ConnectionEventHandler(OnConnectionEvent);
				UpdateStatus();
			}
			UpdateCheckBox();
		}

		// ------------------------------------------------------------------------
		private void OnConnectionEvent(Connection dc, ConnectionEventID e, object obj)
		{
			if (e == ConnectionEventID.Status)
				UpdateStatus();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Keeps a read monitor on the variable while it is on screen and its link is up.
		/// </summary>
		private void UpdateStatus()
		{
			if (monitoring && variable != null && variable.Connection != null)
				variable.Connection.RemoveMonitor(TransactionType.Read, variable);
			monitoring = false;
			if (variable == null || variable.Connection == null || !isVisible || !isTabVisible)
				return;
			ConnectionStatus status = variable.Connection.Status;
			if (status == ConnectionStatus.ONLINE || status == ConnectionStatus.ACTIVE)
				monitoring = variable.Connection.AddMonitor(TransactionType.Read, variable);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The bit pattern: its variable's value, else its text as a number; 1 when there is
		/// none or it is no number.
		/// </summary>
		private uint GetPattern()
		{
			if (patternVariable != null)
				return patternVariable.GetUint32();
			uint p;
			return uint.TryParse(pattern, out p) ? p : 1;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Checks the box while every bit of the pattern is set in the variable.
		/// </summary>
		private void UpdateCheckBox()
		{
			if (variable == null)
				return;
			uint pat = GetPattern();
			showing = true;
			checkBox.Checked = (variable.GetUint32() & pat) == pat;
			showing = false;
		}

		// ------------------------------------------------------------------------
		private void OnCheckedChanged(object sender, EventArgs e)
		{
			if (!showing)
				Write(checkBox.Checked);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Sets the pattern's bits in the variable when checked and clears them when not,
		/// keeping the other bits; a bound drive is written at once.
		/// </summary>
		private void Write(bool check)
		{
			if (variable == null || isEditMode)
				return;
			uint pat = GetPattern();
			uint val = variable.GetUint32();
			variable.Updating = true;
			try
			{
				variable.SetValue(check ? val | pat : val & ~pat);
				variable.WriteToDrive();
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLineIf(application.ui.logSwitch.TraceInfo, variable.Name + ": value refused: " + ex.Message, "INFO");
			}
			variable.Updating = false;
			UpdateCheckBox();
		}

		// ------------------------------------------------------------------------
		private void OnReadFromDrive(object sender, EventArgs e)
		{
			variable.ReadFromDrive();
		}

		// ------------------------------------------------------------------------
		private void OnWriteToDrive(object sender, EventArgs e)
		{
			variable.WriteToDrive();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Builds the menu: the drive read and write at run time, Delete in design mode.
		/// </summary>
		protected void OnContextMenuPopup(object sender, EventArgs e)
		{
			checkBox.ContextMenu.MenuItems.Clear();
			if (isEditMode)
				checkBox.ContextMenu.MenuItems.Add(new MenuItem("Delete CheckBox", new EventHandler(OnDelete)));
			else if (variable != null && variable.IsDriveVariable)
				checkBox.ContextMenu.MenuItems.AddRange(new MenuItem[] {
					new MenuItem("Write current value to connected drive", new EventHandler(OnWriteToDrive)),
					new MenuItem("Read value from connected drive", new EventHandler(OnReadFromDrive)) });
		}
	}
}
