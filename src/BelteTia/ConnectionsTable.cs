using System;
using System.Data;

namespace Melvanex.BelteTia
{
	// ------------------------------------------------------------------------
	/// <summary>
	/// The known connections: column 0 "Connection" holds the Connection, "Status" its
	/// ConnectionStatus and "Drive" the drive bound to it.
	/// </summary>
	public class ConnectionsTable : DataTable
	{
		// ------------------------------------------------------------------------
		/// <summary>
		/// Constructor; makes the columns.
		/// </summary>
		public ConnectionsTable() : base("Connections")
		{
			Columns.Add("Connection", typeof(Connection));
			Columns.Add("Status", typeof(ConnectionStatus));
			Columns.Add("Drive", typeof(ExDrives.Drive));
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The connection for this network and id (port and baud, or IP and MAC for TCP); a new
		/// temporary one when none exists.
		/// </summary>
		public Connection GetScanConnection(Network net, byte id, string port, string baud)
		{
			// TODO [network] find or add the connection (IsTemporary = true)
			return null;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Drops the connections still temporary.
		/// </summary>
		public void RemoveTemporaryConnections()
		{
			// TODO [network] remove the rows whose Connection.IsTemporary is true
		}
	}
}
