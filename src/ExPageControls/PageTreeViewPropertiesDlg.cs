///////////////////////////////////////////////////
//
// TreeViewPropertiesDlg
//

using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using Melvanex.ExForms;

namespace Melvanex.ExPageControls {
    /// <summary>
    /// Edits the properties of a PageTreeView in a modal dialog with General, Appearance and Layout
    /// tabs. When the form loads, OnLoad copies the tree view's values into the tab controls. The
    /// user then changes them, directly or through the font, color and variable pickers. OK and
    /// Apply both run IsValid and then UnLoad, which writes every field back to the tree view. The
    /// colour preview panels and the font label are where edited colours and fonts are kept until
    /// then; colours move between the tree view and the panels as name strings, using
    /// PageControl.ColorFromName and Color.Name.
    /// </summary>
    public class PageTreeViewPropertiesDlg : System.Windows.Forms.Form {
        const string sInvalidCaption = "Invalid TreeView Property";
        const string sIllegalName = "Please provide a Name for the control that does not contain any spaces.";
        const string sIllegalLayout = "Please provide whole numbers for the X, Y, Width and Height of the control.";

		private PageTreeView treeView;
        private ExApplication application;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.HelpProvider helpProvider;

        /// <summary>
        /// Each flag is a distinct single bit, so the values can be combined with | and tested with
        /// &amp;.
        /// </summary>
        internal const ushort TREE_VIEW_FACTORY		= 0x0001;
        internal const ushort TREE_VIEW_READ_ONLY	= 0x0002;
        internal const ushort TREE_VIEW_READ_WRITE	= 0x0004;
        internal const ushort TREE_VIEW_NON_DRIVE	= 0x0008;

        private System.Windows.Forms.TabPage tabLayout;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox xPos;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox yPos;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox width;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox height;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.GroupBox anchorGroup;
        private System.Windows.Forms.CheckBox anchorTop;
        private System.Windows.Forms.CheckBox anchorLeft;
        private System.Windows.Forms.CheckBox anchorRight;
        private System.Windows.Forms.CheckBox anchorBottom;
        private System.Windows.Forms.TabPage tabAppearance;
        private System.Windows.Forms.Button btnBackGround;
        private System.Windows.Forms.Button btnTextColor;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox borderStyle;
        private System.Windows.Forms.Label fontLabel;
        private System.Windows.Forms.Button editFont;
        private System.Windows.Forms.Panel textColorPanel;
        private System.Windows.Forms.Button editTextColor;
        private System.Windows.Forms.Button editBackgroundColor;
        private System.Windows.Forms.Panel backgroundColorPanel;
        private System.Windows.Forms.Button editModifiedColor;
        private System.Windows.Forms.Panel modifiedColorPanel;
        private System.Windows.Forms.TabPage tabGeneral;
        private System.Windows.Forms.CheckBox isName;
        private System.Windows.Forms.CheckBox isVariables;
        private System.Windows.Forms.Button btnTrigEdit;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox toolTip;
        private System.Windows.Forms.TextBox mask;
        private System.Windows.Forms.TextBox name;
        private System.Windows.Forms.TextBox description;
        private System.Windows.Forms.TextBox variable;
        private System.Windows.Forms.TextBox variablesList;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnMaskVarSelect;
        private System.Windows.Forms.Button btnListSelect;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.CheckBox isDetail;
        private System.Windows.Forms.Button btnVarSelect;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox isAutoUpdate;
        private System.Windows.Forms.TabControl tabControl;

        private System.ComponentModel.Container components;

        /// <summary>
        /// The border style items can only be added after InitializeComponent has created the combo
        /// box. These three values are every member of BorderStyle, so the SelectedItem that OnLoad
        /// sets always has a matching entry in the drop-down list.
        /// </summary>
        public PageTreeViewPropertiesDlg(PageTreeView treeView, ExApplication application) {
            this.treeView = treeView;
            this.application = application;

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            this.borderStyle.Items.Add(BorderStyle.Fixed3D);
            this.borderStyle.Items.Add(BorderStyle.FixedSingle);
            this.borderStyle.Items.Add(BorderStyle.None);
        }

