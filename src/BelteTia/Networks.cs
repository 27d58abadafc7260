using System;
using System.Collections;

namespace Melvanex.BelteTia
{
	// ------------------------------------------------------------------------
	/// <summary>
	/// The saved networks of the network profile.
	/// </summary>
	[Serializable]
	public class Networks : ICollection
	{
		private ArrayList items = new ArrayList();

		// ------------------------------------------------------------------------
		/// <summary>
		/// Network at index.
		/// </summary>
		public Network this[int index]
		{
			get {return (Network)items[index];}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Adds a network.
		/// </summary>
		public void Add(Network network)
		{
			items.Add(network);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Removes a network.
		/// </summary>
		public void Remove(Network network)
		{
			items.Remove(network);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Number of networks.
		/// </summary>
		public int Count
		{
			get {return items.Count;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Copies the networks into an array.
		/// </summary>
		public void CopyTo(Array a, int index)
		{
			items.CopyTo(a, index);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// ICollection: this object.
		/// </summary>
		public object SyncRoot
		{
			get {return this;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// ICollection: not synchronized.
		/// </summary>
		public bool IsSynchronized
		{
			get {return false;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Enumerates the networks.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}
	}
}
