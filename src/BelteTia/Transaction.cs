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
		/// <summary>
		/// The Modbus request PDU (function code and data).
		/// </summary>
		internal byte[] pdu;
		/// <summary>
		/// True for a read of a monitored variable; it raises no event.
		/// </summary>
		internal bool polled;
	}
}
