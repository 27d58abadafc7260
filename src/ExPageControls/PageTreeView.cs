/*
 * Shows a variable collection as a tree and lets a left click on a node write into one bound
 * target variable, then highlights the node that matches that variable's current value. Three
 * bindings are resolved by name: the target variable, the collection and the mask, which is either
 * a mask variable or a numeric literal. They are looked up in the application and in drives and
 * pages as these open, and dropped when their owner closes; each Set method swaps event
 * subscriptions and recomputes IsEnabled. Value, property and mask events all lead to
 * UpdateTreeView, which recolors the tree and reselects the matching node. selfModifying is raised
 * around each write this control makes, so only those writes can be pushed to the drive when
 * auto-update is on.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Drawing;

using Melvanex.ExVariables;

namespace Melvanex.ExPageControls
{
    [Serializable]
    public class PageTreeView : PageControl
    {
        /// <summary>
        /// Hosted tree control; registered with SetControl in the constructor and disposed in
        /// Dispose.
        /// </summary>
        private ExTreeView treeView;

        /// <summary>
        /// Names are kept even when nothing by that name can be found yet, so CheckOpenedVariables
        /// can bind them later when a drive or page opens.
        /// </summary>
        private string variableName = "";
        private Variable variable;
        private string variablesListName = "";
        private Vcollection variablesList;
        /// <summary>
        /// Either the name of a mask variable or a numeric literal; SetMaskVariable parses it with
        /// Convert.ToUInt32 only when no variable by that name is bound.
        /// </summary>
        private string mask = "";
        private Variable maskVariable;
        /// <summary>
        /// When set, a value change made by this control is followed by WriteToDrive in
        /// OnVariableValueChanged.
        /// </summary>
        bool isAutoUpdate;
        /// <summary>
        /// True: variable nodes are the choices and the value is matched against them; false:
        /// collection nodes are chosen and matched by their Name.
        /// </summary>
        bool isVariables = true;
        private Color textColor;
        private Color modifiedColor;
        /// <summary>
        /// True only while this control's own SetValue calls run, so OnVariableValueChanged can
        /// tell its writes from outside ones.
        /// </summary>
        private bool selfModifying;
        /// <summary>
        /// isMasked is true only when a mask variable is bound or the mask text parsed; uMask then
        /// holds the bits, otherwise it is 0.
        /// </summary>
        private bool isMasked;
        private uint uMask;
        /// <summary>
        /// When set, clicks write the chosen variable's Name, and string targets are matched by
        /// name instead of by string value.
        /// </summary>
        private bool isName;
        /// <summary>
        /// Set on OpenedDrive; its DriveTypeNumb filters nodes and bindings through each variable's
        /// MinDriveType and MaxDriveType, but only while it has a Connection.
        /// </summary>
        private Melvanex.ExDrives.Drive drive;

        private Melvanex.ExSequences.TriggerVariable triggerVariable;

        //-----------------------------------------------------------------------------
        public PageTreeView()
        {
            this.triggerVariable = new Melvanex.ExSequences.TriggerVariable();

            this.textColor = SystemColors.ControlText;
            this.modifiedColor = Color.Red;

            this.treeView = new ExTreeView();
            // The menu starts empty; OnContextMenuPopup rebuilds its items each time it opens, so
            // they follow the current mode and binding.
            this.treeView.ContextMenu = new System.Windows.Forms.ContextMenu();
            this.treeView.ContextMenu.Popup += new System.EventHandler(this.OnContextMenuPopup);
            // NodeMouseClick fires only for mouse clicks, so selections that UpdateNodes sets in
            // code never cause a write back into the variable.
            this.treeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.OnSelectedNodeChanged);
            this.SetControl(this.treeView);
        }

        //-----------------------------------------------------------------------------
        public override void Dispose()
        {
            // Removing a new delegate works because delegates compare equal by target and method.
            if (this.application != null)
                this.application.ui.AppEvent -= new Melvanex.ExForms.ApplicationEventHandler(this.OnApplicationEvent);
            // Passing null to each setter detaches this control's handlers from the bound
            // variables and collection.
            this.SetVariable(null);
            this.SetMaskVariable(null);
            this.SetVariablesList(null);
            this.treeView.Dispose();

            if (this.triggerVariable != null)
            {
                this.triggerVariable.Dispose();
            }
        }

        //-----------------------------------------------------------------------------
        public override void OnLoad(Melvanex.ExForms.ExApplication application)
        {
            base.OnLoad(application);

            // The subscription reads this.application, so it has to follow base.OnLoad.
            this.application.ui.AppEvent += new Melvanex.ExForms.ApplicationEventHandler(this.OnApplicationEvent);

            this.triggerVariable.OnLoad(this);

            // The application is searched as an IVariableOwner; only bindings that are still null
            // are looked up.
            this.CheckOpenedVariables(application);
            this.UpdateTreeView();
        }

        //-----------------------------------------------------------------------------
        [XmlIgnore]
        public override string TypeName
        {
            get
            {
                return "TreeView";
            }
        }

        //-----------------------------------------------------------------------------
        [DefaultValue("")]
        public string VariableName
        {
            get
            {
                return this.variableName;
            }
            set
            {
                // Equal values return early, so reassigning a property raises no event and does
                // not rebind or refresh.
                if (this.variableName != value)
                {
                    this.variableName = value;

                    if (this.updatePage)
                    {
                        this.OnPropertyChanged(this, PageControlProperty.Variable, value, true);
                    }

                    if (this.application != null)
                    {
                        // SetVariable accepts null; without a match the control stays disabled
                        // until a later owner supplies the variable.
                        this.SetVariable(this.application.GetVariable(this.variableName));
                        this.UpdateTreeView();
                    }
                }
            }
        }

        //-----------------------------------------------------------------------------
        [DefaultValue("")]
        public string VariablesList
        {
            get
            {
                return this.variablesListName;
            }
            set
            {
                if (this.variablesListName != value)
                {
                    this.variablesListName = value;

                    if (this.updatePage)
                    {
                        this.OnPropertyChanged(this, PageControlProperty.VariableList, value, true);
                    }

                    if (this.application != null)
                    {
                        this.SetVariablesList(this.application.GetStructure(this.variablesListName));
                        this.UpdateTreeView();
                    }
                }
            }
        }

        //-----------------------------------------------------------------------------
        [DefaultValue("")]
        public string Mask
        {
            get
            {
                return this.mask;
            }
            set
            {
                if (this.mask != value)
                {
                    this.mask = value;

                    // Here the change is reported only once an application exists, unlike the
                    // other setters, which check updatePage alone.
                    if (this.application != null)
                    {
                        if (this.updatePage)
                        {
                            this.OnPropertyChanged(this, PageControlProperty.Mask, value, true);
                        }

                        // Rebinding the mask also resets isMasked and uMask before the refresh.
                        this.SetMaskVariable(this.application.GetVariable(this.mask));
                        this.UpdateTreeView();
                    }
                }
            }
        }

        //-----------------------------------------------------------------------------
        [DefaultValue(false)]
        public bool IsAutoUpdate
        {
            get
            {
                return this.isAutoUpdate;
            }
            set
            {
                if (this.isAutoUpdate != value)
                {
                    this.isAutoUpdate = value;

                    if (this.updatePage)
                    {
                        this.OnPropertyChanged(this, PageControlProperty.AutoUpdate, value, true);
                    }
                }
            }
        }

        //-----------------------------------------------------------------------------
        [DefaultValue(true)]
        public bool IsVariables
        {
            get
            {
                return this.isVariables;
            }
            set
            {
                if (this.isVariables != value)
                {
                    this.isVariables = value;

                    if (this.updatePage)
                    {
                        this.OnPropertyChanged(this, PageControlProperty.IsVariables, value, true);
                    }
                }
            }
        }

        //-----------------------------------------------------------------------------
        [DefaultValue(false)]
        public bool IsName
        {
            get
            {
                return this.isName;
            }
            set
            {
                if (this.isName != value)
                {
                    this.isName = value;

                    if (this.updatePage)
                    {
                        this.OnPropertyChanged(this, PageControlProperty.IsName, value, true);
                    }
                }
            }
        }

        //-----------------------------------------------------------------------------
        [DefaultValue("ControlText")]
        public override string ForeColor
        {
            get
            {
                return this.textColor.Name;
            }
            set
            {
                // Colors are compared after conversion, so a name that yields the same color
                // causes no event.
                Color color = ColorFromName(value);
                if (this.textColor != color)
                {
                    this.textColor = color;

                    if (this.updatePage)
                    {
                        this.OnPropertyChanged(this, PageControlProperty.ForeColor, value, true);
                    }

                    this.UpdateTreeView();
                }
            }
        }

        //-----------------------------------------------------------------------------
        [DefaultValue("Red")]
        public string ModifiedColor
        {
            get
            {
                return this.modifiedColor.Name;
            }
            set
            {
                // Compared by name before conversion, so a differently spelled name for the same
                // color still refreshes and notifies.
                if (this.modifiedColor.Name != value)
                {
                    this.modifiedColor = ColorFromName(value);

                    if (this.updatePage)
                    {
                        this.OnPropertyChanged(this, PageControlProperty.ModifiedColor, value, true);
                    }

                    this.UpdateTreeView();
                }
            }
        }

        //-----------------------------------------------------------------------------
        [DefaultValue(BorderStyle.Fixed3D)]
        public BorderStyle BorderStyle
        {
            get
            {
                return this.treeView.BorderStyle;
            }
            set
            {
                if (this.treeView.BorderStyle != value)
                {
                    // This property stores nothing itself; it reads and writes the hosted tree
                    // directly.
                    this.treeView.BorderStyle = value;

                    if (this.updatePage)
                    {
                        this.OnPropertyChanged(this, PageControlProperty.BorderStyle, value, true);
                    }
                }
            }
        }

        //-----------------------------------------------------------------------------
        [XmlIgnore]
        public bool Enabled
        {
            get
            {
                return this.treeView.Enabled;
            }
            set
            {
                this.treeView.Enabled = value;
            }
        }

        //-----------------------------------------------------------------------------
        [XmlIgnore]
        public bool Visible
        {
            get
            {
                return this.treeView.Visible;
            }
            set
            {
                this.treeView.Visible = value;
            }
        }

        //-----------------------------------------------------------------------------
        [XmlIgnore]
        public bool UpdatePage
        {
            get
            {
                return this.updatePage;
            }
            set
            {
                this.updatePage = value;
            }
        }

        //-----------------------------------------------------------------------------
        public Melvanex.ExSequences.TriggerVariable TriggerVariable
        {
            get
            {
                return this.triggerVariable;
            }
            set
            {
                // Unlike the other setters, this one notifies without checking updatePage or
                // whether the value changed.
                this.triggerVariable = value;
                this.OnPropertyChanged(this, PageControlProperty.TriggerVariable, value, true);
            }
        }

        //-----------------------------------------------------------------------------
        private void FillTreeView()
        {

            // BeginUpdate and EndUpdate suppress repainting while the whole tree is rebuilt.
            this.treeView.BeginUpdate();
            this.treeView.Nodes.Clear();

            // With no collection bound, the tree is left empty.
            if (this.variablesList != null)
            {
                TreeNode treeNode;

                // The root node is the collection itself; each node's Tag is the object that later
                // type checks and clicks use.
                treeNode = new TreeNode(variablesList.DisplayName);
                treeNode.Tag = variablesList;
                this.treeView.Nodes.Add(treeNode);

                this.AddTreeViewVariables(treeNode);
            }

            this.treeView.EndUpdate();
        }


        //-----------------------------------------------------------------------------
        private void AddTreeViewVariables(TreeNode node)
        {

            // Clearing first makes the call safe to repeat on a node that already has children.
            node.Nodes.Clear();

            TreeNode treeNode;

            if (node.Tag is Vcollection)
            {
                foreach (Variable v in ((Vcollection)node.Tag).Variables)
                {
                    // Variables outside the open drive's type range get no node; -1 means no
                    // bound. Example: DriveTypeNumb 3 with MinDriveType 4 skips the variable.
                    if (this.drive != null && this.drive.Connection != null)
                    {
                        int driveType = this.drive.DriveTypeNumb;
                        if (v.MinDriveType != -1 && driveType < v.MinDriveType) continue;
                        if (v.MaxDriveType != -1 && driveType > v.MaxDriveType) continue;
                    }
                    treeNode = new TreeNode(v.DisplayName);
                    treeNode.Tag = v;
                    node.Nodes.Add(treeNode);
                }

                // Sub-collections follow the variables of their parent and are expanded
                // recursively; the drive-type filter applies only to variables.
                if (((Vcollection)node.Tag).Vcollections != null)
                {
                    foreach (Vcollection vs in ((Vcollection)node.Tag).Vcollections)
                    {
                        treeNode = new TreeNode(vs.DisplayName);
                        treeNode.Tag = vs;
                        node.Nodes.Add(treeNode);

                        this.AddTreeViewVariables(treeNode);
                    }
                }
            }
        }

        //-----------------------------------------------------------------------------
        private void OnApplicationEvent(Melvanex.ExForms.ApplicationEvent appEvent, object obj)
        {
            // obj is cast to the type each event carries: a Drive for drive events, a PagePage for
            // page events.
            switch (appEvent)
            {
                case Melvanex.ExForms.ApplicationEvent.OpenedDrive:
                    // The drive is stored before CheckOpenedVariables so SetVariable's drive-type
                    // check uses the new drive.
                    this.drive = (Melvanex.ExDrives.Drive)obj;
                    this.CheckOpenedVariables((Melvanex.ExDrives.Drive)obj);
                    this.UpdateTreeView();
                    break;

                case Melvanex.ExForms.ApplicationEvent.ClosedDrive:
                    this.CheckClosedVariables((Melvanex.ExDrives.Drive)obj);
                    this.UpdateTreeView();
                    break;

                case Melvanex.ExForms.ApplicationEvent.OpenedPage:
                    this.CheckOpenedVariables((PagePage)obj);
                    this.UpdateTreeView();
                    break;

                case Melvanex.ExForms.ApplicationEvent.ClosedPage:
                    this.CheckClosedVariables((PagePage)obj);
                    this.UpdateTreeView();
                    break;
            }
        }


        //-----------------------------------------------------------------------------
        private void CheckOpenedVariables(Melvanex.ExInterfaces.IVariableOwner owner)
        {

            // Only empty slots are filled, so a binding found earlier is never replaced by a
            // same-named one from a later owner.
            if (this.maskVariable == null)
            {
                this.SetMaskVariable(owner.GetVariable(this.mask));
            }

            if (this.variable == null)
            {
                this.SetVariable(owner.GetVariable(this.variableName));
            }

            if (this.variablesList == null)
            {
                this.SetVariablesList(owner.GetStructure(this.variablesListName));
            }
        }

        //-----------------------------------------------------------------------------
        private void CheckClosedVariables(Melvanex.ExInterfaces.IVariableOwner owner)
        {
            // Only bindings owned by the closing owner are dropped; the names stay, so reopening
            // the owner rebinds them.
            if (this.variablesList != null && owner.HasStructure(this.variablesList))
            {
                this.SetVariablesList(null);
            }

            if (this.variable != null && owner.HasVariable(this.variable))
            {
                this.SetVariable(null);
            }

            if (this.maskVariable != null && owner.HasVariable(this.maskVariable))
            {
                this.SetMaskVariable(null);
            }
        }

        //-----------------------------------------------------------------------------
        private void SetVariable(Variable v)
        {

            // The old variable's handlers are removed before the swap, so it stops refreshing this
            // control.
            if (this.variable != null)
            {
                this.variable.ValueChanged -= new VariableValueChangedEventHandler(this.OnVariableValueChanged);
                this.variable.PropertyChanged -= new VariablePropertyChangedEventHandler(this.OnVariablePropertyChanged);
                this.variable = null;
            }

            this.variable = v;

            if (this.variable != null)
            {
                // Example: with DriveTypeNumb 5 and MaxDriveType 4, the variable stays assigned
                // but gets no handlers, and the control is disabled.
                if (this.drive != null && this.drive.Connection != null)
                {
                    int driveType = this.drive.DriveTypeNumb;
                    if (v.MinDriveType != -1 && driveType < v.MinDriveType)
                    {
                        this.IsEnabled = false;
                        return;
                    }
                    if (v.MaxDriveType != -1 && driveType > v.MaxDriveType)
                    {
                        this.IsEnabled = false;
                        return;
                    }
                }

                this.variable.ValueChanged += new VariableValueChangedEventHandler(this.OnVariableValueChanged);
                this.variable.PropertyChanged += new VariablePropertyChangedEventHandler(this.OnVariablePropertyChanged);
            }

            // The control is enabled only when both the target variable and the collection are
            // bound.
            this.IsEnabled = (this.variable != null && this.variablesList != null);
        }

        //-----------------------------------------------------------------------------
        private void SetVariablesList(Melvanex.ExVariables.Vcollection vs)
        {

            if (this.variablesList != null)
            {
                this.variablesList.PropertyChanged -= new VariablePropertyChangedEventHandler(this.OnVariablesListPropertyChanged);
                this.variablesList = null;

                // The old tree is cleared even when the new collection is null, so no stale nodes
                // remain.
                this.treeView.Nodes.Clear();
            }

            this.variablesList = vs;

            if (this.variablesList != null)
            {
                this.variablesList.PropertyChanged += new VariablePropertyChangedEventHandler(this.OnVariablesListPropertyChanged);

                this.FillTreeView();
            }

            this.IsEnabled = (this.variable != null && this.variablesList != null);
        }

        //-----------------------------------------------------------------------------
        private void SetMaskVariable(Variable v)
        {

            if (this.maskVariable != null)
            {
                this.maskVariable.ValueChanged -= new VariableValueChangedEventHandler(this.OnMaskVariableValueChanged);
                this.maskVariable = null;
            }

            this.maskVariable = v;
            // The mask state is reset first, so an unbound mask with unparsable text leaves
            // masking off.
            this.isMasked = false;
            this.uMask = 0;

            if (this.maskVariable != null)
            {
                this.maskVariable.ValueChanged += new VariableValueChangedEventHandler(this.OnMaskVariableValueChanged);
                // The mask value is read once here and refreshed by OnMaskVariableValueChanged
                // whenever the variable changes.
                this.uMask = this.maskVariable.GetUint32();
                this.isMasked = true;
            }
            else
            {
                // Fallback for a numeric mask: Convert.ToUInt32 parses decimal text, so "15" gives
                // 0x0F; text that is not numeric or is out of range throws and leaves isMasked
                // false.
                if (this.mask.Length > 0)
                {
                    try
                    {
                        this.uMask = Convert.ToUInt32(mask);
                        this.isMasked = true;
                    }
                    catch
                    {
                    }
                }
            }
        }

        //-----------------------------------------------------------------------------
        private void OnVariablePropertyChanged(object sender, VariableProperty property, object obj)
        {
            this.UpdateTreeView();
        }

        //-----------------------------------------------------------------------------
        private void OnVariableValueChanged(Melvanex.ExVariables.Variable v, string newValue)
        {
            this.UpdateTreeView();

            // Outside changes are only displayed; the drive write happens only when ValueChanged
            // fires during this control's own SetValue.
            if (this.isAutoUpdate && this.selfModifying) this.variable.WriteToDrive();
        }

        //-----------------------------------------------------------------------------
        private void OnMaskVariableValueChanged(Variable v, string newValue)
        {
            this.uMask = this.maskVariable.GetUint32();
            this.UpdateTreeView();
        }

        //-----------------------------------------------------------------------------
        private void OnVariablesListPropertyChanged(object sender, VariableProperty property, object obj)
        {
            // Rebuilding discards the selection, so UpdateTreeView follows to select the matching
            // node again.
            this.FillTreeView();
            this.UpdateTreeView();
        }

        protected void OnSelectedNodeChanged(object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
        {
            // Without a bound target variable, clicks do nothing.
            if (this.variable != null)
            {
                // Only the left button writes; other buttons are left to the context menu.
                if (e.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    System.Windows.Forms.TreeNode node = e.Node;

                    // A click on the node that is already highlighted writes nothing.
                    if (this.treeView.SelectedNode == node)
                        return;

                    if (this.isVariables)
                    {
                        if (node.Tag is Variable)
                        {
                            Variable ev = (Variable)node.Tag;
                            if (this.isMasked)
                            {
                                this.selfModifying = true;
                                // Only the masked bits come from the chosen node. Example: uMask
                                // 0x0F, node 0x05, current 0xA3 gives 0x05 | 0xA0 = 0xA5.
                                this.variable.SetValue((ev.GetUint32() & uMask) | (this.variable.GetUint32() & ~uMask));
                                this.selfModifying = false;
                            }
                            else
                            {
                                if (this.isName)
                                {
                                    this.selfModifying = true;
                                    this.variable.SetValue(ev.Name);
                                    this.selfModifying = false;
                                }
                                else
                                {
                                    this.selfModifying = true;
                                    this.variable.SetValue(ev.GetString());
                                    this.selfModifying = false;
                                }
                            }
                        }
                    }
                    else
                    {
                        // In collection mode, only collection nodes are choices; the target
                        // receives the collection's Name, and variable nodes are ignored.
                        if (node.Tag is Vcollection)
                        {
                            Vcollection vs = (Vcollection)node.Tag;
                            this.selfModifying = true;
                            this.variable.SetValue(vs.Name);
                            this.selfModifying = false;
                        }
                    }
                }
            }
        }

        private void UpdateTreeView()
        {
            if (this.updatePage)
            {
                this.triggerVariable.OnLoad(this);
            }

            if (this.variable != null)
            {
                // Modified counts only when the masked bits differ from the original. Example:
                // mask 0x0F, original 0x12, current 0x32 gives 0x2 on both sides, so the normal
                // color stays.
                bool isModified = this.variable.Modified &&
                                  (!this.isMasked ||
                                    ((this.variable.GetOriginalUint32() & this.uMask) != (this.variable.GetUint32() & this.uMask)));

                this.treeView.ForeColor = (isModified) ? this.modifiedColor : this.textColor;
                // Selection is refreshed only while a target variable is bound; otherwise the tree
                // keeps whatever was selected.
                this.UpdateNodes(this.treeView.Nodes);
            }
        }

        //-----------------------------------------------------------------------------
        private int UpdateNodes(System.Windows.Forms.TreeNodeCollection nodes)
        {
            // The selection highlight is kept visible without taking the keyboard focus, which
            // every refresh, including those started by value events, would otherwise pull here.
            this.treeView.HideSelection = false;
            // Depth-first search that returns 1 at the first match and 0 when nothing matches; a
            // miss leaves the previous selection in place.
            foreach (TreeNode treeNode in nodes)
            {
                if (treeNode.Tag is Melvanex.ExVariables.Variable)
                {
                    // In collection mode, variable nodes are never selected.
                    if (!this.isVariables) continue;
                    Melvanex.ExVariables.Variable v = (Melvanex.ExVariables.Variable)(treeNode.Tag);
                    // For string variables only a match by name or string selects the entry; the
                    // numeric or masked comparison below is for the other types.
                    if (this.variable.VarType == Melvanex.ExVariables.VarType.STRING)
                    {
                        if (isName)
                        {
                            if (this.variable.GetString() == v.Name)
                            {
                                this.treeView.SelectedNode = treeNode;
                                return 1;
                            }
                        }
                        else
                        {
                            if (this.variable.GetString() == v.GetString())
                            {
                                this.treeView.SelectedNode = treeNode;
                                return 1;
                            }
                        }
                        continue;
                    }

                    if (this.isMasked)
                    {
                        // Example: uMask 0x0F, target 0xA5, node 0x35 gives 0x05 on both sides, so
                        // the node matches.
                        if ((this.uMask & this.variable.GetUint32()) == (this.uMask & v.GetUint32()))
                        {
                            this.treeView.SelectedNode = treeNode;
                            return 1;
                        }
                    }
                    else
                    {
                        // Unmasked values are compared as doubles, with exact equality.
                        if (this.variable.GetDouble() == v.GetDouble())
                        {
                            this.treeView.SelectedNode = treeNode;
                            return 1;
                        }
                    }
                }
                else if (treeNode.Tag is Vcollection)
                {
                    // Collection nodes are candidates only in collection mode; in both modes their
                    // children are searched next.
                    if (!this.isVariables)
                    {
                        Vcollection vs = (Vcollection)(treeNode.Tag);
                        if (this.variable.GetString() == vs.Name)
                        {
                            this.treeView.SelectedNode = treeNode;
                            return 1;
                        }
                    }
                    // A match deeper down ends the whole search at once.
                    if (this.UpdateNodes(treeNode.Nodes) == 1)
                        return 1;
                }
            }

            return 0;
        }     


        //-----------------------------------------------------------------------------
        protected void OnContextMenuPopup(object sender, System.EventArgs e)
        {
            // Items are cleared and rebuilt each time, so the menu reflects the current edit mode
            // and binding.
            this.treeView.ContextMenu.MenuItems.Clear();

            // In edit mode only the delete item is offered, plus the properties item below.
            if (this.isEditMode)
            {
                this.treeView.ContextMenu.MenuItems.Add(new MenuItem("Delete TreeView", new System.EventHandler(this.OnDelete)));
            }
            else if (this.variable != null)
            {
                if (this.variable.IsDriveVariable)
                {
                    this.treeView.ContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                         new MenuItem("Write current value to connected drive", new System.EventHandler(this.OnWriteToDrive)),
                                                         new MenuItem("Read value from connected drive", new System.EventHandler(this.OnReadFromDrive))});
                }

                if (this.variable.DefaultValue.Length > 0)
                {
                    this.treeView.ContextMenu.MenuItems.Add(new MenuItem("Set default value", new System.EventHandler(this.OnSetDefaultValue)));
                }

                if (this.variable.IsDriveVariable)
                {
                    // This item has no handler and only displays the drive id; the "-" that
                    // follows it is a separator.
                    string text = "Modbus ID: " + variable.DriveId;

                    this.treeView.ContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                         new MenuItem(text),
                                                         new MenuItem("-")});
                }
            }

            // The properties item is added in both edit and run mode whenever design mode is
            // allowed.
            if (this.application.ui.allowDesignMode)
            {
                this.treeView.ContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                         new MenuItem("-"),
                                                         new MenuItem("TreeView Properties", new System.EventHandler(this.OnProperties))});
            }
        }

        //-----------------------------------------------------------------------------
        private void OnReadFromDrive(object sender, System.EventArgs e)
        {
            this.variable.ReadFromDrive();
        }

        //-----------------------------------------------------------------------------
        private void OnWriteToDrive(object sender, System.EventArgs e)
        {
            this.variable.WriteToDrive();
        }

        //-----------------------------------------------------------------------------
        private void OnSetDefaultValue(object sender, System.EventArgs e)
        {
            // A mask given as a variable or as text limits the default to the masked bits, leaving
            // the other bits unchanged.
            if (this.maskVariable != null || this.mask.Length > 0)
            {
                uint current = 0;
                uint def = 0;
                uint mask = 0xFFFFFFFF;
                try
                {
                    current = this.variable.GetUint32();
                    // The default and the mask are read fresh here rather than from uMask; any
                    // parse or read failure returns without writing.
                    def = Convert.ToUInt32(this.variable.DefaultValue);
                    if (this.maskVariable != null)
                    {
                        mask = this.maskVariable.GetUint32();
                    }
                    else if (this.mask.Length > 0) 
                    {
                        mask = Convert.ToUInt32(this.mask);
                    }
                }
                catch
                {
                    return;
                }
                this.variable.Updating = true;
                this.selfModifying = true;
                // Example: current 0xAB, default 0x05, mask 0x0F gives 0xA0 | 0x05 = 0xA5.
                this.variable.SetValue((current & ~mask) | (def & mask));
                this.selfModifying = false;
                this.variable.Updating = false;
            }
            else
            {
                this.variable.Updating = true;
                this.selfModifying = true;
                // Without a mask, the default text is written as it is.
                this.variable.SetValue(this.variable.DefaultValue);
                this.selfModifying = false;
                this.variable.Updating = false;
            }            
        }

        //-----------------------------------------------------------------------------
        public void OnProperties(object sender, System.EventArgs e)
        {
            // The dialog is modal, and it is disposed once it closes.
            PageTreeViewPropertiesDlg dlg = new PageTreeViewPropertiesDlg(this, this.application);

            dlg.ShowDialog();

            dlg.Dispose();
        }
    }

    /// <summary>
    /// Tree subclass whose constructor only sets the control's Name.
    /// </summary>
    public class ExTreeView : TreeView
    {
        public ExTreeView()
        {
            this.Name = "TreeView";
        }
    }

}
