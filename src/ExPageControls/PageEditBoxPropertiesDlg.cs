/*
 * Edits a PageEditBox's settings in a modal, tabbed dialog. The constructor fills the enum lists
 * and the scale and format drop-downs. OnLoad then copies the edit box's values into the controls,
 * and UnLoad copies them back. OK and Apply both run IsValid before UnLoad. The font, colour and
 * variable pickers change only the dialog's own controls, so their choices reach the edit box only
 * when UnLoad runs. The trigger editor acts on the edit box directly.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Melvanex.ExForms;
using Melvanex.ExDrives;
using Melvanex.ExVariables;

namespace Melvanex.ExPageControls
{
	public class PageEditBoxPropertiesDlg : System.Windows.Forms.Form
	{
    /// <summary>
    /// Caption of every message box raised by PropertyValidationError. The two strings below are
    /// the texts IsValid passes to it.
    /// </summary>
    private const string sInvalidCaption	= "Invalid EditBox Property";
    private const string sIllegalName     = "Please provide a Name for the control that does not contain any spaces.";
    private const string sIllegalPosSize  = "Please provide whole numbers for the position and size of the control.";
    /// <summary>
    /// The control being edited. OnLoad reads it and UnLoad writes it; the trigger button calls
    /// into it directly.
    /// </summary>
    private PageEditBox                   editBox;
    /// <summary>
    /// Source of the display unit and precision arrays for the drop-downs, and of the variable
    /// picker used by the three Select buttons.
    /// </summary>
    private ExApplication application;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnApply;
		private System.Windows.Forms.TabPage tabAppearance;
    private System.Windows.Forms.Button btnBackGround;
    private System.Windows.Forms.Button btnTextColor;
    /// <summary>
    /// This panel's BackColor holds the chosen text colour. UnLoad stores that colour's Name on the
    /// edit box; the two other colour panels work the same way.
    /// </summary>
    private System.Windows.Forms.Panel textColorPanel;
    private System.Windows.Forms.Button editTextColor;
    private System.Windows.Forms.Button editBackgroundColor;
    private System.Windows.Forms.Panel backgroundColorPanel;
    /// <summary>
    /// Its Font holds the chosen font and shows a sample of it. UnLoad copies this Font to the edit
    /// box.
    /// </summary>
    private System.Windows.Forms.Label fontLabel;
    private System.Windows.Forms.Button editFont;
    private System.Windows.Forms.ComboBox borderStyle;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.ComboBox textAlign;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Button editModifiedTextColor;
    private System.Windows.Forms.Panel modifiedTextColorPanel;
    private System.Windows.Forms.TabPage tabLayout;
    private System.Windows.Forms.GroupBox groupBox1;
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
    private System.Windows.Forms.TabPage tabGeneral;
    private System.Windows.Forms.Button btnTrigEdit;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.TextBox toolTip;
		private System.Windows.Forms.TextBox variableName;
    private System.Windows.Forms.TextBox name;
		private System.Windows.Forms.TextBox description;
    private System.Windows.Forms.ComboBox displayFormat;
    private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Button btnVarSelect;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.Label label11;
		private System.Windows.Forms.ComboBox displayScale;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.CheckBox isDetail;
    private System.Windows.Forms.CheckBox readOnly;
    private System.Windows.Forms.CheckBox isAutoUpdate;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Button btnScaleSelect;
		private System.Windows.Forms.Button btnFormatSelect;
		private System.Windows.Forms.TabControl tabControl;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    /// <summary>
    /// The lists are filled after InitializeComponent because the combo boxes must exist first.
    /// Filling happens here, before Load fires, so that OnLoad can select items that are already
    /// present.
    /// </summary>
    public PageEditBoxPropertiesDlg(PageEditBox editBox, ExApplication application)
		{
      this.editBox     = editBox;
      this.application = application;

			// Required for Windows Form Designer support
			//
			InitializeComponent();
      // Each item is a boxed BorderStyle value. OnLoad selects one by enum equality, and UnLoad
      // casts SelectedItem back to the enum.
      foreach (System.Windows.Forms.BorderStyle style in Enum.GetValues(typeof(System.Windows.Forms.BorderStyle)))
      {
        borderStyle.Items.Add(style);
      }

      foreach (System.Windows.Forms.HorizontalAlignment textalign in Enum.GetValues(typeof(System.Windows.Forms.HorizontalAlignment)))
      {
        textAlign.Items.Add(textalign);
      }

			// Reads the application's and every drive's arrays, so application must not be null
			// here.
			InitDropDownLists();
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageEditBoxPropertiesDlg));
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnApply = new System.Windows.Forms.Button();
			this.tabAppearance = new System.Windows.Forms.TabPage();
			this.modifiedTextColorPanel = new System.Windows.Forms.Panel();
			this.editModifiedTextColor = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.textAlign = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.borderStyle = new System.Windows.Forms.ComboBox();
			this.editFont = new System.Windows.Forms.Button();
			this.fontLabel = new System.Windows.Forms.Label();
			this.backgroundColorPanel = new System.Windows.Forms.Panel();
			this.editBackgroundColor = new System.Windows.Forms.Button();
			this.editTextColor = new System.Windows.Forms.Button();
			this.textColorPanel = new System.Windows.Forms.Panel();
			this.btnTextColor = new System.Windows.Forms.Button();
			this.btnBackGround = new System.Windows.Forms.Button();
			this.tabLayout = new System.Windows.Forms.TabPage();
			this.anchorGroup = new System.Windows.Forms.GroupBox();
			this.anchorBottom = new System.Windows.Forms.CheckBox();
			this.anchorRight = new System.Windows.Forms.CheckBox();
			this.anchorLeft = new System.Windows.Forms.CheckBox();
			this.anchorTop = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label18 = new System.Windows.Forms.Label();
			this.height = new System.Windows.Forms.TextBox();
			this.label17 = new System.Windows.Forms.Label();
			this.width = new System.Windows.Forms.TextBox();
			this.label16 = new System.Windows.Forms.Label();
			this.yPos = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.xPos = new System.Windows.Forms.TextBox();
			this.tabGeneral = new System.Windows.Forms.TabPage();
			this.btnFormatSelect = new System.Windows.Forms.Button();
			this.btnScaleSelect = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.isAutoUpdate = new System.Windows.Forms.CheckBox();
			this.readOnly = new System.Windows.Forms.CheckBox();
			this.isDetail = new System.Windows.Forms.CheckBox();
			this.label9 = new System.Windows.Forms.Label();
			this.displayScale = new System.Windows.Forms.ComboBox();
			this.description = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.name = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.variableName = new System.Windows.Forms.TextBox();
			this.btnVarSelect = new System.Windows.Forms.Button();
			this.label8 = new System.Windows.Forms.Label();
			this.displayFormat = new System.Windows.Forms.ComboBox();
			this.toolTip = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.btnTrigEdit = new System.Windows.Forms.Button();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabAppearance.SuspendLayout();
			this.tabLayout.SuspendLayout();
			this.anchorGroup.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.tabGeneral.SuspendLayout();
			this.tabControl.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(472, 345);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.OnOK);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(472, 377);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 0;
			this.btnCancel.Text = "Cancel";
			// 
			// btnApply
			// 
			this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnApply.Location = new System.Drawing.Point(472, 28);
			this.btnApply.Name = "btnApply";
			this.btnApply.Size = new System.Drawing.Size(75, 23);
			this.btnApply.TabIndex = 0;
			this.btnApply.Text = "Apply";
			this.btnApply.Click += new System.EventHandler(this.OnApply);
			// 
			// tabAppearance
			// 
			this.tabAppearance.Controls.Add(this.btnBackGround);
			this.tabAppearance.Controls.Add(this.btnTextColor);
			this.tabAppearance.Controls.Add(this.textColorPanel);
			this.tabAppearance.Controls.Add(this.editTextColor);
			this.tabAppearance.Controls.Add(this.editBackgroundColor);
			this.tabAppearance.Controls.Add(this.backgroundColorPanel);
			this.tabAppearance.Controls.Add(this.fontLabel);
			this.tabAppearance.Controls.Add(this.editFont);
			this.tabAppearance.Controls.Add(this.borderStyle);
			this.tabAppearance.Controls.Add(this.label7);
			this.tabAppearance.Controls.Add(this.textAlign);
			this.tabAppearance.Controls.Add(this.label1);
			this.tabAppearance.Controls.Add(this.editModifiedTextColor);
			this.tabAppearance.Controls.Add(this.modifiedTextColorPanel);
			this.tabAppearance.Location = new System.Drawing.Point(4, 22);
			this.tabAppearance.Name = "tabAppearance";
			this.tabAppearance.Size = new System.Drawing.Size(448, 367);
			this.tabAppearance.TabIndex = 3;
			this.tabAppearance.Text = "Appearance";
			this.tabAppearance.UseVisualStyleBackColor = true;
			// 
			// modifiedTextColorPanel
			// 
			this.modifiedTextColorPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.modifiedTextColorPanel.Location = new System.Drawing.Point(120, 184);
			this.modifiedTextColorPanel.Name = "modifiedTextColorPanel";
			this.modifiedTextColorPanel.Size = new System.Drawing.Size(24, 24);
			this.modifiedTextColorPanel.TabIndex = 18;
			// 
			// editModifiedTextColor
			// 
			this.editModifiedTextColor.Location = new System.Drawing.Point(8, 184);
			this.editModifiedTextColor.Name = "editModifiedTextColor";
			this.editModifiedTextColor.Size = new System.Drawing.Size(100, 24);
			this.editModifiedTextColor.TabIndex = 15;
			this.editModifiedTextColor.Text = "Modified Text...";
			this.editModifiedTextColor.Click += new System.EventHandler(this.OnEditModifiedColor);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 56);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(128, 16);
			this.label1.TabIndex = 10;
			this.label1.Text = "Text Align";
			this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// textAlign
			// 
			this.textAlign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.textAlign.Location = new System.Drawing.Point(8, 72);
			this.textAlign.Name = "textAlign";
			this.textAlign.Size = new System.Drawing.Size(184, 21);
			this.textAlign.TabIndex = 11;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(8, 8);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(128, 16);
			this.label7.TabIndex = 10;
			this.label7.Text = "Border Style";
			this.label7.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// borderStyle
			// 
			this.borderStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.borderStyle.Location = new System.Drawing.Point(8, 24);
			this.borderStyle.Name = "borderStyle";
			this.borderStyle.Size = new System.Drawing.Size(184, 21);
			this.borderStyle.TabIndex = 11;
			// 
			// editFont
			// 
			this.editFont.Location = new System.Drawing.Point(8, 120);
			this.editFont.Name = "editFont";
			this.editFont.Size = new System.Drawing.Size(100, 24);
			this.editFont.TabIndex = 13;
			this.editFont.Text = "Font...";
			this.editFont.Click += new System.EventHandler(this.OnEditFont);
			// 
			// fontLabel
			// 
			this.fontLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.fontLabel.Location = new System.Drawing.Point(120, 120);
			this.fontLabel.Name = "fontLabel";
			this.fontLabel.Size = new System.Drawing.Size(112, 24);
			this.fontLabel.TabIndex = 14;
			this.fontLabel.Text = "AaBbYyZz";
			this.fontLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// backgroundColorPanel
			// 
			this.backgroundColorPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.backgroundColorPanel.Location = new System.Drawing.Point(120, 216);
			this.backgroundColorPanel.Name = "backgroundColorPanel";
			this.backgroundColorPanel.Size = new System.Drawing.Size(24, 24);
			this.backgroundColorPanel.TabIndex = 17;
			// 
			// editBackgroundColor
			// 
			this.editBackgroundColor.Location = new System.Drawing.Point(8, 216);
			this.editBackgroundColor.Name = "editBackgroundColor";
			this.editBackgroundColor.Size = new System.Drawing.Size(100, 24);
			this.editBackgroundColor.TabIndex = 15;
			this.editBackgroundColor.Text = "Background...";
			this.editBackgroundColor.Click += new System.EventHandler(this.OnEditBackgroundColor);
			// 
			// editTextColor
			// 
			this.editTextColor.Location = new System.Drawing.Point(8, 152);
			this.editTextColor.Name = "editTextColor";
			this.editTextColor.Size = new System.Drawing.Size(100, 24);
			this.editTextColor.TabIndex = 16;
			this.editTextColor.Text = "Text Color...";
			this.editTextColor.Click += new System.EventHandler(this.OnEditTextColor);
			// 
			// textColorPanel
			// 
			this.textColorPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.textColorPanel.Location = new System.Drawing.Point(120, 152);
			this.textColorPanel.Name = "textColorPanel";
			this.textColorPanel.Size = new System.Drawing.Size(24, 24);
			this.textColorPanel.TabIndex = 18;
			// 
			// btnTextColor
			// 
			this.btnTextColor.Location = new System.Drawing.Point(156, 152);
			this.btnTextColor.Name = "btnTextColor";
			this.btnTextColor.Size = new System.Drawing.Size(75, 23);
			this.btnTextColor.TabIndex = 19;
			this.btnTextColor.Text = "Default";
			this.btnTextColor.UseVisualStyleBackColor = true;
			this.btnTextColor.Click += new System.EventHandler(this.OnResetTextColor);
			// 
			// btnBackGround
			// 
			this.btnBackGround.Location = new System.Drawing.Point(157, 216);
			this.btnBackGround.Name = "btnBackGround";
			this.btnBackGround.Size = new System.Drawing.Size(75, 23);
			this.btnBackGround.TabIndex = 20;
			this.btnBackGround.Text = "Default";
			this.btnBackGround.UseVisualStyleBackColor = true;
			this.btnBackGround.Click += new System.EventHandler(this.OnResetBackgroundColor);
			// 
			// tabLayout
			// 
			this.tabLayout.Controls.Add(this.groupBox1);
			this.tabLayout.Controls.Add(this.anchorGroup);
			this.tabLayout.Location = new System.Drawing.Point(4, 22);
			this.tabLayout.Name = "tabLayout";
			this.tabLayout.Size = new System.Drawing.Size(448, 367);
			this.tabLayout.TabIndex = 1;
			this.tabLayout.Text = "Layout";
			this.tabLayout.UseVisualStyleBackColor = true;
			// 
			// anchorGroup
			// 
			this.anchorGroup.Controls.Add(this.anchorTop);
			this.anchorGroup.Controls.Add(this.anchorLeft);
			this.anchorGroup.Controls.Add(this.anchorRight);
			this.anchorGroup.Controls.Add(this.anchorBottom);
			this.anchorGroup.Location = new System.Drawing.Point(136, 8);
			this.anchorGroup.Name = "anchorGroup";
			this.anchorGroup.Size = new System.Drawing.Size(88, 96);
			this.anchorGroup.TabIndex = 3;
			this.anchorGroup.TabStop = false;
			this.anchorGroup.Text = "Anchor";
			// 
			// anchorBottom
			// 
			this.anchorBottom.Location = new System.Drawing.Point(16, 72);
			this.anchorBottom.Name = "anchorBottom";
			this.anchorBottom.Size = new System.Drawing.Size(64, 16);
			this.anchorBottom.TabIndex = 0;
			this.anchorBottom.Text = "Bottom";
			// 
			// anchorRight
			// 
			this.anchorRight.Location = new System.Drawing.Point(16, 56);
			this.anchorRight.Name = "anchorRight";
			this.anchorRight.Size = new System.Drawing.Size(64, 16);
			this.anchorRight.TabIndex = 0;
			this.anchorRight.Text = "Right";
			// 
			// anchorLeft
			// 
			this.anchorLeft.Location = new System.Drawing.Point(16, 40);
			this.anchorLeft.Name = "anchorLeft";
			this.anchorLeft.Size = new System.Drawing.Size(64, 16);
			this.anchorLeft.TabIndex = 0;
			this.anchorLeft.Text = "Left";
			// 
			// anchorTop
			// 
			this.anchorTop.Location = new System.Drawing.Point(16, 24);
			this.anchorTop.Name = "anchorTop";
			this.anchorTop.Size = new System.Drawing.Size(64, 16);
			this.anchorTop.TabIndex = 0;
			this.anchorTop.Text = "Top";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.xPos);
			this.groupBox1.Controls.Add(this.label15);
			this.groupBox1.Controls.Add(this.yPos);
			this.groupBox1.Controls.Add(this.label16);
			this.groupBox1.Controls.Add(this.width);
			this.groupBox1.Controls.Add(this.label17);
			this.groupBox1.Controls.Add(this.height);
			this.groupBox1.Controls.Add(this.label18);
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(112, 128);
			this.groupBox1.TabIndex = 6;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Pos/Size";
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(8, 96);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(40, 16);
			this.label18.TabIndex = 0;
			this.label18.Text = "Height";
			this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// height
			// 
			this.height.Location = new System.Drawing.Point(56, 96);
			this.height.Name = "height";
			this.height.Size = new System.Drawing.Size(40, 20);
			this.height.TabIndex = 1;
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(8, 72);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(40, 16);
			this.label17.TabIndex = 0;
			this.label17.Text = "Width";
			this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// width
			// 
			this.width.Location = new System.Drawing.Point(56, 72);
			this.width.Name = "width";
			this.width.Size = new System.Drawing.Size(40, 20);
			this.width.TabIndex = 1;
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(8, 24);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(40, 16);
			this.label16.TabIndex = 0;
			this.label16.Text = "X pos";
			this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// yPos
			// 
			this.yPos.Location = new System.Drawing.Point(56, 48);
			this.yPos.Name = "yPos";
			this.yPos.Size = new System.Drawing.Size(40, 20);
			this.yPos.TabIndex = 1;
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(8, 48);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(40, 16);
			this.label15.TabIndex = 0;
			this.label15.Text = "Y pos";
			this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// xPos
			// 
			this.xPos.Location = new System.Drawing.Point(56, 24);
			this.xPos.Name = "xPos";
			this.xPos.Size = new System.Drawing.Size(40, 20);
			this.xPos.TabIndex = 1;
			// 
			// tabGeneral
			// 
			this.tabGeneral.Controls.Add(this.btnTrigEdit);
			this.tabGeneral.Controls.Add(this.label3);
			this.tabGeneral.Controls.Add(this.toolTip);
			this.tabGeneral.Controls.Add(this.variableName);
			this.tabGeneral.Controls.Add(this.name);
			this.tabGeneral.Controls.Add(this.description);
			this.tabGeneral.Controls.Add(this.displayFormat);
			this.tabGeneral.Controls.Add(this.label8);
			this.tabGeneral.Controls.Add(this.btnVarSelect);
			this.tabGeneral.Controls.Add(this.label6);
			this.tabGeneral.Controls.Add(this.label11);
			this.tabGeneral.Controls.Add(this.displayScale);
			this.tabGeneral.Controls.Add(this.label9);
			this.tabGeneral.Controls.Add(this.isDetail);
			this.tabGeneral.Controls.Add(this.readOnly);
			this.tabGeneral.Controls.Add(this.isAutoUpdate);
			this.tabGeneral.Controls.Add(this.label2);
			this.tabGeneral.Controls.Add(this.btnScaleSelect);
			this.tabGeneral.Controls.Add(this.btnFormatSelect);
			this.tabGeneral.Location = new System.Drawing.Point(4, 22);
			this.tabGeneral.Name = "tabGeneral";
			this.tabGeneral.Size = new System.Drawing.Size(448, 367);
			this.tabGeneral.TabIndex = 0;
			this.tabGeneral.Text = "General";
			this.tabGeneral.UseVisualStyleBackColor = true;
			// 
			// btnFormatSelect
			// 
			this.btnFormatSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnFormatSelect.Location = new System.Drawing.Point(336, 272);
			this.btnFormatSelect.Name = "btnFormatSelect";
			this.btnFormatSelect.Size = new System.Drawing.Size(104, 20);
			this.btnFormatSelect.TabIndex = 22;
			this.btnFormatSelect.Text = "Format Variable...";
			this.btnFormatSelect.Click += new System.EventHandler(this.OnSelectFormat);
			// 
			// btnScaleSelect
			// 
			this.btnScaleSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnScaleSelect.Location = new System.Drawing.Point(336, 224);
			this.btnScaleSelect.Name = "btnScaleSelect";
			this.btnScaleSelect.Size = new System.Drawing.Size(104, 20);
			this.btnScaleSelect.TabIndex = 22;
			this.btnScaleSelect.Text = "Scale Variable...";
			this.btnScaleSelect.Click += new System.EventHandler(this.OnSelectScale);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 160);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(176, 16);
			this.label2.TabIndex = 17;
			this.label2.Text = "Variable";
			this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// isAutoUpdate
			// 
			this.isAutoUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.isAutoUpdate.Location = new System.Drawing.Point(8, 329);
			this.isAutoUpdate.Name = "isAutoUpdate";
			this.isAutoUpdate.Size = new System.Drawing.Size(208, 16);
			this.isAutoUpdate.TabIndex = 3;
			this.isAutoUpdate.Text = "Auto Update To Drive";
			// 
			// readOnly
			// 
			this.readOnly.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.readOnly.Location = new System.Drawing.Point(8, 312);
			this.readOnly.Name = "readOnly";
			this.readOnly.Size = new System.Drawing.Size(208, 16);
			this.readOnly.TabIndex = 3;
			this.readOnly.Text = "Read only";
			// 
			// isDetail
			// 
			this.isDetail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.isDetail.Location = new System.Drawing.Point(8, 345);
			this.isDetail.Name = "isDetail";
			this.isDetail.Size = new System.Drawing.Size(208, 16);
			this.isDetail.TabIndex = 3;
			this.isDetail.Text = "Detail (normally hidden)";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(8, 208);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(176, 16);
			this.label9.TabIndex = 14;
			this.label9.Text = "Display Scale Factor";
			this.label9.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// displayScale
			// 
			this.displayScale.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.displayScale.Location = new System.Drawing.Point(8, 224);
			this.displayScale.Name = "displayScale";
			this.displayScale.Size = new System.Drawing.Size(320, 21);
			this.displayScale.TabIndex = 16;
			// 
			// description
			// 
			this.description.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.description.Location = new System.Drawing.Point(8, 64);
			this.description.Multiline = true;
			this.description.Name = "description";
			this.description.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.description.Size = new System.Drawing.Size(432, 40);
			this.description.TabIndex = 19;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(8, 48);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(80, 16);
			this.label11.TabIndex = 17;
			this.label11.Text = "Description";
			this.label11.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// name
			// 
			this.name.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.name.BackColor = System.Drawing.SystemColors.Control;
			this.name.ForeColor = System.Drawing.SystemColors.Highlight;
			this.name.Location = new System.Drawing.Point(8, 24);
			this.name.Name = "name";
			this.name.Size = new System.Drawing.Size(432, 20);
			this.name.TabIndex = 20;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 8);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(80, 16);
			this.label6.TabIndex = 18;
			this.label6.Text = "Name";
			this.label6.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// variableName
			// 
			this.variableName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.variableName.Location = new System.Drawing.Point(8, 176);
			this.variableName.Name = "variableName";
			this.variableName.Size = new System.Drawing.Size(320, 20);
			this.variableName.TabIndex = 21;
			// 
			// btnVarSelect
			// 
			this.btnVarSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnVarSelect.Location = new System.Drawing.Point(336, 176);
			this.btnVarSelect.Name = "btnVarSelect";
			this.btnVarSelect.Size = new System.Drawing.Size(104, 20);
			this.btnVarSelect.TabIndex = 22;
			this.btnVarSelect.Text = "Select...";
			this.btnVarSelect.Click += new System.EventHandler(this.OnSelectVariable);
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(8, 256);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(176, 16);
			this.label8.TabIndex = 23;
			this.label8.Text = "Display Format";
			this.label8.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// displayFormat
			// 
			this.displayFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.displayFormat.Location = new System.Drawing.Point(8, 272);
			this.displayFormat.Name = "displayFormat";
			this.displayFormat.Size = new System.Drawing.Size(320, 21);
			this.displayFormat.TabIndex = 24;
			// 
			// toolTip
			// 
			this.toolTip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.toolTip.Location = new System.Drawing.Point(8, 128);
			this.toolTip.Name = "toolTip";
			this.toolTip.Size = new System.Drawing.Size(432, 20);
			this.toolTip.TabIndex = 30;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 112);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(176, 16);
			this.label3.TabIndex = 29;
			this.label3.Text = "ToolTip";
			this.label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// btnTrigEdit
			// 
			this.btnTrigEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnTrigEdit.Location = new System.Drawing.Point(336, 316);
			this.btnTrigEdit.Name = "btnTrigEdit";
			this.btnTrigEdit.Size = new System.Drawing.Size(104, 20);
			this.btnTrigEdit.TabIndex = 31;
			this.btnTrigEdit.Text = "Edit Triggers";
			this.btnTrigEdit.Click += new System.EventHandler(this.OnEditEditBoxTrigger);
			// 
			// tabControl
			// 
			this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl.Controls.Add(this.tabGeneral);
			this.tabControl.Controls.Add(this.tabLayout);
			this.tabControl.Controls.Add(this.tabAppearance);
			this.tabControl.Location = new System.Drawing.Point(8, 8);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(456, 393);
			this.tabControl.TabIndex = 3;
			// 
			// PageEditBoxPropertiesDlg
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(554, 408);
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnApply);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PageEditBoxPropertiesDlg";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "EditBox Properties";
			this.Load += new System.EventHandler(this.OnLoad);
			this.tabAppearance.ResumeLayout(false);
			this.tabLayout.ResumeLayout(false);
			this.anchorGroup.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.tabGeneral.ResumeLayout(false);
			this.tabGeneral.PerformLayout();
			this.tabControl.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

    /// <summary>
    /// Runs on the form's Load event. It copies each property into its control; nothing is written
    /// back until UnLoad.
    /// </summary>
    private void OnLoad(object sender, System.EventArgs e)
    {
      name.Text           = editBox.Name;
      description.Text    = editBox.Description;
      toolTip.Text        = editBox.ToolTip;
      isDetail.Checked    = editBox.IsDetail;
      xPos.Text           = editBox.Location.X.ToString();
      yPos.Text           = editBox.Location.Y.ToString();
      width.Text          = editBox.Size.Width.ToString();
      height.Text         = editBox.Size.Height.ToString();
      fontLabel.Font      = editBox.Font;
      // The edit box keeps its colours as names, and ColorFromName turns each one into a Color for
      // the panels.
      textColorPanel.BackColor = PageControl.ColorFromName(editBox.ForeColor);
      modifiedTextColorPanel.BackColor = PageControl.ColorFromName(editBox.ModifiedColor);
      backgroundColorPanel.BackColor = PageControl.ColorFromName(editBox.BackColor);
      // Each anchor side is tested on its own bit. For example, Top|Left checks Top and Left and
      // leaves Right and Bottom clear.
      anchorTop.Checked   = ((editBox.Anchor & AnchorStyles.Top   ) != 0); 
      anchorLeft.Checked  = ((editBox.Anchor & AnchorStyles.Left  ) != 0); 
      anchorRight.Checked = ((editBox.Anchor & AnchorStyles.Right ) != 0); 
      anchorBottom.Checked = ((editBox.Anchor & AnchorStyles.Bottom) != 0); 
      variableName.Text   = editBox.VariableName;
      readOnly.Checked    = editBox.ReadOnly;
      isAutoUpdate.Checked= editBox.IsAutoUpdate;
      borderStyle.SelectedItem = editBox.BorderStyle;
      textAlign.SelectedItem   = editBox.TextAlign;
      // These combo boxes keep the default editable style, so their Text can hold a name that is
      // not in the list.
      displayFormat.Text  = editBox.DisplayFormat;
      displayScale.Text   = editBox.DisplayScale;
    }

    /// <summary>
    /// Writes every control back to the edit box. Convert.ToInt32 throws on text that is not a
    /// whole number, so both callers run IsValid first.
    /// </summary>
    private void UnLoad()
    {
      editBox.Name              = name.Text;
      editBox.Description       = description.Text;
      editBox.ToolTip           = toolTip.Text;
      editBox.IsDetail          = isDetail.Checked;
      editBox.Location          = new Point(Convert.ToInt32(xPos.Text), Convert.ToInt32(yPos.Text));
      editBox.Size              = new Size(Convert.ToInt32(width.Text), Convert.ToInt32(height.Text));
      editBox.Font              = fontLabel.Font;
      editBox.ForeColor         = textColorPanel.BackColor.Name;
      editBox.ModifiedColor     = modifiedTextColorPanel.BackColor.Name;
      editBox.BackColor         = backgroundColorPanel.BackColor.Name;

      // Starts from None, so if every box is clear the edit box is anchored to no side.
      AnchorStyles anchor       = AnchorStyles.None;
      if (anchorTop.Checked)    anchor |= AnchorStyles.Top;
      if (anchorLeft.Checked)   anchor |= AnchorStyles.Left;
      if (anchorRight.Checked)  anchor |= AnchorStyles.Right;
      if (anchorBottom.Checked) anchor |= AnchorStyles.Bottom;

      editBox.Anchor            = anchor;
      editBox.VariableName      = variableName.Text;
      editBox.ReadOnly          = readOnly.Checked;
      editBox.IsAutoUpdate      = isAutoUpdate.Checked;
      // The casts undo the boxing of the enum items added in the constructor.
      editBox.BorderStyle       = (BorderStyle) borderStyle.SelectedItem;
      editBox.TextAlign         = (HorizontalAlignment) textAlign.SelectedItem;
      editBox.DisplayFormat     = displayFormat.Text;
      editBox.DisplayScale      = displayScale.Text;
    }

    private void OnEditFont(object sender, System.EventArgs e)
    {
      // The font dialog opens on the current sample font. It is disposed whether or not the user
      // confirms.
      PageControlFontDlg dlg = new PageControlFontDlg(fontLabel.Font);
      if (dlg.ShowDialog() == DialogResult.OK)
      {
        fontLabel.Font = dlg.Font;
      }
      dlg.Dispose();
    }

    private void OnEditTextColor(object sender, System.EventArgs e)
    {
      // The panel changes only on OK, and the new colour reaches the edit box only when UnLoad
      // runs.
      PageControlColorDlg dlg = new PageControlColorDlg(textColorPanel.BackColor);
      if (dlg.ShowDialog() == DialogResult.OK)
      {
        textColorPanel.BackColor = dlg.Color;
      }
    }

    private void OnEditModifiedColor(object sender, System.EventArgs e)
    {
      PageControlColorDlg dlg = new PageControlColorDlg(modifiedTextColorPanel.BackColor);
      if (dlg.ShowDialog() == DialogResult.OK)
      {
        modifiedTextColorPanel.BackColor = dlg.Color;
      }
    }

    private void OnEditBackgroundColor(object sender, System.EventArgs e)
    {
      PageControlColorDlg dlg = new PageControlColorDlg(backgroundColorPanel.BackColor);
      if (dlg.ShowDialog() == DialogResult.OK)
      {
        backgroundColorPanel.BackColor = dlg.Color;
      }
    }

    private void OnResetTextColor(object sender, System.EventArgs e)
    {
      // Default resets go through the system colour names, the same lookup OnLoad uses.
      textColorPanel.BackColor = PageControl.ColorFromName("ControlText");
    }

    private void OnResetBackgroundColor(object sender, System.EventArgs e)
    {
      backgroundColorPanel.BackColor = PageControl.ColorFromName("Window");
    }

		/// <summary>
		/// Scale entries are added first, for the application and then for each drive, and
		/// precision entries follow in the same order. Every drive entry uses the "Drive" prefix,
		/// so two drives with the same variable name add two identical items.
		/// </summary>
		private void InitDropDownLists()
		{
			AddScaleVariables("Application", application.GetArray("Application.Display.Units"));
			foreach (Drive drive in application.Drives)
			{
				AddScaleVariables("Drive", drive.GetArray("Drive.Display.Units"));
			}

			AddPrecisionVariables("Application", application.GetArray("Application.Display.Precision"));
			foreach (Drive drive in application.Drives)
			{
				AddPrecisionVariables("Drive", drive.GetArray("Drive.Display.Precision"));
			}
		}

		/// <summary>
		/// A null array adds nothing. Otherwise each variable becomes one item, so a variable named
		/// Speed under "Application" gives "Application.Display.Units.Speed".
		/// </summary>
		private void AddScaleVariables(string parent, Variables vc)
		{
			if (vc != null)
			{
				foreach(Variable v in vc)
				{
					displayScale.Items.Add(parent + ".Display.Units." + v.Name);
				}
			}
		}

		/// <summary>
		/// Builds items the same way as AddScaleVariables, but with ".Display.Precision." and into
		/// displayFormat.
		/// </summary>
		private void AddPrecisionVariables(string parent, Variables vc)
		{
			if (vc != null)
			{
				foreach(Variable v in vc)
				{
					displayFormat.Items.Add(parent + ".Display.Precision." + v.Name);
				}
			}
		}

    private void OnSelectVariable(object sender, System.EventArgs e)
    {
      // The picker opens at the current text. An empty result leaves the text box unchanged; the
      // two handlers below follow the same rule for scale and format.
      string sVarName = application.SelectVariable(variableName.Text);
      if (sVarName.Length > 0)
      {
        variableName.Text = sVarName;
      }
    }

    private void OnSelectScale(object sender, System.EventArgs e)
    {
      string sVarName = application.SelectVariable(displayScale.Text);
      if (sVarName.Length > 0)
      {
        displayScale.Text = sVarName;
      }
    }

    private void OnSelectFormat(object sender, System.EventArgs e)
    {
      string sVarName = application.SelectVariable(displayFormat.Text);
      if (sVarName.Length > 0)
      {
        displayFormat.Text = sVarName;
      }
    }

    private void OnEditEditBoxTrigger(object sender, System.EventArgs e)
    {
      // Runs outside the IsValid and UnLoad path, so whatever it changes does not wait for OK or
      // Apply.
      editBox.TriggerVariable.OnEditor();
    }

    /// <summary>
    /// The name must be non-empty and contain no space character. Position and size must be whole numbers.
    /// </summary>
    private bool IsValid()
    {
      // Only the space character is rejected, so a name containing a tab passes.
      if (name.Text.Length == 0 || name.Text.IndexOf(' ') >= 0)
      {
        PropertyValidationError(sIllegalName);
        return false;
      }

      // n is discarded; the parses only check the four fields. For example, "12.5" or an empty
      // field fails.
      int n;
      if (!int.TryParse(xPos.Text, out n) || !int.TryParse(yPos.Text, out n) ||
          !int.TryParse(width.Text, out n) || !int.TryParse(height.Text, out n))
      {
        PropertyValidationError(sIllegalPosSize);
        return false;
      }

      return true;
    }

    private void PropertyValidationError(string s)
    {
      // Shows the message modally over this dialog with an OK button and the Hand icon.
      MessageBox.Show(this, s,  sInvalidCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
    }

    /// <summary>
    /// btnOK carries DialogResult.OK, so the form closes after this handler unless DialogResult is
    /// reset. Setting None on a failed check keeps the dialog open for correction.
    /// </summary>
    private void OnOK(object sender, System.EventArgs e)
    {
      if (IsValid())
      {
        UnLoad();
      }
      else
        DialogResult = DialogResult.None;
    }

    private void OnApply(object sender, System.EventArgs e)
    {
      if (IsValid())
      {
        UnLoad();
        // UnLoad has already written to the edit box, so Cancel can no longer undo the change; it
        // is relabelled Close.
        btnCancel.Text = "&Close";
      }
    }
  }
}
