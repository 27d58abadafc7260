/*
 * Edits seven application settings through a modal dialog. The constructor copies the current
 * values into the controls, and the dialog writes nothing back until OK is pressed. OK and Cancel
 * both close the dialog through their DialogResult. OnOK runs on the OK click before the dialog
 * closes and copies the values back only when at least one of them differs.
 */
using System;
using System.Windows.Forms;

namespace Melvanex.ExForms
{
	/// <summary>
	/// File > Application Properties: the title, description, designer and template flags of the
	/// open application.
	/// </summary>
	public class ApplicationPropertiesDlg : System.Windows.Forms.Form
	{
		/// <summary>
		/// Held so OnOK can write back to the same object the constructor read from.
		/// </summary>
		private ExApplication application;
		private Label labelTitle, labelDesigner, labelDescription;
		private TextBox title, designer, description;
		private CheckBox treeView, download, allowWrites, noDownload;
		private Button btnOK, btnCancel;

		// ------------------------------------------------------------------------
		/// <summary>
		/// The dialog on the application's current values.
		/// </summary>
		public ApplicationPropertiesDlg( ExApplication application )
		{
			this.application = application;
			InitializeComponent ();
			// The controls exist only after InitializeComponent, so they must be filled after that
			// call.
			title.Text = application.Title;
			designer.Text = application.Designer;
			description.Text = application.Description;
			treeView.Checked = application.TreeView;
			download.Checked = application.Download;
			allowWrites.Checked = application.AllowWrites;
			noDownload.Checked = application.NoDownload;
		}

		// ------------------------------------------------------------------------
		private void InitializeComponent()
		{
			this.labelTitle = new System.Windows.Forms.Label();
			this.title = new System.Windows.Forms.TextBox();
			this.labelDesigner = new System.Windows.Forms.Label();
			this.designer = new System.Windows.Forms.TextBox();
			this.labelDescription = new System.Windows.Forms.Label();
			this.description = new System.Windows.Forms.TextBox();
			this.treeView = new System.Windows.Forms.CheckBox();
			this.download = new System.Windows.Forms.CheckBox();
			this.allowWrites = new System.Windows.Forms.CheckBox();
			this.noDownload = new System.Windows.Forms.CheckBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelTitle
			// 
			this.labelTitle.Location = new System.Drawing.Point(8, 12);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(72, 20);
			this.labelTitle.Text = "Title:";
			// 
			// title
			// 
			this.title.Location = new System.Drawing.Point(88, 8);
			this.title.Name = "title";
			this.title.Size = new System.Drawing.Size(280, 20);
			this.title.TabIndex = 0;
			// 
			// labelDesigner
			// 
			this.labelDesigner.Location = new System.Drawing.Point(8, 40);
			this.labelDesigner.Name = "labelDesigner";
			this.labelDesigner.Size = new System.Drawing.Size(72, 20);
			this.labelDesigner.Text = "Designer:";
			// 
			// designer
			// 
			this.designer.Location = new System.Drawing.Point(88, 36);
			this.designer.Name = "designer";
			this.designer.Size = new System.Drawing.Size(280, 20);
			this.designer.TabIndex = 1;
			// 
			// labelDescription
			// 
			this.labelDescription.Location = new System.Drawing.Point(8, 68);
			this.labelDescription.Name = "labelDescription";
			this.labelDescription.Size = new System.Drawing.Size(72, 20);
			this.labelDescription.Text = "Description:";
			// 
			// description
			// 
			this.description.Location = new System.Drawing.Point(88, 64);
			this.description.Multiline = true;
			this.description.Name = "description";
			this.description.Size = new System.Drawing.Size(280, 64);
			this.description.TabIndex = 2;
			// 
			// treeView
			// 
			this.treeView.Location = new System.Drawing.Point(88, 136);
			this.treeView.Name = "treeView";
			this.treeView.Size = new System.Drawing.Size(140, 20);
			this.treeView.TabIndex = 3;
			this.treeView.Text = "Tree view";
			// 
			// download
			// 
			this.download.Location = new System.Drawing.Point(232, 136);
			this.download.Name = "download";
			this.download.Size = new System.Drawing.Size(140, 20);
			this.download.TabIndex = 4;
			this.download.Text = "Download";
			// 
			// allowWrites
			// 
			this.allowWrites.Location = new System.Drawing.Point(88, 160);
			this.allowWrites.Name = "allowWrites";
			this.allowWrites.Size = new System.Drawing.Size(140, 20);
			this.allowWrites.TabIndex = 5;
			this.allowWrites.Text = "Allow writes";
			// 
			// noDownload
			// 
			this.noDownload.Location = new System.Drawing.Point(232, 160);
			this.noDownload.Name = "noDownload";
			this.noDownload.Size = new System.Drawing.Size(140, 20);
			this.noDownload.TabIndex = 6;
			this.noDownload.Text = "No download";
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(208, 192);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(76, 24);
			this.btnOK.TabIndex = 7;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.OnOK);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(292, 192);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(76, 24);
			this.btnCancel.TabIndex = 8;
			this.btnCancel.Text = "Cancel";
			// 
			// ApplicationPropertiesDlg
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(378, 224);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.labelTitle, this.title, this.labelDesigner, this.designer, this.labelDescription, this.description,
				this.treeView, this.download, this.allowWrites, this.noDownload, this.btnOK, this.btnCancel});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ApplicationPropertiesDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Application Properties";
			this.ResumeLayout(false);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Stores the values; a real change marks the application modified.
		/// </summary>
		private void OnOK( object sender, EventArgs e )
		{
			// If all seven values are unchanged, nothing is written and IsModified keeps its
			// earlier value. Pressing OK without edits therefore does not mark the application
			// dirty.
			if ( application.Title != title.Text || application.Designer != designer.Text || application.Description != description.Text
				|| application.TreeView != treeView.Checked || application.Download != download.Checked
				|| application.AllowWrites != allowWrites.Checked || application.NoDownload != noDownload.Checked )
			{
				application.Title = title.Text;
				application.Designer = designer.Text;
				application.Description = description.Text;
				application.TreeView = treeView.Checked;
				application.Download = download.Checked;
				application.AllowWrites = allowWrites.Checked;
				application.NoDownload = noDownload.Checked;
				// Only sets the flag to true here. Clearing it is left to whoever saves the
				// application.
				application.IsModified = true;
			}
		}
	}
}
