using Melvanex.ExDrives;
using Melvanex.ExVariables;

namespace Melvanex.BelteTia
{
	// ------------------------------------------------------------------------
	/// <summary>
	/// One device address on a network (a Modbus id on a serial port, or an IP address), with
	/// what its ping reported and the drive of the application bound to it.
	/// </summary>
	public class Connection
	{
		/// <summary>
		/// Raised with ConnectionEventID.Status when Status changes.
		/// </summary>
		public event ConnectionEventHandler ConnectionEvent;

		private Network network;
		private byte id;
		private string ipAddress = "";
		private string name = "";
		private int driveType;
		private bool isTemporary;
		private ConnectionStatus status = ConnectionStatus.OFFLINE;
		private Drive drive;

		// ------------------------------------------------------------------------
		/// <summary>
		/// Network the connection is on.
		/// </summary>
		public Network Network
		{
			get {return network;}
			set {network = value;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Device id on the network (Modbus unit id).
		/// </summary>
		public byte Id
		{
			get {return id;}
			set {id = value;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// "COMn" for a serial connection, the dotted IP address for a TCP one.
		/// </summary>
		public string IPAddress
		{
			get {return ipAddress;}
			set {ipAddress = value;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Name the device reported to its ping.
		/// </summary>
		public string Name
		{
			get {return name;}
			set {name = value;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Drive type number the device reported to its ping.
		/// </summary>
		public int DriveType
		{
			get {return driveType;}
			set {driveType = value;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// True while the connection exists only for a scan and no device has answered on it.
		/// </summary>
		public bool IsTemporary
		{
			get {return isTemporary;}
			set {isTemporary = value;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Status; a change raises ConnectionEvent(Status) with the new status.
		/// </summary>
		public ConnectionStatus Status
		{
			get {return status;}
			set
			{
				if (status != value)
				{
					status = value;
					if (ConnectionEvent != null)
						ConnectionEvent(this, ConnectionEventID.Status, status);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Drive of the application bound to this connection, or null.
		/// </summary>
		public Drive Drive
		{
			get {return drive;}
			set {drive = value;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// True when the device's drive type suits the drive.
		/// </summary>
		public bool IsDriveCompatible(Drive drive)
		{
			return drive != null && drive.DriveTypeNumb == driveType;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Starts polling the variable with transactions of the given type (reads); true when
		/// it does. The network reads the monitored variables in turn while it is connected
		/// and sets each reply into its variable.
		/// </summary>
		public bool AddMonitor(TransactionType type, Variable v)
		{
			return network != null && type == TransactionType.Read && network.AddMonitor(this, v);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Stops polling the variable.
		/// </summary>
		public void RemoveMonitor(TransactionType type, Variable v)
		{
			if (network != null)
				network.RemoveMonitor(this, v);
		}
	}
}
