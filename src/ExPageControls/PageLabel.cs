using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using Melvanex.ExForms;
using Melvanex.ExInterfaces;
using Melvanex.ExVariables;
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
		private Label label;
		private Variable variable;
		private Vcollection collection;
		private bool isVariableText = false;
		private bool isGroupList = false;
		private bool isDescription = false;
		private string text = "";
		private string textCollection = "";
		private TriggerVariable triggerVariable = new TriggerVariable();

		// ------------------------------------------------------------------------
		/// <summary>
		/// Constructor.
		/// </summary>
		public PageLabel()
		{
			label = new Label();
			label.Name = "Label";
			label.ContextMenu = new ContextMenu();
			label.ContextMenu.Popup += new EventHandler(OnContextMenuPopup);
			SetControl(label);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Releases the label and its bindings.
		/// </summary>
		public override void Dispose()
		{
			if (application != null)
				application.ui.AppEvent -= new ApplicationEventHandler(OnApplicationEvent);
			SetVariable(null);
			SetCollection(null);
			label.Dispose();
			triggerVariable.Dispose();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Binds the label to the application and shows its text.
		/// </summary>
		public override void OnLoad(ExApplication application)
		{
			base.OnLoad(application);
			application.ui.AppEvent += new ApplicationEventHandler(OnApplicationEvent);
			triggerVariable.OnLoad(this);
			CheckOpenedVariables(application);
			UpdateLabel();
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
					Rebind();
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
					UpdateLabel();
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
					UpdateLabel();
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The text shown, or a variable's design name when IsVariableText is set. A plain text
		/// may hold one "&lt;*design name*&gt;" marker, shown as that variable's current value.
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
					Rebind();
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
					if (application != null)
					{
						SetCollection(application.GetStructure(textCollection));
						UpdateLabel();
					}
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
			get { return label.BorderStyle; }
			set
			{
				if (label.BorderStyle != value)
				{
					label.BorderStyle = value;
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
			get { return label.TextAlign; }
			set
			{
				if (label.TextAlign != value)
				{
					label.TextAlign = value;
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

		// ------------------------------------------------------------------------
		/// <summary>
		/// The design name of the variable the label shows: Text itself with IsVariableText,
		/// else the name inside the text's first "&lt;*...*&gt;" marker ("" when there is none).
		/// </summary>
		private string VariableName
		{
			get
			{
				if (isVariableText)
					return text;
				int i = text.IndexOf("<*");
				int j = (i < 0) ? -1 : text.IndexOf("*>", i + 2);
				return (j < 0) ? "" : text.Substring(i + 2, j - i - 2);
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Binds the variable that Text names again and shows the label.
		/// </summary>
		private void Rebind()
		{
			if (application != null)
				SetVariable(application.GetVariable(VariableName));
			UpdateLabel();
		}

		// ------------------------------------------------------------------------
		private void OnApplicationEvent(ApplicationEvent appEvent, object obj)
		{
			switch (appEvent)
			{
				case ApplicationEvent.OpenedDrive:
				case ApplicationEvent.OpenedPage:
					CheckOpenedVariables((IVariableOwner)obj);
					UpdateLabel();
					break;
				case ApplicationEvent.ClosedDrive:
				case ApplicationEvent.ClosedPage:
					IVariableOwner owner = (IVariableOwner)obj;
					if (variable != null && owner.HasVariable(variable))
						SetVariable(null);
					if (collection != null && owner.HasStructure(collection))
						SetCollection(null);
					UpdateLabel();
					break;
			}
		}

		// ------------------------------------------------------------------------
		private void CheckOpenedVariables(IVariableOwner owner)
		{
			if (variable == null)
				SetVariable(owner.GetVariable(VariableName));
			if (collection == null)
				SetCollection(owner.GetStructure(textCollection));
		}

		// ------------------------------------------------------------------------
		private void SetVariable(Variable v)
		{
			if (variable != null)
			{
				variable.ValueChanged -= new VariableValueChangedEventHandler(OnVariableValueChanged);
				variable.PropertyChanged -= new VariablePropertyChangedEventHandler(OnVariablePropertyChanged);
			}
			variable = v;
			if (variable != null)
			{
				variable.ValueChanged += new VariableValueChangedEventHandler(OnVariableValueChanged);
				variable.PropertyChanged += new VariablePropertyChangedEventHandler(OnVariablePropertyChanged);
			}
		}

		// ------------------------------------------------------------------------
		private void SetCollection(Vcollection vc)
		{
			if (collection != null)
				collection.PropertyChanged -= new VariablePropertyChangedEventHandler(OnVariablePropertyChanged);
			collection = vc;
			if (collection != null)
				collection.PropertyChanged += new VariablePropertyChangedEventHandler(OnVariablePropertyChanged);
		}

		// ------------------------------------------------------------------------
		private void OnVariableValueChanged(Variable v, string newValue)
		{
			UpdateLabel();
		}

		// ------------------------------------------------------------------------
		private void OnVariablePropertyChanged(object sender, VariableProperty property, object obj)
		{
			UpdateLabel();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The shown name of a variable: its description with IsDescription, else its display name.
		/// </summary>
		private string Shown(Variable v)
		{
			return isDescription ? v.Description : v.DisplayName;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Shows the text: a variable's name (or the list entry matching its value), or the
		/// plain text with its marker replaced by the variable's value.
		/// </summary>
		private void UpdateLabel()
		{
			if (updatePage && application != null)
				triggerVariable.OnLoad(this);

			if (!isVariableText)
			{
				label.Text = (variable == null) ? text : text.Replace("<*" + VariableName + "*>", variable.GetString());
			}
			else if (variable == null)
				label.Text = IsVariableIdString(text) ? "" : text;
			else if (!isGroupList)
				label.Text = Shown(variable);
			else
			{
				// the entry whose value equals the variable's value; none shows nothing
				label.Text = "";
				if (collection != null)
					foreach (Variable v in collection.Variables)
						if (v.GetString() == variable.GetString()
							|| (variable.VarType != VarType.STRING && v.GetDouble() == variable.GetDouble()))
						{
							label.Text = Shown(v);
							break;
						}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Builds the menu: in design mode, Delete and the properties dialog.
		/// </summary>
		protected void OnContextMenuPopup(object sender, EventArgs e)
		{
			label.ContextMenu.MenuItems.Clear();
			if (application.ui.allowDesignMode || isEditMode)
			{
				if (isEditMode)
					label.ContextMenu.MenuItems.AddRange(new MenuItem[] {
						new MenuItem("Delete Label", new EventHandler(OnDelete)),
						new MenuItem("-") });
				label.ContextMenu.MenuItems.Add(new MenuItem("Label Properties", new EventHandler(OnProperties)));
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Opens the label's properties dialog.
		/// </summary>
		public void OnProperties(object sender, EventArgs e)
		{
			PageLabelPropertiesDlg dlg = new PageLabelPropertiesDlg(this, application);
			dlg.ShowDialog();
			dlg.Dispose();
		}
	}
}
