/*
 * Drives page controls through a page inside the main form the way the designer does. Each test
 * builds an application with its own variables and adds controls by kind name at points. It then
 * checks values, nesting, visibility, dialogs, or a save and reopen. A control dropped at a point
 * inside a group box or tab control becomes that container's child, and several tests rely on
 * this. Private handlers such as OnDelete are reached by name through Call, and dialogs that keep
 * the caller waiting are answered by a polling timer from Answer.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Melvanex.ExForms;
using Melvanex.ExPageControls;
using Melvanex.ExVariables;
using Xunit;

namespace Melvanex.Tests
{
	/// <summary>
	/// Page controls: eight kinds on a page, designed, saved and opened again.
	/// </summary>
	public class ControlsTests
	{
		/// <summary>
		/// Adds a variable to the application's top collection, with the same text as name and
		/// display name, so tests can bind to it as "Application." plus the name. The variable is
		/// returned so a test can change its value later and watch the bound controls follow.
		/// </summary>
		private static Variable AppVar( ExApplication app, string name, VarType type, uint value )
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
		/// Loads the page against the application before adding it to the application's pages, and
		/// switches it to edit mode last, so the tests' AddNewControl calls run on a page that is
		/// being designed.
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
		/// Finds an instance method by name, public or not, and invokes it with args as its
		/// parameters. GetMethod gives null when no method has that name, so Invoke then fails with
		/// a NullReferenceException; an overloaded name makes GetMethod throw
		/// AmbiguousMatchException.
		/// </summary>
		private static void Call( object o, string method, params object[] args )
		{
			o.GetType ().GetMethod ( method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public ).Invoke ( o, args );
		}

		/// <summary>
		/// Polls every 50 ms for a visible open form of type T and hands the first one found to
		/// user. A Windows Forms timer ticks on the UI thread's message loop, so this can act on a
		/// dialog that the code under test shows and waits on. Callers dispose the returned timer
		/// through using once that call returns.
		/// </summary>
		private static Timer Answer<T>( Action<T> user ) where T : Form
		{
			Timer answer = new Timer ();
			answer.Interval = 50;
			answer.Tick += delegate
			{
				foreach ( Form f in Application.OpenForms )
				{
					if ( f is T && f.Visible )
					{
						// Stopping before the callback keeps a later tick from reaching the same
						// dialog again while the callback, for example a PerformClick, is still
						// running.
						answer.Stop ();
						user ( (T)f );
						return;
					}
				}
			};
			answer.Start ();
			return answer;
		}

		[Fact]
		public void PageKeepsItsControlsWhenSavedAndOpened()
		{
			// Fixed name in the temp directory; the file is deleted after the using block ends.
			string file = Path.Combine ( Path.GetTempPath (), "controls-test.epag" );
			using ( Tritex ui = new Tritex () )
			{
				ExApplication app = new ExApplication ();
				app.OnLoad ( ui );
				AppVar ( app, "Speed", VarType.UINT16, 7 );
				PagePage page = NewPage ( app );

				// The group at (10,10), 200 by 150, covers (30,40), so the radio button added next
				// becomes its child. Likewise the tab control at (250,10), 300 by 200, covers both
				// (300,100) and (280,80).
				PageGroupBox group = (PageGroupBox)page.AddNewControl ( "GroupBox", new Point ( 10, 10 ) );
				group.Size = new Size ( 200, 150 );
				group.Title = "Mode";
				PageRadioButton radio = (PageRadioButton)page.AddNewControl ( "RadioButton", new Point ( 30, 40 ) );
				radio.Pattern = "5";
				radio.Mask = "15";
				PageTabControl tabs = (PageTabControl)page.AddNewControl ( "TabControl", new Point ( 250, 10 ) );
				tabs.Size = new Size ( 300, 200 );
				// Both tab pages are dropped at a point inside the tab control and so become its
				// pages; the first keeps its default title.
				page.AddNewControl ( "TabPage", new Point ( 300, 100 ) );
				PageTabPage second = (PageTabPage)page.AddNewControl ( "TabPage", new Point ( 300, 100 ) );
				second.Title = "Second";
				// Added while the first tab page is selected, the monitor lands on that page,
				// which is where the reopened page looks for it.
				PageMonitor monitor = (PageMonitor)page.AddNewControl ( "Monitor", new Point ( 280, 80 ) );
				// Speed is 7 and the scale is 2, so once both are set the label reads 14.
				monitor.VariableName = "Application.Speed";
				monitor.DisplayScale = "2";
				// The Name of a colour built from ARGB values is its hex text, and that text is
				// what ForeColor holds; the reopened monitor must give back the same text.
				monitor.ForeColor = Color.FromArgb ( 0x11, 0x22, 0x33 ).Name;
				monitor.Font = new Font ( FontFamily.GenericSansSerif, 12, FontStyle.Bold );
				PageTreeView tree = (PageTreeView)page.AddNewControl ( "TreeView", new Point ( 10, 250 ) );
				tree.Mask = "240";
				PageTranView tran = (PageTranView)page.AddNewControl ( "TranView", new Point ( 200, 250 ) );
				tran.First = true;
				PagePictureBox picture = (PagePictureBox)page.AddNewControl ( "Picture", new Point ( 10, 450 ) );
				picture.ImageFile = "~/logo.png";
				Assert.Equal ( "14", ( (Label)monitor.Control ).Text );
				Assert.True ( page.IsModified );
				Assert.Equal ( DialogResult.OK, page.SaveAs ( file ) );

				PagePage read = ui.OpenPage ( file, app );
				// A page freshly opened from the file must start unmodified.
				Assert.False ( read.IsModified );
				// Only the five top-level controls count here: the radio button and the monitor
				// are held by their containers, not by the page.
				Assert.Equal ( 5, read.PageControls.Count );
				PageGroupBox g = (PageGroupBox)read.PageControls[0];
				Assert.Equal ( "Mode", g.Title );
				PageRadioButton r = (PageRadioButton)g.PageControls[0];
				Assert.Equal ( new[] { "5", "15" }, new[] { r.Pattern, r.Mask } );
				// The nesting must hold among the WinForms controls too, not only in the
				// PageControls lists.
				Assert.Same ( g.Control, r.Control.Parent );
				PageTabControl t = (PageTabControl)read.PageControls[1];
				Assert.Equal ( 2, ( (TabControl)t.Control ).TabPages.Count );
				Assert.Equal ( "Second", ( (PageTabPage)t.TabPages[1] ).Title );
				PageMonitor m = (PageMonitor)( (PageTabPage)t.TabPages[0] ).PageControls[0];
				Assert.Equal ( monitor.Name, m.Name );
				Assert.Equal ( monitor.Location, m.Location );
				Assert.Equal ( monitor.ForeColor, m.ForeColor );
				Assert.Equal ( monitor.FontText, m.FontText );
				// The reopened monitor rebinds to Speed and scales it again: 7 × 2 gives 14.
				Assert.Equal ( "14", ( (Label)m.Control ).Text );
				Assert.Equal ( "240", ( (PageTreeView)read.PageControls[2] ).Mask );
				Assert.True ( ( (PageTranView)read.PageControls[3] ).First );
				Assert.Equal ( "~/logo.png", ( (PagePictureBox)read.PageControls[4] ).ImageFile );
			}
			File.Delete ( file );
		}

		[Fact]
		public void MonitorShowsLocalVariableScaledOffsetAndFormatted()
		{
			using ( Tritex ui = new Tritex () )
			{
				ExApplication app = new ExApplication ();
				app.OnLoad ( ui );
				Variable speed = AppVar ( app, "Speed", VarType.INT32, 10 );
				PageMonitor monitor = (PageMonitor)NewPage ( app ).AddNewControl ( "Monitor", new Point ( 5, 5 ) );
				monitor.VariableName = "Application.Speed";
				// The label shows value × scale + offset: 10 × 0.5 − 1 = 4, formatted with 0.00;
				// after the change below, 31 × 0.5 − 1 = 14.5.
				monitor.DisplayScale = "0.5";
				monitor.DisplayOffset = "-1";
				monitor.DisplayFormat = "0.00";
				Label label = (Label)monitor.Control;
				// The expected texts are formatted with the current culture, so the decimal
				// separator matches the machine's.
				Assert.Equal ( 4.0.ToString ( "0.00" ), label.Text );
				speed.SetValue ( 31 );
				Assert.Equal ( 14.5.ToString ( "0.00" ), label.Text );
				// A scale starting with X switches to four-digit hex, and neither the scale nor
				// the offset applies any more: 31 shows as 001F, not 001E.
				monitor.DisplayScale = "X4";
				Assert.Equal ( "001F", label.Text );
				// A block range past the block's end shows the bytes that are there.
				Variable block = new Variable ();
				block.Name = "Block";
				block.VarType = VarType.BLOB;
				// Four bytes, at indices 0 to 3.
				block.SetValue ( "01 02 03 04" );
				app.Vcollection.Variables.Add ( block );
				monitor.VariableName = "Application.Block";
				monitor.VarType = VarType.UINT8;
				// Range 3 to 5 over four bytes gives only the byte at index 3, which is 04, still
				// shown in the X4 form as 0004.
				monitor.StartIndex = 3;
				monitor.EndIndex = 5;
				Assert.Equal ( "0004", label.Text );
				// A deleted monitor no longer follows its variables.
				monitor.VariableName = "Application.Speed";
				Call ( monitor, "OnDelete", null, EventArgs.Empty );
				speed.SetValue ( 40 );
				Assert.Equal ( "001F", label.Text );
			}
		}

		[Fact]
		public void RadioButtonAndTreeViewWriteTheMaskedValue()
		{
			using ( Tritex ui = new Tritex () )
			{
				ExApplication app = new ExApplication ();
				app.OnLoad ( ui );
				// Mode starts at 0xF3.
				Variable mode = AppVar ( app, "Mode", VarType.UINT16, 0xF3 );
				PagePage page = NewPage ( app );

				PageRadioButton radio = (PageRadioButton)page.AddNewControl ( "RadioButton", new Point ( 5, 5 ) );
				radio.VariableName = "Application.Mode";
				// A click writes the value with its mask bits replaced by the pattern: mask 15
				// clears the low four bits of 0xF3, leaving 0xF0, and pattern 5 makes it 0xF5.
				radio.Pattern = "5";
				radio.Mask = "15";
				Call ( radio, "OnRadioButtonClicked", radio.Control, EventArgs.Empty );
				Assert.Equal ( 0xF5u, mode.GetUint32 () );
				Assert.True ( ( (RadioButton)radio.Control ).Checked );

				// A sub-collection Modes with entries M0 and M9, valued 0 and 9, supplies the
				// tree's list. Tree node 0 is the collection, and its child 1 is M9.
				Vcollection modes = new Vcollection ();
				modes.Name = modes.DisplayName = "Modes";
				foreach ( uint value in new uint[] { 0, 9 } )
				{
					Variable v = new Variable ();
					v.Name = v.DisplayName = "M" + value;
					v.SetValue ( value );
					modes.Variables.Add ( v );
				}
				app.Vcollection.Vcollections.Add ( modes );
				PageTreeView tree = (PageTreeView)page.AddNewControl ( "TreeView", new Point ( 5, 100 ) );
				tree.VariableName = "Application.Mode";
				tree.VariablesList = "Application.Modes";
				tree.Mask = "15";
				// Choosing M9 puts 9 into the masked bits: 0xF3 becomes 0xF9.
				TreeNode nine = ( (TreeView)tree.Control ).Nodes[0].Nodes[1];
				Call ( tree, "OnSelectedNodeChanged", tree.Control, new TreeNodeMouseClickEventArgs ( nine, MouseButtons.Left, 1, 0, 0 ) );
				Assert.Equal ( 0xF9u, mode.GetUint32 () );
				Assert.Same ( nine, ( (TreeView)tree.Control ).SelectedNode );
				// A text variable picks its entry by name only.
				Variable speedName = new Variable ();
				speedName.Name = "SpeedName";
				speedName.VarType = VarType.STRING;
				app.Vcollection.Variables.Add ( speedName );
				PageTreeView names = (PageTreeView)page.AddNewControl ( "TreeView", new Point ( 5, 300 ) );
				// With IsName, the text variable's value M9 is matched against entry names, so the
				// second entry is selected.
				names.IsName = true;
				names.VariableName = "Application.SpeedName";
				names.VariablesList = "Application.Modes";
				speedName.SetValue ( "M9" );
				Assert.Same ( ( (TreeView)names.Control ).Nodes[0].Nodes[1], ( (TreeView)names.Control ).SelectedNode );

				// A value from the drive moves the tree's selection, not the keyboard focus.
				using ( Form form = new Form () )
				{
					TextBox typing = new TextBox ();
					form.Controls.Add ( typing );
					// The page's control is placed on a shown form so that focus is real. It is
					// removed before the form is disposed, because disposing a form disposes the
					// controls still on it.
					form.Controls.Add ( page.Control );
					form.Show ();
					typing.Focus ();
					Application.DoEvents ();
					// Mode changes while the text box holds focus, so the tree updates its
					// selection without being focused.
					mode.SetValue ( 0xF3 );
					Application.DoEvents ();
					Assert.True ( typing.Focused );
					form.Controls.Remove ( page.Control );
				}

				// Deleted controls let go of their variable.
				PageTranView tran = (PageTranView)page.AddNewControl ( "TranView", new Point ( 300, 100 ) );
				tran.VariableName = "Application.Mode";
				Call ( radio, "OnDelete", null, EventArgs.Empty );
				Call ( tree, "OnDelete", null, EventArgs.Empty );
				Call ( tran, "OnDelete", null, EventArgs.Empty );
				// ValueChanged is read as the private field behind the event; null means no
				// handler remains after the three deletes.
				Assert.Null ( typeof ( Variable ).GetField ( "ValueChanged", BindingFlags.Instance | BindingFlags.NonPublic ).GetValue ( mode ) );
			}
		}

		[Fact]
		public void VisibilityReachesChildrenOfGroupBoxAndTabControl()
		{
			using ( Tritex ui = new Tritex () )
			{
				ExApplication app = new ExApplication ();
				app.OnLoad ( ui );
				PagePage page = NewPage ( app );
				// The monitor at (30,40) becomes the group's child and the one at (280,80) lands
				// on the first tab page. After the second tab is selected, the next monitor lands
				// on that tab.
				PageGroupBox group = (PageGroupBox)page.AddNewControl ( "GroupBox", new Point ( 10, 10 ) );
				group.Size = new Size ( 200, 150 );
				PageControl inGroup = page.AddNewControl ( "Monitor", new Point ( 30, 40 ) );
				PageTabControl tabs = (PageTabControl)page.AddNewControl ( "TabControl", new Point ( 250, 10 ) );
				tabs.Size = new Size ( 300, 200 );
				page.AddNewControl ( "TabPage", new Point ( 300, 100 ) );
				PageControl onFirst = page.AddNewControl ( "Monitor", new Point ( 280, 80 ) );
				page.AddNewControl ( "TabPage", new Point ( 300, 100 ) );
				( (TabControl)tabs.Control ).SelectedIndex = 1;
				PageControl onSecond = page.AddNewControl ( "Monitor", new Point ( 280, 80 ) );
				Assert.Same ( tabs.TabPages[1].Control, onSecond.Control.Parent );

				// Visibility reaches controls in both containers whether or not their tab is
				// selected, while IsTabVisible follows the selected tab.
				page.IsVisible = true;
				Assert.True ( inGroup.IsVisible && onFirst.IsVisible && onSecond.IsVisible );
				Assert.False ( onFirst.IsTabVisible );
				Assert.True ( onSecond.IsTabVisible );
				( (TabControl)tabs.Control ).SelectedIndex = 0;
				Assert.True ( onFirst.IsTabVisible );
				Assert.False ( onSecond.IsTabVisible );
				page.IsVisible = false;
				Assert.False ( inGroup.IsVisible || onFirst.IsVisible || onSecond.IsVisible );
			}
		}

		[Fact]
		public void PropertiesDialogChangesOnlyWhatWasEdited()
		{
			using ( Tritex ui = new Tritex () )
			{
				ExApplication app = new ExApplication ();
				app.OnLoad ( ui );
				PagePage page = NewPage ( app );
				PageMonitor monitor = (PageMonitor)page.AddNewControl ( "Monitor", new Point ( 5, 5 ) );
				monitor.ForeColor = Color.FromArgb ( 0x11, 0x22, 0x33 ).Name;
				// Clearing the flag lets the test see whether the dialog alone marks the page
				// modified.
				page.IsModified = false;
				using ( PageMonitorPropertiesDlg dlg = new PageMonitorPropertiesDlg ( monitor, app ) )
				{
					dlg.Show ();
					// UnLoad with no edits must leave the page unmodified.
					Call ( dlg, "UnLoad" );
					Assert.False ( page.IsModified );
					// Only X changes, so this UnLoad moves the monitor to (40,5) and must keep the
					// custom ForeColor as it was.
					MainFormTests.Field<TextBox> ( dlg, "xPos" ).Text = "40";
					Call ( dlg, "UnLoad" );
					// OK with an empty Width shows a message and writes nothing, not even the name.
					MainFormTests.Field<TextBox> ( dlg, "name" ).Text = "Renamed";
					MainFormTests.Field<TextBox> ( dlg, "width" ).Text = "";
					string shown = null;
					// Closes the message box that blocks inside PerformClick and keeps its title.
					// The timer runs at the default 100 ms interval.
					Timer user = new Timer ();
					user.Tick += delegate
					{
						foreach ( Form f in Application.OpenForms )
							if ( f.GetType ().Name == "MessageBoxForm" )
							{
								shown = f.Text;
								f.Close ();
								return;
							}
					};
					user.Start ();
					MainFormTests.Field<Button> ( dlg, "btnOK" ).PerformClick ();
					user.Dispose ();
					Assert.Equal ( "Invalid Monitor Property", shown );
					Assert.NotEqual ( "Renamed", monitor.Name );
				}
				// Location and the modified flag come from the earlier UnLoad after the X edit,
				// not from the refused OK.
				Assert.Equal ( new Point ( 40, 5 ), monitor.Location );
				Assert.Equal ( Color.FromArgb ( 0x11, 0x22, 0x33 ).Name, monitor.ForeColor );
				Assert.True ( page.IsModified );
			}
		}

		[Fact]
		public void ColorFromNameUndoesColorName()
		{
			// A colour with alpha 0x80 and no known name: its Name is hex ARGB text. Only ARGB
			// values are compared because Color equality also compares how a colour was named.
			Color custom = Color.FromArgb ( 0x80, 0x00, 0x80, 0xC0 );
			Assert.Equal ( custom.ToArgb (), PageControl.ColorFromName ( custom.Name ).ToArgb () );
			// A system colour name must give back the system colour itself, which Equals tells
			// apart from a plain colour with the same ARGB.
			Assert.Equal ( SystemColors.ControlText, PageControl.ColorFromName ( "ControlText" ) );
			Assert.Equal ( Color.Red, PageControl.ColorFromName ( Color.Red.Name ) );
		}

		[Fact]
		public void DeleteInEditModeTakesControlOffItsContainer()
		{
			using ( Tritex ui = new Tritex () )
			{
				ExApplication app = new ExApplication ();
				app.OnLoad ( ui );
				PagePage page = NewPage ( app );
				PageGroupBox group = (PageGroupBox)page.AddNewControl ( "GroupBox", new Point ( 10, 10 ) );
				group.Size = new Size ( 200, 150 );
				// (30,40) lies inside the group, so the monitor is the group's child, and deleting
				// it must empty the group's list and its WinForms controls.
				PageControl monitor = page.AddNewControl ( "Monitor", new Point ( 30, 40 ) );
				page.IsModified = false;
				Call ( monitor, "OnDelete", null, EventArgs.Empty );
				Assert.Empty ( group.PageControls );
				Assert.Empty ( group.Control.Controls );
				Assert.True ( page.IsModified );
			}
		}

		[Fact]
		public void MonitorPropertiesDialogKeepsItsButtonsInsideTheirTabPage()
		{
			using ( Tritex ui = new Tritex () )
			{
				ExApplication app = new ExApplication ();
				app.OnLoad ( ui );
				PageMonitor monitor = (PageMonitor)NewPage ( app ).AddNewControl ( "Monitor", new Point ( 5, 5 ) );
				// OnProperties opens the dialog and waits on it. Meanwhile the Answer callback
				// records whether the Select button sits wholly within its tab page's client area,
				// then cancels.
				bool inside = false;
				using ( Answer<PageMonitorPropertiesDlg> ( delegate ( PageMonitorPropertiesDlg dlg )
				{
					Button select = MainFormTests.Field<Button> ( dlg, "btnVarSelect" );
					inside = select.Parent is TabPage && select.Parent.ClientRectangle.Contains ( select.Bounds );
					MainFormTests.Field<Button> ( dlg, "btnCancel" ).PerformClick ();
				} ) )
					Call ( monitor, "OnProperties", null, EventArgs.Empty );
				Assert.True ( inside );
			}
		}

		[Fact]
		public void GroupBoxPropertiesOkLeavesAnEnabledGroupBoxEnabled()
		{
			using ( Tritex ui = new Tritex () )
			{
				// The main form and the page are shown, so the group box has a live window when
				// the dialog's OK runs.
				ui.Show ();
				ExApplication app = new ExApplication ();
				app.OnLoad ( ui );
				PagePage page = NewPage ( app );
				PageGroupBox group = (PageGroupBox)page.AddNewControl ( "GroupBox", new Point ( 10, 10 ) );
				ui.ShowPage ( page );
				using ( Answer<PageGroupBoxPropertiesDlg> ( delegate ( PageGroupBoxPropertiesDlg dlg )
				{
					MainFormTests.Field<Button> ( dlg, "btnOK" ).PerformClick ();
				} ) )
					group.OnProperties ( null, EventArgs.Empty );
				Assert.True ( group.Enabled );
				Assert.True ( group.Control.Enabled );
			}
		}
	}
}
