namespace Melvanex.BelteTia
{
	// ------------------------------------------------------------------------
	/// <summary>
	/// UDP helper of a ModbusTCPNetwork: discovery by broadcast ping, and reads and writes of
	/// the TCP configuration blob at one address.
	/// </summary>
	public class UDPNetwork : Network
	{
		private NetworkType ntType;
		private System.Net.IPAddress ip;
		private ModbusTCPNetwork tcp;

		// ------------------------------------------------------------------------
		/// <summary>
		/// Constructor; tcp is the network this one serves.
		/// </summary>
		public UDPNetwork(ModbusTCPNetwork tcp)
		{
			this.tcp = tcp;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Kind of network the discovery is for.
		/// </summary>
		public NetworkType NTType
		{
			get {return ntType;}
			set {ntType = value;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Target address: broadcast for discovery, one device for its blob.
		/// </summary>
		public System.Net.IPAddress IP
		{
			get {return ip;}
			set {ip = value;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The ModbusTCPNetwork this one serves.
		/// </summary>
		public ModbusTCPNetwork TCP
		{
			get {return tcp;}
		}
	}
}
