/*
 * Checks reading and writing of the sample ESI file and the dictionary editing dialog. The file is
 * found relative to this source file and parsed with ECD.Open. Some tests save it and open the
 * copy again; others hand it to an application for EditDictionaryDlg. The dialog's handlers are
 * private, so they are called by name through reflection, and its fields are read through
 * MainFormTests.Field.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Melvanex.ESI;
using Melvanex.ExForms;
using Xunit;

namespace Melvanex.Tests
{
	/// <summary>
	/// The object dictionary: the sample ESI file and the dictionary dialog.
	/// </summary>
	public class DictionaryTests
	{
		/// <summary>
		/// CallerFilePath is filled in at compile time with this source file's path, so the sample
		/// is found in the source tree whatever the working directory.
		/// </summary>
		private static string SampleFile( [CallerFilePath] string here = "" )
		{
			return Path.Combine ( Path.GetDirectoryName ( here ), "..", "src", "Drives", "TX Servo", "ESI Files", "TX Servo.xml" );
		}

		/// <summary>
		/// Only non-public instance methods are searched. A name that matches only a public method
		/// gives null, and Invoke then fails with a NullReferenceException.
		/// </summary>
		private static void Call( object o, string method, params object[] args )
		{
			o.GetType ().GetMethod ( method, BindingFlags.Instance | BindingFlags.NonPublic ).Invoke ( o, args );
		}

		/// <summary>
		/// Showing the dialog and pumping pending messages lets its load handling fill the trees
		/// before the test reads them.
		/// </summary>
		private static EditDictionaryDlg Open( ExApplication app, bool designMode, string initialName )
		{
			EditDictionaryDlg dlg = new EditDictionaryDlg ( app, designMode, initialName );
			dlg.Show ();
			Application.DoEvents ();
			return dlg;
		}

		/// <summary>
		/// Linear search by name that returns the first match, or null when no object has the name.
		/// </summary>
		private static Melvanex.ESI.Object Find( Dictionary dictionary, string name )
		{
			foreach ( Melvanex.ESI.Object o in dictionary.Objects )
				if ( o.Name == name )
					return o;
			return null;
		}

		[Fact]
		public void SampleFileWrittenBackKeepsItsObjects()
		{
			ECD ecd = ECD.Open ( SampleFile () );
			Assert.NotNull ( ecd );
			// At least ten objects, so a save that loses some would show up in the count.
			Assert.True ( ecd.Dictionary.Objects.Count >= 10 );
			string copy = Path.GetTempFileName ();
			try
			{
				// Save returns true on success. The copy is a fresh temp file, and the finally
				// block removes it.
				Assert.True ( ecd.Save ( copy ) );
				ECD back = ECD.Open ( copy );
				Assert.Equal ( ecd.Dictionary.Objects.Count, back.Dictionary.Objects.Count );
				Melvanex.ESI.Object cw = Find ( back.Dictionary, "ControlWord" );
				Assert.Equal ( "6040", cw.Index );
				Assert.Equal ( "rw", cw.Flags.Access );
				Assert.Equal ( "T", cw.Flags.PdoMapping );
				Assert.Equal ( ecd.Dictionary.DataTypes.Length, back.Dictionary.DataTypes.Length );
				// DT1018 must keep all five of its sub items through the save.
				Assert.Equal ( 5, Array.Find ( back.Dictionary.DataTypes, d => d.Name == "DT1018" ).SubItems.Length );
			}
			finally
			{
				File.Delete ( copy );
			}
		}

		[Fact]
		public void UnreadableFileGivesNull()
		{
			string bad = Path.GetTempFileName ();
			try
			{
				// Truncated XML: Open gives null instead of throwing, as it also does for a path
				// that does not exist.
				File.WriteAllText ( bad, "<ECD><Dictionary><Objects>" );
				Assert.Null ( ECD.Open ( bad ) );
				Assert.Null ( ECD.Open ( bad + ".missing" ) );
			}
			finally
			{
				File.Delete ( bad );
			}
		}

		[Fact]
		public void EditAddsRenamesAndDeletesObjects()
		{
			ExApplication app = new ExApplication ();
			app.ECD = ECD.Open ( SampleFile () );
			int count = app.ECD.Dictionary.Objects.Count;
			using ( EditDictionaryDlg dlg = Open ( app, true, "" ) )
			{
				Assert.Equal ( "Edit Dictionary", dlg.Text );
				ObjectsTreeView tree = MainFormTests.Field<ObjectsTreeView> ( dlg, "objTreeView" );
				ToolBarButton tbbNew = MainFormTests.Field<ToolBarButton> ( dlg, "tbbNewVariable" );
				ToolBarButton tbbDelete = MainFormTests.Field<ToolBarButton> ( dlg, "tbbDelete" );

				// With the root selected, New is allowed and Delete is not; for an object node,
				// below, it is the other way round.
				tree.SelectedNode = tree.Nodes[0];
				Assert.True ( tbbNew.Enabled );
				Assert.False ( tbbDelete.Enabled );
				// The toolbar's click handler is called directly, with the button wrapped in its
				// event args as a real click would pass it.
				Call ( dlg, "OnToolbarButtonClick", tbbNew.Parent, new ToolBarButtonClickEventArgs ( tbbNew ) );
				Assert.Equal ( count + 1, app.ECD.Dictionary.Objects.Count );

				// The new object is selected: its name and access are stored on leaving the fields.
				MainFormTests.Field<TextBox> ( dlg, "name" ).Text = "BrakeDelay";
				// Name and access reach the object only through these Validated handlers, which
				// run here as if focus had left the boxes.
				Call ( dlg, "OnValidatedDesignName", null, EventArgs.Empty );
				MainFormTests.Field<TextBox> ( dlg, "access" ).Text = "ro";
				Call ( dlg, "OnValidatedAccess", null, EventArgs.Empty );
				Melvanex.ESI.Object added = Find ( app.ECD.Dictionary, "BrakeDelay" );
				Assert.Equal ( "ro", added.Flags.Access );
				Assert.Equal ( "BrakeDelay", tree.SelectedNode.Text );
				Assert.Equal ( "Objects.BrakeDelay", dlg.DesignName );

				// The first object node is deleted. The count falls back to its start because one
				// object was added and one removed.
				TreeNode victim = tree.Nodes[0].Nodes[0];
				Melvanex.ESI.Object gone = (Melvanex.ESI.Object)victim.Tag;
				tree.SelectedNode = victim;
				Assert.True ( tbbDelete.Enabled );
				Assert.False ( tbbNew.Enabled );
				Call ( dlg, "DeleteNode" );
				Assert.Equal ( count, app.ECD.Dictionary.Objects.Count );
				Assert.Null ( Find ( app.ECD.Dictionary, gone.Name ) );
				// A null TreeView means the node has been taken out of the tree.
				Assert.Null ( victim.TreeView );
			}
		}

		[Fact]
		public void GetNodeNameGivesFullName()
		{
			ExApplication app = new ExApplication ();
			app.ECD = ECD.Open ( SampleFile () );
			// Opened outside design mode; GetNodeName needs only the filled trees.
			using ( EditDictionaryDlg dlg = Open ( app, false, "" ) )
			{
				ObjectsTreeView objects = MainFormTests.Field<ObjectsTreeView> ( dlg, "objTreeView" );
				DataTypesTreeView types = MainFormTests.Field<DataTypesTreeView> ( dlg, "dataTypesTreeView" );
				TreeNode cw = null;
				// If several nodes are named ControlWord, the scan keeps the last one.
				foreach ( TreeNode n in objects.Nodes[0].Nodes )
					if ( n.Text == "ControlWord" )
						cw = n;
				Assert.Equal ( "Objects.ControlWord", objects.GetNodeName ( cw ) );
				TreeNode vendor = null;
				foreach ( TreeNode n in types.Nodes[0].Nodes )
					if ( n.Text == "DT1018" )
						vendor = n.Nodes[1];
				// Sub item 1 of DT1018 is VendorId, and its full name joins root, type and sub
				// item with dots.
				Assert.Equal ( "DataTypes.DT1018.VendorId", types.GetNodeName ( vendor ) );
			}
		}

		[Fact]
		public void SubItemNodeTakesNoObjectEdits()
		{
			ExApplication app = new ExApplication ();
			app.ECD = ECD.Open ( SampleFile () );
			using ( EditDictionaryDlg dlg = Open ( app, true, "" ) )
			{
				// Tab 1 holds the data types tree; the pump lets the switch take effect before a
				// node is selected.
				dlg.tabControl.SelectedIndex = 1;
				Application.DoEvents ();
				DataTypesTreeView types = MainFormTests.Field<DataTypesTreeView> ( dlg, "dataTypesTreeView" );
				// Type node 5 is expected to be DT1018, whose sub item 1 is VendorId, as the name
				// box then shows.
				types.SelectedNode = types.Nodes[0].Nodes[5].Nodes[1];
				Assert.Equal ( "VendorId", MainFormTests.Field<TextBox> ( dlg, "name" ).Text );
				Assert.False ( MainFormTests.Field<TextBox> ( dlg, "currentValue" ).Visible || MainFormTests.Field<TextBox> ( dlg, "displayName" ).Visible );
				Assert.False ( MainFormTests.Field<ToolBarButton> ( dlg, "tbbDelete" ).Enabled );
				// Each object handler runs while a sub item is selected. None of them may throw or
				// change the selection, so DesignName still names the sub item.
				Call ( dlg, "OnValidatedIndex", null, EventArgs.Empty );
				Call ( dlg, "OnValidatedType", null, EventArgs.Empty );
				Call ( dlg, "OnValidatedAccess", null, EventArgs.Empty );
				Call ( dlg, "OnValidatedPDOMapping", null, EventArgs.Empty );
				Call ( dlg, "OnValidatedDesignName", null, EventArgs.Empty );
				Assert.Equal ( "DataTypes.DT1018.VendorId", dlg.DesignName );
				// Leaving the empty Displayed Name box is not refused while no object is selected.
				MainFormTests.Field<TextBox> ( dlg, "displayName" ).Text = "";
				System.ComponentModel.CancelEventArgs leave = new System.ComponentModel.CancelEventArgs ();
				// Closes a message box if one opens, so the call can return. Only leave.Cancel is
				// checked.
				Timer user = new Timer ();
				user.Tick += delegate
				{
					foreach ( Form f in Application.OpenForms )
						if ( f.GetType ().Name == "MessageBoxForm" )
						{
							f.Close ();
							return;
						}
				};
				user.Start ();
				Call ( dlg, "OnValidatingDisplayName", null, leave );
				user.Dispose ();
				Assert.False ( leave.Cancel );
			}
		}
	}
}
