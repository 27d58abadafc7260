//
// PageMonitorPropertiesDlg.cs
//
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

using Melvanex.ExForms;
using Melvanex.ExVariables;

namespace Melvanex.ExPageControls
{
	/// <summary>
	/// Summary description for PageMonitorPropertiesDlg.
	/// </summary>
	public class PageMonitorPropertiesDlg : Form
	{
		/// <summary>
		/// Caption shared by every validation message box that PropertyValidationError shows; the
		/// three messages below match the three checks in IsValid, in the same order.
		/// </summary>
		const string sInvalidCaption = "Invalid Monitor Property";
		const string sIllegalName	 = "Please provide a Name for the control that does not contain any spaces.";
		const string sIllegalLayout	 = "Please provide whole numbers for the X, Y, Width and Height of the control.";
		const string sIllegalIndex	 = "Please provide whole numbers of 0 or more for the Start and End indexes.";

		/// <summary>
		/// The control being edited; OnLoad copies its properties into the fields, and UnLoad
		/// writes them back directly on OK or Apply.
		/// </summary>
		PageMonitor monitor;
		/// <summary>
		/// Supplies the variable-selection dialog used by the Select buttons and the display-unit
		/// and precision arrays that InitDropDownLists offers as choices.
		/// </summary>
		ExApplication application;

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
		private System.Windows.Forms.ComboBox borderStyle;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Panel textColorPanel;
		private System.Windows.Forms.Button editTextColor;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ComboBox textAlign;
		private System.Windows.Forms.Label fontLabel;
		private System.Windows.Forms.Button editFont;
		private System.Windows.Forms.Button btnScaleSelect;
		private System.Windows.Forms.Button btnFormatSelect;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox format;
		private System.Windows.Forms.ComboBox scale;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox toolTip;
		private System.Windows.Forms.Button btnOffsetSelect;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox offset;
		private System.Windows.Forms.Button btnTrigEdit;
		private System.Windows.Forms.Button btnBackGround;
		private System.Windows.Forms.Button btnTextColor;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.CheckBox ethercat;
		private System.Windows.Forms.TextBox end;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox start;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.ComboBox type;

		private System.ComponentModel.Container components;

		/// <summary>
		/// The enum lists are filled after InitializeComponent, because the combo boxes do not
		/// exist before it runs. The items are boxed enum values rather than strings, so they
		/// display their names and OnLoad can select the monitor's current value by equality, and
		/// UnLoad can cast SelectedItem straight back to the enum.
		/// </summary>
		public PageMonitorPropertiesDlg(PageMonitor monitor, ExApplication application)
		{
			this.monitor = monitor;
			this.application = application;

			InitializeComponent();

			foreach (BorderStyle b in Enum.GetValues(typeof(BorderStyle)))
			{
				this.borderStyle.Items.Add(b);
			}

			foreach (ContentAlignment c in Enum.GetValues(typeof(ContentAlignment)))
			{
				this.textAlign.Items.Add(c);
			}

			foreach (Enum a in Enum.GetValues(typeof(VarType)))
			{
				this.type.Items.Add(a);
			}
		}

