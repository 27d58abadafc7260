using System;
using System.Xml.Serialization;

namespace Melvanex.BelteTia
{
	// ------------------------------------------------------------------------
	/// <summary>
	/// A network that connections live on. The network profile saves its settings (Name, scan
	/// range, and the subclasses' port or address); the run-time state is not saved.
	/// </summary>
	[Serializable]
	[XmlInclude(typeof(ModbusNetwork))]
	[XmlInclude(typeof(ModbusTCPNetwork))]
	public class Network
	{
		/// <summary>
		/// Raised when a connect or disconnect ends (EndTimeout) and when a transaction ends
		/// (EndSingleTransaction).
		/// </summary>
		public event NetworkEventHandler NetworkEvent;

		/// <summary>
		/// The main window; not saved.
		/// </summary>
		internal ExForms.Tritex ui;
		/// <summary>
		/// Why the last connect failed; shown to the user.
		/// </summary>
		internal string connectErrorMessage = "";
		/// <summary>
		/// Kind of network; subclasses set it.
		/// </summary>
		protected NetworkType networkType;

		private string name = "";
		private uint firstScanId = 1;
		private uint lastScanId = 1;
		private bool scanned;
		private NetworkStatus status = NetworkStatus.DISCONNECTED;

		// ------------------------------------------------------------------------
		/// <summary>
		/// Name shown to the user.
		/// </summary>
		public string Name
		{
			get {return name;}
			set {name = value;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// First device id a scan pings.
		/// </summary>
		public uint FirstScanId
		{
			get {return firstScanId;}
			set {firstScanId = value;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Last device id a scan pings (included).
		/// </summary>
		public uint LastScanId
		{
			get {return lastScanId;}
			set {lastScanId = value;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Set when a device answered a ping during the current scan.
		/// </summary>
		[XmlIgnore]
		public bool Scanned
		{
			get {return scanned;}
			set {scanned = value;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Kind of network.
		/// </summary>
		[XmlIgnore]
		public NetworkType NetworkType
		{
			get {return networkType;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Connected or not; setting it starts a connect or disconnect, which ends with
		/// NetworkEvent(EndTimeout, resulting status).
		/// </summary>
		[XmlIgnore]
		public NetworkStatus Status
		{
			get {return status;}
			set
			{
				// TODO [network] connect or disconnect, then raise EndTimeout with the result
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Runs one transaction on the connection; its end is raised as EndSingleTransaction.
		/// </summary>
		public virtual void SingleTransaction(Connection c, TransactionType t, object obj)
		{
			// TODO [network] send the request and raise EndSingleTransaction with the Transaction
		}
	}
}
