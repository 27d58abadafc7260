using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Melvanex.BelteTia;
using Melvanex.ExForms;
using Melvanex.ExVariables;
using Xunit;

namespace Melvanex.Tests
{
	/// <summary>
	/// Networks against the drive stand-in (stubs/DriveStandIn.cs) on loopback and on a socat
	/// pty pair. The pty tests need stubs' libptymodem.so in LD_PRELOAD (.ci/run sets it).
	/// </summary>
	public class NetworkTests : IDisposable
	{
		private Tritex ui;
		/// <summary>
		/// Both stay null unless a test started them, and Dispose skips the null ones.
		/// </summary>
		private Process standIn, socat;
		private string pty;
		/// <summary>
		/// The loopback port chosen in StartStandIn and handed to AddTcp, so StartStandIn must run
		/// first.
		/// </summary>
		private int port;

		public NetworkTests()
		{
			ui = new Tritex ();
			ui.Show ();
			Application.DoEvents ();
		}

		public void Dispose()
		{
			// Each network is set to DISCONNECTED and given up to 3 s to get there before the form
			// is disposed. The result of the wait is not checked, so teardown goes on regardless.
			foreach ( DataRow row in ui.networkManager.networksTable.Rows )
			{
				Network net = (Network)row[0];
				net.Status = NetworkStatus.DISCONNECTED;
				WaitFor ( () => net.Status == NetworkStatus.DISCONNECTED, 3000 );
			}
			ui.Dispose ();
			foreach ( Process p in new Process[] { standIn, socat } )
				if ( p != null )
				{
					// Kill throws InvalidOperationException when the process has already exited,
					// and that is ignored here.
					try { p.Kill (); } catch ( InvalidOperationException ) {}
					p.WaitForExit ( 3000 );
				}
			if ( pty != null )
			{
				// Removes both symlinks that socat made.
				File.Delete ( pty );
				File.Delete ( pty + "-drive" );
			}
		}

		/// <summary>
		/// Polls done every 10 ms while pumping messages, so events handled on the UI thread can
		/// make it true. It stops once done is true or ms has passed, then returns one final check,
		/// so a condition met right at the deadline still counts. For example, ms 3000 with done
		/// turning true after 200 ms returns true after about 20 rounds.
		/// </summary>
		private static bool WaitFor( Func<bool> done, int ms )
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
		/// CallerFilePath fills here with this source file's path at compile time. Two
		/// GetDirectoryName calls climb from tests/NetworkTests.cs to the folder above tests, and
		/// stubs is looked up there.
		/// </summary>
		private static string StubsDir( [CallerFilePath] string here = "" )
		{
			return Path.Combine ( Path.GetDirectoryName ( Path.GetDirectoryName ( here ) ), "stubs" );
		}

		/// <summary>
		/// Static, so every test instance in one run shares the path once it is set.
		/// </summary>
		private static string standInExe;

		// The stand-in, built once a run with mcs unless TRITEX_STANDIN names a built one.
		private static string StandInExe()
		{
			if ( standInExe == null )
			{
				standInExe = Environment.GetEnvironmentVariable ( "TRITEX_STANDIN" );
				if ( string.IsNullOrEmpty ( standInExe ) )
				{
					// The process id in the name keeps two concurrent runs on one machine from
					// writing the same file.
					standInExe = Path.Combine ( Path.GetTempPath (), "tritex-standin-" + Process.GetCurrentProcess ().Id + ".exe" );
					Process mcs = Process.Start ( new ProcessStartInfo ( "mcs", "-out:" + standInExe + " " + Path.Combine ( StubsDir (), "DriveStandIn.cs" ) ) { UseShellExecute = false } );
					// Waits up to 60 s; a timeout or a non-zero exit code fails the test.
					Assert.True ( mcs.WaitForExit ( 60000 ) && mcs.ExitCode == 0, "mcs could not build the stand-in" );
				}
			}
			return standInExe;
		}

		// Starts the stand-in on a free loopback port (and the pty when one is made), as the drive
		// "Alpha" of type 7, id 1.
		private void StartStandIn()
		{
			TcpListener l = new TcpListener ( IPAddress.Loopback, 0 );
			l.Start ();
			port = ( (IPEndPoint)l.LocalEndpoint ).Port;
			l.Stop ();
			// Passes the TCP port, drive name Alpha, type 7 and --lifetime 120. It adds --rtu on
			// the drive side of the pty only when MakePty ran earlier.
			string args = StandInExe () + " --tcp " + port + " --name Alpha --type 7 --lifetime 120" + ( pty != null ? " --rtu " + pty + "-drive" : "" );
			standIn = Process.Start ( new ProcessStartInfo ( "mono", args ) { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true } );
			Assert.Equal ( "ready", ReadLine () );
		}

