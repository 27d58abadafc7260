using System;
using System.Collections;

namespace Melvanex.ExPageControls
{
	/// <summary>
	/// An ordered collection of page elements (a page's, a group box's or a tab control's); the
	/// order is the tab order. XmlSerializer saves it through the indexer and Add, each element
	/// under its own type (PageControl lists them with XmlInclude).
	/// </summary>
	[Serializable]
	public class PageControls : ICollection
	{
		private ArrayList items = new ArrayList();

		// ------------------------------------------------------------------------
		/// <summary>
		/// Creates an empty collection.
		/// </summary>
		public PageControls()
		{
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The element at a position.
		/// </summary>
		public PageControl this[int index]
		{
			get { return (PageControl)items[index]; }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Appends an element.
		/// </summary>
		public void Add(PageControl pc)
		{
			items.Add(pc);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Removes an element without disposing it.
		/// </summary>
		public void Remove(PageControl pc)
		{
			items.Remove(pc);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Empties the collection without disposing the elements (they are often added again).
		/// </summary>
		public void Clear()
		{
			items.Clear();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The number of elements.
		/// </summary>
		public int Count
		{
			get { return items.Count; }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Copies the elements into an array.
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
			get { return this; }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The collection is not synchronised.
		/// </summary>
		public bool IsSynchronized
		{
			get { return false; }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Enumerates the elements in order.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}
	}
}
