// ----------------------------------------------------------------------------
namespace Melvanex.ExDrives
{
	// ------------------------------------------------------------------------
	/// <summary>
	/// Firmware family of a drive; it selects the variable names and commands used to read,
	/// write and flash parameters.
	/// </summary>
	public enum FirmwareType
	{
		TYPE_V1, TYPE_I, TYPE_RV, TYPE_XR
	}
}
