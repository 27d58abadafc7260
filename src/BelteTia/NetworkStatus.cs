namespace Melvanex.BelteTia
{
	// ------------------------------------------------------------------------
	/// <summary>
	/// State of a network; setting Network.Status starts a connect or disconnect.
	/// </summary>
	public enum NetworkStatus
	{
		DISCONNECTED, CONNECTED
	}
}
