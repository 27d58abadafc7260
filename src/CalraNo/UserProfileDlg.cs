/*
 * Edits a UserProfile in a modal tabbed dialog. The constructor that takes a profile copies each
 * stored setting into a control, then relabels two controls depending on whether the UI reports a
 * valve product. OK runs DoValidate, which rejects an empty user name and otherwise writes every
 * control value back into the same profile object, so the caller sees the changes through that
 * shared reference. Cancel closes without writing anything. The two password boxes are checked
 * whenever focus leaves them.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Melvanex.CalraNo
{
	public class UserProfileDlg : System.Windows.Forms.Form
	{
		/// <summary>
		/// A reference to the user information model.
		/// </summary>
		private UserProfile				userProfile;
		/// <summary>
		/// Flags the user name box when validation fails; each DoValidate call clears the mark
		/// first.
		/// </summary>
		private System.Windows.Forms.ErrorProvider errorProvider;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.TabPage tabGeneral;
		private System.Windows.Forms.TextBox textBoxUserName;
		private System.Windows.Forms.Label lblUserName;
		private System.Windows.Forms.TabControl mainTabControl;
		private System.Windows.Forms.NumericUpDown updnLastAxis;
		private System.Windows.Forms.HelpProvider helpProvider;
		private System.Windows.Forms.TabPage tabFiles;
		private System.Windows.Forms.NumericUpDown maxRecentApplications;
		private System.Windows.Forms.NumericUpDown maxRecentDrives;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TabPage tabUserInterface;
		private System.Windows.Forms.CheckBox multiLinePageTabs;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton showWelcomePage;
		private System.Windows.Forms.RadioButton noStartupAction;
		private System.Windows.Forms.RadioButton autoLoadApplication;
		private System.Windows.Forms.CheckBox saveUserInterfaceState;
        private System.Windows.Forms.CheckBox autoScan;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cmbPriority;
		private System.Windows.Forms.CheckBox showAdvancedSysTab;
        private System.Windows.Forms.CheckBox showCOIndex;
        private System.Windows.Forms.CheckBox showMBID;
        private System.Windows.Forms.CheckBox showDownloadOptions;
        private System.Windows.Forms.TabPage tabSpecialFeatures;
        private System.Windows.Forms.Label lblCommissioningPassword;
        private System.Windows.Forms.Label lblDesignMode;
        private System.Windows.Forms.TextBox textBoxDesignPassword;
        private System.Windows.Forms.TextBox textBoxCommissionPassword;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// userProfile stays null here, and the controls keep their designer defaults.
        /// </summary>
        public UserProfileDlg()
        {
            // Required for Windows Form Designer support
            InitializeComponent();
        }

        /// <summary>
        /// InitializeComponent must run before the assignments below, because the controls are null
        /// until it creates them.
        /// </summary>
        public UserProfileDlg(UserProfile userProfile)
        {
            // save for future use
            this.userProfile = userProfile;

            // Required for Windows Form Designer support
            InitializeComponent();

            // fill in common controls
            textBoxUserName.Text              = userProfile.UserName;
            textBoxDesignPassword.Text        = userProfile.DesignPassword;
            textBoxCommissionPassword.Text    = userProfile.CommissionPassword;

            // general startup
            showWelcomePage.Checked           = userProfile.ShowWelcomePage;
            autoLoadApplication.Checked       = userProfile.AutoLoadApplication;
            autoScan.Checked                  = userProfile.AutoScan;
            multiLinePageTabs.Checked         = userProfile.MultiLinePageTabs;
            saveUserInterfaceState.Checked    = userProfile.SaveUserInterfaceState;
            showAdvancedSysTab.Checked        = userProfile.ShowAdvancedSysTab;

            // file control settings
            maxRecentApplications.Value       = userProfile.MaxRecentApplications;
            maxRecentDrives.Value             = userProfile.MaxRecentDrives;
            // The combo lists priorities 1 to 3, so a stored Priority of 1 to 3 maps to index 0 to
            // 2. For example, Priority 2 selects the second item, and Priority 0 gives index -1,
            // which means no selection.
            cmbPriority.SelectedIndex         = userProfile.Priority-1;

            //Modbus and CAN Open Ids
            showMBID.Checked                  = userProfile.ShowMBID;
            showCOIndex.Checked               = userProfile.ShowCOIndex;

            showDownloadOptions.Checked       = userProfile.ShowDownloadOptions;

            // With both startup flags off, the third radio button is checked so that the group
            // still shows a selection.
            if ((userProfile.ShowWelcomePage == false) && (userProfile.AutoLoadApplication == false))
            {
                noStartupAction.Checked = true;
            }

            // set context specific content
            if (userProfile.UI.IsValveProduct)
            {
                autoScan.Text = "Auto-scan Actuator Connections on startup";
                label2.Text   = "Max recent Actuators";
            }
            else
            {
                autoScan.Text = "Auto-scan Drive Connections on startup";
                label2.Text   = "Max recent Drives";
            }
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// disposing is true only on an explicit Dispose, and components owns the image list
			// and the error provider.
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserProfileDlg));
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.textBoxUserName = new System.Windows.Forms.TextBox();
            this.tabGeneral = new System.Windows.Forms.TabPage();
            this.showDownloadOptions = new System.Windows.Forms.CheckBox();
            this.autoScan = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.showWelcomePage = new System.Windows.Forms.RadioButton();
            this.autoLoadApplication = new System.Windows.Forms.RadioButton();
            this.noStartupAction = new System.Windows.Forms.RadioButton();
            this.lblUserName = new System.Windows.Forms.Label();
            this.updnLastAxis = new System.Windows.Forms.NumericUpDown();
            this.mainTabControl = new System.Windows.Forms.TabControl();
            this.tabFiles = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.maxRecentApplications = new System.Windows.Forms.NumericUpDown();
            this.maxRecentDrives = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.tabUserInterface = new System.Windows.Forms.TabPage();
            this.showCOIndex = new System.Windows.Forms.CheckBox();
            this.showMBID = new System.Windows.Forms.CheckBox();
            this.showAdvancedSysTab = new System.Windows.Forms.CheckBox();
            this.cmbPriority = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.saveUserInterfaceState = new System.Windows.Forms.CheckBox();
            this.multiLinePageTabs = new System.Windows.Forms.CheckBox();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.tabSpecialFeatures = new System.Windows.Forms.TabPage();
            this.lblDesignMode = new System.Windows.Forms.Label();
            this.lblCommissioningPassword = new System.Windows.Forms.Label();
            this.textBoxDesignPassword = new System.Windows.Forms.TextBox();
            this.textBoxCommissionPassword = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.tabGeneral.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updnLastAxis)).BeginInit();
            this.mainTabControl.SuspendLayout();
            this.tabFiles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maxRecentApplications)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxRecentDrives)).BeginInit();
            this.tabUserInterface.SuspendLayout();
            this.tabSpecialFeatures.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "");
            this.imageList.Images.SetKeyName(1, "");
            this.imageList.Images.SetKeyName(2, "");
            this.imageList.Images.SetKeyName(3, "SECUR02B.ICO");
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.helpProvider.SetHelpString(this.btnOK, "Closes the dialog and accepts the current settings.");
            this.btnOK.Location = new System.Drawing.Point(192, 224);
            this.btnOK.Name = "btnOK";
            this.helpProvider.SetShowHelp(this.btnOK, true);
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.OnOK);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.CausesValidation = false;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.helpProvider.SetHelpString(this.btnCancel, "Closes the dialog without changing any settings.");
            this.btnCancel.Location = new System.Drawing.Point(280, 224);
            this.btnCancel.Name = "btnCancel";
            this.helpProvider.SetShowHelp(this.btnCancel, true);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.OnCancel);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            this.errorProvider.DataMember = "";
            // 
            // textBoxUserName
            // 
            this.textBoxUserName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.helpProvider.SetHelpString(this.textBoxUserName, resources.GetString("textBoxUserName.HelpString"));
            this.errorProvider.SetIconAlignment(this.textBoxUserName, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.textBoxUserName.Location = new System.Drawing.Point(8, 24);
            this.textBoxUserName.Name = "textBoxUserName";
            this.helpProvider.SetShowHelp(this.textBoxUserName, true);
            this.textBoxUserName.Size = new System.Drawing.Size(320, 20);
            this.textBoxUserName.TabIndex = 1;
            this.textBoxUserName.Text = "(user name)";
            // 
            // tabGeneral
            // 
            this.tabGeneral.Controls.Add(this.showDownloadOptions);
            this.tabGeneral.Controls.Add(this.autoScan);
            this.tabGeneral.Controls.Add(this.groupBox1);
            this.tabGeneral.Controls.Add(this.textBoxUserName);
            this.tabGeneral.Controls.Add(this.lblUserName);
            this.tabGeneral.ImageIndex = 0;
            this.tabGeneral.Location = new System.Drawing.Point(4, 23);
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.Size = new System.Drawing.Size(336, 181);
            this.tabGeneral.TabIndex = 0;
            this.tabGeneral.Text = "General";
            this.tabGeneral.ToolTipText = "General user information and start-up options.";
            // 
            // showDownloadOptions
            // 
            this.showDownloadOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.showDownloadOptions.Location = new System.Drawing.Point(8, 129);
            this.showDownloadOptions.Name = "showDownloadOptions";
            this.showDownloadOptions.Size = new System.Drawing.Size(320, 24);
            this.showDownloadOptions.TabIndex = 4;
            this.showDownloadOptions.Text = "Show download options on download";
            // 
            // autoScan
            // 
            this.autoScan.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.autoScan.Location = new System.Drawing.Point(8, 152);
            this.autoScan.Name = "autoScan";
            this.autoScan.Size = new System.Drawing.Size(320, 24);
            this.autoScan.TabIndex = 3;
            this.autoScan.Text = "Auto-scan Drive Connections on startup";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.showWelcomePage);
            this.groupBox1.Controls.Add(this.autoLoadApplication);
            this.groupBox1.Controls.Add(this.noStartupAction);
            this.groupBox1.Location = new System.Drawing.Point(8, 50);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(320, 68);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Startup Display";
            // 
            // showWelcomePage
            // 
            this.showWelcomePage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.showWelcomePage.Enabled = false;
            this.helpProvider.SetHelpString(this.showWelcomePage, "Selection this option will force the Welcome Page to be shown on startup.");
            this.showWelcomePage.Location = new System.Drawing.Point(32, 15);
            this.showWelcomePage.Name = "showWelcomePage";
            this.helpProvider.SetShowHelp(this.showWelcomePage, true);
            this.showWelcomePage.Size = new System.Drawing.Size(280, 16);
            this.showWelcomePage.TabIndex = 0;
            this.showWelcomePage.Text = "Show Welcome Page";
            this.showWelcomePage.Visible = false;
            // 
            // autoLoadApplication
            // 
            this.autoLoadApplication.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.helpProvider.SetHelpString(this.autoLoadApplication, "Selecting this option will force loading of the most recent Application on startup.");
            this.autoLoadApplication.Location = new System.Drawing.Point(32, 31);
            this.autoLoadApplication.Name = "autoLoadApplication";
            this.helpProvider.SetShowHelp(this.autoLoadApplication, true);
            this.autoLoadApplication.Size = new System.Drawing.Size(280, 16);
            this.autoLoadApplication.TabIndex = 0;
            this.autoLoadApplication.Text = "Load last Application";
            // 
            // noStartupAction
            // 
            this.noStartupAction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.helpProvider.SetHelpString(this.noStartupAction, resources.GetString("noStartupAction.HelpString"));
            this.noStartupAction.Location = new System.Drawing.Point(32, 47);
            this.noStartupAction.Name = "noStartupAction";
            this.helpProvider.SetShowHelp(this.noStartupAction, true);
            this.noStartupAction.Size = new System.Drawing.Size(280, 16);
            this.noStartupAction.TabIndex = 0;
            this.noStartupAction.Text = "Take no action";
            // 
            // lblUserName
            // 
            this.lblUserName.Location = new System.Drawing.Point(8, 8);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(72, 16);
            this.lblUserName.TabIndex = 0;
            this.lblUserName.Text = "User Name";
            this.lblUserName.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // updnLastAxis
            // 
            this.updnLastAxis.Location = new System.Drawing.Point(0, 0);
            this.updnLastAxis.Name = "updnLastAxis";
            this.updnLastAxis.Size = new System.Drawing.Size(120, 20);
            this.updnLastAxis.TabIndex = 0;
            // 
            // mainTabControl
            // 
            this.mainTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mainTabControl.Controls.Add(this.tabGeneral);
            this.mainTabControl.Controls.Add(this.tabFiles);
            this.mainTabControl.Controls.Add(this.tabUserInterface);
            this.mainTabControl.Controls.Add(this.tabSpecialFeatures);
            this.mainTabControl.ImageList = this.imageList;
            this.mainTabControl.ItemSize = new System.Drawing.Size(71, 19);
            this.mainTabControl.Location = new System.Drawing.Point(8, 8);
            this.mainTabControl.Name = "mainTabControl";
            this.mainTabControl.SelectedIndex = 0;
            this.mainTabControl.ShowToolTips = true;
            this.mainTabControl.Size = new System.Drawing.Size(344, 208);
            this.mainTabControl.TabIndex = 0;
            // 
            // tabFiles
            // 
            this.tabFiles.Controls.Add(this.label1);
            this.tabFiles.Controls.Add(this.maxRecentApplications);
            this.tabFiles.Controls.Add(this.maxRecentDrives);
            this.tabFiles.Controls.Add(this.label2);
            this.tabFiles.ImageIndex = 1;
            this.tabFiles.Location = new System.Drawing.Point(4, 23);
            this.tabFiles.Name = "tabFiles";
            this.tabFiles.Size = new System.Drawing.Size(336, 181);
            this.tabFiles.TabIndex = 1;
            this.tabFiles.Text = "Files";
            this.tabFiles.ToolTipText = "Default file parameters";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(144, 23);
            this.label1.TabIndex = 1;
            this.label1.Text = "Max recent Applications";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // maxRecentApplications
            // 
            this.helpProvider.SetHelpString(this.maxRecentApplications, resources.GetString("maxRecentApplications.HelpString"));
            this.maxRecentApplications.Location = new System.Drawing.Point(160, 16);
            this.maxRecentApplications.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.maxRecentApplications.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.maxRecentApplications.Name = "maxRecentApplications";
            this.helpProvider.SetShowHelp(this.maxRecentApplications, true);
            this.maxRecentApplications.Size = new System.Drawing.Size(40, 20);
            this.maxRecentApplications.TabIndex = 0;
            this.maxRecentApplications.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.maxRecentApplications.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            // 
            // maxRecentDrives
            // 
            this.helpProvider.SetHelpString(this.maxRecentDrives, resources.GetString("maxRecentDrives.HelpString"));
            this.maxRecentDrives.Location = new System.Drawing.Point(160, 40);
            this.maxRecentDrives.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.maxRecentDrives.Name = "maxRecentDrives";
            this.helpProvider.SetShowHelp(this.maxRecentDrives, true);
            this.maxRecentDrives.Size = new System.Drawing.Size(40, 20);
            this.maxRecentDrives.TabIndex = 0;
            this.maxRecentDrives.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.maxRecentDrives.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(144, 23);
            this.label2.TabIndex = 1;
            this.label2.Text = "Max recent Drives";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabUserInterface
            // 
            this.tabUserInterface.Controls.Add(this.showCOIndex);
            this.tabUserInterface.Controls.Add(this.showMBID);
            this.tabUserInterface.Controls.Add(this.showAdvancedSysTab);
            this.tabUserInterface.Controls.Add(this.cmbPriority);
            this.tabUserInterface.Controls.Add(this.label3);
            this.tabUserInterface.Controls.Add(this.saveUserInterfaceState);
            this.tabUserInterface.Controls.Add(this.multiLinePageTabs);
            this.tabUserInterface.ImageIndex = 2;
            this.tabUserInterface.Location = new System.Drawing.Point(4, 23);
            this.tabUserInterface.Name = "tabUserInterface";
            this.tabUserInterface.Size = new System.Drawing.Size(336, 181);
            this.tabUserInterface.TabIndex = 2;
            this.tabUserInterface.Text = "User Interface";
            this.tabUserInterface.ToolTipText = "User Interface display options";
            // 
            // showCOIndex
            // 
            this.helpProvider.SetHelpString(this.showCOIndex, "When a page control context menu is displayed, the CAN Open Index is shown with i" +
                    "t.");
            this.showCOIndex.Location = new System.Drawing.Point(24, 107);
            this.showCOIndex.Name = "showCOIndex";
            this.helpProvider.SetShowHelp(this.showCOIndex, true);
            this.showCOIndex.Size = new System.Drawing.Size(200, 16);
            this.showCOIndex.TabIndex = 10;
            this.showCOIndex.Text = "Show CAN Open Index in context menu";
            // 
            // showMBID
            // 
            this.helpProvider.SetHelpString(this.showMBID, "When a page control context menu is displayed, the Modbus ID is shown with it.");
            this.showMBID.Location = new System.Drawing.Point(24, 84);
            this.showMBID.Name = "showMBID";
            this.helpProvider.SetShowHelp(this.showMBID, true);
            this.showMBID.Size = new System.Drawing.Size(200, 16);
            this.showMBID.TabIndex = 9;
            this.showMBID.Text = "Show Modbus ID in context menu";
            // 
            // showAdvancedSysTab
            // 
            this.helpProvider.SetHelpString(this.showAdvancedSysTab, "When the system tab is shown, this determines if the advanced tab page is shown " +
                    "with it.");
            this.showAdvancedSysTab.Location = new System.Drawing.Point(24, 61);
            this.showAdvancedSysTab.Name = "showAdvancedSysTab";
            this.helpProvider.SetShowHelp(this.showAdvancedSysTab, true);
            this.showAdvancedSysTab.Size = new System.Drawing.Size(200, 16);
            this.showAdvancedSysTab.TabIndex = 8;
            this.showAdvancedSysTab.Text = "Show advanced system tab";
            // 
            // cmbPriority
            // 
            this.cmbPriority.FormattingEnabled = true;
            this.cmbPriority.Items.AddRange(new object[] {
            "1- Basic parameters",
            "2- Advanced paramters",
            "3- All parameters"});
            this.cmbPriority.Location = new System.Drawing.Point(21, 152);
            this.cmbPriority.Name = "cmbPriority";
            this.cmbPriority.Size = new System.Drawing.Size(121, 21);
            this.cmbPriority.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(21, 135);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(126, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Parameter Display Priority";
            // 
            // saveUserInterfaceState
            // 
            this.helpProvider.SetHelpString(this.saveUserInterfaceState, resources.GetString("saveUserInterfaceState.HelpString"));
            this.saveUserInterfaceState.Location = new System.Drawing.Point(24, 38);
            this.saveUserInterfaceState.Name = "saveUserInterfaceState";
            this.helpProvider.SetShowHelp(this.saveUserInterfaceState, true);
            this.saveUserInterfaceState.Size = new System.Drawing.Size(200, 16);
            this.saveUserInterfaceState.TabIndex = 5;
            this.saveUserInterfaceState.Text = "Save display state on exit";
            // 
            // multiLinePageTabs
            // 
            this.helpProvider.SetHelpString(this.multiLinePageTabs, "When there are too many Pages displayed in the Application Page TabControl, this" +
                    " option lets the Page names wrap to another line rather than displaying right a" +
                    "nd left arrows to scroll the Page list.");
            this.multiLinePageTabs.Location = new System.Drawing.Point(24, 15);
            this.multiLinePageTabs.Name = "multiLinePageTabs";
            this.helpProvider.SetShowHelp(this.multiLinePageTabs, true);
            this.multiLinePageTabs.Size = new System.Drawing.Size(200, 16);
            this.multiLinePageTabs.TabIndex = 4;
            this.multiLinePageTabs.Text = "Show Page tabs on multiple lines";
            // 
            // tabSpecialFeatures
            // 
            this.tabSpecialFeatures.BackColor = System.Drawing.SystemColors.Control;
            this.tabSpecialFeatures.Controls.Add(this.textBoxCommissionPassword);
            this.tabSpecialFeatures.Controls.Add(this.textBoxDesignPassword);
            this.tabSpecialFeatures.Controls.Add(this.lblCommissioningPassword);
            this.tabSpecialFeatures.Controls.Add(this.lblDesignMode);
            this.tabSpecialFeatures.ImageIndex = 3;
            this.tabSpecialFeatures.Location = new System.Drawing.Point(4, 23);
            this.tabSpecialFeatures.Name = "tabSpecialFeatures";
            this.tabSpecialFeatures.Padding = new System.Windows.Forms.Padding(3);
            this.tabSpecialFeatures.Size = new System.Drawing.Size(336, 181);
            this.tabSpecialFeatures.TabIndex = 3;
            this.tabSpecialFeatures.Text = "Special Features";
            this.tabSpecialFeatures.ToolTipText = "Enable special features";
            // 
            // lblDesignMode
            // 
            this.lblDesignMode.Location = new System.Drawing.Point(10, 15);
            this.lblDesignMode.Name = "lblDesignMode";
            this.lblDesignMode.Size = new System.Drawing.Size(130, 16);
            this.lblDesignMode.TabIndex = 1;
            this.lblDesignMode.Text = "Design Mode Password";
            this.lblDesignMode.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lblCommissioningPassword
            // 
            this.lblCommissioningPassword.Location = new System.Drawing.Point(10, 45);
            this.lblCommissioningPassword.Name = "lblCommissioningPassword";
            this.lblCommissioningPassword.Size = new System.Drawing.Size(140, 16);
            this.lblCommissioningPassword.TabIndex = 2;
            this.lblCommissioningPassword.Text = "Commissioning Password";
            this.lblCommissioningPassword.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // textBoxDesignPassword
            // 
            this.textBoxDesignPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.helpProvider.SetHelpString(this.textBoxDesignPassword, "Enter the design mode password to enable design mode.");
            this.errorProvider.SetIconAlignment(this.textBoxDesignPassword, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.textBoxDesignPassword.Location = new System.Drawing.Point(150, 15);
            this.textBoxDesignPassword.Name = "textBoxDesignPassword";
            this.helpProvider.SetShowHelp(this.textBoxDesignPassword, true);
            this.textBoxDesignPassword.Size = new System.Drawing.Size(117, 20);
            this.textBoxDesignPassword.TabIndex = 3;
            this.textBoxDesignPassword.Text = "(design Password)";
            this.textBoxDesignPassword.Leave += new System.EventHandler(this.CheckDesignPassword);
            // 
            // textBoxCommissionPassword
            // 
            this.textBoxCommissionPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.helpProvider.SetHelpString(this.textBoxCommissionPassword, "Enter the commissioning mode password to enable commissioning mode.");
            this.errorProvider.SetIconAlignment(this.textBoxCommissionPassword, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.textBoxCommissionPassword.Location = new System.Drawing.Point(150, 44);
            this.textBoxCommissionPassword.Name = "textBoxCommissionPassword";
            this.helpProvider.SetShowHelp(this.textBoxCommissionPassword, true);
            this.textBoxCommissionPassword.Size = new System.Drawing.Size(117, 20);
            this.textBoxCommissionPassword.TabIndex = 4;
            this.textBoxCommissionPassword.Text = "(commssion Password)";
            this.textBoxCommissionPassword.Leave += new System.EventHandler(this.CheckCommissionPassword);
            // 
            // UserProfileDlg
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(362, 255);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.mainTabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserProfileDlg";
            this.Text = "User Options";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.tabGeneral.ResumeLayout(false);
            this.tabGeneral.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.updnLastAxis)).EndInit();
            this.mainTabControl.ResumeLayout(false);
            this.tabFiles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.maxRecentApplications)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxRecentDrives)).EndInit();
            this.tabUserInterface.ResumeLayout(false);
            this.tabUserInterface.PerformLayout();
            this.tabSpecialFeatures.ResumeLayout(false);
            this.tabSpecialFeatures.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// btnCancel carries DialogResult.Cancel and skips validation, so DoValidate never runs on
		/// this path and the profile stays untouched.
		/// </summary>
		private void OnCancel(object sender, System.EventArgs e)
		{
			// discard changes, return
			Close();
		}

		private void OnOK(object sender, System.EventArgs e)
		{
            // btnOK carries DialogResult.OK, which would close the form after the click.
            // DoValidate resets it to None on failure so the dialog stays open.
            if (DoValidate() == true)
            {
                // write everything out to the model, close
                Close();
            }
		}

        /// <summary>
        /// Runs when focus leaves the box. Empty text is accepted, while any other text that
        /// differs from the fixed literal shows a message and is cleared, so the box ends up empty.
        /// </summary>
        private void CheckDesignPassword(object sender, EventArgs e)
        { 
            //Check the design mode password
            if((textBoxDesignPassword.Text != "")&&(textBoxDesignPassword.Text != "designMode"))
            { 
                MessageBox.Show("Incorrect password");
                textBoxDesignPassword.Text ="";
            }
        }
        /// <summary>
        /// Uses the same rule as the design password check, but against its own literal.
        /// </summary>
        private void CheckCommissionPassword(object sender, EventArgs e)
        {
            //Check the commissioning password
            if ((textBoxCommissionPassword.Text != "") && (textBoxCommissionPassword.Text != "Commissioning"))
              { 
                MessageBox.Show("Incorrect password");
                textBoxCommissionPassword.Text = "";
            }
  
        }
		private bool DoValidate()
		{
			bool result = true;

			// user name cannot be empty
			errorProvider.SetError(textBoxUserName, "");
			// Only a zero-length name is rejected, so a name made only of spaces passes.
			if (textBoxUserName.Text.Length == 0)
			{
				mainTabControl.SelectedTab = tabGeneral;
				textBoxUserName.Focus();
				errorProvider.SetError(textBoxUserName, "Please provide a non-empty user name");
				// Setting None cancels the close that btnOK's DialogResult would otherwise
				// trigger.
				DialogResult = DialogResult.None;
				result = false;
			}

			// save in model if successful validation
			if (result)
			{
				// general tab
				userProfile.UserName              = textBoxUserName.Text;
				userProfile.DesignPassword        = textBoxDesignPassword.Text;
				userProfile.CommissionPassword    = textBoxCommissionPassword.Text;

				userProfile.ShowWelcomePage       = showWelcomePage.Checked;
				userProfile.AutoLoadApplication   = autoLoadApplication.Checked;
				userProfile.AutoScan              = autoScan.Checked;
				userProfile.MultiLinePageTabs     = multiLinePageTabs.Checked;
				userProfile.SaveUserInterfaceState = saveUserInterfaceState.Checked;
                userProfile.ShowAdvancedSysTab    = showAdvancedSysTab.Checked;
	
				// The casts drop any fraction. Applications are bounded to 1 through 10 and drives
				// to 0 through 10 by the controls' limits.
				userProfile.MaxRecentApplications = (int)maxRecentApplications.Value;
				userProfile.MaxRecentDrives       = (int)maxRecentDrives.Value;
                // Reverses the constructor's mapping: index 2 is stored as 3, and no selection
                // (-1) is stored as 0.
                userProfile.Priority              = cmbPriority.SelectedIndex + 1;

                userProfile.ShowMBID              = showMBID.Checked;
                userProfile.ShowCOIndex           = showCOIndex.Checked;
                userProfile.ShowDownloadOptions   = showDownloadOptions.Checked;
            }

			// Returns true only when the name is non-empty, in which case the profile has already
			// been updated.
			return result;
		}
	}
}
