using System;

namespace Melvanex.BelteTia
{
	// ------------------------------------------------------------------------
	/// <summary>
	/// Modbus RTU on a serial port.
	/// </summary>
	[Serializable]
	public class ModbusNetwork : Network
	{
		private string port = "";
		private uint baud = 19200;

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
	}
}