        /// <summary>
        /// Disposes the designer container only when called from Dispose(), not from a finalizer;
        /// components may still be null.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if(disposing) {
                if(components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs once through the Load event, before the dialog is first shown.
        /// </summary>
        private void OnLoad(object sender, System.EventArgs e) {
            name.Text = this.treeView.Name;
            description.Text = this.treeView.Description;
            toolTip.Text = this.treeView.ToolTip;
            this.isDetail.Checked = this.treeView.IsDetail;

            xPos.Text = this.treeView.Location.X.ToString();
            yPos.Text = this.treeView.Location.Y.ToString();
            width.Text = this.treeView.Size.Width.ToString();
            height.Text = this.treeView.Size.Height.ToString();
            borderStyle.SelectedItem = this.treeView.BorderStyle;

            this.fontLabel.Font = this.treeView.Font;
            // The tree view stores colours as names; ColorFromName turns them into Color values
            // for the preview panels.
            this.textColorPanel.BackColor = PageControl.ColorFromName(this.treeView.ForeColor);
            this.modifiedColorPanel.BackColor = PageControl.ColorFromName(this.treeView.ModifiedColor);
            this.backgroundColorPanel.BackColor = PageControl.ColorFromName(this.treeView.BackColor);

            // Each box is checked when its bit is set in the tree view's anchor. For example,
            // Top|Left checks only Top and Left.
            this.anchorTop.Checked = (this.treeView.Anchor & AnchorStyles.Top) != AnchorStyles.None;
            this.anchorLeft.Checked = (this.treeView.Anchor & AnchorStyles.Left) != AnchorStyles.None;
            this.anchorRight.Checked = (this.treeView.Anchor & AnchorStyles.Right) != AnchorStyles.None;
            this.anchorBottom.Checked = (this.treeView.Anchor & AnchorStyles.Bottom) != AnchorStyles.None;

            this.variable.Text = this.treeView.VariableName;
            this.variablesList.Text = this.treeView.VariablesList;
            this.mask.Text = this.treeView.Mask;
            this.isAutoUpdate.Checked = this.treeView.IsAutoUpdate;
            this.isVariables.Checked = this.treeView.IsVariables;
            this.isName.Checked = this.treeView.IsName;
            // Setting isVariables.Checked raises CheckedChanged only if the value actually
            // changes, so this call makes sure isName's enabled state matches. When isVariables is
            // false, it also clears the IsName value loaded just above.
            OnVariablesChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Copies every field back onto the tree view. Callers run IsValid first, because the
        /// Convert.ToInt32 calls throw on text that is not a whole number.
        /// </summary>
        private void UnLoad() {
            treeView.Name = name.Text;
            treeView.Description = description.Text;
            treeView.ToolTip = toolTip.Text;
            treeView.IsDetail = this.isDetail.Checked;

            // IsValid has checked that these boxes hold whole numbers.
            treeView.Location = new Point(Convert.ToInt32(xPos.Text), Convert.ToInt32(yPos.Text));
            treeView.Size = new Size(Convert.ToInt32(width.Text), Convert.ToInt32(height.Text));
            treeView.BorderStyle = (BorderStyle) borderStyle.SelectedItem;

            treeView.Font = this.fontLabel.Font;
            // The panels' colours go back as Color.Name strings, which is the form ColorFromName
            // reads in OnLoad.
            treeView.ForeColor = this.textColorPanel.BackColor.Name;
            treeView.ModifiedColor = this.modifiedColorPanel.BackColor.Name;
            treeView.BackColor = this.backgroundColorPanel.BackColor.Name;

            // The anchor starts from None, so leaving all four boxes unchecked anchors the control
            // to no side. Checking Top and Right gives Top|Right.
            AnchorStyles anchor = AnchorStyles.None;
            if(this.anchorTop.Checked) {
                anchor |= AnchorStyles.Top;
            }
            if(this.anchorLeft.Checked) {
                anchor |= AnchorStyles.Left;
            }
            if(this.anchorRight.Checked) {
                anchor |= AnchorStyles.Right;
            }
            if(this.anchorBottom.Checked) {
                anchor |= AnchorStyles.Bottom;
            }
            this.treeView.Anchor = anchor;

            this.treeView.VariableName = this.variable.Text;
            this.treeView.VariablesList = this.variablesList.Text;
            this.treeView.Mask = this.mask.Text;
            this.treeView.IsAutoUpdate = this.isAutoUpdate.Checked;
            this.treeView.IsVariables = this.isVariables.Checked;
            this.treeView.IsName = this.isName.Checked;
        }

        /// <summary>
        /// Designer layout. It also connects OK to OnOK, Apply to OnApply, Load to OnLoad and
        /// isVariables' CheckedChanged to OnVariablesChanged. Because btnOK has DialogResult.OK,
        /// the form closes after OnOK unless that handler resets DialogResult.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageTreeViewPropertiesDlg));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.tabLayout = new System.Windows.Forms.TabPage();
            this.anchorGroup = new System.Windows.Forms.GroupBox();
            this.anchorBottom = new System.Windows.Forms.CheckBox();
            this.anchorRight = new System.Windows.Forms.CheckBox();
            this.anchorLeft = new System.Windows.Forms.CheckBox();
            this.anchorTop = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label18 = new System.Windows.Forms.Label();
            this.height = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.width = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.yPos = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.xPos = new System.Windows.Forms.TextBox();
            this.tabAppearance = new System.Windows.Forms.TabPage();
            this.modifiedColorPanel = new System.Windows.Forms.Panel();
            this.editModifiedColor = new System.Windows.Forms.Button();
            this.backgroundColorPanel = new System.Windows.Forms.Panel();
            this.editBackgroundColor = new System.Windows.Forms.Button();
            this.editTextColor = new System.Windows.Forms.Button();
            this.textColorPanel = new System.Windows.Forms.Panel();
            this.editFont = new System.Windows.Forms.Button();
            this.fontLabel = new System.Windows.Forms.Label();
            this.borderStyle = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.btnTextColor = new System.Windows.Forms.Button();
            this.btnBackGround = new System.Windows.Forms.Button();
            this.tabGeneral = new System.Windows.Forms.TabPage();
            this.isAutoUpdate = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.variablesList = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.variable = new System.Windows.Forms.TextBox();
            this.btnVarSelect = new System.Windows.Forms.Button();
            this.isDetail = new System.Windows.Forms.CheckBox();
            this.description = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.name = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.btnListSelect = new System.Windows.Forms.Button();
            this.mask = new System.Windows.Forms.TextBox();
            this.btnMaskVarSelect = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnTrigEdit = new System.Windows.Forms.Button();
            this.isVariables = new System.Windows.Forms.CheckBox();
            this.isName = new System.Windows.Forms.CheckBox();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabLayout.SuspendLayout();
            this.anchorGroup.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabAppearance.SuspendLayout();
            this.tabGeneral.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.helpProvider.SetHelpString(this.btnOK, "Updates the control with any property changes made and closes the dialog.");
            this.btnOK.Location = new System.Drawing.Point(448, 352);
            this.btnOK.Name = "btnOK";
            this.helpProvider.SetShowHelp(this.btnOK, true);
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.OnOK);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.helpProvider.SetHelpString(this.btnCancel, "Closes the dialog without making any changes to the control\'s properties.");
            this.btnCancel.Location = new System.Drawing.Point(448, 384);
            this.btnCancel.Name = "btnCancel";
            this.helpProvider.SetShowHelp(this.btnCancel, true);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            // 
            // btnApply
            // 
            this.btnApply.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.helpProvider.SetHelpString(this.btnApply, "Updates the control with any properties that have been changed without closing th" +
                    "e dialog.");
            this.btnApply.Location = new System.Drawing.Point(448, 28);
            this.btnApply.Name = "btnApply";
            this.helpProvider.SetShowHelp(this.btnApply, true);
            this.btnApply.Size = new System.Drawing.Size(75, 23);
            this.btnApply.TabIndex = 0;
            this.btnApply.Text = "Apply";
            this.btnApply.Click += new System.EventHandler(this.OnApply);
            // 
            // tabLayout
            // 
            this.tabLayout.BackColor = System.Drawing.SystemColors.Control;
            this.tabLayout.Controls.Add(this.groupBox2);
            this.tabLayout.Controls.Add(this.anchorGroup);
            this.tabLayout.Location = new System.Drawing.Point(4, 22);
            this.tabLayout.Name = "tabLayout";
            this.tabLayout.Size = new System.Drawing.Size(424, 374);
            this.tabLayout.TabIndex = 1;
            this.tabLayout.Text = "Layout";
            // 
            // anchorGroup
            // 
            this.anchorGroup.Controls.Add(this.anchorTop);
            this.anchorGroup.Controls.Add(this.anchorLeft);
            this.anchorGroup.Controls.Add(this.anchorRight);
            this.anchorGroup.Controls.Add(this.anchorBottom);
            this.anchorGroup.Location = new System.Drawing.Point(176, 16);
            this.anchorGroup.Name = "anchorGroup";
            this.anchorGroup.Size = new System.Drawing.Size(128, 136);
            this.anchorGroup.TabIndex = 4;
            this.anchorGroup.TabStop = false;
            this.anchorGroup.Text = "Anchor";
            // 
            // anchorBottom
            // 
            this.helpProvider.SetHelpString(this.anchorBottom, resources.GetString("anchorBottom.HelpString"));
            this.anchorBottom.Location = new System.Drawing.Point(24, 96);
            this.anchorBottom.Name = "anchorBottom";
            this.helpProvider.SetShowHelp(this.anchorBottom, true);
            this.anchorBottom.Size = new System.Drawing.Size(96, 16);
            this.anchorBottom.TabIndex = 32;
            this.anchorBottom.Text = "Bottom";
            // 
            // anchorRight
            // 
            this.helpProvider.SetHelpString(this.anchorRight, resources.GetString("anchorRight.HelpString"));
            this.anchorRight.Location = new System.Drawing.Point(24, 72);
            this.anchorRight.Name = "anchorRight";
            this.helpProvider.SetShowHelp(this.anchorRight, true);
            this.anchorRight.Size = new System.Drawing.Size(96, 16);
            this.anchorRight.TabIndex = 31;
            this.anchorRight.Text = "Right";
            // 
            // anchorLeft
            // 
            this.helpProvider.SetHelpString(this.anchorLeft, "Fixes the left edge of the control to its current position relative to the left s" +
                    "ide of the Page.");
            this.anchorLeft.Location = new System.Drawing.Point(24, 48);
            this.anchorLeft.Name = "anchorLeft";
            this.helpProvider.SetShowHelp(this.anchorLeft, true);
            this.anchorLeft.Size = new System.Drawing.Size(96, 16);
            this.anchorLeft.TabIndex = 30;
            this.anchorLeft.Text = "Left";
            // 
            // anchorTop
            // 
            this.helpProvider.SetHelpString(this.anchorTop, "Fixes the top of the control to its current position relative to the top of the " +
                    "Page.");
            this.anchorTop.Location = new System.Drawing.Point(24, 24);
            this.anchorTop.Name = "anchorTop";
            this.helpProvider.SetShowHelp(this.anchorTop, true);
            this.anchorTop.Size = new System.Drawing.Size(96, 16);
            this.anchorTop.TabIndex = 29;
            this.anchorTop.Text = "Top";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.xPos);
            this.groupBox2.Controls.Add(this.label15);
            this.groupBox2.Controls.Add(this.yPos);
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Controls.Add(this.width);
            this.groupBox2.Controls.Add(this.label17);
            this.groupBox2.Controls.Add(this.height);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Location = new System.Drawing.Point(16, 16);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(136, 136);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Location / Size";
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(8, 96);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(56, 16);
            this.label18.TabIndex = 0;
            this.label18.Text = "Height";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // height
            // 
            this.helpProvider.SetHelpString(this.height, "Sets the vertical size of the control.");
            this.height.Location = new System.Drawing.Point(72, 96);
            this.height.Name = "height";
            this.helpProvider.SetShowHelp(this.height, true);
            this.height.Size = new System.Drawing.Size(48, 20);
            this.height.TabIndex = 28;
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(8, 72);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(56, 16);
            this.label17.TabIndex = 0;
            this.label17.Text = "Width";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // width
            // 
            this.helpProvider.SetHelpString(this.width, "Sets the horizontal size of the control.");
            this.width.Location = new System.Drawing.Point(72, 72);
            this.width.Name = "width";
            this.helpProvider.SetShowHelp(this.width, true);
            this.width.Size = new System.Drawing.Size(48, 20);
            this.width.TabIndex = 27;
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(8, 24);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(56, 16);
            this.label16.TabIndex = 0;
            this.label16.Text = "X";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // yPos
            // 
            this.helpProvider.SetHelpString(this.yPos, "Sets the Y (vertical) location of the upper-left corner of the control.");
            this.yPos.Location = new System.Drawing.Point(72, 48);
            this.yPos.Name = "yPos";
            this.helpProvider.SetShowHelp(this.yPos, true);
            this.yPos.Size = new System.Drawing.Size(48, 20);
            this.yPos.TabIndex = 26;
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(8, 48);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(56, 16);
            this.label15.TabIndex = 0;
            this.label15.Text = "Y";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // xPos
            // 
            this.helpProvider.SetHelpString(this.xPos, "Sets the X (horizontal) location of the upper-left corner of the control.");
            this.xPos.Location = new System.Drawing.Point(72, 24);
            this.xPos.Name = "xPos";
            this.helpProvider.SetShowHelp(this.xPos, true);
            this.xPos.Size = new System.Drawing.Size(48, 20);
            this.xPos.TabIndex = 25;
            // 
            // tabAppearance
            // 
            this.tabAppearance.BackColor = System.Drawing.SystemColors.Control;
            this.tabAppearance.Controls.Add(this.btnBackGround);
            this.tabAppearance.Controls.Add(this.btnTextColor);
            this.tabAppearance.Controls.Add(this.label5);
            this.tabAppearance.Controls.Add(this.borderStyle);
            this.tabAppearance.Controls.Add(this.fontLabel);
            this.tabAppearance.Controls.Add(this.editFont);
            this.tabAppearance.Controls.Add(this.textColorPanel);
            this.tabAppearance.Controls.Add(this.editTextColor);
            this.tabAppearance.Controls.Add(this.editBackgroundColor);
            this.tabAppearance.Controls.Add(this.backgroundColorPanel);
            this.tabAppearance.Controls.Add(this.editModifiedColor);
            this.tabAppearance.Controls.Add(this.modifiedColorPanel);
            this.tabAppearance.Location = new System.Drawing.Point(4, 22);
            this.tabAppearance.Name = "tabAppearance";
            this.tabAppearance.Size = new System.Drawing.Size(424, 374);
            this.tabAppearance.TabIndex = 2;
            this.tabAppearance.Text = "Appearance";
            // 
            // modifiedColorPanel
            // 
            this.modifiedColorPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.helpProvider.SetHelpString(this.modifiedColorPanel, "Shows the color of the text for the control.");
            this.modifiedColorPanel.Location = new System.Drawing.Point(120, 152);
            this.modifiedColorPanel.Name = "modifiedColorPanel";
            this.helpProvider.SetShowHelp(this.modifiedColorPanel, true);
            this.modifiedColorPanel.Size = new System.Drawing.Size(24, 24);
            this.modifiedColorPanel.TabIndex = 12;
            // 
            // editModifiedColor
            // 
            this.helpProvider.SetHelpString(this.editModifiedColor, "Selects the active LED color.");
            this.editModifiedColor.Location = new System.Drawing.Point(8, 152);
            this.editModifiedColor.Name = "editModifiedColor";
            this.helpProvider.SetShowHelp(this.editModifiedColor, true);
            this.editModifiedColor.Size = new System.Drawing.Size(100, 24);
            this.editModifiedColor.TabIndex = 23;
            this.editModifiedColor.Text = "Modified Color...";
            this.editModifiedColor.Click += new System.EventHandler(this.OnEditModifiedColor);
            // 
            // backgroundColorPanel
            // 
            this.backgroundColorPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.helpProvider.SetHelpString(this.backgroundColorPanel, "Shows the color of the currently selected background.");
            this.backgroundColorPanel.Location = new System.Drawing.Point(120, 184);
            this.backgroundColorPanel.Name = "backgroundColorPanel";
            this.helpProvider.SetShowHelp(this.backgroundColorPanel, true);
            this.backgroundColorPanel.Size = new System.Drawing.Size(24, 24);
            this.backgroundColorPanel.TabIndex = 12;
            // 
            // editBackgroundColor
            // 
            this.helpProvider.SetHelpString(this.editBackgroundColor, "Selects the color used to fill the control\'s background.");
            this.editBackgroundColor.Location = new System.Drawing.Point(8, 184);
            this.editBackgroundColor.Name = "editBackgroundColor";
            this.helpProvider.SetShowHelp(this.editBackgroundColor, true);
            this.editBackgroundColor.Size = new System.Drawing.Size(100, 24);
            this.editBackgroundColor.TabIndex = 24;
            this.editBackgroundColor.Text = "Background...";
            this.editBackgroundColor.Click += new System.EventHandler(this.OnEditBackgroundColor);
            // 
            // editTextColor
            // 
            this.helpProvider.SetHelpString(this.editTextColor, "Selects the active LED color.");
            this.editTextColor.Location = new System.Drawing.Point(8, 120);
            this.editTextColor.Name = "editTextColor";
            this.helpProvider.SetShowHelp(this.editTextColor, true);
            this.editTextColor.Size = new System.Drawing.Size(100, 24);
            this.editTextColor.TabIndex = 22;
            this.editTextColor.Text = "Text Color...";
            this.editTextColor.Click += new System.EventHandler(this.OnEditTextColor);
            // 
            // textColorPanel
            // 
            this.textColorPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.helpProvider.SetHelpString(this.textColorPanel, "Shows the color of the text for the control.");
            this.textColorPanel.Location = new System.Drawing.Point(120, 120);
            this.textColorPanel.Name = "textColorPanel";
            this.helpProvider.SetShowHelp(this.textColorPanel, true);
            this.textColorPanel.Size = new System.Drawing.Size(24, 24);
            this.textColorPanel.TabIndex = 12;
            // 
            // editFont
            // 
            this.helpProvider.SetHelpString(this.editFont, "Selects the typeface used to display the text in the control.");
            this.editFont.Location = new System.Drawing.Point(8, 72);
            this.editFont.Name = "editFont";
            this.helpProvider.SetShowHelp(this.editFont, true);
            this.editFont.Size = new System.Drawing.Size(100, 24);
            this.editFont.TabIndex = 21;
            this.editFont.Text = "Font...";
            this.editFont.Click += new System.EventHandler(this.OnEditFont);
            // 
            // fontLabel
            // 
            this.fontLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.helpProvider.SetHelpString(this.fontLabel, "Shows an example of the currently selected typeface (font).");
            this.fontLabel.Location = new System.Drawing.Point(120, 72);
            this.fontLabel.Name = "fontLabel";
            this.helpProvider.SetShowHelp(this.fontLabel, true);
            this.fontLabel.Size = new System.Drawing.Size(112, 24);
            this.fontLabel.TabIndex = 29;
            this.fontLabel.Text = "AaBbYyZz";
            this.fontLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // borderStyle
            // 
            this.borderStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.borderStyle.Location = new System.Drawing.Point(8, 24);
            this.borderStyle.Name = "borderStyle";
            this.borderStyle.Size = new System.Drawing.Size(152, 21);
            this.borderStyle.TabIndex = 20;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(8, 8);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(152, 16);
            this.label5.TabIndex = 44;
            this.label5.Text = "Border Style";
            this.label5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // btnTextColor
            // 
            this.btnTextColor.Location = new System.Drawing.Point(156, 120);
            this.btnTextColor.Name = "btnTextColor";
            this.btnTextColor.Size = new System.Drawing.Size(75, 23);
            this.btnTextColor.TabIndex = 45;
            this.btnTextColor.Text = "Default";
            this.btnTextColor.UseVisualStyleBackColor = true;
            this.btnTextColor.Click += new System.EventHandler(this.OnResetTextColor);
            // 
            // btnBackGround
            // 
            this.btnBackGround.Location = new System.Drawing.Point(156, 184);
            this.btnBackGround.Name = "btnBackGround";
            this.btnBackGround.Size = new System.Drawing.Size(75, 23);
            this.btnBackGround.TabIndex = 46;
            this.btnBackGround.Text = "Default";
            this.btnBackGround.UseVisualStyleBackColor = true;
            this.btnBackGround.Click += new System.EventHandler(this.OnResetBackgroundColor);
            // 
            // tabGeneral
            // 
            this.tabGeneral.BackColor = System.Drawing.SystemColors.Control;
            this.tabGeneral.Controls.Add(this.isName);
            this.tabGeneral.Controls.Add(this.isVariables);
            this.tabGeneral.Controls.Add(this.btnTrigEdit);
            this.tabGeneral.Controls.Add(this.label4);
            this.tabGeneral.Controls.Add(this.toolTip);
            this.tabGeneral.Controls.Add(this.mask);
            this.tabGeneral.Controls.Add(this.name);
            this.tabGeneral.Controls.Add(this.description);
            this.tabGeneral.Controls.Add(this.variable);
            this.tabGeneral.Controls.Add(this.variablesList);
            this.tabGeneral.Controls.Add(this.label3);
            this.tabGeneral.Controls.Add(this.btnMaskVarSelect);
            this.tabGeneral.Controls.Add(this.btnListSelect);
            this.tabGeneral.Controls.Add(this.label6);
            this.tabGeneral.Controls.Add(this.label11);
            this.tabGeneral.Controls.Add(this.isDetail);
            this.tabGeneral.Controls.Add(this.btnVarSelect);
            this.tabGeneral.Controls.Add(this.label1);
            this.tabGeneral.Controls.Add(this.label2);
            this.tabGeneral.Controls.Add(this.isAutoUpdate);
            this.tabGeneral.Location = new System.Drawing.Point(4, 22);
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.Size = new System.Drawing.Size(424, 374);
            this.tabGeneral.TabIndex = 0;
            this.tabGeneral.Text = "General";
            // 
            // isAutoUpdate
            // 
            this.isAutoUpdate.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.helpProvider.SetHelpString(this.isAutoUpdate, "If checked, the Variable that is updated when a new selection is made is sent im" +
                    "mediately to the Drive if there is an active connection.");
            this.isAutoUpdate.Location = new System.Drawing.Point(8, 290);
            this.isAutoUpdate.Name = "isAutoUpdate";
            this.helpProvider.SetShowHelp(this.isAutoUpdate, true);
            this.isAutoUpdate.Size = new System.Drawing.Size(184, 16);
            this.isAutoUpdate.TabIndex = 9;
            this.isAutoUpdate.Text = "Auto update to Drive";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 200);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(224, 16);
            this.label2.TabIndex = 24;
            this.label2.Text = "Variable List";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // variablesList
            // 
            this.variablesList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.helpProvider.SetHelpString(this.variablesList, "The design name of the variable list whose values are compared to the value of th" +
                    "e variable being monitored.");
            this.variablesList.Location = new System.Drawing.Point(8, 216);
            this.variablesList.Name = "variablesList";
            this.helpProvider.SetShowHelp(this.variablesList, true);
            this.variablesList.Size = new System.Drawing.Size(296, 20);
            this.variablesList.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 160);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(224, 16);
            this.label1.TabIndex = 24;
            this.label1.Text = "Variable";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // variable
            // 
            this.variable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.helpProvider.SetHelpString(this.variable, "The design name of the variable whose value is modified by the CheckBox when it i" +
                    "s clicked. The variable should be a UINT16 or UINT32 variable type.");
            this.variable.Location = new System.Drawing.Point(8, 176);
            this.variable.Name = "variable";
            this.helpProvider.SetShowHelp(this.variable, true);
            this.variable.Size = new System.Drawing.Size(296, 20);
            this.variable.TabIndex = 3;
            // 
            // btnVarSelect
            // 
            this.btnVarSelect.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.helpProvider.SetHelpString(this.btnVarSelect, "Shows the Variable Selection dialog to select the variable who\'s DisplayName stri" +
                    "ng will be shown in the Label.");
            this.btnVarSelect.Location = new System.Drawing.Point(312, 176);
            this.btnVarSelect.Name = "btnVarSelect";
            this.helpProvider.SetShowHelp(this.btnVarSelect, true);
            this.btnVarSelect.Size = new System.Drawing.Size(104, 20);
            this.btnVarSelect.TabIndex = 4;
            this.btnVarSelect.Text = "Select...";
            this.btnVarSelect.Click += new System.EventHandler(this.OnSelectVariable);
            // 
            // isDetail
            // 
            this.isDetail.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.helpProvider.SetHelpString(this.isDetail, "If checked, the control will normally not be visible on the Page. The Page must " +
                    "be put in \'Show Details\' mode to view hidden controls.");
            this.isDetail.Location = new System.Drawing.Point(8, 307);
            this.isDetail.Name = "isDetail";
            this.helpProvider.SetShowHelp(this.isDetail, true);
            this.isDetail.Size = new System.Drawing.Size(184, 16);
            this.isDetail.TabIndex = 10;
            this.isDetail.Text = "Detail (normally hidden)";
            // 
            // description
            // 
            this.description.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.helpProvider.SetHelpString(this.description, "A short description of the control\'s purpose may be provided as an aid to user. I" +
                    "f non-empty, the description will be shown as a \'tool-tip\' when the mouse hover" +
                    "s over the control.");
            this.description.Location = new System.Drawing.Point(8, 64);
            this.description.Multiline = true;
            this.description.Name = "description";
            this.description.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.helpProvider.SetShowHelp(this.description, true);
            this.description.Size = new System.Drawing.Size(408, 40);
            this.description.TabIndex = 1;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(8, 48);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(80, 16);
            this.label11.TabIndex = 23;
            this.label11.Text = "Description";
            this.label11.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // name
            // 
            this.name.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.name.BackColor = System.Drawing.SystemColors.Control;
            this.name.ForeColor = System.Drawing.SystemColors.Highlight;
            this.helpProvider.SetHelpString(this.name, "The internal name for the control is used to identify the control in Page XML fil" +
                    "e. A non-empty name must be provided that contains no spaces.");
            this.name.Location = new System.Drawing.Point(8, 24);
            this.name.Name = "name";
            this.helpProvider.SetShowHelp(this.name, true);
            this.name.Size = new System.Drawing.Size(408, 20);
            this.name.TabIndex = 27;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(8, 8);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(80, 16);
            this.label6.TabIndex = 25;
            this.label6.Text = "Name";
            this.label6.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // btnListSelect
            // 
            this.btnListSelect.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.helpProvider.SetHelpString(this.btnListSelect, resources.GetString("btnListSelect.HelpString"));
            this.btnListSelect.Location = new System.Drawing.Point(312, 216);
            this.btnListSelect.Name = "btnListSelect";
            this.helpProvider.SetShowHelp(this.btnListSelect, true);
            this.btnListSelect.Size = new System.Drawing.Size(104, 20);
            this.btnListSelect.TabIndex = 6;
            this.btnListSelect.Text = "Select...";
            this.btnListSelect.Click += new System.EventHandler(this.OnSelectVariableList);
            // 
            // mask
            // 
            this.mask.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.helpProvider.SetHelpString(this.mask, "The value specifying a bit pattern mask used when updating a UINT value. The mask" +
                    " sets the bits that are modified by the value field.");
            this.mask.Location = new System.Drawing.Point(8, 256);
            this.mask.Name = "mask";
            this.helpProvider.SetShowHelp(this.mask, true);
            this.mask.Size = new System.Drawing.Size(296, 20);
            this.mask.TabIndex = 7;
            // 
            // btnMaskVarSelect
            // 
            this.btnMaskVarSelect.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.helpProvider.SetHelpString(this.btnMaskVarSelect, "Shows the Variable Selection dialog to select the variable used to mask bits in " +
                    "the variable being updated when setting its value.");
            this.btnMaskVarSelect.Location = new System.Drawing.Point(312, 256);
            this.btnMaskVarSelect.Name = "btnMaskVarSelect";
            this.helpProvider.SetShowHelp(this.btnMaskVarSelect, true);
            this.btnMaskVarSelect.Size = new System.Drawing.Size(104, 20);
            this.btnMaskVarSelect.TabIndex = 8;
            this.btnMaskVarSelect.Text = "Mask Variable...";
            this.btnMaskVarSelect.Click += new System.EventHandler(this.OnSelectMask);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 240);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(168, 16);
            this.label3.TabIndex = 39;
            this.label3.Text = "Mask";
            this.label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // toolTip
            // 
            this.toolTip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.helpProvider.SetHelpString(this.toolTip, "Text given for the ToolTip will be displayed when the mouse hovers over the contr" +
                    "ol as an informational tip the user.");
            this.toolTip.Location = new System.Drawing.Point(8, 128);
            this.toolTip.Name = "toolTip";
            this.helpProvider.SetShowHelp(this.toolTip, true);
            this.toolTip.Size = new System.Drawing.Size(400, 20);
            this.toolTip.TabIndex = 2;
            // 
            // label4
            // 
            this.helpProvider.SetHelpString(this.label4, "");
            this.label4.Location = new System.Drawing.Point(8, 112);
            this.label4.Name = "label4";
            this.helpProvider.SetShowHelp(this.label4, true);
            this.label4.Size = new System.Drawing.Size(176, 16);
            this.label4.TabIndex = 40;
            this.label4.Text = "ToolTip";
            this.label4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // btnTrigEdit
            // 
            this.btnTrigEdit.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.helpProvider.SetHelpString(this.btnTrigEdit, "Edit the triggers that can affect this page control.");
            this.btnTrigEdit.Location = new System.Drawing.Point(312, 291);
            this.btnTrigEdit.Name = "btnTrigEdit";
            this.helpProvider.SetShowHelp(this.btnTrigEdit, true);
            this.btnTrigEdit.Size = new System.Drawing.Size(104, 20);
            this.btnTrigEdit.TabIndex = 13;
            this.btnTrigEdit.Text = "Edit Triggers";
            this.btnTrigEdit.Click += new System.EventHandler(this.OnEditTreeViewTrigger);
            // 
            // isVariables
            // 
            this.helpProvider.SetHelpString(this.isVariables, "If checked, the select box holds variables.  If not, it holds VCollections.");
            this.isVariables.Location = new System.Drawing.Point(8, 324);
            this.isVariables.Name = "isVariables";
            this.helpProvider.SetShowHelp(this.isVariables, true);
            this.isVariables.Size = new System.Drawing.Size(184, 16);
            this.isVariables.TabIndex = 52;
            this.isVariables.Text = "Variables (otherwise vcollections)";
            this.isVariables.CheckedChanged += new System.EventHandler(this.OnVariablesChanged);
            // 
            // isName
            // 
            this.helpProvider.SetHelpString(this.isName, "If checked, the select box holds variables names instead of values.");
            this.isName.Location = new System.Drawing.Point(8, 341);
            this.isName.Name = "isName";
            this.helpProvider.SetShowHelp(this.isName, true);
            this.isName.Size = new System.Drawing.Size(184, 16);
            this.isName.TabIndex = 53;
            this.isName.Text = "Name (normally value)";
            // 
            // tabControl
            // 
            this.tabControl.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.tabControl.Controls.Add(this.tabGeneral);
            this.tabControl.Controls.Add(this.tabAppearance);
            this.tabControl.Controls.Add(this.tabLayout);
            this.tabControl.Location = new System.Drawing.Point(10, 7);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(432, 400);
            this.tabControl.TabIndex = 1;
            // 
            // PageTreeViewPropertiesDlg
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(530, 415);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnApply);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PageTreeViewPropertiesDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TreeView Properties";
            this.Load += new System.EventHandler(this.OnLoad);
            this.tabLayout.ResumeLayout(false);
            this.anchorGroup.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tabAppearance.ResumeLayout(false);
            this.tabGeneral.ResumeLayout(false);
            this.tabGeneral.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The font dialog starts from the preview label's font. On OK, the label takes the new
        /// font, and UnLoad later copies it to the tree view. The picker is disposed whatever the
        /// outcome.
        /// </summary>
        private void OnEditFont(object sender, System.EventArgs e) {
            PageControlFontDlg dlg = new PageControlFontDlg(this.fontLabel.Font);
            if(dlg.ShowDialog() == DialogResult.OK) {
                this.fontLabel.Font = dlg.Font;
            }
            dlg.Dispose();
        }

        /// <summary>
        /// The chosen colour is kept only in the preview panel until UnLoad writes it out.
        /// </summary>
        private void OnEditTextColor(object sender, System.EventArgs e) {
            PageControlColorDlg dlg = new PageControlColorDlg(this.textColorPanel.BackColor);
            if(dlg.ShowDialog() == DialogResult.OK) {
                this.textColorPanel.BackColor = dlg.Color;
            }
        }

        /// <summary>
        /// Same flow as the text colour, but for the modified colour panel.
        /// </summary>
        private void OnEditModifiedColor(object sender, System.EventArgs e) {
            PageControlColorDlg dlg = new PageControlColorDlg(this.modifiedColorPanel.BackColor);
            if(dlg.ShowDialog() == DialogResult.OK) {
                this.modifiedColorPanel.BackColor = dlg.Color;
            }
        }

        /// <summary>
        /// Same flow as the text colour, but for the background panel.
        /// </summary>
        private void OnEditBackgroundColor(object sender, System.EventArgs e) {
            PageControlColorDlg dlg = new PageControlColorDlg(this.backgroundColorPanel.BackColor);
            if(dlg.ShowDialog() == DialogResult.OK) {
                this.backgroundColorPanel.BackColor = dlg.Color;
            }
        }

        /// <summary>
        /// Resets through ColorFromName with a system colour name, so UnLoad later writes
        /// "ControlText" back as the colour name.
        /// </summary>
        private void OnResetTextColor(object sender, System.EventArgs e) {
            this.textColorPanel.BackColor = PageControl.ColorFromName("ControlText");
        }

        /// <summary>
        /// Resets the background the same way, using the system colour name "Control".
        /// </summary>
        private void OnResetBackgroundColor(object sender, System.EventArgs e) {
            this.backgroundColorPanel.BackColor = PageControl.ColorFromName("Control");
        }

        /// <summary>
        /// Unchecks isName whenever it is called; if isName is already unchecked, nothing changes.
        /// </summary>
        private void isDriveID_MouseClick(object sender, System.EventArgs e) {
            if (isName.Checked) {
                isName.Checked = false;
            }
        }

        /// <summary>
        /// SelectVariable starts from the current text. An empty result is treated as no choice, so
        /// the box keeps its old text.
        /// </summary>
        private void OnSelectVariable(object sender, System.EventArgs e) {
            string sVariable = application.SelectVariable(variable.Text);
            if (sVariable.Length > 0) {
                variable.Text = sVariable;
            }
        }

        /// <summary>
        /// The variable list uses the same selector and the same empty-result rule as the variable
        /// box.
        /// </summary>
        private void OnSelectVariableList(object sender, System.EventArgs e) {
            string sList = application.SelectVariable(variablesList.Text);
            if (sList.Length > 0) {
                variablesList.Text = sList;
            }
        }

        /// <summary>
        /// The mask box also uses the variable selector, so it can hold a variable name as well as
        /// typed text.
        /// </summary>
        private void OnSelectMask(object sender, System.EventArgs e) {
            string sMask = application.SelectVariable(mask.Text);
            if (sMask.Length > 0) {
                mask.Text = sMask;
            }
        }

        /// <summary>
        /// isName only applies when isVariables is checked. Disabling and clearing it otherwise
        /// means the dialog never writes IsName true together with IsVariables false.
        /// </summary>
        private void OnVariablesChanged(object sender, System.EventArgs e) {
            if (isVariables.Checked) {
                isName.Enabled = true;
            }
            else {
                isName.Enabled = false;
                isName.Checked = false;
            }
        }

        /// <summary>
        /// Opens the editor from the tree view's trigger variable directly; none of this goes
        /// through UnLoad.
        /// </summary>
        private void OnEditTreeViewTrigger(object sender, System.EventArgs e) {
            treeView.TriggerVariable.OnEditor();
        }

        /// <summary>
        /// The checks stop at the first failure, show its message and return false. The name is
        /// checked first, then the four layout boxes.
        /// </summary>
        private bool IsValid() {
            // Only the plain space character is tested, so "Tree View" fails and "TreeView1"
            // passes.
            if(name.Text.Length == 0 || name.Text.IndexOf(' ') >= 0) {
                PropertyValidationError(sIllegalName);
                return false;
            }
            // n is only a placeholder for TryParse. "-5" and "120" pass, while "12.5", "" and
            // "1e3" fail.
            int n;
            if(!int.TryParse(xPos.Text, out n) || !int.TryParse(yPos.Text, out n) ||
               !int.TryParse(width.Text, out n) || !int.TryParse(height.Text, out n)) {
                PropertyValidationError(sIllegalLayout);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Shows the message modally, owned by this dialog, with the error (hand) icon and only an
        /// OK button.
        /// </summary>
        private void PropertyValidationError(string s) {
            MessageBox.Show(this, s, sInvalidCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// This runs before the form closes, because the OK button carries DialogResult.OK and is
        /// also the AcceptButton used by Enter. Setting None cancels the close so the user can
        /// correct the input.
        /// </summary>
        private void OnOK(object sender, System.EventArgs e) {
            if(IsValid()) {
                UnLoad();
            }
            else {
                this.DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Apply has no DialogResult, so the dialog stays open. Cancel is relabelled Close because
        /// the changes are already written; it still returns DialogResult.Cancel, and the &amp;
        /// gives it the Alt+C mnemonic.
        /// </summary>
        private void OnApply(object sender, System.EventArgs e) {
            if(IsValid()) {
                UnLoad();
                btnCancel.Text = "&Close";
            }
        }
    }
}