		private string ReadLine()
		{
			// Reads asynchronously so that a silent process fails the test after 10 s instead of
			// blocking forever.
			var line = standIn.StandardOutput.ReadLineAsync ();
			Assert.True ( line.Wait ( 10000 ), "the stand-in did not answer" );
			return line.Result;
		}

		private string Command( string line )
		{
			// Flush pushes the redirected input out at once, and ReadLine then takes exactly one
			// reply line per command.
			standIn.StandardInput.WriteLine ( line );
			standIn.StandardInput.Flush ();
			return ReadLine ();
		}

		private void MakePty()
		{
			pty = Path.Combine ( Path.GetTempPath (), "tritex-pty-" + Process.GetCurrentProcess ().Id );
			// socat links two raw ptys with echo off, pty + "-drive" and pty. The links appear
			// asynchronously, so the next line waits up to 5 s for both to exist.
			socat = Process.Start ( new ProcessStartInfo ( "socat", "pty,raw,echo=0,link=" + pty + "-drive pty,raw,echo=0,link=" + pty ) { UseShellExecute = false } );
			Assert.True ( WaitFor ( () => File.Exists ( pty ) && File.Exists ( pty + "-drive" ), 5000 ), "socat made no pty pair" );
		}

		private ModbusTCPNetwork AddTcp()
		{
			ModbusTCPNetwork net = new ModbusTCPNetwork ();
			net.Name = "TCP test";
			net.Port = port;
			ui.networkManager.AddNetwork ( net );
			return net;
		}

		private ModbusNetwork AddSerial()
		{
			ModbusNetwork net = new ModbusNetwork ();
			net.Name = "Serial test";
			// The serial network opens the host side of the pair.
			net.Port = pty;
			ui.networkManager.AddNetwork ( net );
			return net;
		}

		private static void Connect( Network net )
		{
			// Setting Status asks the network to connect, and the change completes asynchronously.
			// On failure the wait reports connectErrorMessage.
			net.Status = NetworkStatus.CONNECTED;
			Assert.True ( WaitFor ( () => net.Status == NetworkStatus.CONNECTED, 5000 ), net.connectErrorMessage );
		}

		// Runs one transaction and waits for its end.
		private static Transaction Run( Network net, Connection c, TransactionType t, object obj )
		{
			// The handler is attached before SingleTransaction starts so the EndSingleTransaction
			// event cannot be missed. It keeps the Transaction passed as the event's object.
			Transaction done = null;
			NetworkEventHandler h = ( n, e, o ) => { if ( e == NetworkEventID.EndSingleTransaction ) done = (Transaction)o; };
			net.NetworkEvent += h;
			Assert.True ( net.SingleTransaction ( c, t, obj ) );
			Assert.True ( WaitFor ( () => done != null, 10000 ), "no EndSingleTransaction" );
			// Detaches the handler so it does not outlive this call.
			net.NetworkEvent -= h;
			return done;
		}

		// Scans the network through the network manager, as the window's Scan button does; the
		// watchdog closes any box a failed scan leaves open.
		private Connection Scan( Network net )
		{
			// ExecuteAction returns only when the scan ends. If that takes 30 s, the watchdog
			// ticks during the wait, sets stuck and closes every open form except the main one. It
			// walks the forms backwards because closing a form removes it from OpenForms.
			bool stuck = false;
			System.Windows.Forms.Timer watchdog = new System.Windows.Forms.Timer ();
			watchdog.Interval = 30000;
			watchdog.Tick += delegate
			{
				stuck = true;
				for ( int i = Application.OpenForms.Count - 1; i >= 0; i-- )
					if ( Application.OpenForms[i] != ui )
						Application.OpenForms[i].Close ();
			};
			watchdog.Start ();
			ui.networkManager.ExecuteAction ( NetworkAction.ScanNetwork, net );
			// Disposing the watchdog stops it, so it cannot tick during a later test.
			watchdog.Dispose ();
			Assert.False ( stuck, "the scan did not end" );
			// Returns the first connection row whose Network is net, or null when the scan added
			// none.
			foreach ( DataRow row in ui.networkManager.connectionsTable.Rows )
				if ( ( (Connection)row[0] ).Network == net )
					return (Connection)row[0];
			return null;
		}

		[Fact]
		public void TcpScanFindsStandInOnline()
		{
			StartStandIn ();
			ModbusTCPNetwork net = AddTcp ();
			Connection c = Scan ( net );
			Assert.NotNull ( c );
			Assert.Equal ( "127.0.0.1", c.IPAddress );
			Assert.Equal ( "Alpha", c.Name );
			Assert.Equal ( 7, c.DriveType );
			Assert.Equal ( ConnectionStatus.ONLINE, c.Status );
			// Checks the Status column of the connection's row as well as the object, so the table
			// and the connection must agree.
			Assert.Equal ( ConnectionStatus.ONLINE, (ConnectionStatus)Find ( c )["Status"] );
		}

