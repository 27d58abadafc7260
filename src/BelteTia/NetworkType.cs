namespace Melvanex.BelteTia
{
	// ------------------------------------------------------------------------
	/// <summary>
	/// Kind of network.
	/// </summary>
	public enum NetworkType
	{
		// TODO [network] a member for serial Modbus (RTU) networks; only ModbusTCP is used yet
		ModbusTCP
	}
}
