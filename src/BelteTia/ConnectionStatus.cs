namespace Melvanex.BelteTia
{
	// ------------------------------------------------------------------------
	/// <summary>
	/// State of a connection: OFFLINE (no answer), ONLINE (answers a ping), ACTIVE (bound to a
	/// drive of the application).
	/// </summary>
	public enum ConnectionStatus
	{
		OFFLINE, ONLINE, ACTIVE
	}
}
