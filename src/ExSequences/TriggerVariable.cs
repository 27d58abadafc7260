using System;
using System.Collections;
using System.Xml.Serialization;

using Melvanex.ExPageControls;

namespace Melvanex.ExSequences
{
	// ------------------------------------------------------------------------
	/// <summary>
	/// The trigger patterns of one page control.
	/// </summary>
	[Serializable]
	public class TriggerVariable
	{
		private ArrayList items = new ArrayList();

		// ------------------------------------------------------------------------
		/// <summary>
		/// Constructor.
		/// </summary>
		public TriggerVariable()
		{
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The TriggerPattern items.
		/// </summary>
		[XmlArrayItem(typeof(TriggerPattern))]
		public ArrayList Items
		{
			get { return items; }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Binds the patterns and their actions to the page control; it may be called again.
		/// </summary>
		public void OnLoad(PageControl pageControl)
		{
			// TODO [triggers]
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Opens the trigger pattern editor on these patterns.
		/// </summary>
		public void OnEditor()
		{
			// TODO [triggers]
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Releases the patterns' bindings.
		/// </summary>
		public void Dispose()
		{
			// TODO [triggers]
		}
	}
}
