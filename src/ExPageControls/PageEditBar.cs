using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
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
		private string variableName = "";
		private string minimum = "0";
		private string maximum = "100";
		private int nsegments = 10;
		private int ticksPerSegment = 1;
		private TickStyle tickStyle = TickStyle.BottomRight;
		private bool isAutoUpdate = false;
		private TriggerVariable triggerVariable = new TriggerVariable();

		// ------------------------------------------------------------------------
		/// <summary>
		/// Constructor.
		/// </summary>
		public PageEditBar()
		{
			SetControl(new TrackBar());
			// TODO [more-controls] show the properties on the control, its context menu, the variable bindings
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
			get { return tickStyle; }
			set
			{
				if (tickStyle != value)
				{
					tickStyle = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.TickStyle, value, true);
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
	}
}
