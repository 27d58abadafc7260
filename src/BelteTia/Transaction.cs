namespace Melvanex.BelteTia
{
	// ------------------------------------------------------------------------
	/// <summary>
	/// One request on a network and its outcome; a network hands it back in the
	/// EndSingleTransaction event.
	/// </summary>
	public class Transaction
	{
		/// <summary>
		/// Kind of transaction.
		/// </summary>
		public TransactionType dtt;
		/// <summary>
		/// The variable read or written, or the ping result (PingTransactionResult,
		/// PingUDPTransactionResult).
		/// </summary>
		public object dobj;
		/// <summary>
		/// Connection the transaction went to; null for UDP discovery.
		/// </summary>
		public Connection dc;
		/// <summary>
		/// How the transaction ended.
		/// </summary>
		public TransactionResult result;
	}
}
