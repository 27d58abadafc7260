/*
 * Edits a NetworkProfile in place through a modal form. The constructor copies the profile into
 * the controls. The OK button's Click handler, OnOK, writes the controls back. Cancel has no
 * handler, so the profile keeps its values. InitializeComponent must create the controls before
 * the constructor fills them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Melvanex.CalraNo
{
	// ------------------------------------------------------------------------
	/// <summary>
	/// "Network Options" dialog: edits the NetworkProfile's scan ranges and miss warnings.
	/// </summary>
	public class NetworkProfileDlg : System.Windows.Forms.Form
	{
		/// <summary>
		/// The profile edited.
		/// </summary>
		private NetworkProfile networkProfile;
		private System.Windows.Forms.GroupBox groupScan;
		private System.Windows.Forms.Label lblFirstScanId;
		private System.Windows.Forms.Label lblLastScanId;
		private System.Windows.Forms.Label lblFirstScanBaud;
		private System.Windows.Forms.Label lblLastScanBaud;
		private System.Windows.Forms.NumericUpDown firstScanId;
		private System.Windows.Forms.NumericUpDown lastScanId;
		private System.Windows.Forms.ComboBox firstScanBaud;
		private System.Windows.Forms.ComboBox lastScanBaud;
		private System.Windows.Forms.GroupBox groupMisses;
		private System.Windows.Forms.CheckBox warnOnMisses;
		private System.Windows.Forms.CheckBox warnOnFraction;
		private System.Windows.Forms.NumericUpDown numMisses;
		private System.Windows.Forms.NumericUpDown fractMisses;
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
		public NetworkProfileDlg(NetworkProfile networkProfile)
		{
			this.networkProfile = networkProfile;
			// The controls exist only after this call, so every assignment below must come after
			// it.
			InitializeComponent();
			// NumericUpDown throws if Value falls outside Minimum..Maximum (1..247 here), so
			// stored ids are clamped first: 0 becomes 1 and 300 becomes 247.
			firstScanId.Value = Math.Max(1, Math.Min(247, networkProfile.FirstScanId));
			lastScanId.Value = Math.Max(1, Math.Min(247, networkProfile.LastScanId));
			// On a DropDownList combo, setting Text selects a matching item only when the rate is
			// one of the five listed. Otherwise nothing is selected.
			firstScanBaud.Text = networkProfile.FirstScanBaud.ToString();
			lastScanBaud.Text = networkProfile.LastScanBaud.ToString();
			warnOnMisses.Checked = networkProfile.WarnOnMisses;
			warnOnFraction.Checked = networkProfile.WarnOnFraction;
			// numMisses allows 1..100, so a stored 0 shows as 1 and is saved as 1 on OK.
			numMisses.Value = Math.Max(1, Math.Min(100, networkProfile.NumMisses));
			// fractMisses keeps the default Minimum of 0, so only the upper bound of 100 needs
			// clamping.
			fractMisses.Value = Math.Min(100, networkProfile.FractMisses);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Writes the controls back into the profile.
		/// </summary>
		private void OnOK(object sender, System.EventArgs e)
		{
			// The controls' ranges keep the decimal values non-negative and small, so the cast to
			// uint cannot overflow.
			networkProfile.FirstScanId = (uint)firstScanId.Value;
			networkProfile.LastScanId = (uint)lastScanId.Value;
			// SelectedItem is null when the stored rate was not in the list and the user picked
			// none; the profile's rate is then kept unchanged.
			if (firstScanBaud.SelectedItem != null)
				networkProfile.FirstScanBaud = uint.Parse((string)firstScanBaud.SelectedItem);
			if (lastScanBaud.SelectedItem != null)
				networkProfile.LastScanBaud = uint.Parse((string)lastScanBaud.SelectedItem);
			networkProfile.WarnOnMisses = warnOnMisses.Checked;
			networkProfile.WarnOnFraction = warnOnFraction.Checked;
			networkProfile.NumMisses = (uint)numMisses.Value;
			networkProfile.FractMisses = (uint)fractMisses.Value;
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
			this.groupScan = new System.Windows.Forms.GroupBox();
			this.lblFirstScanId = new System.Windows.Forms.Label();
			this.lblLastScanId = new System.Windows.Forms.Label();
			this.lblFirstScanBaud = new System.Windows.Forms.Label();
			this.lblLastScanBaud = new System.Windows.Forms.Label();
			this.firstScanId = new System.Windows.Forms.NumericUpDown();
			this.lastScanId = new System.Windows.Forms.NumericUpDown();
			this.firstScanBaud = new System.Windows.Forms.ComboBox();
			this.lastScanBaud = new System.Windows.Forms.ComboBox();
			this.groupMisses = new System.Windows.Forms.GroupBox();
			this.warnOnMisses = new System.Windows.Forms.CheckBox();
			this.warnOnFraction = new System.Windows.Forms.CheckBox();
			this.numMisses = new System.Windows.Forms.NumericUpDown();
			this.fractMisses = new System.Windows.Forms.NumericUpDown();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.groupScan.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.firstScanId)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lastScanId)).BeginInit();
			this.groupMisses.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numMisses)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fractMisses)).BeginInit();
			this.SuspendLayout();
			// 
			// groupScan
			// 
			this.groupScan.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.lastScanBaud,
																					this.firstScanBaud,
																					this.lastScanId,
																					this.firstScanId,
																					this.lblLastScanBaud,
																					this.lblFirstScanBaud,
																					this.lblLastScanId,
																					this.lblFirstScanId});
			this.groupScan.Location = new System.Drawing.Point(8, 8);
			this.groupScan.Name = "groupScan";
			this.groupScan.Size = new System.Drawing.Size(320, 120);
			this.groupScan.TabIndex = 0;
			this.groupScan.TabStop = false;
			this.groupScan.Text = "Scan";
			// 
			// lblFirstScanId
			// 
			this.lblFirstScanId.Location = new System.Drawing.Point(8, 20);
			this.lblFirstScanId.Name = "lblFirstScanId";
			this.lblFirstScanId.Size = new System.Drawing.Size(160, 20);
			this.lblFirstScanId.TabIndex = 0;
			this.lblFirstScanId.Text = "First device id";
			this.lblFirstScanId.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// firstScanId
			// 
			this.firstScanId.Location = new System.Drawing.Point(176, 20);
			this.firstScanId.Maximum = new System.Decimal(new int[] {247, 0, 0, 0});
			this.firstScanId.Minimum = new System.Decimal(new int[] {1, 0, 0, 0});
			this.firstScanId.Name = "firstScanId";
			this.firstScanId.Size = new System.Drawing.Size(64, 20);
			this.firstScanId.TabIndex = 1;
			this.firstScanId.Value = new System.Decimal(new int[] {1, 0, 0, 0});
			// 
			// lblLastScanId
			// 
			this.lblLastScanId.Location = new System.Drawing.Point(8, 44);
			this.lblLastScanId.Name = "lblLastScanId";
			this.lblLastScanId.Size = new System.Drawing.Size(160, 20);
			this.lblLastScanId.TabIndex = 2;
			this.lblLastScanId.Text = "Last device id";
			this.lblLastScanId.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lastScanId
			// 
			this.lastScanId.Location = new System.Drawing.Point(176, 44);
			this.lastScanId.Maximum = new System.Decimal(new int[] {247, 0, 0, 0});
			this.lastScanId.Minimum = new System.Decimal(new int[] {1, 0, 0, 0});
			this.lastScanId.Name = "lastScanId";
			this.lastScanId.Size = new System.Drawing.Size(64, 20);
			this.lastScanId.TabIndex = 3;
			this.lastScanId.Value = new System.Decimal(new int[] {1, 0, 0, 0});
			// 
			// lblFirstScanBaud
			// 
			this.lblFirstScanBaud.Location = new System.Drawing.Point(8, 68);
			this.lblFirstScanBaud.Name = "lblFirstScanBaud";
			this.lblFirstScanBaud.Size = new System.Drawing.Size(160, 20);
			this.lblFirstScanBaud.TabIndex = 4;
			this.lblFirstScanBaud.Text = "First baud rate";
			this.lblFirstScanBaud.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// firstScanBaud
			// 
			this.firstScanBaud.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.firstScanBaud.Items.AddRange(new object[] {
															   "9600",
															   "19200",
															   "38400",
															   "57600",
															   "115200"});
			this.firstScanBaud.Location = new System.Drawing.Point(176, 68);
			this.firstScanBaud.Name = "firstScanBaud";
			this.firstScanBaud.Size = new System.Drawing.Size(96, 21);
			this.firstScanBaud.TabIndex = 5;
			// 
			// lblLastScanBaud
			// 
			this.lblLastScanBaud.Location = new System.Drawing.Point(8, 92);
			this.lblLastScanBaud.Name = "lblLastScanBaud";
			this.lblLastScanBaud.Size = new System.Drawing.Size(160, 20);
			this.lblLastScanBaud.TabIndex = 6;
			this.lblLastScanBaud.Text = "Last baud rate";
			this.lblLastScanBaud.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lastScanBaud
			// 
			this.lastScanBaud.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.lastScanBaud.Items.AddRange(new object[] {
															  "9600",
															  "19200",
															  "38400",
															  "57600",
															  "115200"});
			this.lastScanBaud.Location = new System.Drawing.Point(176, 92);
			this.lastScanBaud.Name = "lastScanBaud";
			this.lastScanBaud.Size = new System.Drawing.Size(96, 21);
			this.lastScanBaud.TabIndex = 7;
			// 
			// groupMisses
			// 
			this.groupMisses.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.fractMisses,
																					  this.numMisses,
																					  this.warnOnFraction,
																					  this.warnOnMisses});
			this.groupMisses.Location = new System.Drawing.Point(8, 136);
			this.groupMisses.Name = "groupMisses";
			this.groupMisses.Size = new System.Drawing.Size(320, 72);
			this.groupMisses.TabIndex = 1;
			this.groupMisses.TabStop = false;
			this.groupMisses.Text = "Missed replies";
			// 
			// warnOnMisses
			// 
			this.warnOnMisses.Location = new System.Drawing.Point(8, 20);
			this.warnOnMisses.Name = "warnOnMisses";
			this.warnOnMisses.Size = new System.Drawing.Size(160, 20);
			this.warnOnMisses.TabIndex = 0;
			this.warnOnMisses.Text = "Warn after misses in a row";
			// 
			// numMisses
			// 
			this.numMisses.Location = new System.Drawing.Point(176, 20);
			this.numMisses.Maximum = new System.Decimal(new int[] {100, 0, 0, 0});
			this.numMisses.Minimum = new System.Decimal(new int[] {1, 0, 0, 0});
			this.numMisses.Name = "numMisses";
			this.numMisses.Size = new System.Drawing.Size(64, 20);
			this.numMisses.TabIndex = 1;
			this.numMisses.Value = new System.Decimal(new int[] {5, 0, 0, 0});
			// 
			// warnOnFraction
			// 
			this.warnOnFraction.Location = new System.Drawing.Point(8, 44);
			this.warnOnFraction.Name = "warnOnFraction";
			this.warnOnFraction.Size = new System.Drawing.Size(160, 20);
			this.warnOnFraction.TabIndex = 2;
			this.warnOnFraction.Text = "Warn above miss percent";
			// 
			// fractMisses
			// 
			this.fractMisses.Location = new System.Drawing.Point(176, 44);
			this.fractMisses.Name = "fractMisses";
			this.fractMisses.Size = new System.Drawing.Size(64, 20);
			this.fractMisses.TabIndex = 3;
			this.fractMisses.Value = new System.Decimal(new int[] {5, 0, 0, 0});
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(168, 216);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.OnOK);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(252, 216);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			// 
			// NetworkProfileDlg
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(336, 247);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.btnCancel,
																		  this.btnOK,
																		  this.groupMisses,
																		  this.groupScan});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NetworkProfileDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Network Options";
			this.groupScan.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.firstScanId)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lastScanId)).EndInit();
			this.groupMisses.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numMisses)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fractMisses)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
