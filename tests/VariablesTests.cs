/*
 * Checks the Variable and Vcollection model. It covers typed conversion and refusal in SetValue
 * and the getters, and the order of ValueChanged and PropertyChanged while a value is edited. It
 * also covers parameter counting and reset across nested collections, the XML round trip and
 * lookup by full name, and the VariableTreeView and VariableBrowserDlg built on them. Var, Param
 * and Coll build variables and collections, and AxisDrive builds a drive whose tree is reached by
 * dotted full names beginning with Drive.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using Melvanex.ExDrives;
using Melvanex.ExForms;
using Melvanex.ExVariables;
using Xunit;

namespace Melvanex.Tests
{
	/// <summary>
	/// Variables: values by type, events, modified state, parameters, the tree and the browser.
	/// </summary>
	public class VariablesTests
	{
		private static Variable Var( string name, VarType type )
		{
			Variable v = new Variable ();
			v.Name = name;
			v.DisplayName = name;
			v.VarType = type;
			return v;
		}

		/// <summary>
		/// Makes a UINT16 that counts as a parameter in the tests below: NonVolatile, with a
		/// DriveId, the given access and the given default text. Tests clear one of these
		/// properties to make a variable not count.
		/// </summary>
		private static Variable Param( string name, VarAccess access, string def )
		{
			Variable v = Var ( name, VarType.UINT16 );
			v.DriveId = "100";
			v.NonVolatile = true;
			v.Access = access;
			v.DefaultValue = def;
			return v;
		}

		private static Vcollection Coll( string name, params Variable[] vars )
		{
			Vcollection vc = new Vcollection ();
			vc.Name = name;
			vc.DisplayName = name;
			foreach ( Variable v in vars )
				vc.Variables.Add ( v );
			return vc;
		}

		/// <summary>
		/// A drive whose variables hold Axis.Limits.Max (UINT16 250) and Axis.Pos.
		/// </summary>
		private static Drive AxisDrive()
		{
			Drive drive = new Drive ();
			drive.Title = "Servo";
			Vcollection limits = Coll ( "Limits", Var ( "Max", VarType.UINT16 ) );
			Vcollection axis = Coll ( "Axis", Var ( "Pos", VarType.INT32 ) );
			axis.Vcollections.Add ( limits );
			drive.DriveVariables.Vcollections.Add ( axis );
			// Names inside DriveVariables carry no Drive. prefix, while the drive's own
			// GetVariable takes the full name with it.
			drive.DriveVariables.GetVariable ( "Axis.Limits.Max" ).SetValue ( 250 );
			return drive;
		}

		[Fact]
		public void BrowserPicksTheCurrentNameAndSetsAValue()
		{
			ExApplication app = new ExApplication ();
			Drive drive = AxisDrive ();
			app.Drives.Add ( drive );
			Variable max = drive.GetVariable ( "Drive.Axis.Limits.Max" );

			// Built with true, the browser picks a name. The preselected name fills the owner box,
			// the full name and the current value, and OK returns it as SelectedName. The second
			// dialog, built with false, is used to write a value through its Set button.
			using ( VariableBrowserDlg dlg = new VariableBrowserDlg ( app, true, "Drive.Axis.Limits.Max" ) )
			{
				dlg.Show ();
				Application.DoEvents ();
				Assert.Equal ( "Drive: Servo", MainFormTests.Field<ComboBox> ( dlg, "ownerComboBox" ).Text );
				Assert.Equal ( "Drive.Axis.Limits.Max", MainFormTests.Field<TextBox> ( dlg, "fullName" ).Text );
				Assert.Equal ( "250", MainFormTests.Field<TextBox> ( dlg, "value" ).Text );
				MainFormTests.Field<Button> ( dlg, "btnOK" ).PerformClick ();
				Assert.Equal ( "Drive.Axis.Limits.Max", dlg.SelectedName );
			}

			using ( VariableBrowserDlg dlg = new VariableBrowserDlg ( app, false, "Drive.Axis.Limits.Max" ) )
			{
				dlg.Show ();
				Application.DoEvents ();
				MainFormTests.Field<TextBox> ( dlg, "value" ).Text = "300";
				MainFormTests.Field<Button> ( dlg, "btnSet" ).PerformClick ();
				Assert.Equal ( 300u, max.GetUint32 () );
				// A value set from the browser is a local change, so the variable is marked
				// modified.
				Assert.True ( max.Modified );
			}
		}

		[Fact]
		public void EachTypeConvertsOrRefusesAndARefusalChangesNothing()
		{
			Variable i8 = Var ( "i8", VarType.INT8 );
			Assert.Equal ( "0", i8.GetString () );
			// INT8 holds -128 to 127, so 128 overflows while "-128" parses.
			Assert.Throws<OverflowException> ( () => i8.SetValue ( 128 ) );
			i8.SetValue ( "-128" );
			Assert.Equal ( -128, i8.GetDouble () );

			Variable i16 = Var ( "i16", VarType.INT16 );
			i16.SetValue ( 0xFFFFFFF5u );			// a 32-bit pattern: -11
			Assert.Equal ( "-11", i16.GetString () );
			Assert.Equal ( 0xFFFFFFF5u, i16.GetUint32 () );
			Assert.Equal ( (ushort)0xFFF5, i16.GetUint16 () );
			// 0xFFFFFFF5 is accepted as -11, but 0xFFFF, which is 65535 and no sign-extended
			// 16-bit pattern, overflows.
			Assert.Throws<OverflowException> ( () => i16.SetValue ( 0xFFFFu ) );

			Variable u16 = Var ( "u16", VarType.UINT16 );
			u16.SetValue ( 7 );
			int events = 0;
			// Counts ValueChanged calls to show that refusals, and setting the same value again as
			// 7.0, raise none.
			u16.ValueChanged += ( v, text ) => events++;
			Assert.Throws<OverflowException> ( () => u16.SetValue ( -1 ) );
			Assert.Throws<FormatException> ( () => u16.SetValue ( "1.5" ) );
			Assert.Throws<FormatException> ( () => u16.SetValue ( "ten" ) );
			// For an integer type a double with a fraction is refused with FormatException rather
			// than rounded, while 7.0 is accepted as 7.
			Assert.Throws<FormatException> ( () => u16.SetValue ( 2.5 ) );
			u16.SetValue ( 7.0 );
			Assert.Equal ( 0, events );
			Assert.Equal ( "7", u16.GetString () );

			Variable u32 = Var ( "u32", VarType.UINT32 );
			u32.SetValue ( uint.MaxValue );
			Assert.Equal ( uint.MaxValue, u32.GetUint32 () );
			// One past uint.MaxValue, given as text, overflows.
			Assert.Throws<OverflowException> ( () => u32.SetValue ( "4294967296" ) );

			Variable d = Var ( "d", VarType.DOUBLE );
			d.SetValue ( " 2.75 " );
			Assert.Equal ( 2.75, d.GetDouble () );
			// Surrounding spaces are accepted, and GetUint32 on 2.75 gives 2, so the fraction is
			// dropped, not rounded.
			Assert.Equal ( 2u, d.GetUint32 () );
			Assert.Throws<FormatException> ( () => d.SetValue ( "2,75x" ) );

			Variable s = Var ( "s", VarType.STRING );
			s.SetValue ( 42 );
			Assert.Equal ( "42", s.GetString () );
			// A STRING variable keeps the number as text and parses it back for GetInt16.
			Assert.Equal ( (short)42, s.GetInt16 () );

			Variable b = Var ( "b", VarType.BLOB );
			// A BLOB with nothing set has no bytes, so GetBlob returns null.
			Assert.Null ( b.GetBlob () );
			// Hex pairs are accepted in either case with optional spaces and read back in upper
			// case, separated by spaces. An odd digit count or a number is refused.
			b.SetValue ( "0a1B ff" );
			Assert.Equal ( "0A 1B FF", b.GetString () );
			Assert.Equal ( new byte[] { 0x0A, 0x1B, 0xFF }, b.GetBlob () );
			Assert.Equal ( 3u, b.BlobSize );
			Assert.Throws<FormatException> ( () => b.SetValue ( "0A1" ) );
			Assert.Throws<FormatException> ( () => b.SetValue ( 1 ) );
		}

		[Fact]
		public void LocalChangeIsModifiedAndEventsComeInOrder()
		{
			Variable v = Param ( "Gain", VarAccess.READ_WRITE, "5" );
			v.InitialValue = "10";
			Vcollection root = Coll ( "", v );
			// OnLoad(null) on the root prepares the tree before the handlers are attached.
			// InitialValue 10 is then replaced by each new value, as the events show.
			root.OnLoad ( null );
			List<string> seen = new List<string> ();
			root.PropertyChanged += ( o, p, x ) => seen.Add ( p + "=" + x );
			v.ValueChanged += ( o, s ) => seen.Add ( "value=" + s + " modified=" + o.Modified );

			v.SetValue ( 11 );						// from the drive: not modified
			Assert.False ( v.Modified );
			// With Updating true a set is a local change. The first one raises Modified=True
			// before its value events. Each change raises InitialValue on the collection before
			// the variable's own ValueChanged, and a repeat of the same value raises nothing.
			v.Updating = true;
			v.SetValue ( 12 );
			v.SetValue ( 12 );						// no change, no event
			v.SetValue ( 13 );
			v.Updating = false;

			Assert.Equal ( new[] { "InitialValue=11", "value=11 modified=False",
				"Modified=True", "InitialValue=12", "value=12 modified=True",
				"InitialValue=13", "value=13 modified=True" }, seen );
			// The original value stays at 11, the last one set from the drive, until ClearModified
			// accepts the edits.
			Assert.Equal ( 11u, v.GetOriginalUint32 () );
			Assert.Equal ( "13", v.InitialValue );

			seen.Clear ();
			// ClearModified on the root reaches v, makes 13 its original value and raises only
			// Modified=False.
			root.ClearModified ();
			Assert.False ( v.Modified );
			Assert.Equal ( 13u, v.GetOriginalUint32 () );
			Assert.Equal ( new[] { "Modified=False" }, seen );
		}

		[Fact]
		public void ParametersCountThroughTheTreeAndResetToDefaults()
		{
			Variable p1 = Param ( "P1", VarAccess.READ_WRITE, "5" );
			Variable sys = Param ( "Sys", VarAccess.READ_WRITE_PROTECTED, "9" );
			Variable volatileVar = Param ( "Vol", VarAccess.READ_WRITE, "1" );
			volatileVar.NonVolatile = false;
			Variable appVar = Param ( "App", VarAccess.READ_WRITE, "1" );
			appVar.DriveId = "";
			Variable readOnly = Param ( "Ro", VarAccess.READ_ONLY, "1" );
			Variable p2 = Param ( "P2", VarAccess.READ_WRITE, "" );
			Variable p3 = Param ( "P3", VarAccess.READ_WRITE, "7" );
			Vcollection skipped = Coll ( "Calib", Param ( "C", VarAccess.READ_WRITE, "1" ) );
			skipped.Skip = true;
			Vcollection child = Coll ( "Child", p2, p3 );
			Vcollection root = Coll ( "", p1, sys, volatileVar, appVar, readOnly );
			root.Vcollections.Add ( skipped );
			root.Vcollections.Add ( child );
			p2.SetValue ( 3 );

			// Only P1, P2 and P3 count. Sys is protected and counts only as a system parameter,
			// Vol is not NonVolatile, App has no DriveId and Ro is read-only. C sits in a
			// collection marked Skip. The root's own variables come first, so index 2 is P3 and
			// index 3 is past the end.
			Assert.Equal ( 3, root.ParameterCount );
			Assert.Same ( p1, root.GetParameter ( 0 ) );
			Assert.Same ( p3, root.GetParameter ( 2 ) );
			Assert.Null ( root.GetParameter ( 3 ) );
			Assert.Equal ( 1, root.SystemParameterCount );
			Assert.Same ( sys, root.GetSystemParameter ( 0 ) );

			// ResetParameters gives each counted parameter its default. P2, with an empty default,
			// keeps 3, and P3 takes 7 and is marked modified. Sys and Vol are left at 0 until
			// ResetSystemParameters sets Sys to 9.
			root.ResetParameters ();
			Assert.Equal ( "5", p1.GetString () );
			Assert.Equal ( "3", p2.GetString () );		// no default: kept
			Assert.Equal ( "7", p3.GetString () );
			Assert.True ( p3.Modified );
			Assert.Equal ( "0", sys.GetString () );
			Assert.Equal ( "0", volatileVar.GetString () );
			root.ResetSystemParameters ();
			Assert.Equal ( "9", sys.GetString () );
		}

		[Fact]
		public void TreeRoundTripsThroughXmlAndIsFoundByFullName()
		{
			Drive source = AxisDrive ();
			Variable max = source.DriveVariables.GetVariable ( "Axis.Limits.Max" );
			max.NonVolatile = true;
			max.SetValue ( "321" );
			// Skip is set on the Axis collection so that its survival through XML can be checked.
			source.DriveVariables.GetStructure ( "Axis" ).Skip = true;

			XmlSerializer xs = new XmlSerializer ( typeof ( Vcollection ) );
			StringWriter sw = new StringWriter ();
			// Only the Vcollection tree is serialized. A new Drive receives it, and full names
			// with the Drive. prefix must still find the variable with its type and value.
			xs.Serialize ( sw, source.DriveVariables );
			Drive drive = new Drive ();
			drive.DriveVariables = (Vcollection)xs.Deserialize ( new StringReader ( sw.ToString () ) );

			Variable read = drive.GetVariable ( "Drive.Axis.Limits.Max" );
			Assert.Equal ( VarType.UINT16, read.VarType );
			Assert.Equal ( 321u, read.GetUint32 () );
			Assert.True ( drive.GetStructure ( "Drive.Axis" ).Skip );

			using ( Form form = new Form () )
			{
				VariableTreeView tree = new VariableTreeView ();
				form.Controls.Add ( tree );
				form.Show ();
				// InitRoot fills the tree from the drive. SelectVariable accepts a variable name
				// or a collection name and returns false for an unknown one, and GetNodeName
				// rebuilds the full dotted name from the selected node.
				tree.InitRoot ( drive );
				Assert.True ( tree.SelectVariable ( "Drive.Axis.Limits.Max" ) );
				Assert.Same ( read, tree.SelectedNode.Tag );
				Assert.Equal ( "Drive.Axis.Limits.Max", tree.GetNodeName ( tree.SelectedNode ) );
				Assert.True ( tree.SelectVariable ( "Drive.Axis.Limits" ) );
				Assert.False ( tree.SelectVariable ( "Drive.Axis.Limits.Min" ) );
			}
		}
	}
}
