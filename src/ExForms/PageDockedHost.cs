/*
 * Hosts a page's control in a panel docked to one edge of its parent, under an optional title bar
 * that holds the page title and a close button. The constructor maps HostMode to a DockStyle and
 * sizes the panel from DockSize. After that, page property changes update the title, the bar and
 * the size, and leaving edit mode writes the panel's size back into DockSize.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Melvanex.ExControls;
using Melvanex.ExPageControls;

namespace Melvanex.ExForms
{
	/// <summary>
	/// Summary description for PageDockedHost.
	/// </summary>
	public class PageDockedHost : System.Windows.Forms.Panel
	{
		private PagePage page;
		private Panel titleBar;
		private Label title;
		private InertButton btnClose;
		internal Splitter splitter;

		public PageDockedHost(PagePage page)
		{
			this.page = page;
			this.Tag = page;
			page.PropertyChanged += new PageControlPropertyChangedEventHandler(OnPagePropertyChanged);

			this.CausesValidation = true;
			this.BorderStyle = BorderStyle.Fixed3D;

			splitter = new Splitter();
			titleBar = new Panel();
			this.SuspendLayout();
			titleBar.SuspendLayout();

			titleBar.Height = 20;
			titleBar.Dock = DockStyle.Top;
			titleBar.BorderStyle = BorderStyle.None;

			title = new Label();
			title.Location = new Point(2, 0);
			// The 20 pixels held back on the right leave room for the 14-pixel close button placed
			// at Width - 16.
			title.Size = new Size(titleBar.Width - 20, 18);
			title.TextAlign = ContentAlignment.MiddleLeft;
			title.Anchor = AnchorStyles.Top|AnchorStyles.Left|AnchorStyles.Right;
			title.Text = page.Title;
			title.AutoSize = true;

			btnClose = new InertButton();
			btnClose.Location = new Point(titleBar.ClientSize.Width - 16, 2);
			btnClose.Size = new Size(14, 14);
			btnClose.Anchor = AnchorStyles.Top|AnchorStyles.Right;
			btnClose.FlatStyle = FlatStyle.Popup;
			btnClose.TabStop = false;
			btnClose.Text = "X";
			btnClose.Click += new EventHandler(OnClose);
			page.ToolTipControl.SetToolTip(btnClose, "Close");

			titleBar.Controls.AddRange(new Control[] { btnClose, title });
			titleBar.Visible = page.ShowTitleBar;

			// Any HostMode other than the four docked ones leaves Dock at None, and the splitter
			// copies that value.
			switch(page.HostMode)
			{
				case HostMode.DockedLeft:
					Dock = DockStyle.Left;
					break;

				case HostMode.DockedRight:
					Dock = DockStyle.Right;
					break;

				case HostMode.DockedTop:
					Dock = DockStyle.Top;
					break;

				case HostMode.DockedBottom:
					Dock = DockStyle.Bottom;
					break;
			}

			SetClientSize();

			splitter.Dock = Dock;

			// The title bar comes later in the collection, so WinForms docks it first, and a
			// docked page control then lays out in the space below it.
			this.Controls.AddRange(new Control[]{ page.Control, titleBar });
			titleBar.ResumeLayout();
			this.ResumeLayout();
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				page.PropertyChanged -= new PageControlPropertyChangedEventHandler(OnPagePropertyChanged);
				page.IsVisible = false;
				page.ToolTipControl.SetToolTip(btnClose, "");

				// Detaching the children first keeps base.Dispose from disposing the page's
				// control along with this panel.
				this.Controls.Clear();
				btnClose.Dispose();
				splitter.Dispose();
			}
			base.Dispose(disposing);
		}

		private void OnPagePropertyChanged(PageControl sender, PageControlProperty property, object newValue, bool isXmlProperty)
		{
			switch(property)
			{
				case PageControlProperty.Title:
					title.Text = page.Title;
					break;

				case PageControlProperty.ShowTitleBar:
					titleBar.Visible = page.ShowTitleBar;
					SetClientSize();
					break;

				case PageControlProperty.DockSize:
					SetClientSize();
					break;

				case PageControlProperty.IsEditMode:
					if(page.IsEditMode == false)
					{
						// Only the dimension across the docked edge is taken from the panel.
						// Example: docked left, DockSize 200x300, bar shown and ClientSize 250x420
						// give 250x400; Height is then reset to 300, so DockSize becomes 250x300.
						Size newDockSize = this.ClientSize;
						if(titleBar.Visible)
							newDockSize.Height -= titleBar.Height;
						switch(Dock)
						{
							case DockStyle.Top:
							case DockStyle.Bottom:
								newDockSize.Width = page.DockSize.Width;
								page.DockSize = newDockSize;
								break;

							case DockStyle.Left:
							case DockStyle.Right:
								newDockSize.Height = page.DockSize.Height;
								page.DockSize = newDockSize;
								break;
						}
					}
					break;
			}
		}

		private void SetClientSize()
		{
			Size size = page.DockSize;
			if(titleBar.Visible)
				size.Height += titleBar.Height;
			// DockSize covers only the page area, so the bar's 20 pixels are added: DockSize
			// 200x300 with the bar shown gives a client size of 200x320.
			this.ClientSize = size;
		}

		private void OnClose(object caller, System.EventArgs e)
		{
			page.application.ui.HidePage(page);
		}
	}
}
