using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using Melvanex.ExForms;
using Melvanex.ExInterfaces;
using Melvanex.ExVariables;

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
		private TreeView treeView;
		private Variable variable;
		private Variable variable2;
		private Variable maskVariable;
		private Vcollection list;
		private bool showing = false;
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
			treeView = new TreeView();
			treeView.Name = "TreeView2";
			treeView.HideSelection = false;
			treeView.ContextMenu = new ContextMenu();
			treeView.ContextMenu.Popup += new EventHandler(OnContextMenuPopup);
			treeView.AfterSelect += new TreeViewEventHandler(OnAfterSelect);
			SetControl(treeView);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Releases the tree and its bindings.
		/// </summary>
		public override void Dispose()
		{
			if (application != null)
				application.ui.AppEvent -= new ApplicationEventHandler(OnApplicationEvent);
			SetVariable(ref variable, null);
			SetVariable(ref variable2, null);
			SetVariable(ref maskVariable, null);
			SetList(null);
			treeView.Dispose();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Binds the tree to the application, fills it and selects the variable's node.
		/// </summary>
		public override void OnLoad(ExApplication application)
		{
			base.OnLoad(application);
			application.ui.AppEvent += new ApplicationEventHandler(OnApplicationEvent);
			CheckOpenedVariables(application);
			UpdateTreeView();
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
					if (application != null)
					{
						SetVariable(ref variable, application.GetVariable(variableName));
						UpdateTreeView();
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
						SetVariable(ref variable2, application.GetVariable(variable2Name));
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
					if (application != null)
						SetList(application.GetStructure(variablesList));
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
						SetVariable(ref maskVariable, application.GetVariable(mask));
					UpdateTreeView();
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
		private void OnApplicationEvent(ApplicationEvent appEvent, object obj)
		{
			switch (appEvent)
			{
				case ApplicationEvent.OpenedDrive:
				case ApplicationEvent.OpenedPage:
					CheckOpenedVariables((IVariableOwner)obj);
					UpdateTreeView();
					break;
				case ApplicationEvent.ClosedDrive:
				case ApplicationEvent.ClosedPage:
					IVariableOwner owner = (IVariableOwner)obj;
					if (list != null && owner.HasStructure(list))
						SetList(null);
					if (maskVariable != null && owner.HasVariable(maskVariable))
						SetVariable(ref maskVariable, null);
					if (variable2 != null && owner.HasVariable(variable2))
						SetVariable(ref variable2, null);
					if (variable != null && owner.HasVariable(variable))
						SetVariable(ref variable, null);
					UpdateTreeView();
					break;
			}
		}

		// ------------------------------------------------------------------------
		private void CheckOpenedVariables(IVariableOwner owner)
		{
			if (maskVariable == null)
				SetVariable(ref maskVariable, owner.GetVariable(mask));
			if (variable2 == null)
				SetVariable(ref variable2, owner.GetVariable(variable2Name));
			if (list == null)
				SetList(owner.GetStructure(variablesList));
			if (variable == null)
				SetVariable(ref variable, owner.GetVariable(variableName));
		}

		// ------------------------------------------------------------------------
		private void SetVariable(ref Variable bound, Variable v)
		{
			if (bound != null)
				bound.ValueChanged -= new VariableValueChangedEventHandler(OnValueChanged);
			bound = v;
			if (bound != null)
				bound.ValueChanged += new VariableValueChangedEventHandler(OnValueChanged);
			IsEnabled = variable != null && list != null;
		}

		// ------------------------------------------------------------------------
		private void SetList(Vcollection vc)
		{
			if (list != null)
				list.PropertyChanged -= new VariablePropertyChangedEventHandler(OnListPropertyChanged);
			list = vc;
			if (list != null)
				list.PropertyChanged += new VariablePropertyChangedEventHandler(OnListPropertyChanged);
			FillTreeView();
			IsEnabled = variable != null && list != null;
		}

		// ------------------------------------------------------------------------
		private void OnValueChanged(Variable v, string newValue)
		{
			UpdateTreeView();
		}

		// ------------------------------------------------------------------------
		private void OnListPropertyChanged(object sender, VariableProperty property, object obj)
		{
			FillTreeView();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The list as a tree: its variables, then its variable lists with theirs.
		/// </summary>
		private void FillTreeView()
		{
			showing = true;
			treeView.BeginUpdate();
			treeView.Nodes.Clear();
			if (list != null)
				AddNodes(treeView.Nodes, list);
			treeView.ExpandAll();
			treeView.EndUpdate();
			showing = false;
			UpdateTreeView();
		}

		// ------------------------------------------------------------------------
		private void AddNodes(TreeNodeCollection nodes, Vcollection vc)
		{
			TreeNode node = new TreeNode(vc.DisplayName);
			node.Tag = vc;
			nodes.Add(node);
			foreach (Variable v in vc.Variables)
			{
				TreeNode leaf = new TreeNode(v.DisplayName);
				leaf.Tag = v;
				node.Nodes.Add(leaf);
			}
			if (vc.Vcollections != null)
				foreach (Vcollection sub in vc.Vcollections)
					AddNodes(node.Nodes, sub);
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
		/// Selects the first variable node whose value matches the variable's in the masked
		/// bits (in the whole value without a mask).
		/// </summary>
		private void UpdateTreeView()
		{
			if (variable == null)
				return;
			TreeNode found = Find(treeView.Nodes);
			if (found != null && treeView.SelectedNode != found)
			{
				showing = true;
				treeView.SelectedNode = found;
				showing = false;
			}
		}

		// ------------------------------------------------------------------------
		private TreeNode Find(TreeNodeCollection nodes)
		{
			uint m;
			bool masked = GetMask(out m);
			foreach (TreeNode node in nodes)
			{
				Variable v = node.Tag as Variable;
				if (v != null && (masked ? (variable.GetUint32() & m) == (v.GetUint32() & m)
					: variable.VarType == VarType.STRING ? variable.GetString() == v.GetString()
					: variable.GetDouble() == v.GetDouble()))
					return node;
				TreeNode found = Find(node.Nodes);
				if (found != null)
					return found;
			}
			return null;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Sets both variables from the chosen variable node: its value into the masked bits
		/// (the whole value without a mask); a bound drive is written at once.
		/// </summary>
		private void OnAfterSelect(object sender, TreeViewEventArgs e)
		{
			Variable chosen = e.Node.Tag as Variable;
			if (showing || isEditMode || chosen == null)
				return;
			foreach (Variable target in new Variable[] { variable, variable2 })
			{
				if (target == null)
					continue;
				target.Updating = true;
				try
				{
					uint m;
					if (GetMask(out m))
						target.SetValue((chosen.GetUint32() & m) | (target.GetUint32() & ~m));
					else
						target.SetValue(chosen.GetString());
					target.WriteToDrive();
				}
				catch (Exception ex)
				{
					System.Diagnostics.Trace.WriteLineIf(application.ui.logSwitch.TraceInfo, target.Name + ": value refused: " + ex.Message, "INFO");
				}
				target.Updating = false;
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Builds the menu: Delete in design mode.
		/// </summary>
		protected void OnContextMenuPopup(object sender, EventArgs e)
		{
			treeView.ContextMenu.MenuItems.Clear();
			if (isEditMode)
				treeView.ContextMenu.MenuItems.Add(new MenuItem("Delete TreeView2", new EventHandler(OnDelete)));
		}
	}
}
