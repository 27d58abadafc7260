using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Melvanex.ExPageControls
{
	// ------------------------------------------------------------------------
	/// <summary>
	/// A page control that shows a variable list as a tree and sets two variables from the chosen node.
	/// It does not derive from PageTreeView: TriggerAction tests PageTreeView first.
	/// </summary>
	[Serializable]
	public class PageTreeView2 : PageControl
	{
		private string variableName = "";
		private string variable2Name = "";
		private string variablesList = "";
		private string mask = "";

		// ------------------------------------------------------------------------
		/// <summary>
		/// Constructor.
		/// </summary>
		public PageTreeView2()
		{
			SetControl(new TreeView());
			// TODO [more-controls] show the properties on the control, its context menu, the variable bindings
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The type name shown in lists.
		/// </summary>
		[XmlIgnore]
		public override string TypeName
		{
			get { return "TreeView2"; }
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
		/// The design name of a second variable set with the first.
		/// </summary>
		[DefaultValue("")]
		public string Variable2Name
		{
			get { return variable2Name; }
			set
			{
				if (variable2Name != value)
				{
					variable2Name = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.Variable2, value, true);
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
