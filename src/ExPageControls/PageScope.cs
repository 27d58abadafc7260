using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using Melvanex.ExControls;
using Melvanex.ExForms;
using Melvanex.ExInterfaces;
using Melvanex.ExVariables;

namespace Melvanex.ExPageControls
{
	/// <summary>
	/// The scope page control: four channels traced against a time base, with a trigger; the
	/// Grid draws its legend from these fields.
	/// </summary>
	[Serializable]
	public class PageScope : PageControl
	{
		/// <summary>
		/// Samples taken per division of the time base; a screen is ten divisions.
		/// </summary>
		internal const int SamplesPerDivision = 10;
		internal const int ScreenSamples = 10 * SamplesPerDivision;
		/// <summary>
		/// The time bases (seconds per division) of the time-base track bar's steps.
		/// </summary>
		internal static readonly double[] timebases = { 0.01, 0.02, 0.05, 0.1, 0.2, 0.5, 1, 2, 5, 10, 20, 50, 100 };
		private static readonly Color[] channelColors = { Color.Yellow, Color.Cyan, Color.Magenta, Color.Lime };

		internal Variable triggerVariable;
		internal ScopeMode mode = ScopeMode.STOP;
		internal double timebase = 0.1;
		internal bool fallingEdge = false;
		internal double triggerLevel = 0;
		internal Channel[] channels;
		internal bool autoScaling = false;

		internal long sampleCount = 0;			// samples taken since the buffers were cleared
		internal bool armed = false;			// waiting for a trigger crossing
		internal long sweepStart = 0;			// sample where the shown sweep starts
		private long lastSweep = -1;			// start of the sweep before it, drawn on until overwritten
		private long armedAt = 0;				// sample at which the trigger was armed
		private double lastTriggerValue = double.NaN;
		private bool paused = false;
		private long viewStart = -1;			// start of a frozen view (paused, stopped); -1 follows the sweep
		private bool xyMode = false;			// channel 2 against channel 1
		private int displayChannel = 0;			// channel edited by the control panel
		private bool updatingControls = false;

		private int dataBufferSize = 1000;
		private TriggerChannel triggerChannel = TriggerChannel.CH1;
		private ScopeMode initialMode = ScopeMode.STOP;
		private bool highSpeed = false;
		private int sampleRate = 1000;
		private float traceLineWidth = 1;
		private string plotBackgroundColor = "Black";

		private ExScope scope;
		private Grid grid;
		private Timer timer;
		private Stopwatch clock = new Stopwatch();
		private long clockSamples = 0;			// samples the clock has asked for since the start
		private PrintDocument printDocument;

