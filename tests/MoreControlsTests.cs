/*
 * Builds in-memory applications with variables and lists, puts page controls on a new page, and
 * checks how each control reads, shows and writes its variable. Some tests save pages to temporary
 * files and reopen them to compare. The shared helpers create an application variable, a list of
 * entries, a page already loaded into the application and in edit mode, and a reflection call for
 * handlers the tests invoke directly. Tests that drive controls at run time turn edit mode off
 * before adding them. Each test makes its own Tritex and application, so no state passes between
 * tests.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Melvanex.ExForms;
using Melvanex.ExPageControls;
using Melvanex.ExSequences;
using Melvanex.ExVariables;
using Xunit;

namespace Melvanex.Tests
{
	/// <summary>
	/// Twelve more page controls on a page: their rules, and a page holding
	/// them all saved and opened again.
	/// </summary>
	public class MoreControlsTests
	{
		/// <summary>
		/// Adds a named variable of the given type and value to the application's own variables, so
		/// page controls can refer to it as Application.&lt;name&gt;.
		/// </summary>
		private static Variable AppVar( ExApplication app, string name, VarType type, double value )
		{
			Variable v = new Variable ();
			v.Name = name;
			v.DisplayName = name;
			v.VarType = type;
			v.SetValue ( value );
			app.Vcollection.Variables.Add ( v );
			return v;
		}

		/// <summary>
		/// Each value N becomes an entry named EntryN, shown as "Even N" or "Odd N", with value N;
		/// for 3, 4, 5 that gives "Odd 3", "Even 4", "Odd 5", the texts the enumeration and select
		/// boxes show.
		/// </summary>
		private static Vcollection AppList( ExApplication app, string name, params uint[] values )
		{
			Vcollection list = new Vcollection ();
			list.Name = list.DisplayName = name;
			foreach ( uint value in values )
			{
				Variable v = new Variable ();
				v.Name = "Entry" + value;
				v.DisplayName = ( value % 2 == 0 ? "Even " : "Odd " ) + value;
				v.SetValue ( value );
				list.Variables.Add ( v );
			}
			app.Vcollection.Vcollections.Add ( list );
			return list;
		}

		/// <summary>
		/// The page is loaded into the application and added to its pages before edit mode is
		/// turned on; callers that need controls to act on variables switch edit mode off again
		/// before adding controls.
		/// </summary>
		private static PagePage NewPage( ExApplication app )
		{
			PagePage page = new PagePage ();
			page.Size = new Size ( 800, 600 );
			page.OnLoad ( app );
			app.Pages.Add ( page );
			page.IsEditMode = true;
			return page;
		}

		/// <summary>
		/// Invokes an instance method by name, public or not, so event handlers and dialog steps
		/// can be fired by hand.
		/// </summary>
		private static void Call( object o, string method, params object[] args )
		{
			o.GetType ().GetMethod ( method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public ).Invoke ( o, args );
		}

		[Fact]
		public void PageKeepsAllTwelveWhenSavedAndOpened()
		{
			string file = Path.Combine ( Path.GetTempPath (), "more-controls-test.epag" );
			using ( Tritex ui = new Tritex () )
			{
				ExApplication app = new ExApplication ();
				app.OnLoad ( ui );
				AppVar ( app, "Speed", VarType.UINT16, 0x35 );
				AppList ( app, "Modes", 3, 4, 5 );
				PagePage page = NewPage ( app );

				// The label text embeds the variable; Speed is 0x35, which is 53, so the label
				// shows "Speed 53 rpm".
				PageLabel label = (PageLabel)page.AddNewControl ( "Label", new Point ( 10, 10 ) );
				label.Text = "Speed <*Application.Speed*> rpm";
				PageButton button = (PageButton)page.AddNewControl ( "Button", new Point ( 10, 40 ) );
				button.Text = "Go";
				button.FlatStyle = FlatStyle.Flat;
				// The panel is placed at (500, 400) so that a control dropped later at (510, 410)
				// lands inside it.
				PagePanel panel = (PagePanel)page.AddNewControl ( "Panel", new Point ( 500, 400 ) );
				panel.GradientEndColor = Color.FromArgb ( 0x10, 0x20, 0x30 ).Name;
				PageLed led = (PageLed)page.AddNewControl ( "Led", new Point ( 10, 70 ) );
				led.VariableName = "Application.Speed";
				// Pattern 4 against Speed 0x35 (binary 110101): bit 2 is set, so the reopened LED
				// is expected to be active.
				led.Pattern = "4";
				led.Circular = true;
				PageMeter meter = (PageMeter)page.AddNewControl ( "Meter", new Point ( 40, 70 ) );
				meter.VariableName = "Application.Speed";
				// With Maximum 106 and Speed 53, the meter level is 53 / 106 = 0.5, checked after
				// reopening.
				meter.Maximum = "106";
				meter.Horizontal = true;
				PageEnumMonitor enumMonitor = (PageEnumMonitor)page.AddNewControl ( "EnumMonitor", new Point ( 100, 10 ) );
				enumMonitor.VariableName = "Application.Speed";
				enumMonitor.VariablesList = "Application.Modes";
				// Mask 15 keeps the low four bits of 0x35, giving 5, which picks the list entry
				// shown as "Odd 5".
				enumMonitor.Mask = "15";
				PageTreeView2 tree = (PageTreeView2)page.AddNewControl ( "TreeView2", new Point ( 200, 10 ) );
				tree.Variable2Name = "Application.Speed";
				PageEditBox editBox = (PageEditBox)page.AddNewControl ( "EditBox", new Point ( 10, 200 ) );
				editBox.DisplayScale = "0.5";
				PageCheckBox checkBox = (PageCheckBox)page.AddNewControl ( "CheckBox", new Point ( 10, 230 ) );
				checkBox.Pattern = "16";
				PageEditBar bar = (PageEditBar)page.AddNewControl ( "EditBar (Vertical)", new Point ( 300, 200 ) );
				bar.Minimum = "-5";
				PageSelectBox select = (PageSelectBox)page.AddNewControl ( "SelectBox", new Point ( 10, 260 ) );
				select.MaxCount = 2;
				PageSpinBox spin = (PageSpinBox)page.AddNewControl ( "SpinBox", new Point ( 10, 290 ) );
				spin.Increment = 5;
				// This control falls inside the panel, so its control's parent becomes the panel's
				// control rather than the page.
				PageControl inPanel = page.AddNewControl ( "Label", new Point ( 510, 410 ) );
				Assert.Same ( panel.Control, inPanel.Control.Parent );
				Assert.Equal ( "Speed 53 rpm", label.Control.Text );
				Assert.Equal ( "Odd 5", enumMonitor.Control.Text );
				Assert.Equal ( DialogResult.OK, page.SaveAs ( file ) );

				PagePage read = ui.OpenPage ( file, app );
				Assert.False ( read.IsModified );
				// Thirteen controls were added, but one sits in the panel, so the page lists
				// twelve and the panel holds the thirteenth in its own PageControls.
				Assert.Equal ( 12, read.PageControls.Count );
				// Copying into an array gives positional access; the indexes follow the order in
				// which the controls were added.
				PageControl[] c = new PageControl[12];
				read.PageControls.CopyTo ( c, 0 );
				Assert.Equal ( "Speed 53 rpm", c[0].Control.Text );
				Assert.Equal ( new object[] { "Go", FlatStyle.Flat }, new object[] { ( (PageButton)c[1] ).Text, ( (PageButton)c[1] ).FlatStyle } );
				Assert.Equal ( panel.GradientEndColor, ( (PagePanel)c[2] ).GradientEndColor );
				Assert.Same ( c[2].Control, ( (PagePanel)c[2] ).PageControls[0].Control.Parent );
				Assert.True ( ( (PageLed)c[3] ).IsActive && ( (PageLed)c[3] ).Circular );
				Assert.Equal ( 0.5, ( (ExMeter)( (PageMeter)c[4] ).Control ).Level );
				Assert.True ( ( (PageMeter)c[4] ).Horizontal );
				Assert.Equal ( "Odd 5", c[5].Control.Text );
				Assert.Equal ( "Application.Speed", ( (PageTreeView2)c[6] ).Variable2Name );
				Assert.Equal ( "0.5", ( (PageEditBox)c[7] ).DisplayScale );
				Assert.Equal ( "16", ( (PageCheckBox)c[8] ).Pattern );
				// The vertical variant of the edit bar reopens with Horizontal false and its
				// Minimum kept as text.
				Assert.Equal ( new object[] { "-5", false }, new object[] { ( (PageEditBar)c[9] ).Minimum, ( (PageEditBar)c[9] ).Horizontal } );
				Assert.Equal ( 2, ( (PageSelectBox)c[10] ).MaxCount );
				Assert.Equal ( 5, ( (PageSpinBox)c[11] ).Increment );
				Assert.Equal ( editBox.Location, c[7].Location );
			}
			File.Delete ( file );
		}

		[Fact]
		public void HorizontalEditBarKeepsItsSizeWhenSavedAndOpened()
		{
			string file = Path.Combine ( Path.GetTempPath (), "editbar-test.epag" );
			using ( Tritex ui = new Tritex () )
			{
				ExApplication app = new ExApplication ();
				app.OnLoad ( ui );
				PagePage page = NewPage ( app );
				// Only a horizontal edit bar is placed; after reopening, both its orientation and
				// a 150 by 45 size must come back.
				page.AddNewControl ( "EditBar (Horizontal)", new Point ( 5, 5 ) );
				Assert.Equal ( DialogResult.OK, page.SaveAs ( file ) );

				PageEditBar bar = (PageEditBar)ui.OpenPage ( file, app ).PageControls[0];
				Assert.Equal ( new object[] { true, new Size ( 150, 45 ) }, new object[] { bar.Horizontal, bar.Size } );
			}
			File.Delete ( file );
		}

		[Fact]
		public void LedLightsWhenEveryPatternBitIsSetAndBlinks()
		{
			using ( Tritex ui = new Tritex () )
			{
				ExApplication app = new ExApplication ();
				app.OnLoad ( ui );
				// Status is 0x07 and the pattern variable 0x05; 7 AND 5 gives 5, so every pattern
				// bit is set and the LED starts active and lime.
				Variable status = AppVar ( app, "Status", VarType.UINT32, 0x07 );
				Variable pattern = AppVar ( app, "Ready", VarType.UINT32, 0x05 );
				PageLed led = (PageLed)NewPage ( app ).AddNewControl ( "Led", new Point ( 5, 5 ) );
				led.VariableName = "Application.Status";
				led.Pattern = "Application.Ready";
				ExLed lamp = (ExLed)led.Control;
				Assert.True ( led.IsActive );
				Assert.Equal ( Color.Lime, lamp.LedColor );
				// 6 AND 5 gives 4; bit 0 is missing, so the LED goes off and shows green.
				status.SetValue ( 0x06 );
				Assert.False ( led.IsActive );
				Assert.Equal ( Color.Green, lamp.LedColor );
				// Narrowing the pattern to 0x02: 6 AND 2 gives 2, so the LED lights again with the
				// status unchanged.
				pattern.SetValue ( 0x02 );
				Assert.True ( led.IsActive );

				// the high word of an array pattern picks the variable's 16-bit word
				led.ArrayVariable = true;
				// High word 1 selects the status's second 16-bit word, which is 0 for 0x06, so bit
				// 1 of the low pattern word is missing.
				pattern.SetValue ( 0x10002u );
				Assert.False ( led.IsActive );
				// 0x20000 holds 2 in its second word, which matches the low pattern word 2.
				status.SetValue ( 0x20000u );
				Assert.True ( led.IsActive );

				led.Blink = true;
				led.Delay = 250;
				// Each blink tick is fired by hand; from the lit state the first tick shows green
				// and the second lime again.
				Call ( led, "OnBlinkTick", null, EventArgs.Empty );
				Assert.Equal ( Color.Green, lamp.LedColor );
				Call ( led, "OnBlinkTick", null, EventArgs.Empty );
				Assert.Equal ( Color.Lime, lamp.LedColor );
			}
		}

		[Fact]
		public void MeterAndEditBarHoldTheirRange()
		{
			using ( Tritex ui = new Tritex () )
			{
				ExApplication app = new ExApplication ();
				app.OnLoad ( ui );
				// Speed 20 between Minimum 10 and Maximum Top 30 gives the level (20 - 10) / (30 -
				// 10) = 0.5.
				Variable speed = AppVar ( app, "Speed", VarType.INT32, 20 );
				Variable top = AppVar ( app, "Top", VarType.INT32, 30 );
				PagePage page = NewPage ( app );
				PageMeter meter = (PageMeter)page.AddNewControl ( "Meter", new Point ( 5, 5 ) );
				meter.VariableName = "Application.Speed";
				meter.Minimum = "10";
				meter.Maximum = "Application.Top";
				ExMeter bar = (ExMeter)meter.Control;
				Assert.Equal ( 0.5, bar.Level );
				// 50 is above the maximum 30, so the level is held at 1.0.
				speed.SetValue ( 50 );
				Assert.Equal ( 1.0, bar.Level );
				// Raising Top to 110 recomputes the level without a new speed: (50 - 10) / (110 -
				// 10) = 0.4, compared to six decimal places.
				top.SetValue ( 110 );
				Assert.Equal ( 0.4, bar.Level, 6 );
				// -3 is below Minimum 10, so the level is held at 0.0.
				speed.SetValue ( -3 );
				Assert.Equal ( 0.0, bar.Level );

				// Edit mode is switched off before the edit bar is added, so its track bar works
				// on the variable.
				page.IsEditMode = false;
				PageEditBar editBar = (PageEditBar)page.AddNewControl ( "EditBar (Horizontal)", new Point ( 100, 5 ) );
				editBar.VariableName = "Application.Speed";
				editBar.Minimum = "-10";
				editBar.Maximum = "Application.Top";
				TrackBar track = (TrackBar)editBar.Control;
				// The track bar takes its limits from Minimum -10 and Top 110, and its value from
				// Speed, still -3.
				Assert.Equal ( new[] { -10, 110, -3 }, new[] { track.Minimum, track.Maximum, track.Value } );
				// 500 exceeds the maximum 110, so the track bar shows 110.
				speed.SetValue ( 500 );
				Assert.Equal ( 110, track.Value );
				track.Value = 42;
				// After Value is set, the scroll handler is called directly, and it writes 42 back
				// to Speed.
				Call ( editBar, "OnScroll", track, EventArgs.Empty );
				Assert.Equal ( 42.0, speed.GetDouble () );
			}
		}

		[Fact]
		public void EditBoxScalesFormatsAndRefusesNonNumber()
		{
			using ( Tritex ui = new Tritex () )
			{
				ExApplication app = new ExApplication ();
				app.OnLoad ( ui );
				// Current 25 with display scale Units 0.1 shows 25 × 0.1 = 2.5 in the "0.00"
				// format.
				Variable current = AppVar ( app, "Current", VarType.INT16, 25 );
				AppVar ( app, "Units", VarType.DOUBLE, 0.1 );
				PagePage page = NewPage ( app );
				page.IsEditMode = false;
				PageEditBox editBox = (PageEditBox)page.AddNewControl ( "EditBox", new Point ( 5, 5 ) );
				editBox.VariableName = "Application.Current";
				editBox.DisplayScale = "Application.Units";
				editBox.DisplayFormat = "0.00";
				TextBox box = (TextBox)editBox.Control;
				Assert.Equal ( 2.5.ToString ( "0.00" ), box.Text );

				// Typed text that has not been entered turns the box red.
				box.Text = 3.7.ToString ();
				Assert.Equal ( PageControl.ColorFromName ( "Red" ), box.ForeColor );
				// Enter divides by the scale: 3.7 / 0.1 = 37 goes to Current, and the box is
				// reformatted to the "0.00" form of 3.7.
				editBox.Enter ();
				Assert.Equal ( 37.0, current.GetDouble () );
				Assert.Equal ( 3.7.ToString ( "0.00" ), box.Text );

				// Text that is not a number is refused on Enter: Current stays 37 and the box
				// shows the last value again.
				box.Text = "fast";
				editBox.Enter ();
				Assert.Equal ( 37.0, current.GetDouble () );
				Assert.Equal ( 3.7.ToString ( "0.00" ), box.Text );
			}
		}

		[Fact]
		public void SelectBoxListsFilteredEntriesAndWritesTheMaskedChoice()
		{
			using ( Tritex ui = new Tritex () )
			{
				ExApplication app = new ExApplication ();
				app.OnLoad ( ui );
				// Mode 0xF4 masked with 15 gives 4, so the entry shown as "Even 4" is selected
				// among all five.
				Variable mode = AppVar ( app, "Mode", VarType.UINT16, 0xF4 );
				AppList ( app, "Modes", 2, 3, 4, 5, 6 );
				PagePage page = NewPage ( app );
				page.IsEditMode = false;
				PageSelectBox select = (PageSelectBox)page.AddNewControl ( "SelectBox", new Point ( 5, 5 ) );
				select.IsVariables = true;
				select.VariableName = "Application.Mode";
				select.VariablesList = "Application.Modes";
				select.Mask = "15";
				ComboBox combo = (ComboBox)select.Control;
				Assert.Equal ( 5, combo.Items.Count );
				Assert.Equal ( "Even 4", combo.SelectedItem );

				// Filter "Odd" leaves "Odd 3" and "Odd 5"; Mode's masked value 4 is not among
				// them, so nothing is selected.
				select.Filter0 = "Odd";
				Assert.Equal ( new object[] { "Odd 3", "Odd 5" }, new object[] { combo.Items[0], combo.Items[1] } );
				Assert.Equal ( -1, select.GetSelectedIndex () );
				// Choosing "Odd 5" puts 5 into the masked bits and keeps the rest: 0xF0 | 5 =
				// 0xF5.
				select.SetSelectedIndex ( 1 );
				Assert.Equal ( 0xF5u, mode.GetUint32 () );
				Assert.Equal ( "Odd 5", combo.SelectedItem );

				// With the filter cleared and MaxCount 3, only three entries remain listed and no
				// entry is selected.
				select.Filter0 = "";
				select.MaxCount = 3;
				Assert.Equal ( 3, combo.Items.Count );
				Assert.Equal ( -1, combo.SelectedIndex );
			}
		}

		[Fact]
		public void SpinBoxKeepsItsLimitsAndCheckBoxItsPattern()
		{
			using ( Tritex ui = new Tritex () )
			{
				ExApplication app = new ExApplication ();
				app.OnLoad ( ui );
				// Speed 80 with display scale 0.5 shows 40; the limits 10 and 50 apply to the
				// shown value.
				Variable speed = AppVar ( app, "Speed", VarType.UINT16, 80 );
				Variable flags = AppVar ( app, "Flags", VarType.UINT16, 0x12 );
				PagePage page = NewPage ( app );
				page.IsEditMode = false;

				PageSpinBox spin = (PageSpinBox)page.AddNewControl ( "SpinBox", new Point ( 5, 5 ) );
				spin.VariableName = "Application.Speed";
				spin.Minimum = 10;
				spin.Maximum = 50;
				spin.DisplayScale = "0.5";
				NumericUpDown updown = (NumericUpDown)spin.Control;
				Assert.Equal ( 40m, updown.Value );
				// One step up shows 41, which is written back as 41 / 0.5 = 82.
				updown.UpButton ();
				Assert.Equal ( 82.0, speed.GetDouble () );
				// 300 shows as 150 and is held at the upper limit 50; 4 shows as 2 and is held at
				// the lower limit 10.
				speed.SetValue ( 300 );
				Assert.Equal ( 50m, updown.Value );
				speed.SetValue ( 4 );
				Assert.Equal ( 10m, updown.Value );
				// A step down from the lower limit writes nothing, so Speed stays 4.
				updown.DownButton ();
				Assert.Equal ( 4.0, speed.GetDouble () );
				// Its properties dialog steps the increment down to 0 and no further.
				using ( PageSpinBoxPropertiesDlg dlg = new PageSpinBoxPropertiesDlg ( spin, app ) )
				{
					dlg.Show ();
					NumericUpDown increment = MainFormTests.Field<NumericUpDown> ( dlg, "increment" );
					increment.DownButton ();
					increment.DownButton ();
					// The dialog's UnLoad is called through reflection; afterwards the spin box's
					// Increment reads 0.
					Call ( dlg, "UnLoad" );
				}
				Assert.Equal ( 0, spin.Increment );

				PageCheckBox check = (PageCheckBox)page.AddNewControl ( "CheckBox", new Point ( 5, 50 ) );
				check.VariableName = "Application.Flags";
				// Flags 0x12 AND pattern 6 gives 2, not 6, so the box starts unchecked.
				check.Pattern = "6";
				CheckBox box = (CheckBox)check.Control;
				Assert.False ( box.Checked );
				// Checking sets the pattern bits: 0x12 | 6 = 0x16.
				box.Checked = true;
				Assert.Equal ( 0x16u, flags.GetUint32 () );
				// Unchecking clears them: 0x16 AND NOT 6 = 0x10, and the box follows.
				check.OnCheckBoxCheckUnCheck ( false );
				Assert.Equal ( 0x10u, flags.GetUint32 () );
				Assert.False ( box.Checked );
				// 0x0E AND 6 = 6, so a change on the variable side checks the box.
				flags.SetValue ( 0x0E );
				Assert.True ( box.Checked );
			}
		}

		[Fact]
		public void SequencerShowsTheExecutingStepsStatusText()
		{
			string file = Path.Combine ( Path.GetTempPath (), "sequencer-test.epag" );
			using ( Tritex ui = new Tritex () )
			{
				ExApplication app = new ExApplication ();
				app.OnLoad ( ui );
				PagePage page = NewPage ( app );
				PageButton button = (PageButton)page.AddNewControl ( "Button", new Point ( 10, 10 ) );
				// Two timed steps of 300 each carry the texts that the sequencer control is
				// expected to show in turn.
				foreach ( string text in new[] { "First", "Second" } )
				{
					SequenceStep step = new SequenceStep ();
					step.Action = StepAction.WaitTime;
					step.Op1 = "300";
					step.Text = text;
					button.Sequence.Add ( step );
				}
				page.AddNewControl ( "Sequencer", new Point ( 10, 40 ) );
				Assert.Equal ( DialogResult.OK, page.SaveAs ( file ) );

				// opened again, it follows the button's sequence
				PagePage read = ui.OpenPage ( file, app );
				// The button and the sequencer come back at indexes 0 and 1, in the order they
				// were added.
				Sequence seq = ( (PageButton)read.PageControls[0] ).Sequence;
				Control shown = read.PageControls[1].Control;
				List<string> seen = new List<string> ();
				// The loop pumps messages so the sequence advances, for at most five seconds, and
				// records each non-empty text that differs from the last one recorded, so a text
				// shown over many turns counts once.
				seq.StartSequence ();
				DateTime end = DateTime.Now.AddSeconds ( 5 );
				while ( seq.Status == SequenceStatus.Executing && DateTime.Now < end )
				{
					Application.DoEvents ();
					if ( shown.Text.Length > 0 && ( seen.Count == 0 || seen[seen.Count - 1] != shown.Text ) )
						seen.Add ( shown.Text );
				}
				Assert.Equal ( new[] { "First", "Second", "Sequence completed" }, seen );
			}
			File.Delete ( file );
		}
	}
}
