namespace Melvanex.BelteTia
{
	// ------------------------------------------------------------------------
	/// <summary>
	/// How a transaction ended; ToString() is shown to the user.
	/// </summary>
	public enum TransactionResult
	{
		Complete, Timeout
	}
}
