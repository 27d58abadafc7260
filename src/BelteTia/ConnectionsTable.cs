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
			ColumnChanged += new DataColumnChangeEventHandler(OnColumnChanged);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The connection for this network and id (port and baud, or IP and MAC for TCP); a new
		/// temporary one when none exists.
		/// </summary>
		public Connection GetScanConnection(Network net, byte id, string port, string baud)
		{
			foreach (DataRow row in Rows)
			{
				Connection c = (Connection)row[0];
				if (c.Network == net && c.Id == id && c.IPAddress == port)
					return c;
			}
			Connection connection = new Connection();
			connection.Network = net;
			connection.Id = id;
			connection.IPAddress = port;
			connection.IsTemporary = true;
			connection.ConnectionEvent += new ConnectionEventHandler(OnConnectionEvent);
			Rows.Add(new object[] {connection, connection.Status, DBNull.Value});
			return connection;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Drops the connections still temporary.
		/// </summary>
		public void RemoveTemporaryConnections()
		{
			for (int i = Rows.Count - 1; i >= 0; i--)
			{
				Connection c = (Connection)Rows[i][0];
				if (c.IsTemporary)
				{
					c.ConnectionEvent -= new ConnectionEventHandler(OnConnectionEvent);
					Rows.RemoveAt(i);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Drops the connections of a network.
		/// </summary>
		public void RemoveConnections(Network net)
		{
			for (int i = Rows.Count - 1; i >= 0; i--)
			{
				Connection c = (Connection)Rows[i][0];
				if (c.Network == net)
				{
					c.ConnectionEvent -= new ConnectionEventHandler(OnConnectionEvent);
					Rows.RemoveAt(i);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Keeps the Status column on the connection's status.
		/// </summary>
		private void OnConnectionEvent(Connection dc, ConnectionEventID e, object obj)
		{
			foreach (DataRow row in Rows)
				if (row[0] == dc && (ConnectionStatus)row["Status"] != dc.Status)
					row["Status"] = dc.Status;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// A drive written into the Drive column is bound to the row's connection both ways.
		/// </summary>
		private void OnColumnChanged(object sender, DataColumnChangeEventArgs e)
		{
			if (e.Column.ColumnName != "Drive")
				return;
			Connection c = (Connection)e.Row[0];
			ExDrives.Drive drive = e.ProposedValue as ExDrives.Drive;
			if (c.Drive != null && c.Drive != drive)
				c.Drive.Connection = null;
			c.Drive = drive;
			if (drive != null)
				drive.Connection = c;
		}
	}
}
