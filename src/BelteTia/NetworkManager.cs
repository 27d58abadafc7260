using System;
using System.Collections;
using System.Data;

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
		/// Runs the action in a modal NetworkActionDlg and returns when it is done.
		/// </summary>
		public void ExecuteAction(NetworkAction action, object obj)
		{
			// TODO [network] show new NetworkActionDlg(ui, action, obj) modally
		}
	}
}
