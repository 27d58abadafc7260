using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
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
	/// A page control that shows its variable as a bar between a minimum and a maximum.
	/// </summary>
	[Serializable]
	public class PageMeter : PageControl
	{
		private ExMeter meter;
		private Variable variable;
		private Variable minimumVariable;
		private Variable maximumVariable;
		private bool monitoring = false;
		private string variableName = "";
		private string minimum = "0";
		private string maximum = "100";
		private bool isRefreshable = false;
		private string startColor = "Green";
		private string endColor = "Red";
		private TriggerVariable triggerVariable = new TriggerVariable();

		// ------------------------------------------------------------------------
		/// <summary>
		/// Constructor.
		/// </summary>
		public PageMeter()
		{
			meter = new ExMeter();
			meter.StartColor = ColorFromName(startColor);
			meter.EndColor = ColorFromName(endColor);
			meter.ContextMenu = new ContextMenu();
			meter.ContextMenu.Popup += new EventHandler(OnContextMenuPopup);
			SetControl(meter);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Releases the meter, its read monitor and its bindings.
		/// </summary>
		public override void Dispose()
		{
			if (application != null)
				application.ui.AppEvent -= new ApplicationEventHandler(OnApplicationEvent);
			SetVariable(null);
			SetLimitVariable(ref minimumVariable, null);
			SetLimitVariable(ref maximumVariable, null);
			meter.Dispose();
			triggerVariable.Dispose();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Binds the meter to the application and shows its variable.
		/// </summary>
		public override void OnLoad(ExApplication application)
		{
			base.OnLoad(application);
			application.ui.AppEvent += new ApplicationEventHandler(OnApplicationEvent);
			triggerVariable.OnLoad(this);
			CheckOpenedVariables(application);
			UpdateMeter();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The type name shown in lists.
		/// </summary>
		[XmlIgnore]
		public override string TypeName
		{
			get { return "Meter"; }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// True while the page holding the meter is shown.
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
		/// False while the meter sits on a tab page that is not selected.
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
						UpdateMeter();
					}
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The value shown as empty; a number or a variable's design name.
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
					UpdateMeter();
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The value shown as full; a number or a variable's design name.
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
					UpdateMeter();
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// If true, the variable is read at the slow background rate while a connection is active.
		/// </summary>
		[DefaultValue(false)]
		public bool IsRefreshable
		{
			get { return isRefreshable; }
			set
			{
				if (isRefreshable != value)
				{
					isRefreshable = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.Refreshable, value, true);
					UpdateStatus();
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// If true, the bar fills from left to right, otherwise from bottom to top.
		/// </summary>
		[DefaultValue(false)]
		public bool Horizontal
		{
			get { return meter.Horizontal; }
			set
			{
				if (meter.Horizontal != value)
				{
					meter.Horizontal = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.Horizontal, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// If true, the bar fills from the centre.
		/// </summary>
		[DefaultValue(false)]
		public bool Centered
		{
			get { return meter.Centered; }
			set
			{
				if (meter.Centered != value)
				{
					meter.Centered = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.Centered, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The number of segments of the bar (1 to 100); 1 gives one continuous bar.
		/// </summary>
		[DefaultValue(1)]
		public int Nsegments
		{
			get { return meter.Nsegments; }
			set
			{
				if (meter.Nsegments != value)
				{
					meter.Nsegments = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.Nsegments, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The border drawn around the meter.
		/// </summary>
		[DefaultValue(BorderStyle.None)]
		public BorderStyle BorderStyle
		{
			get { return meter.BorderStyle; }
			set
			{
				if (meter.BorderStyle != value)
				{
					meter.BorderStyle = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.BorderStyle, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The direction of the background gradient.
		/// </summary>
		[DefaultValue(LinearGradientMode.Horizontal)]
		public LinearGradientMode GradientMode
		{
			get { return meter.GradientMode; }
			set
			{
				if (meter.GradientMode != value)
				{
					meter.GradientMode = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.GradientMode, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The colour name at the start of the gradient.
		/// </summary>
		[DefaultValue("Green")]
		public string StartColor
		{
			get { return startColor; }
			set
			{
				if (startColor != value)
				{
					startColor = value;
					meter.StartColor = ColorFromName(value);
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.StartColor, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The colour name at the end of the gradient.
		/// </summary>
		[DefaultValue("Red")]
		public string EndColor
		{
			get { return endColor; }
			set
			{
				if (endColor != value)
				{
					endColor = value;
					meter.EndColor = ColorFromName(value);
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.EndColor, value, true);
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
					UpdateMeter();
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
					UpdateMeter();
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
		private void SetLimitVariable(ref Variable limit, Variable v)
		{
			if (limit != null)
				limit.ValueChanged -= new VariableValueChangedEventHandler(OnValueChanged);
			limit = v;
			if (limit != null)
				limit.ValueChanged += new VariableValueChangedEventHandler(OnValueChanged);
		}

		// ------------------------------------------------------------------------
		private void OnValueChanged(Variable v, string newValue)
		{
			UpdateMeter();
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
			UpdateMeter();
		}

		// ------------------------------------------------------------------------
		private void OnConnectionEvent(Connection dc, ConnectionEventID e, object obj)
		{
			if (e == ConnectionEventID.Status)
				UpdateStatus();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Keeps a read monitor on the variable while it is refreshable, on screen and its link is
		/// up, and none otherwise.
		/// </summary>
		private void UpdateStatus()
		{
			if (monitoring && variable != null && variable.Connection != null)
				variable.Connection.RemoveMonitor(TransactionType.Read, variable);
			monitoring = false;
			if (variable == null || variable.Connection == null || !isRefreshable || !isVisible || !isTabVisible)
				return;
			ConnectionStatus status = variable.Connection.Status;
			if (status == ConnectionStatus.ONLINE || status == ConnectionStatus.ACTIVE)
				monitoring = variable.Connection.AddMonitor(TransactionType.Read, variable);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// A limit's value: its variable's, else its text as a number (def when it is none).
		/// </summary>
		private static double Limit(Variable v, string text, double def)
		{
			if (v != null)
				return v.GetDouble();
			double d;
			return double.TryParse(text, System.Globalization.NumberStyles.Float,
				System.Globalization.CultureInfo.InvariantCulture, out d) ? d : def;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Fills the bar to where the value lies between the minimum (empty) and the maximum
		/// (full), held at the ends outside them.
		/// </summary>
		private void UpdateMeter()
		{
			if (updatePage && application != null)
				triggerVariable.OnLoad(this);

			double min = Limit(minimumVariable, minimum, 0);
			double max = Limit(maximumVariable, maximum, 100);
			double f = 0;
			if (variable != null && max != min)
				f = Math.Max(0, Math.Min(1, (variable.GetDouble() - min) / (max - min)));
			meter.Level = f;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Builds the menu: in design mode, Delete and the properties dialog.
		/// </summary>
		protected void OnContextMenuPopup(object sender, EventArgs e)
		{
			meter.ContextMenu.MenuItems.Clear();
			if (application.ui.allowDesignMode || isEditMode)
			{
				if (isEditMode)
					meter.ContextMenu.MenuItems.AddRange(new MenuItem[] {
						new MenuItem("Delete Meter", new EventHandler(OnDelete)),
						new MenuItem("-") });
				meter.ContextMenu.MenuItems.Add(new MenuItem("Meter Properties", new EventHandler(OnProperties)));
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Opens the meter's properties dialog.
		/// </summary>
		public void OnProperties(object sender, EventArgs e)
		{
			PageMeterPropertiesDlg dlg = new PageMeterPropertiesDlg(this, application);
			dlg.ShowDialog();
			dlg.Dispose();
		}
	}

	// ------------------------------------------------------------------------
	/// <summary>
	/// The meter's drawing: the filled part of the bar shows the gradient, in segments, the
	/// rest the background colour.
	/// </summary>
	public class ExMeter : Panel
	{
		private double level = 0;
		private bool horizontal = false;
		private bool centered = false;
		private int nsegments = 1;
		private LinearGradientMode gradientMode = LinearGradientMode.Horizontal;
		private Color startColor, endColor;

		// ------------------------------------------------------------------------
		/// <summary>
		/// Constructor.
		/// </summary>
		public ExMeter()
		{
			Name = "Meter";
			Size = new Size(30, 100);
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// How full the bar is, 0 (the minimum) to 1 (the maximum).
		/// </summary>
		public double Level
		{
			get { return level; }
			set { level = value; Invalidate(); }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// True to fill from left to right, false from bottom to top.
		/// </summary>
		public bool Horizontal
		{
			get { return horizontal; }
			set { horizontal = value; Invalidate(); }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// True to fill from the centre (a level of 0.5 is empty).
		/// </summary>
		public bool Centered
		{
			get { return centered; }
			set { centered = value; Invalidate(); }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The number of segments the bar is divided into.
		/// </summary>
		public int Nsegments
		{
			get { return nsegments; }
			set { nsegments = value; Invalidate(); }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The direction of the gradient.
		/// </summary>
		public LinearGradientMode GradientMode
		{
			get { return gradientMode; }
			set { gradientMode = value; Invalidate(); }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The gradient's first colour.
		/// </summary>
		public Color StartColor
		{
			get { return startColor; }
			set { startColor = value; Invalidate(); }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The gradient's last colour.
		/// </summary>
		public Color EndColor
		{
			get { return endColor; }
			set { endColor = value; Invalidate(); }
		}

		// ------------------------------------------------------------------------
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Rectangle r = ClientRectangle;
			if (r.Width <= 0 || r.Height <= 0)
				return;
			int length = horizontal ? r.Width : r.Height;
			// the filled stretch, in pixels from the empty end
			double from = centered ? Math.Min(0.5, level) : 0;
			double to = centered ? Math.Max(0.5, level) : level;
			int a = (int)(from * length), b = (int)(to * length);
			Rectangle fill = horizontal ? new Rectangle(r.X + a, r.Y, b - a, r.Height)
				: new Rectangle(r.X, r.Bottom - b, r.Width, b - a);
			if (fill.Width <= 0 || fill.Height <= 0)
				return;
			using (LinearGradientBrush brush = new LinearGradientBrush(r, startColor, endColor, gradientMode))
				e.Graphics.FillRectangle(brush, fill);
			// gaps between the segments
			if (nsegments > 1)
				using (Pen pen = new Pen(BackColor))
					for (int i = 1; i < nsegments; i++)
					{
						int p = i * length / nsegments;
						if (horizontal)
							e.Graphics.DrawLine(pen, r.X + p, r.Y, r.X + p, r.Bottom);
						else
							e.Graphics.DrawLine(pen, r.X, r.Bottom - p, r.Right, r.Bottom - p);
					}
		}
	}
}
