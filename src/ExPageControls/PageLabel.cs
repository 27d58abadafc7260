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
	/// A page control that shows a text, or the display name of a variable.
	/// </summary>
	[Serializable]
	public class PageLabel : PageControl
	{
		private bool isVariableText = false;
		private bool isGroupList = false;
		private bool isDescription = false;
		private string text = "";
		private string textCollection = "";
		private BorderStyle borderStyle = BorderStyle.None;
		private ContentAlignment textAlign = ContentAlignment.TopLeft;
		private TriggerVariable triggerVariable = new TriggerVariable();

		// ------------------------------------------------------------------------
		/// <summary>
		/// Constructor.
		/// </summary>
		public PageLabel()
		{
			SetControl(new Label());
			// TODO [more-controls] show the properties on the control, its context menu, the variable bindings
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The type name shown in lists.
		/// </summary>
		[XmlIgnore]
		public override string TypeName
		{
			get { return "Label"; }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// If true, Text is a variable's design name and that variable's display name is shown.
		/// </summary>
		[DefaultValue(false)]
		public bool IsVariableText
		{
			get { return isVariableText; }
			set
			{
				if (isVariableText != value)
				{
					isVariableText = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.IsVariableText, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// If true, the label shows the variable of the TextCollection list that matches the value of the Text variable.
		/// </summary>
		[DefaultValue(false)]
		public bool IsGroupList
		{
			get { return isGroupList; }
			set
			{
				if (isGroupList != value)
				{
					isGroupList = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.IsGroupList, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// If true, the variables' descriptions are shown rather than their display names.
		/// </summary>
		[DefaultValue(false)]
		public bool IsDescription
		{
			get { return isDescription; }
			set
			{
				if (isDescription != value)
				{
					isDescription = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.IsDescription, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The text shown, or a variable's design name when IsVariableText is set.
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
		/// The design name of the variable list used when IsGroupList is set.
		/// </summary>
		[DefaultValue("")]
		public string TextCollection
		{
			get { return textCollection; }
			set
			{
				if (textCollection != value)
				{
					textCollection = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.VariableList, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The border drawn around the label.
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
		/// The alignment of the text in the label.
		/// </summary>
		[DefaultValue(ContentAlignment.TopLeft)]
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
