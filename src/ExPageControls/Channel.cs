using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Melvanex.BelteTia;
using Melvanex.ExVariables;

namespace Melvanex.ExPageControls
{
    public enum TriggerChannel
    {
        CH1,
        CH2,
        CH3,
        CH4
    }

    /// <summary>
    /// Trigger value updates pass no sender, only the new and previous values.
    /// </summary>
    public delegate void TriggerValueUpdatedEventHandler(double newValue, double oldValue);
    /// <summary>
    /// Trigger property changes still report the Channel as sender.
    /// </summary>
    public delegate void TriggerPropertyChangedEventHandler(Channel sender, PageControlProperty property, object newValue, bool isXmlProperty);

    public delegate void ChannelValueUpdatedEventHandler(Channel sender, double newValue, double oldValue);
    public delegate void ChannelPropertyChangedEventHandler(Channel sender, PageControlProperty property, object newValue, bool isXmlProperty);

	/// <summary>
	/// One scope channel: the variable it traces, its name, pen, vertical scale and offset, and the
	/// buffer of its samples.
	/// </summary>
	[Serializable]
	public class Channel
	{
		internal Pen pen;
		internal string channelName = "";
		internal Variable variable;
		internal double vScale = 1;
		internal double vOffset = 0;
		internal double[] buffer = new double[0];
		private string variableName = "";
		private bool visible = true;
		private bool monitoring = false;

		/// <summary>
		/// Raised when a saved setting changes; the scope passes it on to its page.
		/// </summary>
		public event ChannelPropertyChangedEventHandler PropertyChanged;

		// ------------------------------------------------------------------------
		/// <summary>
		/// Creates an unbound channel with a white pen.
		/// </summary>
		public Channel()
		{
			pen = new Pen(System.Drawing.Color.White);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The name shown in the legend.
		/// </summary>
		[DefaultValue("")]
		public string Name
		{
			get { return channelName; }
			set
			{
				if (channelName != value)
				{
					channelName = value;
					OnPropertyChanged(PageControlProperty.ChannelName, value);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The design name of the traced variable; the scope binds it.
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
					OnPropertyChanged(PageControlProperty.ChannelVariable, value);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The trace colour (a Color.Name).
		/// </summary>
		public string Color
		{
			get { return pen.Color.Name; }
			set
			{
				System.Drawing.Color c = PageControl.ColorFromName(value);
				if (pen.Color != c)
				{
					pen.Color = c;
					OnPropertyChanged(PageControlProperty.Color, value);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// User units per division, or percent of the scope height while auto-scaling.
		/// </summary>
		[DefaultValue(1.0)]
		public double Vscale
		{
			get { return vScale; }
			set
			{
				if (vScale != value && value > 0)
				{
					vScale = value;
					OnPropertyChanged(PageControlProperty.ChannelVscale, value);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The vertical offset of the trace in divisions.
		/// </summary>
		[DefaultValue(0.0)]
		public double Voffset
		{
			get { return vOffset; }
			set
			{
				if (vOffset != value)
				{
					vOffset = value;
					OnPropertyChanged(PageControlProperty.ChannelVoffset, value);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// False while the channel's tool bar button hides its trace.
		/// </summary>
		[DefaultValue(true)]
		public bool Visible
		{
			get { return visible; }
			set
			{
				if (visible != value)
				{
					visible = value;
					OnPropertyChanged(PageControlProperty.Hide, value);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Binds the channel to a variable (or null), polling a drive variable while the scope runs.
		/// </summary>
		internal void SetVariable(Variable v, bool running)
		{
			SetMonitoring(false);
			variable = v;
			SetMonitoring(running);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Asks the variable's connection to poll it (on) or to stop (off).
		/// </summary>
		internal void SetMonitoring(bool on)
		{
			if (variable == null || variable.Connection == null)
			{
				monitoring = false;
				return;
			}
			ConnectionStatus status = variable.Connection.Status;
			bool active = status == ConnectionStatus.ONLINE || status == ConnectionStatus.ACTIVE;
			if (on && !monitoring && active)
				monitoring = variable.Connection.AddMonitor(TransactionType.Read, variable);
			else if (!on && monitoring)
			{
				if (active)
					variable.Connection.RemoveMonitor(TransactionType.Read, variable);
				monitoring = false;
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Stores the variable's present value (0 when unbound) at a buffer position.
		/// </summary>
		internal void Sample(int index)
		{
			buffer[index] = variable == null ? 0 : variable.GetDouble();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Raises PropertyChanged for a saved setting.
		/// </summary>
		private void OnPropertyChanged(PageControlProperty property, object newValue)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, property, newValue, true);
		}
	}
}
