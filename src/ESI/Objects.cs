using System;
using System.Collections;

namespace Melvanex.ESI
{
	/// <summary>
	/// The objects of a dictionary (the Objects element).
	/// </summary>
	[Serializable]
	public class Objects : ICollection
	{
		/// <summary>
		/// The objects, in order.
		/// </summary>
		protected ArrayList items = new ArrayList();

		// ------------------------------------------------------------------------
		/// <summary>
		/// An empty collection (also used by XmlSerializer).
		/// </summary>
		public Objects()
		{
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The object at a position.
		/// </summary>
		public Object this[int index]
		{
			get {return (Object)items[index];}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Appends an object.
		/// </summary>
		public void Add(Object obj)
		{
			items.Add(obj);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Removes an object; nothing happens if it is not held.
		/// </summary>
		public void Remove(Object obj)
		{
			items.Remove(obj);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The number of objects.
		/// </summary>
		public int Count
		{
			get {return items.Count;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Copies the objects into an array.
		/// </summary>
		public void CopyTo(Array a, int index)
		{
			items.CopyTo(a, index);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The object to lock on.
		/// </summary>
		public object SyncRoot
		{
			get {return this;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Always false.
		/// </summary>
		public bool IsSynchronized
		{
			get {return false;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Enumerates the objects.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}
	}
}
