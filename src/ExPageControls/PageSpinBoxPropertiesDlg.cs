/*
 * Edits a PageSpinBox's properties in a three-tab dialog. The constructor fills the border-style
 * and alignment lists from their enums and the display-scale list from the application's and each
 * drive's unit arrays. OnLoad then copies the spin box's current values into the controls. OK and
 * Apply both run IsValid first, and only on success does UnLoad write the control values back to
 * the spin box. The font, colour, variable and scale pickers change only the dialog's controls, so
 * their results reach the spin box through UnLoad.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Melvanex.ExForms;
using Melvanex.ExCommon;
using Melvanex.ExVariables;

namespace Melvanex.ExPageControls
{
	/// <summary>
	/// Property editor for Spin Box control
	/// </summary>
	public class PageSpinBoxPropertiesDlg : Form
	{
		//----------------------------------------------------------------------
		const string sInvalidCaption = "Invalid SpinBox Property";
		/// <summary>
		/// IsValid shows this when the name box is empty or holds a space character, so both "" and
		/// "Spin 1" are rejected.
		/// </summary>
		const string sIllegalName = "Please provide a Name for the control that does not contain any spaces.";
		/// <summary>
		/// IsValid shows this when any of the four layout boxes fails int.TryParse, for example
		/// "12.5" or a blank box.
		/// </summary>
		const string sIllegalLayout = "Please provide whole numbers for the X, Y, Width and Height of the control.";

		//----------------------------------------------------------------------
		PageSpinBox spinBox;
		/// <summary>
		/// Supplies the display-unit arrays, the drive list and the SelectVariable picker that the
		/// dropdown and Select buttons rely on.
		/// </summary>
		ExApplication application;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="spinBox">PageSpinBox which is being modified.</param>
		/// <param name="application">ExApplication context</param>
		public PageSpinBoxPropertiesDlg(PageSpinBox spinBox, ExApplication application)
		{
			this.spinBox = spinBox;
			this.application = application;

			// Must come before the loops below because InitializeComponent is what creates
			// borderStyle and textAlign.
			InitializeComponent();

			// The items are the enum values themselves, not strings. OnLoad can therefore select
			// them by assigning the spin box's value, and UnLoad can cast SelectedItem straight
			// back.
			foreach (BorderStyle bs in Enum.GetValues(typeof(BorderStyle)))
				borderStyle.Items.Add(bs);
			
			foreach (HorizontalAlignment h in Enum.GetValues(typeof(HorizontalAlignment)))
				textAlign.Items.Add(h);

			// Relies on the application field assigned above.
			InitDropDownLists();
		}
		//......................................................................
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing"></param>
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
		//......................................................................
		private void OnLoad(object sender, System.EventArgs e)
		{
			// Runs on the form's Load event, after the constructor, so the dropdown lists are
			// already filled when SelectedItem is assigned below.
			name.Text = spinBox.Name;
			description.Text = spinBox.Description;
			toolTip.Text = spinBox.ToolTip;
			isDetail.Checked = spinBox.IsDetail;

			xPos.Text = spinBox.Location.X.ToString();
			yPos.Text = spinBox.Location.Y.ToString();
			width.Text = spinBox.Size.Width.ToString();
			height.Text = spinBox.Size.Height.ToString();

            // Assigning a Value outside the up-down's Minimum..Maximum (±100000000, the increment
            // 0..100000000 as a spin box takes no negative step) throws ArgumentOutOfRangeException.
            minimum.Value = spinBox.Minimum;
            maximum.Value = spinBox.Maximum;
            increment.Value = spinBox.Increment;

			fontLabel.Font = spinBox.Font;
			// The spin box keeps its colours as name strings. Here they become Color values for
			// the swatch panels, and UnLoad turns them back into names.
			textColorPanel.BackColor = PageControl.ColorFromName(spinBox.ForeColor);
			modifiedTextColorPanel.BackColor = PageControl.ColorFromName(spinBox.ModifiedColor);
			backgroundColorPanel.BackColor = PageControl.ColorFromName(spinBox.BackColor);

			// Each box mirrors one flag of the Anchor bitmask; for example, Top|Left checks only
			// the first two boxes.
			anchorTop.Checked = ((spinBox.Anchor & AnchorStyles.Top) != 0);
			anchorLeft.Checked = ((spinBox.Anchor & AnchorStyles.Left) != 0);
			anchorRight.Checked = ((spinBox.Anchor & AnchorStyles.Right) != 0);
			anchorBottom.Checked = ((spinBox.Anchor & AnchorStyles.Bottom) != 0);

			variableName.Text = spinBox.VariableName;
			readOnly.Checked = spinBox.ReadOnly;
			isAutoUpdate.Checked = spinBox.IsAutoUpdate;
			// Every defined value of each enum is in its list, so any defined value held by the
			// spin box is found and selected.
			borderStyle.SelectedItem = spinBox.BorderStyle;
			textAlign.SelectedItem = spinBox.TextAlign;
			// The scale combo uses the default editable style, so its text may hold a name that is
			// not among its items.
			displayScale.Text = spinBox.DisplayScale;
		}
		//......................................................................
		private void UnLoad()
		{
			// Assumes IsValid has just passed; OnOK and OnApply only call this after it returns
			// true.
			spinBox.Name = name.Text;
			spinBox.Description = description.Text;
			spinBox.ToolTip = toolTip.Text;
			spinBox.IsDetail = isDetail.Checked;

            // The up-down ranges lie within ±100000000, which fits in an int, so these casts cannot
            // overflow; any fraction would be truncated.
            spinBox.Minimum = (int)minimum.Value;
            spinBox.Maximum = (int)maximum.Value;
            spinBox.Increment = (int)increment.Value;

			// IsValid has checked that each of these boxes holds an integer.
			spinBox.Location = new Point(Convert.ToInt32(xPos.Text), Convert.ToInt32(yPos.Text));
			spinBox.Size = new Size(Convert.ToInt32(width.Text), Convert.ToInt32(height.Text));

			spinBox.Font = fontLabel.Font;
			// Color.Name gives the known-colour name for named colours, or the hex ARGB digits for
			// a colour built from values.
			spinBox.ForeColor = textColorPanel.BackColor.Name;
			spinBox.ModifiedColor = modifiedTextColorPanel.BackColor.Name;
			spinBox.BackColor = backgroundColorPanel.BackColor.Name;

			// The anchor is rebuilt from None, so an unchecked box clears its flag, and all four
			// unchecked gives AnchorStyles.None.
			AnchorStyles anchorNew = AnchorStyles.None;
			if (anchorTop.Checked)
				anchorNew |= AnchorStyles.Top;
			if (anchorLeft.Checked)
				anchorNew |= AnchorStyles.Left;
			if (anchorRight.Checked)
				anchorNew |= AnchorStyles.Right;
			if (anchorBottom.Checked)
				anchorNew |= AnchorStyles.Bottom;
			spinBox.Anchor = anchorNew;

			spinBox.VariableName = variableName.Text;
			spinBox.ReadOnly = readOnly.Checked;
			spinBox.IsAutoUpdate = isAutoUpdate.Checked;
			// Casts the boxed enum item added in the constructor back to its type.
			spinBox.BorderStyle = (BorderStyle)borderStyle.SelectedItem;
			spinBox.TextAlign = (HorizontalAlignment)textAlign.SelectedItem;
			spinBox.DisplayScale = displayScale.Text;
		}

		#region Windows Form Designer generated code
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnApply;
		private System.Windows.Forms.TabPage tabAppearance;
		private System.Windows.Forms.Button btnBackGround;
		private System.Windows.Forms.Button btnTextColor;
		private System.Windows.Forms.Panel textColorPanel;
		private System.Windows.Forms.Button editTextColor;
		private System.Windows.Forms.Button editBackgroundColor;
		private System.Windows.Forms.Panel backgroundColorPanel;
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
		private System.Windows.Forms.TabControl tabControl;
        /// <summary>
        /// Required designer variable.
        /// </summary>

		private System.ComponentModel.Container components = null;
        private NumericUpDown increment;
        private Label label8;
        private NumericUpDown maximum;
        private Label label5;
        private NumericUpDown minimum;
        private Label label4;

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageSpinBoxPropertiesDlg));
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnApply = new System.Windows.Forms.Button();
			this.tabAppearance = new System.Windows.Forms.TabPage();
			this.btnBackGround = new System.Windows.Forms.Button();
			this.btnTextColor = new System.Windows.Forms.Button();
			this.textColorPanel = new System.Windows.Forms.Panel();
			this.editTextColor = new System.Windows.Forms.Button();
			this.editBackgroundColor = new System.Windows.Forms.Button();
			this.backgroundColorPanel = new System.Windows.Forms.Panel();
			this.fontLabel = new System.Windows.Forms.Label();
			this.editFont = new System.Windows.Forms.Button();
			this.borderStyle = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.textAlign = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.editModifiedTextColor = new System.Windows.Forms.Button();
			this.modifiedTextColorPanel = new System.Windows.Forms.Panel();
			this.tabLayout = new System.Windows.Forms.TabPage();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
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
			this.tabGeneral = new System.Windows.Forms.TabPage();
			this.increment = new System.Windows.Forms.NumericUpDown();
			this.label8 = new System.Windows.Forms.Label();
			this.maximum = new System.Windows.Forms.NumericUpDown();
			this.label5 = new System.Windows.Forms.Label();
			this.minimum = new System.Windows.Forms.NumericUpDown();
			this.label4 = new System.Windows.Forms.Label();
			this.btnTrigEdit = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.toolTip = new System.Windows.Forms.TextBox();
			this.variableName = new System.Windows.Forms.TextBox();
			this.name = new System.Windows.Forms.TextBox();
			this.description = new System.Windows.Forms.TextBox();
			this.btnVarSelect = new System.Windows.Forms.Button();
			this.label6 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.displayScale = new System.Windows.Forms.ComboBox();
			this.label9 = new System.Windows.Forms.Label();
			this.isDetail = new System.Windows.Forms.CheckBox();
			this.readOnly = new System.Windows.Forms.CheckBox();
			this.isAutoUpdate = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.btnScaleSelect = new System.Windows.Forms.Button();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabAppearance.SuspendLayout();
			this.tabLayout.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.anchorGroup.SuspendLayout();
			this.tabGeneral.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.increment)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.maximum)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.minimum)).BeginInit();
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
			// textColorPanel
			// 
			this.textColorPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.textColorPanel.Location = new System.Drawing.Point(120, 152);
			this.textColorPanel.Name = "textColorPanel";
			this.textColorPanel.Size = new System.Drawing.Size(24, 24);
			this.textColorPanel.TabIndex = 18;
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
			// editBackgroundColor
			// 
			this.editBackgroundColor.Location = new System.Drawing.Point(8, 216);
			this.editBackgroundColor.Name = "editBackgroundColor";
			this.editBackgroundColor.Size = new System.Drawing.Size(100, 24);
			this.editBackgroundColor.TabIndex = 15;
			this.editBackgroundColor.Text = "Background...";
			this.editBackgroundColor.Click += new System.EventHandler(this.OnEditBackgroundColor);
			// 
			// backgroundColorPanel
			// 
			this.backgroundColorPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.backgroundColorPanel.Location = new System.Drawing.Point(120, 216);
			this.backgroundColorPanel.Name = "backgroundColorPanel";
			this.backgroundColorPanel.Size = new System.Drawing.Size(24, 24);
			this.backgroundColorPanel.TabIndex = 17;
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
			// editFont
			// 
			this.editFont.Location = new System.Drawing.Point(8, 120);
			this.editFont.Name = "editFont";
			this.editFont.Size = new System.Drawing.Size(100, 24);
			this.editFont.TabIndex = 13;
			this.editFont.Text = "Font...";
			this.editFont.Click += new System.EventHandler(this.OnEditFont);
			// 
			// borderStyle
			// 
			this.borderStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.borderStyle.Location = new System.Drawing.Point(8, 24);
			this.borderStyle.Name = "borderStyle";
			this.borderStyle.Size = new System.Drawing.Size(184, 21);
			this.borderStyle.TabIndex = 11;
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
			// textAlign
			// 
			this.textAlign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.textAlign.Location = new System.Drawing.Point(8, 72);
			this.textAlign.Name = "textAlign";
			this.textAlign.Size = new System.Drawing.Size(184, 21);
			this.textAlign.TabIndex = 11;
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
			// editModifiedTextColor
			// 
			this.editModifiedTextColor.Location = new System.Drawing.Point(8, 184);
			this.editModifiedTextColor.Name = "editModifiedTextColor";
			this.editModifiedTextColor.Size = new System.Drawing.Size(100, 24);
			this.editModifiedTextColor.TabIndex = 15;
			this.editModifiedTextColor.Text = "Modified Text...";
			this.editModifiedTextColor.Click += new System.EventHandler(this.OnEditModifiedColor);
			// 
			// modifiedTextColorPanel
			// 
			this.modifiedTextColorPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.modifiedTextColorPanel.Location = new System.Drawing.Point(120, 184);
			this.modifiedTextColorPanel.Name = "modifiedTextColorPanel";
			this.modifiedTextColorPanel.Size = new System.Drawing.Size(24, 24);
			this.modifiedTextColorPanel.TabIndex = 18;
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
			// xPos
			// 
			this.xPos.Location = new System.Drawing.Point(56, 24);
			this.xPos.Name = "xPos";
			this.xPos.Size = new System.Drawing.Size(40, 20);
			this.xPos.TabIndex = 1;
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
			// yPos
			// 
			this.yPos.Location = new System.Drawing.Point(56, 48);
			this.yPos.Name = "yPos";
			this.yPos.Size = new System.Drawing.Size(40, 20);
			this.yPos.TabIndex = 1;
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
			// width
			// 
			this.width.Location = new System.Drawing.Point(56, 72);
			this.width.Name = "width";
			this.width.Size = new System.Drawing.Size(40, 20);
			this.width.TabIndex = 1;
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
			// height
			// 
			this.height.Location = new System.Drawing.Point(56, 96);
			this.height.Name = "height";
			this.height.Size = new System.Drawing.Size(40, 20);
			this.height.TabIndex = 1;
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
			// anchorTop
			// 
			this.anchorTop.Location = new System.Drawing.Point(16, 24);
			this.anchorTop.Name = "anchorTop";
			this.anchorTop.Size = new System.Drawing.Size(64, 16);
			this.anchorTop.TabIndex = 0;
			this.anchorTop.Text = "Top";
			// 
			// anchorLeft
			// 
			this.anchorLeft.Location = new System.Drawing.Point(16, 40);
			this.anchorLeft.Name = "anchorLeft";
			this.anchorLeft.Size = new System.Drawing.Size(64, 16);
			this.anchorLeft.TabIndex = 0;
			this.anchorLeft.Text = "Left";
			// 
			// anchorRight
			// 
			this.anchorRight.Location = new System.Drawing.Point(16, 56);
			this.anchorRight.Name = "anchorRight";
			this.anchorRight.Size = new System.Drawing.Size(64, 16);
			this.anchorRight.TabIndex = 0;
			this.anchorRight.Text = "Right";
			// 
			// anchorBottom
			// 
			this.anchorBottom.Location = new System.Drawing.Point(16, 72);
			this.anchorBottom.Name = "anchorBottom";
			this.anchorBottom.Size = new System.Drawing.Size(64, 16);
			this.anchorBottom.TabIndex = 0;
			this.anchorBottom.Text = "Bottom";
			// 
			// tabGeneral
			// 
			this.tabGeneral.Controls.Add(this.increment);
			this.tabGeneral.Controls.Add(this.label8);
			this.tabGeneral.Controls.Add(this.maximum);
			this.tabGeneral.Controls.Add(this.label5);
			this.tabGeneral.Controls.Add(this.minimum);
			this.tabGeneral.Controls.Add(this.label4);
			this.tabGeneral.Controls.Add(this.btnTrigEdit);
			this.tabGeneral.Controls.Add(this.label3);
			this.tabGeneral.Controls.Add(this.toolTip);
			this.tabGeneral.Controls.Add(this.variableName);
			this.tabGeneral.Controls.Add(this.name);
			this.tabGeneral.Controls.Add(this.description);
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
			this.tabGeneral.Location = new System.Drawing.Point(4, 22);
			this.tabGeneral.Name = "tabGeneral";
			this.tabGeneral.Size = new System.Drawing.Size(448, 367);
			this.tabGeneral.TabIndex = 0;
			this.tabGeneral.Text = "General";
			this.tabGeneral.UseVisualStyleBackColor = true;
			// 
			// increment
			// 
			this.increment.Location = new System.Drawing.Point(239, 272);
			this.increment.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
			this.increment.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.increment.Name = "increment";
			this.increment.Size = new System.Drawing.Size(63, 20);
			this.increment.TabIndex = 37;
			this.increment.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(239, 256);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(63, 17);
			this.label8.TabIndex = 36;
			this.label8.Text = "Increment";
			this.label8.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// maximum
			// 
			this.maximum.Location = new System.Drawing.Point(121, 272);
			this.maximum.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
			this.maximum.Minimum = new decimal(new int[] {
            100000000,
            0,
            0,
            -2147483648});
			this.maximum.Name = "maximum";
			this.maximum.Size = new System.Drawing.Size(63, 20);
			this.maximum.TabIndex = 35;
			this.maximum.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(121, 256);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(63, 17);
			this.label5.TabIndex = 34;
			this.label5.Text = "Maximum";
			this.label5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// minimum
			// 
			this.minimum.Location = new System.Drawing.Point(8, 272);
			this.minimum.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
			this.minimum.Minimum = new decimal(new int[] {
            100000000,
            0,
            0,
            -2147483648});
			this.minimum.Name = "minimum";
			this.minimum.Size = new System.Drawing.Size(63, 20);
			this.minimum.TabIndex = 33;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 256);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(63, 17);
			this.label4.TabIndex = 32;
			this.label4.Text = "Minimum";
			this.label4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// btnTrigEdit
			// 
			this.btnTrigEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnTrigEdit.Location = new System.Drawing.Point(336, 316);
			this.btnTrigEdit.Name = "btnTrigEdit";
			this.btnTrigEdit.Size = new System.Drawing.Size(104, 20);
			this.btnTrigEdit.TabIndex = 31;
			this.btnTrigEdit.Text = "Edit Triggers";
			this.btnTrigEdit.Click += new System.EventHandler(this.OnEditNumericUpDownTrigger);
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
			// toolTip
			// 
			this.toolTip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.toolTip.Location = new System.Drawing.Point(8, 128);
			this.toolTip.Name = "toolTip";
			this.toolTip.Size = new System.Drawing.Size(432, 20);
			this.toolTip.TabIndex = 30;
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
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 8);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(80, 16);
			this.label6.TabIndex = 18;
			this.label6.Text = "Name";
			this.label6.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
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
			// displayScale
			// 
			this.displayScale.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.displayScale.Location = new System.Drawing.Point(8, 224);
			this.displayScale.Name = "displayScale";
			this.displayScale.Size = new System.Drawing.Size(320, 21);
			this.displayScale.TabIndex = 16;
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
			// isDetail
			// 
			this.isDetail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.isDetail.Location = new System.Drawing.Point(8, 345);
			this.isDetail.Name = "isDetail";
			this.isDetail.Size = new System.Drawing.Size(208, 16);
			this.isDetail.TabIndex = 3;
			this.isDetail.Text = "Detail (normally hidden)";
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
			// isAutoUpdate
			// 
			this.isAutoUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.isAutoUpdate.Location = new System.Drawing.Point(8, 329);
			this.isAutoUpdate.Name = "isAutoUpdate";
			this.isAutoUpdate.Size = new System.Drawing.Size(208, 16);
			this.isAutoUpdate.TabIndex = 3;
			this.isAutoUpdate.Text = "Auto Update To Drive";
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
			// PageSpinBoxPropertiesDlg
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
			this.Name = "PageSpinBoxPropertiesDlg";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "SpinBox Properties";
			this.Load += new System.EventHandler(this.OnLoad);
			this.tabAppearance.ResumeLayout(false);
			this.tabLayout.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.anchorGroup.ResumeLayout(false);
			this.tabGeneral.ResumeLayout(false);
			this.tabGeneral.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.increment)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.maximum)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.minimum)).EndInit();
			this.tabControl.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		//......................................................................
		private void OnEditFont(object sender, System.EventArgs e)
		{
			// The picker starts from the preview label's font. On OK the label takes the new font,
			// and UnLoad later copies it to the spin box.
			PageControlFontDlg dlg = new PageControlFontDlg(fontLabel.Font);
			if (dlg.ShowDialog() == DialogResult.OK)
				fontLabel.Font = dlg.Font;
			dlg.Dispose();
		}
		//......................................................................
		private void OnEditTextColor(object sender, System.EventArgs e)
		{
			// Only the swatch panel changes here; UnLoad reads its BackColor when the user
			// confirms.
			PageControlColorDlg dlg = new PageControlColorDlg(textColorPanel.BackColor);
			if (dlg.ShowDialog() == DialogResult.OK)
				textColorPanel.BackColor = dlg.Color;
		}
		//......................................................................
		private void OnEditModifiedColor(object sender, System.EventArgs e)
		{
			PageControlColorDlg dlg = new PageControlColorDlg(modifiedTextColorPanel.BackColor);
			if (dlg.ShowDialog() == DialogResult.OK)
				modifiedTextColorPanel.BackColor = dlg.Color;
		}
		//......................................................................
		private void OnEditBackgroundColor(object sender, System.EventArgs e)
		{
			PageControlColorDlg dlg = new PageControlColorDlg(backgroundColorPanel.BackColor);
			if (dlg.ShowDialog() == DialogResult.OK)
				backgroundColorPanel.BackColor = dlg.Color;
		}
		//......................................................................
		private void OnResetTextColor(object sender, System.EventArgs e)
		{
			// The Default buttons set the swatch from a colour name, and UnLoad then stores that
			// colour's Name.
			textColorPanel.BackColor = PageControl.ColorFromName("ControlText");
		}
		//......................................................................
		private void OnResetBackgroundColor(object sender, System.EventArgs e)
		{
			backgroundColorPanel.BackColor = PageControl.ColorFromName("Window");
		}
		//......................................................................
		private void InitDropDownLists()
		{
			// Application units get the prefix "Application", and each drive's units get "Drive".
			// Two drives that share a unit name therefore add the same string twice.
			AddScaleVariables("Application", application.GetArray("Application.Display.Units"));
			foreach (Melvanex.ExDrives.Drive d in application.Drives)
				AddScaleVariables("Drive", d.GetArray("Drive.Display.Units"));
		}
		//......................................................................
		private void AddScaleVariables(string parent, Variables vc)
		{
			// A missing array adds nothing, so an application or drive without display units
			// leaves the list unchanged.
			if(vc != null)
			{
				// For example, parent "Drive" and a variable named rpm give the item
				// "Drive.Display.Units.rpm".
				foreach (Variable v in vc)
					displayScale.Items.Add(parent + ".Display.Units." + v.Name);
			}
		}
		//......................................................................
		private void OnSelectVariable(object sender, System.EventArgs e)
		{
			// Passes the current text to the picker. An empty result leaves the box as it was.
			string varName = application.SelectVariable(variableName.Text);
			if(varName.Length != 0)
				variableName.Text = varName;
		}
		//......................................................................
		private void OnSelectScale(object sender, System.EventArgs e)
		{
			string varName = application.SelectVariable(displayScale.Text);
			if(varName.Length != 0)
				displayScale.Text = varName;
		}
		//......................................................................
		private void OnEditNumericUpDownTrigger(object sender, System.EventArgs e)
		{
			// Works on spinBox.TriggerVariable directly rather than on a dialog control, so UnLoad
			// plays no part in it.
			spinBox.TriggerVariable.OnEditor();
		}
		//......................................................................
		private bool IsValid()
		{
			if(name.Text.Length == 0 || name.Text.IndexOf(' ') >= 0)
			{
				PropertyValidationError(sIllegalName);
				return false;
			}
			int n;
			// n only receives the parse result and is discarded. Evaluation stops at the first box
			// that fails, and signed values such as "-5" pass.
			if(!int.TryParse(xPos.Text, out n) || !int.TryParse(yPos.Text, out n) ||
				!int.TryParse(width.Text, out n) || !int.TryParse(height.Text, out n))
			{
				PropertyValidationError(sIllegalLayout);
				return false;
			}

			return true;
		}
		//......................................................................
		private void PropertyValidationError(string s)
		{
			// Passing this as the owner keeps the message box modal over the dialog.
			MessageBox.Show(this, s, sInvalidCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
		//......................................................................
		private void OnOK(object sender, System.EventArgs e)
		{
			// btnOK carries DialogResult.OK, so the form would close after this handler. Resetting
			// it to None keeps the dialog open with the user's entries intact.
			if(IsValid())
				UnLoad();
			else DialogResult = DialogResult.None;
		}
		//......................................................................
		private void OnApply(object sender, System.EventArgs e)
		{
			if(IsValid())
			{
				UnLoad();
				// The changes are now written to the spin box, so the button only closes the
				// dialog from here on; the ampersand gives it an Alt+C access key.
				btnCancel.Text = "&Close";
			}
		}
	}
}
