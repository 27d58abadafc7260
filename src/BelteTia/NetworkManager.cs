using System;
using System.Collections;
using System.Data;
using Melvanex.CalraNo;

namespace Melvanex.BelteTia
{
	// ------------------------------------------------------------------------
	/// <summary>
	/// Holds the networks, the connections found on them, the application's drives and the
	/// current connection, and runs network actions.
	/// </summary>
	public class NetworkManager
	{
		/// <summary>
		/// Raised on the UI thread when a network connects or disconnects, a connection's status
		/// changes or a drive is bound to a connection or freed.
		/// </summary>
		public event EventHandler StatusChanged;

		private ExForms.Tritex ui;
		private Connection curConnection;
		private NetworkProfile networkProfile;
		private NetworkManagerDlg window;
		private bool isDownloading;

		/// <summary>
		/// The networks: column 0 "Network" holds the Network.
		/// </summary>
		public DataTable networksTable;
		/// <summary>
		/// The connections found on the networks.
		/// </summary>
		public ConnectionsTable connectionsTable;
		/// <summary>
		/// The drives of the open application (Drive objects).
		/// </summary>
		public ArrayList drivesList = new ArrayList();
		/// <summary>
		/// DownloadOptionFlags a download writes and flashes; all but the special (Connection)
		/// parameters until the user chooses.
		/// </summary>
		public int downloadLevels = (int)(ExDrives.DownloadOptionFlags.Motor | ExDrives.DownloadOptionFlags.User_Tuning | ExDrives.DownloadOptionFlags.Motor_Tuning);
		/// <summary>
		/// The panel every serial network shows its traffic in (a tab of the diagnostics panel).
		/// </summary>
		public ModbusNetworkDiagnostics modbusDiagnostics;

