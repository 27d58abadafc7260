namespace Melvanex.BelteTia
{
	// ------------------------------------------------------------------------
	/// <summary>
	/// Errors counted by ModbusNetworkDiagnostics.
	/// </summary>
	public enum ModbusDiagErrorType
	{
		Framing, CRC, Resend, Parity, Overrun
	}
}
