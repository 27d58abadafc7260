namespace Melvanex.BelteTia
{
	/// <summary>
	/// Handlers get the network, the event id and the event's object.
	/// </summary>
	public delegate void NetworkEventHandler(Network network, NetworkEventID e, object obj);
}
