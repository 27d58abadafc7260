using System;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Xml.Serialization;

namespace Melvanex.BelteTia
{
	// ------------------------------------------------------------------------
	/// <summary>
	/// Modbus RTU on a serial port: a request is the device id, the PDU and a CRC-16; the reply
	/// must come within the timeout from the same id with a good CRC, or the request is sent
	/// again. All traffic and errors go to the diagnostics panel.
	/// </summary>
	[Serializable]
	public class ModbusNetwork : Network
	{
		private string port = "";
		private uint baud = 19200;
		private SerialPort serialPort;
		private ModbusNetworkDiagnostics diagnostics;

		// ------------------------------------------------------------------------
		/// <summary>
		/// Constructor.
		/// </summary>
		public ModbusNetwork()
		{
			networkType = NetworkType.ModbusRTU;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Serial port name ("COM1", "/dev/ttyS0").
		/// </summary>
		public string Port
		{
			get {return port;}
			set {port = value;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Baud rate.
		/// </summary>
		public uint Baud
		{
			get {return baud;}
			set {baud = value;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The diagnostics panel the traffic is shown in; null shows none.
		/// </summary>
		[XmlIgnore]
		public ModbusNetworkDiagnostics Diagnostics
		{
			get {return diagnostics;}
			set {diagnostics = value;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The panel's feeds wait on the UI thread, so its handle is made there first.
		/// </summary>
		protected override void PrepareConnect()
		{
			if (diagnostics != null && !diagnostics.IsDisposed)
			{
				IntPtr h = diagnostics.Handle;
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Opens the serial port (8 data bits, no parity, one stop bit).
		/// </summary>
		protected override bool Open()
		{
			try
			{
				serialPort = new SerialPort(port, (int)baud, Parity.None, 8, StopBits.One);
				serialPort.ReadTimeout = replyTimeout;
				serialPort.ErrorReceived += new SerialErrorReceivedEventHandler(OnErrorReceived);
				serialPort.Open();
				return true;
			}
			catch (Exception ex)
			{
				if (!(ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException || ex is InvalidOperationException))
					throw;
				connectErrorMessage = "Serial port " + port + ": " + ex.Message;
				serialPort = null;
				return false;
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Closes the serial port.
		/// </summary>
		protected override void Close()
		{
			if (serialPort != null)
				serialPort.Close();
			serialPort = null;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Sends the frame and reads the reply until it is complete, the line has been silent
		/// for a few characters' time after it began, or the timeout passed.
		/// </summary>
		protected override byte[] Transfer(Connection c, byte[] pdu)
		{
			byte[] frame = new byte[pdu.Length + 3];
			frame[0] = c.Id;
			pdu.CopyTo(frame, 1);
			ushort crc = Crc(frame, frame.Length - 2);
			frame[frame.Length - 2] = (byte)crc;
			frame[frame.Length - 1] = (byte)(crc >> 8);
			byte[] buf = new byte[260];
			int n = 0;
			try
			{
				serialPort.DiscardInBuffer();
				serialPort.Write(frame, 0, frame.Length);
				Feed(frame, frame.Length, ModbusDiagByteType.Tx);
				int gap = Math.Max(5, (int)(40000 / baud));
				DateTime end = DateTime.Now.AddMilliseconds(replyTimeout);
				while (DateTime.Now < end && n < buf.Length)
				{
					if (serialPort.BytesToRead > 0)
					{
						n += serialPort.Read(buf, n, Math.Min(serialPort.BytesToRead, buf.Length - n));
						if (n >= 5 && n >= Expected(buf, n))
							break;
						end = DateTime.Now.AddMilliseconds(Math.Min(replyTimeout, gap * 4));
					}
					else
						Thread.Sleep(gap);
				}
			}
			catch (Exception ex)
			{
				if (!(ex is IOException || ex is TimeoutException || ex is InvalidOperationException))
					throw;
				return null;
			}
			if (n == 0)
				return null;
			crc = Crc(buf, n - 2);
			if (n < 5 || buf[n - 2] != (byte)crc || buf[n - 1] != (byte)(crc >> 8))
			{
				Feed(buf, n, ModbusDiagByteType.RxInvalid);
				if (n >= 5)
					FeedError(ModbusDiagErrorType.CRC);
				return null;
			}
			if (buf[0] != c.Id)
			{
				Feed(buf, n, ModbusDiagByteType.RxInvalid);
				return null;
			}
			Feed(buf, n, (buf[1] & 0x80) != 0 ? ModbusDiagByteType.Er : ModbusDiagByteType.Rx);
			byte[] reply = new byte[n - 3];
			Array.Copy(buf, 1, reply, 0, reply.Length);
			return reply;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Counts the resend in the diagnostics.
		/// </summary>
		protected override void OnResend()
		{
			FeedError(ModbusDiagErrorType.Resend);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Length of the reply frame that begins in buf, as far as it is known yet.
		/// </summary>
		private static int Expected(byte[] buf, int n)
		{
			if ((buf[1] & 0x80) != 0)
				return 5;
			if (buf[1] == 6 || buf[1] == 16)
				return 8;
			return buf[2] + 5;
		}

		// ------------------------------------------------------------------------
		private void OnErrorReceived(object sender, SerialErrorReceivedEventArgs e)
		{
			if (e.EventType == SerialError.Frame)
				FeedError(ModbusDiagErrorType.Framing);
			else if (e.EventType == SerialError.RXParity)
				FeedError(ModbusDiagErrorType.Parity);
			else if (e.EventType == SerialError.Overrun || e.EventType == SerialError.RXOver)
				FeedError(ModbusDiagErrorType.Overrun);
		}

		// ------------------------------------------------------------------------
		private void Feed(byte[] frame, int n, ModbusDiagByteType t)
		{
			try
			{
				if (diagnostics != null && diagnostics.IsHandleCreated && !diagnostics.IsDisposed)
					diagnostics.InvokeAddFrame(ref frame, (uint)n, t);
			}
			catch (InvalidOperationException)
			{
				// the panel went away while the program closes
			}
		}

		// ------------------------------------------------------------------------
		private void FeedError(ModbusDiagErrorType e)
		{
			try
			{
				if (diagnostics != null && diagnostics.IsHandleCreated && !diagnostics.IsDisposed)
					diagnostics.InvokeAddError(e);
			}
			catch (InvalidOperationException)
			{
				// the panel went away while the program closes
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Modbus CRC-16 (polynomial 0xA001, start 0xFFFF) of the first n bytes.
		/// </summary>
		internal static ushort Crc(byte[] b, int n)
		{
			ushort crc = 0xFFFF;
			for (int i = 0; i < n; i++)
			{
				crc ^= b[i];
				for (int j = 0; j < 8; j++)
					crc = (ushort)((crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1);
			}
			return crc;
		}
	}
}
