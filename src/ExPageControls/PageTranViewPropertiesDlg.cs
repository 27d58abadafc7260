/*
 * A modal form for editing a PageTranView's properties. The Load handler copies the control's
 * current values into the fields. The Font, color and Select buttons change only those local
 * fields. OK and Apply check them with IsValid and then copy them all back with UnLoad. Cancel has
 * no handler: its DialogResult closes the form without writing anything. Edit Triggers is the
 * exception: it opens the control's TriggerVariable editor as soon as the button is clicked,
 * rather than going through UnLoad.
 */
namespace Melvanex.ExPageControls
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Edits a PageTranView through three tabs. Changes reach the control only through UnLoad,
	/// after the name and layout pass IsValid.
	/// </summary>
	public class PageTranViewPropertiesDlg : System.Windows.Forms.Form
	{
		/// <summary>
		/// Caption for every message box raised by PropertyValidationError. The two messages below
		/// are the texts IsValid chooses between.
		/// </summary>
		private const string sInvalidCaption		= "Invalid TreeView Property";
		private const string sIllegalName			= "Please provide a Name for the control that does not contain any spaces.";
		private const string sIllegalLayout			= "Please provide whole numbers for the location and size of the control.";

		/// <summary>
		/// The control being edited. OnLoad reads from it and UnLoad writes to it.
		/// </summary>
		private PageTranView tranView;
		/// <summary>
		/// Used only to open the variable selection dialog for the four variable fields.
		/// </summary>
		private Melvanex.ExForms.ExApplication application;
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
		private System.Windows.Forms.CheckBox isAutoUpdate;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox toolTip;
		private System.Windows.Forms.ComboBox borderStyle;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button btnTrigEdit;
		private System.Windows.Forms.Button btnBackGround;
		private System.Windows.Forms.Button btnTextColor;
		private System.Windows.Forms.CheckBox first;
		private System.Windows.Forms.TextBox firstText;
		private System.Windows.Forms.CheckBox isSelect;
		private System.Windows.Forms.CheckBox pdo;
		private System.Windows.Forms.Button btnCtVarSelect;
		private System.Windows.Forms.TextBox cntVariable;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.TextBox avVariable;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.CheckBox isMonitor;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The border style items are added after InitializeComponent because the combo box does
		/// not exist before then.
		/// </summary>
		public PageTranViewPropertiesDlg(PageTranView tranView, Melvanex.ExForms.ExApplication application)
		{
			this.tranView = tranView;
			this.application = application;
			InitializeComponent();
			// The items are boxed BorderStyle values, so OnLoad can select one by equality and
			// UnLoad can cast SelectedItem straight back. With a DropDownList and all three enum
			// members present, the control's style always has a match.
			borderStyle.Items.Add(System.Windows.Forms.BorderStyle.Fixed3D);
			borderStyle.Items.Add(System.Windows.Forms.BorderStyle.FixedSingle);
			borderStyle.Items.Add(System.Windows.Forms.BorderStyle.None);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) 
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Runs on the form's Load event, so the fields are filled before the dialog first appears.
		/// </summary>
		private void OnLoad(object sender, System.EventArgs e)
		{
			// For the Nodes Property Set
			name.Text = tranView.Name;
			description.Text = tranView.Description;
			toolTip.Text = tranView.ToolTip;
			isDetail.Checked = tranView.IsDetail;

			// For the Layout Property Set
			xPos.Text = tranView.Location.X.ToString();
			yPos.Text = tranView.Location.Y.ToString();
			width.Text = tranView.Size.Width.ToString();
			height.Text = tranView.Size.Height.ToString();

			// For Border Style Property Set
			borderStyle.SelectedItem = tranView.BorderStyle;

			// For the Appearance Property Set
			fontLabel.Font = tranView.Font;
			// Colors are kept on the control as names. ColorFromName turns them into Color values
			// for the swatch panels, and UnLoad writes the panel's Color.Name back.
			textColorPanel.BackColor = PageControl.ColorFromName(tranView.ForeColor);
			modifiedColorPanel.BackColor = PageControl.ColorFromName(tranView.ModifiedColor);
			backgroundColorPanel.BackColor = PageControl.ColorFromName(tranView.BackColor);

			// For the Anchor Property Set
			anchorTop.Checked = ((tranView.Anchor & AnchorStyles.Top) != 0);
			anchorLeft.Checked = ((tranView.Anchor & AnchorStyles.Left) != 0);
			anchorRight.Checked = ((tranView.Anchor & AnchorStyles.Right) != 0);
			anchorBottom.Checked = ((tranView.Anchor & AnchorStyles.Bottom) != 0);

			// For the TreeView Property Set
			variable.Text = tranView.VariableName;
			variablesList.Text = tranView.VariablesList;
			cntVariable.Text = tranView.CtVariableName;
			avVariable.Text = tranView.AvVariableName;
			isAutoUpdate.Checked = tranView.IsAutoUpdate;
			pdo.Checked = tranView.PDO;
			// firstText starts disabled. If First is true, this change fires OnFirstCheckChanged,
			// which enables the text box.
			first.Checked = tranView.First;
			firstText.Text = tranView.FirstText;
			isSelect.Checked = tranView.IsSelect;
			isMonitor.Checked = tranView.Monitor;
		}

		/// <summary>
		/// Convert.ToInt32 throws on non-integer text, so this must only run after IsValid has
		/// accepted the layout fields.
		/// </summary>
		private void UnLoad()
		{
			// For the Nodes Property Set
			tranView.Name = name.Text;
			tranView.Description = description.Text;
			tranView.ToolTip = toolTip.Text;
			tranView.IsDetail = isDetail.Checked;

			// For the Layout Property Set
			tranView.Location = new System.Drawing.Point(Convert.ToInt32(xPos.Text), Convert.ToInt32(yPos.Text));
			tranView.Size = new System.Drawing.Size(Convert.ToInt32(width.Text), Convert.ToInt32(height.Text));

			// For Border Style Property Set
			tranView.BorderStyle = (BorderStyle)borderStyle.SelectedItem;
			
			// For the Appearance Property Set
			tranView.Font = fontLabel.Font;
			// The text written is whatever Name the chosen Color carries. After a Default reset it
			// is "ControlText" or "Control".
			tranView.ForeColor = textColorPanel.BackColor.Name;
			tranView.ModifiedColor = modifiedColorPanel.BackColor.Name;
			tranView.BackColor = backgroundColorPanel.BackColor.Name;  

			// For the Anchor Property Set
			AnchorStyles anchor = AnchorStyles.None;
			if (anchorTop.Checked)
				anchor |= AnchorStyles.Top;
			if (anchorLeft.Checked)
				anchor |= AnchorStyles.Left;
			if (anchorRight.Checked)
				anchor |= AnchorStyles.Right;
			if (anchorBottom.Checked)
				anchor |= AnchorStyles.Bottom;
			tranView.Anchor = anchor;

			// For the TreeView Property Set
			tranView.VariableName = variable.Text;
 			tranView.VariablesList = variablesList.Text;
			tranView.CtVariableName = cntVariable.Text;
			tranView.AvVariableName = avVariable.Text;
			tranView.IsAutoUpdate = isAutoUpdate.Checked;
			tranView.PDO = pdo.Checked;
			tranView.First = first.Checked;
			tranView.FirstText = firstText.Text;
			tranView.IsSelect = isSelect.Checked;
			tranView.Monitor = isMonitor.Checked;
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageTranViewPropertiesDlg));
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabGeneral = new System.Windows.Forms.TabPage();
			this.button1 = new System.Windows.Forms.Button();
			this.avVariable = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.btnCtVarSelect = new System.Windows.Forms.Button();
			this.cntVariable = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.pdo = new System.Windows.Forms.CheckBox();
			this.isSelect = new System.Windows.Forms.CheckBox();
			this.firstText = new System.Windows.Forms.TextBox();
			this.first = new System.Windows.Forms.CheckBox();
			this.btnTrigEdit = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.toolTip = new System.Windows.Forms.TextBox();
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
			this.btnBackGround = new System.Windows.Forms.Button();
			this.btnTextColor = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.borderStyle = new System.Windows.Forms.ComboBox();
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
			this.isMonitor = new System.Windows.Forms.CheckBox();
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
			this.btnOK.Location = new System.Drawing.Point(448, 411);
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
			this.btnCancel.Location = new System.Drawing.Point(448, 443);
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
			this.tabControl.Location = new System.Drawing.Point(10, 7);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(432, 427);
			this.tabControl.TabIndex = 3;
			// 
			// tabGeneral
			// 
			this.tabGeneral.Controls.Add(this.isMonitor);
			this.tabGeneral.Controls.Add(this.button1);
			this.tabGeneral.Controls.Add(this.avVariable);
			this.tabGeneral.Controls.Add(this.label7);
			this.tabGeneral.Controls.Add(this.btnCtVarSelect);
			this.tabGeneral.Controls.Add(this.cntVariable);
			this.tabGeneral.Controls.Add(this.label3);
			this.tabGeneral.Controls.Add(this.pdo);
			this.tabGeneral.Controls.Add(this.isSelect);
			this.tabGeneral.Controls.Add(this.firstText);
			this.tabGeneral.Controls.Add(this.first);
			this.tabGeneral.Controls.Add(this.btnTrigEdit);
			this.tabGeneral.Controls.Add(this.label4);
			this.tabGeneral.Controls.Add(this.toolTip);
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
			this.tabGeneral.Size = new System.Drawing.Size(424, 401);
			this.tabGeneral.TabIndex = 0;
			this.tabGeneral.Text = "General";
			// 
			// button1
			// 
			this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.helpProvider.SetHelpString(this.button1, resources.GetString("button1.HelpString"));
			this.button1.Location = new System.Drawing.Point(312, 297);
			this.button1.Name = "button1";
			this.helpProvider.SetShowHelp(this.button1, true);
			this.button1.Size = new System.Drawing.Size(104, 20);
			this.button1.TabIndex = 49;
			this.button1.Text = "Select...";
			this.button1.Click += new System.EventHandler(this.OnSelectAvVariable);
			// 
			// avVariable
			// 
			this.avVariable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.helpProvider.SetHelpString(this.avVariable, "The design name of the variable used to store the number of spaces available in the" +
					" table.");
			this.avVariable.Location = new System.Drawing.Point(8, 297);
			this.avVariable.Name = "avVariable";
			this.helpProvider.SetShowHelp(this.avVariable, true);
			this.avVariable.Size = new System.Drawing.Size(296, 20);
			this.avVariable.TabIndex = 48;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(8, 281);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(224, 16);
			this.label7.TabIndex = 50;
			this.label7.Text = "Space Variable";
			this.label7.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// btnCtVarSelect
			// 
			this.btnCtVarSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.helpProvider.SetHelpString(this.btnCtVarSelect, resources.GetString("btnCtVarSelect.HelpString"));
			this.btnCtVarSelect.Location = new System.Drawing.Point(312, 258);
			this.btnCtVarSelect.Name = "btnCtVarSelect";
			this.helpProvider.SetShowHelp(this.btnCtVarSelect, true);
			this.btnCtVarSelect.Size = new System.Drawing.Size(104, 20);
			this.btnCtVarSelect.TabIndex = 46;
			this.btnCtVarSelect.Text = "Select...";
			this.btnCtVarSelect.Click += new System.EventHandler(this.OnSelectCtVariable);
			// 
			// cntVariable
			// 
			this.cntVariable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.helpProvider.SetHelpString(this.cntVariable, "The design name of the variable used to store the highest index used in the table." +
					"");
			this.cntVariable.Location = new System.Drawing.Point(8, 258);
			this.cntVariable.Name = "cntVariable";
			this.helpProvider.SetShowHelp(this.cntVariable, true);
			this.cntVariable.Size = new System.Drawing.Size(296, 20);
			this.cntVariable.TabIndex = 45;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 242);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(224, 16);
			this.label3.TabIndex = 47;
			this.label3.Text = "Count Variable";
			this.label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// pdo
			// 
			this.pdo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.helpProvider.SetHelpString(this.pdo, "If checked, the control will be used for filling PDO mappings.");
			this.pdo.Location = new System.Drawing.Point(232, 341);
			this.pdo.Name = "pdo";
			this.helpProvider.SetShowHelp(this.pdo, true);
			this.pdo.Size = new System.Drawing.Size(50, 16);
			this.pdo.TabIndex = 44;
			this.pdo.Text = "PDO";
			// 
			// isSelect
			// 
			this.isSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.helpProvider.SetHelpString(this.isSelect, "If checked, the control will be used for monitoring rather than setup.");
			this.isSelect.Location = new System.Drawing.Point(232, 359);
			this.isSelect.Name = "isSelect";
			this.helpProvider.SetShowHelp(this.isSelect, true);
			this.isSelect.Size = new System.Drawing.Size(184, 16);
			this.isSelect.TabIndex = 43;
			this.isSelect.Text = "Select node only";
			// 
			// firstText
			// 
			this.firstText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.firstText.Enabled = false;
			this.helpProvider.SetHelpString(this.firstText, "The text used for first node if it is reserved.");
			this.firstText.Location = new System.Drawing.Point(8, 378);
			this.firstText.Name = "firstText";
			this.helpProvider.SetShowHelp(this.firstText, true);
			this.firstText.Size = new System.Drawing.Size(127, 20);
			this.firstText.TabIndex = 42;
			// 
			// first
			// 
			this.first.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.helpProvider.SetHelpString(this.first, "If checked, the control\'s first node will be unavailable for edit.");
			this.first.Location = new System.Drawing.Point(8, 359);
			this.first.Name = "first";
			this.helpProvider.SetShowHelp(this.first, true);
			this.first.Size = new System.Drawing.Size(184, 16);
			this.first.TabIndex = 41;
			this.first.Text = "First node reserved";
			this.first.CheckedChanged += new System.EventHandler(this.OnFirstCheckChanged);
			// 
			// btnTrigEdit
			// 
			this.btnTrigEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.helpProvider.SetHelpString(this.btnTrigEdit, "Edit the triggers that can affect this page control.");
			this.btnTrigEdit.Location = new System.Drawing.Point(312, 335);
			this.btnTrigEdit.Name = "btnTrigEdit";
			this.helpProvider.SetShowHelp(this.btnTrigEdit, true);
			this.btnTrigEdit.Size = new System.Drawing.Size(104, 20);
			this.btnTrigEdit.TabIndex = 13;
			this.btnTrigEdit.Text = "Edit Triggers";
			this.btnTrigEdit.Click += new System.EventHandler(this.OnEditTreeViewTrigger);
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
			this.helpProvider.SetHelpString(this.toolTip, "Text given for the ToolTip will be displayed when the mouse hovers over the contro" +
					"l as an informational tip the user.");
			this.toolTip.Location = new System.Drawing.Point(8, 128);
			this.toolTip.Name = "toolTip";
			this.helpProvider.SetShowHelp(this.toolTip, true);
			this.toolTip.Size = new System.Drawing.Size(400, 20);
			this.toolTip.TabIndex = 2;
			// 
			// btnListSelect
			// 
			this.btnListSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.helpProvider.SetHelpString(this.btnListSelect, resources.GetString("btnListSelect.HelpString"));
			this.btnListSelect.Location = new System.Drawing.Point(312, 216);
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
			this.helpProvider.SetHelpString(this.name, @"The internal name for the control is used to identify the control in Page XML file. A non-empty name must be provided that contains no spaces.");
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
			this.isDetail.Location = new System.Drawing.Point(8, 341);
			this.isDetail.Name = "isDetail";
			this.helpProvider.SetShowHelp(this.isDetail, true);
			this.isDetail.Size = new System.Drawing.Size(184, 16);
			this.isDetail.TabIndex = 10;
			this.isDetail.Text = "Detail (normally hidden)";
			// 
			// btnVarSelect
			// 
			this.btnVarSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.helpProvider.SetHelpString(this.btnVarSelect, "Shows the Variable Selection dialog to select the variable who\'s DisplayName strin" +
					"g will be shown in the Label.");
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
			this.helpProvider.SetHelpString(this.variable, "The design name of the variable whose value is modified by the CheckBox when it is" +
					" clicked. The variable should be a UINT16 or UINT32 variable type.");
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
			this.helpProvider.SetHelpString(this.variablesList, "The design name of the variable list whose values are compared to the value of the" +
					" variable being monitored.");
			this.variablesList.Location = new System.Drawing.Point(8, 216);
			this.variablesList.Name = "variablesList";
			this.helpProvider.SetShowHelp(this.variablesList, true);
			this.variablesList.Size = new System.Drawing.Size(296, 20);
			this.variablesList.TabIndex = 5;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 200);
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
			this.isAutoUpdate.Location = new System.Drawing.Point(8, 323);
			this.isAutoUpdate.Name = "isAutoUpdate";
			this.helpProvider.SetShowHelp(this.isAutoUpdate, true);
			this.isAutoUpdate.Size = new System.Drawing.Size(184, 16);
			this.isAutoUpdate.TabIndex = 9;
			this.isAutoUpdate.Text = "Auto update to Drive";
			// 
			// tabAppearance
			// 
			this.tabAppearance.Controls.Add(this.btnBackGround);
			this.tabAppearance.Controls.Add(this.btnTextColor);
			this.tabAppearance.Controls.Add(this.label5);
			this.tabAppearance.Controls.Add(this.borderStyle);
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
			this.tabAppearance.Size = new System.Drawing.Size(424, 401);
			this.tabAppearance.TabIndex = 2;
			this.tabAppearance.Text = "Appearance";
			// 
			// btnBackGround
			// 
			this.btnBackGround.Location = new System.Drawing.Point(156, 184);
			this.btnBackGround.Name = "btnBackGround";
			this.btnBackGround.Size = new System.Drawing.Size(75, 23);
			this.btnBackGround.TabIndex = 46;
			this.btnBackGround.Text = "Default";
			this.btnBackGround.UseVisualStyleBackColor = true;
			this.btnBackGround.Click += new System.EventHandler(this.OnResetBackgroundColor);
			// 
			// btnTextColor
			// 
			this.btnTextColor.Location = new System.Drawing.Point(156, 120);
			this.btnTextColor.Name = "btnTextColor";
			this.btnTextColor.Size = new System.Drawing.Size(75, 23);
			this.btnTextColor.TabIndex = 45;
			this.btnTextColor.Text = "Default";
			this.btnTextColor.UseVisualStyleBackColor = true;
			this.btnTextColor.Click += new System.EventHandler(this.OnResetTextColor);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 8);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(152, 16);
			this.label5.TabIndex = 44;
			this.label5.Text = "Border Style";
			this.label5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// borderStyle
			// 
			this.borderStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.borderStyle.Location = new System.Drawing.Point(8, 24);
			this.borderStyle.Name = "borderStyle";
			this.borderStyle.Size = new System.Drawing.Size(152, 21);
			this.borderStyle.TabIndex = 20;
			// 
			// fontLabel
			// 
			this.fontLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.helpProvider.SetHelpString(this.fontLabel, "Shows an example of the currently selected typeface (font).");
			this.fontLabel.Location = new System.Drawing.Point(120, 72);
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
			this.editFont.Location = new System.Drawing.Point(8, 72);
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
			this.textColorPanel.Location = new System.Drawing.Point(120, 120);
			this.textColorPanel.Name = "textColorPanel";
			this.helpProvider.SetShowHelp(this.textColorPanel, true);
			this.textColorPanel.Size = new System.Drawing.Size(24, 24);
			this.textColorPanel.TabIndex = 12;
			// 
			// editTextColor
			// 
			this.helpProvider.SetHelpString(this.editTextColor, "Selects the active LED color.");
			this.editTextColor.Location = new System.Drawing.Point(8, 120);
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
			this.editBackgroundColor.Location = new System.Drawing.Point(8, 184);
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
			this.backgroundColorPanel.Location = new System.Drawing.Point(120, 184);
			this.backgroundColorPanel.Name = "backgroundColorPanel";
			this.helpProvider.SetShowHelp(this.backgroundColorPanel, true);
			this.backgroundColorPanel.Size = new System.Drawing.Size(24, 24);
			this.backgroundColorPanel.TabIndex = 12;
			// 
			// editModifiedColor
			// 
			this.helpProvider.SetHelpString(this.editModifiedColor, "Selects the active LED color.");
			this.editModifiedColor.Location = new System.Drawing.Point(8, 152);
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
			this.modifiedColorPanel.Location = new System.Drawing.Point(120, 152);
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
			this.tabLayout.Size = new System.Drawing.Size(424, 401);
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
			this.helpProvider.SetHelpString(this.anchorLeft, "Fixes the left edge of the control to its current position relative to the left si" +
					"de of the Page.");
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
			this.helpProvider.SetHelpString(this.btnApply, "Updates the control with any properties that have been changed without closing th" +
					"e dialog.");
			this.btnApply.Location = new System.Drawing.Point(448, 28);
			this.btnApply.Name = "btnApply";
			this.helpProvider.SetShowHelp(this.btnApply, true);
			this.btnApply.Size = new System.Drawing.Size(75, 23);
			this.btnApply.TabIndex = 0;
			this.btnApply.Text = "Apply";
			this.btnApply.Click += new System.EventHandler(this.OnApply);
			// 
			// isMonitor
			// 
			this.isMonitor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.helpProvider.SetHelpString(this.isMonitor, "If checked, the control will monitor the mappings.");
			this.isMonitor.Location = new System.Drawing.Point(232, 323);
			this.isMonitor.Name = "isMonitor";
			this.helpProvider.SetShowHelp(this.isMonitor, true);
			this.isMonitor.Size = new System.Drawing.Size(70, 16);
			this.isMonitor.TabIndex = 51;
			this.isMonitor.Text = "Monitor";
			// 
			// PageTranViewPropertiesDlg
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(530, 474);
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnApply);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PageTranViewPropertiesDlg";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "TranView Properties";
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


		/// <summary>
		/// Only the preview label's font changes here; the control gets it in UnLoad. A canceled
		/// font dialog leaves the preview untouched.
		/// </summary>
		private void OnEditFont(object sender, System.EventArgs e)
		{
			PageControlFontDlg dlg = new PageControlFontDlg(fontLabel.Font);
			
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				fontLabel.Font = dlg.Font;
			}
			dlg.Dispose();
		}

		/// <summary>
		/// Updates only the swatch. The color reaches the control when UnLoad reads the panel's
		/// BackColor.
		/// </summary>
		private void OnEditTextColor(object sender, System.EventArgs e)
		{
			PageControlColorDlg dlg = new PageControlColorDlg(textColorPanel.BackColor);
			
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				textColorPanel.BackColor = dlg.Color;
			}
		}

		private void OnEditModifiedColor(object sender, System.EventArgs e)
		{
			PageControlColorDlg dlg = new PageControlColorDlg(modifiedColorPanel.BackColor);
			
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				modifiedColorPanel.BackColor = dlg.Color;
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

		/// <summary>
		/// Resets the swatch to the system color named "ControlText". UnLoad then stores that name.
		/// </summary>
		private void OnResetTextColor(object sender, System.EventArgs e)
		{
			textColorPanel.BackColor = PageControl.ColorFromName("ControlText");
		}

		/// <summary>
		/// Same as the text color reset, but uses the system color name "Control" for the
		/// background.
		/// </summary>
		private void OnResetBackgroundColor(object sender, System.EventArgs e)
		{
			backgroundColorPanel.BackColor = PageControl.ColorFromName("Control");
		}

		/// <summary>
		/// The current text is passed in as the starting selection. An empty result is treated as
		/// no choice and leaves the field as it was. This relies on SelectVariable returning a
		/// non-null string.
		/// </summary>
		private void OnSelectVariable(object sender, System.EventArgs e)
		{
			string variableName = application.SelectVariable(variable.Text);

			if (variableName.Length > 0)
			{
				variable.Text = variableName;
			}
		}

		/// <summary>
		/// Same pattern as OnSelectVariable, but for the count variable field.
		/// </summary>
		private void OnSelectCtVariable(object sender, System.EventArgs e)
		{
			string variableName = application.SelectVariable(cntVariable.Text);

			if (variableName.Length > 0)
			{
				cntVariable.Text = variableName;
			}
		}

		/// <summary>
		/// Same pattern as OnSelectVariable, but for the space variable field.
		/// </summary>
		private void OnSelectAvVariable(object sender, System.EventArgs e)
		{
			string variableName = application.SelectVariable(avVariable.Text);

			if (variableName.Length > 0)
			{
				avVariable.Text = variableName;
			}
		}

		/// <summary>
		/// Reuses the single-variable selector to fill the variable list field, keeping the old
		/// text when nothing is chosen.
		/// </summary>
		private void OnSelectVariableList(object sender, System.EventArgs e)
		{
			string variableName = application.SelectVariable(variablesList.Text);

			if (variableName.Length > 0)
			{
				variablesList.Text = variableName;
			}
		}

		/// <summary>
		/// Keeps firstText editable only while the First checkbox is checked. It fires both from
		/// the user and from OnLoad setting First.
		/// </summary>
		private void OnFirstCheckChanged(object sender, System.EventArgs e)
		{
			if (first.Checked)
				firstText.Enabled = true;
			else
				firstText.Enabled = false;
		}

		/// <summary>
		/// Opens the trigger editor on the control itself.
		/// </summary>
		private void OnEditTreeViewTrigger(object sender, System.EventArgs e)
		{
			tranView.TriggerVariable.OnEditor();
		}

		/// <summary>
		/// Checks the name first, then the layout, and stops at the first failure so the user sees
		/// only one message. For example, "my view" fails the name check, and "12.5" in any layout
		/// box fails the integer check.
		/// </summary>
		private bool IsValid()
		{
			if (name.Text.Length == 0 || name.Text.IndexOf(' ') >= 0)
			{
				PropertyValidationError(sIllegalName);
				return false;
			}
			// n only receives the parsed number. The TryParse results alone decide validity.
			int n;
			if (!int.TryParse(xPos.Text, out n) || !int.TryParse(yPos.Text, out n) || !int.TryParse(width.Text, out n) || !int.TryParse(height.Text, out n))
			{
				PropertyValidationError(sIllegalLayout);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Uses this form as the owner so the message box stays in front of the dialog.
		/// </summary>
		private void PropertyValidationError(string s)
		{
			MessageBox.Show(this, s, sInvalidCaption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
		}

		/// <summary>
		/// btnOK's DialogResult of OK closes the form after this handler returns. Setting
		/// DialogResult to None on failure cancels that close, so the user can correct the input.
		/// </summary>
		private void OnOK(object sender, System.EventArgs e)
		{
			if (IsValid())
				UnLoad();
			else
				DialogResult = DialogResult.None;
		}

		/// <summary>
		/// Writes the changes without closing. Renaming Cancel to Close tells the user those
		/// changes are already on the control and will not be undone by that button.
		/// </summary>
		private void OnApply(object sender, System.EventArgs e)
		{
			if (IsValid())
			{
				UnLoad();
				btnCancel.Text = "&Close";
			}
		}
	}
}