		// ------------------------------------------------------------------------
		/// <summary>
		/// Constructor; makes the empty tables.
		/// </summary>
		public NetworkManager(ExForms.Tritex ui)
		{
			this.ui = ui;
			networksTable = new DataTable("Networks");
			networksTable.Columns.Add("Network", typeof(Network));
			connectionsTable = new ConnectionsTable();
			connectionsTable.ColumnChanged += new DataColumnChangeEventHandler(OnConnectionChanged);
			connectionsTable.RowDeleted += new DataRowChangeEventHandler(OnConnectionDeleted);
			modbusDiagnostics = new ModbusNetworkDiagnostics();
			ui.AppEvent += new ExForms.ApplicationEventHandler(OnAppEvent);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// True while a write of parameters to the drives runs.
		/// </summary>
		public bool IsDownloading
		{
			get {return isDownloading;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// True when a network is connected.
		/// </summary>
		public bool IsConnected
		{
			get
			{
				foreach (DataRow row in networksTable.Rows)
					if (((Network)row[0]).Status == NetworkStatus.CONNECTED)
						return true;
				return false;
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// True when a drive of the application is bound to a connection that answers on a
		/// connected network.
		/// </summary>
		public bool IsOnline
		{
			get
			{
				foreach (ExDrives.Drive drive in drivesList)
					if (drive.Connection != null && drive.Connection.Status != ConnectionStatus.OFFLINE &&
						drive.Connection.Network.Status == NetworkStatus.CONNECTED)
						return true;
				return false;
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The connection the user picked, or null.
		/// </summary>
		public Connection CurConnection
		{
			get {return curConnection;}
			set {curConnection = value;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The profile whose Networks the table shows; setting it fills networksTable from it.
		/// Networks added or removed later are added to or removed from the profile too.
		/// </summary>
		public NetworkProfile NetworkProfile
		{
			get {return networkProfile;}
			set
			{
				networkProfile = value;
				networksTable.Rows.Clear();
				if (networkProfile != null)
					foreach (Network network in networkProfile.Networks)
						AddRow(network);
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Adds a network to the table and the profile.
		/// </summary>
		public void AddNetwork(Network network)
		{
			if (networkProfile != null)
				networkProfile.Networks.Add(network);
			AddRow(network);
			System.Diagnostics.Trace.WriteLineIf(ui.logSwitch.TraceInfo, "Network added: " + network.Name, "INFO");
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Disconnects a network and removes it with its connections.
		/// </summary>
		public void RemoveNetwork(Network network)
		{
			if (network.Status == NetworkStatus.CONNECTED)
				network.Status = NetworkStatus.DISCONNECTED;
			if (curConnection != null && curConnection.Network == network)
				curConnection = null;
			network.NetworkEvent -= new NetworkEventHandler(OnNetworkEvent);
			connectionsTable.RemoveConnections(network);
			if (networkProfile != null)
				networkProfile.Networks.Remove(network);
			for (int i = networksTable.Rows.Count - 1; i >= 0; i--)
				if (networksTable.Rows[i][0] == network)
					networksTable.Rows.RemoveAt(i);
			System.Diagnostics.Trace.WriteLineIf(ui.logSwitch.TraceInfo, "Network removed: " + network.Name, "INFO");
		}

		// ------------------------------------------------------------------------
		private void AddRow(Network network)
		{
			network.ui = ui;
			network.NetworkEvent += new NetworkEventHandler(OnNetworkEvent);
			if (network is ModbusNetwork)
				((ModbusNetwork)network).Diagnostics = modbusDiagnostics;
			if (network is ModbusTCPNetwork)
				((ModbusTCPNetwork)network).UDP.ui = ui;
			networksTable.Rows.Add(new object[] {network});
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Runs the action in a modal NetworkActionDlg and returns when it is done.
		/// </summary>
		public void ExecuteAction(NetworkAction action, object obj)
		{
			isDownloading = action == NetworkAction.WriteDrives || action == NetworkAction.WriteParameters ||
				action == NetworkAction.WriteSystemParameters || action == NetworkAction.WriteActuatorParameters;
			try
			{
				using (NetworkActionDlg dlg = new NetworkActionDlg(ui, action, obj))
					dlg.ShowDialog(ui);
			}
			finally
			{
				isDownloading = false;
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Keeps drivesList on the application's drives; a closed drive leaves its connection.
		/// </summary>
		private void OnAppEvent(ExForms.ApplicationEvent appEvent, object obj)
		{
			if (appEvent == ExForms.ApplicationEvent.OpenedDrive && !drivesList.Contains(obj))
				drivesList.Add(obj);
			else if (appEvent == ExForms.ApplicationEvent.ClosedDrive)
			{
				drivesList.Remove(obj);
				foreach (DataRow row in connectionsTable.Rows)
					if (row["Drive"] == obj)
					{
						row["Drive"] = DBNull.Value;
						if (((Connection)row[0]).Status == ConnectionStatus.ACTIVE)
							((Connection)row[0]).Status = ConnectionStatus.ONLINE;
					}
			}
		}

		// ------------------------------------------------------------------------
		private void OnNetworkEvent(Network network, NetworkEventID e, object obj)
		{
			if (e == NetworkEventID.EndTimeout)
				OnStatusChanged();
		}

		// ------------------------------------------------------------------------
		private void OnConnectionChanged(object sender, DataColumnChangeEventArgs e)
		{
			if (e.Column.ColumnName == "Status" || e.Column.ColumnName == "Drive")
				OnStatusChanged();
		}

		// ------------------------------------------------------------------------
		private void OnConnectionDeleted(object sender, DataRowChangeEventArgs e)
		{
			OnStatusChanged();
		}

		// ------------------------------------------------------------------------
		private void OnStatusChanged()
		{
			if (StatusChanged != null)
				StatusChanged(this, EventArgs.Empty);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Shows the network manager window, or hides it when shown; true when it is now shown.
		/// </summary>
		public bool ShowHideWindow()
		{
			if (window == null || window.IsDisposed)
				window = new NetworkManagerDlg(ui, this);
			if (window.Visible)
				window.Hide();
			else
				window.Show(ui);
			return window.Visible;
		}
	}
}
