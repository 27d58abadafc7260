namespace Melvanex.BelteTia
{
	/// <summary>
	/// Handlers get the connection, the event id and the event's object.
	/// </summary>
	public delegate void ConnectionEventHandler(Connection dc, ConnectionEventID e, object obj);
}
