/*
 * Edits a Network's saved settings in a modal form. The constructor copies the network's values
 * into the controls, and OnOK, run by the OK button, writes them back, so Cancel leaves the
 * network unchanged. Which controls show depends on whether the network is a ModbusNetwork; any
 * other network is cast to ModbusTCPNetwork.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;

namespace Melvanex.BelteTia
{
	// ------------------------------------------------------------------------
	/// <summary>
	/// Settings of a new network: its name and, for a serial network, the port, baud rate and
	/// the device ids a scan pings; for a TCP network, the Modbus TCP port.
	/// </summary>
	public class NetworkDlg : Form
	{
		/// <summary>
		/// The same object the constructor reads and OnOK writes to.
		/// </summary>
		private Network network;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox networkName;
		private System.Windows.Forms.Label lblPort;
		private System.Windows.Forms.ComboBox serialPort;
		private System.Windows.Forms.NumericUpDown tcpPort;
		private System.Windows.Forms.Label lblBaud;
		private System.Windows.Forms.ComboBox baud;
		private System.Windows.Forms.Label lblIds;
		private System.Windows.Forms.NumericUpDown firstScanId;
		private System.Windows.Forms.NumericUpDown lastScanId;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		// ------------------------------------------------------------------------
		/// <summary>
		/// Constructor; shows the network's settings.
		/// </summary>
		public NetworkDlg(Network network)
		{
			this.network = network;
			InitializeComponent();
			networkName.Text = network.Name;
			ModbusNetwork serial = network as ModbusNetwork;
			// serialPort and tcpPort sit at the same spot on the port row, so exactly one of them
			// is shown under the shared Port label.
			serialPort.Visible = lblBaud.Visible = baud.Visible = lblIds.Visible = firstScanId.Visible = lastScanId.Visible = serial != null;
			tcpPort.Visible = serial == null;
			if (serial != null)
			{
				Text = "Serial Network";
				serialPort.Items.AddRange(SerialPort.GetPortNames());
				// An empty saved port falls back to the first port name the system lists; with no
				// ports listed, the empty value stays.
				serialPort.Text = serial.Port != "" || serialPort.Items.Count == 0 ? serial.Port : (string)serialPort.Items[0];
				baud.Text = serial.Baud.ToString();
				// Clamped to 1 to 247, as NumericUpDown.Value throws outside Minimum and Maximum;
				// a saved 0 shows as 1 and a saved 300 as 247.
				firstScanId.Value = Math.Max(1, Math.Min(247, serial.FirstScanId));
				lastScanId.Value = Math.Max(1, Math.Min(247, serial.LastScanId));
			}
			else
			{
				Text = "TCP Network";
				tcpPort.Value = ((ModbusTCPNetwork)network).Port;
			}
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
			this.lblName = new System.Windows.Forms.Label();
			this.networkName = new System.Windows.Forms.TextBox();
			this.lblPort = new System.Windows.Forms.Label();
			this.serialPort = new System.Windows.Forms.ComboBox();
			this.tcpPort = new System.Windows.Forms.NumericUpDown();
			this.lblBaud = new System.Windows.Forms.Label();
			this.baud = new System.Windows.Forms.ComboBox();
			this.lblIds = new System.Windows.Forms.Label();
			this.firstScanId = new System.Windows.Forms.NumericUpDown();
			this.lastScanId = new System.Windows.Forms.NumericUpDown();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.tcpPort)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.firstScanId)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lastScanId)).BeginInit();
			this.SuspendLayout();
			// 
			// lblName
			// 
			this.lblName.Location = new System.Drawing.Point(8, 8);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(96, 20);
			this.lblName.TabIndex = 0;
			this.lblName.Text = "Name";
			this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// networkName
			// 
			this.networkName.Location = new System.Drawing.Point(112, 8);
			this.networkName.Name = "networkName";
			this.networkName.Size = new System.Drawing.Size(160, 20);
			this.networkName.TabIndex = 1;
			// 
			// lblPort
			// 
			this.lblPort.Location = new System.Drawing.Point(8, 36);
			this.lblPort.Name = "lblPort";
			this.lblPort.Size = new System.Drawing.Size(96, 20);
			this.lblPort.TabIndex = 2;
			this.lblPort.Text = "Port";
			this.lblPort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// serialPort
			// 
			this.serialPort.Location = new System.Drawing.Point(112, 36);
			this.serialPort.Name = "serialPort";
			this.serialPort.Size = new System.Drawing.Size(160, 21);
			this.serialPort.TabIndex = 3;
			// 
			// tcpPort
			// 
			this.tcpPort.Location = new System.Drawing.Point(112, 36);
			this.tcpPort.Maximum = new System.Decimal(new int[] {65535, 0, 0, 0});
			this.tcpPort.Minimum = new System.Decimal(new int[] {1, 0, 0, 0});
			this.tcpPort.Name = "tcpPort";
			this.tcpPort.Size = new System.Drawing.Size(80, 20);
			this.tcpPort.TabIndex = 4;
			this.tcpPort.Value = new System.Decimal(new int[] {502, 0, 0, 0});
			// 
			// lblBaud
			// 
			this.lblBaud.Location = new System.Drawing.Point(8, 64);
			this.lblBaud.Name = "lblBaud";
			this.lblBaud.Size = new System.Drawing.Size(96, 20);
			this.lblBaud.TabIndex = 5;
			this.lblBaud.Text = "Baud rate";
			this.lblBaud.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// baud
			// 
			this.baud.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.baud.Items.AddRange(new object[] {
													  "9600",
													  "19200",
													  "38400",
													  "57600",
													  "115200"});
			this.baud.Location = new System.Drawing.Point(112, 64);
			this.baud.Name = "baud";
			this.baud.Size = new System.Drawing.Size(96, 21);
			this.baud.TabIndex = 6;
			// 
			// lblIds
			// 
			this.lblIds.Location = new System.Drawing.Point(8, 92);
			this.lblIds.Name = "lblIds";
			this.lblIds.Size = new System.Drawing.Size(96, 20);
			this.lblIds.TabIndex = 7;
			this.lblIds.Text = "Scan ids";
			this.lblIds.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// firstScanId
			// 
			this.firstScanId.Location = new System.Drawing.Point(112, 92);
			this.firstScanId.Maximum = new System.Decimal(new int[] {247, 0, 0, 0});
			this.firstScanId.Minimum = new System.Decimal(new int[] {1, 0, 0, 0});
			this.firstScanId.Name = "firstScanId";
			this.firstScanId.Size = new System.Drawing.Size(56, 20);
			this.firstScanId.TabIndex = 8;
			this.firstScanId.Value = new System.Decimal(new int[] {1, 0, 0, 0});
			// 
			// lastScanId
			// 
			this.lastScanId.Location = new System.Drawing.Point(176, 92);
			this.lastScanId.Maximum = new System.Decimal(new int[] {247, 0, 0, 0});
			this.lastScanId.Minimum = new System.Decimal(new int[] {1, 0, 0, 0});
			this.lastScanId.Name = "lastScanId";
			this.lastScanId.Size = new System.Drawing.Size(56, 20);
			this.lastScanId.TabIndex = 9;
			this.lastScanId.Value = new System.Decimal(new int[] {1, 0, 0, 0});
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(112, 124);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 10;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.OnOK);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(196, 124);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 11;
			this.btnCancel.Text = "Cancel";
			// 
			// NetworkDlg
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(280, 155);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.btnCancel,
																		  this.btnOK,
																		  this.lastScanId,
																		  this.firstScanId,
																		  this.lblIds,
																		  this.baud,
																		  this.lblBaud,
																		  this.tcpPort,
																		  this.serialPort,
																		  this.lblPort,
																		  this.networkName,
																		  this.lblName});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NetworkDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Network";
			((System.ComponentModel.ISupportInitialize)(this.tcpPort)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.firstScanId)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lastScanId)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		// ------------------------------------------------------------------------
		/// <summary>
		/// Writes the settings into the network.
		/// </summary>
		private void OnOK(object sender, System.EventArgs e)
		{
			network.Name = networkName.Text;
			ModbusNetwork serial = network as ModbusNetwork;
			if (serial != null)
			{
				serial.Port = serialPort.Text;
				// baud is a drop-down list, so SelectedItem is one of its listed strings; when a
				// saved rate is not in the list, nothing is selected and the network keeps its
				// baud.
				if (baud.SelectedItem != null)
					serial.Baud = uint.Parse((string)baud.SelectedItem);
				serial.FirstScanId = (uint)firstScanId.Value;
				serial.LastScanId = (uint)lastScanId.Value;
			}
			else
				((ModbusTCPNetwork)network).Port = (int)tcpPort.Value;
		}
	}
}
