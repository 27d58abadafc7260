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
	/// A page control that runs its sequence when clicked.
	/// </summary>
	[Serializable]
	public class PageButton : PageControl
	{
		private string text = "";
		private FlatStyle flatStyle = FlatStyle.Standard;
		private ContentAlignment textAlign = ContentAlignment.MiddleCenter;
		private Sequence sequence = new Sequence();
		private TriggerVariable triggerVariable = new TriggerVariable();

		// ------------------------------------------------------------------------
		/// <summary>
		/// Constructor.
		/// </summary>
		public PageButton()
		{
			SetControl(new Button());
			// TODO [more-controls] show the properties on the control, its context menu, the variable bindings
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The type name shown in lists.
		/// </summary>
		[XmlIgnore]
		public override string TypeName
		{
			get { return "Button"; }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The text shown on the button, or a variable's design name whose display name is shown.
		/// </summary>
		[DefaultValue("")]
		public string Text
		{
			get { return text; }
			set
			{
				if (text != value)
				{
					text = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.Text, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The flat style of the button.
		/// </summary>
		[DefaultValue(FlatStyle.Standard)]
		public FlatStyle FlatStyle
		{
			get { return flatStyle; }
			set
			{
				if (flatStyle != value)
				{
					flatStyle = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.FlatStyle, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The alignment of the text on the button.
		/// </summary>
		[DefaultValue(ContentAlignment.MiddleCenter)]
		public ContentAlignment TextAlign
		{
			get { return textAlign; }
			set
			{
				if (textAlign != value)
				{
					textAlign = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.TextAlign, value, true);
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
		/// The steps run when the button is clicked.
		/// </summary>
		public Sequence Sequence
		{
			get { return sequence; }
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
