namespace Melvanex.BelteTia
{
	// ------------------------------------------------------------------------
	/// <summary>
	/// Events a connection raises: Status when its status changes (obj is the new status).
	/// </summary>
	public enum ConnectionEventID
	{
		Status
	}
}
