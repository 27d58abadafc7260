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
	/// A page control that shows and edits its variable's value as text.
	/// </summary>
	[Serializable]
	public class PageEditBox : PageControl
	{
		private string modifiedColor = "Red";
		private string variableName = "";
		private bool readOnly = false;
		private bool isAutoUpdate = false;
		private BorderStyle borderStyle = BorderStyle.Fixed3D;
		private HorizontalAlignment textAlign = HorizontalAlignment.Left;
		private string displayFormat = "";
		private string displayScale = "";
		private TriggerVariable triggerVariable = new TriggerVariable();

		// ------------------------------------------------------------------------
		/// <summary>
		/// Constructor.
		/// </summary>
		public PageEditBox()
		{
			SetControl(new TextBox());
			// TODO [more-controls] show the properties on the control, its context menu, the variable bindings
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The type name shown in lists.
		/// </summary>
		[XmlIgnore]
		public override string TypeName
		{
			get { return "EditBox"; }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The colour name of the text while an edit is not yet written.
		/// </summary>
		[DefaultValue("Red")]
		public string ModifiedColor
		{
			get { return modifiedColor; }
			set
			{
				if (modifiedColor != value)
				{
					modifiedColor = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.ModifiedColor, value, true);
				}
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
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// If true, the value cannot be edited.
		/// </summary>
		[DefaultValue(false)]
		public bool ReadOnly
		{
			get { return readOnly; }
			set
			{
				if (readOnly != value)
				{
					readOnly = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.ReadOnly, value, true);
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
		/// The border drawn around the edit box.
		/// </summary>
		[DefaultValue(BorderStyle.Fixed3D)]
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
		/// The alignment of the text in the edit box.
		/// </summary>
		[DefaultValue(HorizontalAlignment.Left)]
		public HorizontalAlignment TextAlign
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
		/// The display precision: a constant or a variable's design name such as Drive.Display.Precision.x.
		/// </summary>
		[DefaultValue("")]
		public string DisplayFormat
		{
			get { return displayFormat; }
			set
			{
				if (displayFormat != value)
				{
					displayFormat = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.DisplayFormat, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The display scale: a constant or a variable's design name such as Drive.Display.Units.x.
		/// </summary>
		[DefaultValue("")]
		public string DisplayScale
		{
			get { return displayScale; }
			set
			{
				if (displayScale != value)
				{
					displayScale = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.DisplayScale, value, true);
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
