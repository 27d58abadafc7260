using System;
using System.Net;
using System.Net.Sockets;
using Melvanex.ExVariables;

namespace Melvanex.BelteTia
{
	// ------------------------------------------------------------------------
	/// <summary>
	/// UDP helper of a ModbusTCPNetwork: discovery by broadcast ping, and reads and writes of
	/// the TCP configuration blob at one address. Requests go to the UDP port numbered like the
	/// TCP network's Port: 0x01 asks for discovery (a device answers 0x81 and its MAC id as
	/// text), 0x02 reads the blob (0x82 and the blob), 0x03 and the blob writes it (0x83).
	/// A transaction runs on the caller's thread and raises EndSingleTransaction before it
	/// returns. The broadcast goes to the App.config setting UDPBroadcastAddress.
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

		// ------------------------------------------------------------------------
		/// <summary>
		/// Where a broadcast goes: the App.config setting UDPBroadcastAddress, loopback when
		/// it is missing.
		/// </summary>
		internal static IPAddress BroadcastTarget
		{
			get
			{
				string s = System.Configuration.ConfigurationSettings.AppSettings["UDPBroadcastAddress"];
				IPAddress a;
				return s != null && IPAddress.TryParse(s, out a) ? a : IPAddress.Loopback;
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Ping (discovery; collects the replies for half a second) or a read or write of the
		/// blob Variable obj. c is not used.
		/// </summary>
		public override bool SingleTransaction(Connection c, TransactionType t, object obj)
		{
			Transaction tr = new Transaction();
			tr.dtt = t;
			tr.dobj = obj;
			tr.result = TransactionResult.Timeout;
			Variable v = obj as Variable;
			byte[] request;
			if (t == TransactionType.Ping)
				request = new byte[] {1};
			else if (v == null)
				return false;
			else if (t == TransactionType.Read || t == TransactionType.ReadGID)
				request = new byte[] {2};
			else
			{
				byte[] blob = v.GetBlob();
				if (blob == null)
					return false;
				request = new byte[1 + blob.Length];
				request[0] = 3;
				blob.CopyTo(request, 1);
			}
			IPAddress target = ip == null || ip.Equals(IPAddress.Broadcast) ? BroadcastTarget : ip;
			PingUDPTransactionResult found = new PingUDPTransactionResult();
			UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Any, 0));
			try
			{
				udp.EnableBroadcast = true;
				udp.Send(request, request.Length, new IPEndPoint(target, tcp.Port));
				DateTime end = DateTime.Now.AddMilliseconds(t == TransactionType.Ping ? 500 : replyTimeout * (retries + 1));
				while (DateTime.Now < end)
				{
					udp.Client.ReceiveTimeout = Math.Max(1, (int)(end - DateTime.Now).TotalMilliseconds);
					IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
					byte[] reply;
					try
					{
						reply = udp.Receive(ref from);
					}
					catch (SocketException)
					{
						break;
					}
					if (reply.Length == 0 || reply[0] != (request[0] | 0x80))
						continue;
					tr.result = TransactionResult.Complete;
					if (t != TransactionType.Ping)
					{
						if (request[0] == 2)
							v.SetValue(BitConverter.ToString(reply, 1, reply.Length - 1).Replace("-", " "));
						break;
					}
					found.ipAddresses.Add(from.Address.ToString());
					found.macIDs.Add(System.Text.Encoding.ASCII.GetString(reply, 1, reply.Length - 1));
				}
			}
			finally
			{
				udp.Close();
			}
			if (t == TransactionType.Ping)
			{
				tr.dobj = found;
				Log(false, "UDP discovery to " + target + ": " + found.ipAddresses.Count + " device(s).");
			}
			RaiseNetworkEvent(NetworkEventID.EndSingleTransaction, tr);
			return true;
		}
	}
}
