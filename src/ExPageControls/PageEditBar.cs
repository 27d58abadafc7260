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
	/// A page control that sets its variable with a slider between a minimum and a maximum.
	/// </summary>
	[Serializable]
	public class PageEditBar : PageControl
	{
		private TrackBar trackBar;
		private Variable variable;
		private Variable minimumVariable;
		private Variable maximumVariable;
		private bool monitoring = false;
		private bool selfModifying = false;
		private string variableName = "";
		private string minimum = "0";
		private string maximum = "100";
		private int nsegments = 10;
		private int ticksPerSegment = 1;
		private bool isAutoUpdate = false;
		private TriggerVariable triggerVariable = new TriggerVariable();

		// ------------------------------------------------------------------------
		/// <summary>
		/// Constructor.
		/// </summary>
		public PageEditBar()
		{
			trackBar = new TrackBar();
			trackBar.Name = "EditBar";
			trackBar.AutoSize = false;
			trackBar.Orientation = Orientation.Vertical;
			trackBar.TickStyle = TickStyle.BottomRight;
			trackBar.Size = new Size(45, 150);
			trackBar.ContextMenu = new ContextMenu();
			trackBar.ContextMenu.Popup += new EventHandler(OnContextMenuPopup);
			trackBar.Scroll += new EventHandler(OnScroll);
			SetControl(trackBar);
			UpdateEditBar();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Releases the slider, its read monitor and its bindings.
		/// </summary>
		public override void Dispose()
		{
			if (application != null)
				application.ui.AppEvent -= new ApplicationEventHandler(OnApplicationEvent);
			SetVariable(null);
			SetLimitVariable(ref minimumVariable, null);
			SetLimitVariable(ref maximumVariable, null);
			trackBar.Dispose();
			triggerVariable.Dispose();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Binds the slider to the application and shows its variable.
		/// </summary>
		public override void OnLoad(ExApplication application)
		{
			base.OnLoad(application);
			application.ui.AppEvent += new ApplicationEventHandler(OnApplicationEvent);
			triggerVariable.OnLoad(this);
			CheckOpenedVariables(application);
			UpdateEditBar();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The type name shown in lists.
		/// </summary>
		[XmlIgnore]
		public override string TypeName
		{
			get { return "EditBar"; }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// True while the page holding the slider is shown.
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
		/// False while the slider sits on a tab page that is not selected.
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
						UpdateEditBar();
					}
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The value at the start of the slider; a number or a variable's design name.
		/// </summary>
		[DefaultValue("0")]
		public string Minimum
		{
			get { return minimum; }
			set
			{
				if (minimum != value)
				{
					minimum = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.Minimum, value, true);
					if (application != null)
						SetLimitVariable(ref minimumVariable, application.GetVariable(minimum));
					UpdateEditBar();
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The value at the end of the slider; a number or a variable's design name.
		/// </summary>
		[DefaultValue("100")]
		public string Maximum
		{
			get { return maximum; }
			set
			{
				if (maximum != value)
				{
					maximum = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.Maximum, value, true);
					if (application != null)
						SetLimitVariable(ref maximumVariable, application.GetVariable(maximum));
					UpdateEditBar();
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The number of scale segments (1 to 100).
		/// </summary>
		[DefaultValue(10)]
		public int Nsegments
		{
			get { return nsegments; }
			set
			{
				if (nsegments != value)
				{
					nsegments = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.Nsegments, value, true);
					UpdateEditBar();
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The number of ticks in each segment (1 to 10).
		/// </summary>
		[DefaultValue(1)]
		public int TicksPerSegment
		{
			get { return ticksPerSegment; }
			set
			{
				if (ticksPerSegment != value)
				{
					ticksPerSegment = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.TicksPerSegment, value, true);
					UpdateEditBar();
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Where the ticks are drawn.
		/// </summary>
		[DefaultValue(TickStyle.BottomRight)]
		public TickStyle TickStyle
		{
			get { return trackBar.TickStyle; }
			set
			{
				if (trackBar.TickStyle != value)
				{
					trackBar.TickStyle = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.TickStyle, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// If true, the slider runs from left to right ("EditBar (Horizontal)"), otherwise from
		/// bottom to top.
		/// </summary>
		[DefaultValue(false)]
		public bool Horizontal
		{
			get { return trackBar.Orientation == Orientation.Horizontal; }
			set
			{
				if (Horizontal != value)
				{
					trackBar.Orientation = value ? Orientation.Horizontal : Orientation.Vertical;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.Horizontal, value, true);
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
					UpdateEditBar();
					break;
				case ApplicationEvent.ClosedDrive:
				case ApplicationEvent.ClosedPage:
					IVariableOwner owner = (IVariableOwner)obj;
					if (minimumVariable != null && owner.HasVariable(minimumVariable))
						SetLimitVariable(ref minimumVariable, null);
					if (maximumVariable != null && owner.HasVariable(maximumVariable))
						SetLimitVariable(ref maximumVariable, null);
					if (variable != null && owner.HasVariable(variable))
						SetVariable(null);
					UpdateEditBar();
					break;
			}
		}

		// ------------------------------------------------------------------------
		private void CheckOpenedVariables(IVariableOwner owner)
		{
			if (minimumVariable == null)
				SetLimitVariable(ref minimumVariable, owner.GetVariable(minimum));
			if (maximumVariable == null)
				SetLimitVariable(ref maximumVariable, owner.GetVariable(maximum));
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
		private void SetLimitVariable(ref Variable limit, Variable v)
		{
			if (limit != null)
				limit.ValueChanged -= new VariableValueChangedEventHandler(OnLimitValueChanged);
			limit = v;
			if (limit != null)
				limit.ValueChanged += new VariableValueChangedEventHandler(OnLimitValueChanged);
		}

		// ------------------------------------------------------------------------
		private void OnVariableValueChanged(Variable v, string newValue)
		{
			UpdateEditBar();
			// only a move of this slider is written, and only with auto update
			if (selfModifying && isAutoUpdate)
				variable.WriteToDrive();
		}

		// ------------------------------------------------------------------------
		private void OnLimitValueChanged(Variable v, string newValue)
		{
			UpdateEditBar();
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
			UpdateEditBar();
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
		/// A limit's value: its variable's, else its text as a number (def when it is none).
		/// </summary>
		private static int Limit(Variable v, string text, int def)
		{
			if (v != null)
				return (int)v.GetDouble();
			int n;
			return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out n) ? n : def;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Sets the slider's range and scale from the limits and puts the thumb at the value,
		/// held at the ends outside them.
		/// </summary>
		private void UpdateEditBar()
		{
			if (updatePage && application != null)
				triggerVariable.OnLoad(this);

			int min = Limit(minimumVariable, minimum, 0);
			int max = Math.Max(min, Limit(maximumVariable, maximum, 100));
			trackBar.SetRange(min, max);
			int segment = Math.Max(1, (max - min) / Math.Max(1, nsegments));
			trackBar.LargeChange = segment;
			trackBar.TickFrequency = Math.Max(1, segment / Math.Max(1, ticksPerSegment));
			if (variable != null)
				trackBar.Value = (int)Math.Max(min, Math.Min(max, variable.GetDouble()));
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Sets the variable to where the user moved the thumb.
		/// </summary>
		private void OnScroll(object sender, EventArgs e)
		{
			if (variable == null || isEditMode)
				return;
			selfModifying = true;
			variable.Updating = true;
			try
			{
				variable.SetValue(trackBar.Value);
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLineIf(application.ui.logSwitch.TraceInfo, variable.Name + ": value refused: " + ex.Message, "INFO");
			}
			variable.Updating = false;
			selfModifying = false;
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
			trackBar.ContextMenu.MenuItems.Clear();
			if (isEditMode)
				trackBar.ContextMenu.MenuItems.AddRange(new MenuItem[] {
					new MenuItem("Delete EditBar", new EventHandler(OnDelete)),
					new MenuItem("-") });
			else if (variable != null && variable.IsDriveVariable)
				trackBar.ContextMenu.MenuItems.AddRange(new MenuItem[] {
					new MenuItem("Write current value to connected drive", new EventHandler(OnWriteToDrive)),
					new MenuItem("Read value from connected drive", new EventHandler(OnReadFromDrive)),
					new MenuItem("-") });
			if (application.ui.allowDesignMode || isEditMode)
				trackBar.ContextMenu.MenuItems.Add(new MenuItem("EditBar Properties", new EventHandler(OnProperties)));
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Opens the slider's properties dialog.
		/// </summary>
		public void OnProperties(object sender, EventArgs e)
		{
			PageEditBarPropertiesDlg dlg = new PageEditBarPropertiesDlg(this, application);
			dlg.ShowDialog();
			dlg.Dispose();
		}
	}
}
