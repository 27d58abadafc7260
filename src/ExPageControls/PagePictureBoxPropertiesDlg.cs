/*
 * Edits a PagePictureBox in a tabbed dialog. OnLoad copies the control's name, description,
 * tooltip, detail flag, position, size, anchor edges, image file and size mode into the fields,
 * and UnLoad writes them back to the same object. OK and Apply both run IsValid first, so UnLoad
 * only converts layout text that parses as an int. A failed check on OK clears DialogResult so the
 * form stays open. Cancel writes nothing, but any changes already applied stay on the control.
 */
#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Melvanex.Support;
using Melvanex.ExTags;
using Melvanex.ExForms;

#endregion

namespace Melvanex.ExPageControls {
	/// <summary>
	/// Property dialog for a PagePictureBox.
	/// </summary>
	public class PagePictureBoxPropertiesDlg : System.Windows.Forms.Form {

		/// <summary>
		/// Caption for every validation message box shown by PropertyValidationError.
		/// </summary>
		private const string sInvalidCaption = "Invalid Button Property";
		private const string sIllegalName = "Please provide a Name for the control that does not contain any spaces.";
		private const string sIllegalLayout = "Please provide whole numbers for the X, Y, Width and Height of the control.";

		/// <summary>
		/// The object passed to the constructor, read by OnLoad and written by UnLoad.
		/// </summary>
		private PagePictureBox pictureBox;
		private ExApplication application;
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
		private System.Windows.Forms.Label label7;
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
		private System.Windows.Forms.TextBox image;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox toolTip;
		private System.Windows.Forms.Button btnTrigEdit;
		private System.ComponentModel.Container components;