		/// <summary>
		/// Releases the designer container's components as well as the form's own resources when
		/// disposing.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Runs on the form's Load event, before the dialog is shown, so every edit box starts from
		/// the monitor's current values and Cancel simply leaves the monitor untouched.
		/// </summary>
		private void OnLoad(object sender, System.EventArgs e)
		{
			this.InitDropDownLists();

			this.name.Text = this.monitor.Name;
			this.description.Text = this.monitor.Description;
			this.toolTip.Text = this.monitor.ToolTip;

			this.isDetail.Checked = monitor.IsDetail;
			this.xPos.Text = this.monitor.Location.X.ToString();
			this.yPos.Text = this.monitor.Location.Y.ToString();
			this.width.Text = this.monitor.Size.Width.ToString();
			this.height.Text = this.monitor.Size.Height.ToString();

			this.fontLabel.Font = monitor.Font;
			// Colors are held on the monitor as name strings and shown here as panel back colors;
			// UnLoad turns them back into names, so the panels are the working copy of both
			// colors.
			this.textColorPanel.BackColor = PageControl.ColorFromName(monitor.ForeColor);
			this.backgroundColorPanel.BackColor = PageControl.ColorFromName(monitor.BackColor);
			// Each check box reflects one bit of the anchor flags; for Top|Left, Top and Left are
			// checked and Right and Bottom are cleared.
			this.anchorTop.Checked = (monitor.Anchor & AnchorStyles.Top) != 0;
			this.anchorLeft.Checked = (monitor.Anchor & AnchorStyles.Left) != 0;
			this.anchorRight.Checked = (monitor.Anchor & AnchorStyles.Right) != 0;
			this.anchorBottom.Checked = (monitor.Anchor & AnchorStyles.Bottom) != 0;

			this.variable.Text = monitor.VariableName;
			this.format.Text = monitor.DisplayFormat;
			this.scale.Text = monitor.DisplayScale;
			this.offset.Text = monitor.DisplayOffset;
			// The drop-down lists only accept items already added by the constructor, so the
			// monitor's value is matched against those boxed enum values.
			this.borderStyle.SelectedItem = monitor.BorderStyle;
			this.textAlign.SelectedItem = monitor.TextAlign;
			this.type.SelectedItem = monitor.VarType;
			this.start.Text = monitor.StartIndex.ToString();
			this.end.Text = monitor.EndIndex.ToString();
			this.ethercat.Checked = monitor.EtherCAT;
		}

		/// <summary>
		/// Copies every field back onto the monitor and is only called after IsValid succeeds,
		/// because the Convert calls throw on text that is not a whole number.
		/// </summary>
		private void UnLoad()
		{
			this.monitor.Name = this.name.Text;
			this.monitor.Description = this.description.Text;
			this.monitor.ToolTip = this.toolTip.Text;

			this.monitor.IsDetail = this.isDetail.Checked;
			// Convert.ToInt32 and int.TryParse in IsValid both read the text with the current
			// culture, so any text that passed validation converts here.
			this.monitor.Location = new Point(System.Convert.ToInt32(this.xPos.Text), System.Convert.ToInt32(this.yPos.Text));
			this.monitor.Size = new Size(Convert.ToInt32(this.width.Text), Convert.ToInt32(this.height.Text));

			this.monitor.Font = this.fontLabel.Font;
			// Color.Name gives the known name for a named color and an eight-digit hex ARGB string
			// otherwise, which is what the monitor stores.
			this.monitor.ForeColor = this.textColorPanel.BackColor.Name;
			this.monitor.BackColor = this.backgroundColorPanel.BackColor.Name;
			// The anchor is rebuilt from None by OR-ing each checked side: Top and Left checked
			// gives Top|Left, value 1|4 = 5.
			AnchorStyles anchor = AnchorStyles.None;
			if (this.anchorTop.Checked)
				anchor |= AnchorStyles.Top;
			if (this.anchorLeft.Checked)
				anchor |= AnchorStyles.Left;
			if (this.anchorRight.Checked)
				anchor |= AnchorStyles.Right;
			if (this.anchorBottom.Checked)
				anchor |= AnchorStyles.Bottom;
			this.monitor.Anchor = anchor;

			this.monitor.DisplayFormat = this.format.Text;
			this.monitor.DisplayScale = this.scale.Text;
			this.monitor.DisplayOffset = this.offset.Text;
			this.monitor.VariableName = this.variable.Text;
			this.monitor.BorderStyle = (BorderStyle)this.borderStyle.SelectedItem;
			this.monitor.TextAlign = (ContentAlignment)this.textAlign.SelectedItem;
			this.monitor.VarType = (VarType)this.type.SelectedItem;
			// ToUInt32 matches the uint properties; IsValid has refused a negative value.
			this.monitor.StartIndex = System.Convert.ToUInt32(this.start.Text);
			this.monitor.EndIndex = System.Convert.ToUInt32(this.end.Text);
			this.monitor.EtherCAT = this.ethercat.Checked;
		}

