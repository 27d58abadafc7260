namespace Melvanex.BelteTia
{
	// ------------------------------------------------------------------------
	/// <summary>
	/// Events a network raises: EndTimeout ends a connect or disconnect (obj is the resulting
	/// NetworkStatus), EndSingleTransaction ends a transaction (obj is the Transaction).
	/// </summary>
	public enum NetworkEventID
	{
		EndTimeout, EndSingleTransaction
	}
}
