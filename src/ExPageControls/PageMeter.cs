using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml.Serialization;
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
		private string variableName = "";
		private string minimum = "0";
		private string maximum = "100";
		private bool isRefreshable = false;
		private bool horizontal = false;
		private bool centered = false;
		private int nsegments = 1;
		private BorderStyle borderStyle = BorderStyle.None;
		private LinearGradientMode gradientMode = LinearGradientMode.Horizontal;
		private string startColor = "Green";
		private string endColor = "Red";
		private TriggerVariable triggerVariable = new TriggerVariable();

		// ------------------------------------------------------------------------
		/// <summary>
		/// Constructor.
		/// </summary>
		public PageMeter()
		{
			SetControl(new Panel());
			// TODO [more-controls] show the properties on the control, its context menu, the variable bindings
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
			get { return horizontal; }
			set
			{
				if (horizontal != value)
				{
					horizontal = value;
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
			get { return centered; }
			set
			{
				if (centered != value)
				{
					centered = value;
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
		/// The border drawn around the meter.
		/// </summary>
		[DefaultValue(BorderStyle.None)]
		public BorderStyle BorderStyle
		{
			get { return borderStyle; }
			set
			{
				if (borderStyle != value)
				{
					borderStyle = value;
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
			get { return gradientMode; }
			set
			{
				if (gradientMode != value)
				{
					gradientMode = value;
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
	}
}
