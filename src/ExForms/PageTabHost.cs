/*
 * Shows a page's control as a tab whose text and tooltip follow the page's Title and ToolTip
 * properties. The tab's visibility is copied into page.IsVisible. Dispose unsubscribes, marks the
 * page hidden and clears the controls, so the page's control is not disposed with the tab.
 */
using System;
using System.Windows.Forms;

using Melvanex.ExPageControls;

namespace Melvanex.ExForms
{
	/// <summary>
	/// Summary description for PageTabHost.
	/// </summary>
	public class PageTabHost : System.Windows.Forms.TabPage
	{
		private PagePage page;

		public PageTabHost(PagePage page)
		{
			this.page = page;
			this.Tag = page;

			AutoScroll = false;
			Text = page.Title;
			ToolTipText = page.ToolTip;
			Controls.Add(page.Control);
			this.CausesValidation = true;	// needed to capture events from DataPads in user field specified controls

			page.PropertyChanged += new PageControlPropertyChangedEventHandler(OnPagePropertyChanged);
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				page.PropertyChanged -= new PageControlPropertyChangedEventHandler(OnPagePropertyChanged);
				page.IsVisible = false;
				this.Controls.Clear();
			}
			base.Dispose(disposing);
		}

		protected override void OnVisibleChanged(System.EventArgs e)
		{
			base.OnVisibleChanged (e);
			// Runs on every visibility change, so selecting another tab reports this page as
			// hidden.
			page.IsVisible = this.Visible;
		}

		private void OnPagePropertyChanged(PageControl sender, PageControlProperty property, object newValue, bool isXmlProperty)
		{
			switch(property)
			{
				case PageControlProperty.ToolTip:
					ToolTipText = page.ToolTip;
					break;

				case PageControlProperty.Title:
					Text = page.Title;
					break;
			}
		}
	}
}
