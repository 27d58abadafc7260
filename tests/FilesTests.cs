/*
 * Saves a sample application with one drive file and one page file into a temporary folder, then
 * opens it through the main form and checks what comes back. It also checks the error lines
 * written for unreadable files and the order of AppEvent notifications. xUnit builds a new
 * instance of the class for each test, so every test gets its own folder and form, and Dispose
 * removes both afterwards.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Melvanex.ExDrives;
using Melvanex.ExForms;
using Melvanex.ExPageControls;
using Melvanex.ExVariables;
using Xunit;

namespace Melvanex.Tests
{
	/// <summary>
	/// Applications, drive files and pages saved and opened through the main form.
	/// </summary>
	public class FilesTests : IDisposable
	{
		private string folder = Path.Combine ( Path.GetTempPath (), "tritex-files-" + Guid.NewGuid ().ToString ( "N" ) );
		private Tritex ui = new Tritex ();

		public FilesTests()
		{
			// Drive and page files are saved into these two subfolders, so both must exist before
			// SaveSampleApplication runs.
			Directory.CreateDirectory ( Path.Combine ( folder, "Drive Files" ) );
			Directory.CreateDirectory ( Path.Combine ( folder, "Page Files" ) );
		}

		public void Dispose()
		{
			ui.Dispose ();
			Directory.Delete ( folder, true );
		}

		private string SaveSampleApplication()
		{
			Drive drive = new Drive ();
			drive.DriveType = "TX Servo";
			Vcollection motor = new Vcollection ();
			motor.Name = "Motor";
			Variable speed = new Variable ();
			speed.Name = "Speed";
			speed.Description = "Motor speed";
			motor.Variables.Add ( speed );
			drive.DriveVariables.Vcollections.Add ( motor );
			// The drive and page are each saved to their own file before the application that
			// lists them is saved.
			Assert.Equal ( DialogResult.OK, drive.SaveAs ( Path.Combine ( folder, "Drive Files/Servo.edrv" ), true ) );

			PagePage page = new PagePage ();
			page.Title = "Status";
			page.HostMode = HostMode.DockedLeft;
			Assert.Equal ( DialogResult.OK, page.SaveAs ( Path.Combine ( folder, "Page Files/Status.epag" ) ) );

			ExApplication app = new ExApplication ();
			app.Title = "Test Rig";
			app.Drives.Add ( drive );
			app.Pages.Add ( page );
			string fileName = Path.Combine ( folder, "Rig.eapp" );
			Assert.Equal ( DialogResult.OK, app.SaveAs ( fileName ) );
			Assert.Equal ( fileName, app.FileName );
			return fileName;
		}

		[Fact]
		public void SavedApplicationOpensWithItsDriveAndPage()
		{
			ExApplication app = ui.LoadApplication ( SaveSampleApplication () );

			Assert.Same ( app, ui.application );
			Assert.Equal ( "Test Rig", app.Title );
			// The drive file is recorded relative to the application's folder, as "Drive Files"
			// joined to "Servo.edrv" with the platform's separator.
			Assert.Equal ( new[] { Path.Combine ( "Drive Files", "Servo.edrv" ) }, app.DriveFiles.ToArray () );
			Assert.Equal ( "TX Servo", app.Drives[0].DriveType );
			Assert.Equal ( "Motor speed", app.GetVariable ( "Drive.Motor.Speed" ).Description );
			Assert.Equal ( "Status", app.Pages[0].Title );
			Assert.Equal ( HostMode.DockedLeft, app.Pages[0].HostMode );
		}

		[Fact]
		public void UnreadableFilesGiveNullAndAnErrorLine()
		{
			string broken = Path.Combine ( folder, "Broken.eapp" );
			// A truncated XML document, so the file exists but cannot be read.
			File.WriteAllText ( broken, "<ExApplication><Title>" );
			Assert.Null ( ui.OpenApplication ( broken, false ) );
			Assert.Null ( ui.OpenDrive ( Path.Combine ( folder, "Missing.edrv" ) ) );
			// Lets pending form messages run before the diagnostics log is read.
			Application.DoEvents ();
			string log = MainFormTests.Field<RichTextBox> ( ui, "diagnosticsLog" ).Text;
			Assert.Contains ( "ERROR: Unable to open " + broken, log );
			Assert.Contains ( "Missing.edrv", log );
		}

		[Fact]
		public void AppEventFollowsOpeningAndClosingADrive()
		{
			string events = "";
			// Any event object that is not a Drive is written as "page ".
			ui.AppEvent += delegate ( ApplicationEvent e, object obj ) { events += e + ":" + ( (obj as Drive) != null ? "drive " : "page " ); };
			ui.LoadApplication ( SaveSampleApplication () );
			ui.CloseApplication ();
			// The drive opens before the page, and closing runs in the reverse order.
			Assert.Equal ( "OpenedDrive:drive OpenedPage:page ClosedPage:page ClosedDrive:drive ", events );
			Assert.Null ( ui.application );
		}
	}
}
