/*
 * Opens the main Tritex window and checks its menu bar, its online status panel, the diagnostics
 * log fed by Trace with its color and level filter, and the system panel's close button. Field
 * reads an instance field by name through reflection, and the other test classes use it too. Open
 * shows the form and pumps messages once before a test looks at it. The assembly attribute turns
 * off parallel test runs, so tests that share Application.OpenForms and Trace output run one at a
 * time.
 */
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Melvanex.ExControls;
using Melvanex.ExForms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Melvanex.Tests
{
	/// <summary>
	/// The main window as the start command opens it.
	/// </summary>
	public class MainFormTests
	{
		/// <summary>
		/// Looks the field up on the runtime type only. A name it cannot find gives a null
		/// FieldInfo and so a NullReferenceException, and a wrong T gives an InvalidCastException.
		/// </summary>
		internal static T Field<T>( object o, string name )
		{
			return (T)o.GetType ().GetField ( name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public ).GetValue ( o );
		}

		private static Tritex Open()
		{
			Tritex ui = new Tritex ();
			ui.Show ();
			// Pumps messages once so that work queued by Show runs before the test inspects the
			// form.
			Application.DoEvents ();
			return ui;
		}

		[Fact]
		public void MainWindowShowsMenusAndBars()
		{
			using ( Tritex ui = Open () )
			{
				Assert.True ( ui.Visible );
				string menus = "";
				foreach ( MenuItem mi in ui.Menu.MenuItems )
					menus += mi.Text.Replace ( "&", "" ) + " ";
				Assert.Equal ( "File View Drive Options Design Help ", menus );
				Assert.Equal ( "OFFLINE", Field<StatusBarPanel> ( ui, "statusBarOnline" ).Text );
			}
		}

		[Fact]
		public void ErrorLineReachesLogInRed()
		{
			using ( Tritex ui = Open () )
			{
				// A Trace line in the ERROR category must reach the form's diagnostics log;
				// DoEvents lets the log be updated before it is searched.
				Trace.WriteLine ( "motor overheated", "ERROR" );
				Application.DoEvents ();
				RichTextBox log = Field<RichTextBox> ( ui, "diagnosticsLog" );
				int at = log.Text.IndexOf ( "motor overheated" );
				Assert.True ( at >= 0 );
				// Selects the first five characters of the message so that SelectionColor reports
				// their color.
				log.Select ( at, 5 );
				Assert.Equal ( Color.Red.ToArgb (), log.SelectionColor.ToArgb () );
			}
		}

		[Fact]
		public void ErrorsLevelStopsInfoLines()
		{
			using ( Tritex ui = Open () )
			{
				// Checking the Errors radio button lowers logSwitch so that TraceInfo is false.
				// INFO lines are then dropped while ERROR lines still pass.
				Field<RadioButton> ( ui, "logErrors" ).Checked = true;
				Assert.False ( ui.logSwitch.TraceInfo );
				Trace.WriteLine ( "plain news", "INFO" );
				Trace.WriteLine ( "real trouble", "ERROR" );
				Application.DoEvents ();
				string text = Field<RichTextBox> ( ui, "diagnosticsLog" ).Text;
				Assert.DoesNotContain ( "plain news", text );
				Assert.Contains ( "real trouble", text );
			}
		}

		[Fact]
		public void HidingSystemPanelHidesIt()
		{
			using ( Tritex ui = Open () )
			{
				InertButton close = Field<InertButton> ( ui, "btnSysViewClose" );
				Assert.False ( close.CanSelect );
				// InertButton cannot take focus, so the protected Control.OnClick is invoked by
				// reflection to raise its Click event directly.
				typeof ( Control ).GetMethod ( "OnClick", BindingFlags.Instance | BindingFlags.NonPublic ).Invoke ( close, new object[] { System.EventArgs.Empty } );
				Assert.False ( Field<Panel> ( ui, "sysView" ).Visible );
				Assert.False ( Field<Splitter> ( ui, "sysPanelSplitter" ).Visible );
				// The View menu item brings the panel back after the button hid it.
				Field<MenuItem> ( ui, "miViewSystemPanel" ).PerformClick ();
				Assert.True ( Field<Panel> ( ui, "sysView" ).Visible );
			}
		}
	}
}
