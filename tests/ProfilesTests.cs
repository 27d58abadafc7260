/*
 * Checks the user profile held by a Tritex and the new-application dialog. A profile that is saved
 * and reopened must keep its settings and its capped, most-recent-first list of application files.
 * A new application made from a drive series option pack is saved through a second dialog and must
 * load again with its pages, variable list and drive. Modal dialogs are answered by a timer that
 * finds them among the open forms.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Melvanex.CalraNo;
using Melvanex.ExForms;
using Xunit;

namespace Melvanex.Tests
{
	/// <summary>
	/// The user profile and the start-up dialogs on the sample drive series.
	/// </summary>
	public class ProfilesTests
	{
		[Fact]
		public void ProfileKeepsItsValuesAndCapsTheRecentList()
		{
			using ( Tritex ui = new Tritex () )
			{
				UserProfile profile = ui.userProfile;
				// Adding a, b, c, b with a cap of 2 gives [a], then [b, a], then [c, b] once a is
				// dropped; b again moves to the front, giving [b, c].
				profile.MaxRecentApplications = 2;
				profile.DesignPassword = "designMode";
				foreach ( string f in new[] { "a.eapp", "b.eapp", "c.eapp", "b.eapp" } )
					profile.AddApplicationFile ( f );
				Assert.Equal ( new object[] { "b.eapp", "c.eapp" }, profile.ApplicationFiles.ToArray () );
				Assert.True ( ui.allowDesignMode );
				Assert.False ( ui.allowCommissioning );
				// Save writes to the user application data folder, which is why the finally block
				// deletes that file rather than a temporary one.
				Assert.Equal ( DialogResult.OK, profile.Save () );
				try
				{
					UserProfile read = UserProfile.Open ( ui );
					Assert.Equal ( 2, read.MaxRecentApplications );
					Assert.Equal ( "designMode", read.DesignPassword );
					Assert.Equal ( new object[] { "b.eapp", "c.eapp" }, read.ApplicationFiles.ToArray () );
				}
				finally
				{
					File.Delete ( Path.Combine ( Application.UserAppDataPath, "UserProfile.eusr" ) );
				}
			}
		}

		[Fact]
		public void NewApplicationFromTheSampleSeriesIsSavedAndOpens()
		{
			// Applications go to a new folder named with a GUID, which is removed with all its
			// contents at the end.
			string folder = Path.Combine ( Path.GetTempPath (), "tritex-new-" + Guid.NewGuid ().ToString ( "N" ) );
			using ( Tritex ui = new Tritex () )
			using ( NewApplicationDlg dlg = new NewApplicationDlg ( ui ) )
			{
				// A board whose application folder holds no applications still lists its pages.
				string board = Path.Combine ( Path.Combine ( Path.Combine ( ui.DrivesDirectory, "TX Servo" ), "Option Files" ), "Pages Only.eopt" );
				// An option file of type 1, described as "Pages only", whose application and page
				// folders are both Page Files.
				File.WriteAllText ( board, "<Option><OptionType>1</OptionType><Description>Pages only</Description><AppFolder>Page Files</AppFolder><PageFolder>Page Files</PageFolder></Option>" );
				ui.defaultApplicationsDirectory = folder;
				bool cancelled = false;
				Timer save = new Timer ();
				save.Interval = 100;
				// The save dialog is modal, so this timer finds it while it is shown; the first
				// time it is cancelled and the second time confirmed, both with the name Bench.
				save.Tick += delegate
				{
					Form f = null;
					foreach ( Form open in Application.OpenForms )
						if ( open is SaveApplicationDlg )
							f = open;
					if ( f != null )
					{
						save.Stop ();
						MainFormTests.Field<TextBox> ( f, "name" ).Text = "Bench";
						MainFormTests.Field<Button> ( f, cancelled ? "btnOK" : "btnCancel" ).PerformClick ();
						cancelled = true;
					}
				};
				dlg.Show ();
				dlg.Activate ();
				Application.DoEvents ();
				// The option file is deleted once the shown dialog has read its list, so it does
				// not stay in the drives directory.
				File.Delete ( board );
				ListBox boards = MainFormTests.Field<ListBox> ( dlg, "optionPackList" );
				// The Pages only entry may be first or second, so its index is picked by
				// description; the other entry is selected afterwards.
				boards.SelectedIndex = ( (Option)boards.Items[0] ).Description == "Pages only" ? 0 : 1;
				Assert.NotEmpty ( MainFormTests.Field<ListBox> ( dlg, "pageTemplateList" ).Items );
				boards.SelectedIndex = 1 - boards.SelectedIndex;
				MainFormTests.Field<TextBox> ( dlg, "title" ).Text = "Bench Test";
				// Cancelling the save, then OK again, adds the template's parts once.
				save.Start ();
				MainFormTests.Field<Button> ( dlg, "btnOK" ).PerformClick ();
				save.Start ();
				MainFormTests.Field<Button> ( dlg, "btnOK" ).PerformClick ();

				// The application is saved under the folder, then the drive type, then the given
				// name.
				string fileName = Path.Combine ( Path.Combine ( Path.Combine ( folder, "TX Servo" ), "Bench" ), "Bench.eapp" );
				// The dialog's application carries the saved file name; the file is then loaded
				// from disk to check what was written.
				Assert.Equal ( fileName, dlg.application.FileName );
				ExApplication app = ui.LoadApplication ( fileName );
				Assert.Equal ( "Bench Test", app.Title );
				Assert.Equal ( "TX Servo", app.Drives[0].DriveType );
				Assert.Equal ( 2, app.Pages.Count );
				Assert.Single ( app.Vcollections );
				Assert.NotNull ( app.GetVariable ( "Drive.Motion.VelocityLimit" ) );
				// The new file becomes the first entry of the profile's recent list.
				Assert.Equal ( fileName, ui.userProfile.ApplicationFiles[0] );
			}
			Directory.Delete ( folder, true );
		}
	}
}
