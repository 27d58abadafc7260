/*
 * Opens each listed dialog and user control once, on a shown main form whose application holds one
 * empty drive and one loaded page, and checks that each one becomes visible. Each maker builds its
 * control only when the loop calls it. A constructor that throws therefore fails the test at that
 * control, and the controls after it are never built.
 */
using System;
using System.Windows.Forms;
using Melvanex.BelteTia;
using Melvanex.CalraNo;
using Melvanex.ESI;
using Melvanex.ExControls;
using Melvanex.ExForms;
using Melvanex.ExPageControls;
using Melvanex.ExSequences;
using Xunit;

namespace Melvanex.Tests
{
	/// <summary>
	/// Every form and user control opens with its resources.
	/// </summary>
	public class FormsTests
	{
		[Fact]
		public void EveryFormOpensWithItsResources()
		{
			using ( Tritex ui = new Tritex () )
			{
				ui.Show ();
				ExApplication app = new ExApplication ();
				// The application and page are loaded and set on the form before any dialog is
				// built, because the dialogs are given ui, app or page.
				app.OnLoad ( ui );
				app.Drives.Add ( new Melvanex.ExDrives.Drive () );
				ui.application = app;
				PagePage page = new PagePage ();
				page.OnLoad ( app );
				Func<Control>[] makers = {
					() => new WelcomeDlg ( ui ),
					() => new NewApplicationDlg ( ui ),
					() => new RecentApplicationDlg ( ui ),
					() => new SaveApplicationDlg ( ui, app ),
					() => new PageWindowHost ( page, false ),
					() => new SequenceEditorDlg ( new Sequence (), ui ),
					() => new TriggerAndOrDlg ( new TriggerPatternEditorDlg (), ui ),
					() => new NetworkActionDlg ( ui, NetworkAction.ScanNetworks, null ),
					() => new UserProfileDlg ( ui.userProfile ),
					() => new EditDictionaryDlg ( app, false, "" ),
					() => new PageButtonPropertiesDlg ( new PageButton (), app ),
					() => new PageEditBarPropertiesDlg ( new PageEditBar (), app ),
					() => new PageEditBoxPropertiesDlg ( new PageEditBox (), app ),
					() => new PageGroupBoxPropertiesDlg ( new PageGroupBox (), app ),
					() => new PageLabelPropertiesDlg ( new PageLabel (), app ),
					() => new PageLedPropertiesDlg ( new PageLed (), app ),
					() => new PageMeterPropertiesDlg ( new PageMeter (), app ),
					() => new PageMonitorPropertiesDlg ( new PageMonitor (), app ),
					() => new PagePictureBoxPropertiesDlg ( new PagePictureBox (), app ),
					() => new PageRadioButtonPropertiesDlg ( new PageRadioButton (), app ),
					() => new PageSelectBoxPropertiesDlg ( new PageSelectBox (), app ),
					() => new PageSpinBoxPropertiesDlg ( new PageSpinBox (), app ),
					() => new PageTabControlPropertiesDlg ( new PageTabControl (), app ),
					() => new PageTranViewPropertiesDlg ( new PageTranView (), app ),
					() => new PageTreeViewPropertiesDlg ( new PageTreeView (), app ),
					() => new ExScope (),
					() => new ModbusNetworkDiagnostics (),
				};
				foreach ( Func<Control> make in makers )
				{
					Control c = make ();
					Form f = c as Form;
					if ( f == null )
					{
						// A user control is not a Form, so it is placed in a new Form. A control
						// reports Visible only once its parent is shown.
						f = new Form ();
						f.Controls.Add ( c );
					}
					f.Show ();
					Application.DoEvents ();
					// The type name is the failure message, so it names the control that did not
					// show.
					Assert.True ( c.Visible, c.GetType ().Name );
					// Disposing the form also disposes a control hosted in it.
					f.Dispose ();
				}
			}
		}
	}
}
