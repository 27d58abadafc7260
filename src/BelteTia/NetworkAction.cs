/*
 * Names the actions that NetworkManager.ExecuteAction hands, together with an object argument, to
 * a modal NetworkActionDlg.
 */
namespace Melvanex.BelteTia
{
	// ------------------------------------------------------------------------
	/// <summary>
	/// Actions and steps that NetworkActionDlg runs on its action stack.
	/// </summary>
	public enum NetworkAction
	{
		ConnectNetworks, ConnectNetwork, DisconnectNetworks, DisconnectNetwork,
		ScanDrives, ScanNetworks, ScanNetwork, ScanConnections, ScanConnection,
		/// <summary>
		/// WriteDrives, WriteParameters, WriteSystemParameters and WriteActuatorParameters are the
		/// four actions for which NetworkManager.IsDownloading reads true while the dialog runs.
		/// </summary>
		ReadDrives, ReadDrive, WriteDrives, WriteParameters, WriteSystemParameters,
		WriteActuatorParameters, ReadVariable, WriteVariable, ScanCheck, ScanUDP,
		ReadParameters, ReadSystemParameters, ScanDrive, ValidateCommand,
		FlashUserParameters, FlashParameters1, FlashParameters2, EnableProtectedWrite,
		DisableProtectedWrite, FlashSystemParameters, ScanDriveNetworks, ConnectDrives,
		CheckCurrent, ParseUDP, ActivateDrive, WroteBlob
	}
}
