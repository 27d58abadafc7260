/*
 * Wraps a page's control in its own window, copying the page's title, size, border, box buttons,
 * start position and title-bar setting at construction. A PropertyChanged subscription keeps these
 * in step afterwards. Closing the window asks the owning UI to hide the page. Disposal unhooks the
 * handler and marks the page not visible.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Melvanex.ExPageControls;

namespace Melvanex.ExForms
{
	/// <summary>
	/// Window that hosts a single page and mirrors its window settings.
	/// </summary>
	public class PageWindowHost : System.Windows.Forms.Form {

		private PagePage page;

		private System.ComponentModel.Container components = null;

		public PageWindowHost(PagePage page, bool freeFloat) {
			this.page = page;      
			InitializeComponent();
			Controls.Add(page.Control);
			this.Tag = page;

			if (!freeFloat) {
				// Setting Owner keeps this window above the main UI and minimizes it along with
				// it; free-floating windows skip this.
				this.Owner = page.application.ui;
			}
			
			this.FormBorderStyle = page.FormBorderStyle;
			this.MinimizeBox = page.MinimizeBox;
			this.MaximizeBox = page.MaximizeBox;
			this.StartPosition = page.StartPosition;
			Text = page.Title;
			// This replaces the 292x273 designer size, so it must run after InitializeComponent.
			ClientSize = page.DockSize;
			ControlBox = page.ShowTitleBar;
			CausesValidation = true;

			page.PropertyChanged += new PageControlPropertyChangedEventHandler(OnPagePropertyChanged);
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if (disposing) {
				page.PropertyChanged -= new PageControlPropertyChangedEventHandler(OnPagePropertyChanged);
				page.IsVisible = false;
				// Removing the page control before base.Dispose keeps it from being disposed with
				// the form, so the page can be shown again later.
				Controls.Clear();
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PageWindowHost));
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "PageWindowHost";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Closed += new System.EventHandler(OnClosed);
		}
		#endregion


		private void OnClosed(object sender, EventArgs e) {
			page.application.ui.HidePage(page);
		}


		private void OnPagePropertyChanged(PageControl sender, PageControlProperty property, object newValue, bool isXmlProperty) {
			switch (property) {
				case PageControlProperty.Title:
					Text = page.Title;
					break;
				case PageControlProperty.ShowTitleBar:
					ControlBox = page.ShowTitleBar;
					break;
				case PageControlProperty.DockSize:
					ClientSize = page.DockSize;
					break;
				case PageControlProperty.FormBorderStyle:
					FormBorderStyle = page.FormBorderStyle;
					break;
				case PageControlProperty.MinimizeBox:
					MinimizeBox = page.MinimizeBox;
					break;
				case PageControlProperty.MaximizeBox:
					MaximizeBox = page.MaximizeBox;
					break;
				case PageControlProperty.StartPosition:
					StartPosition = page.StartPosition;
					break;
				case PageControlProperty.IsEditMode:
					// Only a Normal window stores its size when edit mode ends, so a minimized or
					// maximized size never becomes the page's DockSize.
					if (!page.IsEditMode && (WindowState == FormWindowState.Normal)) {
						page.DockSize = ClientSize;
					}
					break;
			}
		}
	}
}
