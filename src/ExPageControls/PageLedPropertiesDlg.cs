/*
 * Edits a PageLed through a modal tabbed form. When the form loads, OnLoad copies the led's
 * properties into the controls, and UnLoad later writes the control values back onto the same led
 * object. OK and Apply both call IsValid first, so nothing is written while the name or any
 * numeric box is rejected. OK then lets the form close, while Apply keeps it open and relabels
 * Cancel. The color and variable buttons open other dialogs and change only this form's controls,
 * but the trigger button acts on the led directly.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using Melvanex.Tools;
using Melvanex.ExControls;
using Melvanex.ExForms;

namespace Melvanex.ExPageControls
{
    public class PageLedPropertiesDlg : Form
    {
        #region Messages

        /// <summary>
        /// Caption and texts for PropertyValidationError. sIllegalName is shown for an empty name
        /// or one with a space, and sIllegalLayout when any of the five numeric boxes fails
        /// int.TryParse.
        /// </summary>
        private const string sInvalidCaption = "Invalid Led Property";
        private const string sIllegalName = "Please provide a Name for the control that does not contain any spaces.";
        private const string sIllegalLayout = "Please provide whole numbers for the X, Y, Width, Height and Delay of the control.";

        #endregion

        #region Member Variables

        /// <summary>
        /// The led passed in by the caller. OnLoad reads from it and UnLoad assigns to it, so OK or
        /// Apply changes that object itself rather than a copy.
        /// </summary>
        private PageLed led;
        /// <summary>
        /// Used only by the two variable selection handlers.
        /// </summary>
        private ExApplication application;
        private Button btnOK;
        private Button btnCancel;
        private TabControl tabControl;
        private TabPage tabGeneral;
        private Button btnApply;
        private TabPage tabLayout;
        private CheckBox isDetail;
        private TabPage tabAppearance;
        private GroupBox anchorGroup;
        private CheckBox anchorTop;
        private CheckBox anchorLeft;
        private CheckBox anchorRight;
        private CheckBox anchorBottom;
        private Button editBackgroundColor;
        private Panel backgroundColorPanel;
        private GroupBox groupBox2;
        private TextBox xPos;
        private Label label15;
        private TextBox yPos;
        private Label label16;
        private TextBox width;
        private Label label17;
        private TextBox height;
        private Label label18;
        private Label label6;
        private TextBox name;
        private Label label11;
        private TextBox description;
        private HelpProvider helpProvider;
        private CheckBox isRefreshable;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnVarSelect;
        private System.Windows.Forms.TextBox variable;
        private System.Windows.Forms.Button btnValueVarSelect;
        private System.Windows.Forms.TextBox pattern;
        private System.Windows.Forms.ComboBox borderStyle;
        private System.Windows.Forms.Label label7;
        private Panel onColorPanel;
        private Button editOnColor;
        private Button editOffColor;
        private Panel offColorPanel;
        private CheckBox solid;
        private CheckBox circular;
        private CheckBox blink;
        private TextBox delay;
        private Label delayLabel;
        private Label label2;
        private TextBox toolTip;
        private Button btnTrigEdit;
        private CheckBox isArray;
        private IContainer components;

        #endregion

        #region Construction

        public PageLedPropertiesDlg(PageLed led, ExApplication application)
        {
            this.led = led;
            this.application = application;
            InitializeComponent();

            // Adds every BorderStyle value as a boxed enum item, so OnLoad can select
            // led.BorderStyle by value and UnLoad can cast SelectedItem back to BorderStyle.
            foreach (BorderStyle b in Enum.GetValues(typeof(BorderStyle)))
                borderStyle.Items.Add(b);
        }

        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Wired to the form's Load event, so the led is read when the dialog is shown, not when it
        /// is constructed.
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            // Set the current values into the dialog controls
            name.Text = led.Name;
            description.Text = led.Description;
            toolTip.Text = led.ToolTip;
            isDetail.Checked = led.IsDetail;

            // Display the X, Y, Width and Height of the existing Led
            xPos.Text = led.Location.X.ToString();
            yPos.Text = led.Location.Y.ToString();
            width.Text = led.Size.Width.ToString();
            height.Text = led.Size.Height.ToString();

            // Colors are kept on the led as names and turned into Color values here; UnLoad stores
            // Color.Name, which gives a known color's name or, for other colors, its ARGB value as
            // hex text.
            this.onColorPanel.BackColor = PageControl.ColorFromName(led.OnColor);
            this.offColorPanel.BackColor = PageControl.ColorFromName(led.OffColor);
            this.backgroundColorPanel.BackColor = PageControl.ColorFromName(led.BackColor);

            // Each box is checked when its flag is set in the led's Anchor, e.g. Top|Left checks
            // Top and Left and leaves Right and Bottom clear.
            this.anchorTop.Checked = (led.Anchor & AnchorStyles.Top) != 0;
            this.anchorLeft.Checked = (led.Anchor & AnchorStyles.Left) != 0;
            this.anchorRight.Checked = (led.Anchor & AnchorStyles.Right) != 0;
            this.anchorBottom.Checked = (led.Anchor & AnchorStyles.Bottom) != 0;

            this.variable.Text = led.VariableName;
            this.pattern.Text = led.Pattern;
            this.isRefreshable.Checked = led.IsRefreshable;
            this.borderStyle.SelectedItem = led.BorderStyle;
            // If led.Blink is true, this changes the box from its unchecked designer state and
            // raises CheckedChanged, so OnBlinkCheckChanged enables the delay box; if false, the
            // box stays disabled.
            this.blink.Checked = led.Blink;
            this.solid.Checked = led.Solid;
            this.circular.Checked = led.Circular;
            // Delay is filled even when the box is disabled, so IsValid's parse of it can still
            // pass.
            this.delay.Text = led.Delay.ToString();
            this.isArray.Checked = led.ArrayVariable;
        }

        private void UnLoad()
        {
            // Set everything in the led to the current values in the dialog
            led.Name = name.Text;
            led.Description = description.Text;
            led.ToolTip = toolTip.Text;
            led.IsDetail = isDetail.Checked;
            // xPos, yPos, width, height and delay hold integer text; IsValid has checked them.
            led.Location = new Point(Convert.ToInt32(xPos.Text),
                            Convert.ToInt32(yPos.Text));
            led.Size = new Size(Convert.ToInt32(width.Text),
                Convert.ToInt32(height.Text));
            led.OnColor = this.onColorPanel.BackColor.Name;
            led.OffColor = this.offColorPanel.BackColor.Name;
            led.BackColor = this.backgroundColorPanel.BackColor.Name;

            // Rebuilds the flags from None so a side the user cleared is removed, e.g. only Left
            // and Bottom checked gives Left|Bottom.
            AnchorStyles anchor = AnchorStyles.None;
            if (anchorTop.Checked) anchor |= AnchorStyles.Top;
            if (anchorLeft.Checked) anchor |= AnchorStyles.Left;
            if (anchorRight.Checked) anchor |= AnchorStyles.Right;
            if (anchorBottom.Checked) anchor |= AnchorStyles.Bottom;
            led.Anchor = anchor;

            led.VariableName = this.variable.Text;
            led.Pattern = this.pattern.Text;
            led.IsRefreshable = this.isRefreshable.Checked;
            led.BorderStyle = (BorderStyle) borderStyle.SelectedItem;
            led.Blink = this.blink.Checked;
            led.Solid = this.solid.Checked;
            led.Circular = this.circular.Checked;
            // Delay is saved whether or not blink is checked.
            led.Delay = Convert.ToInt32(this.delay.Text);
            led.ArrayVariable = this.isArray.Checked;
        }

        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageLedPropertiesDlg));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabGeneral = new System.Windows.Forms.TabPage();
            this.isArray = new System.Windows.Forms.CheckBox();
            this.btnTrigEdit = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.TextBox();
            this.isRefreshable = new System.Windows.Forms.CheckBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.name = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.description = new System.Windows.Forms.TextBox();
            this.isDetail = new System.Windows.Forms.CheckBox();
            this.btnVarSelect = new System.Windows.Forms.Button();
            this.variable = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnValueVarSelect = new System.Windows.Forms.Button();
            this.pattern = new System.Windows.Forms.TextBox();
            this.tabAppearance = new System.Windows.Forms.TabPage();
            this.delayLabel = new System.Windows.Forms.Label();
            this.delay = new System.Windows.Forms.TextBox();
            this.blink = new System.Windows.Forms.CheckBox();
            this.solid = new System.Windows.Forms.CheckBox();
            this.circular = new System.Windows.Forms.CheckBox();
            this.borderStyle = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.onColorPanel = new System.Windows.Forms.Panel();
            this.editOnColor = new System.Windows.Forms.Button();
            this.editBackgroundColor = new System.Windows.Forms.Button();
            this.backgroundColorPanel = new System.Windows.Forms.Panel();
            this.editOffColor = new System.Windows.Forms.Button();
            this.offColorPanel = new System.Windows.Forms.Panel();
            this.tabLayout = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.xPos = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.yPos = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.width = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.height = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.anchorGroup = new System.Windows.Forms.GroupBox();
            this.anchorTop = new System.Windows.Forms.CheckBox();
            this.anchorLeft = new System.Windows.Forms.CheckBox();
            this.anchorRight = new System.Windows.Forms.CheckBox();
            this.anchorBottom = new System.Windows.Forms.CheckBox();
            this.btnApply = new System.Windows.Forms.Button();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.tabControl.SuspendLayout();
            this.tabGeneral.SuspendLayout();
            this.tabAppearance.SuspendLayout();
            this.tabLayout.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.anchorGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.helpProvider.SetHelpString(this.btnOK, "Updates the control with any property changes made and closes the dialog.");
            this.btnOK.Location = new System.Drawing.Point(472, 280);
            this.btnOK.Name = "btnOK";
            this.helpProvider.SetShowHelp(this.btnOK, true);
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.OnOK);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.helpProvider.SetHelpString(this.btnCancel, "Closes the dialog without making any changes to the control\'s properties.");
            this.btnCancel.Location = new System.Drawing.Point(472, 312);
            this.btnCancel.Name = "btnCancel";
            this.helpProvider.SetShowHelp(this.btnCancel, true);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.Controls.Add(this.tabGeneral);
            this.tabControl.Controls.Add(this.tabAppearance);
            this.tabControl.Controls.Add(this.tabLayout);
            this.tabControl.Location = new System.Drawing.Point(8, 8);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(456, 328);
            this.tabControl.TabIndex = 3;
            // 
            // tabGeneral
            // 
            this.tabGeneral.Controls.Add(this.isArray);
            this.tabGeneral.Controls.Add(this.btnTrigEdit);
            this.tabGeneral.Controls.Add(this.label2);
            this.tabGeneral.Controls.Add(this.toolTip);
            this.tabGeneral.Controls.Add(this.isRefreshable);
            this.tabGeneral.Controls.Add(this.label12);
            this.tabGeneral.Controls.Add(this.label6);
            this.tabGeneral.Controls.Add(this.name);
            this.tabGeneral.Controls.Add(this.label11);
            this.tabGeneral.Controls.Add(this.description);
            this.tabGeneral.Controls.Add(this.isDetail);
            this.tabGeneral.Controls.Add(this.btnVarSelect);
            this.tabGeneral.Controls.Add(this.variable);
            this.tabGeneral.Controls.Add(this.label1);
            this.tabGeneral.Controls.Add(this.btnValueVarSelect);
            this.tabGeneral.Controls.Add(this.pattern);
            this.tabGeneral.Location = new System.Drawing.Point(4, 22);
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.Size = new System.Drawing.Size(448, 302);
            this.tabGeneral.TabIndex = 0;
            this.tabGeneral.Text = "General";
            // 
            // btnTrigEdit
            // 
            this.btnTrigEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.helpProvider.SetHelpString(this.btnTrigEdit, "Edit list of variables to monitor and actions to take when specified patterns mat" +
                    "ch.");
            this.btnTrigEdit.Location = new System.Drawing.Point(336, 253);
            this.btnTrigEdit.Name = "btnTrigEdit";
            this.helpProvider.SetShowHelp(this.btnTrigEdit, true);
            this.btnTrigEdit.Size = new System.Drawing.Size(104, 20);
            this.btnTrigEdit.TabIndex = 37;
            this.btnTrigEdit.Text = "Edit Triggers";
            this.btnTrigEdit.Click += new System.EventHandler(this.OnEditLedTrigger);
            // 
            // label2
            // 
            this.helpProvider.SetHelpString(this.label2, "");
            this.label2.Location = new System.Drawing.Point(8, 112);
            this.label2.Name = "label2";
            this.helpProvider.SetShowHelp(this.label2, true);
            this.label2.Size = new System.Drawing.Size(176, 16);
            this.label2.TabIndex = 35;
            this.label2.Text = "ToolTip";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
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
            this.toolTip.Size = new System.Drawing.Size(432, 20);
            this.toolTip.TabIndex = 36;
            // 
            // isRefreshable
            // 
            this.isRefreshable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.helpProvider.SetHelpString(this.isRefreshable, "If checked, the Variable that the LED is monitoring will be monitored at the slow" +
                    " background rate when there is an active connection.");
            this.isRefreshable.Location = new System.Drawing.Point(8, 250);
            this.isRefreshable.Name = "isRefreshable";
            this.helpProvider.SetShowHelp(this.isRefreshable, true);
            this.isRefreshable.Size = new System.Drawing.Size(184, 16);
            this.isRefreshable.TabIndex = 34;
            this.isRefreshable.Text = "Monitor Variable";
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(8, 200);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(168, 16);
            this.label12.TabIndex = 31;
            this.label12.Text = "Pattern to monitor";
            this.label12.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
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
            // name
            // 
            this.name.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.name.BackColor = System.Drawing.SystemColors.Control;
            this.name.ForeColor = System.Drawing.SystemColors.Highlight;
            this.helpProvider.SetHelpString(this.name, "The internal name for the control is used to identify the control in Page XML file" +
                    ". A non-empty name must be provided that contains no spaces.");
            this.name.Location = new System.Drawing.Point(8, 24);
            this.name.Name = "name";
            this.helpProvider.SetShowHelp(this.name, true);
            this.name.Size = new System.Drawing.Size(432, 20);
            this.name.TabIndex = 27;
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
            this.description.Size = new System.Drawing.Size(432, 40);
            this.description.TabIndex = 26;
            // 
            // isDetail
            // 
            this.isDetail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.helpProvider.SetHelpString(this.isDetail, "If checked, the control will normally not be visible on the Page. The Page must b" +
                    "e put in \'Show Details\' mode to view hidden controls.");
            this.isDetail.Location = new System.Drawing.Point(8, 266);
            this.isDetail.Name = "isDetail";
            this.helpProvider.SetShowHelp(this.isDetail, true);
            this.isDetail.Size = new System.Drawing.Size(184, 16);
            this.isDetail.TabIndex = 3;
            this.isDetail.Text = "Detail (normally hidden)";
            // 
            // btnVarSelect
            // 
            this.btnVarSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.helpProvider.SetHelpString(this.btnVarSelect, "Shows the Variable Selection dialog to select the variable who\'s DisplayName stri" +
                    "ng will be shown in the Label.");
            this.btnVarSelect.Location = new System.Drawing.Point(336, 176);
            this.btnVarSelect.Name = "btnVarSelect";
            this.helpProvider.SetShowHelp(this.btnVarSelect, true);
            this.btnVarSelect.Size = new System.Drawing.Size(104, 20);
            this.btnVarSelect.TabIndex = 29;
            this.btnVarSelect.Text = "Select...";
            this.btnVarSelect.Click += new System.EventHandler(this.OnSelectVariableClick);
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
            this.variable.Size = new System.Drawing.Size(320, 20);
            this.variable.TabIndex = 28;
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
            // btnValueVarSelect
            // 
            this.btnValueVarSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.helpProvider.SetHelpString(this.btnValueVarSelect, "Shows the Variable Selection dialog to select the variable who\'s DisplayName stri" +
                    "ng will be shown in the Label.");
            this.btnValueVarSelect.Location = new System.Drawing.Point(336, 216);
            this.btnValueVarSelect.Name = "btnValueVarSelect";
            this.helpProvider.SetShowHelp(this.btnValueVarSelect, true);
            this.btnValueVarSelect.Size = new System.Drawing.Size(104, 20);
            this.btnValueVarSelect.TabIndex = 29;
            this.btnValueVarSelect.Text = "Variable Value...";
            this.btnValueVarSelect.Click += new System.EventHandler(this.OnSelectPatternVariableClick);
            // 
            // pattern
            // 
            this.pattern.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.helpProvider.SetHelpString(this.pattern, "The value specifying the bit pattern in the variable being monitored that will ma" +
                    "ke the LED active.");
            this.pattern.Location = new System.Drawing.Point(8, 216);
            this.pattern.Name = "pattern";
            this.helpProvider.SetShowHelp(this.pattern, true);
            this.pattern.Size = new System.Drawing.Size(320, 20);
            this.pattern.TabIndex = 28;
            // 
            // tabAppearance
            // 
            this.tabAppearance.Controls.Add(this.delayLabel);
            this.tabAppearance.Controls.Add(this.delay);
            this.tabAppearance.Controls.Add(this.blink);
            this.tabAppearance.Controls.Add(this.solid);
            this.tabAppearance.Controls.Add(this.circular);
            this.tabAppearance.Controls.Add(this.borderStyle);
            this.tabAppearance.Controls.Add(this.label7);
            this.tabAppearance.Controls.Add(this.onColorPanel);
            this.tabAppearance.Controls.Add(this.editOnColor);
            this.tabAppearance.Controls.Add(this.editBackgroundColor);
            this.tabAppearance.Controls.Add(this.backgroundColorPanel);
            this.tabAppearance.Controls.Add(this.editOffColor);
            this.tabAppearance.Controls.Add(this.offColorPanel);
            this.tabAppearance.Location = new System.Drawing.Point(4, 22);
            this.tabAppearance.Name = "tabAppearance";
            this.tabAppearance.Size = new System.Drawing.Size(448, 302);
            this.tabAppearance.TabIndex = 2;
            this.tabAppearance.Text = "Appearance";
            // 
            // delayLabel
            // 
            this.delayLabel.Enabled = false;
            this.delayLabel.Location = new System.Drawing.Point(208, 240);
            this.delayLabel.Name = "delayLabel";
            this.delayLabel.Size = new System.Drawing.Size(64, 24);
            this.delayLabel.TabIndex = 33;
            this.delayLabel.Text = "[ms]";
            this.delayLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // delay
            // 
            this.delay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.delay.Enabled = false;
            this.delay.Location = new System.Drawing.Point(136, 240);
            this.delay.Name = "delay";
            this.delay.Size = new System.Drawing.Size(64, 20);
            this.delay.TabIndex = 32;
            // 
            // blink
            // 
            this.blink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.helpProvider.SetHelpString(this.blink, "If checked, the LED will blink when active.");
            this.blink.Location = new System.Drawing.Point(8, 240);
            this.blink.Name = "blink";
            this.helpProvider.SetShowHelp(this.blink, true);
            this.blink.Size = new System.Drawing.Size(128, 16);
            this.blink.TabIndex = 31;
            this.blink.Text = "Blink when active";
            this.blink.CheckedChanged += new System.EventHandler(this.OnBlinkCheckChanged);
            // 
            // solid
            // 
            this.solid.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.solid.Location = new System.Drawing.Point(8, 256);
            this.solid.Name = "solid";
            this.solid.Size = new System.Drawing.Size(128, 16);
            this.solid.TabIndex = 25;
            this.solid.Text = "Solid color";
            // 
            // circular
            // 
            this.circular.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.circular.Location = new System.Drawing.Point(8, 272);
            this.circular.Name = "circular";
            this.circular.Size = new System.Drawing.Size(128, 16);
            this.circular.TabIndex = 24;
            this.circular.Text = "Circular";
            // 
            // borderStyle
            // 
            this.borderStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.borderStyle.Location = new System.Drawing.Point(8, 24);
            this.borderStyle.Name = "borderStyle";
            this.borderStyle.Size = new System.Drawing.Size(136, 21);
            this.borderStyle.TabIndex = 23;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(8, 8);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(80, 16);
            this.label7.TabIndex = 22;
            this.label7.Text = "Border Style";
            this.label7.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // onColorPanel
            // 
            this.onColorPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.helpProvider.SetHelpString(this.onColorPanel, "Shows the color of the text for the control.");
            this.onColorPanel.Location = new System.Drawing.Point(120, 64);
            this.onColorPanel.Name = "onColorPanel";
            this.helpProvider.SetShowHelp(this.onColorPanel, true);
            this.onColorPanel.Size = new System.Drawing.Size(24, 24);
            this.onColorPanel.TabIndex = 12;
            // 
            // editOnColor
            // 
            this.helpProvider.SetHelpString(this.editOnColor, "Selects the active LED color.");
            this.editOnColor.Location = new System.Drawing.Point(8, 64);
            this.editOnColor.Name = "editOnColor";
            this.helpProvider.SetShowHelp(this.editOnColor, true);
            this.editOnColor.Size = new System.Drawing.Size(100, 24);
            this.editOnColor.TabIndex = 5;
            this.editOnColor.Text = "On Color...";
            this.editOnColor.Click += new System.EventHandler(this.OnEditOnColor);
            // 
            // editBackgroundColor
            // 
            this.helpProvider.SetHelpString(this.editBackgroundColor, "Selects the color used to fill the control\'s background.");
            this.editBackgroundColor.Location = new System.Drawing.Point(8, 128);
            this.editBackgroundColor.Name = "editBackgroundColor";
            this.helpProvider.SetShowHelp(this.editBackgroundColor, true);
            this.editBackgroundColor.Size = new System.Drawing.Size(100, 24);
            this.editBackgroundColor.TabIndex = 5;
            this.editBackgroundColor.Text = "Background...";
            this.editBackgroundColor.Click += new System.EventHandler(this.OnEditBackgroundColor);
            // 
            // backgroundColorPanel
            // 
            this.backgroundColorPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.helpProvider.SetHelpString(this.backgroundColorPanel, "Shows the color of the currently selected background.");
            this.backgroundColorPanel.Location = new System.Drawing.Point(120, 128);
            this.backgroundColorPanel.Name = "backgroundColorPanel";
            this.helpProvider.SetShowHelp(this.backgroundColorPanel, true);
            this.backgroundColorPanel.Size = new System.Drawing.Size(24, 24);
            this.backgroundColorPanel.TabIndex = 12;
            // 
            // editOffColor
            // 
            this.helpProvider.SetHelpString(this.editOffColor, "Selects the active LED color.");
            this.editOffColor.Location = new System.Drawing.Point(8, 96);
            this.editOffColor.Name = "editOffColor";
            this.helpProvider.SetShowHelp(this.editOffColor, true);
            this.editOffColor.Size = new System.Drawing.Size(100, 24);
            this.editOffColor.TabIndex = 5;
            this.editOffColor.Text = "Off Color...";
            this.editOffColor.Click += new System.EventHandler(this.OnEditOffColor);
            // 
            // offColorPanel
            // 
            this.offColorPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.helpProvider.SetHelpString(this.offColorPanel, "Shows the color of the text for the control.");
            this.offColorPanel.Location = new System.Drawing.Point(120, 96);
            this.offColorPanel.Name = "offColorPanel";
            this.helpProvider.SetShowHelp(this.offColorPanel, true);
            this.offColorPanel.Size = new System.Drawing.Size(24, 24);
            this.offColorPanel.TabIndex = 12;
            // 
            // tabLayout
            // 
            this.tabLayout.Controls.Add(this.groupBox2);
            this.tabLayout.Controls.Add(this.anchorGroup);
            this.tabLayout.Location = new System.Drawing.Point(4, 22);
            this.tabLayout.Name = "tabLayout";
            this.tabLayout.Size = new System.Drawing.Size(448, 302);
            this.tabLayout.TabIndex = 1;
            this.tabLayout.Text = "Layout";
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
            // xPos
            // 
            this.helpProvider.SetHelpString(this.xPos, "Sets the X (horizontal) location of the upper-left corner of the control.");
            this.xPos.Location = new System.Drawing.Point(72, 24);
            this.xPos.Name = "xPos";
            this.helpProvider.SetShowHelp(this.xPos, true);
            this.xPos.Size = new System.Drawing.Size(48, 20);
            this.xPos.TabIndex = 1;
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
            // yPos
            // 
            this.helpProvider.SetHelpString(this.yPos, "Sets the Y (vertical) location of the upper-left corner of the control.");
            this.yPos.Location = new System.Drawing.Point(72, 48);
            this.yPos.Name = "yPos";
            this.helpProvider.SetShowHelp(this.yPos, true);
            this.yPos.Size = new System.Drawing.Size(48, 20);
            this.yPos.TabIndex = 1;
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
            // width
            // 
            this.helpProvider.SetHelpString(this.width, "Sets the horizontal size of the control.");
            this.width.Location = new System.Drawing.Point(72, 72);
            this.width.Name = "width";
            this.helpProvider.SetShowHelp(this.width, true);
            this.width.Size = new System.Drawing.Size(48, 20);
            this.width.TabIndex = 1;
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
            // height
            // 
            this.helpProvider.SetHelpString(this.height, "Sets the vertical size of the control.");
            this.height.Location = new System.Drawing.Point(72, 96);
            this.height.Name = "height";
            this.helpProvider.SetShowHelp(this.height, true);
            this.height.Size = new System.Drawing.Size(48, 20);
            this.height.TabIndex = 1;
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
            // anchorTop
            // 
            this.helpProvider.SetHelpString(this.anchorTop, "Fixes the top of the control to its current position relative to the top of the Pa" +
                    "ge.");
            this.anchorTop.Location = new System.Drawing.Point(24, 24);
            this.anchorTop.Name = "anchorTop";
            this.helpProvider.SetShowHelp(this.anchorTop, true);
            this.anchorTop.Size = new System.Drawing.Size(96, 16);
            this.anchorTop.TabIndex = 0;
            this.anchorTop.Text = "Top";
            // 
            // anchorLeft
            // 
            this.helpProvider.SetHelpString(this.anchorLeft, "Fixes the left edge of the control to its current position relative to the left s" +
                    "ide of the Page.");
            this.anchorLeft.Location = new System.Drawing.Point(24, 48);
            this.anchorLeft.Name = "anchorLeft";
            this.helpProvider.SetShowHelp(this.anchorLeft, true);
            this.anchorLeft.Size = new System.Drawing.Size(96, 16);
            this.anchorLeft.TabIndex = 0;
            this.anchorLeft.Text = "Left";
            // 
            // anchorRight
            // 
            this.helpProvider.SetHelpString(this.anchorRight, resources.GetString("anchorRight.HelpString"));
            this.anchorRight.Location = new System.Drawing.Point(24, 72);
            this.anchorRight.Name = "anchorRight";
            this.helpProvider.SetShowHelp(this.anchorRight, true);
            this.anchorRight.Size = new System.Drawing.Size(96, 16);
            this.anchorRight.TabIndex = 0;
            this.anchorRight.Text = "Right";
            // 
            // anchorBottom
            // 
            this.helpProvider.SetHelpString(this.anchorBottom, resources.GetString("anchorBottom.HelpString"));
            this.anchorBottom.Location = new System.Drawing.Point(24, 96);
            this.anchorBottom.Name = "anchorBottom";
            this.helpProvider.SetShowHelp(this.anchorBottom, true);
            this.anchorBottom.Size = new System.Drawing.Size(96, 16);
            this.anchorBottom.TabIndex = 0;
            this.anchorBottom.Text = "Bottom";
            // 
            // btnApply
            // 
            this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.helpProvider.SetHelpString(this.btnApply, "Updates the control with any properties that have been changed without closing th" +
                    "e dialog.");
            this.btnApply.Location = new System.Drawing.Point(472, 28);
            this.btnApply.Name = "btnApply";
            this.helpProvider.SetShowHelp(this.btnApply, true);
            this.btnApply.Size = new System.Drawing.Size(75, 23);
            this.btnApply.TabIndex = 0;
            this.btnApply.Text = "Apply";
            this.btnApply.Click += new System.EventHandler(this.OnApply);
            // 
            // isArray
            // 
            this.isArray.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.helpProvider.SetHelpString(this.isArray, "If checked, the pattern variable will have the array index for the high word.");
            this.isArray.Location = new System.Drawing.Point(8, 282);
            this.isArray.Name = "isArray";
            this.helpProvider.SetShowHelp(this.isArray, true);
            this.isArray.Size = new System.Drawing.Size(184, 16);
            this.isArray.TabIndex = 38;
            this.isArray.Text = "Array Variable";
            // 
            // PageLedPropertiesDlg
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(554, 343);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnApply);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PageLedPropertiesDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LED Properties";
            this.Load += new System.EventHandler(this.OnLoad);
            this.tabControl.ResumeLayout(false);
            this.tabGeneral.ResumeLayout(false);
            this.tabGeneral.PerformLayout();
            this.tabAppearance.ResumeLayout(false);
            this.tabAppearance.PerformLayout();
            this.tabLayout.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.anchorGroup.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Delay only applies to blinking, so the box and its unit label follow the blink check;
        /// the designer starts both disabled.
        /// </summary>
        private void OnBlinkCheckChanged(object sender, System.EventArgs e)
        {
            delay.Enabled = blink.Checked;
            delayLabel.Enabled = blink.Checked;
        }

        /// <summary>
        /// The color dialog starts from the panel's current color. On OK only the panel changes,
        /// and the led takes the color when UnLoad runs.
        /// </summary>
        private void OnEditOnColor(object sender, EventArgs e)
        {
            PageControlColorDlg dlg = new PageControlColorDlg(onColorPanel.BackColor);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                onColorPanel.BackColor = dlg.Color;
            }
        }

        private void OnEditOffColor(object sender, EventArgs e)
        {
            PageControlColorDlg dlg = new PageControlColorDlg(offColorPanel.BackColor);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                offColorPanel.BackColor = dlg.Color;
            }
        }

        private void OnEditBackgroundColor(object sender, EventArgs e)
        {
            PageControlColorDlg dlg = new PageControlColorDlg(backgroundColorPanel.BackColor);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                backgroundColorPanel.BackColor = dlg.Color;
            }
        }

        /// <summary>
        /// SelectVariable receives the current text as its starting choice, and an empty result
        /// leaves the box unchanged.
        /// </summary>
        private void OnSelectVariableClick(object sender, EventArgs e)
        {
            string name = application.SelectVariable(this.variable.Text);
            if (name.Length > 0)
            {
                 variable.Text = name;
            }
        }
    
        /// <summary>
        /// Same as OnSelectVariableClick but fills the pattern box, so the pattern can be a
        /// selected variable name as well as typed text.
        /// </summary>
        private void OnSelectPatternVariableClick(object sender, EventArgs e)
        {
            string name = application.SelectVariable(this.pattern.Text);
            if (name.Length > 0)
            {
                pattern.Text = name;
            }
        }

        /// <summary>
        /// Hands editing to the led's trigger object at once, outside the IsValid and UnLoad path.
        /// </summary>
        private void OnEditLedTrigger(object sender, EventArgs e)
        {
            led.TriggerVariable.OnEditor();
        }

        /// <summary>
        /// Checks the name first, then the numeric boxes, and reports only the first failure. The
        /// parsed value n is discarded, and only parse success matters. For example, the name "Led
        /// 1" fails on its space, and a width of "12.5" fails the parse.
        /// </summary>
        private bool IsValid()
        {
            // Verify that a Name was supplied
            if (name.Text.Length==0 || name.Text.IndexOf(' ') >= 0)
            {
                PropertyValidationError(sIllegalName);
                return false;
            }
            int n;
            if (!int.TryParse(xPos.Text, out n) || !int.TryParse(yPos.Text, out n) ||
                !int.TryParse(width.Text, out n) || !int.TryParse(height.Text, out n) ||
                !int.TryParse(delay.Text, out n))
            {
                PropertyValidationError(sIllegalLayout);
                return false;
            }
            return true;
        }

        private void PropertyValidationError(string s)
        {
            MessageBox.Show(this, s, sInvalidCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Runs before the form closes through btnOK's DialogResult, and writes to the led only
        /// when IsValid passes.
        /// </summary>
        private void OnOK(object sender, EventArgs e)
        {
            if (IsValid())
            {
                UnLoad();
            }
            else
            {
                // btnOK's DialogResult is OK, so the form would close after this handler returns.
                // Resetting to None keeps it open so the user can correct the input.
                DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Writes the values without closing the form. Once they are on the led, Cancel would leave
        /// them in place, so the button is relabelled Close. Invalid input leaves both the led and
        /// the label as they were.
        /// </summary>
        private void OnApply(object sender, EventArgs e)
        {
            if (IsValid())
            {
                UnLoad();
                btnCancel.Text = "&Close";
            }
        }
    }
}
