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
	/// A page control that shows and steps its variable's value with up and down buttons.
	/// </summary>
	[Serializable]
	public class PageSpinBox : PageControl
	{
		private NumericUpDown spinBox;
		private Variable variable;
		private Variable scaleVariable;
		private bool monitoring = false;
		private bool selfModifying = false;
		private bool showing = false;
		private int minimum = 0;
		private int maximum = 100;
		private int increment = 1;
		private string modifiedColor = "Red";
		private string variableName = "";
		private bool isAutoUpdate = false;
		private string displayScale = "";
		private TriggerVariable triggerVariable = new TriggerVariable();

		// ------------------------------------------------------------------------
		/// <summary>
		/// Constructor.
		/// </summary>
		public PageSpinBox()
		{
			spinBox = new NumericUpDown();
			spinBox.Name = "SpinBox";
			spinBox.ContextMenu = new ContextMenu();
			spinBox.ContextMenu.Popup += new EventHandler(OnContextMenuPopup);
			spinBox.ValueChanged += new EventHandler(OnSpinBoxValueChanged);
			SetControl(spinBox);
			BackColor = "Window";
			UpdateSpinBox();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Releases the spin box, its read monitor and its bindings.
		/// </summary>
		public override void Dispose()
		{
			if (application != null)
				application.ui.AppEvent -= new ApplicationEventHandler(OnApplicationEvent);
			SetVariable(null);
			SetScaleVariable(null);
			spinBox.Dispose();
			triggerVariable.Dispose();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Binds the spin box to the application and shows its variable.
		/// </summary>
		public override void OnLoad(ExApplication application)
		{
			base.OnLoad(application);
			application.ui.AppEvent += new ApplicationEventHandler(OnApplicationEvent);
			triggerVariable.OnLoad(this);
			CheckOpenedVariables(application);
			UpdateSpinBox();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The type name shown in lists.
		/// </summary>
		[XmlIgnore]
		public override string TypeName
		{
			get { return "SpinBox"; }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// True while the page holding the spin box is shown.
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
		/// False while the spin box sits on a tab page that is not selected.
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
		/// The lowest value, as shown (after the display scale).
		/// </summary>
		[DefaultValue(0)]
		public int Minimum
		{
			get { return minimum; }
			set
			{
				if (minimum != value)
				{
					minimum = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.Minimum, value, true);
					UpdateSpinBox();
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The highest value, as shown (after the display scale).
		/// </summary>
		[DefaultValue(100)]
		public int Maximum
		{
			get { return maximum; }
			set
			{
				if (maximum != value)
				{
					maximum = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.Maximum, value, true);
					UpdateSpinBox();
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The step of the up and down buttons.
		/// </summary>
		[DefaultValue(1)]
		public int Increment
		{
			get { return increment; }
			set
			{
				if (increment != value)
				{
					increment = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.Increment, value, true);
					UpdateSpinBox();
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The colour name of the text while an edit is not yet written.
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
					UpdateSpinBox();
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
						UpdateSpinBox();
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
			get { return spinBox.ReadOnly; }
			set
			{
				if (spinBox.ReadOnly != value)
				{
					spinBox.ReadOnly = value;
					spinBox.InterceptArrowKeys = !value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.ReadOnly, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// If true, a new value is written to the drive at once when a connection is active.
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
		/// The border drawn around the spin box.
		/// </summary>
		[DefaultValue(BorderStyle.Fixed3D)]
		public BorderStyle BorderStyle
		{
			get { return spinBox.BorderStyle; }
			set
			{
				if (spinBox.BorderStyle != value)
				{
					spinBox.BorderStyle = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.BorderStyle, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The alignment of the text in the spin box.
		/// </summary>
		[DefaultValue(HorizontalAlignment.Left)]
		public HorizontalAlignment TextAlign
		{
			get { return spinBox.TextAlign; }
			set
			{
				if (spinBox.TextAlign != value)
				{
					spinBox.TextAlign = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.TextAlign, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The display scale: a constant or a variable's design name such as Drive.Display.Units.x.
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
					UpdateSpinBox();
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
					UpdateSpinBox();
					break;
				case ApplicationEvent.ClosedDrive:
				case ApplicationEvent.ClosedPage:
					IVariableOwner owner = (IVariableOwner)obj;
					if (scaleVariable != null && owner.HasVariable(scaleVariable))
						SetScaleVariable(null);
					if (variable != null && owner.HasVariable(variable))
						SetVariable(null);
					UpdateSpinBox();
					break;
			}
		}

		// ------------------------------------------------------------------------
		private void CheckOpenedVariables(IVariableOwner owner)
		{
			if (scaleVariable == null)
				SetScaleVariable(owner.GetVariable(displayScale));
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
				scaleVariable.ValueChanged -= new VariableValueChangedEventHandler(OnScaleValueChanged);
			scaleVariable = v;
			if (scaleVariable != null)
				scaleVariable.ValueChanged += new VariableValueChangedEventHandler(OnScaleValueChanged);
		}

		// ------------------------------------------------------------------------
		private void OnVariableValueChanged(Variable v, string newValue)
		{
			UpdateSpinBox();
			// only a change made here is written, and only with auto update
			if (selfModifying && isAutoUpdate)
				variable.WriteToDrive();
		}

		// ------------------------------------------------------------------------
		private void OnScaleValueChanged(Variable v, string newValue)
		{
			UpdateSpinBox();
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
			UpdateSpinBox();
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
		/// Sets the limits and step and shows the value times the scale, held within the limits.
		/// </summary>
		private void UpdateSpinBox()
		{
			if (updatePage && application != null)
				triggerVariable.OnLoad(this);

			showing = true;
			spinBox.Minimum = minimum;
			spinBox.Maximum = Math.Max(minimum, maximum);
			spinBox.Increment = increment;
			double scale = Scale();
			// as many decimals as a fractional scale needs (0.1 shows one)
			spinBox.DecimalPlaces = (scale > 0 && scale < 1) ? Math.Min(10, (int)Math.Ceiling(-Math.Log10(scale) - 1e-9)) : 0;
			if (variable != null)
			{
				decimal d = (decimal)(variable.GetDouble() * scale);
				spinBox.Value = Math.Max(spinBox.Minimum, Math.Min(spinBox.Maximum, d));
			}
			showing = false;
			spinBox.ForeColor = (variable != null && variable.Modified) ? ColorFromName(modifiedColor) : ColorFromName(ForeColor);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Sets the variable from the value the user stepped to or typed, divided by the scale.
		/// </summary>
		private void OnSpinBoxValueChanged(object sender, EventArgs e)
		{
			if (showing || variable == null || isEditMode)
				return;
			selfModifying = true;
			variable.Updating = true;
			try
			{
				double d = (double)spinBox.Value / Scale();
				if (variable.VarType != VarType.DOUBLE)
					d = Math.Round(d);
				variable.SetValue(d);
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLineIf(application.ui.logSwitch.TraceInfo, variable.Name + ": value refused: " + ex.Message, "INFO");
			}
			variable.Updating = false;
			selfModifying = false;
			UpdateSpinBox();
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
			spinBox.ContextMenu.MenuItems.Clear();
			if (isEditMode)
				spinBox.ContextMenu.MenuItems.AddRange(new MenuItem[] {
					new MenuItem("Delete SpinBox", new EventHandler(OnDelete)),
					new MenuItem("-") });
			else if (variable != null && variable.IsDriveVariable)
				spinBox.ContextMenu.MenuItems.AddRange(new MenuItem[] {
					new MenuItem("Write current value to connected drive", new EventHandler(OnWriteToDrive)),
					new MenuItem("Read value from connected drive", new EventHandler(OnReadFromDrive)),
					new MenuItem("-") });
			if (application.ui.allowDesignMode || isEditMode)
				spinBox.ContextMenu.MenuItems.Add(new MenuItem("SpinBox Properties", new EventHandler(OnProperties)));
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Opens the spin box's properties dialog.
		/// </summary>
		public void OnProperties(object sender, EventArgs e)
		{
			PageSpinBoxPropertiesDlg dlg = new PageSpinBoxPropertiesDlg(this, application);
			dlg.ShowDialog();
			dlg.Dispose();
		}
	}
}
