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
	/// A page control that shows the entry of a variable list that matches its variable's value.
	/// </summary>
	[Serializable]
	public class PageEnumMonitor : PageControl
	{
		private Label label;
		private Variable variable;
		private Variable maskVariable;
		private Vcollection list;
		private bool monitoring = false;
		private string variableName = "";
		private string variablesList = "";
		private string mask = "";

		// ------------------------------------------------------------------------
		/// <summary>
		/// Constructor.
		/// </summary>
		public PageEnumMonitor()
		{
			label = new Label();
			label.Name = "EnumMonitor";
			label.BorderStyle = BorderStyle.Fixed3D;
			label.TextAlign = ContentAlignment.MiddleLeft;
			label.ContextMenu = new ContextMenu();
			label.ContextMenu.Popup += new EventHandler(OnContextMenuPopup);
			SetControl(label);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Releases the monitor, its read monitor and its bindings.
		/// </summary>
		public override void Dispose()
		{
			if (application != null)
				application.ui.AppEvent -= new ApplicationEventHandler(OnApplicationEvent);
			SetVariable(null);
			SetMaskVariable(null);
			SetList(null);
			label.Dispose();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Binds the monitor to the application and shows its variable's entry.
		/// </summary>
		public override void OnLoad(ExApplication application)
		{
			base.OnLoad(application);
			application.ui.AppEvent += new ApplicationEventHandler(OnApplicationEvent);
			CheckOpenedVariables(application);
			UpdateEnumMonitor();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The type name shown in lists.
		/// </summary>
		[XmlIgnore]
		public override string TypeName
		{
			get { return "EnumMonitor"; }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// True while the page holding the monitor is shown.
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
		/// False while the monitor sits on a tab page that is not selected.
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
						UpdateEnumMonitor();
					}
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The design name of the variable list whose entries this control shows.
		/// </summary>
		[DefaultValue("")]
		public string VariablesList
		{
			get { return variablesList; }
			set
			{
				if (variablesList != value)
				{
					variablesList = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.VariableList, value, true);
					if (application != null)
					{
						SetList(application.GetStructure(variablesList));
						UpdateEnumMonitor();
					}
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The bit mask applied to the variable's value; a number or a variable's design name.
		/// </summary>
		[DefaultValue("")]
		public string Mask
		{
			get { return mask; }
			set
			{
				if (mask != value)
				{
					mask = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.Mask, value, true);
					if (application != null)
						SetMaskVariable(application.GetVariable(mask));
					UpdateEnumMonitor();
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
		private void OnApplicationEvent(ApplicationEvent appEvent, object obj)
		{
			switch (appEvent)
			{
				case ApplicationEvent.OpenedDrive:
				case ApplicationEvent.OpenedPage:
					CheckOpenedVariables((IVariableOwner)obj);
					UpdateEnumMonitor();
					break;
				case ApplicationEvent.ClosedDrive:
				case ApplicationEvent.ClosedPage:
					IVariableOwner owner = (IVariableOwner)obj;
					if (list != null && owner.HasStructure(list))
						SetList(null);
					if (maskVariable != null && owner.HasVariable(maskVariable))
						SetMaskVariable(null);
					if (variable != null && owner.HasVariable(variable))
						SetVariable(null);
					UpdateEnumMonitor();
					break;
			}
		}

		// ------------------------------------------------------------------------
		private void CheckOpenedVariables(IVariableOwner owner)
		{
			if (maskVariable == null)
				SetMaskVariable(owner.GetVariable(mask));
			if (list == null)
				SetList(owner.GetStructure(variablesList));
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
		}

		// ------------------------------------------------------------------------
		private void SetMaskVariable(Variable v)
		{
			if (maskVariable != null)
				maskVariable.ValueChanged -= new VariableValueChangedEventHandler(OnValueChanged);
			maskVariable = v;
			if (maskVariable != null)
				maskVariable.ValueChanged += new VariableValueChangedEventHandler(OnValueChanged);
		}

		// ------------------------------------------------------------------------
		private void SetList(Vcollection vc)
		{
			if (list != null)
				list.PropertyChanged -= new VariablePropertyChangedEventHandler(OnListPropertyChanged);
			list = vc;
			if (list != null)
				list.PropertyChanged += new VariablePropertyChangedEventHandler(OnListPropertyChanged);
		}

		// ------------------------------------------------------------------------
		private void OnValueChanged(Variable v, string newValue)
		{
			UpdateEnumMonitor();
		}

		// ------------------------------------------------------------------------
		private void OnListPropertyChanged(object sender, VariableProperty property, object obj)
		{
			UpdateEnumMonitor();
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
			UpdateEnumMonitor();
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
		/// Shows the display name of the list's first variable whose value matches the
		/// variable's in the masked bits (in the whole value without a mask); nothing when none
		/// matches.
		/// </summary>
		private void UpdateEnumMonitor()
		{
			label.Text = "";
			if (variable == null || list == null)
				return;
			uint m = 0xFFFFFFFF;
			bool masked = maskVariable != null || (mask.Length != 0 && uint.TryParse(mask, out m));
			if (maskVariable != null)
				m = maskVariable.GetUint32();
			foreach (Variable v in list.Variables)
				if (masked ? (variable.GetUint32() & m) == (v.GetUint32() & m)
					: variable.VarType == VarType.STRING ? variable.GetString() == v.GetString()
					: variable.GetDouble() == v.GetDouble())
				{
					label.Text = v.DisplayName;
					return;
				}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Builds the menu: Delete in design mode.
		/// </summary>
		protected void OnContextMenuPopup(object sender, EventArgs e)
		{
			label.ContextMenu.MenuItems.Clear();
			if (isEditMode)
				label.ContextMenu.MenuItems.Add(new MenuItem("Delete EnumMonitor", new EventHandler(OnDelete)));
		}
	}
}
