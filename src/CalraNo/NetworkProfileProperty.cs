namespace Melvanex.CalraNo
{
    /// <summary>
    /// Backed by short; members run from 0 (FirstScanId) to 9 (WarnOnFraction).
    /// </summary>
    public enum NetworkProfileProperty : short
    {
        FirstScanId, LastScanId, FirstScanBaud, LastScanBaud, NumMisses, FractMisses, MaxRecentApplications, MaxRecentDrives, WarnOnMisses, WarnOnFraction
    }

    public delegate void NetworkProfilePropertyChangedHandler(NetworkProfile sender, NetworkProfileProperty id, object obj);
}
