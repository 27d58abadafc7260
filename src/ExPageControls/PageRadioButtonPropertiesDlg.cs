/*
 * Edits a PageRadioButton's properties in a modal dialog. The constructor fills the style and
 * alignment lists from their enum values. OnLoad copies the radio button into the form fields, and
 * UnLoad copies the fields back. OK and Apply both call IsValid before UnLoad, so the radio button
 * changes only when the name has no spaces and the four layout fields parse as Int32. The font,
 * colour and variable buttons open helper dialogs that change only the form fields until UnLoad
 * runs. Colours are stored on the radio button as names, read through PageControl.ColorFromName
 * and written back from Color.Name.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Melvanex.ExPageControls
{
	public class PageRadioButtonPropertiesDlg : System.Windows.Forms.Form
	{
		/// <summary>
		/// Caption for every message box that PropertyValidationError shows.
		/// </summary>
		const string sInvalidCaption = "Invalid RadioButton Property";
		const string sIllegalName = "Please provide a Name for the control that does not contain any spaces.";
		const string sIllegalNumber = "Please provide whole numbers for the X, Y, Width and Height of the control.";

		/// <summary>
		/// The control being edited. Only UnLoad writes to it, so pressing Cancel after Apply keeps
		/// what Apply already wrote.
		/// </summary>
		PageRadioButton radioButton;
		/// <summary>
		/// Supplies SelectVariable, which the four variable-selection buttons use.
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
		private System.Windows.Forms.Button editFont;
		private System.Windows.Forms.GroupBox anchorGroup;
		private System.Windows.Forms.CheckBox anchorTop;
		private System.Windows.Forms.CheckBox anchorLeft;
		private System.Windows.Forms.CheckBox anchorRight;
		private System.Windows.Forms.CheckBox anchorBottom;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ComboBox textAlign;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label fontLabel;
		private System.Windows.Forms.Button editTextColor;
		private System.Windows.Forms.Button editBackgroundColor;
		private System.Windows.Forms.Panel textColorPanel;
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
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.HelpProvider helpProvider;
		private System.Windows.Forms.CheckBox appearance;
		private System.Windows.Forms.ComboBox style;
		private System.Windows.Forms.ComboBox checkAlign;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.CheckBox isAutoUpdate;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnTextVarSelect;
		private System.Windows.Forms.TextBox text;
		private System.Windows.Forms.Button btnVarSelect;
		private System.Windows.Forms.TextBox variable;
		private System.Windows.Forms.Button btnValueVarSelect;
		private System.Windows.Forms.TextBox pattern;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button btnMaskVarSelect;
		private System.Windows.Forms.TextBox mask;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox toolTip;
		private System.Windows.Forms.Button bntTrigEdit;
		private System.ComponentModel.Container components = null;

		public PageRadioButtonPropertiesDlg(PageRadioButton radioButton,
			Melvanex.ExForms.ExApplication application)
		{
			this.radioButton = radioButton;
			this.application = application;

			InitializeComponent();

			// The items are the boxed enum values, not strings. This lets OnLoad select an item
			// through SelectedItem equality and lets UnLoad cast SelectedItem straight back to the
			// enum.
			foreach (FlatStyle flatStyle in Enum.GetValues(typeof(FlatStyle))) {
				style.Items.Add(flatStyle);
			}

			// Both alignment boxes get the same values, but each keeps its own item collection and
			// selection.
			foreach (ContentAlignment contentAlignment in Enum.GetValues(typeof(ContentAlignment))) {
				textAlign.Items.Add(contentAlignment);
				checkAlign.Items.Add(contentAlignment);
			}
		}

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

		/// <summary>
		/// Wired to the form's Load event in InitializeComponent, so the fields are filled before
		/// the dialog first appears.
		/// </summary>
		private void OnLoad(object sender, System.EventArgs e)
		{
			name.Text = radioButton.Name;
			description.Text = radioButton.Description;
			toolTip.Text = radioButton.ToolTip;
			isDetail.Checked = radioButton.IsDetail;

			xPos.Text = radioButton.Location.X.ToString();
			yPos.Text = radioButton.Location.Y.ToString();
			width.Text = radioButton.Size.Width.ToString();
			height.Text = radioButton.Size.Height.ToString();

			fontLabel.Font = radioButton.Font;

			// The panels act as colour swatches, and their BackColor holds the working colour
			// until UnLoad reads it.
			backgroundColorPanel.BackColor = PageControl.ColorFromName(radioButton.BackColor);
			textColorPanel.BackColor = PageControl.ColorFromName(radioButton.ForeColor);

			// Each box is checked when its flag bit is set. For example, an Anchor of Top|Left
			// checks only anchorTop and anchorLeft.
			anchorTop.Checked = (radioButton.Anchor & AnchorStyles.Top) != AnchorStyles.None;
			anchorLeft.Checked = (radioButton.Anchor & AnchorStyles.Left) != AnchorStyles.None;
			anchorRight.Checked = (radioButton.Anchor & AnchorStyles.Right) != AnchorStyles.None;
			anchorBottom.Checked = (radioButton.Anchor & AnchorStyles.Bottom) != AnchorStyles.None;

			// Behavior
			text.Text = radioButton.Text;
			variable.Text = radioButton.VariableName;
			pattern.Text = radioButton.Pattern;
			mask.Text = radioButton.Mask;
			// Collapsed to a bool: Button checks the box and any other value leaves it clear.
			// UnLoad writes Normal back for a clear box.
			appearance.Checked = radioButton.Appearance == System.Windows.Forms.Appearance.Button;
			style.SelectedItem = radioButton.FlatStyle;
			textAlign.SelectedItem = radioButton.TextAlign;
			checkAlign.SelectedItem = radioButton.CheckAlign;
			isAutoUpdate.Checked = radioButton.IsAutoUpdate;
		}

		/// <summary>
		/// Writes every field back to the radio button. Its callers run it only after IsValid
		/// returns true, because the numeric conversions below depend on that check.
		/// </summary>
		private void UnLoad()
		{
			radioButton.Name = name.Text;
			radioButton.Description = description.Text;
			radioButton.ToolTip = toolTip.Text;
			radioButton.IsDetail = isDetail.Checked;

			// IsValid has checked that the X, Y, width and height fields hold whole numbers within
			// Int32 range, as Convert.ToInt32 needs.
			radioButton.Location = new Point(System.Convert.ToInt32(xPos.Text), System.Convert.ToInt32(yPos.Text));
			radioButton.Size = new Size(System.Convert.ToInt32(width.Text), System.Convert.ToInt32(height.Text));
		
			radioButton.Font = fontLabel.Font;
			
			// Color.Name gives a known colour's name, or the ARGB value in hex for any other
			// colour. ColorFromName then reads this string back in OnLoad.
			radioButton.BackColor = backgroundColorPanel.BackColor.Name;
			radioButton.ForeColor = textColorPanel.BackColor.Name;
			
			// Starts from None so that every unchecked box clears its bit. For example, checking
			// Top and Right gives exactly Top|Right.
			AnchorStyles anchorStyle = AnchorStyles.None;

			if (anchorTop.Checked) {
				anchorStyle |= AnchorStyles.Top;
			}

			if (anchorLeft.Checked) {
				anchorStyle |= AnchorStyles.Left;
			}

			if (anchorRight.Checked) {
				anchorStyle |= AnchorStyles.Right;
			}

			if (anchorBottom.Checked) {
				anchorStyle |= AnchorStyles.Bottom;
			}

			radioButton.Anchor = anchorStyle;

			// Behavior
			radioButton.Text = text.Text;
			radioButton.VariableName = variable.Text;
			radioButton.Pattern = pattern.Text;
			radioButton.Mask = mask.Text;
			radioButton.Appearance = appearance.Checked ? Appearance.Button : Appearance.Normal;
			radioButton.FlatStyle = (FlatStyle) style.SelectedItem;
			radioButton.TextAlign = (ContentAlignment) textAlign.SelectedItem;
			radioButton.CheckAlign = (ContentAlignment) checkAlign.SelectedItem;
			radioButton.IsAutoUpdate = isAutoUpdate.Checked;

		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageRadioButtonPropertiesDlg));
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabGeneral = new System.Windows.Forms.TabPage();
			this.label4 = new System.Windows.Forms.Label();
			this.toolTip = new System.Windows.Forms.TextBox();
			this.isAutoUpdate = new System.Windows.Forms.CheckBox();
			this.label12 = new System.Windows.Forms.Label();
			this.btnTextVarSelect = new System.Windows.Forms.Button();
			this.text = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.name = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.description = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.isDetail = new System.Windows.Forms.CheckBox();
			this.btnVarSelect = new System.Windows.Forms.Button();
			this.variable = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.btnValueVarSelect = new System.Windows.Forms.Button();
			this.pattern = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.btnMaskVarSelect = new System.Windows.Forms.Button();
			this.mask = new System.Windows.Forms.TextBox();
			this.tabAppearance = new System.Windows.Forms.TabPage();
			this.checkAlign = new System.Windows.Forms.ComboBox();
			this.label10 = new System.Windows.Forms.Label();
			this.appearance = new System.Windows.Forms.CheckBox();
			this.textColorPanel = new System.Windows.Forms.Panel();
			this.fontLabel = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.textAlign = new System.Windows.Forms.ComboBox();
			this.editFont = new System.Windows.Forms.Button();
			this.style = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.editTextColor = new System.Windows.Forms.Button();
			this.editBackgroundColor = new System.Windows.Forms.Button();
			this.backgroundColorPanel = new System.Windows.Forms.Panel();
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
			this.bntTrigEdit = new System.Windows.Forms.Button();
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
			this.btnOK.Location = new System.Drawing.Point(424, 344);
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
			this.btnCancel.Location = new System.Drawing.Point(424, 376);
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
			this.tabControl.Size = new System.Drawing.Size(408, 392);
			this.tabControl.TabIndex = 3;
			// 
			// tabGeneral
			// 
			this.tabGeneral.Controls.Add(this.bntTrigEdit);
			this.tabGeneral.Controls.Add(this.label4);
			this.tabGeneral.Controls.Add(this.toolTip);
			this.tabGeneral.Controls.Add(this.isAutoUpdate);
			this.tabGeneral.Controls.Add(this.label12);
			this.tabGeneral.Controls.Add(this.btnTextVarSelect);
			this.tabGeneral.Controls.Add(this.text);
			this.tabGeneral.Controls.Add(this.label6);
			this.tabGeneral.Controls.Add(this.name);
			this.tabGeneral.Controls.Add(this.label11);
			this.tabGeneral.Controls.Add(this.description);
			this.tabGeneral.Controls.Add(this.label2);
			this.tabGeneral.Controls.Add(this.isDetail);
			this.tabGeneral.Controls.Add(this.btnVarSelect);
			this.tabGeneral.Controls.Add(this.variable);
			this.tabGeneral.Controls.Add(this.label1);
			this.tabGeneral.Controls.Add(this.btnValueVarSelect);
			this.tabGeneral.Controls.Add(this.pattern);
			this.tabGeneral.Controls.Add(this.label3);
			this.tabGeneral.Controls.Add(this.btnMaskVarSelect);
			this.tabGeneral.Controls.Add(this.mask);
			this.tabGeneral.Location = new System.Drawing.Point(4, 22);
			this.tabGeneral.Name = "tabGeneral";
			this.tabGeneral.Size = new System.Drawing.Size(400, 366);
			this.tabGeneral.TabIndex = 0;
			this.tabGeneral.Text = "General";
			// 
			// label4
			// 
			this.helpProvider.SetHelpString(this.label4, "");
			this.label4.Location = new System.Drawing.Point(8, 112);
			this.label4.Name = "label4";
			this.helpProvider.SetShowHelp(this.label4, true);
			this.label4.Size = new System.Drawing.Size(176, 16);
			this.label4.TabIndex = 35;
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
			this.toolTip.Size = new System.Drawing.Size(384, 20);
			this.toolTip.TabIndex = 36;
			// 
			// isAutoUpdate
			// 
			this.isAutoUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.helpProvider.SetHelpString(this.isAutoUpdate, "If checked, the Variable that is updated when the CheckBox is clicked is sent imm" +
				"ediately to the Drive if there is an active connection.");
			this.isAutoUpdate.Location = new System.Drawing.Point(8, 328);
			this.isAutoUpdate.Name = "isAutoUpdate";
			this.helpProvider.SetShowHelp(this.isAutoUpdate, true);
			this.isAutoUpdate.Size = new System.Drawing.Size(184, 16);
			this.isAutoUpdate.TabIndex = 33;
			this.isAutoUpdate.Text = "Auto Update to Drive";
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(8, 240);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(168, 16);
			this.label12.TabIndex = 31;
			this.label12.Text = "Value";
			this.label12.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// btnTextVarSelect
			// 
			this.btnTextVarSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.helpProvider.SetHelpString(this.btnTextVarSelect, "Shows the Variable Selection dialog to select the variable who\'s DisplayName stri" +
				"ng will be shown in the Label.");
			this.btnTextVarSelect.Location = new System.Drawing.Point(288, 176);
			this.btnTextVarSelect.Name = "btnTextVarSelect";
			this.helpProvider.SetShowHelp(this.btnTextVarSelect, true);
			this.btnTextVarSelect.Size = new System.Drawing.Size(104, 20);
			this.btnTextVarSelect.TabIndex = 29;
			this.btnTextVarSelect.Text = "Variable Name...";
			this.btnTextVarSelect.Click += new System.EventHandler(this.OnSelectTextVariable);
			// 
			// text
			// 
			this.text.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.helpProvider.SetHelpString(this.text, resources.GetString("text.HelpString"));
			this.text.Location = new System.Drawing.Point(8, 176);
			this.text.Name = "text";
			this.helpProvider.SetShowHelp(this.text, true);
			this.text.Size = new System.Drawing.Size(272, 20);
			this.text.TabIndex = 28;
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
			this.name.Size = new System.Drawing.Size(384, 20);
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
				"f non-empty, the description will be shown as a \'tool-tip\' when the mouse hovers" +
				" over the control.");
			this.description.Location = new System.Drawing.Point(8, 64);
			this.description.Multiline = true;
			this.description.Name = "description";
			this.description.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.helpProvider.SetShowHelp(this.description, true);
			this.description.Size = new System.Drawing.Size(384, 40);
			this.description.TabIndex = 26;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 160);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(176, 16);
			this.label2.TabIndex = 24;
			this.label2.Text = "Text";
			this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// isDetail
			// 
			this.isDetail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.helpProvider.SetHelpString(this.isDetail, "If checked, the control will normally not be visible on the Page. The Page must" +
				" be put in \'Show Details\' mode to view hidden controls.");
			this.isDetail.Location = new System.Drawing.Point(8, 344);
			this.isDetail.Name = "isDetail";
			this.helpProvider.SetShowHelp(this.isDetail, true);
			this.isDetail.Size = new System.Drawing.Size(184, 16);
			this.isDetail.TabIndex = 3;
			this.isDetail.Text = "Detail (normally hidden)";
			// 
			// btnVarSelect
			// 
			this.btnVarSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.helpProvider.SetHelpString(this.btnVarSelect, "Shows the Variable Selection dialog to select the variable updated by the RadioBu" +
				"tton.");
			this.btnVarSelect.Location = new System.Drawing.Point(288, 216);
			this.btnVarSelect.Name = "btnVarSelect";
			this.helpProvider.SetShowHelp(this.btnVarSelect, true);
			this.btnVarSelect.Size = new System.Drawing.Size(104, 20);
			this.btnVarSelect.TabIndex = 29;
			this.btnVarSelect.Text = "Select...";
			this.btnVarSelect.Click += new System.EventHandler(this.OnSelectVariable);
			// 
			// variable
			// 
			this.variable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.helpProvider.SetHelpString(this.variable, "The design name of the variable whose value is modified by the CheckBox when it i" +
				"s clicked. The variable should be a UINT16 or UINT32 variable type.");
			this.variable.Location = new System.Drawing.Point(8, 216);
			this.variable.Name = "variable";
			this.helpProvider.SetShowHelp(this.variable, true);
			this.variable.Size = new System.Drawing.Size(272, 20);
			this.variable.TabIndex = 28;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 200);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(224, 16);
			this.label1.TabIndex = 24;
			this.label1.Text = "Variable";
			this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// btnValueVarSelect
			// 
			this.btnValueVarSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.helpProvider.SetHelpString(this.btnValueVarSelect, "Shows the Variable Selection dialog to select the variable who\'s value will be us" +
				"ed for the RadioButton\'s value.");
			this.btnValueVarSelect.Location = new System.Drawing.Point(288, 256);
			this.btnValueVarSelect.Name = "btnValueVarSelect";
			this.helpProvider.SetShowHelp(this.btnValueVarSelect, true);
			this.btnValueVarSelect.Size = new System.Drawing.Size(104, 20);
			this.btnValueVarSelect.TabIndex = 29;
			this.btnValueVarSelect.Text = "Value Variable...";
			this.btnValueVarSelect.Click += new System.EventHandler(this.OnSelectPatternVariable);
			// 
			// pattern
			// 
			this.pattern.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.helpProvider.SetHelpString(this.pattern, resources.GetString("pattern.HelpString"));
			this.pattern.Location = new System.Drawing.Point(8, 256);
			this.pattern.Name = "pattern";
			this.helpProvider.SetShowHelp(this.pattern, true);
			this.pattern.Size = new System.Drawing.Size(272, 20);
			this.pattern.TabIndex = 28;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 280);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(168, 16);
			this.label3.TabIndex = 31;
			this.label3.Text = "Mask";
			this.label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// btnMaskVarSelect
			// 
			this.btnMaskVarSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.helpProvider.SetHelpString(this.btnMaskVarSelect, "Shows the Variable Selection dialog to select the variable used to mask bits in t" +
				"he variable being updated when setting its value.");
			this.btnMaskVarSelect.Location = new System.Drawing.Point(288, 296);
			this.btnMaskVarSelect.Name = "btnMaskVarSelect";
			this.helpProvider.SetShowHelp(this.btnMaskVarSelect, true);
			this.btnMaskVarSelect.Size = new System.Drawing.Size(104, 20);
			this.btnMaskVarSelect.TabIndex = 29;
			this.btnMaskVarSelect.Text = "Mask Variable...";
			this.btnMaskVarSelect.Click += new System.EventHandler(this.OnSelectMaskVariable);
			// 
			// mask
			// 
			this.mask.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.helpProvider.SetHelpString(this.mask, "The value specifying a bit pattern mask used when updating a UINT value. The mas" +
				"k sets the bits that are modified by the value field.");
			this.mask.Location = new System.Drawing.Point(8, 296);
			this.mask.Name = "mask";
			this.helpProvider.SetShowHelp(this.mask, true);
			this.mask.Size = new System.Drawing.Size(272, 20);
			this.mask.TabIndex = 28;
			// 
			// tabAppearance
			// 
			this.tabAppearance.Controls.Add(this.checkAlign);
			this.tabAppearance.Controls.Add(this.label10);
			this.tabAppearance.Controls.Add(this.appearance);
			this.tabAppearance.Controls.Add(this.textColorPanel);
			this.tabAppearance.Controls.Add(this.fontLabel);
			this.tabAppearance.Controls.Add(this.label8);
			this.tabAppearance.Controls.Add(this.textAlign);
			this.tabAppearance.Controls.Add(this.editFont);
			this.tabAppearance.Controls.Add(this.style);
			this.tabAppearance.Controls.Add(this.label7);
			this.tabAppearance.Controls.Add(this.editTextColor);
			this.tabAppearance.Controls.Add(this.editBackgroundColor);
			this.tabAppearance.Controls.Add(this.backgroundColorPanel);
			this.tabAppearance.Location = new System.Drawing.Point(4, 22);
			this.tabAppearance.Name = "tabAppearance";
			this.tabAppearance.Size = new System.Drawing.Size(400, 366);
			this.tabAppearance.TabIndex = 2;
			this.tabAppearance.Text = "Appearance";
			// 
			// checkAlign
			// 
			this.checkAlign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.checkAlign.Location = new System.Drawing.Point(8, 128);
			this.checkAlign.Name = "checkAlign";
			this.checkAlign.Size = new System.Drawing.Size(168, 21);
			this.checkAlign.TabIndex = 21;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(8, 112);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(96, 16);
			this.label10.TabIndex = 20;
			this.label10.Text = "Check Align";
			this.label10.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// appearance
			// 
			this.appearance.Location = new System.Drawing.Point(8, 48);
			this.appearance.Name = "appearance";
			this.appearance.Size = new System.Drawing.Size(152, 16);
			this.appearance.TabIndex = 13;
			this.appearance.Text = "Show as Button";
			// 
			// textColorPanel
			// 
			this.textColorPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.helpProvider.SetHelpString(this.textColorPanel, "Shows the color of the text for the control.");
			this.textColorPanel.Location = new System.Drawing.Point(120, 248);
			this.textColorPanel.Name = "textColorPanel";
			this.helpProvider.SetShowHelp(this.textColorPanel, true);
			this.textColorPanel.Size = new System.Drawing.Size(24, 24);
			this.textColorPanel.TabIndex = 12;
			// 
			// fontLabel
			// 
			this.fontLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.helpProvider.SetHelpString(this.fontLabel, "Shows an example of the currently selected typeface (font).");
			this.fontLabel.Location = new System.Drawing.Point(120, 184);
			this.fontLabel.Name = "fontLabel";
			this.helpProvider.SetShowHelp(this.fontLabel, true);
			this.fontLabel.Size = new System.Drawing.Size(112, 24);
			this.fontLabel.TabIndex = 11;
			this.fontLabel.Text = "AaBbYyZz";
			this.fontLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(8, 72);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(128, 16);
			this.label8.TabIndex = 8;
			this.label8.Text = "Text Align";
			this.label8.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// textAlign
			// 
			this.textAlign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.helpProvider.SetHelpString(this.textAlign, "Selects the orientation of the text within the control.");
			this.textAlign.Location = new System.Drawing.Point(8, 88);
			this.textAlign.Name = "textAlign";
			this.helpProvider.SetShowHelp(this.textAlign, true);
			this.textAlign.Size = new System.Drawing.Size(168, 21);
			this.textAlign.TabIndex = 9;
			// 
			// editFont
			// 
			this.helpProvider.SetHelpString(this.editFont, "Selects the typeface used to display the text in the control.");
			this.editFont.Location = new System.Drawing.Point(8, 184);
			this.editFont.Name = "editFont";
			this.helpProvider.SetShowHelp(this.editFont, true);
			this.editFont.Size = new System.Drawing.Size(100, 24);
			this.editFont.TabIndex = 5;
			this.editFont.Text = "Font...";
			this.editFont.Click += new System.EventHandler(this.OnEditFont);
			// 
			// style
			// 
			this.style.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.helpProvider.SetHelpString(this.style, "Selects the type of border that is drawn around the control.");
			this.style.Location = new System.Drawing.Point(8, 24);
			this.style.Name = "style";
			this.helpProvider.SetShowHelp(this.style, true);
			this.style.Size = new System.Drawing.Size(168, 21);
			this.style.TabIndex = 9;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(8, 8);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(128, 16);
			this.label7.TabIndex = 8;
			this.label7.Text = "Style";
			this.label7.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// editTextColor
			// 
			this.helpProvider.SetHelpString(this.editTextColor, "Selects the color used to display the text of the control.");
			this.editTextColor.Location = new System.Drawing.Point(8, 248);
			this.editTextColor.Name = "editTextColor";
			this.helpProvider.SetShowHelp(this.editTextColor, true);
			this.editTextColor.Size = new System.Drawing.Size(100, 24);
			this.editTextColor.TabIndex = 5;
			this.editTextColor.Text = "Text Color...";
			this.editTextColor.Click += new System.EventHandler(this.OnEditTextColor);
			// 
			// editBackgroundColor
			// 
			this.helpProvider.SetHelpString(this.editBackgroundColor, "Selects the color used to fill the control\'s background.");
			this.editBackgroundColor.Location = new System.Drawing.Point(8, 216);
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
			this.backgroundColorPanel.Location = new System.Drawing.Point(120, 216);
			this.backgroundColorPanel.Name = "backgroundColorPanel";
			this.helpProvider.SetShowHelp(this.backgroundColorPanel, true);
			this.backgroundColorPanel.Size = new System.Drawing.Size(24, 24);
			this.backgroundColorPanel.TabIndex = 12;
			// 
			// tabLayout
			// 
			this.tabLayout.Controls.Add(this.groupBox2);
			this.tabLayout.Controls.Add(this.anchorGroup);
			this.tabLayout.Location = new System.Drawing.Point(4, 22);
			this.tabLayout.Name = "tabLayout";
			this.tabLayout.Size = new System.Drawing.Size(400, 366);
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
			this.helpProvider.SetHelpString(this.anchorTop, "Fixes the top of the control to its current position relative to the top of the P" +
				"age.");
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
			this.btnApply.Location = new System.Drawing.Point(424, 28);
			this.btnApply.Name = "btnApply";
			this.helpProvider.SetShowHelp(this.btnApply, true);
			this.btnApply.Size = new System.Drawing.Size(75, 23);
			this.btnApply.TabIndex = 0;
			this.btnApply.Text = "Apply";
			this.btnApply.Click += new System.EventHandler(this.OnApply);
			// 
			// bntTrigEdit
			// 
			this.bntTrigEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.helpProvider.SetHelpString(this.bntTrigEdit, "Edit the triggers that can affect this page control.");
			this.bntTrigEdit.Location = new System.Drawing.Point(288, 328);
			this.bntTrigEdit.Name = "bntTrigEdit";
			this.helpProvider.SetShowHelp(this.bntTrigEdit, true);
			this.bntTrigEdit.Size = new System.Drawing.Size(104, 20);
			this.bntTrigEdit.TabIndex = 38;
			this.bntTrigEdit.Text = "Edit Triggers";
			this.bntTrigEdit.Click += new System.EventHandler(this.OnEditRadioButtonTrigger);
			// 
			// PageRadioButtonPropertiesDlg
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(506, 407);
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnApply);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PageRadioButtonPropertiesDlg";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "RadioButton Properties";
			this.Load += new System.EventHandler(this.OnLoad);
			this.tabControl.ResumeLayout(false);
			this.tabGeneral.ResumeLayout(false);
			this.tabGeneral.PerformLayout();
			this.tabAppearance.ResumeLayout(false);
			this.tabLayout.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.anchorGroup.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
        /// <summary>
        /// The preview label's Font serves as the working font. The dialog starts from it and
        /// replaces it only on OK, and the dialog is disposed either way.
        /// </summary>
        void OnEditFont(object sender, System.EventArgs e) 
		{
			PageControlFontDlg dlg = new PageControlFontDlg(fontLabel.Font);
			if (dlg.ShowDialog() == DialogResult.OK) {
				fontLabel.Font = dlg.Font;
			}
			dlg.Dispose();
		}

		/// <summary>
		/// Changes only the swatch. The radio button picks up the colour in UnLoad.
		/// </summary>
		void OnEditTextColor(object sender, System.EventArgs e) 
		{
			PageControlColorDlg dlg = new PageControlColorDlg(textColorPanel.BackColor);
			if (dlg.ShowDialog() == DialogResult.OK) {
				textColorPanel.BackColor = dlg.Color;
			}
		}

		void OnEditBackgroundColor(object sender, System.EventArgs e) 
		{
			PageControlColorDlg dlg = new PageControlColorDlg(backgroundColorPanel.BackColor);
			if (dlg.ShowDialog() == DialogResult.OK) {
				backgroundColorPanel.BackColor = dlg.Color;
			}
		}

		/// <summary>
		/// An empty result from SelectVariable leaves the field unchanged. A non-empty result
		/// replaces the typed variable name.
		/// </summary>
		void OnSelectVariable(object sender, System.EventArgs e) 
		{
			string s = application.SelectVariable(variable.Text);
			if (s.Length > 0) {
				variable.Text = s;
			}
		}

		/// <summary>
		/// Same pattern as OnSelectVariable, applied to the Text field.
		/// </summary>
		void OnSelectTextVariable(object sender, System.EventArgs e) 
		{
			string s = application.SelectVariable(this.text.Text);
			if (s.Length > 0) {
				this.text.Text = s;
			}
		}

		/// <summary>
		/// Same pattern, filling the Value (pattern) field.
		/// </summary>
		void OnSelectPatternVariable(object sender, System.EventArgs e) 
		{
			string s = application.SelectVariable(pattern.Text);
			if (s.Length > 0) {
				pattern.Text = s;
			}
		}

		/// <summary>
		/// Same pattern, filling the Mask field.
		/// </summary>
		void OnSelectMaskVariable(object sender, System.EventArgs e) 
		{
			string s = application.SelectVariable(mask.Text);
			if (s.Length > 0) {
				mask.Text = s;
			}
		}

		/// <summary>
		/// Called on the radio button directly rather than deferred to UnLoad, so IsValid and Apply
		/// play no part in it.
		/// </summary>
		void OnEditRadioButtonTrigger(object sender, System.EventArgs e) 
		{
			radioButton.TriggerVariable.OnEditor();
		}

		/// <summary>
		/// Rejects an empty name or one that contains a space character; other whitespace such as a
		/// tab passes. X, Y, width and height must each parse as Int32, so "12.5", "" and
		/// "3000000000" fail while "-3" passes. Only the first failing rule shows a message.
		/// </summary>
		private bool IsValid()
		{
			if (this.name.Text.Length == 0 || this.name.Text.IndexOf(' ') >= 0)
			{
				PropertyValidationError(sIllegalName);
				return false;
			}

			int number;
			// The parsed value is discarded and only success matters. The short-circuit stops at
			// the first field that fails.
			if (!int.TryParse(xPos.Text, out number) || !int.TryParse(yPos.Text, out number)
				|| !int.TryParse(width.Text, out number) || !int.TryParse(height.Text, out number))
			{
				PropertyValidationError(sIllegalNumber);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Passing this as the owner keeps the message box modal to the dialog.
		/// </summary>
		private void PropertyValidationError(string s)
		{
			MessageBox.Show(this, s, sInvalidCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary>
		/// On success the button's DialogResult.OK closes the dialog after UnLoad.
		/// </summary>
		void OnOK(object sender, System.EventArgs e) 
		{
			if (IsValid())
			{
				UnLoad();
			}
			else
			{
				// btnOK has DialogResult.OK, so a click would close the dialog even when nothing
				// was applied. Resetting it to None keeps the dialog open so the entry can be
				// corrected.
				this.DialogResult = DialogResult.None;
	
			}
		}

		/// <summary>
		/// Apply has no DialogResult, so the dialog stays open whether or not validation passes.
		/// </summary>
		void OnApply(object sender, System.EventArgs e) 
		{
			if (IsValid())
			{
				UnLoad();
				// The changes are already written and Cancel does not undo them, so the button is
				// relabelled. The & makes Alt+C its keyboard shortcut.
				btnCancel.Text = "&Close";
			}
		}

	}
}
