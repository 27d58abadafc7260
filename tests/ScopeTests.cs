/*
 * Exercises PageScope, the scope control placed on a page, by setting INT32 application variables
 * and calling Sample by hand so each call records one sample per channel. The tests check that
 * settings survive a page save and reopen, and that a saved trace reloads with its own time base.
 * They also check that a time base change restarts the samples, how the trigger fires in SINGLE
 * and NORMAL modes, and how ToY maps values to pixels. Channels are bound by names of the form
 * Application.<variable>.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using Melvanex.ExForms;
using Melvanex.ExPageControls;
using Melvanex.ExVariables;
using Xunit;

namespace Melvanex.Tests
{
	/// <summary>
	/// The scope page control: trigger and modes, sampling at the time base, its settings in the
	/// page file and its trace files.
	/// </summary>
	public class ScopeTests
	{
		/// <summary>
		/// Each variable starts at 0 with Name and DisplayName alike, so a channel finds it as
		/// Application.&lt;name&gt;.
		/// </summary>
		private static Variable AppVar( ExApplication app, string name )
		{
			Variable v = new Variable ();
			v.Name = v.DisplayName = name;
			v.VarType = VarType.INT32;
			v.SetValue ( 0 );
			app.Vcollection.Variables.Add ( v );
			return v;
		}

		private static PageScope NewScope( ExApplication app, out PagePage page )
		{
			page = new PagePage ();
			page.Size = new Size ( 800, 600 );
			page.OnLoad ( app );
			app.Pages.Add ( page );
			// AddNewControl with the type name "Scope" at (5, 5) returns the new control, and the
			// cast relies on it being a PageScope.
			return (PageScope)page.AddNewControl ( "Scope", new Point ( 5, 5 ) );
		}

		/// <summary>
		/// Sets each value just before one Sample call, so the values map one to one onto
		/// consecutive samples.
		/// </summary>
		private static void Feed( PageScope scope, Variable v, params int[] values )
		{
			foreach ( int x in values )
			{
				v.SetValue ( x );
				scope.Sample ();
			}
		}

		private static void FeedFlat( PageScope scope, Variable v, int count )
		{
			// new int[count] holds only zeros, so this feeds count samples of 0.
			Feed ( scope, v, new int[count] );
		}

		[Fact]
		public void ScopeOnAPageKeepsItsSettingsAndItsTrace()
		{
			string file = Path.Combine ( Path.GetTempPath (), "scope-test.epag" );
			string trace = Path.Combine ( Path.GetTempPath (), "scope-test.csv" );
			using ( Tritex ui = new Tritex () )
			{
				ExApplication app = new ExApplication ();
				app.OnLoad ( ui );
				Variable pos = AppVar ( app, "Pos" );
				Variable speed = AppVar ( app, "Speed" );
				PagePage page;
				PageScope scope = NewScope ( app, out page );
				scope.Channels[0].VariableName = "Application.Pos";
				scope.Channels[1].VariableName = "Application.Speed";
				scope.Channels[1].Name = "Speed";
				scope.Channels[1].Vscale = 5;
				// Triggering on channel 2 makes triggerVariable the Speed variable bound to that
				// channel.
				scope.TriggerChannel = TriggerChannel.CH2;
				scope.TriggerLevel = 3;
				scope.FallingEdge = true;
				scope.Timebase = 0.5;
				scope.InitialMode = ScopeMode.AUTO;
				Assert.Same ( speed, scope.triggerVariable );
				// Changing the settings marks the page modified before it is saved.
				Assert.True ( page.IsModified );
				Assert.Equal ( System.Windows.Forms.DialogResult.OK, page.SaveAs ( file ) );

				// Feeds 150 samples with Pos = i and Speed = -i, so buffer index i holds i and -i.
				for ( int i = 0; i < 150; i++ )
				{
					pos.SetValue ( i );
					speed.SetValue ( -i );
					scope.Sample ();
				}
				scope.SaveTrace ( trace );

				// Reopening the saved page builds a new PageScope, and its settings and trigger
				// binding are compared with those set above.
				PageScope read = (PageScope)ui.OpenPage ( file, app ).PageControls[0];
				Assert.Same ( speed, read.triggerVariable );
				Assert.Equal ( new object[] { "Speed", 5.0, 3.0, true, 0.5, ScopeMode.AUTO },
					new object[] { read.Channels[1].Name, read.Channels[1].Vscale, read.TriggerLevel, read.FallingEdge, read.Timebase, read.mode } );
				// The time base is changed first so that the load can be seen to restore 0.5 from
				// the trace file.
				read.Timebase = 0.1;
				read.LoadTrace ( trace );
				// Loading a trace stops the scope and takes over the trace's sample count and time
				// base.
				Assert.Equal ( ScopeMode.STOP, read.mode );
				Assert.Equal ( 0.5, read.Timebase, 6 );
				Assert.Equal ( 150, read.sampleCount );
				Assert.Equal ( 149.0, read.Channels[0].buffer[149] );
				// Speed was -i at sample i, so index 77 holds -77.
				Assert.Equal ( -77.0, read.Channels[1].buffer[77] );
			}
			File.Delete ( file );
			File.Delete ( trace );
		}

		[Fact]
		public void LoadedTraceTakesTheTablesTimeBase()
		{
			string trace = Path.Combine ( Path.GetTempPath (), "scope-timebase-test.csv" );
			using ( Tritex ui = new Tritex () )
			{
				ExApplication app = new ExApplication ();
				app.OnLoad ( ui );
				Variable pos = AppVar ( app, "Pos" );
				PagePage page;
				PageScope scope = NewScope ( app, out page );
				scope.Channels[0].VariableName = "Application.Pos";
				scope.Timebase = 0.5;
				scope.DataBufferSize = PageScope.ScreenSamples;
				// The time stamps written to the trace do not differ by exactly 0.5 in floating
				// point, yet LoadTrace must give back exactly 0.5.
				FeedFlat ( scope, pos, PageScope.ScreenSamples + 10 );	// times 0.5, 0.55, ... give 0.5000000000000004
				scope.SaveTrace ( trace );
				scope.Timebase = 0.1;
				scope.LoadTrace ( trace );
				Assert.Equal ( 0.5, scope.Timebase );

				// A time base a few ulps under 0.5 must still show as "0.5" in the properties
				// dialog's time base box.
				scope.Timebase = 0.49999999999999972;	// as the unrounded load left it in a page
				using ( PageScopePropertiesDlg dlg = new PageScopePropertiesDlg ( scope, app ) )
					Assert.Equal ( "0.5", MainFormTests.Field<System.Windows.Forms.ComboBox> ( dlg, "timebase" ).Text );
			}
			File.Delete ( trace );
		}

		[Fact]
		public void TimeBaseChangeWhileRunningStartsTheSamplesAfresh()
		{
			using ( Tritex ui = new Tritex () )
			{
				ExApplication app = new ExApplication ();
				app.OnLoad ( ui );
				Variable pos = AppVar ( app, "Pos" );
				PagePage page;
				PageScope scope = NewScope ( app, out page );
				scope.Channels[0].VariableName = "Application.Pos";
				// ScopeAuto starts sampling. After 150 samples the time base change must drop them
				// all, so the next sample becomes the first.
				scope.ScopeAuto ();
				FeedFlat ( scope, pos, 150 );
				scope.Timebase = 0.2;
				Feed ( scope, pos, 7 );
				Assert.Equal ( 1, scope.sampleCount );
				Assert.Equal ( 7.0, scope.Channels[0].buffer[0] );
				scope.ScopeStop ();
			}
		}

		[Fact]
		public void TriggerFiresOnceInSingleOnEitherEdgeAndRearmsInNormal()
		{
			using ( Tritex ui = new Tritex () )
			{
				ExApplication app = new ExApplication ();
				app.OnLoad ( ui );
				Variable pos = AppVar ( app, "Pos" );
				PagePage page;
				PageScope scope = NewScope ( app, out page );
				scope.Channels[0].VariableName = "Application.Pos";
				scope.TriggerLevel = 5;

				scope.ScopeSingle ();
				// At level 5 a sample exactly at the level counts as crossing, so 0 to 5 triggers
				// at sample 1 and sweepStart keeps that first crossing.
				Feed ( scope, pos, 0, 5, 9, 0, 10 );		// rising crossings at samples 1 and 4
				Assert.Equal ( 1, scope.sweepStart );
				// Indices 1 to 4 are already in the sweep, and ScreenSamples - 5 more leave it one
				// short of a full screen. The next sample completes the sweep and SINGLE stops.
				FeedFlat ( scope, pos, PageScope.ScreenSamples - 5 );
				Assert.Equal ( ScopeMode.SINGLE, scope.mode );
				FeedFlat ( scope, pos, 1 );
				Assert.Equal ( ScopeMode.STOP, scope.mode );

				scope.FallingEdge = true;
				scope.ScopeSingle ();
				long start = scope.sampleCount;
				// On a falling edge 10 to 6 stays above 5, 6 to 5 reaches the level at +3 and 10
				// to 0 crosses at +5, while 0 to 10 at +1 is rising.
				Feed ( scope, pos, 0, 10, 6, 5, 10, 0 );	// falling crossings at +3 and +5, none at +1
				Assert.Equal ( start + 3, scope.sweepStart );

				scope.FallingEdge = false;
				// NORMAL mode rearms the trigger after each full sweep instead of stopping.
				scope.SetMode ( ScopeMode.NORMAL );
				start = scope.sampleCount;
				Feed ( scope, pos, 0, 10 );
				Assert.Equal ( start + 1, scope.sweepStart );
				// The sweep began at start + 1 with one sample. ScreenSamples - 2 more bring it to
				// ScreenSamples - 1, and the 10 at start + ScreenSamples completes it, so that
				// rising crossing is ignored. The next crossing is at start + ScreenSamples + 2.
				FeedFlat ( scope, pos, PageScope.ScreenSamples - 2 );
				Feed ( scope, pos, 10 );					// a crossing within the sweep is ignored
				Assert.Equal ( start + 1, scope.sweepStart );
				Feed ( scope, pos, 0, 10 );					// the next sweep triggers again
				Assert.Equal ( start + PageScope.ScreenSamples + 2, scope.sweepStart );
				Assert.Equal ( ScopeMode.NORMAL, scope.mode );
				scope.ScopeStop ();
			}
		}

		[Fact]
		public void SamplesLandAtTheTimeBaseAndScaleWithTheChannel()
		{
			using ( Tritex ui = new Tritex () )
			{
				ExApplication app = new ExApplication ();
				app.OnLoad ( ui );
				Variable pos = AppVar ( app, "Pos" );
				PagePage page;
				PageScope scope = NewScope ( app, out page );
				Channel ch = scope.Channels[0];
				ch.VariableName = "Application.Pos";
				scope.Timebase = 0.02;						// 2 ms a sample
				pos.SetValue ( 4 );

				Stopwatch watch = Stopwatch.StartNew ();
				scope.ScopeAuto ();
				Thread.Sleep ( 100 );
				// OnTimerTick is invoked directly after the 100 ms sleep and is expected to take
				// every sample due since ScopeAuto. At 2 ms each that is at least 50 and at most
				// elapsed ms / 2 + 1.
				typeof ( PageScope ).GetMethod ( "OnTimerTick", BindingFlags.Instance | BindingFlags.NonPublic ).Invoke ( scope, new object[] { null, EventArgs.Empty } );
				long taken = scope.sampleCount;
				Assert.InRange ( taken, 50, watch.ElapsedMilliseconds / 2 + 1 );
				Assert.Equal ( 4.0, ch.buffer[taken - 1] );
				scope.ScopeStop ();

				// A 440 x 220 control leaves a 400 x 200 plot: 20 pixels a division, centre at 100.
				Rectangle rect = new Rectangle ( 0, 0, 440, 220 );
				Rectangle plot = new Rectangle ( 40, 0, 400, 200 );
				ch.Vscale = 2;
				ch.Voffset = 1;
				Assert.Equal ( 40f, scope.ToY ( ch, ch.buffer[0], plot, 0, 0 ) );	// 4 / 2 + 1 = 3 divisions up
				ch.Vscale = 4;
				// With Vscale 4 the value sits 4 / 4 + 1 = 2 divisions up, so 100 - 2 × 20 = 60.
				Assert.Equal ( 60f, scope.ToY ( ch, ch.buffer[0], plot, 0, 0 ) );
				// With the channel's scale, Vscale 50 would put 10 at 100 - 10 / 50 × 20 = 96, so
				// the result of 50 shows that AutoScaling does not use the channel's Vscale.
				scope.AutoScaling = true;
				ch.Vscale = 50;
				ch.Voffset = 0;
				Assert.Equal ( 50f, scope.ToY ( ch, 10, plot, 0, 10 ) );			// top of a half-height fit
			}
		}
	}
}
