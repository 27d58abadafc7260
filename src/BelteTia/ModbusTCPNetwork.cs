using System;
using System.Collections;
using System.Xml.Serialization;

namespace Melvanex.BelteTia
{
	// ------------------------------------------------------------------------
	/// <summary>
	/// Modbus TCP; its UDP network finds the devices, whose addresses a scan then pings.
	/// </summary>
	[Serializable]
	public class ModbusTCPNetwork : Network
	{
		private ArrayList ip = new ArrayList();
		private ArrayList mac = new ArrayList();
		private UDPNetwork udp;

		// ------------------------------------------------------------------------
		/// <summary>
		/// Constructor.
		/// </summary>
		public ModbusTCPNetwork()
		{
			networkType = NetworkType.ModbusTCP;
			udp = new UDPNetwork(this);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Dotted IP addresses (strings) found by the last discovery.
		/// </summary>
		[XmlIgnore]
		public ArrayList IP
		{
			get {return ip;}
			set {ip = value;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// MAC ids (strings), in the order of IP.
		/// </summary>
		[XmlIgnore]
		public ArrayList MAC
		{
			get {return mac;}
			set {mac = value;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The UDP network for discovery and the configuration blob.
		/// </summary>
		[XmlIgnore]
		public UDPNetwork UDP
		{
			get {return udp;}
		}
	}
}
