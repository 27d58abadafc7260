/*
 * Checks how the main Tritex form hosts the pages of an ExApplication. ShowPage places a page's
 * control in a host chosen by its HostMode, and HidePage disposes that host but keeps the control.
 * Closing a window host, the Hide Detail Pages menu item and a HostMode change in design mode all
 * change what is shown. AddPage builds a page, loads it against the application and adds it to
 * app.Pages, from which ShowApplication shows it.
 */
using System.Windows.Forms;
using Melvanex.ExForms;
using Melvanex.ExPageControls;
using Xunit;

namespace Melvanex.Tests
{
	/// <summary>
	/// Pages shown in their hosts by the main form.
	/// </summary>
	public class PagesTests
	{
		/// <summary>
		/// Callers pass the host mode so that it is set on the page before OnLoad and before any
		/// show.
		/// </summary>
		private static PagePage AddPage( ExApplication app, string title, HostMode mode )
		{
			PagePage page = new PagePage ();
			page.Title = title;
			page.HostMode = mode;
			page.OnLoad ( app );
			app.Pages.Add ( page );
			return page;
		}

		[Fact]
		public void EachHostShowsAndHidesItsPage()
		{
			using ( Tritex ui = new Tritex () )
			{
				ui.Show ();
				ExApplication app = new ExApplication ();
				app.OnLoad ( ui );
				TabControl tabs = MainFormTests.Field<TabControl> ( ui, "appTabControl" );
				Panel view = MainFormTests.Field<Panel> ( ui, "appView" );
				// Every mode is shown and hidden in turn on the same form, so a host left behind
				// by one mode would still be there in the later checks.
				foreach ( HostMode mode in new[] { HostMode.Tabbed, HostMode.Floating, HostMode.FreeFloating, HostMode.DockedLeft, HostMode.DockedBottom } )
				{
					PagePage page = AddPage ( app, mode.ToString (), mode );
					ui.ShowPage ( page );
					Application.DoEvents ();
					// The host is the control's parent. It is a TabPage for Tabbed and a Form for
					// the two floating modes. For the docked modes it is a control inside appView,
					// docked left or bottom.
					Control host = page.Control.Parent;
					Assert.True ( page.IsVisible, mode.ToString () );
					// Floating windows must be owned by the main form, while FreeFloating ones
					// must have no owner.
					Assert.True ( mode == HostMode.Tabbed ? tabs.Visible && tabs.TabPages.Contains ( (TabPage)host )
						: mode == HostMode.Floating || mode == HostMode.FreeFloating ? ( (Form)host ).Owner == ( mode == HostMode.Floating ? ui : null )
						: host.Parent == view && host.Dock == ( mode == HostMode.DockedLeft ? DockStyle.Left : DockStyle.Bottom ), mode.ToString () );

					ui.HidePage ( page );
					// Hiding disposes the host but not the page's control, so the same control can
					// be shown again.
					Assert.True ( host.IsDisposed, mode.ToString () );
					Assert.False ( page.Control.IsDisposed );
					Assert.False ( page.IsVisible );
					Assert.False ( ui.IsPageShown ( page ) );
				}
				// Once no tabbed page is shown, the tab control must be hidden.
				Assert.False ( tabs.Visible );
			}
		}

		[Fact]
		public void WindowHostClosedByTheUserHidesItsPage()
		{
			using ( Tritex ui = new Tritex () )
			{
				ExApplication app = new ExApplication ();
				app.OnLoad ( ui );
				PagePage page = AddPage ( app, "Window", HostMode.Floating );
				ui.ShowPage ( page );
				( (Form)page.Control.Parent ).Close ();
				for ( int i = 0; i < 50 && ui.IsPageShown ( page ); i++ )
				{
					Application.DoEvents ();
					System.Threading.Thread.Sleep ( 20 );
				}
				Assert.False ( ui.IsPageShown ( page ) );
				// The page must be showable again after its host was closed.
				ui.ShowPage ( page );
				Assert.True ( ui.IsPageShown ( page ) );
			}
		}

		[Fact]
		public void HideDetailPagesHidesAndShowsThem()
		{
			using ( Tritex ui = new Tritex () )
			{
				ExApplication app = new ExApplication ();
				PagePage main = AddPage ( app, "Main", HostMode.Tabbed );
				PagePage detail = AddPage ( app, "Detail", HostMode.Tabbed );
				// IsDetail is set after AddPage but before ShowApplication, which still shows the
				// detail page.
				detail.IsDetail = true;
				ui.ShowApplication ( app );
				Assert.True ( ui.IsPageShown ( detail ) );

				MenuItem hide = MainFormTests.Field<MenuItem> ( ui, "miHideDetailPages" );
				// The menu item toggles. The first click hides the detail pages and leaves the
				// others shown, and the second click shows them again.
				hide.PerformClick ();
				Assert.False ( ui.IsPageShown ( detail ) );
				Assert.True ( ui.IsPageShown ( main ) );
				hide.PerformClick ();
				Assert.True ( ui.IsPageShown ( detail ) );
			}
		}

		[Fact]
		public void HostModeChangedInDesignModeMovesTheShownPage()
		{
			using ( Tritex ui = new Tritex () )
			{
				ExApplication app = new ExApplication ();
				PagePage page = AddPage ( app, "Main", HostMode.Tabbed );
				ui.ShowApplication ( app );
				// allowDesignMode is set first so that clicking the Design Mode item switches
				// design mode on.
				ui.allowDesignMode = true;
				MainFormTests.Field<MenuItem> ( ui, "miDesignMode" ).PerformClick ();
				// In design mode a HostMode change on a shown page moves its control into a
				// PageWindowHost at once and leaves the page in edit mode.
				page.HostMode = HostMode.Floating;
				Assert.IsType<PageWindowHost> ( page.Control.Parent );
				Assert.True ( page.IsEditMode );
			}
		}
	}
}
