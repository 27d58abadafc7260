namespace Melvanex.BelteTia
{
	// ------------------------------------------------------------------------
	/// <summary>
	/// How a transaction ended: Complete, Timeout (no valid reply), or Exception (the device
	/// answered with a Modbus exception). ToString() is shown to the user.
	/// </summary>
	public enum TransactionResult
	{
		Complete, Timeout, Exception
	}
}
