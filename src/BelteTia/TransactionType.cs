namespace Melvanex.BelteTia
{
	// ------------------------------------------------------------------------
	/// <summary>
	/// Kind of a transaction: register read or write, its GID form, or a ping.
	/// </summary>
	public enum TransactionType
	{
		Read, ReadGID, Write, WriteGID, Ping
	}
}
