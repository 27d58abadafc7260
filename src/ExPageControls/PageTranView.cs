/*
 * Shows a tree of table slots from a variable collection and lets the user fill or clear them with
 * drive variable IDs, either as a translation table or, in PDO mode, as 32-bit mapping entries.
 * Property setters and application open/close events resolve the bound variable, the collection, a
 * count variable and a space variable by name, and rebuilding the tree writes the slot count and
 * the remaining space into the last two. Selecting a node or changing the bound variable fills the
 * detail labels and re-evaluates which Add/Remove/Hi/Low controls are enabled through SetButtons.
 * Add and Remove write slot values directly and rescan the slots for the count. When monitoring is
 * on and the control is shown and online, read monitors on the collection make every value change
 * relabel the tree.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Xml.Serialization;

using Melvanex.ExForms;
using Melvanex.ExVariables;
using Melvanex.ExInterfaces;
using Melvanex.ExDrives;
using Melvanex.ExControls;
using Melvanex.ExSequences;
using Melvanex.BelteTia;



namespace Melvanex.ExPageControls
{
	[Serializable]
	public class PageTranView : PageControl
	{
		
		/// <summary>
		/// Hosted view whose tree, buttons, check boxes and detail labels this class drives
		/// directly.
		/// </summary>
		internal ExTranView tView = null;
		private TreeView treeView = null;
		private string variableName="";
		/// <summary>
		/// Scratch slot for the drive variable last looked up; selection, value-change and
		/// UpdateNodes all overwrite it.
		/// </summary>
		private Variable temp = null;
		/// <summary>
		/// Drive variable described by the bound variable's current value; in non-PDO mode its
		/// VarType decides how SetButtons and OnAdd treat the selection.
		/// </summary>
		private Variable incoming = null;
		/// <summary>
		/// Set by SetButtons to the selected node's slot variable, or null when the node has no
		/// Variable tag.
		/// </summary>
		private Variable selected = null;
		/// <summary>
		/// Bound variable holding the ID (or PDO entry) to add, or in select mode the chosen slot
		/// number; its ValueChanged and PropertyChanged are subscribed only while it is set.
		/// </summary>
		private Variable variable = null;
		private string variablesListName="";
		/// <summary>
		/// Optional variable that receives the number of slots up to the highest filled one.
		/// </summary>
		private Variable countVar = null;
		private string ctVariableName="";
		/// <summary>
		/// Optional variable that receives spaceAvail minus totalSize in PDO mode.
		/// </summary>
		private Variable avVar = null;
		private string avVariableName="";
		private Vcollection variablesList = null;
		private bool isAutoUpdate = false;
		private bool isSelect = false;
		private string firstText = "<Reserved>";
		/// <summary>
		/// When true, an untagged reserved node labelled firstText sits at position 0, and slot
		/// labels use the node position instead of the drive ID.
		/// </summary>
		private bool first = false;
		/// <summary>
		/// When true, slot values are 32-bit mapping entries looked up by index and subindex, not
		/// drive IDs.
		/// </summary>
		private bool pdo = false;
		private bool monitor = false;
		/// <summary>
		/// Holds the result of the last AddMonitor call; it guards against adding monitors twice
		/// and decides whether they must be removed.
		/// </summary>
		private bool monitoring = false;
		private Color textColor = SystemColors.ControlText;
		private Color modifiedColor = Color.Red;
		/// <summary>
		/// Space budget for PDO entries; totalSize is the sum of the mapped entry sizes in the same
		/// unit (bits divided by 8).
		/// </summary>
		private int spaceAvail = 8;
		private int totalSize = 0;
		/// <summary>
		/// Scratch for the trimmed parameter name shared by the fill, refresh and selection paths.
		/// </summary>
		private string name = "";
		/// <summary>
		/// Position limit for the initial fill; the loop stops once a filled slot brings the
		/// running position to this value.
		/// </summary>
		private int numbNodes = 128;
		/// <summary>
		/// Toggled by SetButtons and set by OnHiLow; it decides whether the Hi/Low boxes get
		/// pre-checked and stops CheckedChanged from re-entering SetButtons.
		/// </summary>
		private bool autoCheck = false;
		/// <summary>
		/// Drive used for every name and ID lookup; set to the first application drive on load and
		/// replaced by any drive opened later.
		/// </summary>
		private Drive drive = null;
        private TriggerVariable triggerVariable = new TriggerVariable();

		/// <summary>
		/// The context menu starts empty and is rebuilt on every popup. Selection is handled on
		/// BeforeSelect, so SelectedNode still names the previous node inside the handler. Both
		/// check boxes share OnHiLow.
		/// </summary>
		public				PageTranView()
		{
			tView = new ExTranView();
			tView.ContextMenu = new ContextMenu();
			tView.ContextMenu.Popup += new EventHandler(OnContextMenuPopup);
			treeView = tView.treeView;
			treeView.BeforeSelect	+= new TreeViewCancelEventHandler(OnSelectedNodeChanged);
			tView.btnAdd.Click	+= new EventHandler(OnAdd);
			tView.btnRemove.Click	+= new EventHandler(OnRemove);
			tView.chkLow.CheckedChanged += new EventHandler(OnHiLow);
			tView.chkHi.CheckedChanged += new EventHandler(OnHiLow);
			incoming = new Variable();
			temp = new Variable();
			SetControl(tView);
		}
		
		/// <summary>
		/// Clearing the variable and the list through their setters detaches value handlers and
		/// removes read monitors before the view is disposed. Removing a freshly made delegate
		/// works because delegate equality compares target and method.
		/// </summary>
		public override void Dispose()
		{
			if (application != null)
				application.ui.AppEvent -= new ApplicationEventHandler(OnApplicationEvent);
			SetVariable(null);
			SetVariablesList(null);
			tView.Dispose();
            if (triggerVariable != null) 
                triggerVariable.Dispose();
		}
		
		/// <summary>
		/// base.OnLoad runs first so that application is set before the drive default, trigger and
		/// name lookups below use it.
		/// </summary>
		public override void OnLoad(ExApplication application)
		{
			base.OnLoad(application);

			if (application != null)
			{
				application.ui.AppEvent += new ApplicationEventHandler(OnApplicationEvent);
				if (drive == null && application.Drives.Count>0)
					drive = application.Drives[0];
			}
            triggerVariable.OnLoad(this);			
			
			// Only bindings that are still null are resolved here, and then the tree is rebuilt
			// from the resolved collection.
			CheckOpenedVariables(application);
			UpdateTreeView();
		}
		
		[XmlIgnore]
		public override string TypeName { get {return "TranView";}}

		/// <summary>
		/// Each name setter follows the same pattern: it does nothing if the name is unchanged,
		/// reports the change only while updatePage is set, and resolves and redraws only once an
		/// application is loaded.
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
						// A name that does not resolve passes null here, which unbinds the
						// variable and disables the control.
						SetVariable(application.GetVariable(variableName));
						UpdateTreeView();
					}
				}
			}
		}

		[DefaultValue("")]
		public string CtVariableName
		{
			get { return ctVariableName; }
			set
			{
				if (ctVariableName != value)
				{
					ctVariableName = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.Variable, value, true);
					if (application != null)
					{
						SetCtVariable(application.GetVariable(ctVariableName));
						UpdateTreeView();
					}
				}
			}
		}

		[DefaultValue("")]
		public string AvVariableName
		{
			get { return avVariableName; }
			set
			{
				if (avVariableName != value)
				{
					avVariableName = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.Variable, value, true);
					if (application != null)
					{
						SetAvVariable(application.GetVariable(avVariableName));
						UpdateTreeView();
					}
				}
			}
		}

		[DefaultValue("")]
		public string VariablesList
		{
			get { return variablesListName; }
			set
			{
				if (variablesListName != value)
				{
					variablesListName = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.VariableList, value, true);
					if (application != null)
					{
						// Swapping the collection also releases the old list's monitors;
						// UpdateMonitorStatus then decides whether to monitor the new one.
						SetVariablesList(application.GetStructure(variablesListName));
						UpdateTreeView();
						UpdateMonitorStatus();
					}
				}
			}
		}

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

		/// <summary>
		/// Select mode turns the control into a picker. Clicking a slot writes its position into
		/// the bound variable, and Add, Remove and Hi/Low are hidden.
		/// </summary>
		[DefaultValue(false)]
		public bool IsSelect
		{
			get { return isSelect; }
			set
			{
				if (isSelect != value)
				{
					isSelect = value;
					if (isSelect == true)
					{
						tView.instructions.Text = "Data selected from translation table";
						tView.btnAdd.Visible = false;
						tView.btnRemove.Visible = false;
						tView.chkHi.Visible = false;
						tView.chkLow.Visible = false;
					}
					else	
					{
						tView.instructions.Text = "Data to be added to translation table";
						tView.btnAdd.Visible = true;
						tView.btnRemove.Visible = true;
						tView.chkHi.Visible = true;
						tView.chkLow.Visible = true;
					}
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.DisplayFormat, value, true);
				}
			}
		}

		
		[DefaultValue(false)]
		public bool Monitor
		{
			get { return monitor; }
			set
			{
				if (monitor != value)
				{
					monitor = value;
					// Unlike the other setters, this notification is raised whether or not
					// updatePage is set.
					OnPropertyChanged(this, PageControlProperty.DisplayFormat, value, true);
					// Turning monitoring on or off takes effect at once; read monitors are added
					// or removed as visibility and connection allow.
					UpdateMonitorStatus();
				}
			}
		}

		[DefaultValue(false)]
		public bool PDO
		{
			get { return pdo; }
			set
			{
				// PDO entries are single 32-bit values, so the Hi/Low word choice is hidden and
				// the index/subindex labels are shown in its place.
				if (pdo != value)
				{
					pdo = value;
					tView.chkHi.Visible = !pdo;
					tView.chkLow.Visible = !pdo;
					tView.label7.Visible = pdo;
					tView.label9.Visible = pdo;
					tView.lblIndex.Visible = pdo;
					tView.lblSubindex.Visible = pdo;
					if (updatePage)
					{
						OnPropertyChanged(this, PageControlProperty.TextAlign, value, true);
						UpdateTreeView();
					}
				}
			}
		}

		[DefaultValue(false)]
		public bool First
		{
			get { return first; }
			set
			{
				if (first != value)
				{
					first = value;
					if (updatePage)
					{
						OnPropertyChanged(this, PageControlProperty.TextAlign, value, true);
						UpdateTreeView();
					}
				}
			}
		}

		[DefaultValue("<Reserved>")]
		public string FirstText
		{
			get { return firstText; }
			set
			{
				if (firstText != value)
				{
					firstText = value;
					if (updatePage)
					{
						OnPropertyChanged(this, PageControlProperty.Text, value, true);
						UpdateTreeView();
					}
				}
			}
		}

		[DefaultValue(128)]
		public	int NumbNodes
		{
			get { return numbNodes; }
			set
			{
				if (numbNodes != value)
				{
					numbNodes = value;
					if (updatePage)
					{
						OnPropertyChanged(this, PageControlProperty.DataBufferSize, value, true);
						UpdateTreeView();
					}
				}
			}
		}

		/// <summary>
		/// The comparison is done on the parsed colour, so two names for the same colour count as
		/// unchanged.
		/// </summary>
		[DefaultValue("ControlText")]
		public override	string ForeColor
		{
			get {return textColor.Name;}
			set
			{
				Color c = ColorFromName(value);
				if (textColor != c)
				{
					textColor = c;
					if (updatePage)
					{
						OnPropertyChanged(this, PageControlProperty.ForeColor, value, true);
						UpdateTreeView();
					}
				}
			}
		}

		[DefaultValue("Red")]
		public			string ModifiedColor
		{
			get {return modifiedColor.Name;}
			set
			{
				// Here the names are compared before parsing, unlike ForeColor.
				if (modifiedColor.Name != value)
				{
					modifiedColor = ColorFromName(value);
					if (updatePage)
					{
						OnPropertyChanged(this, PageControlProperty.ModifiedColor, value, true);
						UpdateTreeView();
					}
				}
			}
		}

		[DefaultValue(BorderStyle.Fixed3D)]
		public			BorderStyle BorderStyle
		{
			get { return tView.BorderStyle; }
			set 
			{
				if (tView.BorderStyle != value)
				{
					tView.BorderStyle = value;
					if (updatePage)
						OnPropertyChanged(this, PageControlProperty.BorderStyle, value, true); 
				}
			}
		}

		[XmlIgnore]
		public			bool Enabled
		{
			get { return treeView.Enabled; }
			set { treeView.Enabled = value; }
		}

		[XmlIgnore]
		public			bool Visible
		{
			get { return tView.Visible; }
			set { tView.Visible = value; }
		}

		[XmlIgnore]
		public override	bool IsVisible
		{
			get { return isVisible; }
			// The base setter runs first so that UpdateMonitorStatus sees the new visibility and
			// can drop monitors while the control is hidden.
			set
			{
				base.IsVisible = value;
				UpdateMonitorStatus();
			}
		}
		
		[XmlIgnore]
		public override	bool IsTabVisible
		{
			get { return isTabVisible; }
			set
			{
				base.IsTabVisible = value;
				UpdateMonitorStatus();
			}
		}

		[XmlIgnore]
		public			bool UpdatePage
		{
			get { return updatePage; }
			set { updatePage = value; }
		}
        
        /// <summary>
        /// Reassigning the trigger reports the change regardless of updatePage.
        /// </summary>
        public TriggerVariable TriggerVariable
        {
            get { return triggerVariable; }
            set { triggerVariable = value; OnPropertyChanged(this, PageControlProperty.TriggerVariable, value, true); }
        }

		/// <summary>
		/// The tooltip goes on the inner tree rather than the host, so it shows over the part that
		/// takes the mouse.
		/// </summary>
		protected override void SetToolTip()
		{
			PagePage page = GetPage();

			if (page != null && page != this.control.Tag)
			{
				Page.ToolTipControl.SetToolTip(treeView, this.toolTip);
			}
		}

		/// <summary>
		/// Rebuilds the tree from scratch: one root tagged with the collection, its slot nodes,
		/// then the root is expanded. BeginUpdate/EndUpdate hold off repainting until the rebuild
		/// is done.
		/// </summary>
		private void FillTreeView () 
		{
			treeView.BeginUpdate();
			treeView.Nodes.Clear();

			if (variablesList != null)
			{
				TreeNode root = new TreeNode("Translation Table");
				if (pdo)
					root.Text = "PDO Mapping";
				root.Tag = variablesList;
				treeView.Nodes.Add(root);
				AddTreeViewVariables(root);
				root.Expand();
			}
			treeView.EndUpdate();
		}

		/// <summary>
		/// Makes one child node per collection variable. Each node is labelled
		/// "&lt;number&gt;-open" and, if the slot is filled, relabelled with the name of the drive
		/// variable it refers to. Along the way it writes countVar and avVar. The number is the
		/// position when first or pdo is set, otherwise DriveId+400 (DriveId 5 gives "405-open").
		/// </summary>
		private void AddTreeViewVariables(TreeNode node)
		{
			if(node.Tag is Vcollection)
			{
				int x=0;
				totalSize=0;

				// avVar starts at the full budget and is lowered as each mapped PDO entry is added
				// below.
				if (avVar != null)avVar.SetValue(spaceAvail-totalSize);
				if(first == true)
				{
					// The reserved node has no Tag, so selection and SetButtons treat it as not a
					// slot.
					TreeNode firstnode = new TreeNode(x.ToString()+"-"+firstText);
					node.Nodes.Add(firstnode);
					x++;
				}

				if (countVar != null)
					countVar.SetValue(0);

				foreach(Variable v in ((Vcollection)node.Tag).Variables)
				{
					// In PDO mode without a reserved first node, the collection's first variable
					// gets no node and only moves the position counter.
					if (pdo && x == 0) //skip first entry for PDO
						x++;
					else
					{
						TreeNode tvar;
						int value = Convert.ToInt32(v.DriveId)+400;
						if (first == true || pdo == true)
							tvar = new TreeNode(x.ToString()+"-open");
						else
							tvar = new TreeNode(value.ToString()+"-open");
						tvar.Tag = v;
						node.Nodes.Add(tvar);
						// A value of "0" marks an open slot; it keeps its "-open" label and only
						// advances the position.
						if(v.GetString() == "0")
							x++;
						else
						{
							name = "s";
							int index = 0;
							if (pdo == false)
							{
								if (drive != null)
									index = drive.FindVarDriveID(v.GetString());
							}
							else
							{
								uint bits = v.GetUint32();
								if (bits != 0 && drive != null)
								{
									// The entry is read as eight hex digits: the first four go to
									// FindVarIndex together with the single digit at offset 5, and
									// the last two give the bit length. For example 0x60410010
									// gives "6041", "0" and 0x10 = 16 bits, which is 2 bytes of
									// space.
									string tmp = string.Format("{0:X8}", bits);
									index = drive.FindVarIndex(tmp.Substring(0,4), tmp.Substring(5,1));
									int size = (Convert.ToInt16(tmp.Substring(6,2),16))/8;
									totalSize += size;
									if (avVar != null)avVar.SetValue(spaceAvail-totalSize);
								}
							}
							// A negative index means the drive has no such variable, so the slot
							// is labelled with its raw value instead of a name.
							if (index >= 0 && drive != null)
							{
								if (countVar != null)
								{
									// The count variable only grows here, so it ends up as the
									// number of slots up to the highest filled one.
									if (tvar.Index+1 > countVar.GetInt16())
										countVar.SetValue(tvar.Index+1);
								}
								// PDO names come from GetVarName and translation names from
								// GetVarName2; PathTrim then shortens either to its last segments.
								if (pdo)
									name= PathTrim(drive.GetVarName(index));
								else
									name= PathTrim(drive.GetVarName2(index));
								if (first == true || pdo == true)
									tvar.Text = x.ToString()+"-"+name;
								else
									tvar.Text = value.ToString()+"-"+name;
							}
							else
								tvar.Text = "Unknown ID = "+v.GetString();
							x++;
							// The limit is only checked after a filled slot, so a run of open
							// slots can pass numbNodes.
							if (x >= numbNodes)
								break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Relabels the existing slot nodes in place, without rebuilding, after a list value
		/// changes. It redoes the name lookups, the PDO space total and the count on each call.
		/// </summary>
		private void RefreshTree()
		{
			int x = 0;
			totalSize=0;
			Variable var;
			// The walk starts from the first visible node; if that is a slot leaf, it moves up to
			// the parent whose children are the slots.
			TreeNode node = treeView.TopNode;

			if (node == null)
				return;

			if(node.Nodes.Count == 0)
				node = node.Parent;
			
			if (node == null)
				return;

			if (avVar != null)avVar.SetValue(spaceAvail-totalSize);
			foreach(TreeNode tv in node.Nodes)
			{
				// Only the reserved node, which is the first child when first is set, is skipped
				// while still taking position 0.
				if(first == true && tv == node.FirstNode)
					x++;
				else
				{
					var = (Variable)tv.Tag;
					int value = Convert.ToInt32(var.DriveId)+400;
					// Filled labels are reset to "-open" first so that a slot cleared since the
					// last pass ends up labelled open. PDO numbering here is position+1, matching
					// OnRemove and OnAdd.
					if(tv.Text.EndsWith("-open") == false)
					{
						if(first == true)
							tv.Text = x.ToString()+"-open";
						else if (pdo == true)
							tv.Text = (x+1).ToString()+"-open";
						else
							tv.Text = value.ToString()+"-open";
					}
					// Open slots only advance the position; the count and space values are not
					// touched for them.
					if(var.GetString() == "0")
						x++;
					else
					{
						name = "s";
						int y = 0;
						if (pdo == false)
						{
							y = drive.FindVarDriveID(var.GetString());
						}
						else
						{
							uint bits = var.GetUint32();
							if (bits == 0)
								y = 0;
							else
							{
								string tmp = string.Format("{0:X8}", bits);
								y = drive.FindVarIndex((tmp.Substring(0,4)), tmp.Substring(5,1));
								int size = (Convert.ToInt16((tmp.Substring(6,2)),16))/8;
								totalSize += size;
								if (avVar != null)avVar.SetValue(spaceAvail-totalSize);
							}
						}
						if (y >= 0)
						{
							// The count is the number of slots up to the highest filled one, as
							// in the initial fill and in Add/Remove.
							if(countVar != null && tv.Index+1 > countVar.GetInt16())
								countVar.SetValue(tv.Index+1);
							if (pdo)
								name= PathTrim(drive.GetVarName(y));
							else
								name= PathTrim(drive.GetVarName2(y));
							if(first == true)
								tv.Text = x.ToString()+"-"+name;
							else if (pdo == true)
								tv.Text = (x+1).ToString()+"-"+name;
							else
								tv.Text = value.ToString()+"-"+name;
						}
						else
							tv.Text = "Unknown ID = "+var.GetString();
						x++;
					}
				}
			}
			node.Expand();
		}

		/// <summary>
		/// Opening a drive makes it the lookup drive and binds any still-unresolved names from it.
		/// Closing a drive or page unbinds only what that owner holds. Each case redraws the tree.
		/// </summary>
		private void OnApplicationEvent(ApplicationEvent appEvent, object obj)
		{
			switch(appEvent)
			{
				case ApplicationEvent.OpenedDrive:
				{
					drive = (Drive)obj;
					CheckOpenedVariables((Drive)obj);
					UpdateTreeView();
				}
				break;
				case ApplicationEvent.ClosedDrive:
				{
					CheckClosedVariables((Drive)obj);
					UpdateTreeView();
				}
				break;
				case ApplicationEvent.OpenedPage:
					CheckOpenedVariables((PagePage)obj);
					UpdateTreeView();
				break;
				case ApplicationEvent.ClosedPage:
					CheckClosedVariables((PagePage)obj);
					UpdateTreeView();
				break;
				default: break;
			}
		}

		/// <summary>
		/// Bindings that already exist are left as they are, so an owner opened later never
		/// replaces a variable found earlier.
		/// </summary>
		private void CheckOpenedVariables(IVariableOwner owner)
		{
			if (variable == null)
				SetVariable(owner.GetVariable(variableName));
			if (variablesList == null)
				SetVariablesList(owner.GetStructure(variablesListName));
			if (countVar == null)
				SetCtVariable(owner.GetVariable(ctVariableName));
			if (avVar == null)
				SetAvVariable(owner.GetVariable(avVariableName));
		}
	
		/// <summary>
		/// Each binding is released only if the closing owner reports holding it; the others stay
		/// bound.
		/// </summary>
		private void CheckClosedVariables(IVariableOwner owner)
		{
			if (variablesList != null && owner.HasStructure(variablesList))
				SetVariablesList(null);
			if (variable != null && owner.HasVariable(variable))
				SetVariable(null);
			if (countVar != null && owner.HasVariable(countVar))
				SetCtVariable(null);
			if (avVar != null && owner.HasVariable(avVar))
				SetAvVariable(null);
		}
	
		/// <summary>
		/// Rebinds the bound variable: detaches the old one, checks the drive type range, fills the
		/// detail labels, then subscribes. The control is enabled only when both this variable and
		/// the list are bound.
		/// </summary>
		private void SetVariable(Variable v)
		{
			if (variable != null)
			{
				variable.ValueChanged -= new VariableValueChangedEventHandler(OnVariableValueChanged);
				variable.PropertyChanged -= new VariablePropertyChangedEventHandler(OnVariablePropertyChanged);
				variable = null;
			}
	
			variable = v;

            if (variable != null)
            {
                if (drive != null && drive.Connection != null)
                {
                    int type = drive.DriveTypeNumb;
                    // -1 means no limit on that side. If the connected drive's type is out of
                    // range, the control is disabled and the handlers are not subscribed.
                    if ((v.MinDriveType != -1 && type < v.MinDriveType) || (v.MaxDriveType != -1 && type > v.MaxDriveType))
                    {
                        IsEnabled = false;
                        return;
                    }
                }
                // In select mode the labels describe the drive variable named by the selected
                // slot's content; otherwise they describe the bound variable itself.
                if (isSelect == true)
                {
                    if (treeView.SelectedNode != null)
                    {
                        Variable var = (Variable)treeView.SelectedNode.Tag;
                        if (var != null)
                        {
                            int index = 0;
                            if (pdo == false)
                                index = drive.FindVarDriveID(var.GetString());
                            else
                            {
                                uint bits = var.GetUint32();
                                if (bits == 0)
                                    index = 0;
                                else
                                {
                                    string tmp = string.Format("{0:X8}", bits);
                                    index = drive.FindVarIndex((tmp.Substring(0, 4)), tmp.Substring(5, 1));
                                }
                            }
                            if (index >= 0)
                            {

                                temp = drive.GetVarVariable(index);
                                if (temp != null)
                                {
                                    tView.lblParameter.Text = temp.Name;
                                    tView.lblDescription.Text = temp.Description;
                                    tView.lblAccess.Text = temp.Access.ToString();

                                    if (pdo == true)
                                        tView.lblType.Text = temp.CANVarType.ToString();
                                    else
                                        tView.lblType.Text = temp.VarType.ToString();

                                    tView.lblDriveId.Text = temp.DriveId;
                                    tView.lblIndex.Text = temp.Index;
                                    tView.lblSubindex.Text = temp.SubIndex;
                                }
                            }
                        }
                    }
                }
                else
                {
                    tView.lblParameter.Text = v.Name;
                    tView.lblDescription.Text = v.Description;
                    tView.lblAccess.Text = v.Access.ToString();
                    if (pdo == true)
                        tView.lblType.Text = v.CANVarType.ToString();
                    else
                        tView.lblType.Text = v.VarType.ToString();
                    tView.lblDriveId.Text = v.DriveId;
                    tView.lblIndex.Text = v.Index;
                    tView.lblSubindex.Text = v.SubIndex;
                }
		        variable.ValueChanged += new VariableValueChangedEventHandler(OnVariableValueChanged);
                variable.PropertyChanged += new VariablePropertyChangedEventHandler(OnVariablePropertyChanged);
            }
			IsEnabled = (variable != null && variablesList != null);
		}

		private void SetCtVariable(Variable v)
		{
            countVar = v;
		}
	
		private void SetAvVariable(Variable v)
		{
			avVar = v;
		}
	
		/// <summary>
		/// Swapping the list detaches the old handlers and clears the tree, then fills from the new
		/// list and re-evaluates monitoring. Passing null leaves the tree empty and disables the
		/// control.
		/// </summary>
		private void SetVariablesList(Vcollection vs)
		{
			if (variablesList != null)
			{
				variablesList.PropertyChanged -= new VariablePropertyChangedEventHandler(OnVariablesListPropertyChanged);
				// The old list's read monitors and handlers go with it, so the new list is
				// monitored afresh.
				if (monitoring)
					foreach (Variable v in variablesList.Variables)
					{
						if (v.Connection != null)
							v.Connection.RemoveMonitor(TransactionType.Read, v);
						v.ValueChanged -= new VariableValueChangedEventHandler(OnVariablesValueChanged);
					}
				monitoring = false;
				variablesList = null;
				treeView.Nodes.Clear();
			}
	
			variablesList = vs;
	
			if (variablesList != null)
			{
				variablesList.PropertyChanged += new VariablePropertyChangedEventHandler(OnVariablesListPropertyChanged);
				treeView.Nodes.Clear();
				FillTreeView();
				UpdateMonitorStatus();
			}
			IsEnabled = (variable != null && variablesList != null);
		}

		private void OnVariablePropertyChanged(object sender, VariableProperty property, object obj)
		{
			UpdateTreeView();
		}

        /// <summary>
        /// In add mode, looks up the drive variable that the bound value names. It shows that
        /// variable's details, stores it in incoming, re-evaluates the buttons and selects any slot
        /// already holding the value. The sender and value arguments are not read, so it is also
        /// called with nulls to refresh from the bound variable.
        /// </summary>
        private void OnVariableValueChanged(Variable v, string newValue)
        {
            name = "n";
            if (isSelect == false)
            {
                temp = null;
                int index = -1;
                // A bound value of "1" leaves index at -1, so the labels are cleared.
                if (variable != null && variable.GetString() != "1")
                {
                    if (pdo == false)
                    {
                        Int16 tmp = Convert.ToInt16(variable.GetString());
                        index = drive.FindVarDriveID(tmp.ToString());
                    }
                    else
                    {
                        // In PDO mode the bound value is used as a hex string as it stands, with
                        // the same substring offsets as the formatted slot values.
                        string tmp1 = variable.GetString();
                        index = drive.FindVarIndex((tmp1.Substring(0, 4)), tmp1.Substring(5, 1));
                    }
                }
                if (index >= 0)
                {
                    Variable temp1 = null;
                    name = PathTrim(drive.GetVarName(index));
                    temp = drive.GetVarVariable(index);
                    // If the next drive entry has the same DriveId and is 16-bit, that entry is
                    // described instead.
                    if (pdo == false)
                    {
                        temp1 = drive.GetVarVariable(index + 1);
                        if (variable.GetString() == temp1.DriveId)
                        {
                            if (temp1.VarType == VarType.INT16 || temp1.VarType == VarType.UINT16)
                                temp = temp1;
                        }
                    }
                }
                if (temp != null)
                {
                    incoming = temp;
                    tView.lblParameter.Text = name;
                    tView.lblDescription.Text = incoming.Description;
                    tView.lblAccess.Text = incoming.Access.ToString();
                    if (pdo == true)
                        tView.lblType.Text = incoming.CANVarType.ToString();
                    else
                        tView.lblType.Text = incoming.VarType.ToString();
                    tView.lblDriveId.Text = incoming.DriveId;
                    tView.lblIndex.Text = incoming.Index;
                    tView.lblSubindex.Text = incoming.SubIndex;
                    SetButtons(treeView.SelectedNode);
                    UpdateNodes(treeView.Nodes);
                }
                else
                {
                    tView.lblParameter.Text = "";
                    tView.lblDescription.Text = "";
                    tView.lblAccess.Text = "";
                    tView.lblType.Text = "";
                    tView.lblDriveId.Text = "";
                    tView.lblIndex.Text = "";
                    tView.lblSubindex.Text = "";
                    SetButtons(treeView.SelectedNode);
                    UpdateNodes(treeView.Nodes);
                }
            }
        }

		/// <summary>
		/// Only changes to InitialValue cause a relabel; other collection property changes are
		/// ignored.
		/// </summary>
		private void OnVariablesListPropertyChanged(object sender, VariableProperty property, object obj)
		{
			if (property == VariableProperty.InitialValue)
				RefreshTree();
		}


		/// <summary>
		/// Adds or removes read monitors on every list variable according to the monitor flag,
		/// visibility and connection state. Each monitored value change then triggers RefreshTree.
		/// </summary>
		private void UpdateMonitorStatus()
		{
			Connection conn = null;
			bool connected = false;
            
            if (variablesList != null)
            {
                // Only the first variable in the list is checked: the loop breaks after one pass.
                // Its connection is also the one used to add and remove monitors below.
                foreach (Variable variable in variablesList.Variables)
                {
                    conn = variable.Connection;
                    if (conn != null && (conn.Status == ConnectionStatus.ONLINE || conn.Status == ConnectionStatus.ACTIVE))
                        connected = true;
                    break;
                }
            }

            if (monitor == true && monitoring == false && connected == true && isVisible == true && IsTabVisible == true)
            {
                foreach (Variable variable in variablesList.Variables)
                {
                    // monitoring is left holding the result of the last AddMonitor, and a handler
                    // is added for each variable.
                    monitoring = conn.AddMonitor(TransactionType.Read, variable);
                    variable.ValueChanged += new VariableValueChangedEventHandler(OnVariablesValueChanged);
                }
            }
            if (monitor == false && connected == true && isVisible == true && IsTabVisible == true) 
            {
                foreach (Variable variable in variablesList.Variables)
                {
                    bool checkDown = variable.Connection.Network.ui.IsDownloading;
                }
            }
            // Being hidden, off its tab or offline drops all monitors and handlers, so showing the
            // control again will re-add them.
            if (isVisible == false || connected == false  || IsTabVisible == false)
            {
                if (monitoring == true && conn != null)
                {
                    foreach (Variable variable in variablesList.Variables)
                    {
                        conn.RemoveMonitor(TransactionType.Read, variable);
                        variable.ValueChanged -= new VariableValueChangedEventHandler(OnVariablesValueChanged);
                    }
                }
                monitoring = false;
            }
        }

		private void OnVariablesValueChanged(Variable v, string newValue)
		{
			RefreshTree();
		}

		/// <summary>
		/// BeforeSelect handler. It recolours the outgoing node with textColor and the incoming one
		/// with modifiedColor, then either writes the pick (select mode) or describes the slot's
		/// content (add mode). Re-selecting the current node does nothing.
		/// </summary>
		protected void OnSelectedNodeChanged(object sender, TreeViewCancelEventArgs e)
		{
			TreeNode node = e.Node;
			

            if (treeView.SelectedNode == node)
				return;

			treeView.ForeColor = textColor;
			if (treeView.SelectedNode != null)
				treeView.SelectedNode.ForeColor = textColor;

			node.ForeColor = modifiedColor;
			
			if (isSelect == true)
			{
				// The root or the reserved first node clears the details, shows firstText and
				// stores an empty string in the bound variable.
				if (!(node.Tag is Variable))
				{
					tView.lblParameter.Text = firstText;
					tView.lblDescription.Text = "";
					tView.lblAccess.Text = "";
					tView.lblType.Text = "";
					tView.lblDriveId.Text = "";
					tView.lblIndex.Text = "";
					tView.lblSubindex.Text = "";
					this.variable.SetValue("");
				}
				else
				{
					Variable var = (Variable)node.Tag;
					if (var != null)
					{
						// With first set, the third child (Index 2) writes 1; without it, it
						// writes 2.
						name = "n";
						// The slot number written back is shifted down by one when a reserved
						// first entry occupies position 0.
						if (first == true)
							this.variable.SetValue(node.Index-1);
						else
							this.variable.SetValue(node.Index);
						int index = 0;
						if (pdo == false)
						{
							index = drive.FindVarDriveID(var.GetString());
						}
						else
						{
							uint bits = var.GetUint32();
							// An empty PDO entry counts as not found here, unlike the fill path,
							// where a zero entry leaves the lookup index at 0.
							if (bits == 0)
								index = -1;
							else
							{
								string tmp = string.Format("{0:X8}", bits);
								index =  drive.FindVarIndex((tmp.Substring(0,4)), tmp.Substring(5,1));
							}
						}
						if (index >= 0)
						{
							tView.lblParameter.Text = PathTrim(drive.GetVarName(index));
							temp = drive.GetVarVariable(index);
							if (temp != null)
							{
								tView.lblDescription.Text = temp.Description;
								tView.lblAccess.Text = temp.Access.ToString();
								if (pdo == true)
									tView.lblType.Text = temp.CANVarType.ToString();
								else
									tView.lblType.Text = temp.VarType.ToString();
								tView.lblDriveId.Text = temp.DriveId;
								tView.lblIndex.Text = temp.Index;
								tView.lblSubindex.Text = temp.SubIndex;
							}
							else
							{
								tView.lblDescription.Text = "";
								tView.lblAccess.Text = "";
								tView.lblType.Text = "";
								tView.lblDriveId.Text = "";
								tView.lblIndex.Text = "";
								tView.lblSubindex.Text = "";
							}
						}
						else
						{
							tView.lblParameter.Text = "";
							tView.lblDescription.Text = "";
							tView.lblAccess.Text = "";
							tView.lblType.Text = "";
							tView.lblDriveId.Text = "";
							tView.lblIndex.Text = "";
							tView.lblSubindex.Text = "";
						}
					}
				}
			}
			else
			{
				if(!(node.Tag is Variable))
					return;
				else
				{
					Variable var = (Variable)node.Tag;
					if (var != null)
					{
						name = "n";
						int index = 0;
						if (pdo == false)
						{
							index = drive.FindVarDriveID(var.GetString());
						}
						else
						{
							uint bits = var.GetUint32();
							if (bits == 0)
								index = -1;
							else
							{
								string tmp = string.Format("{0:X8}", bits);
								index =  drive.FindVarIndex((tmp.Substring(0,4)), tmp.Substring(5,1));
							}
						}
						if (index >= 0)
						{
							name = PathTrim(drive.GetVarName(index));
							temp = drive.GetVarVariable(index);
							if (temp != null)
							{
								tView.lblParameter.Text = name;
								tView.lblDescription.Text = temp.Description;
								tView.lblAccess.Text = temp.Access.ToString();
								if (pdo == true)
									tView.lblType.Text = temp.CANVarType.ToString();
								else
									tView.lblType.Text = temp.VarType.ToString();
								tView.lblDriveId.Text = temp.DriveId;
								tView.lblIndex.Text = temp.Index;
								tView.lblSubindex.Text = temp.SubIndex;
							}
						}
						else
							OnVariableValueChanged(null, null);

					}
					// The node is passed in explicitly because SelectedNode still refers to the
					// previous node during BeforeSelect.
					SetButtons(node);
				}
			}
		}

		/// <summary>
		/// Enables Add, Remove and Hi/Low for the given node. An empty slot can take the incoming
		/// value if it fits; a filled slot can only be removed. autoCheck flips on entry and is
		/// false on exit. A selection call entering with false therefore pre-checks both boxes,
		/// while a user click routed through OnHiLow keeps the user's choice.
		/// </summary>
		private void SetButtons(TreeNode node)
		{
			selected = null;
			if (autoCheck == true)
				autoCheck = false;
			else
				autoCheck = true;

			if (node != null && node.Tag is Variable)
			{
				selected = (Variable)node.Tag;
			}
			if (selected == null)
			{
				tView.btnAdd.Enabled = false;
				tView.btnRemove.Enabled = false;
				tView.chkHi.Enabled = false;
				tView.chkLow.Enabled = false;
				tView.chkHi.Checked = false;
				tView.chkLow.Checked = false;
				autoCheck = false;
			}
			else
			{	
				// Add needs an empty slot and a known incoming parameter: a DriveId label in
				// translation mode, an Index label in PDO mode.
				if(selected.GetInt16() == 0 && ((tView.lblDriveId.Text != "" && this.pdo == false)|| (tView.lblIndex.Text != "" && this.pdo == true)))
				{
					if (pdo == true)
					{
						int size = 0;
						tView.btnAdd.Enabled = true;
						tView.btnRemove.Enabled = false;
						tView.chkHi.Enabled = false;
						tView.chkLow.Enabled = false;
						tView.chkHi.Checked = false;
						tView.chkLow.Checked = false;
						string tmp = variable.GetString();
						if (tmp.Length >= 8)
						{
							// Space check: with totalSize 6 and an entry ending in "10" (16 bits =
							// 2 bytes), 8 is not over 8, so Add stays enabled; an entry ending in
							// "20" (4 bytes) would disable it. The check applies only when a space
							// variable name is set.
							size = (Convert.ToInt16(tmp.Substring(6,2),16))/8;
							if (totalSize + size > spaceAvail && avVariableName != "")
								tView.btnAdd.Enabled = false;
						}
						else
							tView.btnAdd.Enabled = false;
					}
					else
					{
						switch (incoming.VarType)
						{
							// A 16-bit value fills exactly one slot.
							case VarType.INT16 :
							case VarType.UINT16 :
								tView.btnAdd.Enabled = true;
								tView.btnRemove.Enabled = false;
								tView.chkHi.Enabled = false;
								tView.chkLow.Enabled = false;
								tView.chkHi.Checked = false;
								tView.chkLow.Checked = false;
								break;
							// A 32-bit value uses a low slot and a high slot. Both words together
							// need the next slot empty and an aligned start: with first set the
							// Index must be odd, without it even. For example, without first,
							// Index 1 disables Add when both boxes are checked.
							case VarType.INT32 :
							case VarType.UINT32 :
								tView.btnRemove.Enabled = false;
								tView.chkHi.Enabled = true;
								tView.chkLow.Enabled = true;
								if (autoCheck == true)
								{
									tView.chkHi.Checked = true;
									tView.chkLow.Checked = true;
								}
								if(node.NextNode != null)
								{
									if (((Variable)node.NextNode.Tag).GetInt16() == 0)
									{
										if (tView.chkHi.Checked == true || tView.chkLow.Checked == true)
										{
											tView.btnAdd.Enabled = true;
											if (tView.chkHi.Checked == true && tView.chkLow.Checked == true)
											{
												if ((first == true && node.Index%2 == 0) || (first == false && node.Index%2 != 0))
													tView.btnAdd.Enabled = false;
											}
										}
										else
											tView.btnAdd.Enabled = false;
									}
									else
									{
										// When the next slot is taken or missing, only one word
										// can be added, so exactly one box must be checked.
										if ((tView.chkHi.Checked == true && tView.chkLow.Checked == false) ||
											(tView.chkLow.Checked == true && tView.chkHi.Checked == false))
											tView.btnAdd.Enabled = true;
										else
											tView.btnAdd.Enabled = false;
									}
								}
								else
								{
									if (tView.chkHi.Checked == true || tView.chkLow.Checked == true)
									{
										if (tView.chkHi.Checked == false || tView.chkLow.Checked == false)
											tView.btnAdd.Enabled = true;
										else
											tView.btnAdd.Enabled = false;
									}
									else
										tView.btnAdd.Enabled = false;
								}
								break;
							// A string fills 16 consecutive slots, so Add stays enabled only if
							// the 15 slots after this one exist and are all empty.
							case VarType.STRING :
								tView.chkHi.Enabled = false;
								tView.chkLow.Enabled = false;
								tView.chkHi.Checked = false;
								tView.chkLow.Checked = false;
								tView.btnRemove.Enabled = false;
								tView.btnAdd.Enabled = true;
								for (int i = 0; i < 15; i++)
								{
									if (node.NextNode != null)
									{
										node = node.NextNode;
										if (((Variable)node.Tag).GetInt16() == 0)
											continue;
										else
										{
											tView.btnAdd.Enabled = false;
											break;
										}
									}
									else
									{
										tView.btnAdd.Enabled = false;
										break;
									}
								}
								break;
						}
					}
				}
				else
				{
					// A filled slot can only be cleared; an empty slot with no known parameter
					// gets no action.
					tView.btnAdd.Enabled = false;
					if (selected.GetInt16() != 0)
						tView.btnRemove.Enabled = true;
					else
						tView.btnRemove.Enabled = false;
					tView.chkHi.Enabled = false;
					tView.chkLow.Enabled = false;
					tView.chkHi.Checked = false;
					tView.chkLow.Checked = false;
				}
			}
			autoCheck = false;
		}

		/// <summary>
		/// Reloads the trigger while page updates are enabled, then rebuilds the whole tree with
		/// FillTreeView.
		/// </summary>
		private void UpdateTreeView()
		{
			if (updatePage) 
            {
                triggerVariable.OnLoad(this);  
            }
            FillTreeView();
		}

		/// <summary>
		/// Selects the first slot, searching depth-first, that already holds the bound value, or
		/// the value plus one when the looked-up drive variable is 32-bit. For example, a bound 120
		/// of type INT32 matches a slot holding 121. Returns 1 when a slot is found, otherwise 0.
		/// </summary>
		private int UpdateNodes(System.Windows.Forms.TreeNodeCollection nodes)
		{
			// The tree gets focus first so the selection it makes is shown.
			treeView.Select();
			temp = null;
			int index = 0;
			if (pdo == false)
			{
				index = drive.FindVarDriveID(variable.GetString());
			}
			else
			{
				uint bits = variable.GetUint32();
				if (bits == 0)
					index = 0;
				else
				{
					string tmp = string.Format("{0:X8}", bits);
					index =  drive.FindVarIndex((tmp.Substring(0,4)), tmp.Substring(5,1));
				}
			}
			if (index >= 0)
			{
                temp = drive.GetVarVariable(index);
			}
			foreach(TreeNode node in nodes)
			{
				if (node.Tag is Variable)
				{
					Variable v = (Variable)node.Tag;
					double dmVal = this.variable.GetDouble();
					// Empty slots (value 0) never match, and nothing matches unless the bound
					// value names a known drive variable.
					if (v.GetDouble() != 0 && temp != null && (dmVal == v.GetDouble() || 
						((temp.VarType == VarType.INT32 || temp.VarType == VarType.UINT32)&& dmVal+1 == v.GetDouble())))
					{
						if (treeView.SelectedNode != null)
							treeView.SelectedNode.ForeColor = textColor;
						node.ForeColor = modifiedColor;
						// Assigning SelectedNode raises BeforeSelect, so OnSelectedNodeChanged
						// also runs for this node.
						treeView.SelectedNode = node;
						SetButtons(node);
						return 1;
					}
				} 
				else if(node.Tag is Vcollection)
				{
					// Collection-tagged nodes are searched recursively, and a hit stops the whole
					// walk.
					if (UpdateNodes(node.Nodes) == 1)
						return 1;
				}
			}
			return 0;
		}

		/// <summary>
		/// The menu is rebuilt on every popup. Edit mode offers only Delete; otherwise it lists the
		/// drive read/write, default and ID entries that the bound variable supports. The
		/// properties entry is added whenever design mode is allowed.
		/// </summary>
		protected void OnContextMenuPopup(object sender, EventArgs e)
		{
			tView.ContextMenu.MenuItems.Clear();

			if (this.isEditMode == true)
				tView.ContextMenu.MenuItems.Add(new MenuItem("Delete TranView", new EventHandler(OnDelete)));
			else if (variable != null)
			{

				if (variable.IsDriveVariable)
				{
					tView.ContextMenu.MenuItems.AddRange
						(
						new MenuItem[]
							{
								new MenuItem("Write current value to connected drive", new EventHandler(OnWriteToDrive)),
								new MenuItem("Read value from connected drive", new EventHandler(OnReadFromDrive))
							}
						);
				}

				if (variable.DefaultValue.Length > 0)
				{
					tView.ContextMenu.MenuItems.Add(new MenuItem("Set default value", new EventHandler(OnSetDefaultValue)));
				}

				if (variable.IsDriveVariable)
				{	//Add drive ID to context menu
					tView.ContextMenu.MenuItems.AddRange(new MenuItem[] {new MenuItem("Modbus ID: " + variable.DriveId), new MenuItem("-")});
				}

			}
			if (application.ui.allowDesignMode == true)
				tView.ContextMenu.MenuItems.AddRange(
					new MenuItem[]
						{
							new MenuItem("-"),
							new MenuItem("TranView Properties", new EventHandler(this.OnProperties))
						}
					);
		}

		/// <summary>
		/// Writes the bound value into the selected slot, or into several slots for 32-bit and
		/// string values, and relabels them. The count is recomputed by scanning after the selected
		/// slot is written.
		/// </summary>
		protected void OnAdd(object sender, EventArgs e)
		{
			TreeNode node = treeView.SelectedNode;
			Variable selected = (Variable)node.Tag;
			
			selected.SetValue(variable.GetInt16());
			int value = Convert.ToInt32(selected.DriveId)+400;

			if (countVar != null)
			{
				countVar.SetValue(0);
				TreeNode parent = treeView.TopNode; 

                // Without a visible top node the method returns here, before the slot labels below
                // are set.
                if (parent == null)
                    return;

                if (parent.Nodes.Count == 0)
					parent = parent.Parent;

                // The slots are scanned in order, so the last SetValue comes from the highest
                // filled slot. With slots 0 and 3 filled, the count becomes 4.
                foreach (TreeNode tv in parent.Nodes)
				{
					if (tv.Tag != null && ((Variable)tv.Tag).GetInt16() != 0)
						countVar.SetValue(tv.Index+1);
				}
			}
			if (pdo == true)
			{
				// In PDO mode the slot is overwritten with the bound value parsed as a hex number,
				// replacing the 16-bit value written above.
				selected.SetValue(Convert.ToUInt32(variable.GetString(), 16));
				node.Text = (node.Index+1).ToString()+"-"+tView.lblParameter.Text;
			}
			else
			{
				switch(incoming.VarType)
				{
					case VarType.INT16:
					case VarType.UINT16:
						if (first == true)
							node.Text = node.Index.ToString()+"-"+tView.lblParameter.Text;
						else
							node.Text = value.ToString()+"-"+tView.lblParameter.Text;
						break;
					case VarType.INT32 :
					case VarType.UINT32 :
						// Low writes the bound value into this slot. Low plus High also writes
						// value+1 into the next slot; High alone writes value+1 into this slot.
						// For example, a bound 200 with both boxes checked gives 200 and 201.
						if (tView.chkLow.Checked == true)
						{
							if (first == true)
								node.Text = node.Index.ToString()+"-"+tView.lblParameter.Text+" (low)";
							else
								node.Text = value.ToString()+"-"+tView.lblParameter.Text+" (low)";
							if (tView.chkHi.Checked == true)
							{
								((Variable)node.NextNode.Tag).SetValue(variable.GetInt16()+1);
								if (first == true)
									node.NextNode.Text = (node.Index+(1)).ToString()+"-"+tView.lblParameter.Text+" (high)";
								else
									node.NextNode.Text = (((Convert.ToInt16(value))+(1)).ToString())+"-"+tView.lblParameter.Text+" (high)";
							}
						}
						else
						{
							selected.SetValue(variable.GetInt16()+1);
							if (first == true)
								node.Text = node.Index.ToString()+"-"+tView.lblParameter.Text+" (high)";
							else
								node.Text = value.ToString()+"-"+tView.lblParameter.Text+" (high)";
						}
						break;
					case VarType.STRING:
						// Writes value+i into 16 consecutive slots, so a bound 300 fills 300 to
						// 315 with name suffixes 0 to 15. Writing stops early if the list runs
						// out.
						for (int i = 0; i < 16; i++)
						{
							if (first == true)
								node.Text = node.Index.ToString()+"-"+tView.lblParameter.Text+i.ToString(); 
							else
								node.Text = value.ToString()+"-"+tView.lblParameter.Text+i.ToString(); 
							selected.SetValue(variable.GetInt16()+i);
							if (node.NextNode == null)
								break;
							node = node.NextNode;
							selected = (Variable)node.Tag;
						}
						break;
				}
			}
			// In the string case node now points at the last slot written, so the buttons are
			// evaluated for that slot.
			SetButtons(node);
		}

		/// <summary>
		/// Clears the selected slot to 0 and restores its "-open" label, using the same numbering
		/// as RefreshTree. The count is then rescanned the same way as in OnAdd.
		/// </summary>
		protected void OnRemove(object sender, EventArgs e)
		{
			TreeNode node = treeView.SelectedNode;
			Variable selected = (Variable)node.Tag;
			
			selected.SetValue(0);
			if (first == true)
				node.Text = node.Index.ToString()+"-open";
			else if (pdo == true)
				node.Text = (node.Index+1).ToString()+"-open";
			else
				node.Text = (Convert.ToInt32(((Variable)node.Tag).DriveId)+400).ToString()+"-open";
			if (countVar != null)
			{
				countVar.SetValue(0);
				TreeNode parent = treeView.TopNode; 

                if (parent == null)
                    return;

                if (parent.Nodes.Count == 0)
					parent = parent.Parent;

                foreach (TreeNode tv in parent.Nodes)
				{
					if (tv.Tag != null && ((Variable)tv.Tag).GetInt16() != 0)
						countVar.SetValue(tv.Index+1);
				}
			}
			SetButtons(node);
		}
		
		/// <summary>
		/// Only a user change passes this test. SetButtons sets the boxes while autoCheck is true,
		/// so those changes are ignored. Setting it true here makes SetButtons flip it back to
		/// false and keep the user's ticks.
		/// </summary>
		protected void OnHiLow(object sender, EventArgs e)
		{
			if (this.autoCheck == false)
			{
				this.autoCheck = true;
				SetButtons(treeView.SelectedNode);
			}
		}

		private void OnReadFromDrive(object sender, EventArgs e)
		{
			variable.ReadFromDrive();
		}

		private void OnWriteToDrive(object sender, EventArgs e)
		{
			variable.WriteToDrive();		
		}

		/// <summary>
		/// Keeps the text after the fourth dot from the end: "a.b.c.d.e.f" gives "c.d.e.f". A name
		/// with fewer than four dots counted is returned unchanged, and a dot at position 0 is
		/// never counted.
		/// </summary>
		private string PathTrim(string path)
		{
			if (path != null && path.Contains("."))
			{
				int count = 0;
				for (int i = path.Length-1; i > 0; i--)
				{
					if (path[i] == '.') 
					{
						count++;
						if (count == 4)
						{
							path = path.Substring(i+1, path.Length-(i+1));
							break;
						}
					}
				}
			}
			return path;
		}

		/// <summary>
		/// Sets the bound variable to its default value with the variable's Updating flag raised
		/// for the duration of the write.
		/// </summary>
		private void OnSetDefaultValue(object sender, EventArgs e)
		{
			variable.Updating = true;
			variable.SetValue(variable.DefaultValue);
			variable.Updating = false;
		}

		/// <summary>
		/// Opens the properties dialog modally and disposes it once it closes.
		/// </summary>
		public void OnProperties(object sender, EventArgs e)
		{
			PageTranViewPropertiesDlg dlg = new PageTranViewPropertiesDlg(this, application);
			dlg.ShowDialog();
			dlg.Dispose();
		}
	}
}
