/*
 * Keeps two list views in step with the network manager's networks and connections tables, and
 * passes the buttons' actions on to that manager. The constructor subscribes to row changes and
 * deletions on both tables, FillLists subscribes to each network's NetworkEvent, and Dispose
 * removes all of these handlers. FillLists rebuilds both lists from scratch on every call and
 * keeps the current network selection. Connect, Disconnect and Scan act on the selected network,
 * or on all networks when none is selected, and then refill the lists. A user close or the Close
 * button hides the form instead of disposing it, so the same instance and its subscriptions stay
 * alive.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Melvanex.BelteTia
{
	// ------------------------------------------------------------------------
	/// <summary>
	/// The Network Communications Manager window: lists the networks and the connections found
	/// on them; adds and removes a serial or TCP network; connects, disconnects and scans.
	/// Closing it only hides it.
	/// </summary>
	public class NetworkManagerDlg : Form
	{
		private ExForms.Tritex ui;
		/// <summary>
		/// Source of both tables and target of every action; the dialog uses it but never disposes
		/// it.
		/// </summary>
		private NetworkManager networkManager;
		private System.Windows.Forms.Label networksLabel;
		private System.Windows.Forms.ListView networksList;
		private System.Windows.Forms.ColumnHeader columnNetName;
		private System.Windows.Forms.ColumnHeader columnNetType;
		private System.Windows.Forms.ColumnHeader columnNetAddress;
		private System.Windows.Forms.ColumnHeader columnNetStatus;
		private System.Windows.Forms.Button btnAddSerial;
		private System.Windows.Forms.Button btnAddTCP;
		private System.Windows.Forms.Button btnRemove;
		private System.Windows.Forms.Button btnConnect;
		private System.Windows.Forms.Button btnDisconnect;
		private System.Windows.Forms.Button btnScan;
		private System.Windows.Forms.Label connectionsLabel;
		private System.Windows.Forms.ListView connectionsList;
		private System.Windows.Forms.ColumnHeader columnConNetwork;
		private System.Windows.Forms.ColumnHeader columnConId;
		private System.Windows.Forms.ColumnHeader columnConAddress;
		private System.Windows.Forms.ColumnHeader columnConName;
		private System.Windows.Forms.ColumnHeader columnConType;
		private System.Windows.Forms.ColumnHeader columnConStatus;
		private System.Windows.Forms.ColumnHeader columnConDrive;
		private System.Windows.Forms.Button btnClose;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		// ------------------------------------------------------------------------
		/// <summary>
		/// Constructor; the lists follow the manager's tables and the networks' events.
		/// </summary>
		public NetworkManagerDlg(ExForms.Tritex ui, NetworkManager networkManager)
		{
			this.ui = ui;
			this.networkManager = networkManager;
			InitializeComponent();
			// Both RowChanged and RowDeleted on both tables call OnTableChanged, so any addition,
			// edit or removal refills both lists; each of these four subscriptions is removed
			// again in Dispose.
			networkManager.networksTable.RowChanged += new DataRowChangeEventHandler(OnTableChanged);
			networkManager.networksTable.RowDeleted += new DataRowChangeEventHandler(OnTableChanged);
			networkManager.connectionsTable.RowChanged += new DataRowChangeEventHandler(OnTableChanged);
			networkManager.connectionsTable.RowDeleted += new DataRowChangeEventHandler(OnTableChanged);
			// The first fill also attaches OnNetworkEvent to every network already in the table.
			FillLists();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				networkManager.networksTable.RowChanged -= new DataRowChangeEventHandler(OnTableChanged);
				networkManager.networksTable.RowDeleted -= new DataRowChangeEventHandler(OnTableChanged);
				networkManager.connectionsTable.RowChanged -= new DataRowChangeEventHandler(OnTableChanged);
				networkManager.connectionsTable.RowDeleted -= new DataRowChangeEventHandler(OnTableChanged);
				// Column 0 of each network row holds the Network object that FillLists subscribed
				// to.
				foreach (DataRow row in networkManager.networksTable.Rows)
					((Network)row[0]).NetworkEvent -= new NetworkEventHandler(OnNetworkEvent);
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
			this.networksLabel = new System.Windows.Forms.Label();
			this.networksList = new System.Windows.Forms.ListView();
			this.columnNetName = new System.Windows.Forms.ColumnHeader();
			this.columnNetType = new System.Windows.Forms.ColumnHeader();
			this.columnNetAddress = new System.Windows.Forms.ColumnHeader();
			this.columnNetStatus = new System.Windows.Forms.ColumnHeader();
			this.btnAddSerial = new System.Windows.Forms.Button();
			this.btnAddTCP = new System.Windows.Forms.Button();
			this.btnRemove = new System.Windows.Forms.Button();
			this.btnConnect = new System.Windows.Forms.Button();
			this.btnDisconnect = new System.Windows.Forms.Button();
			this.btnScan = new System.Windows.Forms.Button();
			this.connectionsLabel = new System.Windows.Forms.Label();
			this.connectionsList = new System.Windows.Forms.ListView();
			this.columnConNetwork = new System.Windows.Forms.ColumnHeader();
			this.columnConId = new System.Windows.Forms.ColumnHeader();
			this.columnConAddress = new System.Windows.Forms.ColumnHeader();
			this.columnConName = new System.Windows.Forms.ColumnHeader();
			this.columnConType = new System.Windows.Forms.ColumnHeader();
			this.columnConStatus = new System.Windows.Forms.ColumnHeader();
			this.columnConDrive = new System.Windows.Forms.ColumnHeader();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// networksLabel
			// 
			this.networksLabel.Location = new System.Drawing.Point(8, 8);
			this.networksLabel.Name = "networksLabel";
			this.networksLabel.Size = new System.Drawing.Size(200, 20);
			this.networksLabel.TabIndex = 0;
			this.networksLabel.Text = "Networks:";
			this.networksLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// networksList
			// 
			this.networksList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.networksList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						  this.columnNetName,
																						  this.columnNetType,
																						  this.columnNetAddress,
																						  this.columnNetStatus});
			this.networksList.FullRowSelect = true;
			this.networksList.HideSelection = false;
			this.networksList.Location = new System.Drawing.Point(8, 32);
			this.networksList.MultiSelect = false;
			this.networksList.Name = "networksList";
			this.networksList.Size = new System.Drawing.Size(448, 120);
			this.networksList.TabIndex = 1;
			this.networksList.View = System.Windows.Forms.View.Details;
			// 
			// columnNetName
			// 
			this.columnNetName.Text = "Name";
			this.columnNetName.Width = 130;
			// 
			// columnNetType
			// 
			this.columnNetType.Text = "Type";
			this.columnNetType.Width = 90;
			// 
			// columnNetAddress
			// 
			this.columnNetAddress.Text = "Port";
			this.columnNetAddress.Width = 110;
			// 
			// columnNetStatus
			// 
			this.columnNetStatus.Text = "Status";
			this.columnNetStatus.Width = 110;
			// 
			// btnAddSerial
			// 
			this.btnAddSerial.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnAddSerial.Location = new System.Drawing.Point(464, 32);
			this.btnAddSerial.Name = "btnAddSerial";
			this.btnAddSerial.Size = new System.Drawing.Size(96, 23);
			this.btnAddSerial.TabIndex = 2;
			this.btnAddSerial.Text = "Add Serial...";
			this.btnAddSerial.Click += new System.EventHandler(this.OnAddSerial);
			// 
			// btnAddTCP
			// 
			this.btnAddTCP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnAddTCP.Location = new System.Drawing.Point(464, 60);
			this.btnAddTCP.Name = "btnAddTCP";
			this.btnAddTCP.Size = new System.Drawing.Size(96, 23);
			this.btnAddTCP.TabIndex = 3;
			this.btnAddTCP.Text = "Add TCP...";
			this.btnAddTCP.Click += new System.EventHandler(this.OnAddTCP);
			// 
			// btnRemove
			// 
			this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnRemove.Location = new System.Drawing.Point(464, 88);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(96, 23);
			this.btnRemove.TabIndex = 4;
			this.btnRemove.Text = "Remove";
			this.btnRemove.Click += new System.EventHandler(this.OnRemove);
			// 
			// btnConnect
			// 
			this.btnConnect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnConnect.Location = new System.Drawing.Point(464, 128);
			this.btnConnect.Name = "btnConnect";
			this.btnConnect.Size = new System.Drawing.Size(96, 23);
			this.btnConnect.TabIndex = 5;
			this.btnConnect.Text = "Connect";
			this.btnConnect.Click += new System.EventHandler(this.OnConnect);
			// 
			// btnDisconnect
			// 
			this.btnDisconnect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDisconnect.Location = new System.Drawing.Point(464, 156);
			this.btnDisconnect.Name = "btnDisconnect";
			this.btnDisconnect.Size = new System.Drawing.Size(96, 23);
			this.btnDisconnect.TabIndex = 6;
			this.btnDisconnect.Text = "Disconnect";
			this.btnDisconnect.Click += new System.EventHandler(this.OnDisconnect);
			// 
			// btnScan
			// 
			this.btnScan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnScan.Location = new System.Drawing.Point(464, 184);
			this.btnScan.Name = "btnScan";
			this.btnScan.Size = new System.Drawing.Size(96, 23);
			this.btnScan.TabIndex = 7;
			this.btnScan.Text = "Scan";
			this.btnScan.Click += new System.EventHandler(this.OnScan);
			// 
			// connectionsLabel
			// 
			this.connectionsLabel.Location = new System.Drawing.Point(8, 160);
			this.connectionsLabel.Name = "connectionsLabel";
			this.connectionsLabel.Size = new System.Drawing.Size(200, 20);
			this.connectionsLabel.TabIndex = 8;
			this.connectionsLabel.Text = "Connections:";
			this.connectionsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// connectionsList
			// 
			this.connectionsList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.connectionsList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							 this.columnConNetwork,
																							 this.columnConId,
																							 this.columnConAddress,
																							 this.columnConName,
																							 this.columnConType,
																							 this.columnConStatus,
																							 this.columnConDrive});
			this.connectionsList.FullRowSelect = true;
			this.connectionsList.HideSelection = false;
			this.connectionsList.Location = new System.Drawing.Point(8, 184);
			this.connectionsList.MultiSelect = false;
			this.connectionsList.Name = "connectionsList";
			this.connectionsList.Size = new System.Drawing.Size(448, 136);
			this.connectionsList.TabIndex = 9;
			this.connectionsList.View = System.Windows.Forms.View.Details;
			// 
			// columnConNetwork
			// 
			this.columnConNetwork.Text = "Network";
			this.columnConNetwork.Width = 80;
			// 
			// columnConId
			// 
			this.columnConId.Text = "Id";
			this.columnConId.Width = 30;
			// 
			// columnConAddress
			// 
			this.columnConAddress.Text = "Address";
			this.columnConAddress.Width = 80;
			// 
			// columnConName
			// 
			this.columnConName.Text = "Name";
			this.columnConName.Width = 90;
			// 
			// columnConType
			// 
			this.columnConType.Text = "Type";
			this.columnConType.Width = 40;
			// 
			// columnConStatus
			// 
			this.columnConStatus.Text = "Status";
			this.columnConStatus.Width = 60;
			// 
			// columnConDrive
			// 
			this.columnConDrive.Text = "Drive";
			this.columnConDrive.Width = 60;
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.Location = new System.Drawing.Point(464, 296);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(96, 23);
			this.btnClose.TabIndex = 10;
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.OnCloseButton);
			// 
			// NetworkManagerDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(568, 328);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.btnClose,
																		  this.connectionsList,
																		  this.connectionsLabel,
																		  this.btnScan,
																		  this.btnDisconnect,
																		  this.btnConnect,
																		  this.btnRemove,
																		  this.btnAddTCP,
																		  this.btnAddSerial,
																		  this.networksList,
																		  this.networksLabel});
			this.MinimizeBox = false;
			this.Name = "NetworkManagerDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Network Communications Manager";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnClosing);
			this.ResumeLayout(false);

		}
		#endregion

		// ------------------------------------------------------------------------
		/// <summary>
		/// Fills both lists from the manager's tables.
		/// </summary>
		private void FillLists()
		{
			Network selected = SelectedNetwork;
			networksList.BeginUpdate();
			networksList.Items.Clear();
			foreach (DataRow row in networkManager.networksTable.Rows)
			{
				Network network = (Network)row[0];
				// Removing before adding leaves exactly one handler per network however often
				// FillLists runs; removing a delegate that is not attached does nothing.
				network.NetworkEvent -= new NetworkEventHandler(OnNetworkEvent);
				network.NetworkEvent += new NetworkEventHandler(OnNetworkEvent);
				// A ModbusNetwork whose Port is P and Baud is 19200 shows "P @ 19200", a
				// ModbusTCPNetwork with Port 502 shows "port 502", and any other network type
				// shows an empty string.
				string address = network is ModbusNetwork ? ((ModbusNetwork)network).Port + " @ " + ((ModbusNetwork)network).Baud
					: network is ModbusTCPNetwork ? "port " + ((ModbusTCPNetwork)network).Port : "";
				ListViewItem item = new ListViewItem(new string[] {network.Name, network.NetworkType.ToString(), address, network.Status.ToString()});
				item.Tag = network;
				item.Selected = network == selected;
				networksList.Items.Add(item);
			}
			networksList.EndUpdate();
			connectionsList.BeginUpdate();
			connectionsList.Items.Clear();
			foreach (DataRow row in networkManager.connectionsTable.Rows)
			{
				Connection c = (Connection)row[0];
				// The status comes from the row's "Status" column, not from the connection object;
				// the Drive column is blank when the connection has no drive.
				ListViewItem item = new ListViewItem(new string[] {c.Network.Name, c.Id.ToString(), c.IPAddress, c.Name,
					c.DriveType.ToString(), ((ConnectionStatus)row["Status"]).ToString(), c.Drive != null ? c.Drive.Title : ""});
				item.Tag = c;
				connectionsList.Items.Add(item);
			}
			connectionsList.EndUpdate();
		}

		// ------------------------------------------------------------------------
		private Network SelectedNetwork
		{
			// Null when nothing is selected; the action handlers use this to choose between a
			// one-network action and an all-networks action.
			get {return networksList.SelectedItems.Count > 0 ? (Network)networksList.SelectedItems[0].Tag : null;}
		}

		// ------------------------------------------------------------------------
		private void OnTableChanged(object sender, DataRowChangeEventArgs e)
		{
			// Skips the refill once the form is disposed, because its list controls can no longer
			// be used.
			if (!IsDisposed)
				FillLists();
		}

		// ------------------------------------------------------------------------
		private void OnNetworkEvent(Network network, NetworkEventID e, object obj)
		{
			// Only EndTimeout refills the lists; every other network event is ignored here.
			if (e == NetworkEventID.EndTimeout && !IsDisposed)
				FillLists();
		}

		// ------------------------------------------------------------------------
		private void OnAddSerial(object sender, System.EventArgs e)
		{
			ModbusNetwork network = new ModbusNetwork();
			// The number is the current table count plus one, so with two networks the default
			// name is "Serial 3".
			network.Name = "Serial " + (networkManager.networksTable.Rows.Count + 1);
			// When a profile exists, its baud and scan id range seed the new network; otherwise
			// the network keeps its own defaults.
			if (networkManager.NetworkProfile != null)
			{
				network.Baud = networkManager.NetworkProfile.FirstScanBaud;
				network.FirstScanId = networkManager.NetworkProfile.FirstScanId;
				network.LastScanId = networkManager.NetworkProfile.LastScanId;
			}
			// The network reaches the manager only when the dialog returns OK; on Cancel it is
			// dropped.
			using (NetworkDlg dlg = new NetworkDlg(network))
				if (dlg.ShowDialog(this) == DialogResult.OK)
					networkManager.AddNetwork(network);
		}

		// ------------------------------------------------------------------------
		private void OnAddTCP(object sender, System.EventArgs e)
		{
			ModbusTCPNetwork network = new ModbusTCPNetwork();
			network.Name = "TCP " + (networkManager.networksTable.Rows.Count + 1);
			using (NetworkDlg dlg = new NetworkDlg(network))
				if (dlg.ShowDialog(this) == DialogResult.OK)
					networkManager.AddNetwork(network);
		}

		// ------------------------------------------------------------------------
		private void OnRemove(object sender, System.EventArgs e)
		{
			if (SelectedNetwork != null)
				networkManager.RemoveNetwork(SelectedNetwork);
		}

		// ------------------------------------------------------------------------
		private void OnConnect(object sender, System.EventArgs e)
		{
			// With no selection, ConnectNetworks is sent with a null argument and applies to every
			// network.
			if (SelectedNetwork != null)
				networkManager.ExecuteAction(NetworkAction.ConnectNetwork, SelectedNetwork);
			else
				networkManager.ExecuteAction(NetworkAction.ConnectNetworks, null);
			// Refills at once so the status column shows the action's result without waiting for a
			// table or EndTimeout event.
			FillLists();
		}

		// ------------------------------------------------------------------------
		private void OnDisconnect(object sender, System.EventArgs e)
		{
			if (SelectedNetwork != null)
				networkManager.ExecuteAction(NetworkAction.DisconnectNetwork, SelectedNetwork);
			else
				networkManager.ExecuteAction(NetworkAction.DisconnectNetworks, null);
			FillLists();
		}

		// ------------------------------------------------------------------------
		private void OnScan(object sender, System.EventArgs e)
		{
			if (SelectedNetwork != null)
				networkManager.ExecuteAction(NetworkAction.ScanNetwork, SelectedNetwork);
			else
				networkManager.ExecuteAction(NetworkAction.ScanNetworks, null);
			FillLists();
		}

		// ------------------------------------------------------------------------
		private void OnCloseButton(object sender, System.EventArgs e)
		{
			// Hiding keeps the form and its subscriptions, so the next time it is shown, the same
			// instance is used again.
			Hide();
		}

		// ------------------------------------------------------------------------
		private void OnClosing(object sender, FormClosingEventArgs e)
		{
			// Only a close started by the user is cancelled; other close reasons go ahead, so the
			// form can still be closed and disposed.
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				Hide();
			}
		}
	}
}
