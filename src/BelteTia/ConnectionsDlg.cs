/*
 * Shows the connections table as list rows, preselects the current connection, and on OK or a
 * double click stores the chosen row's connection as the current one. Each row's Tag carries its
 * Connection, so the selection maps back without a lookup. Cancel closes without touching the
 * current connection.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Melvanex.BelteTia
{
	// ------------------------------------------------------------------------
	/// <summary>
	/// Lists the connections found by a scan and lets the user pick the current one.
	/// </summary>
	public class ConnectionsDlg : Form
	{
		private ExForms.Tritex ui;
		private System.Windows.Forms.Label label;
		private System.Windows.Forms.ListView connectionsList;
		private System.Windows.Forms.ColumnHeader columnConnection;
		private System.Windows.Forms.ColumnHeader columnName;
		private System.Windows.Forms.ColumnHeader columnStatus;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		// ------------------------------------------------------------------------
		/// <summary>
		/// Constructor.
		/// </summary>
		public ConnectionsDlg(ExForms.Tritex ui)
		{
			this.ui = ui;
			InitializeComponent();
			// The rows are read only once here, so status changes after the dialog opens are not
			// shown. Column 0 of each row holds the Connection itself.
			foreach (System.Data.DataRow row in ui.networkManager.connectionsTable.Rows)
			{
				Connection c = (Connection)row[0];
				// Example: a network named Net on port COM3 with id 5 shows Net COM3 id 5, and the
				// status column shows the enum name, such as ONLINE.
				ListViewItem item = new ListViewItem(new string[] {c.Network.Name + " " + c.IPAddress + " id " + c.Id, c.Name, c.Status.ToString()});
				item.Tag = c;
				item.Selected = c == ui.networkManager.CurConnection;
				connectionsList.Items.Add(item);
			}
			// MultiSelect is off, so at most one row is selected. When the current connection is
			// not in the table, the first row is picked, so a plain OK switches to it.
			if (connectionsList.SelectedItems.Count == 0 && connectionsList.Items.Count > 0)
				connectionsList.Items[0].Selected = true;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The selected connection becomes the current one.
		/// </summary>
		private void OnOK(object sender, System.EventArgs e)
		{
			// With an empty list nothing is selected and the current connection stays as it was.
			if (connectionsList.SelectedItems.Count > 0)
				ui.networkManager.CurConnection = (Connection)connectionsList.SelectedItems[0].Tag;
		}

		// ------------------------------------------------------------------------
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
			this.label = new System.Windows.Forms.Label();
			this.connectionsList = new System.Windows.Forms.ListView();
			this.columnConnection = new System.Windows.Forms.ColumnHeader();
			this.columnName = new System.Windows.Forms.ColumnHeader();
			this.columnStatus = new System.Windows.Forms.ColumnHeader();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label
			// 
			this.label.Location = new System.Drawing.Point(8, 8);
			this.label.Name = "label";
			this.label.Size = new System.Drawing.Size(368, 20);
			this.label.TabIndex = 0;
			this.label.Text = "Select the connection to use:";
			this.label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// connectionsList
			// 
			this.connectionsList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.connectionsList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							 this.columnConnection,
																							 this.columnName,
																							 this.columnStatus});
			this.connectionsList.FullRowSelect = true;
			this.connectionsList.HideSelection = false;
			this.connectionsList.Location = new System.Drawing.Point(8, 32);
			this.connectionsList.MultiSelect = false;
			this.connectionsList.Name = "connectionsList";
			this.connectionsList.Size = new System.Drawing.Size(368, 160);
			this.connectionsList.TabIndex = 1;
			this.connectionsList.View = System.Windows.Forms.View.Details;
			this.connectionsList.DoubleClick += new System.EventHandler(this.OnDoubleClick);
			// 
			// columnConnection
			// 
			this.columnConnection.Text = "Connection";
			this.columnConnection.Width = 140;
			// 
			// columnName
			// 
			this.columnName.Text = "Name";
			this.columnName.Width = 140;
			// 
			// columnStatus
			// 
			this.columnStatus.Text = "Status";
			this.columnStatus.Width = 80;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(216, 200);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.OnOK);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(300, 200);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			// 
			// ConnectionsDlg
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(384, 231);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.btnCancel,
																		  this.btnOK,
																		  this.connectionsList,
																		  this.label});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ConnectionsDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Connections";
			this.ResumeLayout(false);

		}
		#endregion

		// ------------------------------------------------------------------------
		/// <summary>
		/// A double click picks the connection and closes.
		/// </summary>
		private void OnDoubleClick(object sender, System.EventArgs e)
		{
			OnOK(sender, e);
			// Setting DialogResult closes the modal dialog just as the OK button does, after OnOK
			// has stored the choice.
			DialogResult = DialogResult.OK;
		}
	}
}
