/*
 * Runs Drive menu actions end to end against a separate drive process reached over loopback TCP.
 * Each test instance shows a fresh main form with no saved network profile. StartStandIn builds or
 * finds the process, starts it on a free port and adds a matching network. OpenSample loads the
 * sample application, and Execute or Play run an action while a timer answers the dialogs it
 * opens. Command talks to the process one line each way over its standard input and output, and
 * Dispose disconnects the networks and stops the process.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Melvanex.BelteTia;
using Melvanex.ExDrives;
using Melvanex.ExForms;
using Melvanex.ExPageControls;
using Melvanex.ExVariables;
using Xunit;

namespace Melvanex.Tests
{
	/// <summary>
	/// The Drive menu's actions through NetworkManager and NetworkActionDlg, with the sample
	/// application "TX Servo" against the drive stand-in (a TX Servo, type 2) on loopback.
	/// </summary>
	public class DriveMenuTests : IDisposable
	{
		/// <summary>
		/// xUnit creates a new instance for each test, so the form, process, port and box titles
		/// never carry over from one test to the next.
		/// </summary>
		internal Tritex ui;
		private Process standIn;
		private int port;
		/// <summary>
		/// Titles of the message boxes that Play closed, in order. Tests expect the list to be
		/// empty unless a refusal is wanted.
		/// </summary>
		private List<string> boxes = new List<string> ();

		public DriveMenuTests()
		{
			ui = new Tritex ();
			ui.Show ();
			ui.networkManager.NetworkProfile = null;	// only the test's network
			Application.DoEvents ();
		}

		public void Dispose()
		{
			// Each network is set to disconnected and given up to 3 s to get there before the form
			// is disposed.
			foreach ( System.Data.DataRow row in ui.networkManager.networksTable.Rows )
			{
				Network net = (Network)row[0];
				net.Status = NetworkStatus.DISCONNECTED;
				WaitFor ( () => net.Status == NetworkStatus.DISCONNECTED, 3000 );
			}
			ui.Dispose ();
			if ( standIn != null )
			{
				// Kill throws InvalidOperationException when the process has already exited.
				try { standIn.Kill (); } catch ( InvalidOperationException ) {}
				standIn.WaitForExit ( 3000 );
			}
		}

		/// <summary>
		/// Polls done every 10 ms while pumping the message loop, so work posted to the UI thread
		/// can go on. The result is a final call to done, so a condition met right at the deadline
		/// still counts.
		/// </summary>
		internal static bool WaitFor( Func<bool> done, int ms )
		{
			DateTime end = DateTime.Now.AddMilliseconds ( ms );
			while ( !done () && DateTime.Now < end )
			{
				Application.DoEvents ();
				Thread.Sleep ( 10 );
			}
			return done ();
		}

		/// <summary>
		/// Static, so the build happens at most once per test run and the path is shared by all
		/// instances.
		/// </summary>
		private static string standInExe;

		// The stand-in, built once a run with mcs unless TRITEX_STANDIN names a built one.
		private static string StandInExe( [CallerFilePath] string here = "" )
		{
			if ( standInExe == null )
			{
				standInExe = Environment.GetEnvironmentVariable ( "TRITEX_STANDIN" );
				if ( string.IsNullOrEmpty ( standInExe ) )
				{
					// The process id in the file name keeps two runs from writing the same file.
					standInExe = Path.Combine ( Path.GetTempPath (), "tritex-drive-standin-" + Process.GetCurrentProcess ().Id + ".exe" );
					// Two GetDirectoryName steps go from this file up to the folder above tests,
					// where stubs lives.
					string source = Path.Combine ( Path.GetDirectoryName ( Path.GetDirectoryName ( here ) ), "stubs", "DriveStandIn.cs" );
					Process mcs = Process.Start ( new ProcessStartInfo ( "mcs", "-out:" + standInExe + " " + source ) { UseShellExecute = false } );
					// Waits up to 60 s for the build; a timeout or a nonzero exit code fails the
					// test.
					Assert.True ( mcs.WaitForExit ( 60000 ) && mcs.ExitCode == 0, "mcs could not build the stand-in" );
				}
			}
			return standInExe;
		}

		// Starts the stand-in as a TX Servo on a free loopback port and adds its network.
		internal void StartStandIn( string more )
		{
			// Binding port 0 lets the system pick a free port. The listener is stopped so the
			// drive process can bind that port.
			TcpListener l = new TcpListener ( IPAddress.Loopback, 0 );
			l.Start ();
			port = ( (IPEndPoint)l.LocalEndpoint ).Port;
			l.Stop ();
			string args = StandInExe () + " --tcp " + port + " --name TXServo --type 2 --lifetime 120 " + more;
			standIn = Process.Start ( new ProcessStartInfo ( "mono", args ) { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true } );
			// The process writes ready once it is listening, and the network is added only after
			// that.
			Assert.Equal ( "ready", ReadLine () );
			ModbusTCPNetwork net = new ModbusTCPNetwork ();
			net.Name = "TCP test";
			net.Port = port;
			ui.networkManager.AddNetwork ( net );
		}

		private string ReadLine()
		{
			// An asynchronous read lets the wait give up after 10 s instead of blocking the test.
			var line = standIn.StandardOutput.ReadLineAsync ();
			Assert.True ( line.Wait ( 10000 ), "the stand-in did not answer" );
			return line.Result;
		}

		/// <summary>
		/// Sends one command line and returns one reply line. Replies seen here are ok for set, the
		/// register and its value for get, and saves followed by two counts.
		/// </summary>
		internal string Command( string line )
		{
			standIn.StandardInput.WriteLine ( line );
			standIn.StandardInput.Flush ();
			return ReadLine ();
		}

		private static string SampleApplication( [CallerFilePath] string here = "" )
		{
			return Path.Combine ( Path.GetDirectoryName ( here ), "..", "src", "Drives", "TX Servo", "Application Files", "TX Servo.eapp" );
		}

		internal Drive OpenSample()
		{
			ExApplication app = ui.LoadApplication ( SampleApplication () );
			Assert.NotNull ( app );
			return app.Drives[0];
		}

		// Runs an action as the Drive menu does. The user's part is played meanwhile: the
		// connection list is taken with OK, and each message box is noted by its title and
		// closed. A watchdog closes whatever is still open after 30 s.
		internal void Execute( NetworkAction action, object obj )
		{
			// The action's name labels the failure if the watchdog had to close a form.
			Play ( action.ToString (), delegate { ui.networkManager.ExecuteAction ( action, obj ); } );
		}

		private void Play( string what, MethodInvoker run )
		{
			DateTime end = DateTime.Now.AddSeconds ( 30 );
			bool stuck = false;
			System.Windows.Forms.Timer user = new System.Windows.Forms.Timer ();
			user.Interval = 100;
			user.Tick += delegate
			{
				// Walks OpenForms backwards, since closing a form removes it from the collection.
				for ( int i = Application.OpenForms.Count - 1; i >= 0; i-- )
				{
					Form f = Application.OpenForms[i];
					// The connections list is accepted with OK as it stands.
					if ( f is ConnectionsDlg )
						MainFormTests.Field<Button> ( f, "btnOK" ).PerformClick ();
					else if ( f.GetType ().Name == "MessageBoxForm" )
					{
						boxes.Add ( f.Text );
						f.Close ();
					}
					else if ( DateTime.Now > end && f != ui )
					{
						stuck = true;
						f.Close ();
					}
				}
			};
			user.Start ();
			// The timer ticks during run only while run pumps messages, as a modal dialog does.
			run ();
			user.Dispose ();
			Assert.False ( stuck, what + " did not end" );
		}

		internal Drive ScanSample( string more )
		{
			StartStandIn ( more );
			Drive drive = OpenSample ();
			Execute ( NetworkAction.ScanDrives, null );
			return drive;
		}

		[Fact]
		public void ScanBindsDriveAndReadsFirmware()
		{
			// The process reports firmware 150, and the scan reads that value into
			// FirmwareVersion.
			Drive drive = ScanSample ( "--firmware 150" );
			Assert.NotNull ( drive.Connection );
			// The connection takes the --name given to the process.
			Assert.Equal ( "TXServo", drive.Connection.Name );
			Assert.Equal ( ConnectionStatus.ACTIVE, drive.Connection.Status );
			Assert.Same ( drive.Connection, drive.GetVariable ( "Drive.Motion.VelocityLimit" ).Connection );
			Assert.Equal ( 150u, drive.FirmwareVersion );
			Assert.True ( ui.networkManager.IsOnline );
			Assert.Empty ( boxes );
		}

		[Fact]
		public void ReadBringsDriveValuesIntoDriveFile()
		{
			Drive drive = ScanSample ( "" );
			// Registers set in the process before the read must come back as the drive variables'
			// values, and the read marks the drive file modified.
			Assert.Equal ( "ok", Command ( "set 100 1234" ) );
			Assert.Equal ( "ok", Command ( "set 201 275" ) );
			Execute ( NetworkAction.ReadDrives, null );
			Assert.Equal ( 1234, drive.GetVariable ( "Drive.Motion.VelocityLimit" ).GetDouble () );
			Assert.Equal ( 275, drive.GetVariable ( "Drive.Factory.Current.ContinuousTemp" ).GetDouble () );
			Assert.True ( drive.IsModified );
			Assert.Empty ( boxes );
		}

		[Fact]
		public void WriteSendsChangedParameterAndSaves()
		{
			Drive drive = ScanSample ( "" );
			Variable v = drive.GetVariable ( "Drive.Motion.VelocityLimit" );
			v.Updating = true;
			v.SetValue ( "2500" );
			v.Updating = false;
			Execute ( NetworkAction.WriteDrives, null );
			Assert.Equal ( "100 2500", Command ( "get 100" ) );
			Assert.Equal ( "saves 1 0", Command ( "saves" ) );
			Assert.Empty ( boxes );
		}

		[Fact]
		public void FactoryWriteUnlocksSavesAndLocks()
		{
			Drive drive = ScanSample ( "" );
			// The rated current the write's scan reads back matches the changed one.
			Assert.Equal ( "ok", Command ( "set 200 260" ) );
			Variable v = drive.GetVariable ( "Drive.Factory.Current.ContinuousTemp" );
			v.SetValue ( 260 );
			Execute ( NetworkAction.WriteSystemParameters, drive );
			Assert.Equal ( "201 260", Command ( "get 201" ) );
			// The stand-in refuses a factory save while the key is not set.
			Assert.Equal ( "saves 0 1", Command ( "saves" ) );
			Assert.Equal ( "301 0", Command ( "get 301" ) );
			Assert.Empty ( boxes );
		}

		[Fact]
		public void FirmwareOutsideDriveFileStopsWrite()
		{
			// Firmware 300 is outside what the drive file accepts. The write must stop with
			// exactly one message box and leave register 100 at 0.
			Drive drive = ScanSample ( "--firmware 300" );
			drive.GetVariable ( "Drive.Motion.VelocityLimit" ).SetValue ( 2500 );
			Execute ( NetworkAction.WriteDrives, null );
			Assert.Equal ( new string[] { "Cannot Write to Drive" }, boxes.ToArray () );
			Assert.Equal ( "100 0", Command ( "get 100" ) );
		}

		[Fact]
		public void LedPlacedOfflineFollowsDriveOnceBound()
		{
			StartStandIn ( "" );
			OpenSample ();
			PagePage page = ui.application.Pages[0];
			ui.ShowPage ( page );
			// The Led is added before the scan, while no connection exists, and must still follow
			// the drive once the scan binds it.
			PageLed led = (PageLed)page.AddNewControl ( "Led", new Point ( 5, 5 ) );
			led.VariableName = "Drive.Status.State";
			led.Pattern = "2";
			led.IsRefreshable = true;
			Execute ( NetworkAction.ScanDrives, null );
			Assert.Equal ( "ok", Command ( "set 12 3" ) );
			// The value arrives by polling, so the test waits up to 5 s.
			Assert.True ( WaitFor ( () => led.IsActive, 5000 ), "the Led did not follow the drive" );
		}

		[Fact]
		public void CheckBoxClickOnlineWritesDriveRegister()
		{
			ScanSample ( "" );
			PageCheckBox check = (PageCheckBox)ui.application.Pages[0].AddNewControl ( "CheckBox", new Point ( 5, 5 ) );
			check.VariableName = "Drive.Motion.Enable";
			( (CheckBox)check.Control ).Checked = true;
			// Each poll sends a get to the process, so the wait also covers the online write's
			// round trip.
			Assert.True ( WaitFor ( () => Command ( "get 99" ) == "99 1", 5000 ), "the click did not reach the drive" );
		}

		[Fact]
		public void UnitsOpenAtDriveDisplayUnits()
		{
			OpenSample ();
			TreeNode shown = null;
			// Browse waits on the browser dialog. The timer records the tree's selected node and
			// closes the dialog.
			System.Windows.Forms.Timer user = new System.Windows.Forms.Timer ();
			user.Interval = 100;
			user.Tick += delegate
			{
				foreach ( Form f in Application.OpenForms )
					if ( f is VariableBrowserDlg )
					{
						shown = MainFormTests.Field<VariableTreeView> ( f, "treeView" ).SelectedNode;
						f.Close ();
						break;
					}
			};
			user.Start ();
			VariableBrowserDlg.Browse ( ui.application, "Drive.Display.Units" );
			user.Dispose ();
			Assert.Equal ( "Units", shown.Text );
			Assert.True ( shown.IsExpanded );
		}

		/// <summary>
		/// True when the named variable's ValueChanged event, read through its private backing
		/// field, has a handler whose target is the given object.
		/// </summary>
		private bool Watched( string name, object by )
		{
			Delegate d = (Delegate)typeof ( Variable ).GetField ( "ValueChanged", BindingFlags.Instance | BindingFlags.NonPublic ).GetValue ( ui.application.GetVariable ( name ) );
			return d != null && Array.Exists ( d.GetInvocationList (), h => h.Target == by );
		}

		[Fact]
		public void TranViewMonitorsTheListItShows()
		{
			ScanSample ( "" );
			PagePage page = ui.application.Pages[0];
			ui.ShowPage ( page );
			PageTranView tran = (PageTranView)page.AddNewControl ( "TranView", new Point ( 5, 5 ) );
			// Switching the list must move the subscriptions: Status variables are dropped and
			// Motion variables are watched.
			tran.Monitor = true;
			tran.VariablesList = "Drive.Status";
			Assert.True ( Watched ( "Drive.Status.Velocity", tran ) );
			tran.VariablesList = "Drive.Motion";
			Assert.False ( Watched ( "Drive.Status.Velocity", tran ) );
			Assert.True ( Watched ( "Drive.Motion.Enable", tran ) );
		}

		[Fact]
		public void MonitorWithPrecisionFormatShowsTwoDecimals()
		{
			Drive drive = OpenSample ();
			PagePage page = ui.application.Pages[0];
			page.IsEditMode = true;
			PageMonitor monitor = (PageMonitor)page.AddNewControl ( "Monitor", new Point ( 10, 50 ) );
			monitor.VariableName = "Drive.Status.Current";
			monitor.DisplayScale = "Drive.Display.Units.Current2";
			monitor.DisplayFormat = "Drive.Display.Precision.Current2";
			drive.GetVariable ( "Drive.Status.Current" ).SetValue ( 1234 );
			// 1234 shows as 12.34, so Current2's unit divides by 100 and its precision gives two
			// decimals.
			Assert.Equal ( 12.34.ToString ( "0.00" ), ( (Label)monitor.Control ).Text );
		}

		[Fact]
		public void RemoteActuatorInitializationWritesActuatorRegisters()
		{
			ScanSample ( "" );
			// Commissioning is allowed and the menu's popup handler is run, so that the handler
			// enables the remote actuator item.
			ui.allowCommissioning = true;
			typeof ( Tritex ).GetMethod ( "OnDriveMenuPopup", BindingFlags.Instance | BindingFlags.NonPublic ).Invoke ( ui, new object[] { ui, EventArgs.Empty } );
			MenuItem remote = MainFormTests.Field<MenuItem> ( ui, "miRemoteActuator" );
			Assert.True ( remote.Enabled );
			Play ( "Remote Actuator Initialization", delegate { remote.PerformClick (); } );
			Assert.Equal ( "500 100", Command ( "get 500" ) );
			Assert.Equal ( "501 500", Command ( "get 501" ) );
			Assert.Empty ( boxes );
		}

		[Fact]
		public void QuickConnectBuildsGenericApplicationOfDriveType()
		{
			StartStandIn ( "" );
			// Applications go under a temp folder, which is removed with all its contents at the
			// end.
			ui.defaultApplicationsDirectory = Path.Combine ( Path.GetTempPath (), "tritex-quick" );
			using ( WelcomeDlg welcome = new WelcomeDlg ( ui ) )
			{
				ExApplication app = null;
				// The private method runs inside Play so any connection list or message box it
				// opens is answered.
				Play ( "Quick-Connect", delegate { app = (ExApplication)typeof ( WelcomeDlg ).GetMethod ( "CreateNewQuickConnectApplication",
					BindingFlags.Instance | BindingFlags.NonPublic ).Invoke ( welcome, null ); } );
				Assert.Empty ( boxes );
				Assert.NotNull ( app );
				Assert.True ( app.IsQuickConnect );
				Assert.Equal ( "TX Servo", app.Drives[0].DriveType );
				// A quick-connect application is named Generic and placed in a Generic folder
				// under the default directory.
				Assert.Equal ( Path.Combine ( ui.defaultApplicationsDirectory, "Generic", "Generic.eapp" ), app.FileName );

				// File > Save > Application writes it where it was put; it opens again from there
				ui.ShowApplication ( app );
				// The private save handler is called as the menu would call it, with no sender.
				typeof ( Tritex ).GetMethod ( "OnSaveApplication", BindingFlags.Instance | BindingFlags.NonPublic ).Invoke ( ui, new object[] { null, EventArgs.Empty } );
				ExApplication read = ui.LoadApplication ( app.FileName );
				// Reopened, the application has one drive and two pages, and its drive file sits
				// in a Drive Files folder beside it.
				Assert.Equal ( new[] { 1, 2 }, new[] { read.Drives.Count, read.Pages.Count } );
				Assert.NotNull ( read.ECD );
				Assert.Equal ( Path.Combine ( ui.defaultApplicationsDirectory, "Generic", "Drive Files", "TX Servo.edrv" ), read.Drives[0].FileName );
			}
			Directory.Delete ( ui.defaultApplicationsDirectory, true );
		}
	}
}