		// ------------------------------------------------------------------------
		/// <summary>
		/// Creates a stopped scope with four unbound channels.
		/// </summary>
		public PageScope() : base()
		{
			scope = new ExScope();
			grid = new Grid(this);
			grid.showLegend = true;
			scope.mainPlot.Controls.Add(grid);
			scope.mainPlot.BackColor = Color.Black;
			scope.mainPlot.Paint += new PaintEventHandler(OnPlotPaint);
			scope.toolBar.ButtonClick += new ToolBarButtonClickEventHandler(OnToolBarButtonClick);
			scope.statusBar.DrawItem += new StatusBarDrawItemEventHandler(OnStatusBarDrawItem);
			scope.scale.ValueChanged += new EventHandler(OnScaleChanged);
			scope.offset.ValueChanged += new EventHandler(OnOffsetChanged);
			scope.tbTime.ValueChanged += new EventHandler(OnTimeChanged);
			scope.cbAutoScale.CheckedChanged += new EventHandler(OnAutoScaleChanged);
			scope.btnDispChannel.Click += new EventHandler(OnDisplayChannel);
			foreach (RadioButton rb in new RadioButton[] { scope.rbSmall, scope.rbMSmall, scope.rbMedium, scope.rbLarge })
				rb.CheckedChanged += new EventHandler(OnScaleRangeChanged);
			scope.ContextMenu = new ContextMenu();
			scope.ContextMenu.Popup += new EventHandler(OnContextMenuPopup);
			grid.ContextMenu = scope.ContextMenu;

			timer = new Timer();
			timer.Tick += new EventHandler(OnTimerTick);
			printDocument = new PrintDocument();
			printDocument.PrintPage += new PrintPageEventHandler(OnPrintPage);

			Channel[] list = new Channel[4];
			for (int i = 0; i < 4; i++)
			{
				list[i] = new Channel();
				list[i].pen.Color = channelColors[i];
			}
			Channels = list;
			SetControl(scope);
			UpdateControls();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Stops sampling and releases the display.
		/// </summary>
		public override void Dispose()
		{
			timer.Stop();
			timer.Dispose();
			if (application != null)
				application.ui.AppEvent -= new ApplicationEventHandler(OnApplicationEvent);
			foreach (Channel c in channels)
				c.SetMonitoring(false);
			printDocument.Dispose();
			scope.Dispose();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Binds the channels' variables and starts in the initial mode.
		/// </summary>
		public override void OnLoad(ExApplication application)
		{
			base.OnLoad(application);
			application.ui.AppEvent += new ApplicationEventHandler(OnApplicationEvent);
			CheckOpenedVariables(application);
			if (initialMode != ScopeMode.STOP)
				SetMode(initialMode);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The kind of element.
		/// </summary>
		[XmlIgnore]
		public override string TypeName
		{
			get { return "Scope"; }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The four channels.
		/// </summary>
		public Channel[] Channels
		{
			get { return channels; }
			set
			{
				if (channels != null)
					foreach (Channel c in channels)
						c.PropertyChanged -= new ChannelPropertyChangedEventHandler(OnChannelPropertyChanged);
				channels = value;
				foreach (Channel c in channels)
				{
					c.buffer = new double[dataBufferSize];
					c.PropertyChanged += new ChannelPropertyChangedEventHandler(OnChannelPropertyChanged);
				}
				sampleCount = 0;
				UpdateTrigger();
				UpdateControls();
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// True when the tool bar is shown.
		/// </summary>
		[DefaultValue(true)]
		public bool ShowToolBar
		{
			get { return scope.toolBar.Visible; }
			set
			{
				if (scope.toolBar.Visible != value)
				{
					scope.toolBar.Visible = value;
					if (updatePage) OnPropertyChanged(this, PageControlProperty.ShowToolBar, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// True when the status bar is shown.
		/// </summary>
		[DefaultValue(true)]
		public bool ShowStatusBar
		{
			get { return scope.statusBar.Visible; }
			set
			{
				if (scope.statusBar.Visible != value)
				{
					scope.statusBar.Visible = value;
					if (updatePage) OnPropertyChanged(this, PageControlProperty.ShowStatusBar, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// True when the grid is drawn.
		/// </summary>
		[DefaultValue(true)]
		public bool ShowGrid
		{
			get { return grid.showGrid; }
			set
			{
				if (grid.showGrid != value)
				{
					grid.showGrid = value;
					grid.Invalidate();
					UpdateControls();
					if (updatePage) OnPropertyChanged(this, PageControlProperty.ShowGrid, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// True when the legend is drawn.
		/// </summary>
		[DefaultValue(true)]
		public bool ShowLegend
		{
			get { return grid.showLegend; }
			set
			{
				if (grid.showLegend != value)
				{
					grid.showLegend = value;
					grid.Invalidate();
					UpdateControls();
					if (updatePage) OnPropertyChanged(this, PageControlProperty.ShowLegend, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The mode the scope starts in when its page opens.
		/// </summary>
		[DefaultValue(ScopeMode.STOP)]
		public ScopeMode InitialMode
		{
			get { return initialMode; }
			set
			{
				if (initialMode != value)
				{
					initialMode = value;
					if (updatePage) OnPropertyChanged(this, PageControlProperty.InitialMode, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The samples kept per channel (at least a screen); a change clears the buffers.
		/// </summary>
		[DefaultValue(1000)]
		public int DataBufferSize
		{
			get { return dataBufferSize; }
			set
			{
				value = Math.Max(value, ScreenSamples);
				if (dataBufferSize != value)
				{
					dataBufferSize = value;
					foreach (Channel c in channels)
						c.buffer = new double[dataBufferSize];
					sampleCount = 0;
					sweepStart = 0;
					viewStart = mode == ScopeMode.STOP ? 0 : -1;
					RefreshPlot();
					if (updatePage) OnPropertyChanged(this, PageControlProperty.DataBufferSize, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Seconds per division; a screen of ten divisions takes ScreenSamples samples. A change
		/// clears the samples, whose times follow from it.
		/// </summary>
		[DefaultValue(0.1)]
		public double Timebase
		{
			get { return timebase; }
			set
			{
				if (timebase != value && value > 0)
				{
					timebase = value;
					sampleCount = 0;
					sweepStart = 0;
					armedAt = 0;
					viewStart = mode == ScopeMode.STOP ? 0 : -1;
					RefreshPlot();
					RestartClock();
					UpdateControls();
					if (updatePage) OnPropertyChanged(this, PageControlProperty.Timebase, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The channel whose variable triggers a sweep.
		/// </summary>
		[DefaultValue(TriggerChannel.CH1)]
		public TriggerChannel TriggerChannel
		{
			get { return triggerChannel; }
			set
			{
				if (triggerChannel != value)
				{
					triggerChannel = value;
					UpdateTrigger();
					if (updatePage) OnPropertyChanged(this, PageControlProperty.TriggerChannel, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The value of the trigger variable that a crossing passes.
		/// </summary>
		[DefaultValue(0.0)]
		public double TriggerLevel
		{
			get { return triggerLevel; }
			set
			{
				if (triggerLevel != value)
				{
					triggerLevel = value;
					grid.Invalidate();
					if (updatePage) OnPropertyChanged(this, PageControlProperty.TriggerLevel, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// True to trigger on a falling crossing, false on a rising one.
		/// </summary>
		[DefaultValue(false)]
		public bool FallingEdge
		{
			get { return fallingEdge; }
			set
			{
				if (fallingEdge != value)
				{
					fallingEdge = value;
					grid.Invalidate();
					if (updatePage) OnPropertyChanged(this, PageControlProperty.FallingEdge, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// True to fit each trace to the scope; the channels' Vscale is then a percentage.
		/// </summary>
		[DefaultValue(false)]
		public bool AutoScaling
		{
			get { return autoScaling; }
			set
			{
				if (autoScaling != value)
				{
					autoScaling = value;
					RefreshPlot();
					UpdateControls();
					if (updatePage) OnPropertyChanged(this, PageControlProperty.AutoScaling, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// True once the scope is set to high-speed sampling (enables Upload).
		/// </summary>
		[DefaultValue(false)]
		public bool HighSpeed
		{
			get { return highSpeed; }
			set
			{
				if (highSpeed != value)
				{
					highSpeed = value;
					UpdateControls();
					if (updatePage) OnPropertyChanged(this, PageControlProperty.HighSpeed, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The drive's high-speed sample rate (samples per second).
		/// </summary>
		[DefaultValue(1000)]
		public int SampleRate
		{
			get { return sampleRate; }
			set
			{
				if (sampleRate != value)
				{
					sampleRate = value;
					if (updatePage) OnPropertyChanged(this, PageControlProperty.SampleRate, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The width of the traces in pixels.
		/// </summary>
		[DefaultValue(1f)]
		public float TraceLineWidth
		{
			get { return traceLineWidth; }
			set
			{
				if (traceLineWidth != value)
				{
					traceLineWidth = value;
					RefreshPlot();
					if (updatePage) OnPropertyChanged(this, PageControlProperty.TraceLineWidth, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The width of the grid lines in pixels.
		/// </summary>
		[DefaultValue(3f)]
		public float GridLineWidth
		{
			get { return grid.pen.Width; }
			set
			{
				if (grid.pen.Width != value)
				{
					grid.pen.Width = value;
					grid.Invalidate();
					if (updatePage) OnPropertyChanged(this, PageControlProperty.GridLineWidth, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The plot's background colour (a Color.Name).
		/// </summary>
		[DefaultValue("Black")]
		public string PlotBackgroundColor
		{
			get { return plotBackgroundColor; }
			set
			{
				if (plotBackgroundColor != value)
				{
					plotBackgroundColor = value;
					scope.mainPlot.BackColor = ColorFromName(value);
					if (updatePage) OnPropertyChanged(this, PageControlProperty.PlotBackgroundColor, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The grid's colour (a Color.Name).
		/// </summary>
		[DefaultValue("White")]
		public string GridColor
		{
			get { Color c = grid.gridColor; return c.Name; }
			set
			{
				Color c = ColorFromName(value);
				if (grid.gridColor != c)
				{
					grid.gridColor = c;
					grid.pen.Color = Color.FromArgb(grid.gridOpacity, c);
					grid.Invalidate();
					if (updatePage) OnPropertyChanged(this, PageControlProperty.GridColor, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The legend's colour (a Color.Name).
		/// </summary>
		[DefaultValue("White")]
		public string LegendColor
		{
			get { Color c = grid.legendColor; return c.Name; }
			set
			{
				Color c = ColorFromName(value);
				if (grid.legendColor != c)
				{
					grid.legendColor = c;
					grid.Invalidate();
					if (updatePage) OnPropertyChanged(this, PageControlProperty.LegendColor, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The grid's opacity, 0 (clear) to 255.
		/// </summary>
		[DefaultValue(128)]
		public int GridOpacity
		{
			get { return grid.gridOpacity; }
			set
			{
				if (grid.gridOpacity != value)
				{
					grid.gridOpacity = (byte)value;
					grid.pen.Color = Color.FromArgb(grid.gridOpacity, grid.gridColor);
					grid.Invalidate();
					if (updatePage) OnPropertyChanged(this, PageControlProperty.GridOpacity, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The legend's opacity, 0 (clear) to 255.
		/// </summary>
		[DefaultValue(192)]
		public int LegendOpacity
		{
			get { return grid.legendOpacity; }
			set
			{
				if (grid.legendOpacity != value)
				{
					grid.legendOpacity = (byte)value;
					grid.Invalidate();
					if (updatePage) OnPropertyChanged(this, PageControlProperty.LegendOpacity, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The time between two samples in seconds.
		/// </summary>
		internal double Period
		{
			get { return timebase / SamplesPerDivision; }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Switches the scope to high-speed sampling.
		/// </summary>
		public void SetHSScope()
		{
			HighSpeed = true;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Stops tracing (mode STOP).
		/// </summary>
		public void ScopeStop()
		{
			SetMode(ScopeMode.STOP);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Traces continuously, triggered or not (mode AUTO).
		/// </summary>
		public void ScopeAuto()
		{
			SetMode(ScopeMode.AUTO);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Traces once on the next trigger (mode SINGLE).
		/// </summary>
		public void ScopeSingle()
		{
			SetMode(ScopeMode.SINGLE);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Enters a mode: STOP freezes the view; the others arm the trigger (when a trigger
		/// variable is set) and sample on the timer.
		/// </summary>
		internal void SetMode(ScopeMode m)
		{
			if (m == ScopeMode.STOP)
			{
				armed = false;
				timer.Stop();
				clock.Stop();
				if (mode != ScopeMode.STOP)
					viewStart = ViewStart();
			}
			else
			{
				paused = false;
				viewStart = -1;
				armed = triggerVariable != null;
				armedAt = sampleCount;
				sweepStart = sampleCount;
				lastSweep = -1;
				lastTriggerValue = double.NaN;
				RestartClock();
				timer.Start();
			}
			mode = m;
			foreach (Channel c in channels)
				c.SetMonitoring(m != ScopeMode.STOP);
			if (application != null)
				Trace.WriteLineIf(application.ui.logSwitch.TraceInfo, "Scope " + Name + " mode " + m, "INFO");
			UpdateControls();
			RefreshPlot();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Takes one sample of every channel; a crossing of the trigger level in the set direction
		/// starts a sweep while armed. A full sweep stops a single shot or re-arms the trigger.
		/// </summary>
		internal void Sample()
		{
			int i = (int)(sampleCount % dataBufferSize);
			foreach (Channel c in channels)
				c.Sample(i);
			if (triggerVariable != null)
			{
				double v = channels[(int)triggerChannel].buffer[i];
				bool crossed = fallingEdge ? lastTriggerValue > triggerLevel && v <= triggerLevel
					: lastTriggerValue < triggerLevel && v >= triggerLevel;
				if (armed && crossed)
				{
					armed = false;
					lastSweep = sweepStart;
					sweepStart = sampleCount;
				}
				lastTriggerValue = v;
			}
			sampleCount++;
			if (!armed && sampleCount - sweepStart >= ScreenSamples)
			{
				if (mode == ScopeMode.SINGLE)
					SetMode(ScopeMode.STOP);
				else if (triggerVariable != null)
				{
					armed = true;
					armedAt = sampleCount;
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The first sample shown: the frozen view, the newest screen when free running (no
		/// trigger, or Auto with no crossing for a screen), else the sweep's start.
		/// </summary>
		internal long ViewStart()
		{
			long start;
			if (viewStart >= 0)
				start = viewStart;
			else if (triggerVariable == null || (mode == ScopeMode.AUTO && armed && sampleCount - armedAt > ScreenSamples))
				start = sampleCount - ScreenSamples;
			else
				start = sweepStart;
			return Math.Max(0, Math.Max(start, sampleCount - dataBufferSize));
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The height in the plot of a channel's value: value / Vscale divisions (or the trace
		/// fitted to Vscale percent of the height between min and max while auto-scaling), moved up
		/// by Voffset divisions, from the centre line.
		/// </summary>
		internal float ToY(Channel c, double value, Rectangle plot, double min, double max)
		{
			return (float)(plot.Y + plot.Height / 2.0 - Div(c, value, min, max) * plot.Height / 10.0);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The divisions from the centre line of a channel's value (at most 5 either way).
		/// </summary>
		private double Div(Channel c, double value, double min, double max)
		{
			double div;
			if (autoScaling)
				div = (max > min ? (value - (min + max) / 2) / (max - min) * 10 : 0) * c.vScale / 100 + c.vOffset;
			else
				div = value / c.vScale + c.vOffset;
			return Math.Max(-5, Math.Min(5, div));
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Draws the shown samples of the visible channels in the plot area of rect (the area the
		/// Grid leaves: 40 pixels on the left, 20 at the bottom); in XY mode channel 2 against 1.
		/// </summary>
		internal void DrawTraces(Graphics g, Rectangle rect)
		{
			Rectangle plot = new Rectangle(rect.X + 40, rect.Y, rect.Width - 40, rect.Height - 20);
			long start = ViewStart();
			int n = (int)Math.Min(ScreenSamples, sampleCount - start);
			if (n < 2 || plot.Width <= 0 || plot.Height <= 0)
				return;
			double[] min = new double[4];
			double[] max = new double[4];
			for (int ch = 0; ch < 4; ch++)
			{
				min[ch] = double.MaxValue;
				max[ch] = double.MinValue;
				for (int k = 0; k < n; k++)
				{
					double v = channels[ch].buffer[(start + k) % dataBufferSize];
					min[ch] = Math.Min(min[ch], v);
					max[ch] = Math.Max(max[ch], v);
				}
			}
			if (xyMode)
			{
				Channel cx = channels[0], cy = channels[1];
				PointF[] xy = new PointF[n];
				for (int k = 0; k < n; k++)
				{
					int i = (int)((start + k) % dataBufferSize);
					xy[k] = new PointF((float)(plot.X + plot.Width / 2.0 + Div(cx, cx.buffer[i], min[0], max[0]) * plot.Width / 10.0),
						ToY(cy, cy.buffer[i], plot, min[1], max[1]));
				}
				cy.pen.Width = traceLineWidth;
				g.DrawLines(cy.pen, xy);
				return;
			}
			// A sweep still filling is drawn over the rest of the sweep before it, as long as that
			// one is still in the buffers.
			long last = viewStart < 0 && start == sweepStart && lastSweep >= Math.Max(0, sampleCount - dataBufferSize)
				&& lastSweep + ScreenSamples <= sweepStart ? lastSweep : -1;
			for (int ch = 0; ch < 4; ch++)
			{
				Channel c = channels[ch];
				if (!c.Visible || (c.variable == null && c.channelName.Length == 0))
					continue;
				c.pen.Width = traceLineWidth;
				DrawTrace(g, c, plot, start, 0, n, min[ch], max[ch]);
				if (last >= 0 && n < ScreenSamples - 1)
					DrawTrace(g, c, plot, last, n, ScreenSamples, min[ch], max[ch]);
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Draws the samples from + k (k from kFrom to kTo) of a channel at their screen columns.
		/// </summary>
		private void DrawTrace(Graphics g, Channel c, Rectangle plot, long from, int kFrom, int kTo, double min, double max)
		{
			PointF[] pts = new PointF[kTo - kFrom];
			for (int k = kFrom; k < kTo; k++)
				pts[k - kFrom] = new PointF(plot.X + (float)k * plot.Width / ScreenSamples,
					ToY(c, c.buffer[(from + k) % dataBufferSize], plot, min, max));
			g.DrawLines(c.pen, pts);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Writes the kept samples as a trace file: a header of the channel names, then one line a
		/// sample (time in seconds, the four values), comma separated.
		/// </summary>
		internal void SaveTrace(string path)
		{
			StringBuilder sb = new StringBuilder("Time");
			for (int ch = 0; ch < 4; ch++)
				sb.Append(",").Append(channels[ch].channelName.Length > 0 ? channels[ch].channelName : "CH" + (ch + 1));
			sb.AppendLine();
			for (long s = Math.Max(0, sampleCount - dataBufferSize); s < sampleCount; s++)
			{
				sb.Append((s * Period).ToString("R", CultureInfo.InvariantCulture));
				foreach (Channel c in channels)
					sb.Append(",").Append(c.buffer[s % dataBufferSize].ToString("R", CultureInfo.InvariantCulture));
				sb.AppendLine();
			}
			File.WriteAllText(path, sb.ToString());
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Reads a trace file into the buffers (the newest DataBufferSize samples), takes its time
		/// base from the first two times, and stops the scope on the trace's first screen.
		/// </summary>
		internal void LoadTrace(string path)
		{
			string[] lines = File.ReadAllLines(path);
			SetMode(ScopeMode.STOP);
			int count = 0;
			double t0 = 0;
			for (int l = 1; l < lines.Length; l++)
			{
				string[] f = lines[l].Split(',');
				if (f.Length < 5)
					continue;
				double t = double.Parse(f[0], CultureInfo.InvariantCulture);
				if (count == 0)
					t0 = t;
				else if (count == 1 && t > t0)
					Timebase = timebases[TimebaseIndex(Math.Round((t - t0) * SamplesPerDivision, 6))];
				for (int ch = 0; ch < 4; ch++)
					channels[ch].buffer[count % dataBufferSize] = double.Parse(f[ch + 1], CultureInfo.InvariantCulture);
				count++;
			}
			string[] names = lines.Length > 0 ? lines[0].Split(',') : new string[0];
			for (int ch = 0; ch < 4 && ch + 1 < names.Length; ch++)
				if (channels[ch].channelName.Length == 0 && names[ch + 1] != "CH" + (ch + 1))
					channels[ch].Name = names[ch + 1];
			sampleCount = count;
			sweepStart = 0;
			viewStart = Math.Max(0, count - dataBufferSize);
			UpdateControls();
			RefreshPlot();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Restarts the sampling clock; the timer ticks at the sample period (at least 10 ms) and
		/// each tick takes the samples the clock has come to.
		/// </summary>
		private void RestartClock()
		{
			timer.Interval = Math.Max(10, (int)(Period * 1000));
			clockSamples = 0;
			clock.Reset();
			clock.Start();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Samples at the time base and redraws.
		/// </summary>
		private void OnTimerTick(object sender, EventArgs e)
		{
			long due = (long)(clock.Elapsed.TotalSeconds / Period);
			for (int k = 0; clockSamples < due && k < dataBufferSize && mode != ScopeMode.STOP; k++)
			{
				clockSamples++;
				Sample();
			}
			clockSamples = due;
			UpdateStatus();
			if (viewStart < 0)
				RefreshPlot();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Redraws the plot and the grid over it.
		/// </summary>
		private void RefreshPlot()
		{
			scope.mainPlot.Invalidate(true);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Draws the traces under the (transparent) grid.
		/// </summary>
		private void OnPlotPaint(object sender, PaintEventArgs e)
		{
			DrawTraces(e.Graphics, scope.mainPlot.ClientRectangle);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Sets the trigger variable from the trigger channel.
		/// </summary>
		private void UpdateTrigger()
		{
			triggerVariable = channels[(int)triggerChannel].variable;
			if (triggerVariable == null)
				armed = false;
			else if (mode != ScopeMode.STOP && !armed && sampleCount - sweepStart >= ScreenSamples)
			{
				armed = true;
				armedAt = sampleCount;
			}
			grid.Invalidate();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Shows the settings on the tool bar, the control panel and the status bar.
		/// </summary>
		private void UpdateControls()
		{
			updatingControls = true;
			ExScope s = scope;
			s.tbbModeStop.Pushed = mode == ScopeMode.STOP;
			s.tbbModeNormal.Pushed = mode == ScopeMode.NORMAL;
			s.tbbModeAuto.Pushed = mode == ScopeMode.AUTO;
			s.tbbModeSingle.Pushed = mode == ScopeMode.SINGLE;
			ToolBarButton[] chButtons = { s.tbbCh1, s.tbbCh2, s.tbbCh3, s.tbbCh4 };
			for (int ch = 0; ch < 4; ch++)
				chButtons[ch].Pushed = channels[ch].Visible;
			s.tbbGrid.Pushed = grid.showGrid;
			s.tbbLegend.Pushed = grid.showLegend;
			s.tbbPause.Pushed = paused;
			s.tbbBackward.Enabled = s.tbbForeward.Enabled = viewStart >= 0;
			s.upLoadBtn.Enabled = highSpeed;

			Channel c = channels[displayChannel];
			s.btnDispChannel.Text = Convert.ToString(displayChannel + 1);
			s.btnDispChannel.ForeColor = c.pen.Color;
			s.cbAutoScale.Checked = autoScaling;
			s.rbSmall.Enabled = s.rbMSmall.Enabled = s.rbMedium.Enabled = s.rbLarge.Enabled = !autoScaling;
			if (autoScaling)
			{
				s.scale.Maximum = 300;
				s.scale.Value = (int)Math.Max(1, Math.Min(300, Math.Round(c.vScale)));
			}
			else
			{
				double factor = ScaleFactor(c.vScale);
				s.rbSmall.Checked = factor == 0.01;
				s.rbMSmall.Checked = factor == 0.1;
				s.rbMedium.Checked = factor == 1;
				s.rbLarge.Checked = factor == 10;
				s.scale.Maximum = 50;
				s.scale.Value = (int)Math.Max(1, Math.Min(50, Math.Round(c.vScale / factor)));
			}
			s.offset.Value = (int)Math.Max(-100, Math.Min(100, Math.Round(c.vOffset * 20)));
			s.tbTime.Value = TimebaseIndex(timebase);
			updatingControls = false;
			UpdateStatus();
			grid.Invalidate();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The index of the first table time base not below a time base (the last one above all).
		/// </summary>
		internal static int TimebaseIndex(double value)
		{
			int t = 0;
			while (t < timebases.Length - 1 && timebases[t] < value)
				t++;
			return t;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The scale range (0.01, 0.1, 1 or 10 units per track bar step) that holds a scale.
		/// </summary>
		private static double ScaleFactor(double vScale)
		{
			return vScale <= 0.5 ? 0.01 : vScale <= 5 ? 0.1 : vScale <= 50 ? 1 : 10;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Shows the mode and the time of the newest sample; the trigger and channel panels are
		/// drawn by OnStatusBarDrawItem.
		/// </summary>
		private void UpdateStatus()
		{
			scope.statusPanelMode.Text = mode.ToString();
			scope.statusPanelTime.Text = (sampleCount * Period).ToString("0.00") + " s";
			scope.statusBar.Invalidate();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Draws the trigger lamp (grey: no trigger, yellow: armed, green: triggered) and the
		/// channels' present values in their colours.
		/// </summary>
		private void OnStatusBarDrawItem(object sender, StatusBarDrawItemEventArgs e)
		{
			Graphics g = e.Graphics;
			Rectangle r = e.Bounds;
			if (e.Panel == scope.statusPanelTrigger)
			{
				Color lamp = triggerVariable == null ? Color.Gray : armed ? Color.Yellow : Color.Lime;
				int d = Math.Min(r.Width, r.Height) - 4;
				using (SolidBrush b = new SolidBrush(lamp))
					g.FillEllipse(b, r.X + (r.Width - d) / 2, r.Y + (r.Height - d) / 2, d, d);
				return;
			}
			StatusBarPanel[] panels = { scope.statusPanelCh1, scope.statusPanelCh2, scope.statusPanelCh3, scope.statusPanelCh4 };
			int ch = Array.IndexOf(panels, e.Panel);
			if (ch < 0)
				return;
			Channel c = channels[ch];
			g.FillRectangle(Brushes.Black, r);
			string text = "CH" + (ch + 1) + " " + (c.variable == null ? "--" : c.variable.GetDouble().ToString("G6"));
			using (SolidBrush b = new SolidBrush(c.pen.Color))
			{
				StringFormat sf = new StringFormat();
				sf.Alignment = StringAlignment.Far;
				sf.LineAlignment = StringAlignment.Center;
				g.DrawString(text, scope.statusBar.Font, b, r, sf);
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The tool bar: settings, modes, channel display, grid, legend, pause, scrolling, plot
		/// mode, save, load and print.
		/// </summary>
		private void OnToolBarButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
			switch ((string)e.Button.Tag)
			{
				case "ScopeControlDlg":	OnProperties(sender, e); break;
				case "StopMode":		SetMode(ScopeMode.STOP); break;
				case "NormalMode":		SetMode(ScopeMode.NORMAL); break;
				case "AutoMode":		SetMode(ScopeMode.AUTO); break;
				case "SingleMode":		SetMode(ScopeMode.SINGLE); break;
				case "CH1":				channels[0].Visible = e.Button.Pushed; break;
				case "CH2":				channels[1].Visible = e.Button.Pushed; break;
				case "CH3":				channels[2].Visible = e.Button.Pushed; break;
				case "CH4":				channels[3].Visible = e.Button.Pushed; break;
				case "Grid":			ShowGrid = e.Button.Pushed; break;
				case "Legend":			ShowLegend = e.Button.Pushed; break;
				case "DCH":				OnDisplayChannel(sender, e); break;
				case "Pause":
					paused = e.Button.Pushed;
					if (mode != ScopeMode.STOP)
						viewStart = paused ? ViewStart() : -1;
					break;
				case "Backward":
					viewStart = Math.Max(Math.Max(0, sampleCount - dataBufferSize), ViewStart() - ScreenSamples / 2);
					break;
				case "Foreward":
					viewStart = Math.Max(ViewStart(), Math.Min(ViewStart() + ScreenSamples / 2, sampleCount - ScreenSamples));
					break;
				case "PlotMode":		xyMode = !xyMode; break;
				case "Save":			OnSave(); break;
				case "Load":			OnLoadTrace(); break;
				case "Print":			OnPrint(); break;
			}
			UpdateControls();
			RefreshPlot();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Asks for a trace file and saves the samples to it.
		/// </summary>
		private void OnSave()
		{
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.Filter = "Scope traces (*.csv)|*.csv|All files (*.*)|*.*";
			dlg.DefaultExt = "csv";
			if (dlg.ShowDialog() == DialogResult.OK)
				SaveTrace(dlg.FileName);
			dlg.Dispose();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Asks for a trace file and shows it.
		/// </summary>
		private void OnLoadTrace()
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Filter = "Scope traces (*.csv)|*.csv|All files (*.*)|*.*";
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				try
				{
					LoadTrace(dlg.FileName);
				}
				catch (Exception ex)
				{
					MessageBox.Show("The trace file could not be read: " + ex.Message, "Scope", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			dlg.Dispose();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Prints the plot through the print dialog.
		/// </summary>
		private void OnPrint()
		{
			PrintDialog dlg = new PrintDialog();
			dlg.Document = printDocument;
			if (dlg.ShowDialog() == DialogResult.OK)
				printDocument.Print();
			dlg.Dispose();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Draws the plot (background, traces, grid and legend) fitted into the page's margins.
		/// </summary>
		private void OnPrintPage(object sender, PrintPageEventArgs e)
		{
			Graphics g = e.Graphics;
			Rectangle plot = grid.ClientRectangle;
			float f = Math.Min(e.MarginBounds.Width / (float)plot.Width, e.MarginBounds.Height / (float)plot.Height);
			g.TranslateTransform(e.MarginBounds.X, e.MarginBounds.Y);
			g.ScaleTransform(f, f);
			using (SolidBrush b = new SolidBrush(scope.mainPlot.BackColor))
				g.FillRectangle(b, plot);
			DrawTraces(g, plot);
			grid.PaintGrid(g);
			e.HasMorePages = false;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The scale track bar: units per division in the chosen range, or percent when
		/// auto-scaling.
		/// </summary>
		private void OnScaleChanged(object sender, EventArgs e)
		{
			if (updatingControls)
				return;
			double factor = autoScaling ? 1 : scope.rbSmall.Checked ? 0.01 : scope.rbMSmall.Checked ? 0.1 : scope.rbLarge.Checked ? 10 : 1;
			channels[displayChannel].Vscale = scope.scale.Value * factor;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// A scale range radio button: keeps the track bar's step in the new range.
		/// </summary>
		private void OnScaleRangeChanged(object sender, EventArgs e)
		{
			if (!updatingControls && ((RadioButton)sender).Checked)
				OnScaleChanged(sender, e);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The offset track bar: -100..100 is -5..5 divisions.
		/// </summary>
		private void OnOffsetChanged(object sender, EventArgs e)
		{
			if (!updatingControls)
				channels[displayChannel].Voffset = scope.offset.Value / 20.0;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The time-base track bar.
		/// </summary>
		private void OnTimeChanged(object sender, EventArgs e)
		{
			if (!updatingControls)
				Timebase = timebases[scope.tbTime.Value];
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The Auto Scaling check box.
		/// </summary>
		private void OnAutoScaleChanged(object sender, EventArgs e)
		{
			if (!updatingControls)
				AutoScaling = scope.cbAutoScale.Checked;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The display channel button: the next channel for the control panel.
		/// </summary>
		private void OnDisplayChannel(object sender, EventArgs e)
		{
			displayChannel = (displayChannel + 1) % 4;
			UpdateControls();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// A channel setting changed: binds a new variable, redraws and tells the page.
		/// </summary>
		private void OnChannelPropertyChanged(Channel sender, PageControlProperty property, object newValue, bool isXmlProperty)
		{
			if (property == PageControlProperty.ChannelVariable && application != null)
			{
				sender.SetVariable(application.GetVariable((string)newValue), mode != ScopeMode.STOP);
				UpdateTrigger();
			}
			UpdateControls();
			RefreshPlot();
			if (updatePage)
				OnPropertyChanged(this, property, newValue, isXmlProperty);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Binds and unbinds the channels as drives and pages open and close.
		/// </summary>
		private void OnApplicationEvent(ApplicationEvent appEvent, object obj)
		{
			switch (appEvent)
			{
				case ApplicationEvent.OpenedDrive:
				case ApplicationEvent.OpenedPage:
					CheckOpenedVariables((IVariableOwner)obj);
					break;
				case ApplicationEvent.ClosedDrive:
				case ApplicationEvent.ClosedPage:
					IVariableOwner owner = (IVariableOwner)obj;
					foreach (Channel c in channels)
						if (c.variable != null && owner.HasVariable(c.variable))
							c.SetVariable(null, false);
					UpdateTrigger();
					break;
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Binds the unbound channels whose variables the owner holds.
		/// </summary>
		private void CheckOpenedVariables(IVariableOwner owner)
		{
			foreach (Channel c in channels)
				if (c.variable == null && c.VariableName.Length > 0)
					c.SetVariable(owner.GetVariable(c.VariableName), mode != ScopeMode.STOP);
			UpdateTrigger();
			UpdateControls();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The design menu: Delete and the scope's settings.
		/// </summary>
		private void OnContextMenuPopup(object sender, EventArgs e)
		{
			ContextMenu menu = scope.ContextMenu;
			menu.MenuItems.Clear();
			if (application != null && (application.ui.allowDesignMode || isEditMode))
			{
				if (isEditMode)
					menu.MenuItems.AddRange(new MenuItem[] { new MenuItem("Delete Scope", new EventHandler(OnDelete)), new MenuItem("-") });
				menu.MenuItems.Add(new MenuItem("Scope Properties", new EventHandler(OnProperties)));
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Opens the scope's settings.
		/// </summary>
		private void OnProperties(object sender, EventArgs e)
		{
			PageScopePropertiesDlg dlg = new PageScopePropertiesDlg(this, application);
			dlg.ShowDialog();
			dlg.Dispose();
		}
	}
}
