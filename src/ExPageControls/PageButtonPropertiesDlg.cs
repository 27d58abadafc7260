/*
 * Edits a PageButton's properties in a modal, tabbed dialog. The constructor fills the style and
 * alignment lists with enum values. OnLoad then copies the button's current values into the
 * controls. The font and color pickers change only the preview label and panels. OK and Apply both
 * run IsValid, and only when it passes does UnLoad write every control back onto the button. The
 * action and trigger buttons instead call OnEditor on the button's own Sequence and
 * TriggerVariable objects.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Melvanex.ExPageControls
{
	public class PageButtonPropertiesDlg : System.Windows.Forms.Form
	{
		/// <summary>
		/// Message texts for PropertyValidationError; sInvalidCaption is the title of the message
		/// box.
		/// </summary>
		const string sInvalidCaption= "Invalid Button Property";
		const string sIllegalName	= "Please provide a Name for the control that does not contain any spaces.";
		const string sIllegalNumber	= "Please enter a whole number for each Location and Size value.";
		
		/// <summary>
		/// The button under edit. It is read by OnLoad and written only by UnLoad.
		/// </summary>
		private PageButton		button;
		/// <summary>
		/// Used only by OnSelectTextVariable to show the variable chooser.
		/// </summary>
		private Melvanex.ExForms.ExApplication		application;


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
		private System.Windows.Forms.ComboBox style;
		private System.Windows.Forms.Button btnTextVarSelect;
		private System.Windows.Forms.TextBox text;
		private System.Windows.Forms.Button btnEditSequenceSteps;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox toolTip;
		private System.Windows.Forms.Button btnTrigEdit;
		private System.Windows.Forms.Button btnBackGround;
		private System.Windows.Forms.Button btnTextColor;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The lists are filled after InitializeComponent because that is where the combo boxes are
		/// created. The items are the enum values themselves, so OnLoad can select one by value and
		/// UnLoad can cast SelectedItem back.
		/// </summary>
		public PageButtonPropertiesDlg( PageButton button, Melvanex.ExForms.ExApplication application)
		{
			this.button = button;
			this.application = application;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			foreach( FlatStyle fs in Enum.GetValues( typeof(FlatStyle)))
			{
				style.Items.Add(fs);
			}
			foreach( ContentAlignment ca in Enum.GetValues( typeof(ContentAlignment)))
			{
				textAlign.Items.Add(ca);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Runs on the form's Load event. The button stores its colors as names, so ColorFromName
		/// turns them into Color values for the preview panels. The anchor is split into four
		/// flags; for example, Top|Left checks only anchorTop and anchorLeft.
		/// </summary>
		private void OnLoad(object sender, System.EventArgs e)
		{
			name.Text = button.Name;
			description.Text = button.Description;
			toolTip.Text = button.ToolTip;
			isDetail.Checked = button.IsDetail;
			xPos.Text = button.Location.X.ToString();
			yPos.Text = button.Location.Y.ToString();
			width.Text = button.Size.Width.ToString();
			height.Text = button.Size.Height.ToString();
			fontLabel.Font = button.Font;
			backgroundColorPanel.BackColor = PageControl.ColorFromName(button.BackColor);
			textColorPanel.BackColor = PageControl.ColorFromName(button.ForeColor);
			anchorTop.Checked = ( button.Anchor & AnchorStyles.Top) != 0;
			anchorLeft.Checked = ( button.Anchor & AnchorStyles.Left) != 0;
			anchorRight.Checked = ( button.Anchor & AnchorStyles.Right) != 0;
			anchorBottom.Checked = ( button.Anchor & AnchorStyles.Bottom) != 0;
			text.Text = button.Text;
			style.SelectedItem = button.FlatStyle;
			textAlign.SelectedItem = button.TextAlign;
		}

		/// <summary>
		/// Copies every field back onto the button. Callers run IsValid first, which checks the name
		/// and the position and size values.
		/// </summary>
		private void UnLoad()
		{
			button.Name = name.Text;
			button.Description = description.Text;
			button.ToolTip = toolTip.Text;
			button.IsDetail = isDetail.Checked;
			// Convert.ToInt32 relies on IsValid having already parsed these four texts. For
			// example, "12" gives 12, while "12.5" would have been rejected there.
			button.Location = new Point( Convert.ToInt32( xPos.Text), Convert.ToInt32( yPos.Text));
			button.Size = new Size(Convert.ToInt32( width.Text), Convert.ToInt32( height.Text));
			button.Font = fontLabel.Font;
			// Stores Color.Name. A known color gives its name, such as "Control", and a custom
			// color gives its hex ARGB string.
			button.BackColor = backgroundColorPanel.BackColor.Name;
			button.ForeColor = textColorPanel.BackColor.Name;
			// Rebuilt from None, so with no box checked the button gets AnchorStyles.None.
			AnchorStyles anchor = AnchorStyles.None;
			if( anchorTop.Checked)
			{
				anchor |= AnchorStyles.Top;
			}
			if( anchorLeft.Checked)
			{
				anchor |= AnchorStyles.Left;
			}
			if( anchorRight.Checked)
			{
				anchor |= AnchorStyles.Right;
			}
			if( anchorBottom.Checked)
			{
				anchor |= AnchorStyles.Bottom;
			}
			button.Anchor = anchor;
			button.Text = text.Text;
			// Unboxes the enum items that the constructor added to the lists.
			button.FlatStyle = (FlatStyle)style.SelectedItem;
			button.TextAlign = (ContentAlignment)textAlign.SelectedItem;
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageButtonPropertiesDlg));
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabGeneral = new System.Windows.Forms.TabPage();
			this.btnTrigEdit = new System.Windows.Forms.Button();
			this.btnEditSequenceSteps = new System.Windows.Forms.Button();
			this.btnTextVarSelect = new System.Windows.Forms.Button();
			this.text = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.name = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.description = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.isDetail = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.toolTip = new System.Windows.Forms.TextBox();
			this.tabAppearance = new System.Windows.Forms.TabPage();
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
			this.btnBackGround = new System.Windows.Forms.Button();
			this.btnTextColor = new System.Windows.Forms.Button();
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
			this.btnOK.Location = new System.Drawing.Point(440, 239);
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
			this.btnCancel.Location = new System.Drawing.Point(440, 271);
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
			this.tabControl.Size = new System.Drawing.Size(424, 287);
			this.tabControl.TabIndex = 3;
			// 
			// tabGeneral
			// 
			this.tabGeneral.Controls.Add(this.btnTrigEdit);
			this.tabGeneral.Controls.Add(this.btnEditSequenceSteps);
			this.tabGeneral.Controls.Add(this.btnTextVarSelect);
			this.tabGeneral.Controls.Add(this.text);
			this.tabGeneral.Controls.Add(this.label6);
			this.tabGeneral.Controls.Add(this.name);
			this.tabGeneral.Controls.Add(this.label11);
			this.tabGeneral.Controls.Add(this.description);
			this.tabGeneral.Controls.Add(this.label2);
			this.tabGeneral.Controls.Add(this.isDetail);
			this.tabGeneral.Controls.Add(this.label1);
			this.tabGeneral.Controls.Add(this.toolTip);
			this.tabGeneral.Location = new System.Drawing.Point(4, 22);
			this.tabGeneral.Name = "tabGeneral";
			this.tabGeneral.Size = new System.Drawing.Size(416, 261);
			this.tabGeneral.TabIndex = 0;
			this.tabGeneral.Text = "General";
			// 
			// btnTrigEdit
			// 
			this.btnTrigEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.helpProvider.SetHelpString(this.btnTrigEdit, "Opens the trigger pattern editor to view or modify the list of changes executed w" +
        "hen a trigger point is reached.");
			this.btnTrigEdit.Location = new System.Drawing.Point(264, 202);
			this.btnTrigEdit.Name = "btnTrigEdit";
			this.helpProvider.SetShowHelp(this.btnTrigEdit, true);
			this.btnTrigEdit.Size = new System.Drawing.Size(144, 23);
			this.btnTrigEdit.TabIndex = 31;
			this.btnTrigEdit.Text = "Edit Triggers";
			this.btnTrigEdit.Click += new System.EventHandler(this.OnEditButtonTrigger);
			// 
			// btnEditSequenceSteps
			// 
			this.btnEditSequenceSteps.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.helpProvider.SetHelpString(this.btnEditSequenceSteps, "Opens the sequence editor to view or modify the list of sequencer steps executed" +
        " when the button is clicked.");
			this.btnEditSequenceSteps.Location = new System.Drawing.Point(264, 231);
			this.btnEditSequenceSteps.Name = "btnEditSequenceSteps";
			this.helpProvider.SetShowHelp(this.btnEditSequenceSteps, true);
			this.btnEditSequenceSteps.Size = new System.Drawing.Size(144, 23);
			this.btnEditSequenceSteps.TabIndex = 30;
			this.btnEditSequenceSteps.Text = "Edit Button Action...";
			this.btnEditSequenceSteps.Click += new System.EventHandler(this.OnEditButtonAction);
			// 
			// btnTextVarSelect
			// 
			this.btnTextVarSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.helpProvider.SetHelpString(this.btnTextVarSelect, "Shows the Variable Selection dialog to select the variable who\'s DisplayName str" +
        "ing will be shown in the Label.");
			this.btnTextVarSelect.Location = new System.Drawing.Point(304, 168);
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
			this.helpProvider.SetHelpString(this.text, ((string)(resources.GetObject("text.HelpString"))));
			this.text.Location = new System.Drawing.Point(8, 168);
			this.text.Name = "text";
			this.helpProvider.SetShowHelp(this.text, true);
			this.text.Size = new System.Drawing.Size(288, 20);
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
			this.name.Size = new System.Drawing.Size(400, 20);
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
			this.description.Size = new System.Drawing.Size(400, 40);
			this.description.TabIndex = 26;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 152);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(176, 16);
			this.label2.TabIndex = 24;
			this.label2.Text = "Text";
			this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// isDetail
			// 
			this.isDetail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.helpProvider.SetHelpString(this.isDetail, "If checked, the control will normally not be visible on the Page. The Page must b" +
        "e put in \'Show Details\' mode to view hidden controls.");
			this.isDetail.Location = new System.Drawing.Point(8, 239);
			this.isDetail.Name = "isDetail";
			this.helpProvider.SetShowHelp(this.isDetail, true);
			this.isDetail.Size = new System.Drawing.Size(176, 16);
			this.isDetail.TabIndex = 3;
			this.isDetail.Text = "Detail (normally hidden)";
			// 
			// label1
			// 
			this.helpProvider.SetHelpString(this.label1, "");
			this.label1.Location = new System.Drawing.Point(8, 112);
			this.label1.Name = "label1";
			this.helpProvider.SetShowHelp(this.label1, true);
			this.label1.Size = new System.Drawing.Size(176, 16);
			this.label1.TabIndex = 24;
			this.label1.Text = "ToolTip";
			this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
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
			this.toolTip.TabIndex = 28;
			// 
			// tabAppearance
			// 
            this.tabAppearance.Controls.Add(this.btnTextColor);
            this.tabAppearance.Controls.Add(this.btnBackGround);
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
			this.tabAppearance.Size = new System.Drawing.Size(416, 261);
			this.tabAppearance.TabIndex = 2;
			this.tabAppearance.Text = "Appearance";
			// 
			// textColorPanel
			// 
			this.textColorPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.helpProvider.SetHelpString(this.textColorPanel, "Shows the color of the text for the control.");
			this.textColorPanel.Location = new System.Drawing.Point(120, 176);
			this.textColorPanel.Name = "textColorPanel";
			this.helpProvider.SetShowHelp(this.textColorPanel, true);
			this.textColorPanel.Size = new System.Drawing.Size(24, 24);
			this.textColorPanel.TabIndex = 12;
			// 
			// fontLabel
			// 
			this.fontLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.helpProvider.SetHelpString(this.fontLabel, "Shows an example of the currently selected typeface (font).");
			this.fontLabel.Location = new System.Drawing.Point(120, 112);
			this.fontLabel.Name = "fontLabel";
			this.helpProvider.SetShowHelp(this.fontLabel, true);
			this.fontLabel.Size = new System.Drawing.Size(112, 24);
			this.fontLabel.TabIndex = 11;
			this.fontLabel.Text = "AaBbYyZz";
			this.fontLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(8, 56);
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
			this.textAlign.Location = new System.Drawing.Point(8, 72);
			this.textAlign.Name = "textAlign";
			this.helpProvider.SetShowHelp(this.textAlign, true);
			this.textAlign.Size = new System.Drawing.Size(144, 21);
			this.textAlign.TabIndex = 9;
			// 
			// editFont
			// 
			this.helpProvider.SetHelpString(this.editFont, "Selects the typeface used to display the text in the control.");
			this.editFont.Location = new System.Drawing.Point(8, 112);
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
			this.style.Size = new System.Drawing.Size(144, 21);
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
			this.editTextColor.Location = new System.Drawing.Point(8, 176);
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
			this.editBackgroundColor.Location = new System.Drawing.Point(8, 144);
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
			this.backgroundColorPanel.Location = new System.Drawing.Point(120, 144);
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
			this.tabLayout.Size = new System.Drawing.Size(416, 261);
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
			this.helpProvider.SetHelpString(this.anchorLeft, "Fixes the left edge of the control to its current position relative to the left si" +
        "de of the Page.");
			this.anchorLeft.Location = new System.Drawing.Point(24, 48);
			this.anchorLeft.Name = "anchorLeft";
			this.helpProvider.SetShowHelp(this.anchorLeft, true);
			this.anchorLeft.Size = new System.Drawing.Size(96, 16);
			this.anchorLeft.TabIndex = 0;
			this.anchorLeft.Text = "Left";
			// 
			// anchorRight
			// 
			this.helpProvider.SetHelpString(this.anchorRight, ((string)(resources.GetObject("anchorRight.HelpString"))));
			this.anchorRight.Location = new System.Drawing.Point(24, 72);
			this.anchorRight.Name = "anchorRight";
			this.helpProvider.SetShowHelp(this.anchorRight, true);
			this.anchorRight.Size = new System.Drawing.Size(96, 16);
			this.anchorRight.TabIndex = 0;
			this.anchorRight.Text = "Right";
			// 
			// anchorBottom
			// 
			this.helpProvider.SetHelpString(this.anchorBottom, ((string)(resources.GetObject("anchorBottom.HelpString"))));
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
			this.btnApply.Location = new System.Drawing.Point(440, 28);
			this.btnApply.Name = "btnApply";
			this.helpProvider.SetShowHelp(this.btnApply, true);
			this.btnApply.Size = new System.Drawing.Size(75, 23);
			this.btnApply.TabIndex = 0;
			this.btnApply.Text = "Apply";
			this.btnApply.Click += new System.EventHandler(this.OnApply);
			// 
			// btnBackGround
			// 
			this.btnBackGround.Location = new System.Drawing.Point(157, 144);
			this.btnBackGround.Name = "btnBackGround";
			this.btnBackGround.Size = new System.Drawing.Size(75, 23);
			this.btnBackGround.TabIndex = 13;
			this.btnBackGround.Text = "default";
			this.btnBackGround.UseVisualStyleBackColor = true;
			this.btnBackGround.Click += new System.EventHandler(this.OnResetBackgroundColor);
			// 
			// btnTextColor
			// 
			this.btnTextColor.Location = new System.Drawing.Point(157, 176);
			this.btnTextColor.Name = "btnTextColor";
			this.btnTextColor.Size = new System.Drawing.Size(75, 23);
			this.btnTextColor.TabIndex = 14;
			this.btnTextColor.Text = "default";
			this.btnTextColor.UseVisualStyleBackColor = true;
			this.btnTextColor.Click += new System.EventHandler(this.OnResetTextColor);
			// 
			// PageButtonPropertiesDlg
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(522, 302);
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnApply);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PageButtonPropertiesDlg";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Button Properties";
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
		/// Only the preview label's font changes; the button gets it later in UnLoad. The picker is
		/// disposed once it closes.
		/// </summary>
		private void OnEditFont(object sender, System.EventArgs e)
		{
			PageControlFontDlg dlg = new PageControlFontDlg( fontLabel.Font);
			if( DialogResult.OK == dlg.ShowDialog())
			{
				fontLabel.Font = dlg.Font;
			}
			dlg.Dispose();
		}

		/// <summary>
		/// The panel's BackColor is the only place the chosen text color is held until UnLoad reads
		/// it.
		/// </summary>
		private void OnEditTextColor(object sender, System.EventArgs e)
		{
			PageControlColorDlg dlg = new PageControlColorDlg( textColorPanel.BackColor);
			if( DialogResult.OK == dlg.ShowDialog())
			{
				textColorPanel.BackColor = dlg.Color;
			}
		}

		/// <summary>
		/// Same pattern as OnEditTextColor, but for the background panel.
		/// </summary>
		private void OnEditBackgroundColor(object sender, System.EventArgs e)
		{
			PageControlColorDlg dlg = new PageControlColorDlg( backgroundColorPanel.BackColor);
			if( DialogResult.OK == dlg.ShowDialog())
			{
				backgroundColorPanel.BackColor = dlg.Color;
			}
		}
        /// <summary>
        /// Resets the preview to the system color named "ControlText" through the same lookup
        /// OnLoad uses.
        /// </summary>
        private void OnResetTextColor(object sender, EventArgs e)
        {
            textColorPanel.BackColor = PageControl.ColorFromName("ControlText");
        }

        /// <summary>
        /// Resets the preview to the system color named "Control".
        /// </summary>
        private void OnResetBackgroundColor(object sender, EventArgs e)
        {
            backgroundColorPanel.BackColor = PageControl.ColorFromName("Control");
        }
		/// <summary>
		/// Passes the current text to the application's variable chooser. A zero-length result
		/// leaves the text box unchanged.
		/// </summary>
		private void OnSelectTextVariable( object sender, System.EventArgs e)
		{
			string var = application.SelectVariable( text.Text);
			if( var.Length > 0)
			{
				text.Text = var;
			}
		}

		/// <summary>
		/// Calls OnEditor on the button's Sequence at once; the dialog's OK/Cancel path plays no
		/// part in it.
		/// </summary>
		private void OnEditButtonAction(object sender, System.EventArgs e)
		{
			button.Sequence.OnEditor();
		}

		/// <summary>
		/// Calls OnEditor on the button's TriggerVariable at once, as OnEditButtonAction does for
		/// the sequence.
		/// </summary>
		private void OnEditButtonTrigger(object sender, System.EventArgs e)
		{
			button.TriggerVariable.OnEditor();
		}

		/// <summary>
		/// The checks run in order, and the first failure shows one message and returns false. The
		/// name must be non-empty and contain no space character. Each of the four layout fields
		/// must parse as an int, so "-5" passes and "" fails. The parsed value n is discarded.
		/// </summary>
		private bool IsValid()
		{
			if( name.Text.Length == 0 || name.Text.IndexOf(' ') >= 0)
			{
				PropertyValidationError( sIllegalName);
				return false;
			}
			int n;
			if( !int.TryParse( xPos.Text, out n) || !int.TryParse( yPos.Text, out n) ||
				!int.TryParse( width.Text, out n) || !int.TryParse( height.Text, out n))
			{
				PropertyValidationError( sIllegalNumber);
				return false;
			}
			return true;
		}

		private void PropertyValidationError(string s)
		{
			MessageBox.Show( this, s, sInvalidCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}


		/// <summary>
		/// btnOK carries DialogResult.OK, so the form closes after this handler. Setting None on
		/// failure keeps it open for correction.
		/// </summary>
		private void OnOK( Object sender, EventArgs e)
		{
			if( IsValid())
			{
				UnLoad();
			}
			else
			{
				DialogResult = DialogResult.None;
			}
		}

		/// <summary>
		/// On success the changes are already on the button, so Cancel is relabeled Close; it still
		/// only closes the dialog. On failure only the message is shown.
		/// </summary>
		private void OnApply( Object sender, EventArgs e)
		{
			if( IsValid())
			{
				UnLoad();
				btnCancel.Text = "&Close";
			}
		}
	}
}
