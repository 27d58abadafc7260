namespace Melvanex.BelteTia
{
	// ------------------------------------------------------------------------
	/// <summary>
	/// Kind of bytes fed to ModbusNetworkDiagnostics: sent, received, exception reply, invalid
	/// frame, ignored stray byte.
	/// </summary>
	public enum ModbusDiagByteType
	{
		Tx, Rx, Er, RxInvalid, Ignore
	}
}
