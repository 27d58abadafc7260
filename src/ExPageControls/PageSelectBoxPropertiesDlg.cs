/*
 * A modal property editor for a PageSelectBox. OnLoad copies the select box's properties into the
 * fields on the General, Appearance and Layout tabs, and the user edits them, with pickers for
 * font, colors and variables. OK or Apply runs IsValid first, and only then does UnLoad write
 * every field back. Colors are stored on the select box as names: ColorFromName turns them into
 * swatch colors on load, and Color.Name turns them back on save. A failed OK keeps the dialog
 * open, while Apply writes the changes without closing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace Melvanex.ExPageControls
{
	/// <summary>
	/// Summary description for PageSelectBoxPropertiesDlg.
	/// </summary>
	public class PageSelectBoxPropertiesDlg : System.Windows.Forms.Form
	{
		/// <summary>
		/// Caption and messages shown by PropertyValidationError when IsValid rejects the input.
		/// </summary>
		const string sInvalidCaption = "Invalid SelectBox Property";
		const string sIllegalName = "Please provide a Name for the control that does not contain any spaces.";
		const string sIllegalNumber = "Please provide whole numbers for the position, size and Max Count fields.";

		/// <summary>
		/// The control being edited. OnLoad reads it and UnLoad writes it, so the dialog's fields
		/// hold pending edits until OK or Apply succeeds.
		/// </summary>
		PageSelectBox selectBox;

		/// <summary>
		/// Supplies SelectVariable, which all four variable "Select..." buttons use.
		/// </summary>
		Melvanex.ExForms.ExApplication application;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabGeneral;
		private System.Windows.Forms.Button btnApply;
		private System.Windows.Forms.TabPage tabLayout;
		private System.Windows.Forms.CheckBox isDetail;
		private System.Windows.Forms.TabPage tabAppearance;
		private System.Windows.Forms.GroupBox anchorGroup;
		private System.Windows.Forms.CheckBox anchorTop;
		private System.Windows.Forms.CheckBox anchorLeft;
		private System.Windows.Forms.CheckBox anchorRight;
		private System.Windows.Forms.CheckBox anchorBottom;
		private System.Windows.Forms.Button editBackgroundColor;
		private System.Windows.Forms.Panel backgroundColorPanel;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.TextBox xPos;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.TextBox yPos;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.TextBox width;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.TextBox height;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox name;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox description;
		private System.Windows.Forms.HelpProvider helpProvider;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnVarSelect;
		private System.Windows.Forms.TextBox variable;
		private System.Windows.Forms.Panel textColorPanel;
		private System.Windows.Forms.Button editTextColor;
		private System.Windows.Forms.Button editModifiedColor;
		private System.Windows.Forms.Panel modifiedColorPanel;
		private System.Windows.Forms.Label fontLabel;
		private System.Windows.Forms.Button editFont;
		private System.Windows.Forms.Button btnListSelect;
		private System.Windows.Forms.TextBox variablesList;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button btnMaskVarSelect;
		private System.Windows.Forms.TextBox mask;
		private System.Windows.Forms.CheckBox isAutoUpdate;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox toolTip;
		private System.Windows.Forms.ComboBox dropDownStyle;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button btnTrigEdit;
		private System.Windows.Forms.CheckBox isVariables;
		private System.Windows.Forms.CheckBox isName;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox flatStyle;
		private System.Windows.Forms.Button btnBackGround;
		private System.Windows.Forms.Button btnTextColor;
		private System.Windows.Forms.CheckBox isRestricted;
		private System.Windows.Forms.CheckBox designName;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox maxCount;
		private System.Windows.Forms.Button btnVar2Select;
		private System.Windows.Forms.TextBox variable2;
		private System.Windows.Forms.Label label9;
		private System.ComponentModel.Container components;

		public PageSelectBoxPropertiesDlg(PageSelectBox selectBox, Melvanex.ExForms.ExApplication application)
		{
			this.selectBox = selectBox;
			this.application = application;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The items are boxed enum values, so assigning SelectedItem in OnLoad matches by
			// value and UnLoad can cast SelectedItem straight back to the enum type.
			dropDownStyle.Items.Add(ComboBoxStyle.DropDownList);
			dropDownStyle.Items.Add(ComboBoxStyle.DropDown);

			flatStyle.Items.Add(FlatStyle.Flat);
			flatStyle.Items.Add(FlatStyle.Popup);
			flatStyle.Items.Add(FlatStyle.Standard);
			flatStyle.Items.Add(FlatStyle.System);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		void OnLoad(object sender, System.EventArgs e)
		{
			name.Text = selectBox.Name;
			description.Text = selectBox.Description;
			toolTip.Text = selectBox.ToolTip;
			isDetail.Checked = selectBox.IsDetail;
			
			// Position and size are shown as plain integer text so that IsValid's int.TryParse
			// accepts them unchanged on the way back.
			xPos.Text = selectBox.Location.X.ToString();
			yPos.Text = selectBox.Location.Y.ToString();
			width.Text = selectBox.Size.Width.ToString();
			height.Text = selectBox.Size.Height.ToString();

			dropDownStyle.SelectedItem = selectBox.DropDownStyle;
			flatStyle.SelectedItem = selectBox.FlatStyle;
			fontLabel.Font = selectBox.Font;
			// The select box keeps its colors as names; each swatch panel's BackColor holds the
			// pending color until UnLoad stores its Name.
			textColorPanel.BackColor = Melvanex.ExPageControls.PageControl.ColorFromName(selectBox.ForeColor);
			modifiedColorPanel.BackColor = Melvanex.ExPageControls.PageControl.ColorFromName(selectBox.ModifiedColor);
			backgroundColorPanel.BackColor = Melvanex.ExPageControls.PageControl.ColorFromName(selectBox.BackColor);

			// Each checkbox shows one flag of the Anchor bit set; for example, Top|Left checks
			// only anchorTop and anchorLeft.
			anchorTop.Checked = (selectBox.Anchor & AnchorStyles.Top) != 0;
			anchorLeft.Checked = (selectBox.Anchor & AnchorStyles.Left) != 0;
			anchorRight.Checked = (selectBox.Anchor & AnchorStyles.Right) != 0;
			anchorBottom.Checked = (selectBox.Anchor & AnchorStyles.Bottom) != 0;
			
			variable.Text = selectBox.VariableName;
			variable2.Text = selectBox.Variable2Name;
			variablesList.Text = selectBox.VariablesList;
			mask.Text = selectBox.Mask;
			isAutoUpdate.Checked = selectBox.IsAutoUpdate;
			isVariables.Checked = selectBox.IsVariables;
			isName.Checked = selectBox.IsName;
			isRestricted.Checked = selectBox.IsRestricted;
			// The checkbox is the inverse of DisplayName: checked means design names are shown.
			designName.Checked = !selectBox.DisplayName;
			maxCount.Text = selectBox.MaxCount.ToString();
		}

		void UnLoad()
		{
			// Every property is written back, changed or not; callers run this only after IsValid
			// has returned true.
			selectBox.Name = name.Text;
			selectBox.Description = description.Text;
			selectBox.ToolTip = toolTip.Text;
			selectBox.IsDetail = isDetail.Checked;
			
			// Position, size and MaxCount go through Convert.ToInt32. IsValid has already checked
			// that each box holds integer text.
			selectBox.Location = new System.Drawing.Point(Convert.ToInt32(xPos.Text), Convert.ToInt32(yPos.Text));
			selectBox.Size = new System.Drawing.Size(Convert.ToInt32(width.Text), Convert.ToInt32(height.Text));
			
			selectBox.DropDownStyle = (ComboBoxStyle)dropDownStyle.SelectedItem;
			selectBox.FlatStyle = (FlatStyle)flatStyle.SelectedItem;
			selectBox.Font = fontLabel.Font;
			// The panel color's Name is what ColorFromName reads back in OnLoad, so stored colors
			// round-trip through these names.
			selectBox.ForeColor = textColorPanel.BackColor.Name;
			selectBox.ModifiedColor = modifiedColorPanel.BackColor.Name;
			selectBox.BackColor = backgroundColorPanel.BackColor.Name;
			// The anchor starts from None so that unticked boxes clear their flags; with all four
			// unticked, Anchor becomes None.
			AnchorStyles anchor = AnchorStyles.None;
			if (anchorTop.Checked)
				anchor |= AnchorStyles.Top;
			if (anchorLeft.Checked)
				anchor |= AnchorStyles.Left;
			if (anchorRight.Checked)
				anchor |= AnchorStyles.Right;
			if (anchorBottom.Checked)
				anchor |= AnchorStyles.Bottom;
			selectBox.Anchor = anchor;

			selectBox.VariableName = variable.Text;
			selectBox.Variable2Name = variable2.Text;
			selectBox.VariablesList = variablesList.Text;
			selectBox.Mask = mask.Text;
			selectBox.IsAutoUpdate = isAutoUpdate.Checked;
			selectBox.IsVariables = isVariables.Checked;
			selectBox.IsName = isName.Checked;
			selectBox.IsRestricted = isRestricted.Checked;
			// Restores the inversion made in OnLoad.
			selectBox.DisplayName = !designName.Checked;
			// IsValid has also checked that MaxCount holds integer text.
			selectBox.MaxCount = Convert.ToInt32(maxCount.Text);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageSelectBoxPropertiesDlg));
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabGeneral = new System.Windows.Forms.TabPage();
			this.designName = new System.Windows.Forms.CheckBox();
			this.isRestricted = new System.Windows.Forms.CheckBox();
			this.isName = new System.Windows.Forms.CheckBox();
			this.isVariables = new System.Windows.Forms.CheckBox();
			this.btnTrigEdit = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.toolTip = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.btnMaskVarSelect = new System.Windows.Forms.Button();
			this.mask = new System.Windows.Forms.TextBox();
			this.btnListSelect = new System.Windows.Forms.Button();
			this.label6 = new System.Windows.Forms.Label();
			this.name = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.description = new System.Windows.Forms.TextBox();
			this.isDetail = new System.Windows.Forms.CheckBox();
			this.btnVarSelect = new System.Windows.Forms.Button();
			this.variable = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.variablesList = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.isAutoUpdate = new System.Windows.Forms.CheckBox();
			this.tabAppearance = new System.Windows.Forms.TabPage();
			this.label8 = new System.Windows.Forms.Label();
			this.maxCount = new System.Windows.Forms.TextBox();
			this.btnBackGround = new System.Windows.Forms.Button();
			this.btnTextColor = new System.Windows.Forms.Button();
			this.label7 = new System.Windows.Forms.Label();
			this.flatStyle = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.dropDownStyle = new System.Windows.Forms.ComboBox();
			this.fontLabel = new System.Windows.Forms.Label();
			this.editFont = new System.Windows.Forms.Button();
			this.textColorPanel = new System.Windows.Forms.Panel();
			this.editTextColor = new System.Windows.Forms.Button();
			this.editBackgroundColor = new System.Windows.Forms.Button();
			this.backgroundColorPanel = new System.Windows.Forms.Panel();
			this.editModifiedColor = new System.Windows.Forms.Button();
			this.modifiedColorPanel = new System.Windows.Forms.Panel();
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
			this.btnVar2Select = new System.Windows.Forms.Button();
			this.variable2 = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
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
			this.btnOK.Location = new System.Drawing.Point(448, 392);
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
			this.btnCancel.Location = new System.Drawing.Point(448, 424);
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
			this.tabControl.Size = new System.Drawing.Size(432, 440);
			this.tabControl.TabIndex = 3;
			// 
			// tabGeneral
			// 
			this.tabGeneral.Controls.Add(this.btnVar2Select);
			this.tabGeneral.Controls.Add(this.variable2);
			this.tabGeneral.Controls.Add(this.label9);
			this.tabGeneral.Controls.Add(this.designName);
			this.tabGeneral.Controls.Add(this.isRestricted);
			this.tabGeneral.Controls.Add(this.isName);
			this.tabGeneral.Controls.Add(this.isVariables);
			this.tabGeneral.Controls.Add(this.btnTrigEdit);
			this.tabGeneral.Controls.Add(this.label4);
			this.tabGeneral.Controls.Add(this.toolTip);
			this.tabGeneral.Controls.Add(this.label3);
			this.tabGeneral.Controls.Add(this.btnMaskVarSelect);
			this.tabGeneral.Controls.Add(this.mask);
			this.tabGeneral.Controls.Add(this.btnListSelect);
			this.tabGeneral.Controls.Add(this.label6);
			this.tabGeneral.Controls.Add(this.name);
			this.tabGeneral.Controls.Add(this.label11);
			this.tabGeneral.Controls.Add(this.description);
			this.tabGeneral.Controls.Add(this.isDetail);
			this.tabGeneral.Controls.Add(this.btnVarSelect);
			this.tabGeneral.Controls.Add(this.variable);
			this.tabGeneral.Controls.Add(this.label1);
			this.tabGeneral.Controls.Add(this.variablesList);
			this.tabGeneral.Controls.Add(this.label2);
			this.tabGeneral.Controls.Add(this.isAutoUpdate);
			this.tabGeneral.Location = new System.Drawing.Point(4, 22);
			this.tabGeneral.Name = "tabGeneral";
			this.tabGeneral.Size = new System.Drawing.Size(424, 414);
			this.tabGeneral.TabIndex = 0;
			this.tabGeneral.Text = "General";
			// 
			// designName
			// 
			this.designName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.helpProvider.SetHelpString(this.designName, "If checked, the select box displays design names rather than display names");
			this.designName.Location = new System.Drawing.Point(249, 390);
			this.designName.Name = "designName";
			this.helpProvider.SetShowHelp(this.designName, true);
			this.designName.Size = new System.Drawing.Size(167, 16);
			this.designName.TabIndex = 42;
			this.designName.Text = "Show design names";
			// 
			// isRestricted
			// 
			this.isRestricted.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.helpProvider.SetHelpString(this.isRestricted, "If checked, the select box restricts selection variables by priority");
			this.isRestricted.Location = new System.Drawing.Point(249, 372);
			this.isRestricted.Name = "isRestricted";
			this.helpProvider.SetShowHelp(this.isRestricted, true);
			this.isRestricted.Size = new System.Drawing.Size(167, 16);
			this.isRestricted.TabIndex = 41;
			this.isRestricted.Text = "Restrict variables by priority";
			// 
			// isName
			// 
			this.isName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.helpProvider.SetHelpString(this.isName, "If checked, the select box holds variables names instead of values.");
			this.isName.Location = new System.Drawing.Point(8, 390);
			this.isName.Name = "isName";
			this.helpProvider.SetShowHelp(this.isName, true);
			this.isName.Size = new System.Drawing.Size(184, 16);
			this.isName.TabIndex = 12;
			this.isName.Text = "Name (normally value)";
			// 
			// isVariables
			// 
			this.isVariables.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.helpProvider.SetHelpString(this.isVariables, "If checked, the select box holds variables.  If not, it holds VCollections.");
			this.isVariables.Location = new System.Drawing.Point(8, 372);
			this.isVariables.Name = "isVariables";
			this.helpProvider.SetShowHelp(this.isVariables, true);
			this.isVariables.Size = new System.Drawing.Size(184, 16);
			this.isVariables.TabIndex = 11;
			this.isVariables.Text = "Variables (otherwise vcollections)";
			// 
			// btnTrigEdit
			// 
			this.btnTrigEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.helpProvider.SetHelpString(this.btnTrigEdit, "Edit the triggers that can affect this page control.");
			this.btnTrigEdit.Location = new System.Drawing.Point(312, 332);
			this.btnTrigEdit.Name = "btnTrigEdit";
			this.helpProvider.SetShowHelp(this.btnTrigEdit, true);
			this.btnTrigEdit.Size = new System.Drawing.Size(104, 20);
			this.btnTrigEdit.TabIndex = 13;
			this.btnTrigEdit.Text = "Edit Triggers";
			this.btnTrigEdit.Click += new System.EventHandler(this.OnEditSelectBoxTrigger);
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
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 281);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(168, 16);
			this.label3.TabIndex = 39;
			this.label3.Text = "Mask";
			this.label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// btnMaskVarSelect
			// 
			this.btnMaskVarSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.helpProvider.SetHelpString(this.btnMaskVarSelect, "Shows the Variable Selection dialog to select the variable used to mask bits in " +
					"the variable being updated when setting its value.");
			this.btnMaskVarSelect.Location = new System.Drawing.Point(312, 297);
			this.btnMaskVarSelect.Name = "btnMaskVarSelect";
			this.helpProvider.SetShowHelp(this.btnMaskVarSelect, true);
			this.btnMaskVarSelect.Size = new System.Drawing.Size(104, 20);
			this.btnMaskVarSelect.TabIndex = 8;
			this.btnMaskVarSelect.Text = "Mask Variable...";
			this.btnMaskVarSelect.Click += new System.EventHandler(this.OnSelectMask);
			// 
			// mask
			// 
			this.mask.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.helpProvider.SetHelpString(this.mask, "The value specifying a bit pattern mask used when updating a UINT value. The mask " +
					"sets the bits that are modified by the value field.");
			this.mask.Location = new System.Drawing.Point(8, 297);
			this.mask.Name = "mask";
			this.helpProvider.SetShowHelp(this.mask, true);
			this.mask.Size = new System.Drawing.Size(296, 20);
			this.mask.TabIndex = 7;
			// 
			// btnListSelect
			// 
			this.btnListSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.helpProvider.SetHelpString(this.btnListSelect, resources.GetString("btnListSelect.HelpString"));
			this.btnListSelect.Location = new System.Drawing.Point(312, 257);
			this.btnListSelect.Name = "btnListSelect";
			this.helpProvider.SetShowHelp(this.btnListSelect, true);
			this.btnListSelect.Size = new System.Drawing.Size(104, 20);
			this.btnListSelect.TabIndex = 6;
			this.btnListSelect.Text = "Select...";
			this.btnListSelect.Click += new System.EventHandler(this.OnSelectVariableList);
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
			this.helpProvider.SetHelpString(this.name, "The internal name for the control is used to identify the control in Page XML fil" +
					"e. A non-empty name must be provided that contains no spaces.");
			this.name.Location = new System.Drawing.Point(8, 24);
			this.name.Name = "name";
			this.helpProvider.SetShowHelp(this.name, true);
			this.name.Size = new System.Drawing.Size(408, 20);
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
			this.helpProvider.SetHelpString(this.description, "A short description of the control\'s purpose may be provided as an aid to user. If" +
					" non-empty, the description will be shown as a \'tool-tip\' when the mouse hovers" +
					" over the control.");
			this.description.Location = new System.Drawing.Point(8, 64);
			this.description.Multiline = true;
			this.description.Name = "description";
			this.description.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.helpProvider.SetShowHelp(this.description, true);
			this.description.Size = new System.Drawing.Size(408, 40);
			this.description.TabIndex = 1;
			// 
			// isDetail
			// 
			this.isDetail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.helpProvider.SetHelpString(this.isDetail, "If checked, the control will normally not be visible on the Page. The Page must b" +
					"e put in \'Show Details\' mode to view hidden controls.");
			this.isDetail.Location = new System.Drawing.Point(8, 354);
			this.isDetail.Name = "isDetail";
			this.helpProvider.SetShowHelp(this.isDetail, true);
			this.isDetail.Size = new System.Drawing.Size(184, 16);
			this.isDetail.TabIndex = 10;
			this.isDetail.Text = "Detail (normally hidden)";
			// 
			// btnVarSelect
			// 
			this.btnVarSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.helpProvider.SetHelpString(this.btnVarSelect, "Shows the Variable Selection dialog to select the variable who\'s value will be up" +
					"dated by SelectBox.");
			this.btnVarSelect.Location = new System.Drawing.Point(312, 176);
			this.btnVarSelect.Name = "btnVarSelect";
			this.helpProvider.SetShowHelp(this.btnVarSelect, true);
			this.btnVarSelect.Size = new System.Drawing.Size(104, 20);
			this.btnVarSelect.TabIndex = 4;
			this.btnVarSelect.Text = "Select...";
			this.btnVarSelect.Click += new System.EventHandler(this.OnSelectVariable);
			// 
			// variable
			// 
			this.variable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.helpProvider.SetHelpString(this.variable, "The design name of the variable whose value is modified by the SelectBox when it " +
					"is clicked. The variable should be a UINT16 or UINT32 variable type.");
			this.variable.Location = new System.Drawing.Point(8, 176);
			this.variable.Name = "variable";
			this.helpProvider.SetShowHelp(this.variable, true);
			this.variable.Size = new System.Drawing.Size(296, 20);
			this.variable.TabIndex = 3;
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
			// variablesList
			// 
			this.variablesList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.helpProvider.SetHelpString(this.variablesList, "The design name of the variable list whose values are compared to the value of th" +
					"e variable being monitored.");
			this.variablesList.Location = new System.Drawing.Point(8, 257);
			this.variablesList.Name = "variablesList";
			this.helpProvider.SetShowHelp(this.variablesList, true);
			this.variablesList.Size = new System.Drawing.Size(296, 20);
			this.variablesList.TabIndex = 5;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 241);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(224, 16);
			this.label2.TabIndex = 24;
			this.label2.Text = "Variable List";
			this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// isAutoUpdate
			// 
			this.isAutoUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.helpProvider.SetHelpString(this.isAutoUpdate, "If checked, the Variable that is updated when a new selection is made is sent imm" +
					"ediately to the Drive if there is an active connection.");
			this.isAutoUpdate.Location = new System.Drawing.Point(8, 336);
			this.isAutoUpdate.Name = "isAutoUpdate";
			this.helpProvider.SetShowHelp(this.isAutoUpdate, true);
			this.isAutoUpdate.Size = new System.Drawing.Size(184, 16);
			this.isAutoUpdate.TabIndex = 9;
			this.isAutoUpdate.Text = "Auto update to Drive";
			// 
			// tabAppearance
			// 
			this.tabAppearance.Controls.Add(this.label8);
			this.tabAppearance.Controls.Add(this.maxCount);
			this.tabAppearance.Controls.Add(this.btnBackGround);
			this.tabAppearance.Controls.Add(this.btnTextColor);
			this.tabAppearance.Controls.Add(this.label7);
			this.tabAppearance.Controls.Add(this.flatStyle);
			this.tabAppearance.Controls.Add(this.label5);
			this.tabAppearance.Controls.Add(this.dropDownStyle);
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
			this.tabAppearance.Size = new System.Drawing.Size(424, 369);
			this.tabAppearance.TabIndex = 2;
			this.tabAppearance.Text = "Appearance";
			// 
			// label8
			// 
			this.helpProvider.SetHelpString(this.label8, "");
			this.label8.Location = new System.Drawing.Point(8, 102);
			this.label8.Name = "label8";
			this.helpProvider.SetShowHelp(this.label8, true);
			this.label8.Size = new System.Drawing.Size(176, 16);
			this.label8.TabIndex = 50;
			this.label8.Text = "Max Count";
			this.label8.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// maxCount
			// 
			this.maxCount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.helpProvider.SetHelpString(this.maxCount, "Maximum number of items the select box can have");
			this.maxCount.Location = new System.Drawing.Point(8, 121);
			this.maxCount.Name = "maxCount";
			this.helpProvider.SetShowHelp(this.maxCount, true);
			this.maxCount.Size = new System.Drawing.Size(55, 20);
			this.maxCount.TabIndex = 49;
			// 
			// btnBackGround
			// 
			this.btnBackGround.Location = new System.Drawing.Point(156, 279);
			this.btnBackGround.Name = "btnBackGround";
			this.btnBackGround.Size = new System.Drawing.Size(75, 23);
			this.btnBackGround.TabIndex = 48;
			this.btnBackGround.Text = "Default";
			this.btnBackGround.UseVisualStyleBackColor = true;
			this.btnBackGround.Click += new System.EventHandler(this.OnResetBackgroundColor);
			// 
			// btnTextColor
			// 
			this.btnTextColor.Location = new System.Drawing.Point(156, 215);
			this.btnTextColor.Name = "btnTextColor";
			this.btnTextColor.Size = new System.Drawing.Size(75, 23);
			this.btnTextColor.TabIndex = 47;
			this.btnTextColor.Text = "Default";
			this.btnTextColor.UseVisualStyleBackColor = true;
			this.btnTextColor.Click += new System.EventHandler(this.OnResetTextColor);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(5, 50);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(152, 16);
			this.label7.TabIndex = 46;
			this.label7.Text = "Flat Style";
			this.label7.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// flatStyle
			// 
			this.flatStyle.Location = new System.Drawing.Point(8, 69);
			this.flatStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.flatStyle.Name = "flatStyle";
			this.flatStyle.Size = new System.Drawing.Size(152, 21);
			this.flatStyle.TabIndex = 45;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 8);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(152, 16);
			this.label5.TabIndex = 44;
			this.label5.Text = "Drop-Down Style";
			this.label5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// dropDownStyle
			// 
			this.dropDownStyle.Location = new System.Drawing.Point(8, 24);
			this.dropDownStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.dropDownStyle.Name = "dropDownStyle";
			this.dropDownStyle.Size = new System.Drawing.Size(152, 21);
			this.dropDownStyle.TabIndex = 20;
			// 
			// fontLabel
			// 
			this.fontLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.helpProvider.SetHelpString(this.fontLabel, "Shows an example of the currently selected typeface (font).");
			this.fontLabel.Location = new System.Drawing.Point(120, 167);
			this.fontLabel.Name = "fontLabel";
			this.helpProvider.SetShowHelp(this.fontLabel, true);
			this.fontLabel.Size = new System.Drawing.Size(112, 24);
			this.fontLabel.TabIndex = 29;
			this.fontLabel.Text = "AaBbYyZz";
			this.fontLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// editFont
			// 
			this.helpProvider.SetHelpString(this.editFont, "Selects the typeface used to display the text in the control.");
			this.editFont.Location = new System.Drawing.Point(8, 167);
			this.editFont.Name = "editFont";
			this.helpProvider.SetShowHelp(this.editFont, true);
			this.editFont.Size = new System.Drawing.Size(100, 24);
			this.editFont.TabIndex = 21;
			this.editFont.Text = "Font...";
			this.editFont.Click += new System.EventHandler(this.OnEditFont);
			// 
			// textColorPanel
			// 
			this.textColorPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.helpProvider.SetHelpString(this.textColorPanel, "Shows the color of the text for the control.");
			this.textColorPanel.Location = new System.Drawing.Point(120, 215);
			this.textColorPanel.Name = "textColorPanel";
			this.helpProvider.SetShowHelp(this.textColorPanel, true);
			this.textColorPanel.Size = new System.Drawing.Size(24, 24);
			this.textColorPanel.TabIndex = 12;
			// 
			// editTextColor
			// 
			this.helpProvider.SetHelpString(this.editTextColor, "Selects the active LED color.");
			this.editTextColor.Location = new System.Drawing.Point(8, 215);
			this.editTextColor.Name = "editTextColor";
			this.helpProvider.SetShowHelp(this.editTextColor, true);
			this.editTextColor.Size = new System.Drawing.Size(100, 24);
			this.editTextColor.TabIndex = 22;
			this.editTextColor.Text = "Text Color...";
			this.editTextColor.Click += new System.EventHandler(this.OnEditTextColor);
			// 
			// editBackgroundColor
			// 
			this.helpProvider.SetHelpString(this.editBackgroundColor, "Selects the color used to fill the control\'s background.");
			this.editBackgroundColor.Location = new System.Drawing.Point(8, 279);
			this.editBackgroundColor.Name = "editBackgroundColor";
			this.helpProvider.SetShowHelp(this.editBackgroundColor, true);
			this.editBackgroundColor.Size = new System.Drawing.Size(100, 24);
			this.editBackgroundColor.TabIndex = 24;
			this.editBackgroundColor.Text = "Background...";
			this.editBackgroundColor.Click += new System.EventHandler(this.OnEditBackgroundColor);
			// 
			// backgroundColorPanel
			// 
			this.backgroundColorPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.helpProvider.SetHelpString(this.backgroundColorPanel, "Shows the color of the currently selected background.");
			this.backgroundColorPanel.Location = new System.Drawing.Point(120, 279);
			this.backgroundColorPanel.Name = "backgroundColorPanel";
			this.helpProvider.SetShowHelp(this.backgroundColorPanel, true);
			this.backgroundColorPanel.Size = new System.Drawing.Size(24, 24);
			this.backgroundColorPanel.TabIndex = 12;
			// 
			// editModifiedColor
			// 
			this.helpProvider.SetHelpString(this.editModifiedColor, "Selects the active LED color.");
			this.editModifiedColor.Location = new System.Drawing.Point(8, 247);
			this.editModifiedColor.Name = "editModifiedColor";
			this.helpProvider.SetShowHelp(this.editModifiedColor, true);
			this.editModifiedColor.Size = new System.Drawing.Size(100, 24);
			this.editModifiedColor.TabIndex = 23;
			this.editModifiedColor.Text = "Modified Color...";
			this.editModifiedColor.Click += new System.EventHandler(this.OnEditModifiedColor);
			// 
			// modifiedColorPanel
			// 
			this.modifiedColorPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.helpProvider.SetHelpString(this.modifiedColorPanel, "Shows the color of the text for the control.");
			this.modifiedColorPanel.Location = new System.Drawing.Point(120, 247);
			this.modifiedColorPanel.Name = "modifiedColorPanel";
			this.helpProvider.SetShowHelp(this.modifiedColorPanel, true);
			this.modifiedColorPanel.Size = new System.Drawing.Size(24, 24);
			this.modifiedColorPanel.TabIndex = 12;
			// 
			// tabLayout
			// 
			this.tabLayout.Controls.Add(this.groupBox2);
			this.tabLayout.Controls.Add(this.anchorGroup);
			this.tabLayout.Location = new System.Drawing.Point(4, 22);
			this.tabLayout.Name = "tabLayout";
			this.tabLayout.Size = new System.Drawing.Size(424, 369);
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
			this.xPos.TabIndex = 25;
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
			this.yPos.TabIndex = 26;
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
			this.width.TabIndex = 27;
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
			this.height.TabIndex = 28;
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
			this.anchorTop.TabIndex = 29;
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
			this.anchorLeft.TabIndex = 30;
			this.anchorLeft.Text = "Left";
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
			// btnApply
			// 
			this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.helpProvider.SetHelpString(this.btnApply, "Updates the control with any properties that have been changed without closing t" +
					"he dialog.");
			this.btnApply.Location = new System.Drawing.Point(448, 28);
			this.btnApply.Name = "btnApply";
			this.helpProvider.SetShowHelp(this.btnApply, true);
			this.btnApply.Size = new System.Drawing.Size(75, 23);
			this.btnApply.TabIndex = 0;
			this.btnApply.Text = "Apply";
			this.btnApply.Click += new System.EventHandler(this.OnApply);
			// 
			// btnVar2Select
			// 
			this.btnVar2Select.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.helpProvider.SetHelpString(this.btnVar2Select, "Shows the Variable Selection dialog to select the 2nd variable who\'s value will b" +
					"e updated by SelectBox.");
			this.btnVar2Select.Location = new System.Drawing.Point(312, 219);
			this.btnVar2Select.Name = "btnVar2Select";
			this.helpProvider.SetShowHelp(this.btnVar2Select, true);
			this.btnVar2Select.Size = new System.Drawing.Size(104, 20);
			this.btnVar2Select.TabIndex = 44;
			this.btnVar2Select.Text = "Select...";
			this.btnVar2Select.Click += new System.EventHandler(this.OnSelectVariable2);
			// 
			// variable2
			// 
			this.variable2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.helpProvider.SetHelpString(this.variable2, "The design name of the 2nd variable whose value is modified by the SelectBox when" +
					" it is clicked. The variable should be a UINT16 or UINT32 variable type.");
			this.variable2.Location = new System.Drawing.Point(8, 219);
			this.variable2.Name = "variable2";
			this.helpProvider.SetShowHelp(this.variable2, true);
			this.variable2.Size = new System.Drawing.Size(296, 20);
			this.variable2.TabIndex = 43;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(8, 203);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(224, 16);
			this.label9.TabIndex = 45;
			this.label9.Text = "Variable2";
			this.label9.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// PageSelectBoxPropertiesDlg
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(530, 455);
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnApply);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PageSelectBoxPropertiesDlg";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "SelectBox Properties";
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
		/// The sample label's Font carries the pending choice into UnLoad, and it seeds the dialog
		/// with that font. The dialog is disposed whether or not OK was chosen.
		/// </summary>
		void OnEditFont(object sender, System.EventArgs e)
		{
			PageControlFontDlg dlg = new PageControlFontDlg(fontLabel.Font);
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				fontLabel.Font = dlg.Font;
			}
			dlg.Dispose();
		}

		/// <summary>
		/// Only the swatch panel changes here; the select box's ForeColor is set from the panel's
		/// color name in UnLoad.
		/// </summary>
		void OnEditTextColor(object sender, System.EventArgs e)
		{
			PageControlColorDlg dlg = new PageControlColorDlg(textColorPanel.BackColor);
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				textColorPanel.BackColor = dlg.Color;
			}
		}

		/// <summary>
		/// Same pattern as the text color: the panel holds the pending modified color until UnLoad.
		/// </summary>
		void OnEditModifiedColor(object sender, System.EventArgs e)
		{
			PageControlColorDlg dlg = new PageControlColorDlg(modifiedColorPanel.BackColor);
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				modifiedColorPanel.BackColor = dlg.Color;
			}
		}

		/// <summary>
		/// Same pattern for the background color.
		/// </summary>
		void OnEditBackgroundColor(object sender, System.EventArgs e)
		{
			PageControlColorDlg dlg = new PageControlColorDlg(backgroundColorPanel.BackColor);
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				backgroundColorPanel.BackColor = dlg.Color;
			}
		}

		/// <summary>
		/// Resets the swatch to the "ControlText" color name, which then becomes the stored
		/// ForeColor on OK or Apply.
		/// </summary>
		void OnResetTextColor(object sender, System.EventArgs e)
		{
			textColorPanel.BackColor = Melvanex.ExPageControls.PageControl.ColorFromName("ControlText");
		}

		/// <summary>
		/// Resets the swatch to the "Window" color name. The modified color has no matching Default
		/// button.
		/// </summary>
		void OnResetBackgroundColor(object sender, System.EventArgs e)
		{
            backgroundColorPanel.BackColor = Melvanex.ExPageControls.PageControl.ColorFromName("Window");
		}

		/// <summary>
		/// The picker is seeded with the current text. A non-empty result replaces the text, and an
		/// empty result leaves it unchanged.
		/// </summary>
		void OnSelectVariable(object sender, System.EventArgs e)
		{
			string s = application.SelectVariable(variable.Text);
			if (s.Length > 0) variable.Text = s;
		}

		/// <summary>
		/// Same as OnSelectVariable, but for the second variable field.
		/// </summary>
		void OnSelectVariable2(object sender, System.EventArgs e)
		{
			string s = application.SelectVariable(variable2.Text);
			if (s.Length > 0) variable2.Text = s;
		}

		/// <summary>
		/// The variable list field uses the same variable picker and the same empty-result rule.
		/// </summary>
		void OnSelectVariableList(object sender, System.EventArgs e)
		{
			string s = application.SelectVariable(variablesList.Text);
			if (s.Length > 0) variablesList.Text = s;
		}

		/// <summary>
		/// The mask field is also filled from the variable picker.
		/// </summary>
		void OnSelectMask(object sender, System.EventArgs e)
		{
			string s = application.SelectVariable(mask.Text);
			if (s.Length > 0) mask.Text = s;
		}

		/// <summary>
		/// Trigger editing goes straight to the select box's TriggerVariable and does not pass
		/// through the dialog fields or UnLoad.
		/// </summary>
		void OnEditSelectBoxTrigger(object sender, System.EventArgs e)
		{
			selectBox.TriggerVariable.OnEditor();
		}

		/// <summary>
		/// Checks the fields in order and stops at the first failure, so only one message is shown.
		/// The name must be non-empty and contain no ' ' character; other whitespace is not
		/// checked. Then all five numeric fields must parse as int: "-3" passes, while "" or "12.5"
		/// fails.
		/// </summary>
		bool IsValid()
		{
			if (name.Text.Length == 0 || name.Text.IndexOf(' ') >= 0)
			{
				PropertyValidationError(sIllegalName);
				return false;
			}
			// n is discarded; only whether each parse succeeds matters.
			int n;
			if (!int.TryParse(xPos.Text, out n) || !int.TryParse(yPos.Text, out n) ||
				!int.TryParse(width.Text, out n) || !int.TryParse(height.Text, out n) ||
				!int.TryParse(maxCount.Text, out n))
			{
				PropertyValidationError(sIllegalNumber);
				return false;
			}
			return true;
		}

		void PropertyValidationError(string s)
		{
			// The message box is owned by this dialog, so it stays on top of it.
			MessageBox.Show(this, s, sInvalidCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}


		/// <summary>
		/// btnOK's DialogResult is OK, so the form closes after this handler returns unless
		/// validation fails.
		/// </summary>
		void OnOK(object sender, System.EventArgs e)
		{
			if (IsValid())
			{
				UnLoad();
				return;
			}
			// Resetting to None cancels the pending close, so the user can correct the rejected
			// field.
			DialogResult = DialogResult.None;
		}

		/// <summary>
		/// Applies the changes without closing the dialog.
		/// </summary>
		void OnApply(object sender, System.EventArgs e)
		{
			if (IsValid())
			{
				UnLoad();
				// The changes are already applied, so Cancel is relabelled Close. It still returns
				// DialogResult.Cancel.
				btnCancel.Text = "&Close";
			}
		}
	}
}
