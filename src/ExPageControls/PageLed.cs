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
	/// A page control that lights when its variable matches a bit pattern.
	/// </summary>
	[Serializable]
	public class PageLed : PageControl
	{
		private string variableName = "";
		private string pattern = "";
		private bool isRefreshable = false;
		private BorderStyle borderStyle = BorderStyle.None;
		private bool blink = false;
		private bool solid = false;
		private bool circular = false;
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
			get { return "Led"; }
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
		/// The border drawn around the LED.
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
			get { return solid; }
			set
			{
				if (solid != value)
				{
					solid = value;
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
			get { return circular; }
			set
			{
				if (circular != value)
				{
					circular = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.Circular, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The blink period in milliseconds.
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
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// If true, the pattern variable holds the array index for the high word.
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
