using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using Melvanex.ExForms;
using Melvanex.ExInterfaces;
using Melvanex.ExVariables;
using Melvanex.BelteTia;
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
		private ComboBox comboBox;
		private ArrayList entries = new ArrayList();
		private Variable variable;
		private Variable variable2;
		private Variable maskVariable;
		private Vcollection list;
		private bool monitoring = false;
		private bool selfModifying = false;
		private bool showing = false;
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
		private string[] filters = new string[] { "", "", "", "", "", "" };
		private TriggerVariable triggerVariable = new TriggerVariable();

		// ------------------------------------------------------------------------
		/// <summary>
		/// Constructor.
		/// </summary>
		public PageSelectBox()
		{
			comboBox = new ComboBox();
			comboBox.Name = "SelectBox";
			comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBox.ContextMenu = new ContextMenu();
			comboBox.ContextMenu.Popup += new EventHandler(OnContextMenuPopup);
			comboBox.SelectionChangeCommitted += new EventHandler(OnSelectionChangeCommitted);
			SetControl(comboBox);
			BackColor = "Window";
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Releases the select box, its read monitor and its bindings.
		/// </summary>
		public override void Dispose()
		{
			if (application != null)
				application.ui.AppEvent -= new ApplicationEventHandler(OnApplicationEvent);
			SetVariable(null);
			SetOtherVariable(ref variable2, null);
			SetOtherVariable(ref maskVariable, null);
			SetList(null);
			comboBox.Dispose();
			triggerVariable.Dispose();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Binds the select box to the application, fills it and selects the variable's entry.
		/// </summary>
		public override void OnLoad(ExApplication application)
		{
			base.OnLoad(application);
			application.ui.AppEvent += new ApplicationEventHandler(OnApplicationEvent);
			triggerVariable.OnLoad(this);
			CheckOpenedVariables(application);
			UpdateSelectBox();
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
		/// True while the page holding the select box is shown.
		/// </summary>
		[XmlIgnore]
		public override bool IsVisible
		{
			get { return isVisible; }
			set
			{
				base.IsVisible = value;
				UpdateStatus();
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// False while the select box sits on a tab page that is not selected.
		/// </summary>
		[XmlIgnore]
		public override bool IsTabVisible
		{
			get { return isTabVisible; }
			set
			{
				base.IsTabVisible = value;
				UpdateStatus();
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The style of the drop-down list.
		/// </summary>
		[DefaultValue(ComboBoxStyle.DropDownList)]
		public ComboBoxStyle DropDownStyle
		{
			get { return comboBox.DropDownStyle; }
			set
			{
				if (comboBox.DropDownStyle != value)
				{
					comboBox.DropDownStyle = value;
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
			get { return comboBox.FlatStyle; }
			set
			{
				if (comboBox.FlatStyle != value)
				{
					comboBox.FlatStyle = value;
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
					UpdateSelectBox();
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
					if (application != null)
					{
						SetVariable(application.GetVariable(variableName));
						UpdateSelectBox();
					}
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
					if (application != null)
						SetOtherVariable(ref variable2, application.GetVariable(variable2Name));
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
					if (application != null)
					{
						SetList(application.GetStructure(variablesList));
						UpdateSelectBox();
					}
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
					if (application != null)
						SetOtherVariable(ref maskVariable, application.GetVariable(mask));
					UpdateSelectBox();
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
					FillSelectBox();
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
					UpdateSelectBox();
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
					FillSelectBox();
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The maximum number of items in the list; 0 for no limit.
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
					FillSelectBox();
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
			get { return filters[0]; }
			set { SetFilter(0, value); }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Filter 1: entries whose text does not contain it are left out.
		/// </summary>
		[XmlIgnore]
		public string Filter1
		{
			get { return filters[1]; }
			set { SetFilter(1, value); }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Filter 2: entries whose text does not contain it are left out.
		/// </summary>
		[XmlIgnore]
		public string Filter2
		{
			get { return filters[2]; }
			set { SetFilter(2, value); }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Filter 3: entries whose text does not contain it are left out.
		/// </summary>
		[XmlIgnore]
		public string Filter3
		{
			get { return filters[3]; }
			set { SetFilter(3, value); }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Filter 4: entries whose text does not contain it are left out.
		/// </summary>
		[XmlIgnore]
		public string Filter4
		{
			get { return filters[4]; }
			set { SetFilter(4, value); }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Filter 5: entries whose text does not contain it are left out.
		/// </summary>
		[XmlIgnore]
		public string Filter5
		{
			get { return filters[5]; }
			set { SetFilter(5, value); }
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
			if (index < 0 || index >= entries.Count)
				return;
			showing = true;
			comboBox.SelectedIndex = index;
			showing = false;
			Choose(index);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The index of the selected entry.
		/// </summary>
		public int GetSelectedIndex()
		{
			return comboBox.SelectedIndex;
		}

		// ------------------------------------------------------------------------
		private void SetFilter(int i, string value)
		{
			if (filters[i] != value)
			{
				filters[i] = value == null ? "" : value;
				FillSelectBox();
			}
		}

		// ------------------------------------------------------------------------
		private void OnApplicationEvent(ApplicationEvent appEvent, object obj)
		{
			switch (appEvent)
			{
				case ApplicationEvent.OpenedDrive:
				case ApplicationEvent.OpenedPage:
					CheckOpenedVariables((IVariableOwner)obj);
					UpdateSelectBox();
					break;
				case ApplicationEvent.ClosedDrive:
				case ApplicationEvent.ClosedPage:
					IVariableOwner owner = (IVariableOwner)obj;
					if (list != null && owner.HasStructure(list))
						SetList(null);
					if (maskVariable != null && owner.HasVariable(maskVariable))
						SetOtherVariable(ref maskVariable, null);
					if (variable2 != null && owner.HasVariable(variable2))
						SetOtherVariable(ref variable2, null);
					if (variable != null && owner.HasVariable(variable))
						SetVariable(null);
					UpdateSelectBox();
					break;
			}
		}

		// ------------------------------------------------------------------------
		private void CheckOpenedVariables(IVariableOwner owner)
		{
			if (maskVariable == null)
				SetOtherVariable(ref maskVariable, owner.GetVariable(mask));
			if (variable2 == null)
				SetOtherVariable(ref variable2, owner.GetVariable(variable2Name));
			if (list == null)
				SetList(owner.GetStructure(variablesList));
			if (variable == null)
				SetVariable(owner.GetVariable(variableName));
		}

		// ------------------------------------------------------------------------
		private void SetVariable(Variable v)
		{
			if (variable != null)
			{
				variable.ValueChanged -= new VariableValueChangedEventHandler(OnVariableValueChanged);
				variable.PropertyChanged -= new VariablePropertyChangedEventHandler(OnVariablePropertyChanged);
				if (variable.Connection != null)
					variable.Connection.ConnectionEvent -= new ConnectionEventHandler(OnConnectionEvent);
				if (monitoring && variable.Connection != null)
					variable.Connection.RemoveMonitor(TransactionType.Read, variable);
				monitoring = false;
			}
			variable = v;
			if (variable != null)
			{
				variable.ValueChanged += new VariableValueChangedEventHandler(OnVariableValueChanged);
				variable.PropertyChanged += new VariablePropertyChangedEventHandler(OnVariablePropertyChanged);
				if (variable.Connection != null)
					variable.Connection.ConnectionEvent += new ConnectionEventHandler(OnConnectionEvent);
			}
			UpdateStatus();
			IsEnabled = variable != null && list != null;
		}

		// ------------------------------------------------------------------------
		private void SetOtherVariable(ref Variable other, Variable v)
		{
			if (other != null)
				other.ValueChanged -= new VariableValueChangedEventHandler(OnOtherValueChanged);
			other = v;
			if (other != null)
				other.ValueChanged += new VariableValueChangedEventHandler(OnOtherValueChanged);
		}

		// ------------------------------------------------------------------------
		private void SetList(Vcollection vc)
		{
			if (list != null)
				list.PropertyChanged -= new VariablePropertyChangedEventHandler(OnListPropertyChanged);
			list = vc;
			if (list != null)
				list.PropertyChanged += new VariablePropertyChangedEventHandler(OnListPropertyChanged);
			FillSelectBox();
			IsEnabled = variable != null && list != null;
		}

		// ------------------------------------------------------------------------
		private void OnVariableValueChanged(Variable v, string newValue)
		{
			UpdateSelectBox();
			// only a choice made here is written, and only with auto update
			if (selfModifying && isAutoUpdate)
				v.WriteToDrive();
		}

		// ------------------------------------------------------------------------
		private void OnOtherValueChanged(Variable v, string newValue)
		{
			if (v == variable2 && selfModifying && isAutoUpdate)
				v.WriteToDrive();
			UpdateSelectBox();
		}

		// ------------------------------------------------------------------------
		private void OnVariablePropertyChanged(object sender, VariableProperty property, object obj)
		{
			if (property == VariableProperty.Connection)
			{
				monitoring = false;
				if (obj is Connection)
					((Connection)obj).ConnectionEvent += new ConnectionEventHandler(OnConnectionEvent);
				UpdateStatus();
			}
			UpdateSelectBox();
		}

		// ------------------------------------------------------------------------
		private void OnListPropertyChanged(object sender, VariableProperty property, object obj)
		{
			FillSelectBox();
		}

		// ------------------------------------------------------------------------
		private void OnConnectionEvent(Connection dc, ConnectionEventID e, object obj)
		{
			if (e == ConnectionEventID.Status)
				UpdateStatus();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Keeps a read monitor on the variable while it is on screen and its link is up.
		/// </summary>
		private void UpdateStatus()
		{
			if (monitoring && variable != null && variable.Connection != null)
				variable.Connection.RemoveMonitor(TransactionType.Read, variable);
			monitoring = false;
			if (variable == null || variable.Connection == null || !isVisible || !isTabVisible)
				return;
			ConnectionStatus status = variable.Connection.Status;
			if (status == ConnectionStatus.ONLINE || status == ConnectionStatus.ACTIVE)
				monitoring = variable.Connection.AddMonitor(TransactionType.Read, variable);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The mask, and false when there is none (the whole value counts).
		/// </summary>
		private bool GetMask(out uint m)
		{
			m = 0xFFFFFFFF;
			if (maskVariable != null)
			{
				m = maskVariable.GetUint32();
				return true;
			}
			return mask.Length != 0 && uint.TryParse(mask, out m);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Lists the list's variables (or its variable lists), by display or design name, leaving
		/// out those whose text lacks a filter, at most MaxCount of them.
		/// </summary>
		private void FillSelectBox()
		{
			showing = true;
			comboBox.BeginUpdate();
			comboBox.Items.Clear();
			entries.Clear();
			if (list != null)
			{
				IEnumerable source = isVariables ? (IEnumerable)list.Variables : (IEnumerable)list.Vcollections;
				if (source != null)
					foreach (object o in source)
					{
						if (maxCount > 0 && entries.Count >= maxCount)
							break;
						string text;
						if (o is Variable)
							text = displayName ? ((Variable)o).DisplayName : ((Variable)o).Name;
						else
							text = displayName ? ((Vcollection)o).DisplayName : ((Vcollection)o).Name;
						bool kept = true;
						foreach (string f in filters)
							if (f.Length != 0 && text.IndexOf(f) < 0)
								kept = false;
						if (!kept)
							continue;
						entries.Add(o);
						comboBox.Items.Add(text);
					}
			}
			comboBox.EndUpdate();
			showing = false;
			UpdateSelectBox();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Selects the entry that matches the variable: by name, by string, by the masked bits
		/// or by value; none when no entry matches.
		/// </summary>
		private void UpdateSelectBox()
		{
			if (updatePage && application != null)
				triggerVariable.OnLoad(this);
			if (variable == null)
				return;

			uint m;
			bool masked = GetMask(out m);
			int found = -1;
			for (int i = 0; i < entries.Count && found < 0; i++)
			{
				if (entries[i] is Vcollection)
				{
					if (variable.GetString() == ((Vcollection)entries[i]).Name)
						found = i;
					continue;
				}
				Variable v = (Variable)entries[i];
				if (isName ? variable.GetString() == v.Name
					: variable.VarType == VarType.STRING ? variable.GetString() == v.GetString()
					: masked ? (variable.GetUint32() & m) == (v.GetUint32() & m)
					: variable.GetDouble() == v.GetDouble())
					found = i;
			}
			showing = true;
			comboBox.SelectedIndex = found;
			showing = false;
			comboBox.ForeColor = variable.Modified ? ColorFromName(modifiedColor) : ColorFromName(ForeColor);
		}

		// ------------------------------------------------------------------------
		private void OnSelectionChangeCommitted(object sender, EventArgs e)
		{
			if (!showing)
				Choose(comboBox.SelectedIndex);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Sets the variable (and the second variable) from the entry at index: a list's name, a
		/// variable's name, or its value into the masked bits.
		/// </summary>
		private void Choose(int index)
		{
			if (variable == null || isEditMode || index < 0 || index >= entries.Count)
				return;
			selfModifying = true;
			foreach (Variable target in new Variable[] { variable, variable2 })
			{
				if (target == null)
					continue;
				target.Updating = true;
				try
				{
					uint m;
					object o = entries[index];
					if (o is Vcollection)
						target.SetValue(((Vcollection)o).Name);
					else if (isName)
						target.SetValue(((Variable)o).Name);
					else if (GetMask(out m))
						target.SetValue((((Variable)o).GetUint32() & m) | (target.GetUint32() & ~m));
					else
						target.SetValue(((Variable)o).GetString());
				}
				catch (Exception ex)
				{
					System.Diagnostics.Trace.WriteLineIf(application.ui.logSwitch.TraceInfo, target.Name + ": value refused: " + ex.Message, "INFO");
				}
				target.Updating = false;
			}
			selfModifying = false;
			UpdateSelectBox();
		}

		// ------------------------------------------------------------------------
		private void OnReadFromDrive(object sender, EventArgs e)
		{
			variable.ReadFromDrive();
		}

		// ------------------------------------------------------------------------
		private void OnWriteToDrive(object sender, EventArgs e)
		{
			variable.WriteToDrive();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Builds the menu: the drive read and write at run time, Delete and the properties
		/// dialog in design mode.
		/// </summary>
		protected void OnContextMenuPopup(object sender, EventArgs e)
		{
			comboBox.ContextMenu.MenuItems.Clear();
			if (isEditMode)
				comboBox.ContextMenu.MenuItems.AddRange(new MenuItem[] {
					new MenuItem("Delete SelectBox", new EventHandler(OnDelete)),
					new MenuItem("-") });
			else if (variable != null && variable.IsDriveVariable)
				comboBox.ContextMenu.MenuItems.AddRange(new MenuItem[] {
					new MenuItem("Write current value to connected drive", new EventHandler(OnWriteToDrive)),
					new MenuItem("Read value from connected drive", new EventHandler(OnReadFromDrive)),
					new MenuItem("-") });
			if (application.ui.allowDesignMode || isEditMode)
				comboBox.ContextMenu.MenuItems.Add(new MenuItem("SelectBox Properties", new EventHandler(OnProperties)));
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Opens the select box's properties dialog.
		/// </summary>
		public void OnProperties(object sender, EventArgs e)
		{
			PageSelectBoxPropertiesDlg dlg = new PageSelectBoxPropertiesDlg(this, application);
			dlg.ShowDialog();
			dlg.Dispose();
		}
	}
}