        #region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageMonitorPropertiesDlg));
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabGeneral = new System.Windows.Forms.TabPage();
			this.btnTrigEdit = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.toolTip = new System.Windows.Forms.TextBox();
			this.format = new System.Windows.Forms.ComboBox();
			this.scale = new System.Windows.Forms.ComboBox();
			this.btnScaleSelect = new System.Windows.Forms.Button();
			this.btnFormatSelect = new System.Windows.Forms.Button();
			this.label6 = new System.Windows.Forms.Label();
			this.name = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.description = new System.Windows.Forms.TextBox();
			this.isDetail = new System.Windows.Forms.CheckBox();
			this.btnVarSelect = new System.Windows.Forms.Button();
			this.variable = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.btnOffsetSelect = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.offset = new System.Windows.Forms.ComboBox();
			this.tabAppearance = new System.Windows.Forms.TabPage();
			this.btnBackGround = new System.Windows.Forms.Button();
			this.btnTextColor = new System.Windows.Forms.Button();
			this.fontLabel = new System.Windows.Forms.Label();
			this.editFont = new System.Windows.Forms.Button();
			this.label8 = new System.Windows.Forms.Label();
			this.textAlign = new System.Windows.Forms.ComboBox();
			this.borderStyle = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.textColorPanel = new System.Windows.Forms.Panel();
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
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label9 = new System.Windows.Forms.Label();
			this.type = new System.Windows.Forms.ComboBox();
			this.label10 = new System.Windows.Forms.Label();
			this.start = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.end = new System.Windows.Forms.TextBox();
			this.ethercat = new System.Windows.Forms.CheckBox();
			this.tabControl.SuspendLayout();
			this.tabGeneral.SuspendLayout();
			this.tabAppearance.SuspendLayout();
			this.tabLayout.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.anchorGroup.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.helpProvider.SetHelpString(this.btnOK, "Updates the control with any property changes made and closes the dialog.");
			this.btnOK.Location = new System.Drawing.Point(424, 328);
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
			this.btnCancel.Location = new System.Drawing.Point(424, 360);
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
			this.tabControl.Size = new System.Drawing.Size(408, 376);
			this.tabControl.TabIndex = 3;
			// 
			// tabGeneral
			// 
			this.tabGeneral.Controls.Add(this.btnTrigEdit);
			this.tabGeneral.Controls.Add(this.label4);
			this.tabGeneral.Controls.Add(this.toolTip);
			this.tabGeneral.Controls.Add(this.format);
			this.tabGeneral.Controls.Add(this.scale);
			this.tabGeneral.Controls.Add(this.btnScaleSelect);
			this.tabGeneral.Controls.Add(this.btnFormatSelect);
			this.tabGeneral.Controls.Add(this.label6);
			this.tabGeneral.Controls.Add(this.name);
			this.tabGeneral.Controls.Add(this.label11);
			this.tabGeneral.Controls.Add(this.description);
			this.tabGeneral.Controls.Add(this.isDetail);
			this.tabGeneral.Controls.Add(this.btnVarSelect);
			this.tabGeneral.Controls.Add(this.variable);
			this.tabGeneral.Controls.Add(this.label1);
			this.tabGeneral.Controls.Add(this.label2);
			this.tabGeneral.Controls.Add(this.label3);
			this.tabGeneral.Controls.Add(this.btnOffsetSelect);
			this.tabGeneral.Controls.Add(this.label5);
			this.tabGeneral.Controls.Add(this.offset);
			this.tabGeneral.Location = new System.Drawing.Point(4, 22);
			this.tabGeneral.Name = "tabGeneral";
			this.tabGeneral.Size = new System.Drawing.Size(400, 350);
			this.tabGeneral.TabIndex = 0;
			this.tabGeneral.Text = "General";
			// 
			// btnTrigEdit
			// 
			this.btnTrigEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnTrigEdit.Location = new System.Drawing.Point(288, 325);
			this.btnTrigEdit.Name = "btnTrigEdit";
			this.btnTrigEdit.Size = new System.Drawing.Size(104, 20);
			this.btnTrigEdit.TabIndex = 41;
			this.btnTrigEdit.Text = "Edit Triggers";
			this.btnTrigEdit.Click += new System.EventHandler(this.OnEditMonitorTrigger);
			// 
			// label4
			// 
			this.helpProvider.SetHelpString(this.label4, "");
			this.label4.Location = new System.Drawing.Point(8, 104);
			this.label4.Name = "label4";
			this.helpProvider.SetShowHelp(this.label4, true);
			this.label4.Size = new System.Drawing.Size(176, 16);
			this.label4.TabIndex = 39;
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
			this.toolTip.TabIndex = 40;
			// 
			// format
			// 
			this.format.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.format.Location = new System.Drawing.Point(8, 296);
			this.format.Name = "format";
			this.format.Size = new System.Drawing.Size(272, 21);
			this.format.TabIndex = 38;
			// 
			// scale
			// 
			this.scale.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.helpProvider.SetHelpString(this.scale, "The value or design name of the varialbe that contains the value used to scale t" +
                    "he monitored variable\'s value to the display value. The variable\'s value is di" +
                    "splayed as VALUE * Scale + Offset.");
			this.scale.Location = new System.Drawing.Point(8, 216);
			this.scale.Name = "scale";
			this.helpProvider.SetShowHelp(this.scale, true);
			this.scale.Size = new System.Drawing.Size(272, 21);
			this.scale.TabIndex = 35;
			// 
			// btnScaleSelect
			// 
			this.btnScaleSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnScaleSelect.Location = new System.Drawing.Point(288, 216);
			this.btnScaleSelect.Name = "btnScaleSelect";
			this.btnScaleSelect.Size = new System.Drawing.Size(104, 20);
			this.btnScaleSelect.TabIndex = 37;
			this.btnScaleSelect.Text = "Scale Variable...";
			this.btnScaleSelect.Click += new System.EventHandler(this.OnSelectScale);
			// 
			// btnFormatSelect
			// 
			this.btnFormatSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnFormatSelect.Location = new System.Drawing.Point(288, 296);
			this.btnFormatSelect.Name = "btnFormatSelect";
			this.btnFormatSelect.Size = new System.Drawing.Size(104, 20);
			this.btnFormatSelect.TabIndex = 36;
			this.btnFormatSelect.Text = "Format Variable...";
			this.btnFormatSelect.Click += new System.EventHandler(this.OnSelectFormat);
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
			// isDetail
			// 
			this.isDetail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.helpProvider.SetHelpString(this.isDetail, "If checked, the control will normally not be visible on the Page. The Page must " +
                    "be put in \'Show Details\' mode to view hidden controls.");
			this.isDetail.Location = new System.Drawing.Point(8, 328);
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
			this.btnVarSelect.Location = new System.Drawing.Point(288, 176);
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
			this.helpProvider.SetHelpString(this.variable, "The design name of the variable whose value will be monitored.");
			this.variable.Location = new System.Drawing.Point(8, 176);
			this.variable.Name = "variable";
			this.helpProvider.SetShowHelp(this.variable, true);
			this.variable.Size = new System.Drawing.Size(272, 20);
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
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 280);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(224, 16);
			this.label2.TabIndex = 24;
			this.label2.Text = "Display Format";
			this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 200);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(224, 16);
			this.label3.TabIndex = 24;
			this.label3.Text = "Display Scale Factor";
			this.label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// btnOffsetSelect
			// 
			this.btnOffsetSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOffsetSelect.Location = new System.Drawing.Point(288, 256);
			this.btnOffsetSelect.Name = "btnOffsetSelect";
			this.btnOffsetSelect.Size = new System.Drawing.Size(104, 20);
			this.btnOffsetSelect.TabIndex = 37;
			this.btnOffsetSelect.Text = "Offset Variable...";
			this.btnOffsetSelect.Click += new System.EventHandler(this.OnSelectOffset);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 240);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(224, 16);
			this.label5.TabIndex = 24;
			this.label5.Text = "Display Offset";
			this.label5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// offset
			// 
			this.offset.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.helpProvider.SetHelpString(this.offset, "The value or design name of the varialbe that contains the value used to offset t" +
                    "he monitored variable\'s displayed value. The variable\'s value is displayed as V" +
                    "ALUE * Scale + Offset.");
			this.offset.Location = new System.Drawing.Point(8, 256);
			this.offset.Name = "offset";
			this.helpProvider.SetShowHelp(this.offset, true);
			this.offset.Size = new System.Drawing.Size(272, 21);
			this.offset.TabIndex = 35;
			// 
			// tabAppearance
			// 
			this.tabAppearance.Controls.Add(this.groupBox1);
			this.tabAppearance.Controls.Add(this.btnBackGround);
			this.tabAppearance.Controls.Add(this.btnTextColor);
			this.tabAppearance.Controls.Add(this.fontLabel);
			this.tabAppearance.Controls.Add(this.editFont);
			this.tabAppearance.Controls.Add(this.label8);
			this.tabAppearance.Controls.Add(this.textAlign);
			this.tabAppearance.Controls.Add(this.borderStyle);
			this.tabAppearance.Controls.Add(this.label7);
			this.tabAppearance.Controls.Add(this.textColorPanel);
			this.tabAppearance.Controls.Add(this.editTextColor);
			this.tabAppearance.Controls.Add(this.editBackgroundColor);
			this.tabAppearance.Controls.Add(this.backgroundColorPanel);
			this.tabAppearance.Location = new System.Drawing.Point(4, 22);
			this.tabAppearance.Name = "tabAppearance";
			this.tabAppearance.Size = new System.Drawing.Size(400, 350);
			this.tabAppearance.TabIndex = 2;
			this.tabAppearance.Text = "Appearance";
			// 
			// btnBackGround
			// 
			this.btnBackGround.Location = new System.Drawing.Point(148, 192);
			this.btnBackGround.Name = "btnBackGround";
			this.btnBackGround.Size = new System.Drawing.Size(75, 23);
			this.btnBackGround.TabIndex = 31;
			this.btnBackGround.Text = "Default";
			this.btnBackGround.UseVisualStyleBackColor = true;
			this.btnBackGround.Click += new System.EventHandler(this.OnResetBackgroundColor);
			// 
			// btnTextColor
			// 
			this.btnTextColor.Location = new System.Drawing.Point(148, 160);
			this.btnTextColor.Name = "btnTextColor";
			this.btnTextColor.Size = new System.Drawing.Size(75, 23);
			this.btnTextColor.TabIndex = 30;
			this.btnTextColor.Text = "Default";
			this.btnTextColor.UseVisualStyleBackColor = true;
			this.btnTextColor.Click += new System.EventHandler(this.OnResetTextColor);
			// 
			// fontLabel
			// 
			this.fontLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.helpProvider.SetHelpString(this.fontLabel, "Shows an example of the currently selected typeface (font).");
			this.fontLabel.Location = new System.Drawing.Point(112, 128);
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
			this.editFont.Location = new System.Drawing.Point(8, 128);
			this.editFont.Name = "editFont";
			this.helpProvider.SetShowHelp(this.editFont, true);
			this.editFont.Size = new System.Drawing.Size(100, 24);
			this.editFont.TabIndex = 28;
			this.editFont.Text = "Font...";
			this.editFont.Click += new System.EventHandler(this.OnEditFont);
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(8, 48);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(128, 16);
			this.label8.TabIndex = 26;
			this.label8.Text = "Text Align";
			this.label8.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// textAlign
			// 
			this.textAlign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.helpProvider.SetHelpString(this.textAlign, "Selects the orientation of the text within the control.");
			this.textAlign.Location = new System.Drawing.Point(8, 64);
			this.textAlign.Name = "textAlign";
			this.helpProvider.SetShowHelp(this.textAlign, true);
			this.textAlign.Size = new System.Drawing.Size(168, 21);
			this.textAlign.TabIndex = 27;
			// 
			// borderStyle
			// 
			this.borderStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.borderStyle.Location = new System.Drawing.Point(8, 24);
			this.borderStyle.Name = "borderStyle";
			this.borderStyle.Size = new System.Drawing.Size(168, 21);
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
			// textColorPanel
			// 
			this.textColorPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.helpProvider.SetHelpString(this.textColorPanel, "Shows the color of the text for the control.");
			this.textColorPanel.Location = new System.Drawing.Point(112, 160);
			this.textColorPanel.Name = "textColorPanel";
			this.helpProvider.SetShowHelp(this.textColorPanel, true);
			this.textColorPanel.Size = new System.Drawing.Size(24, 24);
			this.textColorPanel.TabIndex = 12;
			// 
			// editTextColor
			// 
			this.helpProvider.SetHelpString(this.editTextColor, "Selects the active LED color.");
			this.editTextColor.Location = new System.Drawing.Point(8, 160);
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
			this.backgroundColorPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.helpProvider.SetHelpString(this.backgroundColorPanel, "Shows the color of the currently selected background.");
			this.backgroundColorPanel.Location = new System.Drawing.Point(112, 192);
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
			this.tabLayout.Size = new System.Drawing.Size(400, 350);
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
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.ethercat);
			this.groupBox1.Controls.Add(this.end);
			this.groupBox1.Controls.Add(this.label12);
			this.groupBox1.Controls.Add(this.start);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.type);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Location = new System.Drawing.Point(246, 27);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(127, 143);
			this.groupBox1.TabIndex = 32;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Blob fields";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(6, 24);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(47, 13);
			this.label9.TabIndex = 0;
			this.label9.Text = "VarType";
			// 
			// type
			// 
			this.type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.helpProvider.SetHelpString(this.type, "Variable\'s internal type");
			this.type.Location = new System.Drawing.Point(10, 40);
			this.type.Name = "type";
			this.helpProvider.SetShowHelp(this.type, true);
			this.type.Size = new System.Drawing.Size(90, 21);
			this.type.TabIndex = 8;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(7, 74);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(29, 13);
			this.label10.TabIndex = 9;
			this.label10.Text = "Start";
			// 
			// start
			// 
			this.start.Location = new System.Drawing.Point(43, 67);
			this.start.Name = "start";
			this.start.Size = new System.Drawing.Size(53, 20);
			this.start.TabIndex = 10;
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(10, 97);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(26, 13);
			this.label12.TabIndex = 11;
			this.label12.Text = "End";
			// 
			// end
			// 
			this.end.Location = new System.Drawing.Point(43, 90);
			this.end.Name = "end";
			this.end.Size = new System.Drawing.Size(53, 20);
			this.end.TabIndex = 12;
			// 
			// ethercat
			// 
			this.ethercat.AutoSize = true;
			this.ethercat.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ethercat.Location = new System.Drawing.Point(7, 114);
			this.ethercat.Name = "ethercat";
			this.ethercat.Size = new System.Drawing.Size(72, 17);
			this.ethercat.TabIndex = 13;
			this.ethercat.Text = "EtherCAT";
			this.ethercat.UseVisualStyleBackColor = true;
			// 
			// PageMonitorPropertiesDlg
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(506, 391);
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnApply);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PageMonitorPropertiesDlg";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Monitor Properties";
			this.Load += new System.EventHandler(this.OnLoad);
			this.tabControl.ResumeLayout(false);
			this.tabGeneral.ResumeLayout(false);
			this.tabGeneral.PerformLayout();
			this.tabAppearance.ResumeLayout(false);
			this.tabLayout.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.anchorGroup.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// The font label is both the preview and the storage for the chosen font; UnLoad reads it
		/// back, so the font only reaches the monitor on OK or Apply.
		/// </summary>
		private void OnEditFont(object sender, System.EventArgs e)
		{
			Melvanex.ExPageControls.PageControlFontDlg fontDlg;

			fontDlg = new Melvanex.ExPageControls.PageControlFontDlg(this.fontLabel.Font);
			if (fontDlg.ShowDialog() == DialogResult.OK)
			{
				this.fontLabel.Font = fontDlg.Font;
			}
			fontDlg.Dispose();
		}

		/// <summary>
		/// The chosen color is kept only in the panel until UnLoad copies its name to the monitor.
		/// </summary>
		private void OnEditTextColor(object sender, System.EventArgs e)
		{
			Melvanex.ExPageControls.PageControlColorDlg colorDlg;

			colorDlg = new Melvanex.ExPageControls.PageControlColorDlg(this.textColorPanel.BackColor);
			if (colorDlg.ShowDialog() == DialogResult.OK)
			{
				this.textColorPanel.BackColor = colorDlg.Color;
			}
		}

		private void OnEditBackgroundColor(object sender, System.EventArgs e)
		{
			Melvanex.ExPageControls.PageControlColorDlg colorDlg;

			colorDlg = new Melvanex.ExPageControls.PageControlColorDlg(this.backgroundColorPanel.BackColor);
			if (colorDlg.ShowDialog() == DialogResult.OK)
			{
				this.backgroundColorPanel.BackColor = colorDlg.Color;
			}
		}

		/// <summary>
		/// Restores the system text color by name, which UnLoad then stores as that name.
		/// </summary>
		private void OnResetTextColor(object sender, System.EventArgs e)
		{
			this.textColorPanel.BackColor = PageControl.ColorFromName("ControlText");
		}

		private void OnResetBackgroundColor(object sender, System.EventArgs e)
		{
			this.backgroundColorPanel.BackColor = PageControl.ColorFromName("Control");
		}

		/// <summary>
		/// An empty result from SelectVariable leaves the current text in place; any other result
		/// replaces it.
		/// </summary>
		private void OnSelectVariableClick(object sender, System.EventArgs e)
		{
			String variableName;

			variableName = this.application.SelectVariable(this.variable.Text);
			if (variableName.Length != 0)
			{
				this.variable.Text = variableName;
			}
		}

		/// <summary>
		/// Scale accepts either a literal value or a variable name, so picking a variable
		/// overwrites whatever value was typed.
		/// </summary>
		private void OnSelectScale(object sender, System.EventArgs e)
		{
			String variableName;

			variableName = this.application.SelectVariable(this.scale.Text);
			if (variableName.Length != 0)
			{
				this.scale.Text = variableName;
			}
		}

		private void OnSelectOffset(object sender, System.EventArgs e)
		{
			String variableName;

			variableName = this.application.SelectVariable(this.offset.Text);
			if (variableName.Length != 0)
			{
				this.offset.Text = variableName;
			}
		}

		/// <summary>
		/// The format box is filled through the same variable selector as the other boxes, and the
		/// precision variables listed by InitDropDownLists are its other choices.
		/// </summary>
		private void OnSelectFormat(object sender, System.EventArgs e)
		{
			String variableName;

			variableName = this.application.SelectVariable(this.format.Text);
			if (variableName.Length != 0)
			{
				this.format.Text = variableName;
			}
		}

		/// <summary>
		/// Fills the editable scale and format lists with dotted names built from the application's
		/// arrays first, then each drive's in enumeration order. Each entry is the prefix, the
		/// array path and the member name, so an application member named x becomes
		/// "Application.Display.Units.x".
		/// </summary>
		private void InitDropDownLists()
		{
			Variables va;

			va = this.application.GetArray("Application.Display.Units");
			AddScaleVariables("Application", va);

			foreach (Melvanex.ExDrives.Drive d in this.application.Drives)
			{
				va = d.GetArray("Drive.Display.Units");
				AddScaleVariables("Drive", va);
			}


			va = this.application.GetArray("Application.Display.Precision");
			AddPrecisionVariables("Application", va);

			foreach (Melvanex.ExDrives.Drive d in this.application.Drives)
			{
				va = d.GetArray("Drive.Display.Precision");
				AddPrecisionVariables("Drive", va);
			}
		}

		/// <summary>
		/// A null array adds nothing, so an application or drive without that array is skipped.
		/// </summary>
		private void AddScaleVariables(String parent, Variables va)
		{
			if (va != null)
			{
				foreach (Variable v in va)
				{
					this.scale.Items.Add(parent + ".Display.Units." + v.Name);
				}
			}
		}

		private void AddPrecisionVariables(String parent, Variables va)
		{
			if (va != null)
			{
				foreach (Variable v in va)
				{
					this.format.Items.Add(parent + ".Display.Precision." + v.Name);
				}
			}
		}

		/// <summary>
		/// Edits the monitor's trigger variable directly rather than through the dialog's fields,
		/// so these changes do not wait for OK or Apply.
		/// </summary>
		private void OnEditMonitorTrigger(object sender, EventArgs e)
		{
			this.monitor.TriggerVariable.OnEditor();
		}

		// Private Validation methods
		private bool IsValid()
		{
			// The name must be non-empty and contain no space character; "Pump 1" and "" are both
			// rejected before any number is checked.
			if (this.name.Text.Length == 0 || this.name.Text.IndexOf(' ') >= 0)
			{
				this.PropertyValidationError(sIllegalName);
				return false;
			}
			int n;
			uint u;
			// The parsed value is discarded; the checks stop at the first box that fails, and one
			// message covers all four boxes.
			if (!int.TryParse(this.xPos.Text, out n) || !int.TryParse(this.yPos.Text, out n) ||
				!int.TryParse(this.width.Text, out n) || !int.TryParse(this.height.Text, out n))
			{
				this.PropertyValidationError(sIllegalLayout);
				return false;
			}
			// uint parsing rejects a leading minus sign and empty text, so "-1" or a blank Start
			// or End box fails here.
			if (!uint.TryParse(this.start.Text, out u) || !uint.TryParse(this.end.Text, out u))
			{
				this.PropertyValidationError(sIllegalIndex);
				return false;
			}
			return true;
		}

		private void PropertyValidationError(String s)
		{
			// Shown modally with this dialog as owner, so the user returns to the same tab to
			// correct the value.
			MessageBox.Show(this, s, sInvalidCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		private void OnOK(object sender, System.EventArgs e)
		{
			if (this.IsValid())
			{
				// IsValid has checked the name and that the position, size and index boxes hold
				// whole numbers that UnLoad can convert.
				this.UnLoad();
			}
			else
			{
				// Clicking btnOK has already set DialogResult to OK, which would close the form;
				// resetting it to None keeps the dialog open after a validation failure.
				this.DialogResult = DialogResult.None;
			}
		}

		private void OnApply(object sender, System.EventArgs e)
		{
			if (this.IsValid())
			{
				this.UnLoad();
				// Once changes are applied, Cancel can no longer undo them, so the button is
				// relabelled; the ampersand makes Alt+C its shortcut while it still returns
				// DialogResult.Cancel.
				this.btnCancel.Text = "&Close";
			}
		}
	}
}
