/*
 * Collects a title, a file name and a parent folder, and saves an application, its drives and its
 * pages into one folder for that application. Editing the title copies it into the name, and
 * changes to the name or folder rebuild the displayed path of the application file. OK first
 * checks the input in IsValid, which also records the target folder in appDirectoryInfo. OnOK then
 * creates the folder with "Drive Files" and "Page Files" subfolders and saves each drive, then
 * each page, then the application. Any failure sets DialogResult to None so the dialog stays open.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using Melvanex.ExSerialization;
using Melvanex.ExDrives;
using Melvanex.ExPageControls;


namespace Melvanex.ExForms
{
	/// <summary>
	/// Dialog for saving an application with its drive and page files in a new folder.
	/// </summary>
	public class SaveApplicationDlg : System.Windows.Forms.Form
	{
		private Tritex ui = null;
		private ExApplication application = null;
        /// <summary>
        /// Set by IsValid to the folder holding the application file, and read by OnOK, so it is
        /// only valid after IsValid has returned true.
        /// </summary>
        private DirectoryInfo appDirectoryInfo;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.TextBox directory;
		private System.Windows.Forms.Label directoryLabel;
		private System.Windows.Forms.TextBox title;
		private System.Windows.Forms.Label titleLabel;
		private System.Windows.Forms.Label nameLabel;
		private System.Windows.Forms.TextBox name;
		private System.Windows.Forms.HelpProvider helpProvider;
		/// <summary>
		/// Holds the full application path that OnOK saves to and from which IsValid derives the
		/// target folder, so it is used as data, not just as a display.
		/// </summary>
		private System.Windows.Forms.Label appPathName;
		private System.Windows.Forms.Label applPathNameLabel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;


		public SaveApplicationDlg(Tritex ui, ExApplication application)
		{
			this.ui = ui;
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
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SaveApplicationDlg));
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.directory = new System.Windows.Forms.TextBox();
			this.appPathName = new System.Windows.Forms.Label();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.directoryLabel = new System.Windows.Forms.Label();
			this.applPathNameLabel = new System.Windows.Forms.Label();
			this.title = new System.Windows.Forms.TextBox();
			this.titleLabel = new System.Windows.Forms.Label();
			this.nameLabel = new System.Windows.Forms.Label();
			this.name = new System.Windows.Forms.TextBox();
			this.helpProvider = new System.Windows.Forms.HelpProvider();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.helpProvider.SetHelpString(this.btnOK, "Creates the new Application folder, if necessary, then saves the application file" +
				" and all drive and page files in the new folder and closes the dialog.");
			this.btnOK.Location = new System.Drawing.Point(280, 256);
			this.btnOK.Name = "btnOK";
			this.helpProvider.SetShowHelp(this.btnOK, true);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "&OK";
			this.btnOK.Click += new System.EventHandler(this.OnOK);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.helpProvider.SetHelpString(this.btnCancel, "Closes the dialog without taking any action.");
			this.btnCancel.Location = new System.Drawing.Point(368, 256);
			this.btnCancel.Name = "btnCancel";
			this.helpProvider.SetShowHelp(this.btnCancel, true);
			this.btnCancel.TabIndex = 0;
			this.btnCancel.Text = "&Cancel";
			// 
			// directory
			// 
			this.directory.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.helpProvider.SetHelpString(this.directory, "The directory in which the new application directory will be created to store the" +
				" application and its related files.");
			this.directory.Location = new System.Drawing.Point(8, 120);
			this.directory.MaxLength = 1024;
			this.directory.Multiline = true;
			this.directory.Name = "directory";
			this.helpProvider.SetShowHelp(this.directory, true);
			this.directory.Size = new System.Drawing.Size(352, 48);
			this.directory.TabIndex = 1;
			this.directory.Text = "";
			this.directory.TextChanged += new System.EventHandler(this.OnDirectoryTextChanged);
			// 
			// appPathName
			// 
			this.appPathName.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.appPathName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.helpProvider.SetHelpString(this.appPathName, "Shows the full pathname  of the Application file that will be saved. Sub-directo" +
				"ries will also be created in the application\'s directory for the Drive and Page" +
				" files of the Application.");
			this.appPathName.Location = new System.Drawing.Point(8, 192);
			this.appPathName.Name = "appPathName";
			this.helpProvider.SetShowHelp(this.appPathName, true);
			this.appPathName.Size = new System.Drawing.Size(432, 56);
			this.appPathName.TabIndex = 2;
			// 
			// btnBrowse
			// 
			this.btnBrowse.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.helpProvider.SetHelpString(this.btnBrowse, "Lets the user search for the directory in which the Application will be created." +
				"");
			this.btnBrowse.Location = new System.Drawing.Point(368, 120);
			this.btnBrowse.Name = "btnBrowse";
			this.helpProvider.SetShowHelp(this.btnBrowse, true);
			this.btnBrowse.TabIndex = 3;
			this.btnBrowse.Text = "&Browse...";
			this.btnBrowse.Click += new System.EventHandler(this.OnBrowse);
			// 
			// directoryLabel
			// 
			this.directoryLabel.Location = new System.Drawing.Point(8, 96);
			this.directoryLabel.Name = "directoryLabel";
			this.directoryLabel.Size = new System.Drawing.Size(240, 23);
			this.directoryLabel.TabIndex = 4;
			this.directoryLabel.Text = "Folder";
			this.directoryLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// applPathNameLabel
			// 
			this.applPathNameLabel.Location = new System.Drawing.Point(8, 168);
			this.applPathNameLabel.Name = "applPathNameLabel";
			this.applPathNameLabel.Size = new System.Drawing.Size(240, 23);
			this.applPathNameLabel.TabIndex = 4;
			this.applPathNameLabel.Text = "Application file will be saved as...";
			this.applPathNameLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// title
			// 
			this.title.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.helpProvider.SetHelpString(this.title, "The title displayed for the application. By default, the Application Name (i.e. t" +
				"he filename and directory name)  will be set to the same name as the Title." +
				" If a filename different from the title is desired, set the Title first, " +
				"and then the Application Name.");
			this.title.Location = new System.Drawing.Point(8, 24);
			this.title.Name = "title";
			this.helpProvider.SetShowHelp(this.title, true);
			this.title.Size = new System.Drawing.Size(432, 20);
			this.title.TabIndex = 1;
			this.title.Text = "";
			this.title.TextChanged += new System.EventHandler(this.OnTitleTextChanged);
			// 
			// titleLabel
			// 
			this.titleLabel.Location = new System.Drawing.Point(8, 0);
			this.titleLabel.Name = "titleLabel";
			this.titleLabel.Size = new System.Drawing.Size(240, 23);
			this.titleLabel.TabIndex = 4;
			this.titleLabel.Text = "Application Title";
			this.titleLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// nameLabel
			// 
			this.nameLabel.Location = new System.Drawing.Point(8, 48);
			this.nameLabel.Name = "nameLabel";
			this.nameLabel.Size = new System.Drawing.Size(240, 23);
			this.nameLabel.TabIndex = 4;
			this.nameLabel.Text = "Application Name";
			this.nameLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// name
			// 
			this.name.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.helpProvider.SetHelpString(this.name, "The name used for both the new directory that will be created to store the appli" +
				"cation and the filename of Application file that will be created to store the Ap" +
				"plication\'s data.");
			this.name.Location = new System.Drawing.Point(8, 72);
			this.name.Name = "name";
			this.helpProvider.SetShowHelp(this.name, true);
			this.name.Size = new System.Drawing.Size(432, 20);
			this.name.TabIndex = 1;
			this.name.Text = "";
			this.name.TextChanged += new System.EventHandler(this.OnNameTextChanged);
			// 
			// SaveApplicationDlg
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(450, 287);
			this.Controls.Add(this.directoryLabel);
			this.Controls.Add(this.btnBrowse);
			this.Controls.Add(this.appPathName);
			this.Controls.Add(this.directory);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.applPathNameLabel);
			this.Controls.Add(this.title);
			this.Controls.Add(this.titleLabel);
			this.Controls.Add(this.nameLabel);
			this.Controls.Add(this.name);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SaveApplicationDlg";
			this.Text = "Save Application As...";
			this.Load += new System.EventHandler(this.OnLoad);
			this.ResumeLayout(false);

		}
		#endregion

		private void OnLoad(object sender, System.EventArgs e)
		{
			// Setting these texts raises their TextChanged handlers, so the name and the path
			// label are filled in before the dialog is shown.
			directory.Text = ui.defaultApplicationsDirectory;

			title.Text = application.Title;

            // When the first drive's DriveTypeNumb is 1, anything after "Tritex Applications" is
            // cut off: "C:\Data\Tritex Applications\Pumps" becomes "C:\Data\Tritex Applications".
            int i = directory.Text.IndexOf("Tritex Applications");
            if (application.Drives[0].DriveTypeNumb == 1 && i != -1 && directory.Text.Length > i+19) //"Tritex Applications" length = 19
                directory.Text = directory.Text.Remove(i + 19);
		}


		private void OnBrowse(object sender, System.EventArgs e)
		{
			System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog();
			dlg.Description = "Select Application Folder";
			if(Directory.Exists(directory.Text))
				dlg.SelectedPath = directory.Text;
			dlg.ShowNewFolderButton = true;
			if(dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				directory.Text = dlg.SelectedPath;
		}
		private void OnTitleTextChanged(object sender, System.EventArgs e)
		{
			// Overwrites any name already typed, so a name that differs from the title must be
			// entered after the title.
			name.Text = title.Text;
		}


		private void OnNameTextChanged(object sender, System.EventArgs e)
		{
			UpdateAppPathName();
		}


		private void OnDirectoryTextChanged(object sender, System.EventArgs e)
		{
			UpdateAppPathName();
		}


		private void UpdateAppPathName()
		{
            string s = "";
            int i = directory.Text.IndexOf("Tritex Applications"); //"Tritex Applications" length = 19
            // Only in the default folder, and only when the first drive's DriveTypeNumb is not 1,
            // is a subfolder named after the drive type added to the path.
            if (directory.Text == ui.defaultApplicationsDirectory && application.Drives[0].DriveTypeNumb != 1) //if we're in the default application folder, make a folder for the drive type
            {
                if (!ui.defaultApplicationsDirectory.Contains(application.Drives[0].DriveType))
                {
                    if (i != -1 && directory.Text.Length > i + 19)
                        directory.Text = directory.Text.Remove(i + 19);
                    s = Path.Combine(directory.Text, application.Drives[0].DriveType);
                }
                else
                    s = directory.Text;
                // This assignment can raise OnDirectoryTextChanged and run this method again; the
                // text then no longer equals the default, so that pass takes the else branch.
                directory.Text = s;
            }
            else
                s = directory.Text;

            // The name is used twice, as the folder and as the file: folder "D:\Apps" with name
            // "Pump" gives "D:\Apps\Pump\Pump.eapp".
            appPathName.Text = Path.Combine(Path.Combine(s, name.Text), name.Text + ".eapp");
        }


		private bool IsValid()
		{
			if(title.Text.Trim().Length == 0)
			{
				ErrorMessage("Please enter a displayable Title for the application.");
				return false;
			}
			// Trimming the name changes name.Text, which rebuilds appPathName before the folder is
			// read from it below.
			name.Text = name.Text.Trim();
			if(name.Text.Length == 0)
			{
				ErrorMessage("Please enter a valid Name for the filename and directory to be created for the application.");
				return false;
			}
			try
			{
				appDirectoryInfo = new DirectoryInfo(Path.GetDirectoryName(appPathName.Text));
				// An existing folder is only reused after the user answers Yes; No is the default
				// button.
				if(appDirectoryInfo.Exists && System.Windows.Forms.MessageBox.Show(this, 
					"The application directory already exists. Do you want to overwrite the existing application?", 
					"Application Warning", 
					System.Windows.Forms.MessageBoxButtons.YesNo, 
					System.Windows.Forms.MessageBoxIcon.Warning, 
					System.Windows.Forms.MessageBoxDefaultButton.Button2) != System.Windows.Forms.DialogResult.Yes)
					return false;
			}
			catch(Exception e)
			{
				ErrorMessage(e.Message);
				return false;
			}
			return true;
		}


		private void ErrorMessage(string msg)
		{
			System.Windows.Forms.MessageBox.Show(this, msg, "Error", 
				System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
		}


		private void OnOK(object sender, System.EventArgs e)
		{
			if(!IsValid())
			{
				// btnOK has DialogResult OK, so without resetting it to None the form would close
				// even after a failed check.
				this.DialogResult = System.Windows.Forms.DialogResult.None;
				return;
			}
			try
			{
				// Create Application directory, if necessary
				if(!appDirectoryInfo.Exists)
					appDirectoryInfo.Create();
				// Create Drive Files and Page Files directories, if necessary
				if(appDirectoryInfo.GetDirectories("Drive Files").Length == 0) 
					appDirectoryInfo.CreateSubdirectory("Drive Files");
				if(appDirectoryInfo.GetDirectories("Page Files").Length == 0) 
					appDirectoryInfo.CreateSubdirectory("Page Files");

				// Save all Drives in the Drive Files directory
				foreach(Drive drive in application.Drives)
				{
					// Each drive keeps its own base file name but gets the .edrv extension; the
					// first save that does not return OK stops the loop and keeps the dialog open.
					if(drive.SaveAs(Path.Combine(Path.Combine(appDirectoryInfo.FullName, "Drive Files"), 
						Path.GetFileNameWithoutExtension(drive.FileName) + ".edrv"), true) != System.Windows.Forms.DialogResult.OK)
					{
						this.DialogResult = System.Windows.Forms.DialogResult.None;
						return;
					}
				}
				// Save all Pages in the Page Files directory
				foreach(PagePage page in application.Pages)
				{
					// Each page is marked as an application page before it is saved.
					page.IsApplicationPage = true;
					if(page.SaveAs(Path.Combine(Path.Combine(appDirectoryInfo.FullName, "Page Files"), 
						Path.GetFileNameWithoutExtension(page.FileName) + ".epag")) != System.Windows.Forms.DialogResult.OK)
					{
						this.DialogResult = System.Windows.Forms.DialogResult.None;
						return;
					}
				}
				// Save the Application
				application.Title = title.Text;
				// The title is stored only after every drive and page save has succeeded.
				if(application.SaveAs(appPathName.Text) != System.Windows.Forms.DialogResult.OK)
					this.DialogResult = System.Windows.Forms.DialogResult.None;
			}
			catch(Exception err)
			{
				ErrorMessage(err.Message);
				this.DialogResult = System.Windows.Forms.DialogResult.None;
			}
		}

	}
}
