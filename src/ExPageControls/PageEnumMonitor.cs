using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Melvanex.ExPageControls
{
	// ------------------------------------------------------------------------
	/// <summary>
	/// A page control that shows the entry of a variable list that matches its variable's value.
	/// </summary>
	[Serializable]
	public class PageEnumMonitor : PageControl
	{
		private string variableName = "";
		private string variablesList = "";
		private string mask = "";

		// ------------------------------------------------------------------------
		/// <summary>
		/// Constructor.
		/// </summary>
		public PageEnumMonitor()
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
			get { return "EnumMonitor"; }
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
		/// The design name of the variable list whose entries this control shows.
		/// </summary>
		[DefaultValue("")]
		public string VariablesList
		{
			get { return variablesList; }
			set
			{
				if (variablesList != value)
				{
					variablesList = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.VariableList, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The bit mask applied to the variable's value; a number or a variable's design name.
		/// </summary>
		[DefaultValue("")]
		public string Mask
		{
			get { return mask; }
			set
			{
				if (mask != value)
				{
					mask = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.Mask, value, true);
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
