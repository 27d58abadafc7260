using System.Collections;

namespace Melvanex.BelteTia
{
	// ------------------------------------------------------------------------
	/// <summary>
	/// Replies to a UDP discovery ping: the IP addresses and, at the same index, the MAC ids
	/// (strings) of the devices that answered.
	/// </summary>
	public class PingUDPTransactionResult
	{
		/// <summary>
		/// Dotted IP addresses of the devices that answered.
		/// </summary>
		public ArrayList ipAddresses = new ArrayList();
		/// <summary>
		/// MAC ids, in the order of ipAddresses.
		/// </summary>
		public ArrayList macIDs = new ArrayList();
	}
}
