using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Melvanex.ExPageControls
{
	// ------------------------------------------------------------------------
	/// <summary>
	/// A page control that draws a gradient background panel.
	/// </summary>
	[Serializable]
	public class PagePanel : PageControl
	{
		private string gradientStartColor = "Control";
		private string gradientEndColor = "Control";

		// ------------------------------------------------------------------------
		/// <summary>
		/// Constructor.
		/// </summary>
		public PagePanel()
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
			get { return "Panel"; }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The colour name at the start of the gradient.
		/// </summary>
		[DefaultValue("Control")]
		public string GradientStartColor
		{
			get { return gradientStartColor; }
			set
			{
				if (gradientStartColor != value)
				{
					gradientStartColor = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.StartColor, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The colour name at the end of the gradient.
		/// </summary>
		[DefaultValue("Control")]
		public string GradientEndColor
		{
			get { return gradientEndColor; }
			set
			{
				if (gradientEndColor != value)
				{
					gradientEndColor = value;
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
	}
}
