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
	/// A page control that lights when its variable matches a bit pattern.
	/// </summary>
	[Serializable]
	public class PageLed : PageControl
	{
		private ExLed led;
		private Timer blinkTimer;
		private Variable variable;
		private Variable patternVariable;
		private bool monitoring = false;
		private bool active = false;
		private string variableName = "";
		private string pattern = "";
		private bool isRefreshable = false;
		private bool blink = false;
		private int delay = 500;
		private bool arrayVariable = false;
		private string onColor = "Lime";
		private string offColor = "Green";
		private TriggerVariable triggerVariable = new TriggerVariable();

		// ------------------------------------------------------------------------
		/// <summary>
		/// Constructor.
		/// </summary>
		public PageLed()
		{
			led = new ExLed();
			led.LedColor = ColorFromName(offColor);
			led.ContextMenu = new ContextMenu();
			led.ContextMenu.Popup += new EventHandler(OnContextMenuPopup);
			blinkTimer = new Timer();
			blinkTimer.Interval = delay;
			blinkTimer.Tick += new EventHandler(OnBlinkTick);
			SetControl(led);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Releases the LED, its read monitor and its bindings.
		/// </summary>
		public override void Dispose()
		{
			if (application != null)
				application.ui.AppEvent -= new ApplicationEventHandler(OnApplicationEvent);
			SetVariable(null);
			SetPatternVariable(null);
			blinkTimer.Dispose();
			led.Dispose();
			triggerVariable.Dispose();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Binds the LED to the application and lights it from its variable.
		/// </summary>
		public override void OnLoad(ExApplication application)
		{
			base.OnLoad(application);
			application.ui.AppEvent += new ApplicationEventHandler(OnApplicationEvent);
			triggerVariable.OnLoad(this);
			CheckOpenedVariables(application);
			UpdateLed();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The type name shown in lists.
		/// </summary>
		[XmlIgnore]
		public override string TypeName
		{
			get { return "Led"; }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// True while the page holding the LED is shown.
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
		/// False while the LED sits on a tab page that is not selected.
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
						UpdateLed();
					}
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The bit pattern that makes the LED active; a value or a variable's design name.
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
					UpdateLed();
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
		/// The border drawn around the LED.
		/// </summary>
		[DefaultValue(BorderStyle.None)]
		public BorderStyle BorderStyle
		{
			get { return led.BorderStyle; }
			set
			{
				if (led.BorderStyle != value)
				{
					led.BorderStyle = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.BorderStyle, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// If true, the LED blinks while active.
		/// </summary>
		[DefaultValue(false)]
		public bool Blink
		{
			get { return blink; }
			set
			{
				if (blink != value)
				{
					blink = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.Blink, value, true);
					UpdateLed();
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// If true, the LED is drawn in a solid colour rather than a gradient.
		/// </summary>
		[DefaultValue(false)]
		public bool Solid
		{
			get { return led.Solid; }
			set
			{
				if (led.Solid != value)
				{
					led.Solid = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.Solid, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// If true, the LED is round.
		/// </summary>
		[DefaultValue(false)]
		public bool Circular
		{
			get { return led.Circular; }
			set
			{
				if (led.Circular != value)
				{
					led.Circular = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.Circular, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The blink period in milliseconds: the LED is on for one delay, then off for one.
		/// </summary>
		[DefaultValue(500)]
		public int Delay
		{
			get { return delay; }
			set
			{
				if (delay != value)
				{
					delay = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.Delay, value, true);
					if (delay > 0)
						blinkTimer.Interval = delay;
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// If true, the pattern's high word is the index of the variable's 16-bit word that its
		/// low word is matched against (0 the low word, 1 the next).
		/// </summary>
		[DefaultValue(false)]
		public bool ArrayVariable
		{
			get { return arrayVariable; }
			set
			{
				if (arrayVariable != value)
				{
					arrayVariable = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.ArrayVariable, value, true);
					UpdateLed();
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The colour name of the active LED.
		/// </summary>
		[DefaultValue("Lime")]
		public string OnColor
		{
			get { return onColor; }
			set
			{
				if (onColor != value)
				{
					onColor = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.OnColor, value, true);
					UpdateLed();
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The colour name of the inactive LED.
		/// </summary>
		[DefaultValue("Green")]
		public string OffColor
		{
			get { return offColor; }
			set
			{
				if (offColor != value)
				{
					offColor = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.OffColor, value, true);
					UpdateLed();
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
		/// <summary>
		/// True while the variable matches the pattern.
		/// </summary>
		[XmlIgnore]
		public bool IsActive
		{
			get { return active; }
		}

		// ------------------------------------------------------------------------
		private void OnApplicationEvent(ApplicationEvent appEvent, object obj)
		{
			switch (appEvent)
			{
				case ApplicationEvent.OpenedDrive:
				case ApplicationEvent.OpenedPage:
					CheckOpenedVariables((IVariableOwner)obj);
					UpdateLed();
					break;
				case ApplicationEvent.ClosedDrive:
				case ApplicationEvent.ClosedPage:
					IVariableOwner owner = (IVariableOwner)obj;
					if (patternVariable != null && owner.HasVariable(patternVariable))
						SetPatternVariable(null);
					if (variable != null && owner.HasVariable(variable))
						SetVariable(null);
					UpdateLed();
					break;
			}
		}

		// ------------------------------------------------------------------------
		private void CheckOpenedVariables(IVariableOwner owner)
		{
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
		private void OnValueChanged(Variable v, string newValue)
		{
			UpdateLed();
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
			UpdateLed();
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
		/// Lights the LED when every bit of the pattern is set in the variable (a pattern of 0
		/// when the value is 0; no pattern when the value is not 0); an active blinking LED
		/// alternates between its on and off colours every Delay.
		/// </summary>
		private void UpdateLed()
		{
			if (updatePage && application != null)
				triggerVariable.OnLoad(this);

			active = false;
			if (variable != null)
			{
				uint val = variable.GetUint32();
				uint pat = 0;
				bool hasPattern = true;
				try
				{
					if (patternVariable != null)
						pat = patternVariable.GetUint32();
					else if (pattern.Length != 0)
						pat = Convert.ToUInt32(pattern);
					else
						hasPattern = false;
				}
				catch
				{
					hasPattern = false;
				}
				if (arrayVariable)
				{
					val = (pat >> 16) < 2 ? (val >> (int)(16 * (pat >> 16))) & 0xFFFF : 0;
					pat &= 0xFFFF;
				}
				active = hasPattern ? (pat == 0 ? val == 0 : (val & pat) == pat) : val != 0;
			}

			blinkTimer.Enabled = active && blink && delay > 0;
			led.LedColor = ColorFromName(active ? onColor : offColor);
		}

		// ------------------------------------------------------------------------
		private void OnBlinkTick(object sender, EventArgs e)
		{
			led.LedColor = ColorFromName(led.LedColor == ColorFromName(onColor) ? offColor : onColor);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Builds the menu: in design mode, Delete and the properties dialog.
		/// </summary>
		protected void OnContextMenuPopup(object sender, EventArgs e)
		{
			led.ContextMenu.MenuItems.Clear();
			if (application.ui.allowDesignMode || isEditMode)
			{
				if (isEditMode)
					led.ContextMenu.MenuItems.AddRange(new MenuItem[] {
						new MenuItem("Delete Led", new EventHandler(OnDelete)),
						new MenuItem("-") });
				led.ContextMenu.MenuItems.Add(new MenuItem("Led Properties", new EventHandler(OnProperties)));
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Opens the LED's properties dialog.
		/// </summary>
		public void OnProperties(object sender, EventArgs e)
		{
			PageLedPropertiesDlg dlg = new PageLedPropertiesDlg(this, application);
			dlg.ShowDialog();
			dlg.Dispose();
		}
	}

	// ------------------------------------------------------------------------
	/// <summary>
	/// The LED's drawing: a square or round lamp, solid or shaded, in its current colour.
	/// </summary>
	public class ExLed : Panel
	{
		private Color ledColor;
		private bool solid = false;
		private bool circular = false;

		// ------------------------------------------------------------------------
		/// <summary>
		/// Constructor.
		/// </summary>
		public ExLed()
		{
			Name = "Led";
			Size = new Size(20, 20);
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The colour the lamp is drawn in now.
		/// </summary>
		public Color LedColor
		{
			get { return ledColor; }
			set { ledColor = value; Invalidate(); }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// True for a single colour, false for a shade from white.
		/// </summary>
		public bool Solid
		{
			get { return solid; }
			set { solid = value; Invalidate(); }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// True for a round lamp.
		/// </summary>
		public bool Circular
		{
			get { return circular; }
			set { circular = value; Invalidate(); }
		}

		// ------------------------------------------------------------------------
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Rectangle r = ClientRectangle;
			r.Width -= 1;
			r.Height -= 1;
			if (r.Width <= 0 || r.Height <= 0)
				return;
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			using (Brush b = solid ? (Brush)new SolidBrush(ledColor)
				: new LinearGradientBrush(r, Color.White, ledColor, LinearGradientMode.ForwardDiagonal))
			{
				if (circular)
					e.Graphics.FillEllipse(b, r);
				else
					e.Graphics.FillRectangle(b, r);
			}
		}
	}
}
