using System;
using System.Collections;
using System.IO;
using System.Net.Sockets;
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
		private int port = 502;
		private Hashtable clients = new Hashtable();
		private ushort transactionId;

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
		/// TCP port of the devices' Modbus server; their UDP discovery answers on the same
		/// number.
		/// </summary>
		public int Port
		{
			get {return port;}
			set {port = value;}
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

		// ------------------------------------------------------------------------
		/// <summary>
		/// Sends the PDU in an MBAP frame to the connection's IP address (a socket a device,
		/// opened on first use) and returns the reply PDU.
		/// </summary>
		protected override byte[] Transfer(Connection c, byte[] pdu)
		{
			TcpClient client = (TcpClient)clients[c.IPAddress];
			try
			{
				if (client == null)
				{
					client = new TcpClient();
					IAsyncResult ar = client.BeginConnect(c.IPAddress, port, null, null);
					if (!ar.AsyncWaitHandle.WaitOne(1000, false) || !client.Connected)
					{
						client.Close();
						return null;
					}
					client.EndConnect(ar);
					client.ReceiveTimeout = replyTimeout;
					clients[c.IPAddress] = client;
				}
				NetworkStream s = client.GetStream();
				transactionId++;
				byte[] frame = new byte[7 + pdu.Length];
				frame[0] = (byte)(transactionId >> 8);
				frame[1] = (byte)transactionId;
				frame[4] = (byte)((pdu.Length + 1) >> 8);
				frame[5] = (byte)(pdu.Length + 1);
				frame[6] = c.Id;
				pdu.CopyTo(frame, 7);
				s.Write(frame, 0, frame.Length);
				byte[] head = Read(s, 7);
				if (head[0] != frame[0] || head[1] != frame[1] || head[6] != c.Id)
					throw new IOException("reply out of step");
				return Read(s, (head[4] << 8 | head[5]) - 1);
			}
			catch (Exception ex)
			{
				if (!(ex is IOException || ex is SocketException || ex is ObjectDisposedException))
					throw;
				// The socket is dropped; the next transaction opens a new one.
				clients.Remove(c.IPAddress);
				client.Close();
				return null;
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Closes the devices' sockets.
		/// </summary>
		protected override void Close()
		{
			foreach (TcpClient client in clients.Values)
				client.Close();
			clients.Clear();
		}

		// ------------------------------------------------------------------------
		private static byte[] Read(NetworkStream s, int n)
		{
			if (n < 1 || n > 260)
				throw new IOException("bad length");
			byte[] buf = new byte[n];
			for (int got = 0; got < n; )
			{
				int k = s.Read(buf, got, n - got);
				if (k <= 0)
					throw new IOException("closed");
				got += k;
			}
			return buf;
		}
	}
}
