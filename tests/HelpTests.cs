/*
 * Exercises the Help features of the main Tritex window. DoDocFile either opens a document in a
 * window titled with its name or, for a missing file, writes an error to the diagnostics log. The
 * Help menu popup handler fills and enables the menu items. Open windows are found by part of
 * their title through Application.OpenForms, and private fields are read through
 * MainFormTests.Field.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Melvanex.ExForms;
using Xunit;

namespace Melvanex.Tests
{
	/// <summary>
	/// The Help menu and the documents the program ships.
	/// </summary>
	public class HelpTests
	{
		/// <summary>
		/// Returns the first open form whose title contains titlePart, in OpenForms order, or null
		/// when none matches.
		/// </summary>
		private static Form FindForm( string titlePart )
		{
			foreach ( Form f in Application.OpenForms )
				if ( f.Text.Contains ( titlePart ) )
					return f;
			return null;
		}

		[Fact]
		public void DoDocFileShowsAPresentDocumentAndReportsAMissingOne()
		{
			using ( Tritex ui = new Tritex () )
			{
				ui.Show ();
				ui.DoDocFile ( ui, "ReadMe.txt" );
				Form doc = FindForm ( "ReadMe.txt" );
				Assert.NotNull ( doc );
				Assert.Contains ( "sample drive series", ( (RichTextBox)doc.Controls[0] ).Text );
				doc.Close ();

				// The call for a missing file keeps running while a window titled with "Documents"
				// is open, and this timer ticks during that wait. It closes the first such window
				// and stops itself, so DoDocFile can return and the test cannot hang.
				Timer close = new Timer ();
				close.Interval = 100;
				close.Tick += delegate
				{
					Form box = FindForm ( "Documents" );
					if ( box != null )
					{
						close.Stop ();
						box.Close ();
					}
				};
				close.Start ();
				ui.DoDocFile ( ui, "Missing.txt" );
				// Stops the timer in case no box ever appeared, then lets pending messages run
				// before the log text is read.
				close.Stop ();
				Application.DoEvents ();
				Assert.Contains ( "ERROR: Document not found:", MainFormTests.Field<RichTextBox> ( ui, "diagnosticsLog" ).Text );
				Assert.Contains ( "Missing.txt", MainFormTests.Field<RichTextBox> ( ui, "diagnosticsLog" ).Text );
			}
		}

		[Fact]
		public void HelpMenuListsTheShippedDocumentsAndTopics()
		{
			using ( Tritex ui = new Tritex () )
			{
				// OnHelpMenuPopup is not public, so it is invoked by reflection with the form as
				// sender, the way the menu's popup would raise it.
				typeof ( Tritex ).GetMethod ( "OnHelpMenuPopup", BindingFlags.Instance | BindingFlags.NonPublic ).Invoke ( ui, new object[] { ui, EventArgs.Empty } );
				MenuItem documents = MainFormTests.Field<MenuItem> ( ui, "miHelpDocuments" );
				Assert.True ( documents.Enabled );
				Assert.Equal ( "ReadMe.txt", documents.MenuItems[0].Text );
				Assert.True ( MainFormTests.Field<MenuItem> ( ui, "miHelpContents" ).Enabled );
				Assert.Contains ( "Variables", ui.HelpTopics () );
			}
		}
	}
}
