// ----------------------------------------------------------------------------
namespace Melvanex.ExForms
{
	/// <summary>
	/// Handler of Tritex.AppEvent; obj is a Drive for the drive events and a PagePage for the
	/// page events.
	/// </summary>
	public delegate void ApplicationEventHandler(ApplicationEvent appEvent, object obj);
}
