/*
 * Edits a PageGroupBox through the dialog's own controls. The Load event runs OnLoad, which copies
 * the group box's text fields, flags, location, size, font, colors, anchors, title and child list
 * into the controls. The font, color, reset and up/down handlers change only those controls. OK
 * and Apply call IsValid first, and only then does UnLoad write every value back, rebuilding
 * ChildControls in list order. The Edit Triggers button is the exception: it acts on the group box
 * at once, whatever the user later does with OK, Apply or Cancel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Melvanex.ExForms;

namespace Melvanex.ExPageControls
{
	public class PageGroupBoxPropertiesDlg : System.Windows.Forms.Form
	{
		/// <summary>
		/// Caption and messages shown by PropertyValidationError when IsValid rejects the name or
		/// the layout fields.
		/// </summary>
		private const string sInvalidCaption = "Invalid GroupBox Property";
		private const string sIllegalName = "Please provide a Name for the control that does not contain any spaces.";
		private const string sIllegalLayout = "Please provide whole numbers for the location and size of the control.";

		/// <summary>
		/// Control under edit. OnLoad reads it and UnLoad overwrites it.
		/// </summary>
		private PageGroupBox groupBox;
		private Melvanex.ExForms.ExApplication application;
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
		private System.Windows.Forms.TabPage tabOrder;
		private System.Windows.Forms.Button btnItemUp;
		private System.Windows.Forms.Button btnItemDown;
		private System.Windows.Forms.TextBox title;
		private System.Windows.Forms.ListView tabList;
		private System.Windows.Forms.ColumnHeader colHdrType;
		private System.Windows.Forms.ColumnHeader colHdrName;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox toolTip;
		private System.Windows.Forms.Button btnTextColor;
		private System.Windows.Forms.Button btnBackGround;
		private System.Windows.Forms.CheckBox cbEnabled;
		private System.Windows.Forms.Button btnTrigger;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Only the references are stored here. No values reach the controls until the Load event
		/// runs OnLoad.
		/// </summary>
		public PageGroupBoxPropertiesDlg(PageGroupBox groupBox, Melvanex.ExForms.ExApplication application)
			:
			base()
		{
			this.groupBox = groupBox;
			this.application = application;
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		void OnLoad(object sender, System.EventArgs e)
		{
			name.Text = groupBox.Name;
			description.Text = groupBox.Description;
			toolTip.Text = groupBox.ToolTip;
			isDetail.Checked = groupBox.IsDetail;
			cbEnabled.Checked = groupBox.Enabled;

			xPos.Text = groupBox.Location.X.ToString();
			yPos.Text = groupBox.Location.Y.ToString();
			width.Text = groupBox.Size.Width.ToString();
			height.Text = groupBox.Size.Height.ToString();

			fontLabel.Font = groupBox.Font;

			backgroundColorPanel.BackColor = PageControl.ColorFromName(groupBox.BackColor);
			textColorPanel.BackColor = PageControl.ColorFromName(groupBox.ForeColor);

			// Each checkbox reflects one flag bit. For example, an Anchor of Top|Left checks Top
			// and Left and leaves Right and Bottom clear.
			anchorTop.Checked = ((groupBox.Anchor & AnchorStyles.Top) != AnchorStyles.None);
			anchorLeft.Checked = ((groupBox.Anchor & AnchorStyles.Left) != AnchorStyles.None);
			anchorRight.Checked = ((groupBox.Anchor & AnchorStyles.Right) != AnchorStyles.None);
			anchorBottom.Checked = ((groupBox.Anchor & AnchorStyles.Bottom) != AnchorStyles.None);

			title.Text = groupBox.Title;

			tabList.BeginUpdate();
			foreach (PageControl childControl in groupBox.PageControls)
			{
				// The columns follow colHdrType and colHdrName. Tag keeps the PageControl object
				// itself, so UnLoad can rebuild the child order from the rows.
				ListViewItem item = new ListViewItem(new string[] {childControl.TypeName, childControl.Name});
				item.Tag = childControl;
				tabList.Items.Add(item);
			}
			tabList.EndUpdate();
		}

		/// <summary>
		/// Writes every field back, changed or not, so each Apply or OK overwrites all of these
		/// properties. Callers must first get true from IsValid, because the integer conversions
		/// below depend on it.
		/// </summary>
		void UnLoad()
		{
			groupBox.Name = name.Text;
			groupBox.Description = description.Text;
			groupBox.ToolTip = toolTip.Text;
			groupBox.IsDetail = isDetail.Checked;
			groupBox.Enabled = cbEnabled.Checked;

			// IsValid has already checked that these boxes hold integers, so Convert.ToInt32
			// does not throw here.
			groupBox.Location = new Point(Convert.ToInt32(xPos.Text), Convert.ToInt32(yPos.Text));
			groupBox.Size = new Size(Convert.ToInt32(width.Text), Convert.ToInt32(height.Text));

			groupBox.Font = fontLabel.Font;

			// Colors are stored on the group box as names. Color.Name gives the name of a known
			// color, or the hex ARGB value for any other color, and OnLoad turns it back with
			// ColorFromName.
			groupBox.BackColor = backgroundColorPanel.BackColor.Name;
			groupBox.ForeColor = textColorPanel.BackColor.Name;

			// Rebuilds the flags from nothing, so clearing every box gives AnchorStyles.None.
			AnchorStyles anchor = AnchorStyles.None;
			if (anchorTop.Checked)
				anchor |= AnchorStyles.Top;
			if (anchorLeft.Checked)
				anchor |= AnchorStyles.Left;
			if (anchorRight.Checked)
				anchor |= AnchorStyles.Right;
			if (anchorBottom.Checked)
				anchor |= AnchorStyles.Bottom;
			groupBox.Anchor = anchor;

			groupBox.Title = title.Text;

			// Clearing and re-adding makes the list row position the child order; RedoTabOrder
			// then runs on that order.
			groupBox.ChildControls.Clear();
			foreach (ListViewItem item in tabList.Items)
			{
				groupBox.ChildControls.Add((PageControl)item.Tag);
			}
			groupBox.RedoTabOrder();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{			
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageGroupBoxPropertiesDlg));
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabGeneral = new System.Windows.Forms.TabPage();
			this.cbEnabled = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.toolTip = new System.Windows.Forms.TextBox();
			this.title = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.name = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.description = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.isDetail = new System.Windows.Forms.CheckBox();
			this.tabAppearance = new System.Windows.Forms.TabPage();
			this.btnTextColor = new System.Windows.Forms.Button();
			this.btnBackGround = new System.Windows.Forms.Button();
			this.textColorPanel = new System.Windows.Forms.Panel();
			this.fontLabel = new System.Windows.Forms.Label();
			this.editFont = new System.Windows.Forms.Button();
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
			this.tabOrder = new System.Windows.Forms.TabPage();
			this.tabList = new System.Windows.Forms.ListView();
			this.colHdrType = new System.Windows.Forms.ColumnHeader();
			this.colHdrName = new System.Windows.Forms.ColumnHeader();
			this.btnItemUp = new System.Windows.Forms.Button();
			this.btnItemDown = new System.Windows.Forms.Button();
			this.btnApply = new System.Windows.Forms.Button();
			this.helpProvider = new System.Windows.Forms.HelpProvider();
			this.btnTrigger = new System.Windows.Forms.Button();
			this.tabControl.SuspendLayout();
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
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.helpProvider.SetHelpString(this.btnOK, "Updates the control with any property changes made and closes the dialog.");
			this.btnOK.Location = new System.Drawing.Point(344, 216);
			this.btnOK.Name = "btnOK";
			this.helpProvider.SetShowHelp(this.btnOK, true);
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.OnOK);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.helpProvider.SetHelpString(this.btnCancel, "Closes the dialog without making any changes to the control\'s properties.");
			this.btnCancel.Location = new System.Drawing.Point(344, 248);
			this.btnCancel.Name = "btnCancel";
			this.helpProvider.SetShowHelp(this.btnCancel, true);
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 0;
			this.btnCancel.Text = "Cancel";
			// 
			// tabControl
			// 
			this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.tabControl.Controls.Add(this.tabGeneral);
			this.tabControl.Controls.Add(this.tabAppearance);
			this.tabControl.Controls.Add(this.tabLayout);
			this.tabControl.Controls.Add(this.tabOrder);
			this.tabControl.Location = new System.Drawing.Point(8, 8);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(328, 264);
			this.tabControl.TabIndex = 3;
			// 
			// tabGeneral
			// 
			this.tabGeneral.Controls.Add(this.cbEnabled);
			this.tabGeneral.Controls.Add(this.label1);
			this.tabGeneral.Controls.Add(this.toolTip);
			this.tabGeneral.Controls.Add(this.title);
			this.tabGeneral.Controls.Add(this.label6);
			this.tabGeneral.Controls.Add(this.name);
			this.tabGeneral.Controls.Add(this.label11);
			this.tabGeneral.Controls.Add(this.description);
			this.tabGeneral.Controls.Add(this.label2);
			this.tabGeneral.Controls.Add(this.isDetail);
			this.tabGeneral.Location = new System.Drawing.Point(4, 22);
			this.tabGeneral.Name = "tabGeneral";
			this.tabGeneral.Size = new System.Drawing.Size(320, 238);
			this.tabGeneral.TabIndex = 0;
			this.tabGeneral.Text = "General";
			// 
			// cbEnabled
			// 
			this.cbEnabled.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.helpProvider.SetHelpString(this.cbEnabled, "If checked, the control (and any controls contained within the control) will norm" +
				"ally be Enabled. Otherwise it will be disabled.");
			this.cbEnabled.Location = new System.Drawing.Point(8, 194);
			this.cbEnabled.Name = "cbEnabled";
			this.helpProvider.SetShowHelp(this.cbEnabled, true);
			this.cbEnabled.Size = new System.Drawing.Size(160, 16);
			this.cbEnabled.TabIndex = 32;
			this.cbEnabled.Text = "Enabled";
			// 
			// label1
			// 
			this.helpProvider.SetHelpString(this.label1, "");
			this.label1.Location = new System.Drawing.Point(8, 112);
			this.label1.Name = "label1";
			this.helpProvider.SetShowHelp(this.label1, true);
			this.label1.Size = new System.Drawing.Size(176, 16);
			this.label1.TabIndex = 30;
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
			this.toolTip.Size = new System.Drawing.Size(304, 20);
			this.toolTip.TabIndex = 31;
			// 
			// title
			// 
			this.title.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.helpProvider.SetHelpString(this.title, resources.GetString("title.HelpString"));
			this.title.Location = new System.Drawing.Point(8, 170);
			this.title.Name = "title";
			this.helpProvider.SetShowHelp(this.title, true);
			this.title.Size = new System.Drawing.Size(304, 20);
			this.title.TabIndex = 28;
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
			this.name.Size = new System.Drawing.Size(304, 20);
			this.name.TabIndex = 27;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(8, 52);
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
			this.description.Location = new System.Drawing.Point(8, 68);
			this.description.Multiline = true;
			this.description.Name = "description";
			this.description.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.helpProvider.SetShowHelp(this.description, true);
			this.description.Size = new System.Drawing.Size(304, 40);
			this.description.TabIndex = 26;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 154);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(176, 16);
			this.label2.TabIndex = 24;
			this.label2.Text = "Group Title";
			this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// isDetail
			// 
			this.isDetail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.helpProvider.SetHelpString(this.isDetail, "If checked, the control (and any controls contained within the control) will norm" +
				"ally not be visible on the Page. The Page must be put in \'Show Details\' mode to" +
				" view hidden controls.");
			this.isDetail.Location = new System.Drawing.Point(8, 216);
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
			this.tabAppearance.Controls.Add(this.textColorPanel);
			this.tabAppearance.Controls.Add(this.fontLabel);
			this.tabAppearance.Controls.Add(this.editFont);
			this.tabAppearance.Controls.Add(this.editTextColor);
			this.tabAppearance.Controls.Add(this.editBackgroundColor);
			this.tabAppearance.Controls.Add(this.backgroundColorPanel);
			this.tabAppearance.Location = new System.Drawing.Point(4, 22);
			this.tabAppearance.Name = "tabAppearance";
			this.tabAppearance.Size = new System.Drawing.Size(320, 238);
			this.tabAppearance.TabIndex = 2;
			this.tabAppearance.Text = "Appearance";
			// 
			// btnTextColor
			// 
			this.btnTextColor.Location = new System.Drawing.Point(157, 80);
			this.btnTextColor.Name = "btnTextColor";
			this.btnTextColor.Size = new System.Drawing.Size(75, 23);
			this.btnTextColor.TabIndex = 14;
			this.btnTextColor.Text = "Default";
			this.btnTextColor.UseVisualStyleBackColor = true;
			this.btnTextColor.Click += new System.EventHandler(this.OnResetTextColor);
			// 
			// btnBackGround
			// 
			this.btnBackGround.Location = new System.Drawing.Point(156, 48);
			this.btnBackGround.Name = "btnBackGround";
			this.btnBackGround.Size = new System.Drawing.Size(75, 23);
			this.btnBackGround.TabIndex = 13;
			this.btnBackGround.Text = "Default";
			this.btnBackGround.UseVisualStyleBackColor = true;
			this.btnBackGround.Click += new System.EventHandler(this.OnResetBackgroundColor);
			// 
			// textColorPanel
			// 
			this.textColorPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.helpProvider.SetHelpString(this.textColorPanel, "Shows the color of the text for the control.");
			this.textColorPanel.Location = new System.Drawing.Point(120, 80);
			this.textColorPanel.Name = "textColorPanel";
			this.helpProvider.SetShowHelp(this.textColorPanel, true);
			this.textColorPanel.Size = new System.Drawing.Size(24, 24);
			this.textColorPanel.TabIndex = 12;
			// 
			// fontLabel
			// 
			this.fontLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.helpProvider.SetHelpString(this.fontLabel, "Shows an example of the currently selected typeface (font).");
			this.fontLabel.Location = new System.Drawing.Point(120, 16);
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
			this.editFont.Location = new System.Drawing.Point(8, 16);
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
			this.editTextColor.Location = new System.Drawing.Point(8, 80);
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
			this.editBackgroundColor.Location = new System.Drawing.Point(8, 48);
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
			this.backgroundColorPanel.Location = new System.Drawing.Point(120, 48);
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
			this.tabLayout.Size = new System.Drawing.Size(320, 238);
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
			// tabOrder
			// 
			this.tabOrder.Controls.Add(this.tabList);
			this.tabOrder.Controls.Add(this.btnItemUp);
			this.tabOrder.Controls.Add(this.btnItemDown);
			this.tabOrder.Location = new System.Drawing.Point(4, 22);
			this.tabOrder.Name = "tabOrder";
			this.tabOrder.Size = new System.Drawing.Size(320, 238);
			this.tabOrder.TabIndex = 3;
			this.tabOrder.Text = "Tab Order";
			// 
			// tabList
			// 
			this.tabList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.tabList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					  this.colHdrType,
																					  this.colHdrName});
			this.tabList.FullRowSelect = true;
			this.tabList.GridLines = true;
			this.helpProvider.SetHelpString(this.tabList, resources.GetString("tabList.HelpString"));
			this.tabList.HideSelection = false;
			this.tabList.Location = new System.Drawing.Point(8, 8);
			this.tabList.Name = "tabList";
			this.helpProvider.SetShowHelp(this.tabList, true);
			this.tabList.Size = new System.Drawing.Size(272, 224);
			this.tabList.TabIndex = 6;
			this.tabList.UseCompatibleStateImageBehavior = false;
			this.tabList.View = System.Windows.Forms.View.Details;
			this.tabList.SelectedIndexChanged += new System.EventHandler(this.OnSelectedTabOrderIndexChanged);
			// 
			// colHdrType
			// 
			this.colHdrType.Text = "Control Type";
			this.colHdrType.Width = 120;
			// 
			// colHdrName
			// 
			this.colHdrName.Text = "Control Name";
			this.colHdrName.Width = 148;
			// 
			// btnItemUp
			// 
			this.btnItemUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnItemUp.Enabled = false;
			this.helpProvider.SetHelpString(this.btnItemUp, "Moves the selected control up in the tab order.");
			this.btnItemUp.Image = ((System.Drawing.Image)(resources.GetObject("btnItemUp.Image")));
			this.btnItemUp.Location = new System.Drawing.Point(288, 8);
			this.btnItemUp.Name = "btnItemUp";
			this.helpProvider.SetShowHelp(this.btnItemUp, true);
			this.btnItemUp.Size = new System.Drawing.Size(24, 32);
			this.btnItemUp.TabIndex = 5;
			this.btnItemUp.Click += new System.EventHandler(this.OnItemUp);
			// 
			// btnItemDown
			// 
			this.btnItemDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnItemDown.Enabled = false;
			this.helpProvider.SetHelpString(this.btnItemDown, "Moves the selected control down in the tab order.");
			this.btnItemDown.Image = ((System.Drawing.Image)(resources.GetObject("btnItemDown.Image")));
			this.btnItemDown.Location = new System.Drawing.Point(288, 48);
			this.btnItemDown.Name = "btnItemDown";
			this.helpProvider.SetShowHelp(this.btnItemDown, true);
			this.btnItemDown.Size = new System.Drawing.Size(24, 32);
			this.btnItemDown.TabIndex = 4;
			this.btnItemDown.Click += new System.EventHandler(this.OnItemDown);
			// 
			// btnApply
			// 
			this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.helpProvider.SetHelpString(this.btnApply, "Updates the control with any properties that have been changed without closing th" +
				"e dialog.");
			this.btnApply.Location = new System.Drawing.Point(344, 28);
			this.btnApply.Name = "btnApply";
			this.helpProvider.SetShowHelp(this.btnApply, true);
			this.btnApply.Size = new System.Drawing.Size(75, 23);
			this.btnApply.TabIndex = 0;
			this.btnApply.Text = "Apply";
			this.btnApply.Click += new System.EventHandler(this.OnApply);
			// 
			// btnTrigger
			// 
			this.btnTrigger.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.helpProvider.SetHelpString(this.btnTrigger, "Opens dialog boxes to edit triggers to change groupBox properties on the fly.");
			this.btnTrigger.Location = new System.Drawing.Point(344, 181);
			this.btnTrigger.Name = "btnTrigger";
			this.helpProvider.SetShowHelp(this.btnTrigger, true);
			this.btnTrigger.Size = new System.Drawing.Size(75, 23);
			this.btnTrigger.TabIndex = 4;
			this.btnTrigger.Text = "Edit Triggers";
			this.btnTrigger.Click += new System.EventHandler(this.OnEditGroupBoxTrigger);
			// 
			// PageGroupBoxPropertiesDlg
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(426, 279);
			this.Controls.Add(this.btnTrigger);
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnApply);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PageGroupBoxPropertiesDlg";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "GroupBox Properties";
			this.Load += new System.EventHandler(this.OnLoad);
			this.tabControl.ResumeLayout(false);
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
		#endregion

		private void OnEditFont(object sender, System.EventArgs e)
		{
			// The dialog starts from the preview font. The preview changes only on OK, and that
			// preview font is what UnLoad stores.
			PageControlFontDlg fontDlg = new PageControlFontDlg(fontLabel.Font);
			if (fontDlg.ShowDialog() == DialogResult.OK)
			{
				fontLabel.Font = fontDlg.Font;
			}
			fontDlg.Dispose();
		}

		private void OnEditTextColor(object sender, System.EventArgs e)
		{
			// The panel's BackColor holds the chosen text color until UnLoad saves its name.
			PageControlColorDlg colorDlg = new PageControlColorDlg(textColorPanel.BackColor);
			if (colorDlg.ShowDialog() == DialogResult.OK)
			{
				textColorPanel.BackColor = colorDlg.Color;
			}
		}

		private void OnEditBackgroundColor(object sender, System.EventArgs e)
		{
			PageControlColorDlg colorDlg = new PageControlColorDlg(backgroundColorPanel.BackColor);
			if (colorDlg.ShowDialog() == DialogResult.OK)
			{
				backgroundColorPanel.BackColor = colorDlg.Color;
			}
		}

		void OnResetTextColor(object sender, System.EventArgs e)
		{
			// The Default buttons restore the named system colors by going through the same name
			// lookup that OnLoad uses.
			this.textColorPanel.BackColor = PageControl.ColorFromName("ControlText");
		}

		void OnResetBackgroundColor(object sender, System.EventArgs e)
		{	
			backgroundColorPanel.BackColor = PageControl.ColorFromName("Control");
		}

		void OnEditGroupBoxTrigger(object sender, System.EventArgs e)
		{
			// Opens the trigger editor directly on the group box, skipping validation and UnLoad,
			// so Cancel does not undo trigger edits.
			this.groupBox.TriggerVariable.OnEditor();
		}

		void OnSelectedTabOrderIndexChanged(object sender, System.EventArgs e)
		{
			ListView.SelectedIndexCollection indices = tabList.SelectedIndices;

			if (indices != null)
			{
				// Up is disabled when row 0 is selected and Down when the last row is. With 3 rows
				// and row 2 selected, Up is enabled and Down is disabled. With nothing selected
				// the collection is empty, so both are enabled, but the Count checks in OnItemUp
				// and OnItemDown make those clicks do nothing.
				btnItemUp.Enabled = !indices.Contains(0);
				btnItemDown.Enabled = !indices.Contains(tabList.Items.Count - 1);
			}
			else
			{
				btnItemUp.Enabled = false;
				btnItemDown.Enabled = false;
			}
		}

		void OnItemUp(object sender, System.EventArgs e)
		{
			ListView.SelectedIndexCollection selected = tabList.SelectedIndices;
			if ((selected != null) && (selected.Count > 0))
			{
				// Only the first selected row moves. It is removed and reinserted one slot up, so
				// row 2 goes to 1 and the old row 1 shifts to 2. Disabling Up on row 0 keeps
				// curIndex - 1 from going negative.
				int curIndex = selected[0];
				ListViewItem item = tabList.Items[curIndex];
				tabList.BeginUpdate();
				tabList.Items.Remove(item);
				tabList.Items.Insert(curIndex - 1, item);
				tabList.EndUpdate();
			}
		}

		void OnItemDown(object sender, System.EventArgs e)
		{
			ListView.SelectedIndexCollection selected = tabList.SelectedIndices;
			if ((selected != null) && (selected.Count > 0))
			{
				// Removing the row first shrinks the list by one. With 3 rows and row 1 selected,
				// 2 rows remain and Insert(2) appends at the end.
				int curIndex = selected[0];
				ListViewItem item = tabList.Items[curIndex];
				tabList.BeginUpdate();
				tabList.Items.Remove(item);
				tabList.Items.Insert(curIndex + 1, item);
				tabList.EndUpdate();
			}
		}


		//////////////
		// Validation
		//////////////

		private bool IsValid()
		{
			// The name must be non-empty and contain no space characters, and the location and
			// size boxes must hold integers. Other fields are not checked.
			if ((name.Text.Length == 0) || (name.Text.IndexOf(' ') >= 0))
			{
				PropertyValidationError(sIllegalName);
				return false;
			}
			// Only whether each parse succeeds matters; n is discarded. Leading signs pass, so
			// "-5" is accepted while "12.5" and "" are rejected.
			int n;
			if (!int.TryParse(xPos.Text, out n) || !int.TryParse(yPos.Text, out n) ||
				!int.TryParse(width.Text, out n) || !int.TryParse(height.Text, out n))
			{
				PropertyValidationError(sIllegalLayout);
				return false;
			}
			return true;
		}

		void PropertyValidationError(string s)
		{
			// Shown with this form as owner, so the message stays modal over the dialog.
			MessageBox.Show(this, s, sInvalidCaption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
		}

		void OnOK(object sender, System.EventArgs e)
		{
			// btnOK's DialogResult is OK, so the form closes after this click unless validation
			// fails. Setting None in that case keeps the dialog open with the user's input intact.
			if (IsValid())
				UnLoad();
			else
				DialogResult = DialogResult.None;
		}

		void OnApply(object sender, System.EventArgs e)
		{
			if (IsValid())
			{
				UnLoad();
				// The changes are already written, so Cancel no longer undoes them; the label says
				// Close instead, and the ampersand gives it the Alt+C access key.
				btnCancel.Text = "&Close";
			}
		}
	}
}
