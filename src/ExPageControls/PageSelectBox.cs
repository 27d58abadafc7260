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
	/// A page control that sets its variable from a drop-down list of a variable list's entries.
	/// </summary>
	[Serializable]
	public class PageSelectBox : PageControl
	{
		private ComboBoxStyle dropDownStyle = ComboBoxStyle.DropDownList;
		private FlatStyle flatStyle = FlatStyle.Standard;
		private string modifiedColor = "Red";
		private string variableName = "";
		private string variable2Name = "";
		private string variablesList = "";
		private string mask = "";
		private bool isAutoUpdate = false;
		private bool isVariables = false;
		private bool isName = false;
		private bool isRestricted = false;
		private bool displayName = true;
		private int maxCount = 0;
		private string filter0 = "";
		private string filter1 = "";
		private string filter2 = "";
		private string filter3 = "";
		private string filter4 = "";
		private string filter5 = "";
		private TriggerVariable triggerVariable = new TriggerVariable();

		// ------------------------------------------------------------------------
		/// <summary>
		/// Constructor.
		/// </summary>
		public PageSelectBox()
		{
			SetControl(new ComboBox());
			// TODO [more-controls] show the properties on the control, its context menu, the variable bindings
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The type name shown in lists.
		/// </summary>
		[XmlIgnore]
		public override string TypeName
		{
			get { return "SelectBox"; }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The style of the drop-down list.
		/// </summary>
		[DefaultValue(ComboBoxStyle.DropDownList)]
		public ComboBoxStyle DropDownStyle
		{
			get { return dropDownStyle; }
			set
			{
				if (dropDownStyle != value)
				{
					dropDownStyle = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.DropDownStyle, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The flat style of the drop-down list.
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
		/// The design name of the variable list whose values are compared with the variable's value.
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
		/// If true, the list holds variables, otherwise variable lists.
		/// </summary>
		[DefaultValue(false)]
		public bool IsVariables
		{
			get { return isVariables; }
			set
			{
				if (isVariables != value)
				{
					isVariables = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.IsVariables, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// If true, the list holds variable names instead of values.
		/// </summary>
		[DefaultValue(false)]
		public bool IsName
		{
			get { return isName; }
			set
			{
				if (isName != value)
				{
					isName = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.IsName, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// If true, the selectable variables are restricted by priority.
		/// </summary>
		[DefaultValue(false)]
		public bool IsRestricted
		{
			get { return isRestricted; }
			set
			{
				if (isRestricted != value)
				{
					isRestricted = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.IsRestricted, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// If true, display names are shown, otherwise design names.
		/// </summary>
		[DefaultValue(true)]
		public bool DisplayName
		{
			get { return displayName; }
			set
			{
				if (displayName != value)
				{
					displayName = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.DisplayName, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The maximum number of items in the list.
		/// </summary>
		[DefaultValue(0)]
		public int MaxCount
		{
			get { return maxCount; }
			set
			{
				if (maxCount != value)
				{
					maxCount = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.MaxCount, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Filter 0: entries whose text does not contain it are left out.
		/// </summary>
		[XmlIgnore]
		public string Filter0
		{
			get { return filter0; }
			set { filter0 = value; }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Filter 1: entries whose text does not contain it are left out.
		/// </summary>
		[XmlIgnore]
		public string Filter1
		{
			get { return filter1; }
			set { filter1 = value; }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Filter 2: entries whose text does not contain it are left out.
		/// </summary>
		[XmlIgnore]
		public string Filter2
		{
			get { return filter2; }
			set { filter2 = value; }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Filter 3: entries whose text does not contain it are left out.
		/// </summary>
		[XmlIgnore]
		public string Filter3
		{
			get { return filter3; }
			set { filter3 = value; }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Filter 4: entries whose text does not contain it are left out.
		/// </summary>
		[XmlIgnore]
		public string Filter4
		{
			get { return filter4; }
			set { filter4 = value; }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Filter 5: entries whose text does not contain it are left out.
		/// </summary>
		[XmlIgnore]
		public string Filter5
		{
			get { return filter5; }
			set { filter5 = value; }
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

		// ------------------------------------------------------------------------
		/// <summary>
		/// Selects the entry at index, as if the user had chosen it.
		/// </summary>
		public void SetSelectedIndex(int index)
		{
			// TODO [more-controls]
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The index of the selected entry.
		/// </summary>
		public int GetSelectedIndex()
		{
			// TODO [more-controls]
			return 0;
		}
	}
}
