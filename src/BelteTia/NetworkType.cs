namespace Melvanex.BelteTia
{
	// ------------------------------------------------------------------------
	/// <summary>
	/// Kind of network: Modbus TCP (with UDP discovery) or Modbus RTU on a serial port.
	/// </summary>
	public enum NetworkType
	{
		ModbusTCP, ModbusRTU
	}
}
