namespace Melvanex.BelteTia
{
	// ------------------------------------------------------------------------
	/// <summary>
	/// What a device reports to a ping: whether it is ready, its name and its drive type.
	/// </summary>
	public class PingTransactionResult
	{
		private bool ready;
		private string name = "";
		private int driveType;

		// ------------------------------------------------------------------------
		/// <summary>
		/// True when the device is ready.
		/// </summary>
		public bool Ready
		{
			get {return ready;}
			set {ready = value;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Name the device reports.
		/// </summary>
		public string Name
		{
			get {return name;}
			set {name = value;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Drive type number the device reports.
		/// </summary>
		public int DriveType
		{
			get {return driveType;}
			set {driveType = value;}
		}
	}
}
