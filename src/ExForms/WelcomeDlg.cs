/*
 * Start-up dialog that lets the user create, open or quick-connect an application, or leave.
 * OnLoad copies two profile flags into the check boxes and OnClose saves them back, while the
 * check handlers keep both from being checked at once. Each link click is routed by the linked
 * substring of its label. A successful choice sets DialogResult to OK, which closes the dialog and
 * leaves the result in AppFileName for New and Open, or in AppObject for Connect. Quick connect
 * finds the first online network connection, opens the Generic.eapp template for its drive type
 * and moves its file names under the default applications folder.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using Melvanex.ExLibs;
using Melvanex.ExDrives;
using Melvanex.ExPageControls;

namespace Melvanex.ExForms
{
	/// <summary>
	/// Summary description for WelcomeDlg.
	/// </summary>
	public class WelcomeDlg : System.Windows.Forms.Form
	{
		private Tritex ui;
		/// <summary>
		/// Stays empty unless Open or New succeeds.
		/// </summary>
		private string appFileName = "";
		private ExApplication appObject;

		// Components
		private System.Windows.Forms.Panel topPanel;
		private System.Windows.Forms.Panel mainPanel;
		private System.Windows.Forms.LinkLabel linkProfile;
		private System.Windows.Forms.LinkLabel linkGeneralHelp;
		private System.Windows.Forms.LinkLabel linkNewApplication;
		private System.Windows.Forms.LinkLabel linkApplications;
		private System.Windows.Forms.CheckBox showWelcome;
		private System.Windows.Forms.CheckBox autoLoadApp;
		private System.Windows.Forms.LinkLabel linkRecentApplication;
		private System.Windows.Forms.LinkLabel linkExit;
		private System.Windows.Forms.LinkLabel linkQuickConnect;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.LinkLabel linkHelp;
		private System.Windows.Forms.LinkLabel linkReadMe;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label1;
		private System.ComponentModel.Container components = null;

		public WelcomeDlg(Tritex ui)
		{
			//
			// Required for Windows Form Designer support
			//
			this.ui = ui;

			InitializeComponent();
			// A non-null ui.image replaces the banner picture loaded from resources.
			if(ui.image != null)
			{
				this.pictureBox1.Image = ui.image;
			}
			linkRecentApplication.Enabled = true;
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WelcomeDlg));
			this.topPanel = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.linkHelp = new System.Windows.Forms.LinkLabel();
			this.linkGeneralHelp = new System.Windows.Forms.LinkLabel();
			this.linkProfile = new System.Windows.Forms.LinkLabel();
			this.linkApplications = new System.Windows.Forms.LinkLabel();
			this.mainPanel = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.linkReadMe = new System.Windows.Forms.LinkLabel();
			this.label2 = new System.Windows.Forms.Label();
			this.showWelcome = new System.Windows.Forms.CheckBox();
			this.linkNewApplication = new System.Windows.Forms.LinkLabel();
			this.linkExit = new System.Windows.Forms.LinkLabel();
			this.linkRecentApplication = new System.Windows.Forms.LinkLabel();
			this.autoLoadApp = new System.Windows.Forms.CheckBox();
			this.linkQuickConnect = new System.Windows.Forms.LinkLabel();
			this.label3 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.topPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.mainPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// topPanel
			// 
			this.topPanel.BackColor = System.Drawing.SystemColors.Window;
			this.topPanel.Controls.Add(this.pictureBox1);
			this.topPanel.Controls.Add(this.linkHelp);
			this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.topPanel.Location = new System.Drawing.Point(0, 0);
			this.topPanel.Name = "topPanel";
			this.topPanel.Size = new System.Drawing.Size(650, 128);
			this.topPanel.TabIndex = 0;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(650, 128);
			this.pictureBox1.TabIndex = 2;
			this.pictureBox1.TabStop = false;
			// 
			// linkHelp
			// 
			this.linkHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.linkHelp.Enabled = false;
			this.linkHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.linkHelp.ForeColor = System.Drawing.Color.Maroon;
			this.linkHelp.LinkArea = new System.Windows.Forms.LinkArea(65, 27);
			this.linkHelp.Location = new System.Drawing.Point(72, 96);
			this.linkHelp.Name = "linkHelp";
			this.linkHelp.Size = new System.Drawing.Size(568, 40);
			this.linkHelp.TabIndex = 1;
			this.linkHelp.TabStop = true;
			this.linkHelp.Text = "To get started, please choose one of the options listed below or click here for m" +
				"ore help...";
			this.linkHelp.UseCompatibleTextRendering = true;
			this.linkHelp.Visible = false;
			this.linkHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLinkClicked);
			// 
			// linkGeneralHelp
			// 
			this.linkGeneralHelp.BackColor = System.Drawing.Color.Transparent;
			this.linkGeneralHelp.ForeColor = System.Drawing.Color.Maroon;
			this.linkGeneralHelp.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
			this.linkGeneralHelp.LinkColor = System.Drawing.Color.Maroon;
			this.linkGeneralHelp.Location = new System.Drawing.Point(8, 16);
			this.linkGeneralHelp.Name = "linkGeneralHelp";
			this.linkGeneralHelp.Size = new System.Drawing.Size(120, 16);
			this.linkGeneralHelp.TabIndex = 1;
			this.linkGeneralHelp.Text = "General Help";
			this.linkGeneralHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLinkClicked);
			// 
			// linkProfile
			// 
			this.linkProfile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.linkProfile.BackColor = System.Drawing.Color.Transparent;
			this.linkProfile.ForeColor = System.Drawing.Color.Maroon;
			this.linkProfile.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
			this.linkProfile.LinkColor = System.Drawing.Color.Maroon;
			this.linkProfile.Location = new System.Drawing.Point(8, 376);
			this.linkProfile.Name = "linkProfile";
			this.linkProfile.Size = new System.Drawing.Size(120, 16);
			this.linkProfile.TabIndex = 0;
			this.linkProfile.Text = "My Profile";
			this.linkProfile.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLinkClicked);
			// 
			// linkApplications
			// 
			this.linkApplications.BackColor = System.Drawing.Color.Transparent;
			this.linkApplications.ForeColor = System.Drawing.Color.Maroon;
			this.linkApplications.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
			this.linkApplications.LinkColor = System.Drawing.Color.Maroon;
			this.linkApplications.Location = new System.Drawing.Point(8, 40);
			this.linkApplications.Name = "linkApplications";
			this.linkApplications.Size = new System.Drawing.Size(120, 16);
			this.linkApplications.TabIndex = 1;
			this.linkApplications.Text = "Applications Help";
			this.linkApplications.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLinkClicked);
			// 
			// mainPanel
			// 
			this.mainPanel.BackColor = System.Drawing.SystemColors.Control;
			this.mainPanel.Controls.Add(this.label1);
			this.mainPanel.Controls.Add(this.linkReadMe);
			this.mainPanel.Controls.Add(this.label2);
			this.mainPanel.Controls.Add(this.showWelcome);
			this.mainPanel.Controls.Add(this.linkNewApplication);
			this.mainPanel.Controls.Add(this.linkExit);
			this.mainPanel.Controls.Add(this.linkRecentApplication);
			this.mainPanel.Controls.Add(this.autoLoadApp);
			this.mainPanel.Controls.Add(this.linkQuickConnect);
			this.mainPanel.Controls.Add(this.label3);
			this.mainPanel.Controls.Add(this.label5);
			this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainPanel.Location = new System.Drawing.Point(0, 128);
			this.mainPanel.Name = "mainPanel";
			this.mainPanel.Size = new System.Drawing.Size(650, 369);
			this.mainPanel.TabIndex = 2;
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label1.Location = new System.Drawing.Point(3, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(644, 76);
			this.label1.TabIndex = 7;
			this.label1.Text = resources.GetString("label1.Text");
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// linkReadMe
			// 
			this.linkReadMe.ForeColor = System.Drawing.Color.Blue;
			this.linkReadMe.LinkArea = new System.Windows.Forms.LinkArea(5, 7);
			this.linkReadMe.LinkColor = System.Drawing.Color.Maroon;
			this.linkReadMe.Location = new System.Drawing.Point(529, 317);
			this.linkReadMe.Name = "linkReadMe";
			this.linkReadMe.Size = new System.Drawing.Size(104, 16);
			this.linkReadMe.TabIndex = 6;
			this.linkReadMe.TabStop = true;
			this.linkReadMe.Text = "View Read Me file";
			this.linkReadMe.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.linkReadMe.UseCompatibleTextRendering = true;
			this.linkReadMe.Visible = false;
			this.linkReadMe.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLinkClicked);
			// 
			// label2
			// 
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label2.Location = new System.Drawing.Point(44, 229);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(556, 48);
			this.label2.TabIndex = 5;
			this.label2.Text = resources.GetString("label2.Text");
			// 
			// showWelcome
			// 
			this.showWelcome.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.showWelcome.ForeColor = System.Drawing.Color.Maroon;
			this.showWelcome.Location = new System.Drawing.Point(20, 285);
			this.showWelcome.Name = "showWelcome";
			this.showWelcome.Size = new System.Drawing.Size(272, 16);
			this.showWelcome.TabIndex = 4;
			this.showWelcome.Text = "Always show this screen at start-up";
			this.showWelcome.CheckedChanged += new System.EventHandler(this.OnShowWelcomeCheckChanged);
			// 
			// linkNewApplication
			// 
			this.linkNewApplication.AutoSize = true;
			this.linkNewApplication.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.linkNewApplication.ForeColor = System.Drawing.Color.Blue;
			this.linkNewApplication.LinkArea = new System.Windows.Forms.LinkArea(0, 3);
			this.linkNewApplication.LinkColor = System.Drawing.Color.Maroon;
			this.linkNewApplication.Location = new System.Drawing.Point(20, 101);
			this.linkNewApplication.Name = "linkNewApplication";
			this.linkNewApplication.Size = new System.Drawing.Size(105, 20);
			this.linkNewApplication.TabIndex = 0;
			this.linkNewApplication.TabStop = true;
			this.linkNewApplication.Text = "New Application:";
			this.linkNewApplication.UseCompatibleTextRendering = true;
			this.linkNewApplication.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLinkClicked);
			// 
			// linkExit
			// 
			this.linkExit.AutoSize = true;
			this.linkExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.linkExit.ForeColor = System.Drawing.Color.Blue;
			this.linkExit.LinkArea = new System.Windows.Forms.LinkArea(0, 4);
			this.linkExit.LinkColor = System.Drawing.Color.Maroon;
			this.linkExit.Location = new System.Drawing.Point(20, 337);
			this.linkExit.Name = "linkExit";
			this.linkExit.Size = new System.Drawing.Size(124, 20);
			this.linkExit.TabIndex = 0;
			this.linkExit.TabStop = true;
			this.linkExit.Text = "Exit Start-Up screen";
			this.linkExit.UseCompatibleTextRendering = true;
			this.linkExit.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLinkClicked);
			// 
			// linkRecentApplication
			// 
			this.linkRecentApplication.AutoSize = true;
			this.linkRecentApplication.Enabled = false;
			this.linkRecentApplication.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.linkRecentApplication.ForeColor = System.Drawing.Color.Blue;
			this.linkRecentApplication.LinkArea = new System.Windows.Forms.LinkArea(0, 4);
			this.linkRecentApplication.LinkColor = System.Drawing.Color.Maroon;
			this.linkRecentApplication.Location = new System.Drawing.Point(20, 158);
			this.linkRecentApplication.Name = "linkRecentApplication";
			this.linkRecentApplication.Size = new System.Drawing.Size(111, 20);
			this.linkRecentApplication.TabIndex = 0;
			this.linkRecentApplication.TabStop = true;
			this.linkRecentApplication.Text = "Open Application:";
			this.linkRecentApplication.UseCompatibleTextRendering = true;
			this.linkRecentApplication.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLinkClicked);
			// 
			// autoLoadApp
			// 
			this.autoLoadApp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.autoLoadApp.ForeColor = System.Drawing.Color.Maroon;
			this.autoLoadApp.Location = new System.Drawing.Point(20, 301);
			this.autoLoadApp.Name = "autoLoadApp";
			this.autoLoadApp.Size = new System.Drawing.Size(272, 16);
			this.autoLoadApp.TabIndex = 4;
			this.autoLoadApp.Text = "Always load last Applcation at start-up";
			this.autoLoadApp.CheckedChanged += new System.EventHandler(this.OnAutoLoadAppCheckChanged);
			// 
			// linkQuickConnect
			// 
			this.linkQuickConnect.AutoSize = true;
			this.linkQuickConnect.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.linkQuickConnect.ForeColor = System.Drawing.Color.Blue;
			this.linkQuickConnect.LinkArea = new System.Windows.Forms.LinkArea(0, 7);
			this.linkQuickConnect.LinkColor = System.Drawing.Color.Maroon;
			this.linkQuickConnect.Location = new System.Drawing.Point(20, 205);
			this.linkQuickConnect.Name = "linkQuickConnect";
			this.linkQuickConnect.Size = new System.Drawing.Size(130, 20);
			this.linkQuickConnect.TabIndex = 0;
			this.linkQuickConnect.TabStop = true;
			this.linkQuickConnect.Text = "Connect and Upload:";
			this.linkQuickConnect.UseCompatibleTextRendering = true;
			this.linkQuickConnect.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLinkClicked);
			// 
			// label3
			// 
			this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label3.Location = new System.Drawing.Point(44, 181);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(556, 23);
			this.label3.TabIndex = 5;
			this.label3.Text = "Open a saved Application from a list of recently opened or browse for an existing" +
				" Application.";
			// 
			// label5
			// 
			this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label5.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label5.Location = new System.Drawing.Point(44, 124);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(556, 30);
			this.label5.TabIndex = 5;
			this.label5.Text = "Setup a new Application based on a standard template or add Application Pages and" +
				" create a custom New Application for your use.";
			// 
			// WelcomeDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(650, 497);
			this.Controls.Add(this.mainPanel);
			this.Controls.Add(this.topPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(536, 408);
			this.Name = "WelcomeDlg";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Start-Up Options";
			this.Load += new System.EventHandler(this.OnLoad);
			this.Closed += new System.EventHandler(this.OnClose);
			this.topPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.mainPanel.ResumeLayout(false);
			this.mainPanel.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		public string AppFileName { get { return appFileName;} }
		public ExApplication AppObject { get { return appObject; } }

		private void OnLoad(object sender, System.EventArgs e)
		{
			this.autoLoadApp.Checked = ui.userProfile.AutoLoadApplication;
			this.showWelcome.Checked = ui.userProfile.ShowWelcomePage;
			// The Read Me link shows once the document is there to read.
			this.linkReadMe.Visible = File.Exists(Path.Combine(Path.Combine(ui.ExeDirectory, "Documents"), "ReadMe.txt"));

			// Quick Connect is a standard non-changable application
			// probably only usefull at the factory or out in the field for initial upload
			if(!ui.allowQuickConnect)
			{
				// label2 is the text under the Connect link and is hidden with it.
				this.linkQuickConnect.Enabled = false;
				this.linkQuickConnect.Visible = false;
				this.label2.Visible = false;
			}
		
		}

		private void OnClose(object sender, System.EventArgs e)
		{
			// Runs on every close, including Exit and the window's close box, so the flags are
			// saved whatever the result.
			ui.userProfile.AutoLoadApplication = this.autoLoadApp.Checked;
			ui.userProfile.ShowWelcomePage = this.showWelcome.Checked;
		}

		private void OnLinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			LinkLabel link = (LinkLabel) sender;
			// The key is the linked part of the label text: LinkArea(0,4) on "Open Application:"
			// gives "Open", (0,7) on "Connect and Upload:" gives "Connect", and (5,7) on "View
			// Read Me file" gives "Read Me". A key that matches no case does nothing.
			string key = link.Text.Substring(e.Link.Start, e.Link.Length);

			switch(key)
			{
				case "Connect":
					appObject = CreateNewQuickConnectApplication();
					if(appObject != null)
						DialogResult = DialogResult.OK;
					break;

				case "Open":
					RecentApplicationDlg dlg = new RecentApplicationDlg(ui);
					if(dlg.ShowDialog(this) == DialogResult.OK)
					{
						appFileName = dlg.AppFileName;
						// An OK from the recent list with an empty file name leaves this dialog
						// open.
						if(appFileName.Length > 0)
							DialogResult = DialogResult.OK;
					}
					dlg.Dispose();
					break;

				case "New":
					NewApplicationDlg dlg2 = new NewApplicationDlg(ui);
					if(dlg2.ShowDialog(this) == DialogResult.OK)
					{
						appFileName = dlg2.application.FileName;
						DialogResult = DialogResult.OK;
					}
					dlg2.Dispose();
					break;

				case "click here for more help...":
					ui.HelpFile("Contents");
					break;

				case "Read Me":
					ui.DoDocFile(this, "ReadMe.txt");
					break;

				case "Exit":
					DialogResult = DialogResult.Cancel;
					break;
			}

			e.Link.Visited = true;
		}

		private void OnShowWelcomeCheckChanged(object sender, System.EventArgs e)
		{
			// Setting the other box fires its handler, but that handler acts only when its own box
			// is checked, so the pair cannot loop; both may be left unchecked.
			if(showWelcome.Checked)
				autoLoadApp.Checked = false;
		}

		private void OnAutoLoadAppCheckChanged(object sender, System.EventArgs e)
		{
			if(autoLoadApp.Checked)
				showWelcome.Checked = false;
		}


		/// <summary>
		/// Returns null when the user cancels the retry prompt, when no template can be loaded, or
		/// when loading throws; the error box appears only when a connection was found but no
		/// application resulted.
		/// </summary>
		private ExApplication CreateNewQuickConnectApplication()
		{
			ExApplication app = null;

			Melvanex.BelteTia.Connection connection = null;
			DialogResult result = DialogResult.Cancel;

			do
			{
				// Reset on each pass so the loop repeats only when Retry is chosen in the prompt
				// below.
				result = DialogResult.Cancel;

				ui.networkManager.ExecuteAction(Melvanex.BelteTia.NetworkAction.ScanNetworks, null);
			
				foreach(System.Data.DataRow row in ui.networkManager.connectionsTable.Rows)
				{
					if((Melvanex.BelteTia.ConnectionStatus) row["Status"] == Melvanex.BelteTia.ConnectionStatus.ONLINE)
					{
						// The first row whose Status is ONLINE wins; column 0 holds the Connection
						// object.
						connection = (Melvanex.BelteTia.Connection) row[0];
						break;
					}
				}

				if(connection == null)
				{
					result = MessageBox.Show(this, "No on-line network connections were found for which a 'Quick-Connect' application could be created.", "No Connections Found", MessageBoxButtons.RetryCancel, MessageBoxIcon.Information);
				}
			}
			while(result == DialogResult.Retry);

			if(connection != null)	// found an on-line connection
			{
				Cursor = Cursors.WaitCursor;
				try
				{
					// open application files for the connection drive type
					string seriesFolder = "";
					// If no folder name maps to the connection's drive type, seriesFolder stays
					// empty and the template search falls back to a relative "Application Files"
					// path.
					string[] drives = Directory.GetDirectories(ui.DrivesDirectory);
					Utility utility = new Utility();
					foreach(string drive in drives)
					{
						string driveName = Path.GetFileName(drive);
						int driveType = utility.FindDriveType(driveName);
						if(driveType == connection.DriveType)
						{
							seriesFolder = drive;
							break;
						}
					}

					// only applications extensions are allowed and all drives and pages referenced in them are loaded
					DirectoryInfo di = new DirectoryInfo(Path.Combine(seriesFolder, "Application Files"));
					// A missing folder throws here, and the catch turns that into the not-found
					// message.
					foreach(FileInfo fi in di.GetFiles("Generic.eapp"))
					{
						app = ui.OpenApplication(fi.FullName, true);
						if(app != null)
						{
							foreach(string driveName in app.DriveFiles)
							{
								string driveFileName = driveName;
								// Relative drive and page file names in the template are resolved
								// against the series folder.
								if(Path.IsPathRooted(driveFileName) == false)
									driveFileName = Path.Combine(seriesFolder, driveFileName);
								Drive drive = ui.OpenDrive(driveFileName, app);
								if(drive != null)
									app.Drives.Add(drive);
							}

							foreach(string pageName in app.PageFiles)
							{
								string pageFileName = pageName;
								if(Path.IsPathRooted(pageFileName) == false)
									pageFileName = Path.Combine(seriesFolder, pageFileName);
								PagePage page = ui.OpenPage(pageFileName, app);
								if(page != null)
									app.Pages.Add(page);
							}
							if(app.EsiFile != "")
								Tritex.OpenDictionary(app, Path.Combine(seriesFolder, app.EsiFile));
							break;		// only processes the first .eapp found
						}
					}
				}
				catch
				{
					// Any failure drops a partly loaded application and is reported below as a
					// missing template.
					app = null;
				}
				finally
				{
					Cursor = Cursors.Default;
				}

				// change all the file locations to the application directory
				if(app != null)
				{
					app.IsQuickConnect = true;
					// Example: a template at ...\Generic.eapp is moved to the default applications
					// folder\Generic\Generic.eapp, with its drives under Generic\Drive Files and
					// its pages under Generic\Page Files, all flagged unmodified.
					string path = Path.Combine(ui.defaultApplicationsDirectory, Path.GetFileNameWithoutExtension(app.FileName));
					app.FileName = Path.Combine(path, Path.GetFileName(app.FileName));
					foreach(Drive drive in app.Drives)
					{
						drive.FileName = Path.Combine(Path.Combine(path, "Drive Files"), Path.GetFileName(drive.FileName));
						drive.IsModified = false;
					}
					foreach(PagePage page in app.Pages)
					{
						page.FileName = Path.Combine(Path.Combine(path, "Page Files"), Path.GetFileName(page.FileName));
						page.IsModified = false;
					}
				}
				else
				{
					MessageBox.Show(this, "Unable to locate Quick-Connect application template for drive type " + connection.DriveType.ToString() + ".", "Application Template Not Found", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}

			return app;
		}

	}
}
