using System;
using System.Collections;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using Melvanex.ExVariables;

namespace Melvanex.BelteTia
{
	// ------------------------------------------------------------------------
	/// <summary>
	/// A network that connections live on. The network profile saves its settings (Name, scan
	/// range, and the subclasses' port or address); the run-time state is not saved.
	/// While connected a thread of its own sends the queued transactions one at a time and,
	/// between them, polls the monitored variables in turn. Replies are built into Modbus
	/// PDUs here; the subclasses frame them for their line (Transfer).
	/// </summary>
	[Serializable]
	[XmlInclude(typeof(ModbusNetwork))]
	[XmlInclude(typeof(ModbusTCPNetwork))]
	public class Network
	{
		/// <summary>
		/// Raised on the UI thread when a connect or disconnect ends (EndTimeout) and when a
		/// transaction ends (EndSingleTransaction).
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
		/// <summary>
		/// Milliseconds to wait for a reply, and how often a request is sent again.
		/// </summary>
		protected int replyTimeout = 300, retries = 2;

		private string name = "";
		private uint firstScanId = 1;
		private uint lastScanId = 1;
		private bool scanned;
		private NetworkStatus status = NetworkStatus.DISCONNECTED;

		private Thread thread;
		private volatile bool stop;
		private AutoResetEvent wake = new AutoResetEvent(false);
		private Queue requests = new Queue();
		private ArrayList monitors = new ArrayList();
		private int nextMonitor;
		private int transactions, misses, missesInRow;
		private bool fractionWarned;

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
		/// Replies missed (after all resends) since the network was made.
		/// </summary>
		[XmlIgnore]
		public int Misses
		{
			get {return misses;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Connected or not; setting it starts a connect or disconnect, which ends with
		/// NetworkEvent(EndTimeout, resulting status), also when nothing changes.
		/// </summary>
		[XmlIgnore]
		public NetworkStatus Status
		{
			get {return status;}
			set
			{
				if (value == NetworkStatus.CONNECTED && thread == null)
				{
					connectErrorMessage = "";
					stop = false;
					PrepareConnect();
					thread = new Thread(new ThreadStart(Run));
					thread.IsBackground = true;
					thread.Name = "Network " + name;
					thread.Start();
				}
				else if (value == NetworkStatus.DISCONNECTED && thread != null)
				{
					// The thread closes the line and reports; it is not waited for here, as
					// it may be waiting on the UI thread itself.
					stop = true;
					wake.Set();
				}
				else
					Deliver(NetworkEventID.EndTimeout, status, null, null);
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Queues one transaction on the connection: Ping (obj null), or a read or write of the
		/// Variable obj. Its end is raised as EndSingleTransaction with the Transaction (a
		/// PingTransactionResult in dobj for a ping). False when nothing was queued: the
		/// network is not connected or the variable has no Modbus register form.
		/// </summary>
		public virtual bool SingleTransaction(Connection c, TransactionType t, object obj)
		{
			Transaction tr = Build(c, t, obj);
			if (tr == null || thread == null || stop)
				return false;
			lock (requests)
				requests.Enqueue(tr);
			wake.Set();
			return true;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Starts polling the variable through the connection; false when it can't be polled.
		/// </summary>
		internal bool AddMonitor(Connection c, Variable v)
		{
			if (Build(c, TransactionType.Read, v) == null)
				return false;
			lock (monitors)
				monitors.Add(new DictionaryEntry(v, c));
			wake.Set();
			return true;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Stops one polling of the variable.
		/// </summary>
		internal void RemoveMonitor(Connection c, Variable v)
		{
			lock (monitors)
				monitors.Remove(new DictionaryEntry(v, c));
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Opens the line on the network's thread; false (with connectErrorMessage) on failure.
		/// </summary>
		protected virtual bool Open()
		{
			return true;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Work on the UI thread before the network's thread starts.
		/// </summary>
		protected virtual void PrepareConnect()
		{
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Closes the line.
		/// </summary>
		protected virtual void Close()
		{
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Sends the request PDU to the connection's device and returns the reply PDU, or
		/// null when no valid reply came in time.
		/// </summary>
		protected virtual byte[] Transfer(Connection c, byte[] pdu)
		{
			return null;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Called before each resend.
		/// </summary>
		protected virtual void OnResend()
		{
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Raises the event on the UI thread; apply, when given, runs there first.
		/// </summary>
		protected void Deliver(NetworkEventID e, object obj, Transaction apply, ushort[] reply)
		{
			MethodInvoker m = delegate
			{
				if (apply != null)
					Apply(apply, reply);
				if (e == NetworkEventID.EndTimeout || apply == null || !apply.polled)
					RaiseNetworkEvent(e, obj);
			};
			if (ui != null && ui.IsHandleCreated && !ui.IsDisposed)
			{
				try
				{
					ui.BeginInvoke(m);
				}
				catch (InvalidOperationException)
				{
				}
			}
			else
				m();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Raises NetworkEvent on the calling thread.
		/// </summary>
		protected void RaiseNetworkEvent(NetworkEventID e, object obj)
		{
			if (NetworkEvent != null)
				NetworkEvent(this, e, obj);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Traces a line to the diagnostics log.
		/// </summary>
		protected void Log(bool warning, string text)
		{
			if (ui != null)
				System.Diagnostics.Trace.WriteLineIf(warning ? ui.logSwitch.TraceWarning : ui.logSwitch.TraceInfo, text, warning ? "WARNING" : "INFO");
		}

		// ------------------------------------------------------------------------
		private void Run()
		{
			if (!Open())
			{
				Log(true, "Unable to connect network " + name + ": " + connectErrorMessage);
				thread = null;
				Deliver(NetworkEventID.EndTimeout, NetworkStatus.DISCONNECTED, null, null);
				return;
			}
			status = NetworkStatus.CONNECTED;
			Log(false, "Network " + name + " connected.");
			Deliver(NetworkEventID.EndTimeout, NetworkStatus.CONNECTED, null, null);
			while (!stop)
			{
				Transaction tr = null;
				lock (requests)
					if (requests.Count > 0)
						tr = (Transaction)requests.Dequeue();
				if (tr == null)
				{
					lock (monitors)
						if (monitors.Count > 0)
						{
							DictionaryEntry m = (DictionaryEntry)monitors[nextMonitor++ % monitors.Count];
							tr = Build((Connection)m.Value, TransactionType.Read, m.Key);
							tr.polled = true;
						}
				}
				if (tr == null)
				{
					wake.WaitOne(100, false);
					continue;
				}
				Execute(tr);
				if (tr.polled)
					wake.WaitOne(20, false);
			}
			lock (requests)
				requests.Clear();
			Close();
			status = NetworkStatus.DISCONNECTED;
			thread = null;
			Log(false, "Network " + name + " disconnected.");
			Deliver(NetworkEventID.EndTimeout, NetworkStatus.DISCONNECTED, null, null);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Sends the transaction with its resends, counts a miss when no reply came and
		/// hands the outcome to the UI thread.
		/// </summary>
		private void Execute(Transaction tr)
		{
			byte[] reply = null;
			for (int attempt = 0; attempt <= retries && reply == null && !stop; attempt++)
			{
				if (attempt > 0)
					OnResend();
				reply = Transfer(tr.dc, tr.pdu);
			}
			transactions++;
			ushort[] values = null;
			if (reply == null)
			{
				tr.result = TransactionResult.Timeout;
				CountMiss(tr);
			}
			else
			{
				missesInRow = 0;
				if ((reply[0] & 0x80) != 0 || reply[0] != tr.pdu[0])
					tr.result = TransactionResult.Exception;
				else
				{
					tr.result = TransactionResult.Complete;
					if (tr.dtt == TransactionType.Ping)
					{
						PingTransactionResult ping = new PingTransactionResult();
						if (reply.Length >= 5)
						{
							ping.DriveType = reply[2] << 8 | reply[3];
							ping.Ready = reply[4] == 0xFF;
							ping.Name = System.Text.Encoding.ASCII.GetString(reply, 5, reply.Length - 5);
						}
						tr.dobj = ping;
					}
					else if (tr.pdu[0] == 3)
					{
						values = new ushort[(reply.Length - 2) / 2];
						for (int i = 0; i < values.Length; i++)
							values[i] = (ushort)(reply[2 + 2 * i] << 8 | reply[3 + 2 * i]);
					}
				}
			}
			Deliver(NetworkEventID.EndSingleTransaction, tr, tr, values);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Counts a missed reply and warns as the network profile sets: after NumMisses in a
		/// row, and when more than FractMisses percent of the replies were missed.
		/// </summary>
		private void CountMiss(Transaction tr)
		{
			misses++;
			missesInRow++;
			CalraNo.NetworkProfile profile = ui != null && ui.networkManager != null ? ui.networkManager.NetworkProfile : null;
			uint numMisses = profile != null ? profile.NumMisses : 5;
			uint fractMisses = profile != null ? profile.FractMisses : 5;
			if ((profile == null || profile.WarnOnMisses) && missesInRow == numMisses)
				Log(true, "Network " + name + ": " + missesInRow + " replies in a row missed from id " + (tr.dc != null ? tr.dc.Id.ToString() : "?") + ".");
			bool over = misses * 100 > fractMisses * transactions;
			if ((profile == null || profile.WarnOnFraction) && over && !fractionWarned && transactions >= 10)
				Log(true, "Network " + name + ": " + misses + " of " + transactions + " replies missed.");
			fractionWarned = over;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The transaction with its request PDU, or null when it has no Modbus form.
		/// Registers hold 16-bit words; 32-bit values and floats (DOUBLE) take two, low word
		/// first; a BLOB moves BlobTrans bytes from BlobIndex.
		/// </summary>
		internal static Transaction Build(Connection c, TransactionType t, object obj)
		{
			if (c == null)
				return null;
			Transaction tr = new Transaction();
			tr.dc = c;
			tr.dtt = t;
			tr.dobj = obj;
			if (t == TransactionType.Ping)
			{
				tr.pdu = new byte[] {0x11};
				return tr;
			}
			Variable v = obj as Variable;
			int address;
			if (v == null || !int.TryParse(v.DriveId, out address) || address < 0 || address >= 65535)
				return null;
			int count = RegisterCount(v);
			if (count == 0)
				return null;
			if (t == TransactionType.Read || t == TransactionType.ReadGID)
			{
				tr.pdu = new byte[] {3, (byte)(address >> 8), (byte)address, 0, (byte)count};
				return tr;
			}
			ushort[] regs = Encode(v, count);
			if (regs == null)
				return null;
			tr.pdu = new byte[6 + 2 * count];
			tr.pdu[0] = 16;
			tr.pdu[1] = (byte)(address >> 8);
			tr.pdu[2] = (byte)address;
			tr.pdu[4] = (byte)count;
			tr.pdu[5] = (byte)(2 * count);
			for (int i = 0; i < count; i++)
			{
				tr.pdu[6 + 2 * i] = (byte)(regs[i] >> 8);
				tr.pdu[7 + 2 * i] = (byte)regs[i];
			}
			return tr;
		}

		// ------------------------------------------------------------------------
		private static int RegisterCount(Variable v)
		{
			switch (v.VarType)
			{
			case VarType.INT8: case VarType.UINT8: case VarType.INT16: case VarType.UINT16:
				return 1;
			case VarType.INT32: case VarType.UINT32: case VarType.DOUBLE:
				return 2;
			case VarType.BLOB:
				return v.BlobTrans > 0 && v.BlobTrans <= 240 ? (int)(v.BlobTrans + 1) / 2 : 0;
			}
			return 0;
		}

		// ------------------------------------------------------------------------
		private static ushort[] Encode(Variable v, int count)
		{
			ushort[] regs = new ushort[count];
			if (v.VarType == VarType.BLOB)
			{
				byte[] blob = v.GetBlob();
				if (blob == null)
					return null;
				for (int i = 0; i < 2 * count; i++)
					if (v.BlobIndex + i < blob.Length)
						regs[i / 2] |= (ushort)(blob[v.BlobIndex + i] << (i % 2 == 0 ? 8 : 0));
				return regs;
			}
			long x = v.VarType == VarType.DOUBLE ?
				BitConverter.ToInt32(BitConverter.GetBytes((float)v.GetDouble()), 0) :
				(long)Math.Round(v.GetDouble());
			regs[0] = (ushort)x;
			if (count > 1)
				regs[1] = (ushort)(x >> 16);
			return regs;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Sets a read reply into its variable (on the UI thread).
		/// </summary>
		private static void Apply(Transaction tr, ushort[] regs)
		{
			Variable v = tr.dobj as Variable;
			if (v == null || regs == null || regs.Length == 0 || tr.result != TransactionResult.Complete)
				return;
			uint u = regs[0] | (regs.Length > 1 ? (uint)regs[1] << 16 : 0);
			switch (v.VarType)
			{
			case VarType.BLOB:
				// The chunk goes into the blob at BlobIndex, the blob's size staying as it is.
				byte[] blob = v.GetBlob();
				if (blob == null)
					break;
				for (int i = 0; i < 2 * regs.Length && i < v.BlobTrans && v.BlobIndex + i < blob.Length; i++)
					blob[v.BlobIndex + i] = (byte)(regs[i / 2] >> (i % 2 == 0 ? 8 : 0));
				v.SetValue(BitConverter.ToString(blob).Replace("-", " "));
				break;
			case VarType.INT8:	v.SetValue((int)(sbyte)regs[0]); break;
			case VarType.UINT8:	v.SetValue((uint)(regs[0] & 0xFF)); break;
			case VarType.INT16:	v.SetValue((int)(short)regs[0]); break;
			case VarType.UINT16:	v.SetValue((uint)regs[0]); break;
			case VarType.INT32:	v.SetValue((int)u); break;
			case VarType.UINT32:	v.SetValue(u); break;
			case VarType.DOUBLE:	v.SetValue((double)BitConverter.ToSingle(BitConverter.GetBytes(u), 0)); break;
			}
		}
	}
}
