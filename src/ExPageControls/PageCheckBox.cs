using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Melvanex.ExPageControls
{
	// ------------------------------------------------------------------------
	/// <summary>
	/// A page control that sets or clears a bit pattern in its variable when checked.
	/// </summary>
	[Serializable]
	public class PageCheckBox : PageControl
	{
		private string text = "";
		private string variableName = "";
		private string pattern = "";

		// ------------------------------------------------------------------------
		/// <summary>
		/// Constructor.
		/// </summary>
		public PageCheckBox()
		{
			SetControl(new CheckBox());
			// TODO [more-controls] show the properties on the control, its context menu, the variable bindings
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The type name shown in lists.
		/// </summary>
		[XmlIgnore]
		public override string TypeName
		{
			get { return "CheckBox"; }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The text shown beside the check box.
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
		/// The bit pattern written when the box is checked; a value or a variable's design name.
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
		/// Checks or unchecks the box as if it had been clicked.
		/// </summary>
		public void OnCheckBoxCheckUnCheck(bool check)
		{
			// TODO [more-controls]
		}
	}
}
