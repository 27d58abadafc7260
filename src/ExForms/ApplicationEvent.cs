// ----------------------------------------------------------------------------
namespace Melvanex.ExForms
{
	// ------------------------------------------------------------------------
	/// <summary>
	/// What Tritex.AppEvent reports; obj is the Drive or the PagePage concerned.
	/// </summary>
	public enum ApplicationEvent
	{
		OpenedDrive, ClosedDrive, OpenedPage, ClosedPage
	}
}
