using System;
using System.Drawing;
using System.Windows.Forms;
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
	/// One scope channel: the variable it traces, its name, pen, vertical scale and offset.
	/// </summary>
	[Serializable]
	public class Channel
	{
		internal Pen pen;
		internal string channelName = "";
		internal Variable variable;
		internal double vScale = 1;
		internal double vOffset = 0;

		// ------------------------------------------------------------------------
		/// <summary>
		/// Creates an unbound channel with a white pen.
		/// </summary>
		public Channel()
		{
			pen = new Pen(Color.White);
		}
	}
}
