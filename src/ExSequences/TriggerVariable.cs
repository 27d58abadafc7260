using System;
using System.Collections;
using System.Xml.Serialization;

using Melvanex.ExForms;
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
		private PageControl pageControl;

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
			this.pageControl = pageControl;
			foreach (TriggerPattern pattern in items)
				pattern.OnLoad(pageControl);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Opens the trigger pattern editor on these patterns.
		/// </summary>
		public void OnEditor()
		{
			// the editor reaches the main window through the control's application, so it
			// needs a control that OnLoad has bound
			if (pageControl == null || pageControl.application == null)
				return;
			using (TriggerPatternEditorDlg dlg = new TriggerPatternEditorDlg(this, pageControl, pageControl.application.ui))
				dlg.ShowDialog(pageControl.application.ui);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Releases the patterns' bindings.
		/// </summary>
		public void Dispose()
		{
			foreach (TriggerPattern pattern in items)
				pattern.Dispose();
			pageControl = null;
		}
	}
}
