/*
 * Shows the applications in the user profile's recent list as a modal dialog and hands back the
 * chosen file path through AppFileName. OnLoad opens each stored file with
 * ui.OpenApplication(fileName, false) and lists the ones that open. The selection handler shows
 * the chosen entry's description and path and enables the open and remove buttons. Opening from
 * the list or browsing for a file sets appFileName and closes with OK. Removing an entry drops it
 * from both the profile and the list.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Melvanex.ExForms
{
	public class RecentApplicationDlg : System.Windows.Forms.Form
	{
		Tritex ui;

		/// <summary>
		/// Stays empty unless an open handler sets it, so AppFileName is meaningful only after an
		/// OK result.
		/// </summary>
		private string appFileName="";		// holds the name of the selected Application file

		private System.Windows.Forms.ListBox appListBox;
		private System.Windows.Forms.Button btnOpenApplication;
		private System.Windows.Forms.Button btnRemoveApplication;
		private System.Windows.Forms.HelpProvider helpProvider;
		private System.Windows.Forms.TextBox description;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.Label fileName;
		private System.Windows.Forms.Button btnOpenOtherAppl;
		private System.ComponentModel.IContainer components;

		public RecentApplicationDlg(Tritex ui)
		{
			this.ui = ui;
			InitializeComponent();
		}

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

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecentApplicationDlg));
			this.btnRemoveApplication = new System.Windows.Forms.Button();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.appListBox = new System.Windows.Forms.ListBox();
			this.btnOpenApplication = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.helpProvider = new System.Windows.Forms.HelpProvider();
			this.description = new System.Windows.Forms.TextBox();
			this.fileName = new System.Windows.Forms.Label();
			this.btnOpenOtherAppl = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// btnRemoveApplication
			// 
			this.btnRemoveApplication.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.btnRemoveApplication.Enabled = false;
			this.btnRemoveApplication.ForeColor = System.Drawing.SystemColors.ControlText;
			this.helpProvider.SetHelpString(this.btnRemoveApplication, @"Removes the selected Application from the list of recent Applications. The Application will not be readily available at start-up but may still be opened through the 'Open...Application...' menu item.");
			this.btnRemoveApplication.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnRemoveApplication.ImageIndex = 1;
			this.btnRemoveApplication.ImageList = this.imageList;
			this.btnRemoveApplication.Location = new System.Drawing.Point(152, 328);
			this.btnRemoveApplication.Name = "btnRemoveApplication";
			this.helpProvider.SetShowHelp(this.btnRemoveApplication, true);
			this.btnRemoveApplication.Size = new System.Drawing.Size(136, 23);
			this.btnRemoveApplication.TabIndex = 8;
			this.btnRemoveApplication.Text = "&Remove from List";
			this.btnRemoveApplication.Click += new System.EventHandler(this.OnRemoveApplication);
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList.Images.SetKeyName(0, "");
			this.imageList.Images.SetKeyName(1, "");
			// 
			// appListBox
			// 
			this.appListBox.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right;
			this.appListBox.BackColor = System.Drawing.SystemColors.Window;
			this.appListBox.DisplayMember = "Title";
			this.appListBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.appListBox.ForeColor = System.Drawing.Color.Maroon;
			this.helpProvider.SetHelpString(this.appListBox, @"The list of recent Application Titles that have been recently opened by the user.");
			this.appListBox.HorizontalScrollbar = true;
			this.appListBox.ItemHeight = 16;
			this.appListBox.Location = new System.Drawing.Point(8, 8);
			this.appListBox.Name = "appListBox";
			this.helpProvider.SetShowHelp(this.appListBox, true);
			this.appListBox.Size = new System.Drawing.Size(512, 180);
			this.appListBox.TabIndex = 6;
			this.appListBox.DoubleClick += new System.EventHandler(this.OnAppListDoubleClick);
			this.appListBox.SelectedIndexChanged += new System.EventHandler(this.OnSelectedApplicationChanged);
			// 
			// btnOpenApplication
			// 
			this.btnOpenApplication.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.btnOpenApplication.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOpenApplication.Enabled = false;
			this.helpProvider.SetHelpString(this.btnOpenApplication, @"Opens the selected Application. If an Application is already active, the user will be given a chance to save any changes that have been made.");
			this.btnOpenApplication.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnOpenApplication.ImageIndex = 0;
			this.btnOpenApplication.ImageList = this.imageList;
			this.btnOpenApplication.Location = new System.Drawing.Point(8, 328);
			this.btnOpenApplication.Name = "btnOpenApplication";
			this.helpProvider.SetShowHelp(this.btnOpenApplication, true);
			this.btnOpenApplication.Size = new System.Drawing.Size(136, 23);
			this.btnOpenApplication.TabIndex = 9;
			this.btnOpenApplication.Text = "&Open Application";
			this.btnOpenApplication.Click += new System.EventHandler(this.OnOpenApplication);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.helpProvider.SetHelpString(this.btnCancel, @"Closes the dialog and exits with no action taken.");
			this.btnCancel.Location = new System.Drawing.Point(440, 328);
			this.btnCancel.Name = "btnCancel";
			this.helpProvider.SetShowHelp(this.btnCancel, true);
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 9;
			this.btnCancel.Text = "&Cancel";
			// 
			// description
			// 
			this.description.AcceptsReturn = true;
			this.description.AcceptsTab = true;
			this.description.Anchor = (((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right));
			this.helpProvider.SetHelpString(this.description, @"Designer's description of the application.");
			this.description.Location = new System.Drawing.Point(8, 248);
			this.description.Multiline = true;
			this.description.Name = "description";
			this.description.ReadOnly = true;
			this.description.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.helpProvider.SetShowHelp(this.description, true);
			this.description.Size = new System.Drawing.Size(512, 72);
			this.description.TabIndex = 10;
			// 
			// fileName
			// 
			this.fileName.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right);
			this.fileName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.helpProvider.SetHelpString(this.fileName, @"The full path and filename of the selected Application.");
			this.fileName.Location = new System.Drawing.Point(8, 192);
			this.fileName.Name = "fileName";
			this.helpProvider.SetShowHelp(this.fileName, true);
			this.fileName.Size = new System.Drawing.Size(512, 48);
			this.fileName.TabIndex = 11;
			// 
			// btnOpenOtherAppl
			// 
			this.btnOpenOtherAppl.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.btnOpenOtherAppl.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.helpProvider.SetHelpString(this.btnOpenOtherAppl, @"Opens an open appliation file dialog to open an existing Application. If an Application is already active, the user will be given a chance to save any changes that have been made.");
			this.btnOpenOtherAppl.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnOpenOtherAppl.ImageIndex = 0;
			this.btnOpenOtherAppl.ImageList = this.imageList;
			this.btnOpenOtherAppl.Location = new System.Drawing.Point(294, 328);
			this.btnOpenOtherAppl.Name = "btnOpenOtherAppl";
			this.helpProvider.SetShowHelp(this.btnOpenOtherAppl, true);
			this.btnOpenOtherAppl.Size = new System.Drawing.Size(136, 23);
			this.btnOpenOtherAppl.TabIndex = 12;
			this.btnOpenOtherAppl.Text = "Browse Other &Appl.";
			this.btnOpenOtherAppl.Click += new System.EventHandler(this.OnOpenOtherApplication);
			// 
			// RecentApplicationDlg
			// 
			this.AcceptButton = this.btnOpenApplication;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(528, 357);
			this.Controls.Add(this.btnOpenOtherAppl);
			this.Controls.Add(this.fileName);
			this.Controls.Add(this.description);
			this.Controls.Add(this.btnOpenApplication);
			this.Controls.Add(this.btnRemoveApplication);
			this.Controls.Add(this.appListBox);
			this.Controls.Add(this.btnCancel);
			this.HelpButton = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(400, 260);
			this.Name = "RecentApplicationDlg";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Text = "Select Recent Application";
			this.Load += new System.EventHandler(this.OnLoad);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		// accessor to return the selected application file name
		public string AppFileName { get { return this.appFileName; } }


		private void OnLoad(object sender, System.EventArgs e)
		{
			// A file for which OpenApplication returns null is left out of the list but stays in
			// the profile.
			foreach (string fileName in ui.userProfile.ApplicationFiles)
			{
				ExApplication app = ui.OpenApplication( fileName, false );
				if( app != null )
				{
					appListBox.Items.Add( app );
				}
			}

			// Selecting the first item raises SelectedIndexChanged, which fills the fields and
			// enables the buttons; with an empty list both buttons stay disabled.
			if ( appListBox.Items.Count > 0 )
				appListBox.SelectedIndex = 0;

		}


		private void OnSelectedApplicationChanged(object sender, System.EventArgs e)
		{
			bool applicationSelected = (appListBox.SelectedIndex >= 0);
			if( applicationSelected )
			{
				// Items are ExApplication objects, shown by their Title through DisplayMember.
				description.Text = ((ExApplication)appListBox.SelectedItem).Description;
				fileName.Text = ((ExApplication)appListBox.SelectedItem).FileName;
			}
			else
			{
				description.Text = "";
				fileName.Text = "";
			}
			btnRemoveApplication.Enabled = applicationSelected;
			btnOpenApplication.Enabled = applicationSelected;
		}


		private void OnOpenApplication(object sender, System.EventArgs e)
		{
			// With no selection the result is set to None so the button's preset OK result does
			// not close the dialog.
			if( appListBox.SelectedIndex >= 0 )
			{
				appFileName = ((ExApplication)appListBox.SelectedItem).FileName;
				this.DialogResult = DialogResult.OK;
			}
			else
				this.DialogResult = DialogResult.None;
		}


		private void OnAppListDoubleClick(object sender, System.EventArgs e)
		{
			OnOpenApplication( sender, e );
		}


		private void OnOpenOtherApplication(object sender, System.EventArgs e)
		{
			// initialize the common open file dialog
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Title = "Open Application";
			dlg.InitialDirectory = ui.defaultApplicationsDirectory;
			dlg.DefaultExt = ".eapp";
			dlg.Filter = "Applications (*.eapp)|*.eapp|All files (*.*)|*.*";
			dlg.FilterIndex = 0;
			dlg.Multiselect = false;
			dlg.ShowReadOnly = false;
			dlg.AddExtension = true;
			dlg.CheckFileExists = true;
			dlg.CheckPathExists = true;

			// launch the open file dialog
			if( dlg.ShowDialog(this) == DialogResult.OK )
			{
				// Cancelling the file dialog sets None, keeping this dialog open instead of
				// closing with the button's preset OK.
				appFileName = dlg.FileName;
				this.DialogResult = DialogResult.OK;
			}
			else
				this.DialogResult = DialogResult.None;
		}


		private void OnRemoveApplication(object sender, System.EventArgs e)
		{
			// Reached only with a selection, because the remove button is disabled otherwise.
			ExApplication app = (ExApplication)appListBox.SelectedItem;
			ui.userProfile.RemoveApplicationFile( app.FileName );
			appListBox.Items.Remove( app );
		}

	}
}
