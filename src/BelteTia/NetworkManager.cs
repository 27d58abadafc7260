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
		private ExForms.Tritex ui;
		private Connection curConnection;
		private NetworkProfile networkProfile;
		private NetworkManagerDlg window;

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
		/// DownloadOptionFlags a download writes and flashes.
		/// </summary>
		public int downloadLevels;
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
			modbusDiagnostics = new ModbusNetworkDiagnostics();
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
			using (NetworkActionDlg dlg = new NetworkActionDlg(ui, action, obj))
				dlg.ShowDialog(ui);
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
