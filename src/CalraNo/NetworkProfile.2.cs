namespace Melvanex.CalraNo
{
    /// <summary>
    /// Backed by short; members run from 0 (FirstScanId) to 7 (MaxRecentDrives).
    /// </summary>
    public enum NetworkProfileProperty : short
    {
        FirstScanId, LastScanId, FirstScanBaud, LastScanBaud, NumMisses, FractMisses, MaxRecentApplications, MaxRecentDrives
    }

    public delegate void NetworkProfilePropertyChangedHandler(NetworkProfile sender, NetworkProfileProperty id, object obj);
}
