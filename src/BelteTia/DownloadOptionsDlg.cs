/*
 * Mirrors four bits of the network manager's downloadLevels in check boxes. The constructor sets
 * each box from its flag, and OK rebuilds the value from the boxes alone. Cancel closes without
 * writing, so downloadLevels keeps its earlier value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Melvanex.ExDrives;

namespace Melvanex.BelteTia
{
	// ------------------------------------------------------------------------
	/// <summary>
	/// The download options asked before a write of parameters to the drives (when the user
	/// profile's ShowDownloadOptions is set): which parameter groups are written and flashed.
	/// OK stores the choice in NetworkManager.downloadLevels.
	/// </summary>
	public class DownloadOptionsDlg : Form
	{
		/// <summary>
		/// The manager whose downloadLevels is read at construction and replaced on OK.
		/// </summary>
		private NetworkManager networkManager;
		private System.Windows.Forms.Label label;
		private System.Windows.Forms.CheckBox motor;
		private System.Windows.Forms.CheckBox userTuning;
		private System.Windows.Forms.CheckBox motorTuning;
		private System.Windows.Forms.CheckBox connection;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		// ------------------------------------------------------------------------
		/// <summary>
		/// Constructor; the boxes start on the current downloadLevels.
		/// </summary>
		public DownloadOptionsDlg(NetworkManager networkManager)
		{
			this.networkManager = networkManager;
			InitializeComponent();
			// The box named motor, labelled User parameters, follows the Motor flag. Each box is
			// on when its flag's bit is set, whatever other bits the value holds.
			motor.Checked = (networkManager.downloadLevels & (int)DownloadOptionFlags.Motor) != 0;
			userTuning.Checked = (networkManager.downloadLevels & (int)DownloadOptionFlags.User_Tuning) != 0;
			motorTuning.Checked = (networkManager.downloadLevels & (int)DownloadOptionFlags.Motor_Tuning) != 0;
			connection.Checked = (networkManager.downloadLevels & (int)DownloadOptionFlags.Connection) != 0;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The checked groups become the download levels.
		/// </summary>
		private void OnOK(object sender, System.EventArgs e)
		{
			// Starting from zero means an unchecked group clears its bit, and any bit outside
			// these four flags is dropped. Example: with only motor and connection checked, levels
			// ends as Motor | Connection.
			int levels = 0;
			if (motor.Checked)
				levels |= (int)DownloadOptionFlags.Motor;
			if (userTuning.Checked)
				levels |= (int)DownloadOptionFlags.User_Tuning;
			if (motorTuning.Checked)
				levels |= (int)DownloadOptionFlags.Motor_Tuning;
			if (connection.Checked)
				levels |= (int)DownloadOptionFlags.Connection;
			// This runs from the OK button's Click before the button's DialogResult closes the
			// form, so the new levels are stored by the time ShowDialog returns OK.
			networkManager.downloadLevels = levels;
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
			this.motor = new System.Windows.Forms.CheckBox();
			this.userTuning = new System.Windows.Forms.CheckBox();
			this.motorTuning = new System.Windows.Forms.CheckBox();
			this.connection = new System.Windows.Forms.CheckBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label
			// 
			this.label.Location = new System.Drawing.Point(8, 8);
			this.label.Name = "label";
			this.label.Size = new System.Drawing.Size(320, 20);
			this.label.TabIndex = 0;
			this.label.Text = "Write and save these parameters to the drive:";
			// 
			// motor
			// 
			this.motor.Location = new System.Drawing.Point(16, 32);
			this.motor.Name = "motor";
			this.motor.Size = new System.Drawing.Size(312, 24);
			this.motor.TabIndex = 1;
			this.motor.Text = "&User parameters";
			// 
			// userTuning
			// 
			this.userTuning.Location = new System.Drawing.Point(16, 56);
			this.userTuning.Name = "userTuning";
			this.userTuning.Size = new System.Drawing.Size(312, 24);
			this.userTuning.TabIndex = 2;
			this.userTuning.Text = "User &tuning parameters";
			// 
			// motorTuning
			// 
			this.motorTuning.Location = new System.Drawing.Point(16, 80);
			this.motorTuning.Name = "motorTuning";
			this.motorTuning.Size = new System.Drawing.Size(312, 24);
			this.motorTuning.TabIndex = 3;
			this.motorTuning.Text = "&Motor tuning parameters";
			// 
			// connection
			// 
			this.connection.Location = new System.Drawing.Point(16, 104);
			this.connection.Name = "connection";
			this.connection.Size = new System.Drawing.Size(312, 24);
			this.connection.TabIndex = 4;
			this.connection.Text = "&Connection and calibration parameters";
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(168, 140);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 5;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.OnOK);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(256, 140);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "Cancel";
			// 
			// DownloadOptionsDlg
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(340, 173);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.btnCancel,
																		  this.btnOK,
																		  this.connection,
																		  this.motorTuning,
																		  this.userTuning,
																		  this.motor,
																		  this.label});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DownloadOptionsDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Download Options";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
