using System;

// ----------------------------------------------------------------------------
namespace Melvanex.ExDrives
{
	// ------------------------------------------------------------------------
	/// <summary>
	/// Parameter groups chosen for a download (bits of NetworkManager.downloadLevels).
	/// </summary>
	[Flags]
	public enum DownloadOptionFlags
	{
		Motor = 1, User_Tuning = 2, Motor_Tuning = 4, Connection = 8
	}
}
