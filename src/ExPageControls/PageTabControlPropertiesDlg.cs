/*
 * Copies a PageTabControl's properties into the dialog's editors when the form loads. The user
 * edits them and reorders, adds or removes tab pages in a list whose rows carry the page objects
 * in Tag. UnLoad writes everything back when OK or Apply passes IsValid, so nothing reaches the
 * control before then. Colors are shown as panel backgrounds and stored on the control as color
 * names. Pages taken out of the list are disposed, and newly added pages are loaded into the
 * application, only during that write-back.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.ComponentModel;
using System.Windows.Forms;

namespace Melvanex.ExPageControls
{
	/// <summary>
	/// Dialog for editing the properties of a PageTabControl.
	/// </summary>
	public class PageTabControlPropertiesDlg : System.Windows.Forms.Form
	{
		/// <summary>
		/// Caption and messages that PropertyValidationError shows when IsValid refuses the input.
		/// </summary>
		private const String sInvalidCaption = "Invalid TabControl Property";
		private const String sIllegalName = "Please provide a Name for the control that does not contain any spaces.";
		private const String sIllegalLayout = "Please provide whole numbers for the position and size of the control.";

		/// <summary>
		/// The control being edited: read by OnLoad and written only by UnLoad.
		/// </summary>
		private PageTabControl tabControl = null;
		/// <summary>
		/// Handed to OnLoad of each tab page that UnLoad finds has not yet been loaded.
		/// </summary>
		private Melvanex.ExForms.ExApplication application = null;

		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.TabControl dlgTabControl;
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
		private System.Windows.Forms.HelpProvider helpProvider;
		private System.Windows.Forms.TabPage tabOrder;
		private System.Windows.Forms.Button btnItemUp;
		private System.Windows.Forms.Button btnItemDown;
		private System.Windows.Forms.ListView tabList;
		private System.Windows.Forms.ColumnHeader colHdrName;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnRemove;
		private System.Windows.Forms.ComboBox appearance;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox alignment;
		private System.Windows.Forms.CheckBox multiline;
		private System.Windows.Forms.ColumnHeader colHdrTitle;
		private System.Windows.Forms.Button btnTextColor;
		private System.Windows.Forms.Button btnBackGround;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The references are stored before InitializeComponent, and the combo boxes are filled
		/// afterwards, so both exist by the time the Load event runs OnLoad.
		/// </summary>
		public PageTabControlPropertiesDlg(PageTabControl tabControl, Melvanex.ExForms.ExApplication application)
		{
			this.tabControl = tabControl;
			this.application = application;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Boxed enum values are stored, so OnLoad's SelectedItem assignments and UnLoad's
			// casts work with the same type; the alignment box below offers only Top and Bottom.
			foreach (TabAppearance a in Enum.GetValues(typeof(TabAppearance))) {
				appearance.Items.Add(a);
			}

			alignment.Items.Add(TabAlignment.Top);
			alignment.Items.Add(TabAlignment.Bottom);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Runs on the form's Load event, after the constructor has filled the combo boxes, so the
		/// SelectedItem assignments can match an existing item.
		/// </summary>
		private void OnLoad(object sender, System.EventArgs e)
		{
			name.Text = tabControl.Name;
			description.Text = tabControl.Description;
			isDetail.Checked = tabControl.IsDetail;
			multiline.Checked = tabControl.Multiline;
			xPos.Text = tabControl.Location.X.ToString();
			yPos.Text = tabControl.Location.Y.ToString();
			width.Text = tabControl.Size.Width.ToString();
			height.Text = tabControl.Size.Height.ToString();
			fontLabel.Font = tabControl.Font;
			// The control keeps its colors as names, so ColorFromName turns them into Color values
			// for the preview panels.
			backgroundColorPanel.BackColor = PageControl.ColorFromName(tabControl.BackColor);
			textColorPanel.BackColor = PageControl.ColorFromName(tabControl.ForeColor);

			// Each anchor flag is tested bitwise; for example, Top|Left checks only anchorTop and
			// anchorLeft.
			anchorTop.Checked = (tabControl.Anchor & AnchorStyles.Top) != AnchorStyles.None;
			anchorLeft.Checked = (tabControl.Anchor & AnchorStyles.Left) != AnchorStyles.None;
			anchorRight.Checked = (tabControl.Anchor & AnchorStyles.Right) != AnchorStyles.None;
			anchorBottom.Checked = (tabControl.Anchor & AnchorStyles.Bottom) != AnchorStyles.None;

			appearance.SelectedItem = tabControl.Appearance;
			alignment.SelectedItem = tabControl.Alignment;

			// BeginUpdate/EndUpdate stop a repaint for every row. Each row shows the name and
			// title and keeps the page itself in Tag, which UnLoad and the reorder buttons depend
			// on.
			tabList.BeginUpdate();
			foreach (PageTabPage tab in tabControl.TabPages) {
				ListViewItem item = new ListViewItem(new string[] {tab.Name, tab.Title});
				item.Tag = tab;

				tabList.Items.Add(item);
			}
			tabList.EndUpdate();
		}

		/// <summary>
		/// Expects IsValid to have passed: Convert.ToInt32 on a non-numeric position or size box
		/// would throw FormatException.
		/// </summary>
		private void UnLoad()
		{
			tabControl.Name = name.Text;
			tabControl.Description = description.Text;
			tabControl.IsDetail = isDetail.Checked;
			tabControl.Multiline = multiline.Checked;
			tabControl.Location = new Point(Convert.ToInt32(xPos.Text), Convert.ToInt32(yPos.Text));
			tabControl.Size = new Size(Convert.ToInt32(width.Text), Convert.ToInt32(height.Text));
			tabControl.Font = fontLabel.Font;
			// Color.Name turns the panel color back into the name form the control stores.
			tabControl.BackColor = backgroundColorPanel.BackColor.Name;
			tabControl.ForeColor = textColorPanel.BackColor.Name;
			tabControl.Appearance = (TabAppearance)appearance.SelectedItem;
			tabControl.Alignment = (TabAlignment)alignment.SelectedItem;

			// Rebuilt from None, so an unchecked box clears its flag instead of leaving the old
			// one set.
			AnchorStyles anchor = AnchorStyles.None;
			if (anchorTop.Checked) {
				anchor |= AnchorStyles.Top;
			}
			if (anchorLeft.Checked) {
				anchor |= AnchorStyles.Left;
			}
			if (anchorRight.Checked) {
				anchor |= AnchorStyles.Right;
			}
			if (anchorBottom.Checked) {
				anchor |= AnchorStyles.Bottom;
			}
			tabControl.Anchor = anchor;

			// Snapshots the current pages, then re-adds them in list order. Any page still left in
			// the snapshot is no longer listed and is disposed after RedoTabOrder. Example: pages
			// A,B,C with list rows C,A gives TabPages C,A and disposes B.
			System.Collections.ArrayList removed = new System.Collections.ArrayList(tabControl.TabPages);
			tabControl.TabPages.Clear();
			foreach (ListViewItem item in tabList.Items) {
				tabControl.TabPages.Add((PageTabPage)item.Tag);
				removed.Remove(item.Tag);
			}
			tabControl.RedoTabOrder();
			foreach (PageTabPage tab in removed) {
				tab.Dispose();
			}
			// A page added here is loaded like one dropped on the page.
			PagePage page = tabControl.Page;
			// A page whose application is still null came from OnAddPage, so it is loaded now and
			// takes on the control's visibility and edit mode.
			foreach (PageTabPage tab in tabControl.TabPages) {
				if (tab.application == null) {
					tab.OnLoad(application);
					tab.IsVisible = tabControl.IsVisible;
					tab.IsEditMode = tabControl.IsEditMode;
					if (page != null)
						page.IsEditMode = page.IsEditMode;
				}
			}
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageTabControlPropertiesDlg));
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.dlgTabControl = new System.Windows.Forms.TabControl();
			this.tabGeneral = new System.Windows.Forms.TabPage();
			this.label6 = new System.Windows.Forms.Label();
			this.name = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.description = new System.Windows.Forms.TextBox();
			this.isDetail = new System.Windows.Forms.CheckBox();
			this.tabAppearance = new System.Windows.Forms.TabPage();
			this.multiline = new System.Windows.Forms.CheckBox();
			this.appearance = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.textColorPanel = new System.Windows.Forms.Panel();
			this.fontLabel = new System.Windows.Forms.Label();
			this.editFont = new System.Windows.Forms.Button();
			this.editTextColor = new System.Windows.Forms.Button();
			this.editBackgroundColor = new System.Windows.Forms.Button();
			this.backgroundColorPanel = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.alignment = new System.Windows.Forms.ComboBox();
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
			this.tabOrder = new System.Windows.Forms.TabPage();
			this.btnAdd = new System.Windows.Forms.Button();
			this.tabList = new System.Windows.Forms.ListView();
			this.colHdrName = new System.Windows.Forms.ColumnHeader();
			this.colHdrTitle = new System.Windows.Forms.ColumnHeader();
			this.btnItemUp = new System.Windows.Forms.Button();
			this.btnItemDown = new System.Windows.Forms.Button();
			this.btnRemove = new System.Windows.Forms.Button();
			this.btnApply = new System.Windows.Forms.Button();
			this.helpProvider = new System.Windows.Forms.HelpProvider();
			this.btnBackGround = new System.Windows.Forms.Button();
			this.btnTextColor = new System.Windows.Forms.Button();
			this.dlgTabControl.SuspendLayout();
			this.tabGeneral.SuspendLayout();
			this.tabAppearance.SuspendLayout();
			this.tabLayout.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.anchorGroup.SuspendLayout();
			this.tabOrder.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.btnOK.DialogResult = DialogResult.OK;
			this.helpProvider.SetHelpString(this.btnOK, "Updates the control with any property changes made and closes the dialog.");
			this.btnOK.Location = new System.Drawing.Point(432, 281);
			this.btnOK.Name = "btnOK";
			this.helpProvider.SetShowHelp(this.btnOK, true);
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.OnOK);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.helpProvider.SetHelpString(this.btnCancel, "Closes the dialog without making any changes to the control\'s properties.");
			this.btnCancel.Location = new System.Drawing.Point(432, 313);
			this.btnCancel.Name = "btnCancel";
			this.helpProvider.SetShowHelp(this.btnCancel, true);
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 0;
			this.btnCancel.Text = "Cancel";
			// 
			// dlgTabControl
			// 
			this.dlgTabControl.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
				| AnchorStyles.Left) | AnchorStyles.Right)));
			this.dlgTabControl.Controls.Add(this.tabGeneral);
			this.dlgTabControl.Controls.Add(this.tabAppearance);
			this.dlgTabControl.Controls.Add(this.tabLayout);
			this.dlgTabControl.Controls.Add(this.tabOrder);
			this.dlgTabControl.Location = new System.Drawing.Point(8, 8);
			this.dlgTabControl.Name = "dlgTabControl";
			this.dlgTabControl.SelectedIndex = 0;
			this.dlgTabControl.Size = new System.Drawing.Size(416, 329);
			this.dlgTabControl.TabIndex = 3;
			// 
			// tabGeneral
			// 
			this.tabGeneral.Controls.Add(this.label6);
			this.tabGeneral.Controls.Add(this.name);
			this.tabGeneral.Controls.Add(this.label11);
			this.tabGeneral.Controls.Add(this.description);
			this.tabGeneral.Controls.Add(this.isDetail);
			this.tabGeneral.Location = new System.Drawing.Point(4, 22);
			this.tabGeneral.Name = "tabGeneral";
			this.tabGeneral.Size = new System.Drawing.Size(408, 303);
			this.tabGeneral.TabIndex = 0;
			this.tabGeneral.Text = "General";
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
			this.name.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
				| AnchorStyles.Right)));
			this.name.BackColor = System.Drawing.SystemColors.Control;
			this.name.ForeColor = System.Drawing.SystemColors.Highlight;
			this.helpProvider.SetHelpString(this.name, "The internal name for the control is used to identify the control in Page XML file" +
				". A non-empty name must be provided that contains no spaces.");
			this.name.Location = new System.Drawing.Point(8, 24);
			this.name.Name = "name";
			this.helpProvider.SetShowHelp(this.name, true);
			this.name.Size = new System.Drawing.Size(392, 20);
			this.name.TabIndex = 27;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(8, 56);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(80, 16);
			this.label11.TabIndex = 23;
			this.label11.Text = "Description";
			this.label11.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// description
			// 
			this.description.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
				| AnchorStyles.Right)));
			this.helpProvider.SetHelpString(this.description, "A short description of the control\'s purpose may be provided as an aid to user. I" +
				"f non-empty, the description will be shown as a \'tool-tip\' when the mouse hovers" +
				" over the control.");
			this.description.Location = new System.Drawing.Point(8, 72);
			this.description.Multiline = true;
			this.description.Name = "description";
			this.description.ScrollBars = ScrollBars.Vertical;
			this.helpProvider.SetShowHelp(this.description, true);
			this.description.Size = new System.Drawing.Size(392, 88);
			this.description.TabIndex = 26;
			// 
			// isDetail
			// 
			this.isDetail.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
			this.helpProvider.SetHelpString(this.isDetail, "If checked, the control (and any controls contained within the control) will norm" +
				"ally not be visible on the Page. The Page must be put in \'Show Details\' mode to" +
				" view hidden controls.");
			this.isDetail.Location = new System.Drawing.Point(8, 281);
			this.isDetail.Name = "isDetail";
			this.helpProvider.SetShowHelp(this.isDetail, true);
			this.isDetail.Size = new System.Drawing.Size(160, 16);
			this.isDetail.TabIndex = 3;
			this.isDetail.Text = "Detail (normally hidden)";
			// 
			// tabAppearance
			// 
			this.tabAppearance.Controls.Add(this.btnTextColor);
			this.tabAppearance.Controls.Add(this.btnBackGround);
			this.tabAppearance.Controls.Add(this.multiline);
			this.tabAppearance.Controls.Add(this.appearance);
			this.tabAppearance.Controls.Add(this.label7);
			this.tabAppearance.Controls.Add(this.textColorPanel);
			this.tabAppearance.Controls.Add(this.fontLabel);
			this.tabAppearance.Controls.Add(this.editFont);
			this.tabAppearance.Controls.Add(this.editTextColor);
			this.tabAppearance.Controls.Add(this.editBackgroundColor);
			this.tabAppearance.Controls.Add(this.backgroundColorPanel);
			this.tabAppearance.Controls.Add(this.label1);
			this.tabAppearance.Controls.Add(this.alignment);
			this.tabAppearance.Location = new System.Drawing.Point(4, 22);
			this.tabAppearance.Name = "tabAppearance";
			this.tabAppearance.Size = new System.Drawing.Size(408, 303);
			this.tabAppearance.TabIndex = 2;
			this.tabAppearance.Text = "Appearance";
			// 
			// multiline
			// 
			this.helpProvider.SetHelpString(this.multiline, "If true, tabs will be shown on multiple lines if necessary. If false tabs will be" +
				" a single line with forward/reverse arrows if necessary.");
			this.multiline.Location = new System.Drawing.Point(8, 104);
			this.multiline.Name = "multiline";
			this.helpProvider.SetShowHelp(this.multiline, true);
			this.multiline.Size = new System.Drawing.Size(184, 24);
			this.multiline.TabIndex = 15;
			this.multiline.Text = "Multiline";
			// 
			// appearance
			// 
			this.appearance.DropDownStyle = ComboBoxStyle.DropDownList;
			this.appearance.Location = new System.Drawing.Point(8, 32);
			this.appearance.Name = "appearance";
			this.appearance.Size = new System.Drawing.Size(184, 21);
			this.appearance.TabIndex = 14;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(8, 16);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(128, 16);
			this.label7.TabIndex = 13;
			this.label7.Text = "Appearance";
			this.label7.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// textColorPanel
			// 
			this.textColorPanel.BorderStyle = BorderStyle.Fixed3D;
			this.helpProvider.SetHelpString(this.textColorPanel, "Shows the color of the text for the control.");
			this.textColorPanel.Location = new System.Drawing.Point(120, 224);
			this.textColorPanel.Name = "textColorPanel";
			this.helpProvider.SetShowHelp(this.textColorPanel, true);
			this.textColorPanel.Size = new System.Drawing.Size(24, 24);
			this.textColorPanel.TabIndex = 12;
			// 
			// fontLabel
			// 
			this.fontLabel.BorderStyle = BorderStyle.Fixed3D;
			this.helpProvider.SetHelpString(this.fontLabel, "Shows an example of the currently selected typeface (font).");
			this.fontLabel.Location = new System.Drawing.Point(120, 160);
			this.fontLabel.Name = "fontLabel";
			this.helpProvider.SetShowHelp(this.fontLabel, true);
			this.fontLabel.Size = new System.Drawing.Size(112, 24);
			this.fontLabel.TabIndex = 11;
			this.fontLabel.Text = "AaBbYyZz";
			this.fontLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// editFont
			// 
			this.helpProvider.SetHelpString(this.editFont, "Selects the typeface used to display the text in the control.");
			this.editFont.Location = new System.Drawing.Point(8, 160);
			this.editFont.Name = "editFont";
			this.helpProvider.SetShowHelp(this.editFont, true);
			this.editFont.Size = new System.Drawing.Size(100, 24);
			this.editFont.TabIndex = 5;
			this.editFont.Text = "Font...";
			this.editFont.Click += new System.EventHandler(this.OnEditFont);
			// 
			// editTextColor
			// 
			this.helpProvider.SetHelpString(this.editTextColor, "Selects the color used to display the text of the control.");
			this.editTextColor.Location = new System.Drawing.Point(8, 224);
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
			this.editBackgroundColor.Location = new System.Drawing.Point(8, 192);
			this.editBackgroundColor.Name = "editBackgroundColor";
			this.helpProvider.SetShowHelp(this.editBackgroundColor, true);
			this.editBackgroundColor.Size = new System.Drawing.Size(100, 24);
			this.editBackgroundColor.TabIndex = 5;
			this.editBackgroundColor.Text = "Background...";
			this.editBackgroundColor.Click += new System.EventHandler(this.OnEditBackgroundColor);
			// 
			// backgroundColorPanel
			// 
			this.backgroundColorPanel.BorderStyle = BorderStyle.Fixed3D;
			this.helpProvider.SetHelpString(this.backgroundColorPanel, "Shows the color of the currently selected background.");
			this.backgroundColorPanel.Location = new System.Drawing.Point(120, 192);
			this.backgroundColorPanel.Name = "backgroundColorPanel";
			this.helpProvider.SetShowHelp(this.backgroundColorPanel, true);
			this.backgroundColorPanel.Size = new System.Drawing.Size(24, 24);
			this.backgroundColorPanel.TabIndex = 12;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 56);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(128, 16);
			this.label1.TabIndex = 13;
			this.label1.Text = "Alignment";
			this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// alignment
			// 
			this.alignment.DropDownStyle = ComboBoxStyle.DropDownList;
			this.alignment.Location = new System.Drawing.Point(8, 72);
			this.alignment.Name = "alignment";
			this.alignment.Size = new System.Drawing.Size(184, 21);
			this.alignment.TabIndex = 14;
			// 
			// tabLayout
			// 
			this.tabLayout.Controls.Add(this.groupBox2);
			this.tabLayout.Controls.Add(this.anchorGroup);
			this.tabLayout.Location = new System.Drawing.Point(4, 22);
			this.tabLayout.Name = "tabLayout";
			this.tabLayout.Size = new System.Drawing.Size(408, 303);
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
			this.groupBox2.Size = new System.Drawing.Size(136, 128);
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
			this.anchorGroup.Size = new System.Drawing.Size(128, 128);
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
			// tabOrder
			// 
			this.tabOrder.Controls.Add(this.btnAdd);
			this.tabOrder.Controls.Add(this.tabList);
			this.tabOrder.Controls.Add(this.btnItemUp);
			this.tabOrder.Controls.Add(this.btnItemDown);
			this.tabOrder.Controls.Add(this.btnRemove);
			this.tabOrder.Location = new System.Drawing.Point(4, 22);
			this.tabOrder.Name = "tabOrder";
			this.tabOrder.Size = new System.Drawing.Size(408, 303);
			this.tabOrder.TabIndex = 3;
			this.tabOrder.Text = "Tab Order";
			// 
			// btnAdd
			// 
			this.btnAdd.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.helpProvider.SetHelpString(this.btnAdd, "Adds a new Tab Page to the Tab Control");
			this.btnAdd.Location = new System.Drawing.Point(328, 16);
			this.btnAdd.Name = "btnAdd";
			this.helpProvider.SetShowHelp(this.btnAdd, true);
			this.btnAdd.Size = new System.Drawing.Size(75, 23);
			this.btnAdd.TabIndex = 7;
			this.btnAdd.Text = "Add";
			this.btnAdd.Click += new System.EventHandler(this.OnAddPage);
			// 
			// tabList
			// 
			this.tabList.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
				| AnchorStyles.Left) | AnchorStyles.Right)));
			this.tabList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					  this.colHdrName,
																					  this.colHdrTitle});
			this.tabList.FullRowSelect = true;
			this.tabList.GridLines = true;
			this.helpProvider.SetHelpString(this.tabList, resources.GetString("tabList.HelpString"));
			this.tabList.HideSelection = false;
			this.tabList.Location = new System.Drawing.Point(8, 8);
			this.tabList.MultiSelect = false;
			this.tabList.Name = "tabList";
			this.helpProvider.SetShowHelp(this.tabList, true);
			this.tabList.Size = new System.Drawing.Size(280, 289);
			this.tabList.TabIndex = 6;
			this.tabList.UseCompatibleStateImageBehavior = false;
			this.tabList.View = View.Details;
			this.tabList.SelectedIndexChanged += new System.EventHandler(this.OnSelectedTabOrderIndexChanged);
			// 
			// colHdrName
			// 
			this.colHdrName.Text = "Tab Page Title";
			this.colHdrName.Width = 150;
			// 
			// colHdrTitle
			// 
			this.colHdrTitle.Text = "Title";
			this.colHdrTitle.Width = 126;
			// 
			// btnItemUp
			// 
			this.btnItemUp.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.btnItemUp.Enabled = false;
			this.helpProvider.SetHelpString(this.btnItemUp, "Moves the selected Tab Page up in the tab order.");
			this.btnItemUp.Image = ((Image)(resources.GetObject("btnItemUp.Image")));
			this.btnItemUp.Location = new System.Drawing.Point(296, 16);
			this.btnItemUp.Name = "btnItemUp";
			this.helpProvider.SetShowHelp(this.btnItemUp, true);
			this.btnItemUp.Size = new System.Drawing.Size(24, 32);
			this.btnItemUp.TabIndex = 5;
			this.btnItemUp.Click += new System.EventHandler(this.OnItemUp);
			// 
			// btnItemDown
			// 
			this.btnItemDown.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.btnItemDown.Enabled = false;
			this.helpProvider.SetHelpString(this.btnItemDown, "Moves the selected Tab Page down in the tab order.");
			this.btnItemDown.Image = ((Image)(resources.GetObject("btnItemDown.Image")));
			this.btnItemDown.Location = new System.Drawing.Point(296, 56);
			this.btnItemDown.Name = "btnItemDown";
			this.helpProvider.SetShowHelp(this.btnItemDown, true);
			this.btnItemDown.Size = new System.Drawing.Size(24, 32);
			this.btnItemDown.TabIndex = 4;
			this.btnItemDown.Click += new System.EventHandler(this.OnItemDown);
			// 
			// btnRemove
			// 
			this.btnRemove.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.helpProvider.SetHelpString(this.btnRemove, "Removes the selected Tab Page from the Tab Control");
			this.btnRemove.Location = new System.Drawing.Point(328, 48);
			this.btnRemove.Name = "btnRemove";
			this.helpProvider.SetShowHelp(this.btnRemove, true);
			this.btnRemove.Size = new System.Drawing.Size(75, 23);
			this.btnRemove.TabIndex = 7;
			this.btnRemove.Text = "Remove";
			this.btnRemove.Click += new System.EventHandler(this.OnRemovePage);
			// 
			// btnApply
			// 
			this.btnApply.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.helpProvider.SetHelpString(this.btnApply, "Updates the control with any properties that have been changed without closing t" +
				"he dialog.");
			this.btnApply.Location = new System.Drawing.Point(432, 28);
			this.btnApply.Name = "btnApply";
			this.helpProvider.SetShowHelp(this.btnApply, true);
			this.btnApply.Size = new System.Drawing.Size(75, 23);
			this.btnApply.TabIndex = 0;
			this.btnApply.Text = "Apply";
			this.btnApply.Click += new System.EventHandler(this.OnApply);
			// 
			// btnBackGround
			// 
			this.btnBackGround.Location = new System.Drawing.Point(156, 192);
			this.btnBackGround.Name = "btnBackGround";
			this.btnBackGround.Size = new System.Drawing.Size(75, 23);
			this.btnBackGround.TabIndex = 16;
			this.btnBackGround.Text = "Default";
			this.btnBackGround.UseVisualStyleBackColor = true;
			this.btnBackGround.Click += new System.EventHandler(this.OnResetBackgroundColor);
			// 
			// btnTextColor
			// 
			this.btnTextColor.Location = new System.Drawing.Point(156, 224);
			this.btnTextColor.Name = "btnTextColor";
			this.btnTextColor.Size = new System.Drawing.Size(75, 23);
			this.btnTextColor.TabIndex = 17;
			this.btnTextColor.Text = "Default";
			this.btnTextColor.UseVisualStyleBackColor = true;
			this.btnTextColor.Click += new System.EventHandler(this.OnResetTextColor);
			// 
			// PageTabControlPropertiesDlg
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(514, 344);
			this.Controls.Add(this.dlgTabControl);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnApply);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PageTabControlPropertiesDlg";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "TabControl Properties";
			this.Load += new System.EventHandler(this.OnLoad);
			this.dlgTabControl.ResumeLayout(false);
			this.tabGeneral.ResumeLayout(false);
			this.tabGeneral.PerformLayout();
			this.tabAppearance.ResumeLayout(false);
			this.tabLayout.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.anchorGroup.ResumeLayout(false);
			this.tabOrder.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Only an OK result replaces the preview font; the font dialog is disposed whichever way
		/// it closes.
		/// </summary>
		private void OnEditFont(object sender, System.EventArgs e)
		{
			PageControlFontDlg fontDlg = new PageControlFontDlg(fontLabel.Font);
			if (fontDlg.ShowDialog() == DialogResult.OK) {
				fontLabel.Font = fontDlg.Font;
			}
			fontDlg.Dispose();
		}

		private void OnEditTextColor(object sender, System.EventArgs e)
		{
			// The panel's BackColor holds the chosen color until UnLoad copies its name to the
			// control; Cancel in the color dialog leaves it unchanged.
			PageControlColorDlg colorDlg = new PageControlColorDlg(textColorPanel.BackColor);
			if (colorDlg.ShowDialog() == DialogResult.OK) {
				textColorPanel.BackColor = colorDlg.Color;
			}
		}

		private void OnEditBackgroundColor(object sender, System.EventArgs e)
		{
			PageControlColorDlg colorDlg = new PageControlColorDlg(backgroundColorPanel.BackColor);
			if (colorDlg.ShowDialog() == DialogResult.OK) {
				backgroundColorPanel.BackColor = colorDlg.Color;
			}
		}

		private void OnResetTextColor(object sender, System.EventArgs e)
		{
			// Resets to the system color named "ControlText", which UnLoad then stores by that
			// name.
			textColorPanel.BackColor = PageControl.ColorFromName("ControlText");
		}

		private void OnResetBackgroundColor(object sender, System.EventArgs e)
		{
			// Resets to the system color named "Control".
			backgroundColorPanel.BackColor = PageControl.ColorFromName("Control");
		}

		/// <summary>
		/// A new page gets a name from its row number and the default title.
		/// </summary>
		private void OnAddPage(object sender, System.EventArgs e)
		{
			PageTabPage tab = new PageTabPage();
			// For example, with three rows the new page is named "TabPage4". The page is only
			// created here and joins the control in UnLoad.
			tab.Name = "TabPage" + (tabList.Items.Count + 1);
			ListViewItem item = new ListViewItem(new string[] {tab.Name, tab.Title});
			item.Tag = tab;

			tabList.Items.Add(item);
		}

		/// <summary>
		/// Takes the selected rows out; OK or Apply then deletes their pages.
		/// </summary>
		private void OnRemovePage(object sender, System.EventArgs e)
		{
			// The selection is copied first, because removing rows changes SelectedItems while it
			// is being enumerated.
			foreach (ListViewItem item in new System.Collections.ArrayList(tabList.SelectedItems)) {
				tabList.Items.Remove(item);
			}
		}

		private void OnSelectedTabOrderIndexChanged(object sender, System.EventArgs e)
		{
			// Up is disabled when row 0 is selected and Down when the last row is; for example,
			// with four rows and row 3 selected, only Up stays enabled.
			ListView.SelectedIndexCollection indices = tabList.SelectedIndices;

			if (indices != null) {
				btnItemUp.Enabled = !indices.Contains(0);
				btnItemDown.Enabled = !indices.Contains(tabList.Items.Count - 1);
			} else {
				btnItemUp.Enabled = false;
				btnItemDown.Enabled = false;
			}
		}

		/// <summary>
		/// Moves the first selected row up one place by removing it and reinserting it at i-1; for
		/// example, row 2 becomes row 1. Its Tag moves with it, so the page order follows when
		/// UnLoad runs.
		/// </summary>
		private void OnItemUp(object sender, System.EventArgs e)
		{
			ListView.SelectedIndexCollection indices = tabList.SelectedIndices;

			if (indices != null && indices.Count > 0) {
				int i = indices[0];

				tabList.BeginUpdate();
				{
					ListViewItem item = tabList.Items[i];
					tabList.Items.Remove(item);
					tabList.Items.Insert(i - 1, item);
				}				
				tabList.EndUpdate();
			}
		}

		/// <summary>
		/// Reinserts the first selected row at i+1; for example, row 1 becomes row 2.
		/// </summary>
		private void OnItemDown(object sender, System.EventArgs e)
		{
			ListView.SelectedIndexCollection indices = tabList.SelectedIndices;

			if (indices != null && indices.Count > 0) {
				int i = indices[0];

				tabList.BeginUpdate();
				{
					ListViewItem item = tabList.Items[i];
					tabList.Items.Remove(item);
					tabList.Items.Insert(i + 1, item);
				}				
				tabList.EndUpdate();
			}
		}

		/// <summary>
		/// Only an empty name or one with a space character is refused; for example "Tab 1" fails
		/// and "Tab1" passes. The position and size boxes must each hold a whole number.
		/// </summary>
		private bool IsValid() {
			if (name.Text.Length == 0 || name.Text.IndexOf(' ') >= 0)
			{
				PropertyValidationError(sIllegalName);
				return false;
			}
			// The parsed value is discarded; only whether each box parses matters, so a signed
			// value such as "-5" passes.
			int n;
			if (!int.TryParse(xPos.Text, out n) || !int.TryParse(yPos.Text, out n) ||
				!int.TryParse(width.Text, out n) || !int.TryParse(height.Text, out n))
			{
				PropertyValidationError(sIllegalLayout);
				return false;
			}
			return true;
		}

		private void PropertyValidationError(string s) {
			MessageBox.Show(this, s, sInvalidCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}

		/// <summary>
		/// btnOK carries DialogResult.OK, so the form closes after this click unless the result is
		/// reset to None, which keeps it open on invalid input.
		/// </summary>
		private void OnOK(object sender, System.EventArgs e)
		{
			if (IsValid()) {
				UnLoad();
			} else {
				DialogResult = DialogResult.None;
			}
		}

		private void OnApply(object sender, System.EventArgs e)
		{
			if (IsValid()) {
				UnLoad();
				// After changes have been written, Cancel can no longer undo them, so its label
				// changes to Close.
				btnCancel.Text = "&Close";
			}
		}

	}
}