		public PagePictureBoxPropertiesDlg(PagePictureBox pictureBox, ExApplication application) {
			this.pictureBox = pictureBox;
			this.application = application;
			InitializeComponent();

			// Adds every PictureBoxSizeMode value as an item, so OnLoad can select by value and
			// UnLoad can cast SelectedItem back. This must follow InitializeComponent, because
			// style is null before that call.
			foreach ( PictureBoxSizeMode mode in Enum.GetValues ( typeof ( PictureBoxSizeMode ) ) )
				style.Items.Add ( mode );

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		private void OnLoad(object sender, System.EventArgs e) {

			// Load up the form with current picture box properties.

			name.Text = pictureBox.Name;
			description.Text = pictureBox.Description;
			toolTip.Text = pictureBox.ToolTip;
			isDetail.Checked = pictureBox.IsDetail;

			xPos.Text = pictureBox.Location.X.ToString();
			yPos.Text = pictureBox.Location.Y.ToString();
			width.Text = pictureBox.Size.Width.ToString();
			height.Text = pictureBox.Size.Height.ToString();

			// Each box tests one flag bit; for example, an Anchor of Top|Left checks only the
			// first two boxes.
			anchorTop.Checked = (pictureBox.Anchor & AnchorStyles.Top) != 0;
			anchorLeft.Checked = (pictureBox.Anchor & AnchorStyles.Left) != 0;
			anchorRight.Checked = (pictureBox.Anchor & AnchorStyles.Right) != 0;
			anchorBottom.Checked = (pictureBox.Anchor & AnchorStyles.Bottom) != 0;

			image.Text = pictureBox.ImageFile;

			style.SelectedItem = pictureBox.SizeMode;

		}

		private void UnLoad() {

			// Update the picture box's properties from form fields

			pictureBox.Name = name.Text;
			pictureBox.Description = description.Text;
			pictureBox.ToolTip = toolTip.Text;
			pictureBox.IsDetail = isDetail.Checked;

			// IsValid has checked that these boxes hold whole numbers.
			pictureBox.Location = new Point(Convert.ToInt32(xPos.Text), Convert.ToInt32(yPos.Text));
			pictureBox.Size = new Size(Convert.ToInt32(width.Text), Convert.ToInt32(height.Text));

			// Starting from None clears edges that are unchecked; if no box is checked, the
			// control gets AnchorStyles.None.
			AnchorStyles anchor = AnchorStyles.None;
			if (anchorTop.Checked) anchor |= AnchorStyles.Top;
			if (anchorLeft.Checked) anchor |= AnchorStyles.Left;
			if (anchorRight.Checked) anchor |= AnchorStyles.Right;
			if (anchorBottom.Checked) anchor |= AnchorStyles.Bottom;

			pictureBox.Anchor = anchor;

			pictureBox.ImageFile = image.Text;

			// The cast relies on a selection; style is a DropDownList and OnLoad selected the
			// current mode, so the item is a PictureBoxSizeMode.
			pictureBox.SizeMode = (PictureBoxSizeMode) style.SelectedItem;

		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {

			System.ComponentModel.ComponentResourceManager resources =
				new System.ComponentModel.ComponentResourceManager(typeof(PagePictureBoxPropertiesDlg));

			btnOK = new System.Windows.Forms.Button();
			btnCancel = new System.Windows.Forms.Button();
			tabControl = new System.Windows.Forms.TabControl();
			tabGeneral = new System.Windows.Forms.TabPage();
			btnTrigEdit = new System.Windows.Forms.Button();
			btnTextVarSelect = new System.Windows.Forms.Button();
			image = new System.Windows.Forms.TextBox();
			label6 = new System.Windows.Forms.Label();
			name = new System.Windows.Forms.TextBox();
			label11 = new System.Windows.Forms.Label();
			description = new System.Windows.Forms.TextBox();
			label2 = new System.Windows.Forms.Label();
			isDetail = new System.Windows.Forms.CheckBox();
			label1 = new System.Windows.Forms.Label();
			toolTip = new System.Windows.Forms.TextBox();
			tabAppearance = new System.Windows.Forms.TabPage();
			style = new System.Windows.Forms.ComboBox();
			label7 = new System.Windows.Forms.Label();
			tabLayout = new System.Windows.Forms.TabPage();
			groupBox2 = new System.Windows.Forms.GroupBox();
			xPos = new System.Windows.Forms.TextBox();
			label15 = new System.Windows.Forms.Label();
			yPos = new System.Windows.Forms.TextBox();
			label16 = new System.Windows.Forms.Label();
			width = new System.Windows.Forms.TextBox();
			label17 = new System.Windows.Forms.Label();
			height = new System.Windows.Forms.TextBox();
			label18 = new System.Windows.Forms.Label();
			anchorGroup = new System.Windows.Forms.GroupBox();
			anchorTop = new System.Windows.Forms.CheckBox();
			anchorLeft = new System.Windows.Forms.CheckBox();
			anchorRight = new System.Windows.Forms.CheckBox();
			anchorBottom = new System.Windows.Forms.CheckBox();
			btnApply = new System.Windows.Forms.Button();
			helpProvider = new System.Windows.Forms.HelpProvider();
			tabControl.SuspendLayout();
			tabGeneral.SuspendLayout();
			tabAppearance.SuspendLayout();
			tabLayout.SuspendLayout();
			groupBox2.SuspendLayout();
			anchorGroup.SuspendLayout();
			SuspendLayout();
			// 
			// btnOK
			// 
			btnOK.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			helpProvider.SetHelpString(btnOK, "Updates the control with any property changes made and closes the dialog.");
			btnOK.Location = new System.Drawing.Point(440, 210);
			btnOK.Name = "btnOK";
			helpProvider.SetShowHelp(btnOK, true);
			btnOK.Size = new System.Drawing.Size(75, 23);
			btnOK.TabIndex = 0;
			btnOK.Text = "OK";
			btnOK.Click += new System.EventHandler(OnOK);
			// 
			// btnCancel
			// 
			btnCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			helpProvider.SetHelpString(btnCancel, "Closes the dialog without making any changes to the control's properties.");
			btnCancel.Location = new System.Drawing.Point(440, 242);
			btnCancel.Name = "btnCancel";
			helpProvider.SetShowHelp(btnCancel, true);
			btnCancel.Size = new System.Drawing.Size(75, 23);
			btnCancel.TabIndex = 0;
			btnCancel.Text = "Cancel";
			// 
			// tabControl
			// 
			tabControl.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right);
			tabControl.Controls.Add(tabGeneral);
			tabControl.Controls.Add(tabAppearance);
			tabControl.Controls.Add(tabLayout);
			tabControl.Location = new System.Drawing.Point(8, 8);
			tabControl.Name = "tabControl";
			tabControl.SelectedIndex = 0;
			tabControl.Size = new System.Drawing.Size(424, 258);
			tabControl.TabIndex = 3;
			// 
			// tabGeneral
			// 
			tabGeneral.Controls.Add(btnTrigEdit);
			tabGeneral.Controls.Add(btnTextVarSelect);
			tabGeneral.Controls.Add(image);
			tabGeneral.Controls.Add(label6);
			tabGeneral.Controls.Add(name);
			tabGeneral.Controls.Add(label11);
			tabGeneral.Controls.Add(description);
			tabGeneral.Controls.Add(label2);
			tabGeneral.Controls.Add(isDetail);
			tabGeneral.Controls.Add(label1);
			tabGeneral.Controls.Add(toolTip);
			tabGeneral.Location = new System.Drawing.Point(4, 22);
			tabGeneral.Name = "tabGeneral";
			tabGeneral.Size = new System.Drawing.Size(416, 232);
			tabGeneral.TabIndex = 0;
			tabGeneral.Text = "General";
			// 
			// btnTrigEdit
			// 
			btnTrigEdit.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			helpProvider.SetHelpString(btnTrigEdit, "Opens the trigger pattern editor to view or modify the list of changes executed when a trigger point is reached.");
			btnTrigEdit.Location = new System.Drawing.Point(264, 203);
			btnTrigEdit.Name = "btnTrigEdit";
			helpProvider.SetShowHelp(btnTrigEdit, true);
			btnTrigEdit.Size = new System.Drawing.Size(144, 23);
			btnTrigEdit.TabIndex = 31;
			btnTrigEdit.Text = "Edit Triggers";
			btnTrigEdit.Click += new System.EventHandler(OnEditPictureTrigger);
			// 
			// btnTextVarSelect
			// 
			btnTextVarSelect.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			helpProvider.SetHelpString(btnTextVarSelect, "Select the image file.");
			btnTextVarSelect.Location = new System.Drawing.Point(304, 168);
			btnTextVarSelect.Name = "btnTextVarSelect";
			helpProvider.SetShowHelp(btnTextVarSelect, true);
			btnTextVarSelect.Size = new System.Drawing.Size(104, 20);
			btnTextVarSelect.TabIndex = 29;
			btnTextVarSelect.Text = "Lookup Image";
			btnTextVarSelect.Click += new System.EventHandler(OnSelectImage);
			// 
			// image
			// 
			image.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right);
			helpProvider.SetHelpString(image, "The file name for the image to display.");
			image.Location = new System.Drawing.Point(8, 168);
			image.Name = "image";
			helpProvider.SetShowHelp(image, true);
			image.Size = new System.Drawing.Size(288, 20);
			image.TabIndex = 28;
			// 
			// label6
			// 
			label6.Location = new System.Drawing.Point(8, 8);
			label6.Name = "label6";
			label6.Size = new System.Drawing.Size(80, 16);
			label6.TabIndex = 25;
			label6.Text = "Name";
			label6.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// name
			// 
			name.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right);
			name.BackColor = System.Drawing.SystemColors.Control;
			name.ForeColor = System.Drawing.SystemColors.Highlight;
			helpProvider.SetHelpString(name, "The internal name for the control is used to identify the control in Page XML file. A non-empty name must be provided that contains no spaces.");
			name.Location = new System.Drawing.Point(8, 24);
			name.Name = "name";
			helpProvider.SetShowHelp(name, true);
			name.Size = new System.Drawing.Size(400, 20);
			name.TabIndex = 27;
			// 
			// label11
			// 
			label11.Location = new System.Drawing.Point(8, 48);
			label11.Name = "label11";
			label11.Size = new System.Drawing.Size(80, 16);
			label11.TabIndex = 23;
			label11.Text = "Description";
			label11.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// description
			// 
			description.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right);
			helpProvider.SetHelpString(description, "A short description of the control\'s purpose may be provided as an aid to user. " +
				"If non-empty, the description will be shown as a \'tool-tip\' when the mouse hover" +
				"s over the control.");
			description.Location = new System.Drawing.Point(8, 64);
			description.Multiline = true;
			description.Name = "description";
			description.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			helpProvider.SetShowHelp(description, true);
			description.Size = new System.Drawing.Size(400, 40);
			description.TabIndex = 26;
			// 
			// label2
			// 
			label2.Location = new System.Drawing.Point(8, 152);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(176, 16);
			label2.TabIndex = 24;
			label2.Text = "Image";
			label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// isDetail
			// 
			isDetail.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			helpProvider.SetHelpString(isDetail, "If checked, the control will normally not be visible on the Page. The Page must " +
				"be put in \'Show Details\' mode to view hidden controls.");
			isDetail.Location = new System.Drawing.Point(8, 210);
			isDetail.Name = "isDetail";
			helpProvider.SetShowHelp(isDetail, true);
			isDetail.Size = new System.Drawing.Size(176, 16);
			isDetail.TabIndex = 3;
			isDetail.Text = "Detail (normally hidden)";
			// 
			// label1
			// 
			helpProvider.SetHelpString(label1, "");
			label1.Location = new System.Drawing.Point(8, 112);
			label1.Name = "label1";
			helpProvider.SetShowHelp(label1, true);
			label1.Size = new System.Drawing.Size(176, 16);
			label1.TabIndex = 24;
			label1.Text = "ToolTip";
			label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// toolTip
			// 
			toolTip.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right);
			helpProvider.SetHelpString(toolTip, "Text given for the ToolTip will be displayed when the mouse hovers over the contr" +
				"ol as an informational tip the user.");
			toolTip.Location = new System.Drawing.Point(8, 128);
			toolTip.Name = "toolTip";
			helpProvider.SetShowHelp(toolTip, true);
			toolTip.Size = new System.Drawing.Size(400, 20);
			toolTip.TabIndex = 28;
			// 
			// tabAppearance
			// 
			tabAppearance.Controls.Add(style);
			tabAppearance.Controls.Add(label7);
			tabAppearance.Location = new System.Drawing.Point(4, 22);
			tabAppearance.Name = "tabAppearance";
			tabAppearance.Size = new System.Drawing.Size(416, 232);
			tabAppearance.TabIndex = 2;
			tabAppearance.Text = "Appearance";
			// 
			// style
			// 
			style.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			helpProvider.SetHelpString(style, "Selects the type of border that is drawn around the control.");
			style.Location = new System.Drawing.Point(8, 24);
			style.Name = "style";
			helpProvider.SetShowHelp(style, true);
			style.Size = new System.Drawing.Size(144, 21);
			style.TabIndex = 9;
			// 
			// label7
			// 
			label7.Location = new System.Drawing.Point(8, 8);
			label7.Name = "label7";
			label7.Size = new System.Drawing.Size(128, 16);
			label7.TabIndex = 8;
			label7.Text = "Style";
			label7.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// tabLayout
			// 
			tabLayout.Controls.Add(groupBox2);
			tabLayout.Controls.Add(anchorGroup);
			tabLayout.Location = new System.Drawing.Point(4, 22);
			tabLayout.Name = "tabLayout";
			tabLayout.Size = new System.Drawing.Size(416, 232);
			tabLayout.TabIndex = 1;
			tabLayout.Text = "Layout";
			// 
			// groupBox2
			// 
			groupBox2.Controls.Add(xPos);
			groupBox2.Controls.Add(label15);
			groupBox2.Controls.Add(yPos);
			groupBox2.Controls.Add(label16);
			groupBox2.Controls.Add(width);
			groupBox2.Controls.Add(label17);
			groupBox2.Controls.Add(height);
			groupBox2.Controls.Add(label18);
			groupBox2.Location = new System.Drawing.Point(16, 16);
			groupBox2.Name = "groupBox2";
			groupBox2.Size = new System.Drawing.Size(136, 136);
			groupBox2.TabIndex = 6;
			groupBox2.TabStop = false;
			groupBox2.Text = "Location / Size";
			// 
			// xPos
			// 
			helpProvider.SetHelpString(xPos, "Sets the X (horizontal) location of the upper-left corner of the control.");
			xPos.Location = new System.Drawing.Point(72, 24);
			xPos.Name = "xPos";
			helpProvider.SetShowHelp(xPos, true);
			xPos.Size = new System.Drawing.Size(48, 20);
			xPos.TabIndex = 1;
			// 
			// label15
			// 
			label15.Location = new System.Drawing.Point(8, 48);
			label15.Name = "label15";
			label15.Size = new System.Drawing.Size(56, 16);
			label15.TabIndex = 0;
			label15.Text = "Y";
			label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// yPos
			// 
			helpProvider.SetHelpString(yPos, "Sets the Y (vertical) location of the upper-left corner of the control.");
			yPos.Location = new System.Drawing.Point(72, 48);
			yPos.Name = "yPos";
			helpProvider.SetShowHelp(yPos, true);
			yPos.Size = new System.Drawing.Size(48, 20);
			yPos.TabIndex = 1;
			// 
			// label16
			// 
			label16.Location = new System.Drawing.Point(8, 24);
			label16.Name = "label16";
			label16.Size = new System.Drawing.Size(56, 16);
			label16.TabIndex = 0;
			label16.Text = "X";
			label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// width
			// 
			helpProvider.SetHelpString(width, "Sets the horizontal size of the control.");
			width.Location = new System.Drawing.Point(72, 72);
			width.Name = "width";
			helpProvider.SetShowHelp(width, true);
			width.Size = new System.Drawing.Size(48, 20);
			width.TabIndex = 1;
			// 
			// label17
			// 
			label17.Location = new System.Drawing.Point(8, 72);
			label17.Name = "label17";
			label17.Size = new System.Drawing.Size(56, 16);
			label17.TabIndex = 0;
			label17.Text = "Width";
			label17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// height
			// 
			helpProvider.SetHelpString(height, "Sets the vertical size of the control.");
			height.Location = new System.Drawing.Point(72, 96);
			height.Name = "height";
			helpProvider.SetShowHelp(height, true);
			height.Size = new System.Drawing.Size(48, 20);
			height.TabIndex = 1;
			// 
			// label18
			// 
			label18.Location = new System.Drawing.Point(8, 96);
			label18.Name = "label18";
			label18.Size = new System.Drawing.Size(56, 16);
			label18.TabIndex = 0;
			label18.Text = "Height";
			label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// anchorGroup
			// 
			anchorGroup.Controls.Add(anchorTop);
			anchorGroup.Controls.Add(anchorLeft);
			anchorGroup.Controls.Add(anchorRight);
			anchorGroup.Controls.Add(anchorBottom);
			anchorGroup.Location = new System.Drawing.Point(176, 16);
			anchorGroup.Name = "anchorGroup";
			anchorGroup.Size = new System.Drawing.Size(128, 136);
			anchorGroup.TabIndex = 4;
			anchorGroup.TabStop = false;
			anchorGroup.Text = "Anchor";
			// 
			// anchorTop
			// 
			helpProvider.SetHelpString(anchorTop, "Fixes the top of the control to its current position relative to the top of the" +
				" Page.");
			anchorTop.Location = new System.Drawing.Point(24, 24);
			anchorTop.Name = "anchorTop";
			helpProvider.SetShowHelp(anchorTop, true);
			anchorTop.Size = new System.Drawing.Size(96, 16);
			anchorTop.TabIndex = 0;
			anchorTop.Text = "Top";
			// 
			// anchorLeft
			// 
			helpProvider.SetHelpString(anchorLeft, "Fixes the left edge of the control to its current position relative to the left" +
				" side of the Page.");
			anchorLeft.Location = new System.Drawing.Point(24, 48);
			anchorLeft.Name = "anchorLeft";
			helpProvider.SetShowHelp(anchorLeft, true);
			anchorLeft.Size = new System.Drawing.Size(96, 16);
			anchorLeft.TabIndex = 0;
			anchorLeft.Text = "Left";
			// 
			// anchorRight
			// 
			helpProvider.SetHelpString(anchorRight, resources.GetString("anchorRight.HelpString"));
			anchorRight.Location = new System.Drawing.Point(24, 72);
			anchorRight.Name = "anchorRight";
			helpProvider.SetShowHelp(anchorRight, true);
			anchorRight.Size = new System.Drawing.Size(96, 16);
			anchorRight.TabIndex = 0;
			anchorRight.Text = "Right";
			// 
			// anchorBottom
			// 
			helpProvider.SetHelpString(anchorBottom, resources.GetString("anchorBottom.HelpString"));
			anchorBottom.Location = new System.Drawing.Point(24, 96);
			anchorBottom.Name = "anchorBottom";
			helpProvider.SetShowHelp(anchorBottom, true);
			anchorBottom.Size = new System.Drawing.Size(96, 16);
			anchorBottom.TabIndex = 0;
			anchorBottom.Text = "Bottom";
			// 
			// btnApply
			// 
			btnApply.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			helpProvider.SetHelpString(btnApply, "Updates the control with any properties that have been changed without closing " +
				"the dialog.");
			btnApply.Location = new System.Drawing.Point(440, 28);
			btnApply.Name = "btnApply";
			helpProvider.SetShowHelp(btnApply, true);
			btnApply.Size = new System.Drawing.Size(75, 23);
			btnApply.TabIndex = 0;
			btnApply.Text = "Apply";
			btnApply.Click += new System.EventHandler(OnApply);
			// 
			// PagePictureBoxPropertiesDlg
			// 
			AcceptButton = btnOK;
			AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			CancelButton = btnCancel;
			ClientSize = new System.Drawing.Size(522, 273);
			Controls.Add(tabControl);
			Controls.Add(btnOK);
			Controls.Add(btnCancel);
			Controls.Add(btnApply);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			HelpButton = true;
			Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "PagePictureBoxPropertiesDlg";
			StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			Text = "Picture Properties";
			Load += new System.EventHandler(OnLoad);
			tabControl.ResumeLayout(false);
			tabGeneral.ResumeLayout(false);
			tabGeneral.PerformLayout();
			tabAppearance.ResumeLayout(false);
			tabLayout.ResumeLayout(false);
			groupBox2.ResumeLayout(false);
			groupBox2.PerformLayout();
			anchorGroup.ResumeLayout(false);
			ResumeLayout(false);

		}
		#endregion

		private void OnSelectImage(object sender, EventArgs e) {

			// One description with a semicolon-separated pattern list gives a single filter entry
			// that matches all the listed extensions.
			const string filters = "All Image Files|*.gif; *.jpeg; *.jpg; *.bmp; *.png; *.tiff; *.emp; *.wmp";

			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Filter = filters;
			// The dialog result is ignored; if no existing file is chosen, the File.Exists check
			// leaves the image text unchanged.
			dlg.ShowDialog();
			string file = dlg.FileName;
			if (File.Exists(file)) {
				image.Text = file;
			}

		}

		private void OnEditPictureTrigger(object sender, System.EventArgs e) {
			// Opens the editor at once rather than through UnLoad, so IsValid does not gate it.
			this.pictureBox.TriggerVariable.OnEditor();
		}

		private bool IsValid() {
			// Rejects an empty name or one with a space, such as "pic 1"; tabs are not checked.
			if (name.Text.Length == 0 || name.Text.IndexOf(' ') >= 0) {
				PropertyValidationError(sIllegalName);
				return false;
			}
			int n;
			// n is only a scratch target. The || stops at the first box that fails, so width
			// "12.5" shows the layout message, while "-5" passes.
			if (!int.TryParse(xPos.Text, out n) || !int.TryParse(yPos.Text, out n) ||
				!int.TryParse(width.Text, out n) || !int.TryParse(height.Text, out n)) {
				PropertyValidationError(sIllegalLayout);
				return false;
			}
			return true;
		}

		private void PropertyValidationError(string s) {
			MessageBox.Show(this, s, sInvalidCaption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
		}

		private void OnOK(object sender, System.EventArgs e) {
			if (IsValid()) {
				UnLoad();
			} else {
				// Setting None cancels the close that btnOK's DialogResult.OK would otherwise
				// cause, which leaves the dialog open for corrections.
				this.DialogResult = DialogResult.None;
			}
		}

		private void OnApply(object sender, System.EventArgs e) {
			if (IsValid()) {
				UnLoad();
				// Once applied, the changes are on the control and Cancel cannot undo them, so the
				// button is relabeled; the & makes C its access key.
				btnCancel.Text = "&Close";
			}
		}
	}
}