		[Fact]
		public void PtyScanFindsStandInOnline()
		{
			MakePty ();
			StartStandIn ();
			ModbusNetwork net = AddSerial ();
			Connection c = Scan ( net );
			Assert.NotNull ( c );
			Assert.Equal ( "Alpha", c.Name );
			Assert.Equal ( ConnectionStatus.ONLINE, c.Status );
			Assert.Equal ( "1", ui.networkManager.modbusDiagnostics.rxFrames.Text );
		}

		/// <summary>
		/// row[0] == c compares object references, so only the same Connection instance matches.
		/// </summary>
		private DataRow Find( Connection c )
		{
			foreach ( DataRow row in ui.networkManager.connectionsTable.Rows )
				if ( row[0] == c )
					return row;
			return null;
		}

		[Fact]
		public void MonitoredVariableFollowsRegister()
		{
			StartStandIn ();
			ModbusTCPNetwork net = AddTcp ();
			Connect ( net );
			// Passes drive id 1, the address and an empty fourth argument for TCP; the serial
			// tests pass "19200" there with the pty path as the address.
			Connection c = ui.networkManager.connectionsTable.GetScanConnection ( net, 1, "127.0.0.1", "" );
			Variable v = new Variable ();
			v.DriveId = "100";
			v.VarType = VarType.INT16;
			Assert.True ( c.AddMonitor ( TransactionType.Read, v ) );
			// 65534 is 0xFFFE, which read into an INT16 is the two's-complement value -2.
			Assert.Equal ( "ok", Command ( "set 100 65534" ) );
			Assert.True ( WaitFor ( () => v.GetDouble () == -2, 5000 ), "value " + v.GetDouble () );
			Assert.Equal ( "ok", Command ( "set 100 300" ) );
			Assert.True ( WaitFor ( () => v.GetDouble () == 300, 5000 ), "value " + v.GetDouble () );
			c.RemoveMonitor ( TransactionType.Read, v );
		}

		[Fact]
		public void WriteReachesRegistersLowWordFirst()
		{
			StartStandIn ();
			ModbusTCPNetwork net = AddTcp ();
			Connect ( net );
			Connection c = ui.networkManager.connectionsTable.GetScanConnection ( net, 1, "127.0.0.1", "" );
			Variable v = new Variable ();
			v.DriveId = "200";
			v.VarType = VarType.UINT32;
			v.SetValue ( 70000u );
			// 70000 is 0x11170. Its low word 0x1170 = 4464 must land in register 200 and its high
			// word 1 in register 201.
			Assert.Equal ( TransactionResult.Complete, Run ( net, c, TransactionType.Write, v ).result );
			Assert.Equal ( "200 4464", Command ( "get 200" ) );
			Assert.Equal ( "201 1", Command ( "get 201" ) );
		}

		[Fact]
		public void SilentIdTimesOutAndCountsMiss()
		{
			MakePty ();
			StartStandIn ();
			ModbusNetwork net = AddSerial ();
			Connect ( net );
			// Drive id 9 is expected to give no answer, so the ping must end in Timeout and count
			// one miss on the network.
			Connection c = ui.networkManager.connectionsTable.GetScanConnection ( net, 9, pty, "19200" );
			Transaction t = Run ( net, c, TransactionType.Ping, null );
			Assert.Equal ( TransactionResult.Timeout, t.result );
			Assert.Equal ( 1, net.Misses );
			Assert.Equal ( "2", MainFormTests.Field<Label> ( ui.networkManager.modbusDiagnostics, "resendError" ).Text );
		}

		[Fact]
		public void BadCrcIsRefusedAndCounted()
		{
			MakePty ();
			StartStandIn ();
			ModbusNetwork net = AddSerial ();
			Connect ( net );
			Connection c = ui.networkManager.connectionsTable.GetScanConnection ( net, 1, pty, "19200" );
			// After "badcrc 1" one bad-CRC reply is expected, and the ping must still complete
			// with the drive's name. The bad frame counts as one CRC error, one invalid frame and
			// one resend, but not as a miss.
			Assert.Equal ( "ok", Command ( "badcrc 1" ) );
			Transaction t = Run ( net, c, TransactionType.Ping, null );
			Assert.Equal ( TransactionResult.Complete, t.result );
			Assert.Equal ( "Alpha", ( (PingTransactionResult)t.dobj ).Name );
			ModbusNetworkDiagnostics d = ui.networkManager.modbusDiagnostics;
			Assert.Equal ( "1", MainFormTests.Field<Label> ( d, "crcError" ).Text );
			Assert.Equal ( "1", d.rxInvalidFrames.Text );
			Assert.Equal ( "1", MainFormTests.Field<Label> ( d, "resendError" ).Text );
			Assert.Equal ( 0, net.Misses );
		}
	}
}
