using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Xml.Serialization;
using Melvanex.ExForms;
using Melvanex.ExInterfaces;
using Melvanex.ExVariables;
using Melvanex.BelteTia;
using Melvanex.ExSequences;

namespace Melvanex.ExPageControls
{
	// ------------------------------------------------------------------------
	/// <summary>
	/// A page control that shows its variable's value as text and lets the user type a new one.
	/// </summary>
	[Serializable]
	public class PageEditBox : PageControl
	{
		private TextBox textBox;
		private Variable variable;
		private Variable scaleVariable;
		private Variable formatVariable;
		private bool monitoring = false;
		private bool selfModifying = false;
		private bool showing = false;
		private bool pending = false;
		private string modifiedColor = "Red";
		private string variableName = "";
		private bool isAutoUpdate = false;
		private string displayFormat = "";
		private string displayScale = "";
		private TriggerVariable triggerVariable = new TriggerVariable();

		// ------------------------------------------------------------------------
		/// <summary>
		/// Constructor.
		/// </summary>
		public PageEditBox()
		{
			textBox = new TextBox();
			textBox.Name = "EditBox";
			textBox.ContextMenu = new ContextMenu();
			textBox.ContextMenu.Popup += new EventHandler(OnContextMenuPopup);
			textBox.KeyPress += new KeyPressEventHandler(OnKeyPress);
			textBox.Leave += new EventHandler(OnLeave);
			textBox.TextChanged += new EventHandler(OnTextChanged);
			SetControl(textBox);
			BackColor = "Window";
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Releases the box, its read monitor and its bindings.
		/// </summary>
		public override void Dispose()
		{
			if (application != null)
				application.ui.AppEvent -= new ApplicationEventHandler(OnApplicationEvent);
			SetVariable(null);
			SetScaleVariable(null);
			SetFormatVariable(null);
			textBox.Dispose();
			triggerVariable.Dispose();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Binds the box to the application and shows its variable.
		/// </summary>
		public override void OnLoad(ExApplication application)
		{
			base.OnLoad(application);
			application.ui.AppEvent += new ApplicationEventHandler(OnApplicationEvent);
			triggerVariable.OnLoad(this);
			CheckOpenedVariables(application);
			UpdateEditBox();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The type name shown in lists.
		/// </summary>
		[XmlIgnore]
		public override string TypeName
		{
			get { return "EditBox"; }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// True while the page holding the box is shown.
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
		/// False while the box sits on a tab page that is not selected.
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
		/// The colour name of the text while a change is not yet entered or written.
		/// </summary>
		[DefaultValue("Red")]
		public string ModifiedColor
		{
			get { return modifiedColor; }
			set
			{
				if (modifiedColor != value)
				{
					modifiedColor = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.ModifiedColor, value, true);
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
						UpdateEditBox();
					}
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// If true, the value cannot be edited.
		/// </summary>
		[DefaultValue(false)]
		public bool ReadOnly
		{
			get { return textBox.ReadOnly; }
			set
			{
				if (textBox.ReadOnly != value)
				{
					textBox.ReadOnly = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.ReadOnly, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// If true, an entered value is written to the drive at once.
		/// </summary>
		[DefaultValue(false)]
		public bool IsAutoUpdate
		{
			get { return isAutoUpdate; }
			set
			{
				if (isAutoUpdate != value)
				{
					isAutoUpdate = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.AutoUpdate, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The border drawn around the box.
		/// </summary>
		[DefaultValue(BorderStyle.Fixed3D)]
		public BorderStyle BorderStyle
		{
			get { return textBox.BorderStyle; }
			set
			{
				if (textBox.BorderStyle != value)
				{
					textBox.BorderStyle = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.BorderStyle, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The horizontal alignment of the text.
		/// </summary>
		[DefaultValue(HorizontalAlignment.Left)]
		public HorizontalAlignment TextAlign
		{
			get { return textBox.TextAlign; }
			set
			{
				if (textBox.TextAlign != value)
				{
					textBox.TextAlign = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.TextAlign, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The number format of the shown value (e.g. "0.00"), or the design name of a variable
		/// that holds it.
		/// </summary>
		[DefaultValue("")]
		public string DisplayFormat
		{
			get { return displayFormat; }
			set
			{
				if (displayFormat != value)
				{
					displayFormat = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.DisplayFormat, value, true);
					if (application != null)
						SetFormatVariable(application.GetVariable(displayFormat));
					UpdateEditBox();
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The factor the value is shown multiplied by (an entry is divided by it); a number or
		/// the design name of a variable that holds it.
		/// </summary>
		[DefaultValue("")]
		public string DisplayScale
		{
			get { return displayScale; }
			set
			{
				if (displayScale != value)
				{
					displayScale = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.DisplayScale, value, true);
					if (application != null)
						SetScaleVariable(application.GetVariable(displayScale));
					UpdateEditBox();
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
		/// The trigger patterns of this control.
		/// </summary>
		public TriggerVariable TriggerVariable
		{
			get { return triggerVariable; }
			set
			{
				if (triggerVariable != value)
				{
					triggerVariable = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.TriggerVariable, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		private void OnApplicationEvent(ApplicationEvent appEvent, object obj)
		{
			switch (appEvent)
			{
				case ApplicationEvent.OpenedDrive:
				case ApplicationEvent.OpenedPage:
					CheckOpenedVariables((IVariableOwner)obj);
					UpdateEditBox();
					break;
				case ApplicationEvent.ClosedDrive:
				case ApplicationEvent.ClosedPage:
					IVariableOwner owner = (IVariableOwner)obj;
					if (scaleVariable != null && owner.HasVariable(scaleVariable))
						SetScaleVariable(null);
					if (formatVariable != null && owner.HasVariable(formatVariable))
						SetFormatVariable(null);
					if (variable != null && owner.HasVariable(variable))
						SetVariable(null);
					UpdateEditBox();
					break;
			}
		}

		// ------------------------------------------------------------------------
		private void CheckOpenedVariables(IVariableOwner owner)
		{
			if (scaleVariable == null)
				SetScaleVariable(owner.GetVariable(displayScale));
			if (formatVariable == null)
				SetFormatVariable(owner.GetVariable(displayFormat));
			if (variable == null)
				SetVariable(owner.GetVariable(variableName));
		}

		// ------------------------------------------------------------------------
		private void SetVariable(Variable v)
		{
			if (variable != null)
			{
				variable.ValueChanged -= new VariableValueChangedEventHandler(OnVariableValueChanged);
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
				variable.ValueChanged += new VariableValueChangedEventHandler(OnVariableValueChanged);
				variable.PropertyChanged += new VariablePropertyChangedEventHandler(OnVariablePropertyChanged);
				if (variable.Connection != null)
					variable.Connection.ConnectionEvent += new ConnectionEventHandler(OnConnectionEvent);
			}
			UpdateStatus();
			IsEnabled = variable != null && variable.Access != VarAccess.READ_ONLY;
		}

		// ------------------------------------------------------------------------
		private void SetScaleVariable(Variable v)
		{
			if (scaleVariable != null)
				scaleVariable.ValueChanged -= new VariableValueChangedEventHandler(OnOtherValueChanged);
			scaleVariable = v;
			if (scaleVariable != null)
				scaleVariable.ValueChanged += new VariableValueChangedEventHandler(OnOtherValueChanged);
		}

		// ------------------------------------------------------------------------
		private void SetFormatVariable(Variable v)
		{
			if (formatVariable != null)
				formatVariable.ValueChanged -= new VariableValueChangedEventHandler(OnOtherValueChanged);
			formatVariable = v;
			if (formatVariable != null)
				formatVariable.ValueChanged += new VariableValueChangedEventHandler(OnOtherValueChanged);
		}

		// ------------------------------------------------------------------------
		private void OnVariableValueChanged(Variable v, string newValue)
		{
			UpdateEditBox();
			// only an entry made here is written, and only with auto update
			if (selfModifying && isAutoUpdate)
				variable.WriteToDrive();
		}

		// ------------------------------------------------------------------------
		private void OnOtherValueChanged(Variable v, string newValue)
		{
			UpdateEditBox();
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
			UpdateEditBox();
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
		/// The display scale: its variable's value, else its text as a number, else 1.
		/// </summary>
		private double Scale()
		{
			if (scaleVariable != null)
				return scaleVariable.GetDouble();
			double d;
			return double.TryParse(displayScale, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 1;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Shows the value times the scale in the display format, in the text colour (the
		/// modified colour while the variable holds a change not yet written).
		/// </summary>
		private void UpdateEditBox()
		{
			if (updatePage && application != null)
				triggerVariable.OnLoad(this);

			showing = true;
			if (variable == null)
				textBox.Text = "";
			else if (variable.VarType == VarType.STRING || variable.VarType == VarType.BLOB)
				textBox.Text = variable.GetString();
			else
			{
				double d = variable.GetDouble() * Scale();
				string format = (formatVariable != null) ? formatVariable.GetString() : displayFormat;
				try
				{
					textBox.Text = d.ToString(format);
				}
				catch (FormatException)
				{
					textBox.Text = d.ToString();
				}
			}
			showing = false;
			pending = false;
			textBox.ForeColor = (variable != null && variable.Modified) ? ColorFromName(modifiedColor) : ColorFromName(ForeColor);
		}

		// ------------------------------------------------------------------------
		private void OnTextChanged(object sender, EventArgs e)
		{
			if (!showing)
			{
				pending = true;
				textBox.ForeColor = ColorFromName(modifiedColor);
			}
		}

		// ------------------------------------------------------------------------
		private void OnKeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
			{
				Enter();
				e.Handled = true;
			}
			else if (e.KeyChar == (char)Keys.Escape)
			{
				UpdateEditBox();
				e.Handled = true;
			}
		}

		// ------------------------------------------------------------------------
		private void OnLeave(object sender, EventArgs e)
		{
			if (pending)
				Enter();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Sets the variable from the typed text divided by the scale. A text that is no number
		/// (or that the variable's type refuses) leaves the variable as it was and shows its
		/// value again.
		/// </summary>
		public void Enter()
		{
			if (variable == null || textBox.ReadOnly || isEditMode)
				return;
			selfModifying = true;
			variable.Updating = true;
			try
			{
				if (variable.VarType == VarType.STRING || variable.VarType == VarType.BLOB)
					variable.SetValue(textBox.Text);
				else
				{
					double d;
					if (!double.TryParse(textBox.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out d)
						&& !double.TryParse(textBox.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
						throw new FormatException("\"" + textBox.Text + "\" is not a number.");
					d /= Scale();
					if (variable.VarType != VarType.DOUBLE)
						d = Math.Round(d);
					variable.SetValue(d);
				}
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLineIf(application.ui.logSwitch.TraceInfo, variable.Name + ": entry refused: " + ex.Message, "INFO");
			}
			variable.Updating = false;
			selfModifying = false;
			UpdateEditBox();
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
		/// Builds the menu: the drive read and write at run time, Delete and the properties
		/// dialog in design mode.
		/// </summary>
		protected void OnContextMenuPopup(object sender, EventArgs e)
		{
			textBox.ContextMenu.MenuItems.Clear();
			if (isEditMode)
				textBox.ContextMenu.MenuItems.AddRange(new MenuItem[] {
					new MenuItem("Delete EditBox", new EventHandler(OnDelete)),
					new MenuItem("-") });
			else if (variable != null && variable.IsDriveVariable)
				textBox.ContextMenu.MenuItems.AddRange(new MenuItem[] {
					new MenuItem("Write current value to connected drive", new EventHandler(OnWriteToDrive)),
					new MenuItem("Read value from connected drive", new EventHandler(OnReadFromDrive)),
					new MenuItem("-") });
			if (application.ui.allowDesignMode || isEditMode)
				textBox.ContextMenu.MenuItems.Add(new MenuItem("EditBox Properties", new EventHandler(OnProperties)));
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Opens the box's properties dialog.
		/// </summary>
		public void OnProperties(object sender, EventArgs e)
		{
			PageEditBoxPropertiesDlg dlg = new PageEditBoxPropertiesDlg(this, application);
			dlg.ShowDialog();
			dlg.Dispose();
		}
	}
}
