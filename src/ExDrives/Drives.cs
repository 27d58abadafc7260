using System;
using System.Collections;

// ----------------------------------------------------------------------------
namespace Melvanex.ExDrives
{
	// ------------------------------------------------------------------------
	/// <summary>
	/// The drives of an application, in order.
	/// </summary>
	public class Drives : ICollection
	{
		private ArrayList items = new ArrayList();

		// --------------------------------------------------------------------
		/// <summary>
		/// The drive at index.
		/// </summary>
		public Drive this[int index]
		{
			get {return (Drive)items[index];}
		}

		// --------------------------------------------------------------------
		/// <summary>
		/// Adds a drive; a null drive (no drive file chosen) is not added.
		/// </summary>
		public void Add(Drive drive)
		{
			if (drive != null)
				items.Add(drive);
		}

		// --------------------------------------------------------------------
		/// <summary>
		/// Removes a drive.
		/// </summary>
		public void Remove(Drive drive)
		{
			items.Remove(drive);
		}

		// --------------------------------------------------------------------
		/// <summary>
		/// Removes every drive.
		/// </summary>
		public void Clear()
		{
			items.Clear();
		}

		// --------------------------------------------------------------------
		/// <summary>
		/// Number of drives.
		/// </summary>
		public int Count
		{
			get {return items.Count;}
		}

		// --------------------------------------------------------------------
		public void CopyTo(Array a, int index)
		{
			items.CopyTo(a, index);
		}

		// --------------------------------------------------------------------
		public object SyncRoot
		{
			get {return this;}
		}

		// --------------------------------------------------------------------
		public bool IsSynchronized
		{
			get {return false;}
		}

		// --------------------------------------------------------------------
		public IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}
	}
}
