using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml.Serialization;

using Melvanex.BelteTia;
using Melvanex.CalraNo;
using Melvanex.ExControls;
using Melvanex.ExDrives;
using Melvanex.ExLibs;
using Melvanex.ExPageControls;

namespace Melvanex.ExForms
{
	/// <summary>
	/// The main window: menus, tool bar, status bar, system and diagnostics panels.
	/// </summary>
	public partial class Tritex
	{
		private System.ComponentModel.IContainer components;
		private Button btnClearMessageLog, button1, btnDesignSequencer, btnDesignLabel, btnDesignGroupBox, btnDesignPanel, btnDesignButton,
			btnDesignTabControl, btnDesignTabPage, btnDesignTreeView, btnDesignTreeView2, btnDesignLed, btnDesignMeter, btnDesignEnumMonitor,
			btnDesignScope, btnDesignMonitor, btnDesignTranView, btnDesignSpinBox, btnDesignEditBox, btnDesignHorzEditBar, btnDesignCheckBox,
			btnDesignRadioButton, btnDesignSelectBox, btnDesignVertEditBar;
		private ComboBox pageDesignControls;
		private ContextMenu toolBarPageMenu, toolBarContextMenu, sysTreeContextMenu, statusBarContextMenu, diagnosticsContextMenu, sysViewContextMenu;
		private ImageList toolBarImageList, pagesImageList, treeViewImageList, pageControlImageList, sysViewImageList;
		private InertButton btnSysViewClose, btnDiagViewClose;
		private Label diagnosticsTitle, label4, label1;
		private MainMenu mainMenu;
		private MenuItem miHideToolBar, miSysTreeOpen, miHideStatusBar, miCloseDiagnostics, miCloseSystemPanel, miFile, miFileNew, miNewApplication,
			miFileOpen, miOpenApplication, miOpenRecentApplication, miOpenDrive, miOpenPage, miOpenOption, miOpenDictionary, miFileClose,
			miFileCloseApplication, miFileCloseDrive, miFileClosePage, menuItem9, miFileSave, miSaveApplication, miSaveApplicationAs, menuItem2,
			miSaveDrive, miSaveDriveAs, menuItem11, miSaveModifiedPages, miSavePage, menuItem10, miFileRecentApplications, miFileRecentDrives,
			menuItem13, miFileApplicationProperties, menuItem7, miFileExit, miView, miViewPage, miHideDetailPages, menuItem17,
			miNetworkCommunications, miViewPanelsSeparator, miViewWelcome, miViewSystemPanel, miViewDiagnosticsPanel, menuItem3, miViewToolBar,
			miViewStatusBar, miDrive, miReadDriveParameters, menuItem6, miWriteDriveParameters, miWriteDriveSystemParameters, menuItem21,
			miResetDriveParameters, miResetDriveSystemParameters, menuItem24, miScanConnections, menuItem8, miDriveUnits, miRemoteActuator,
			miOptions, miOptionsUser, miOptionsNetworkProperties, menuItem1, miOptionsSaveSettings, miDesign, miDesignMode, menuItem5, miNewPage,
			miNewOption, menuItem4, miDesignVariables, miDesignDictionary, miHelp, miHelpContents, miHelpTopics, miHelpDocuments, menuItem23,
			miHelpWeb, miHelpProblemReport, miHelpWebSeparator, miHelpAbout;
		private OpenFileDialog openFileDialog;
		private Panel diagnosticsView, msgLogOptionsPanel, diagnosticsTitlePanel, sysView, sysViewTitlePanel, appView;
		private PictureBox pictureBox1;
		private RadioButton logErrors, logWarnings, logInfo, logVerbose;
		private RichTextBox diagnosticsLog;
		private SaveFileDialog saveFileDialog;
		private Splitter diagnosticsPanelSplitter, sysPanelSplitter;
		private StatusBar statusBar, designStatusBar;
		private StatusBarPanel statusBarInfo, statusBarDrive, statusBarOnline, designStatusBarPanelControl, designStatusBarPanelX, designStatusBarPanelY;
		private TabControl diagnosticsTabControl, sysViewTabControl, pageDesignTabControl, appTabControl;
		private TabPage diagnosticsLogTab, sysOpenPagesTab, sysViewResourcesTab, sysViewDesignTab, tabDesignGeneral, tabDesignMonitor, tabDesignCommand;
		private ToolBar toolBar;
		private ToolBarButton toolBarButtonSpacer1, tbbNewApplication, tbbOpenDrive, tbbSaveDrives, tbbSeparator1, tbbNetManager, tbbScanDrives,
			tbbUpload, tbbDownload, tbbSeparator2, tbbPageList, tbbSetupPage, tbbSeparator3, tbbUserUnits;
		private ToolTip toolTip;
		private TreeView pageSelectTree, sysTreeView;

		/// <summary>
		/// Level of the diagnostics log; callers test it before they trace.
		/// </summary>
		internal TraceSwitch logSwitch = new TraceSwitch ( "Tritex", "Diagnostics message log", "Info" );
		private LogListener logListener;

		/// <summary>
		/// The open application; null when none is open.
		/// </summary>
		internal ExApplication application;
		private Dictionary<PagePage, Control> pageHosts = new Dictionary<PagePage, Control> ();
		/// <summary>
		/// True while the shown pages are in edit mode.
		/// </summary>
		private bool designMode;
		internal UserProfile userProfile;
		internal NetworkProfile networkProfile;
		/// <summary>
		/// Set by Main: the start-up screen or the last application follow the window's load.
		/// </summary>
		private bool startUp;
		internal NetworkManager networkManager;
		/// <summary>
		/// Gates that the user profile's passwords open.
		/// </summary>
		internal bool allowDesignMode, allowCommissioning, allowQuickConnect;
		/// <summary>
		/// Folder where new applications are saved.
		/// </summary>
		internal string defaultApplicationsDirectory;
		/// <summary>
		/// Banner for the Welcome screen; null keeps the screen's own.
		/// </summary>
		internal Image image;

		/// <summary>
		/// Drives and pages of the open application were opened or closed.
		/// </summary>
		public event ApplicationEventHandler AppEvent;

		// ------------------------------------------------------------------------
		/// <summary>
		/// The program's start.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Tritex ui = new Tritex ();
			ui.startUp = true;
			Application.ThreadException += delegate ( object sender, System.Threading.ThreadExceptionEventArgs e )
			{
				Trace.WriteLineIf ( ui.logSwitch.TraceError, e.Exception.Message, "ERROR" );
			};
			Application.Run ( ui );
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Builds the window and routes the trace lines into the diagnostics log.
		/// </summary>
		public Tritex()
		{
			// Mono rescales every form from AutoScaleBaseSize and moves right-anchored buttons out of their tab pages.
			Environment.SetEnvironmentVariable ( "MONO_MWF_SCALING", "disable" );
			InitializeComponent ();
			diagnosticsTabControl.ShowToolTips = true;
			pageSelectTree.AfterSelect += new TreeViewEventHandler ( OnPageSelectTreeAfterSelect );
			miOptionsNetworkProperties.Click += new EventHandler ( OnNetworkProperties );
			logListener = new LogListener ( this );
			Trace.Listeners.Add ( logListener );
			userProfile = UserProfile.Open ( this );
			userProfile.PropertyChanged += new UserProfilePropertyChangedHandler ( OnUserProfileChanged );
			OnUserProfileChanged ( userProfile, UserProfileProperty.DesignPassword, null );
			networkProfile = NetworkProfile.Open ( this );
			RefreshResourceTree ();
			defaultApplicationsDirectory = Path.Combine ( Environment.GetFolderPath ( Environment.SpecialFolder.Personal ), "Tritex Applications" );
			Closed += new EventHandler ( OnClosed );
			networkManager = new NetworkManager ( this );
			networkManager.NetworkProfile = networkProfile;
			networkManager.StatusChanged += new EventHandler ( OnNetworkStatusChanged );
			allowQuickConnect = Directory.Exists ( DrivesDirectory ) && Array.Exists ( Directory.GetDirectories ( DrivesDirectory ),
				delegate ( string series ) { return File.Exists ( Path.Combine ( Path.Combine ( series, "Application Files" ), "Generic.eapp" ) ); } );
			TabPage modbusTab = new TabPage ( "Modbus" );
			networkManager.modbusDiagnostics.Dock = DockStyle.Fill;
			modbusTab.Controls.Add ( networkManager.modbusDiagnostics );
			diagnosticsTabControl.TabPages.Add ( modbusTab );
			UpdateStatusBar ();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Stops the log listener and disposes the components.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				Trace.Listeners.Remove ( logListener );
				if ( components != null )
					components.Dispose ();
			}
			base.Dispose ( disposing );
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The program's folder, without a trailing separator.
		/// </summary>
		internal string ExeDirectory
		{
			get { return AppDomain.CurrentDomain.BaseDirectory.TrimEnd ( Path.DirectorySeparatorChar ); }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Root of the drive series folders.
		/// </summary>
		internal string DrivesDirectory
		{
			get { return Path.Combine ( ExeDirectory, "Drives" ); }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// True for the valve actuator edition; nothing in the program, its drive files or
		/// settings makes it one.
		/// </summary>
		internal bool IsValveProduct
		{
			get { return false; }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// True while parameters are being written to a drive.
		/// </summary>
		internal bool IsDownloading
		{
			get { return networkManager.IsDownloading; }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Opens an application file; null when it can't be read.
		/// </summary>
		internal ExApplication OpenApplication( string fileName, bool load )
		{
			ExApplication app = (ExApplication)Utility.OpenXml ( typeof ( ExApplication ), fileName );
			if ( app != null )
			{
				app.FileName = fileName;
				if ( load )
					app.OnLoad ( this );
			}
			return app;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Opens a drive file; null when it can't be read.
		/// </summary>
		internal Drive OpenDrive( string fileName )
		{
			return OpenDrive ( fileName, null );
		}

		internal Drive OpenDrive( string fileName, ExApplication app )
		{
			Drive drive = (Drive)Utility.OpenXml ( typeof ( Drive ), fileName );
			if ( drive != null )
			{
				drive.FileName = fileName;
				drive.OnLoad ( app, this );
			}
			return drive;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Opens a page file; null when it can't be read.
		/// </summary>
		internal PagePage OpenPage( string fileName )
		{
			return OpenPage ( fileName, null );
		}

		internal PagePage OpenPage( string fileName, ExApplication app )
		{
			PagePage page = (PagePage)Utility.OpenXml ( typeof ( PagePage ), fileName );
			if ( page != null )
			{
				page.FileName = fileName;
				page.IsModified = false;
				if ( app != null )
					page.OnLoad ( app );
			}
			return page;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Opens an option file; null when it can't be read.
		/// </summary>
		internal Option OpenOption( string fileName )
		{
			return (Option)Utility.OpenXml ( typeof ( Option ), fileName );
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Opens an application file with its drives and pages and makes it the open application.
		/// Relative file names are looked up beside the application file, then in the folder
		/// above it (a series template in "Application Files").
		/// </summary>
		internal ExApplication LoadApplication( string fileName )
		{
			if ( !CloseApplication () )
				return null;
			ExApplication app = OpenApplication ( fileName, true );
			if ( app == null )
			{
				MessageBox.Show ( this, "Unable to open application " + fileName + ".", "Open Application", MessageBoxButtons.OK, MessageBoxIcon.Error );
				return null;
			}
			foreach ( string driveFile in app.DriveFiles )
			{
				Drive drive = OpenDrive ( FindFile ( app, driveFile ), app );
				if ( drive != null )
					app.Drives.Add ( drive );
			}
			foreach ( string pageFile in app.PageFiles )
			{
				PagePage page = OpenPage ( FindFile ( app, pageFile ), app );
				if ( page != null )
					app.Pages.Add ( page );
			}
			if ( app.EsiFile != "" )
				OpenDictionary ( app, FindFile ( app, app.EsiFile ) );
			ShowApplication ( app );
			userProfile.AddApplicationFile ( fileName );
			return app;
		}

		// ------------------------------------------------------------------------
		private static string FindFile( ExApplication app, string name )
		{
			if ( Path.IsPathRooted ( name ) )
				return name;
			string folder = Path.GetDirectoryName ( Path.GetFullPath ( app.FileName ) );
			string path = Path.Combine ( folder, name );
			if ( File.Exists ( path ) )
				return path;
			return Path.Combine ( Path.GetDirectoryName ( folder ), name );
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Makes an opened application the open one and tells the page controls of its drives and pages.
		/// </summary>
		internal void ShowApplication( ExApplication app )
		{
			application = app;
			if ( app.ui == null )
				app.OnLoad ( this );
			foreach ( Drive drive in app.Drives )
				RaiseAppEvent ( ApplicationEvent.OpenedDrive, drive );
			foreach ( PagePage page in app.Pages )
			{
				RaiseAppEvent ( ApplicationEvent.OpenedPage, page );
				if ( !page.IsDetail || !miHideDetailPages.Checked )
					ShowPage ( page );
			}
			RefreshResourceTree ();
			Trace.WriteLineIf ( logSwitch.TraceInfo, "Opened application " + app.Title + " (" + app.FileName + ")", "INFO" );
			UpdateStatusBar ();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Closes the open application after offering to save its modified files; false when the
		/// user cancels.
		/// </summary>
		internal bool CloseApplication()
		{
			if ( application == null )
				return true;
			foreach ( PagePage page in application.Pages )
				if ( !AskToSave ( page.IsModified, "page " + page.Title, page.FileName, delegate { return page.SaveAs ( page.FileName ); } ) )
					return false;
			foreach ( Drive drive in application.Drives )
				if ( !AskToSave ( drive.IsModified, "drive file", drive.FileName, delegate { return drive.SaveAs ( drive.FileName, true ); } ) )
					return false;
			if ( !AskToSave ( application.IsModified || application.IsQuickConnect, "application " + application.Title, application.FileName, delegate { return application.SaveAs ( application.FileName ); } ) )
				return false;

			foreach ( PagePage page in application.Pages.ToArray () )
				ClosePage ( page );
			foreach ( Drive drive in new System.Collections.ArrayList ( application.Drives ) )
				CloseDrive ( drive );
			Trace.WriteLineIf ( logSwitch.TraceInfo, "Closed application " + application.Title, "INFO" );
			application = null;
			designMode = false;
			FillDesignControls ();
			UpdateStatusBar ();
			RefreshResourceTree ();
			return true;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Asks whether to save a modified file: true to go on, false when the user cancels.
		/// </summary>
		private bool AskToSave( bool modified, string what, string fileName, Func<DialogResult> save )
		{
			if ( !modified )
				return true;
			switch ( MessageBox.Show ( this, "Save changes to the " + what + " (" + fileName + ")?", "Save Changes",
				MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question ) )
			{
				case DialogResult.Yes:	return save () == DialogResult.OK;
				case DialogResult.No:	return true;
				default:				return false;
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Takes a drive out of the open application.
		/// </summary>
		private void CloseDrive( Drive drive )
		{
			application.Drives.Remove ( drive );
			RaiseAppEvent ( ApplicationEvent.ClosedDrive, drive );
			UpdateStatusBar ();
			RefreshResourceTree ();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Takes a page out of the open application and releases it.
		/// </summary>
		private void ClosePage( PagePage page )
		{
			HidePage ( page );
			application.Pages.Remove ( page );
			RaiseAppEvent ( ApplicationEvent.ClosedPage, page );
			page.Dispose ();
			RefreshResourceTree ();
		}

		// ------------------------------------------------------------------------
		private void RaiseAppEvent( ApplicationEvent appEvent, object obj )
		{
			if ( AppEvent != null )
				AppEvent ( appEvent, obj );
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Shows the open application's drive type.
		/// </summary>
		private void UpdateStatusBar()
		{
			statusBarDrive.Text = "Drive Type: " + ( application != null && application.Drives.Count > 0 ? application.Drives[0].DriveType : "NO DRIVE" );
			statusBarOnline.Text = networkManager.IsOnline ? "ONLINE" : "OFFLINE";
			UpdateDriveCommands ();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Enables the Drive menu and the tool bar's drive buttons: an application with a drive, a
		/// network to scan, a drive online.
		/// </summary>
		private void UpdateDriveCommands()
		{
			bool drive = application != null && application.Drives.Count > 0;
			bool online = networkManager.IsOnline;
			miScanConnections.Enabled = tbbScanDrives.Enabled = drive && networkManager.networksTable.Rows.Count > 0;
			miReadDriveParameters.Enabled = tbbUpload.Enabled = online;
			miWriteDriveParameters.Enabled = tbbDownload.Enabled = online;
			miWriteDriveSystemParameters.Enabled = online && allowCommissioning;
			miResetDriveParameters.Enabled = drive;
			miResetDriveSystemParameters.Enabled = drive && allowCommissioning;
			miRemoteActuator.Enabled = online && allowCommissioning && application.Drives[0].ActuatorParameterCount > 0;
			miDriveUnits.Enabled = tbbUserUnits.Enabled = drive && application.Drives[0].GetStructure ( "Drive.Display.Units" ) != null;
			tbbOpenDrive.Enabled = application != null;
		}

		// ------------------------------------------------------------------------
		private void OnNetworkStatusChanged(object sender, EventArgs e)
		{
			UpdateStatusBar ();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Removes a page's host; the page lives on.
		/// </summary>
		internal void HidePage( PagePage page )
		{
			Control host;
			if ( !pageHosts.TryGetValue ( page, out host ) )
				return;
			pageHosts.Remove ( page );
			if ( host is PageTabHost )
			{
				appTabControl.TabPages.Remove ( (PageTabHost)host );
				appTabControl.Visible = appTabControl.TabPages.Count > 0;
			}
			else if ( host is PageDockedHost )
			{
				appView.Controls.Remove ( ( (PageDockedHost)host ).splitter );
				appView.Controls.Remove ( host );
			}
			host.Dispose ();
			RefreshPageTree ();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Shows a page in the host its HostMode asks for, or brings its host forward.
		/// </summary>
		internal void ShowPage( PagePage page )
		{
			Control host;
			if ( !pageHosts.TryGetValue ( page, out host ) )
			{
				switch ( page.HostMode )
				{
					case HostMode.Tabbed:
						host = new PageTabHost ( page );
						appTabControl.TabPages.Add ( (PageTabHost)host );
						appTabControl.Visible = true;
						appTabControl.BringToFront ();
						break;

					case HostMode.Floating:
					case HostMode.FreeFloating:
						host = new PageWindowHost ( page, page.HostMode == HostMode.FreeFloating );
						break;

					default:
						PageDockedHost docked = new PageDockedHost ( page );
						appView.Controls.Add ( docked.splitter );
						appView.Controls.Add ( docked );
						host = docked;
						break;
				}
				pageHosts[page] = host;
				page.IsVisible = true;
				if ( designMode )
					SetEditMode ( page );
				RefreshPageTree ();
			}
			if ( host is PageTabHost )
				appTabControl.SelectedTab = (PageTabHost)host;
			else if ( host is PageWindowHost )
			{
				( (Form)host ).Show ();
				( (Form)host ).Activate ();
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// True while the page has a host.
		/// </summary>
		internal bool IsPageShown( PagePage page )
		{
			return pageHosts.ContainsKey ( page );
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Shows the program's help at a topic.
		/// </summary>
		internal void HelpFile( string topic )
		{
			string path = Path.Combine ( ExeDirectory, "Help.txt" );
			if ( !File.Exists ( path ) )
			{
				Trace.WriteLineIf ( logSwitch.TraceError, "Help file not found: " + path, "ERROR" );
				MessageBox.Show ( this, "The help file " + path + " was not found.", "Help", MessageBoxButtons.OK, MessageBoxIcon.Error );
				return;
			}
			RichTextBox text = ShowText ( this, "Tritex Help", path );
			int at = text.Find ( "== " + topic + " ==" );
			if ( at >= 0 )
			{
				text.SelectionStart = at;
				text.ScrollToCaret ();
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The topics of the help file: its "== topic ==" headings.
		/// </summary>
		internal List<string> HelpTopics()
		{
			List<string> topics = new List<string> ();
			string path = Path.Combine ( ExeDirectory, "Help.txt" );
			if ( File.Exists ( path ) )
				foreach ( string line in File.ReadAllLines ( path ) )
					if ( line.StartsWith ( "== " ) && line.EndsWith ( " ==" ) )
						topics.Add ( line.Substring ( 3, line.Length - 6 ) );
			return topics;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Shows a text file in a window of its own; the text box comes back to be scrolled.
		/// </summary>
		private static RichTextBox ShowText( IWin32Window owner, string title, string path )
		{
			Form form = new Form ();
			form.Text = title + " - " + Path.GetFileName ( path );
			form.Size = new Size ( 600, 480 );
			form.StartPosition = FormStartPosition.CenterParent;
			RichTextBox text = new RichTextBox ();
			text.Dock = DockStyle.Fill;
			text.ReadOnly = true;
			text.Text = File.ReadAllText ( path );
			form.Controls.Add ( text );
			form.Show ( owner );
			return text;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Shows a document from the program's documents folder.
		/// </summary>
		internal void DoDocFile( IWin32Window owner, string docFileName )
		{
			string path = Path.Combine ( Path.Combine ( ExeDirectory, "Documents" ), docFileName );
			if ( !File.Exists ( path ) )
			{
				Trace.WriteLineIf ( logSwitch.TraceError, "Document not found: " + path, "ERROR" );
				MessageBox.Show ( owner, "The document " + path + " was not found.", "Documents", MessageBoxButtons.OK, MessageBoxIcon.Error );
				return;
			}
			ShowText ( owner, "Tritex", path );
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Opens an address through the system; says so when none is set or nothing opens it.
		/// </summary>
		private void OpenAddress( string what, string address )
		{
			string error = null;
			if ( address == null || address.Trim () == "" )
				error = "No " + what + " is set in " + Path.GetFileName ( AppDomain.CurrentDomain.SetupInformation.ConfigurationFile ) + ".";
			else
				try
				{
					Process.Start ( address );
					Trace.WriteLineIf ( logSwitch.TraceInfo, "Opened " + address, "INFO" );
				}
				catch ( Exception ex )
				{
					error = "Unable to open " + address + ": " + ex.Message;
				}
			if ( error != null )
			{
				Trace.WriteLineIf ( logSwitch.TraceWarning, error, "WARNING" );
				MessageBox.Show ( this, error, "Help", MessageBoxButtons.OK, MessageBoxIcon.Warning );
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Checks the log level button that matches the switch.
		/// </summary>
		private void OnLoad(object sender, System.EventArgs e)
		{
			switch ( logSwitch.Level )
			{
				case TraceLevel.Error:		logErrors.Checked = true;	break;
				case TraceLevel.Warning:	logWarnings.Checked = true;	break;
				case TraceLevel.Info:		logInfo.Checked = true;		break;
				case TraceLevel.Verbose:	logVerbose.Checked = true;	break;
			}
			Trace.WriteLineIf ( logSwitch.TraceInfo, Application.ProductName + " " + Application.ProductVersion + " started.", "INFO" );
			if ( userProfile.SaveUserInterfaceState )
			{
				toolBar.Visible = userProfile.ShowToolBar;
				statusBar.Visible = userProfile.ShowStatusBar;
				sysView.Visible = sysPanelSplitter.Visible = userProfile.ShowSystemPanel;
				diagnosticsView.Visible = diagnosticsPanelSplitter.Visible = userProfile.ShowDiagnosticsPanel;
				if ( userProfile.SystemPanelWidth > 0 )
					sysView.Width = userProfile.SystemPanelWidth;
				if ( userProfile.DiagnosticsPanelHeight > 0 )
					diagnosticsView.Height = userProfile.DiagnosticsPanelHeight;
			}
			if ( startUp )
				BeginInvoke ( new MethodInvoker ( StartUp ) );
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The Welcome screen, or else the last application when the profile asks for it.
		/// </summary>
		private void StartUp()
		{
			if ( userProfile.ShowWelcomePage )
				OnViewWelcome ( this, EventArgs.Empty );
			else if ( userProfile.AutoLoadApplication && userProfile.ApplicationFiles.Count > 0 )
				LoadApplication ( (string)userProfile.ApplicationFiles[0] );
			if ( userProfile.AutoScan && networkManager.drivesList.Count > 0 )
				OnScanDrives ( this, EventArgs.Empty );
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Keeps the layout when asked and saves the profiles at exit.
		/// </summary>
		private void OnClosed(object sender, System.EventArgs e)
		{
			if ( userProfile.SaveUserInterfaceState )
			{
				userProfile.ShowToolBar = toolBar.Visible;
				userProfile.ShowStatusBar = statusBar.Visible;
				userProfile.ShowSystemPanel = sysView.Visible;
				userProfile.ShowDiagnosticsPanel = diagnosticsView.Visible;
				userProfile.SystemPanelWidth = sysView.Width;
				userProfile.DiagnosticsPanelHeight = diagnosticsView.Height;
			}
			userProfile.Save ();
			networkProfile.Save ();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The passwords open the design and commissioning gates; the page tabs follow MultiLinePageTabs.
		/// </summary>
		private void OnUserProfileChanged(UserProfile sender, UserProfileProperty id, object obj)
		{
			allowDesignMode = userProfile.DesignPassword == "designMode";
			allowCommissioning = userProfile.CommissionPassword == "Commissioning";
			appTabControl.Multiline = userProfile.MultiLinePageTabs;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Offers to save modified files; may cancel the close.
		/// </summary>
		private void OnClosing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if ( !CloseApplication () )
				e.Cancel = true;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// File > Exit.
		/// </summary>
		private void OnExit(object sender, System.EventArgs e)
		{
			Close ();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Sends each tool bar button to the menu handler that does the same job.
		/// </summary>
		private void OnToolBarButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			switch ( e.Button.Tag as string )
			{
				case "NewApplication":	OnNewApplication ( sender, e );				break;
				case "OpenDrive":		OnOpenDrive ( sender, e );					break;
				case "SaveDrives":		OnSaveDrives ( sender, e );					break;
				case "NetManager":		OnShowHideNetworkManager ( sender, e );		break;
				case "ScanDrives":		OnScanDrives ( sender, e );					break;
				case "Upload":			OnReadDrivesParameters ( sender, e );		break;
				case "Download":		OnWriteDrivesParameters ( sender, e );		break;
				case "SetupPage":		OnSetupPage ( sender, e );					break;
				case "UserUnits":		OnDriveUnits ( sender, e );					break;
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Shows the application's setup page.
		/// </summary>
		private void OnSetupPage(object sender, System.EventArgs e)
		{
			if ( application != null )
			{
				PagePage setup = application.Pages.Find ( delegate ( PagePage p ) { return p.Title.IndexOf ( "Setup", StringComparison.OrdinalIgnoreCase ) >= 0; } );
				if ( setup != null )
					ShowPage ( setup );
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// View menu: check marks follow what is shown.
		/// </summary>
		private void OnViewMenuPopup(object sender, System.EventArgs e)
		{
			miViewToolBar.Checked = toolBar.Visible;
			miViewStatusBar.Checked = statusBar.Visible;
			miViewSystemPanel.Checked = sysView.Visible;
			miViewDiagnosticsPanel.Checked = diagnosticsView.Visible;
			// The Page submenu raises its Popup only once it has items.
			OnViewPagePopup ( miViewPage, e );
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Shows or hides the tool bar.
		/// </summary>
		private void OnViewToolBar(object sender, System.EventArgs e)
		{
			toolBar.Visible = !toolBar.Visible;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Shows or hides the status bar.
		/// </summary>
		private void OnViewStatusBar(object sender, System.EventArgs e)
		{
			statusBar.Visible = !statusBar.Visible;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Shows or hides the system panel with its splitter.
		/// </summary>
		private void OnViewSystemPanel(object sender, System.EventArgs e)
		{
			sysView.Visible = !sysView.Visible;
			sysPanelSplitter.Visible = sysView.Visible;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Shows or hides the diagnostics panel with its splitter.
		/// </summary>
		private void OnViewDiagnosticsPanel(object sender, System.EventArgs e)
		{
			diagnosticsView.Visible = !diagnosticsView.Visible;
			diagnosticsPanelSplitter.Visible = diagnosticsView.Visible;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Sets the log level from the checked radio button.
		/// </summary>
		private void OnDiagnosticsLogLevelChanged(object sender, System.EventArgs e)
		{
			if ( logErrors.Checked )
				logSwitch.Level = TraceLevel.Error;
			else if ( logWarnings.Checked )
				logSwitch.Level = TraceLevel.Warning;
			else if ( logInfo.Checked )
				logSwitch.Level = TraceLevel.Info;
			else if ( logVerbose.Checked )
				logSwitch.Level = TraceLevel.Verbose;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Empties the message log.
		/// </summary>
		private void OnEmptyDiagnosticsLog(object sender, System.EventArgs e)
		{
			diagnosticsLog.Clear ();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Appends one line to the message log in its category's colour.
		/// </summary>
		private void AppendLog( string message, string category )
		{
			if ( diagnosticsLog.IsDisposed )
				return;
			if ( diagnosticsLog.InvokeRequired )
			{
				diagnosticsLog.BeginInvoke ( new Action<string, string> ( AppendLog ), message, category );
				return;
			}
			switch ( category )
			{
				case "ERROR":	diagnosticsLog.SelectionColor = Color.Red;		break;
				case "WARNING":	diagnosticsLog.SelectionColor = Color.Magenta;	break;
				case "INFO":	diagnosticsLog.SelectionColor = Color.Blue;		break;
				default:		diagnosticsLog.SelectionColor = diagnosticsLog.ForeColor;	break;
			}
			diagnosticsLog.SelectionStart = diagnosticsLog.TextLength;
			diagnosticsLog.AppendText ( ( category == null ? "" : category + ": " ) + message + "\n" );
			diagnosticsLog.ScrollToCaret ();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Help > About.
		/// </summary>
		private void OnHelpAbout(object sender, System.EventArgs e)
		{
			MessageBox.Show ( this, Application.ProductName + "\nVersion " + Application.ProductVersion,
				"About " + Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information );
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// XmlSerializer met an element it does not know: log it and go on.
		/// </summary>
		public static void OnUnknownElement(object sender, XmlElementEventArgs e)
		{
			Trace.WriteLine ( "Ignored unknown element " + e.Element.Name + " at line " + e.LineNumber, "WARNING" );
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// XmlSerializer met an attribute it does not know: log it and go on.
		/// </summary>
		public static void OnUnknownAttribute(object sender, XmlAttributeEventArgs e)
		{
			// Mono reports the xsi:type of a derived element here though it reads it.
			if ( e.Attr.NamespaceURI != "http://www.w3.org/2001/XMLSchema-instance" )
				Trace.WriteLine ( "Ignored unknown attribute " + e.Attr.Name + " at line " + e.LineNumber, "WARNING" );
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Writes trace lines into the message log, up to the switch's level.
		/// </summary>
		private class LogListener : TraceListener
		{
			private Tritex ui;

			public LogListener( Tritex ui )
			{
				this.ui = ui;
			}

			public override void Write( string message )
			{
				WriteLine ( message, null );
			}

			public override void WriteLine( string message )
			{
				WriteLine ( message, null );
			}

			public override void WriteLine( string message, string category )
			{
				TraceLevel level = category == "ERROR" ? TraceLevel.Error : category == "WARNING" ? TraceLevel.Warning
					: category == "INFO" ? TraceLevel.Info : TraceLevel.Verbose;
				if ( ui.logSwitch.Level >= level )
					ui.AppendLog ( message, category );
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// File menu: enables what applies and lists the drives and pages to close or save.
		/// </summary>
		private void OnFileMenuPopup(object sender, System.EventArgs e)
		{
			bool open = application != null;
			miOpenDrive.Enabled = miOpenPage.Enabled = open;
			miFileCloseApplication.Enabled = miSaveApplication.Enabled = miFileApplicationProperties.Enabled = open;
			miSaveApplicationAs.Enabled = miSaveDrive.Enabled = miSaveDriveAs.Enabled = open && application.Drives.Count > 0;
			miSaveModifiedPages.Enabled = open && application.Pages.Exists ( delegate ( PagePage p ) { return p.IsModified; } );
			miFileCloseDrive.MenuItems.Clear ();
			miFileClosePage.MenuItems.Clear ();
			miSavePage.MenuItems.Clear ();
			if ( open )
			{
				foreach ( Drive drive in application.Drives )
					miFileCloseDrive.MenuItems.Add ( new FileMenuItem ( Path.GetFileName ( drive.FileName ), drive, new EventHandler ( OnCloseDrive ) ) );
				foreach ( PagePage page in application.Pages )
				{
					miFileClosePage.MenuItems.Add ( new FileMenuItem ( page.Title, page, new EventHandler ( OnClosePage ) ) );
					miSavePage.MenuItems.Add ( new FileMenuItem ( page.Title, page, new EventHandler ( OnSavePage ) ) );
				}
			}
			miFileCloseDrive.Enabled = miFileCloseDrive.MenuItems.Count > 0;
			miFileClosePage.Enabled = miFileClosePage.MenuItems.Count > 0;
			miSavePage.Enabled = miSavePage.MenuItems.Count > 0;
			miFileRecentApplications.MenuItems.Clear ();
			foreach ( string file in userProfile.ApplicationFiles )
				miFileRecentApplications.MenuItems.Add ( new FileMenuItem ( file, file, new EventHandler ( OnRecentApplicationFile ) ) );
			miFileRecentApplications.Enabled = miFileRecentApplications.MenuItems.Count > 0;
			miFileRecentDrives.MenuItems.Clear ();
			foreach ( string file in userProfile.DriveFiles )
				miFileRecentDrives.MenuItems.Add ( new FileMenuItem ( file, file, new EventHandler ( OnRecentDriveFile ) ) );
			miFileRecentDrives.Enabled = open && miFileRecentDrives.MenuItems.Count > 0;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// A menu item that carries the drive or page it acts on.
		/// </summary>
		private class FileMenuItem : MenuItem
		{
			public object Target;

			public FileMenuItem( string text, object target, EventHandler onClick ) : base ( text, onClick )
			{
				Target = target;
			}
		}

		// ------------------------------------------------------------------------
		private void OnCloseDrive(object sender, System.EventArgs e)
		{
			Drive drive = (Drive)( (FileMenuItem)sender ).Target;
			if ( AskToSave ( drive.IsModified, "drive file", drive.FileName, delegate { return drive.SaveAs ( drive.FileName, true ); } ) )
			{
				CloseDrive ( drive );
				application.IsModified = true;
			}
		}

		// ------------------------------------------------------------------------
		private void OnClosePage(object sender, System.EventArgs e)
		{
			PagePage page = (PagePage)( (FileMenuItem)sender ).Target;
			if ( AskToSave ( page.IsModified, "page " + page.Title, page.FileName, delegate { return page.SaveAs ( page.FileName ); } ) )
			{
				ClosePage ( page );
				application.IsModified = true;
			}
		}

		// ------------------------------------------------------------------------
		private void OnSavePage(object sender, System.EventArgs e)
		{
			PagePage page = (PagePage)( (FileMenuItem)sender ).Target;
			page.SaveAs ( page.FileName );
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// File > Open > Drive File: adds a drive file to the open application.
		/// </summary>
		private void OnOpenDrive(object sender, System.EventArgs e)
		{
			if ( application != null && AskFileName ( "Open Drive File", "Drive files (*.edrv)|*.edrv" ) )
				AddDrive ( openFileDialog.FileName );
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Opens a drive file into the open application.
		/// </summary>
		private void AddDrive( string fileName )
		{
			Drive drive = OpenDrive ( fileName, application );
			if ( drive == null )
				return;
			userProfile.AddDriveFile ( fileName );
			application.Drives.Add ( drive );
			application.IsModified = true;
			RaiseAppEvent ( ApplicationEvent.OpenedDrive, drive );
			UpdateStatusBar ();
			RefreshResourceTree ();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// File > Open > Page: adds a page file to the open application.
		/// </summary>
		private void OnOpenPage(object sender, System.EventArgs e)
		{
			if ( application == null || !AskFileName ( "Open Page", "Page files (*.epag)|*.epag" ) )
				return;
			PagePage page = OpenPage ( openFileDialog.FileName, application );
			if ( page == null )
				return;
			application.Pages.Add ( page );
			application.IsModified = true;
			RaiseAppEvent ( ApplicationEvent.OpenedPage, page );
			ShowPage ( page );
			RefreshResourceTree ();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// File > Open > Option: shows what an option file holds.
		/// </summary>
		private void OnOpenOption(object sender, System.EventArgs e)
		{
			if ( !AskFileName ( "Open Option", "Option files (*.eopt)|*.eopt" ) )
				return;
			Option option = OpenOption ( openFileDialog.FileName );
			if ( option != null )
				MessageBox.Show ( this, option.Description + "\nOption type: " + option.OptionType + "\nDrive: " + option.DriveDescription
					+ "\nApplications: " + option.AppFolder + "\nPages: " + option.PageFolder, "Option " + Path.GetFileName ( openFileDialog.FileName ) );
		}

		// ------------------------------------------------------------------------
		private bool AskFileName( string title, string filter )
		{
			openFileDialog.Title = title;
			openFileDialog.Filter = filter;
			openFileDialog.FileName = "";
			if ( application != null && application.FileName != "" )
				openFileDialog.InitialDirectory = Path.GetDirectoryName ( application.FileName );
			return openFileDialog.ShowDialog ( this ) == DialogResult.OK;
		}

		// ------------------------------------------------------------------------
		private void OnCloseApplication(object sender, System.EventArgs e)
		{
			CloseApplication ();
		}

		// ------------------------------------------------------------------------
		private void OnSaveApplication(object sender, System.EventArgs e)
		{
			if ( application != null )
				application.SaveAs ( application.FileName );
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// File > Save > Application As: a new folder with the drives, pages and application.
		/// </summary>
		private void OnSaveApplicationAs(object sender, System.EventArgs e)
		{
			if ( application != null && application.Drives.Count > 0 && new SaveApplicationDlg ( this, application ).ShowDialog ( this ) == DialogResult.OK )
			{
				userProfile.AddApplicationFile ( application.FileName );
				RefreshResourceTree ();
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Saves the parameter settings of the application's drive files.
		/// </summary>
		private void OnSaveDrives(object sender, System.EventArgs e)
		{
			if ( application != null )
				foreach ( Drive drive in application.Drives )
					drive.SaveAs ( drive.FileName, true );
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Saves the application's drive file under another name.
		/// </summary>
		private void OnSaveDriveAs(object sender, System.EventArgs e)
		{
			if ( application == null || application.Drives.Count == 0 )
				return;
			Drive drive = application.Drives[0];
			saveFileDialog.Title = "Save Drive File As";
			saveFileDialog.Filter = "Drive files (*.edrv)|*.edrv";
			saveFileDialog.FileName = drive.FileName;
			if ( saveFileDialog.ShowDialog ( this ) == DialogResult.OK && drive.SaveAs ( saveFileDialog.FileName, false ) == DialogResult.OK )
			{
				application.IsModified = true;
				userProfile.AddDriveFile ( drive.FileName );
			}
		}

		// ------------------------------------------------------------------------
		private void OnSaveAllPages(object sender, System.EventArgs e)
		{
			if ( application != null )
				foreach ( PagePage page in application.Pages )
					if ( page.IsModified )
						page.SaveAs ( page.FileName );
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// File > Application Properties.
		/// </summary>
		private void OnApplicationProperties(object sender, System.EventArgs e)
		{
			if ( application != null && new ApplicationPropertiesDlg ( application ).ShowDialog ( this ) == DialogResult.OK )
				RefreshResourceTree ();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// View > Page: every page of the application, checked when shown; a click shows or hides it.
		/// </summary>
		private void OnViewPagePopup(object sender, System.EventArgs e)
		{
			FillPageMenu ( miViewPage );
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The tool bar's page list drop-down.
		/// </summary>
		private void OnToolBarPageMenuPopup(object sender, System.EventArgs e)
		{
			FillPageMenu ( toolBarPageMenu );
		}

		// ------------------------------------------------------------------------
		private void FillPageMenu( Menu menu )
		{
			menu.MenuItems.Clear ();
			if ( application != null )
				foreach ( PagePage page in application.Pages )
				{
					MenuItem item = new FileMenuItem ( page.Title, page, new EventHandler ( OnPageMenuItem ) );
					item.Checked = IsPageShown ( page );
					menu.MenuItems.Add ( item );
				}
			if ( menu.MenuItems.Count == 0 )
			{
				MenuItem none = new MenuItem ( "(no pages)" );
				none.Enabled = false;
				menu.MenuItems.Add ( none );
			}
		}

		// ------------------------------------------------------------------------
		private void OnPageMenuItem(object sender, System.EventArgs e)
		{
			PagePage page = (PagePage)( (FileMenuItem)sender ).Target;
			if ( IsPageShown ( page ) )
				HidePage ( page );
			else
				ShowPage ( page );
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// View > Hide Detail Pages: hides or shows again the pages marked as detail pages.
		/// </summary>
		private void OnViewHideDetailPages(object sender, System.EventArgs e)
		{
			miHideDetailPages.Checked = !miHideDetailPages.Checked;
			if ( application != null )
				foreach ( PagePage page in application.Pages )
					if ( page.IsDetail )
					{
						if ( miHideDetailPages.Checked )
							HidePage ( page );
						else
							ShowPage ( page );
					}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The open-pages tree lists the shown pages.
		/// </summary>
		private void RefreshPageTree()
		{
			pageSelectTree.BeginUpdate ();
			pageSelectTree.Nodes.Clear ();
			if ( application != null )
				foreach ( PagePage page in application.Pages )
					if ( IsPageShown ( page ) )
						pageSelectTree.Nodes.Add ( NewNode ( page.Title, page, 0 ) );
			pageSelectTree.EndUpdate ();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The resources tree: the application with its drives, pages and the series' options.
		/// </summary>
		private void RefreshResourceTree()
		{
			sysTreeView.BeginUpdate ();
			sysTreeView.Nodes.Clear ();
			if ( application != null )
			{
				TreeNode root = NewNode ( application.Title, application, 2 );
				TreeNode drives = NewNode ( "Drives", null, 0 );
				foreach ( Drive drive in application.Drives )
					drives.Nodes.Add ( NewNode ( drive.Title != "" ? drive.Title : Path.GetFileName ( drive.FileName ), drive, 5 ) );
				TreeNode pages = NewNode ( "Pages", null, 0 );
				foreach ( PagePage page in application.Pages )
					pages.Nodes.Add ( NewNode ( page.Title, page, 3 ) );
				TreeNode options = NewNode ( "Options", null, 0 );
				if ( application.Drives.Count > 0 )
				{
					string folder = Path.Combine ( Path.Combine ( DrivesDirectory, application.Drives[0].DriveType ), "Option Files" );
					if ( Directory.Exists ( folder ) )
						foreach ( string file in Directory.GetFiles ( folder, "*.eopt" ) )
							options.Nodes.Add ( NewNode ( Path.GetFileNameWithoutExtension ( file ), file, 4 ) );
				}
				root.Nodes.AddRange ( new TreeNode[] { drives, pages, options } );
				sysTreeView.Nodes.Add ( root );
				root.Expand ();
			}
			sysTreeView.Nodes.Add ( networkProfile.treeNode );
			sysTreeView.EndUpdate ();
			RefreshPageTree ();
		}

		// ------------------------------------------------------------------------
		private static TreeNode NewNode( string text, object tag, int image )
		{
			TreeNode node = new TreeNode ( text, image, image );
			node.Tag = tag;
			return node;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Opens what a tree node stands for: a page is shown, an option file opened.
		/// </summary>
		private void OpenNode( TreeNode node )
		{
			if ( node == null )
				return;
			if ( node.Tag is PagePage )
				ShowPage ( (PagePage)node.Tag );
			else if ( node.Tag is string )
			{
				openFileDialog.FileName = (string)node.Tag;
				Option option = OpenOption ( (string)node.Tag );
				if ( option != null )
					MessageBox.Show ( this, option.Description + "\nOption type: " + option.OptionType, "Option " + node.Text );
			}
			else if ( node.Tag is ExApplication )
				OnApplicationProperties ( this, EventArgs.Empty );
			else if ( node.Tag is NetworkProfile )
				networkProfile.OnProperties ( this );
		}

		// ------------------------------------------------------------------------
		private void OnTreeViewDoubleClick(object sender, System.EventArgs e)
		{
			OpenNode ( ( (TreeView)sender ).SelectedNode );
		}

		// ------------------------------------------------------------------------
		private void OnSysTreeContextMenuPopup(object sender, System.EventArgs e)
		{
			TreeView tree = sysTreeContextMenu.SourceControl as TreeView;
			miSysTreeOpen.Enabled = tree != null && tree.SelectedNode != null && tree.SelectedNode.Tag != null;
		}

		// ------------------------------------------------------------------------
		private void OnFileNodeOpen(object sender, System.EventArgs e)
		{
			TreeView tree = sysTreeContextMenu.SourceControl as TreeView;
			if ( tree != null )
				OpenNode ( tree.SelectedNode );
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Only nodes whose object has a title may be renamed.
		/// </summary>
		private void OnTreeViewBeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			e.CancelEdit = !( e.Node.Tag is ExApplication || e.Node.Tag is PagePage || e.Node.Tag is Drive );
		}

		// ------------------------------------------------------------------------
		private void OnTreeViewAfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			if ( e.Label == null || e.Label.Trim () == "" )
			{
				e.CancelEdit = true;
				return;
			}
			if ( e.Node.Tag is ExApplication )
			{
				application.Title = e.Label;
				application.IsModified = true;
			}
			else if ( e.Node.Tag is PagePage )
			{
				( (PagePage)e.Node.Tag ).Title = e.Label;
				( (PagePage)e.Node.Tag ).IsModified = true;
				RefreshPageTree ();
			}
			else if ( e.Node.Tag is Drive )
			{
				( (Drive)e.Node.Tag ).Title = e.Label;
				( (Drive)e.Node.Tag ).IsModified = true;
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// A folder node shows its open image while expanded.
		/// </summary>
		private void OnTreeViewAction(object sender, TreeViewEventArgs e)
		{
			if ( e.Node.Tag == null )
				e.Node.ImageIndex = e.Node.SelectedImageIndex = e.Node.IsExpanded ? 1 : 0;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// A click in the open-pages tree brings that page forward.
		/// </summary>
		private void OnPageSelectTreeAfterSelect(object sender, TreeViewEventArgs e)
		{
			if ( e.Node.Tag is PagePage )
				ShowPage ( (PagePage)e.Node.Tag );
		}

		// ------------------------------------------------------------------------
		private void OnRecentApplicationFile(object sender, System.EventArgs e)
		{
			LoadApplication ( (string)( (FileMenuItem)sender ).Target );
		}

		// ------------------------------------------------------------------------
		private void OnRecentDriveFile(object sender, System.EventArgs e)
		{
			if ( application != null )
				AddDrive ( (string)( (FileMenuItem)sender ).Target );
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// File > New > Application: the new application, once saved, is opened.
		/// </summary>
		private void OnNewApplication(object sender, System.EventArgs e)
		{
			NewApplicationDlg dlg = new NewApplicationDlg ( this );
			if ( dlg.ShowDialog ( this ) == DialogResult.OK )
				LoadApplication ( dlg.application.FileName );
			dlg.Dispose ();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// File > Open > Application: the recent applications, or another one found by browsing.
		/// </summary>
		private void OnRecentApplication(object sender, System.EventArgs e)
		{
			RecentApplicationDlg dlg = new RecentApplicationDlg ( this );
			if ( dlg.ShowDialog ( this ) == DialogResult.OK && dlg.AppFileName.Length > 0 )
				LoadApplication ( dlg.AppFileName );
			dlg.Dispose ();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The Welcome screen; a Quick-Connect result comes as an object, the others as a file.
		/// </summary>
		private void OnViewWelcome(object sender, System.EventArgs e)
		{
			WelcomeDlg dlg = new WelcomeDlg ( this );
			if ( dlg.ShowDialog ( this ) == DialogResult.OK )
			{
				if ( dlg.AppObject != null )
				{
					if ( CloseApplication () )
					{
						ShowApplication ( dlg.AppObject );
						networkManager.ExecuteAction ( NetworkAction.ReadDrives, null );
					}
				}
				else if ( dlg.AppFileName != null && dlg.AppFileName.Length > 0 )
					LoadApplication ( dlg.AppFileName );
			}
			dlg.Dispose ();
		}

		// ------------------------------------------------------------------------
		private void OnOptionsMenuPopup(object sender, System.EventArgs e)
		{
			miOptionsSaveSettings.Checked = userProfile.SaveUserInterfaceState;
		}

		// ------------------------------------------------------------------------
		private void OnUserOptions(object sender, System.EventArgs e)
		{
			new UserProfileDlg ( userProfile ).ShowDialog ( this );
		}

		// ------------------------------------------------------------------------
		private void OnSaveUserInterfaceState(object sender, System.EventArgs e)
		{
			userProfile.SaveUserInterfaceState = !userProfile.SaveUserInterfaceState;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Options > Network Communications Properties.
		/// </summary>
		private void OnNetworkProperties(object sender, System.EventArgs e)
		{
			networkProfile.OnProperties ( this );
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Design > Variables: look at the application's variables and change a value.
		/// </summary>
		private void OnDesignVariables(object sender, System.EventArgs e)
		{
			if ( application != null )
				Melvanex.ExVariables.VariableBrowserDlg.Browse ( application );
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Help menu: Contents and Topics when the help file is there, the shipped documents.
		/// </summary>
		private void OnHelpMenuPopup(object sender, System.EventArgs e)
		{
			miHelpContents.Enabled = File.Exists ( Path.Combine ( ExeDirectory, "Help.txt" ) );
			miHelpTopics.MenuItems.Clear ();
			foreach ( string topic in HelpTopics () )
				miHelpTopics.MenuItems.Add ( new FileMenuItem ( topic, topic, new EventHandler ( OnHelpTopic ) ) );
			miHelpTopics.Visible = miHelpTopics.MenuItems.Count > 0;
			miHelpDocuments.MenuItems.Clear ();
			string folder = Path.Combine ( ExeDirectory, "Documents" );
			if ( Directory.Exists ( folder ) )
				foreach ( string file in Directory.GetFiles ( folder ) )
					miHelpDocuments.MenuItems.Add ( new FileMenuItem ( Path.GetFileName ( file ), Path.GetFileName ( file ), new EventHandler ( OnHelpDocument ) ) );
			miHelpDocuments.Enabled = miHelpDocuments.MenuItems.Count > 0;
		}

		// ------------------------------------------------------------------------
		private void OnHelpContents(object sender, System.EventArgs e)
		{
			HelpFile ( "Contents" );
		}

		// ------------------------------------------------------------------------
		private void OnHelpTopic(object sender, System.EventArgs e)
		{
			HelpFile ( (string)( (FileMenuItem)sender ).Target );
		}

		// ------------------------------------------------------------------------
		private void OnHelpDocument(object sender, System.EventArgs e)
		{
			DoDocFile ( this, (string)( (FileMenuItem)sender ).Target );
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Help > web...: the web page the settings name.
		/// </summary>
		private void OnHelpWeb(object sender, System.EventArgs e)
		{
			OpenAddress ( "web page", System.Configuration.ConfigurationSettings.AppSettings["HelpWebPage"] );
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Help > Send Problem Report...: a mail to the support address the settings name.
		/// </summary>
		private void OnHelpBugReport(object sender, System.EventArgs e)
		{
			string mail = System.Configuration.ConfigurationSettings.AppSettings["SupportMail"];
			OpenAddress ( "support mail address", mail == null || mail.Trim () == "" ? mail
				: "mailto:" + mail + "?subject=" + Uri.EscapeDataString ( Application.ProductName + " " + Application.ProductVersion + " problem report" ) );
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// View > Network Communications Manager and the tool bar's button show or hide its window.
		/// </summary>
		private void OnShowHideNetworkManager(object sender, System.EventArgs e)
		{
			miNetworkCommunications.Checked = networkManager.ShowHideWindow ();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Design menu: design mode, new pages and options only behind the design password.
		/// </summary>
		private void OnDesignMenuPopup(object sender, System.EventArgs e)
		{
			miDesignMode.Enabled = miNewPage.Enabled = allowDesignMode && application != null;
			miDesignMode.Checked = designMode;
			miNewOption.Enabled = allowDesignMode;
			miDesignVariables.Enabled = application != null;
			miDesignDictionary.Enabled = allowDesignMode && application != null;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Design > Design Mode: the application's pages go into edit mode and back; the System
		/// panel shows the palette meanwhile.
		/// </summary>
		private void OnDesignModeClick(object sender, System.EventArgs e)
		{
			if ( application == null || ( !designMode && !allowDesignMode ) )
				return;
			designMode = !designMode;
			foreach ( PagePage page in application.Pages )
				SetEditMode ( page );
			if ( designMode )
			{
				sysView.Visible = sysPanelSplitter.Visible = true;
				sysViewTabControl.SelectedTab = sysViewDesignTab;
			}
			FillDesignControls ();
			Trace.WriteLineIf ( logSwitch.TraceInfo, designMode ? "Design mode on" : "Design mode off", "INFO" );
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Puts a page into or out of design mode, with the design status bar following its mouse.
		/// </summary>
		private void SetEditMode( PagePage page )
		{
			page.DesignMouseMove -= new MouseEventHandler ( OnPageDesignMouseMove );
			page.PropertyChanged -= new PageControlPropertyChangedEventHandler ( OnDesignPageChanged );
			page.IsEditMode = designMode;
			if ( designMode )
			{
				page.DesignMouseMove += new MouseEventHandler ( OnPageDesignMouseMove );
				page.PropertyChanged += new PageControlPropertyChangedEventHandler ( OnDesignPageChanged );
			}
		}

		// ------------------------------------------------------------------------
		private void OnPageDesignMouseMove(object sender, MouseEventArgs e)
		{
			PageControl pc = sender as PageControl;
			designStatusBarPanelControl.Text = pc == null ? "" : pc.Name != "" ? pc.Name : pc.TypeName;
			designStatusBarPanelX.Text = "X: " + e.X;
			designStatusBarPanelY.Text = "Y: " + e.Y;
		}

		// ------------------------------------------------------------------------
		private void OnDesignPageChanged(PageControl sender, PageControlProperty property, object newValue, bool isXmlProperty)
		{
			if ( property == PageControlProperty.ControlAdded || property == PageControlProperty.ControlRemoved )
				FillDesignControls ();
			else if ( property == PageControlProperty.HostMode && IsPageShown ( (PagePage)sender ) )
			{
				HidePage ( (PagePage)sender );
				ShowPage ( (PagePage)sender );
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The "Control" list: the controls of the pages in design mode.
		/// </summary>
		private void FillDesignControls()
		{
			pageDesignControls.Items.Clear ();
			if ( designMode && application != null )
				foreach ( PagePage page in application.Pages )
					AddDesignControls ( page );
		}

		// ------------------------------------------------------------------------
		private void AddDesignControls( PageControl container )
		{
			if ( container.ChildControls != null )
				foreach ( PageControl pc in container.ChildControls )
				{
					pageDesignControls.Items.Add ( pc.Name );
					AddDesignControls ( pc );
				}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// A control chosen in the "Control" list is brought forward and selected.
		/// </summary>
		private void OnSelectedDesignControlIndexChanged(object sender, System.EventArgs e)
		{
			if ( application == null || pageDesignControls.SelectedItem == null )
				return;
			foreach ( PagePage page in application.Pages )
			{
				PageControl pc = PagePage.FindControl ( page, (string)pageDesignControls.SelectedItem );
				if ( pc != null )
				{
					ShowPage ( page );
					pc.Control.BringToFront ();
					pc.Control.Select ();
					designStatusBarPanelControl.Text = pc.Name;
					break;
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// A palette button dragged onto a page in design mode; its text names the control.
		/// </summary>
		private void OnMouseDownPageControlButton(object sender, MouseEventArgs e)
		{
			if ( designMode && e.Button == MouseButtons.Left )
				( (Button)sender ).DoDragDrop ( ( (Button)sender ).Text, DragDropEffects.Copy );
		}

		// ------------------------------------------------------------------------
		private void OnQueryContinuePageControlDrag(object sender, QueryContinueDragEventArgs e)
		{
			if ( e.EscapePressed )
				e.Action = DragAction.Cancel;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Design > New Page: an empty page file, added to the application and shown.
		/// </summary>
		private void OnNewPage(object sender, System.EventArgs e)
		{
			if ( application == null || !AskSaveName ( "New Page", "Page files (*.epag)|*.epag", "New Page.epag" ) )
				return;
			PagePage page = new PagePage ();
			page.Title = Path.GetFileNameWithoutExtension ( saveFileDialog.FileName );
			if ( page.SaveAs ( saveFileDialog.FileName ) != DialogResult.OK )
				return;
			page.OnLoad ( application );
			application.Pages.Add ( page );
			application.IsModified = true;
			RaiseAppEvent ( ApplicationEvent.OpenedPage, page );
			SetEditMode ( page );
			ShowPage ( page );
			RefreshResourceTree ();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Design > New Option: an empty option file.
		/// </summary>
		private void OnNewOption(object sender, System.EventArgs e)
		{
			if ( !AskSaveName ( "New Option", "Option files (*.eopt)|*.eopt", "New Option.eopt" ) )
				return;
			Option option = new Option ();
			option.Description = Path.GetFileNameWithoutExtension ( saveFileDialog.FileName );
			if ( Utility.SaveXml ( option, saveFileDialog.FileName ) == DialogResult.OK )
			{
				Trace.WriteLineIf ( logSwitch.TraceInfo, "Created option " + saveFileDialog.FileName, "INFO" );
				RefreshResourceTree ();
			}
		}

		// ------------------------------------------------------------------------
		private bool AskSaveName( string title, string filter, string fileName )
		{
			saveFileDialog.Title = title;
			saveFileDialog.Filter = filter;
			saveFileDialog.FileName = fileName;
			if ( application != null && application.FileName != "" )
				saveFileDialog.InitialDirectory = Path.GetDirectoryName ( application.FileName );
			return saveFileDialog.ShowDialog ( this ) == DialogResult.OK;
		}

		// ------------------------------------------------------------------------
		private void OnDriveMenuPopup(object sender, System.EventArgs e)
		{
			UpdateDriveCommands ();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Drive > Scan: finds the drives online and binds the chosen one to the drive file.
		/// </summary>
		private void OnScanDrives(object sender, System.EventArgs e)
		{
			networkManager.ExecuteAction ( NetworkAction.ScanDrives, null );
		}

		// ------------------------------------------------------------------------
		private void OnReadDrivesParameters(object sender, System.EventArgs e)
		{
			networkManager.ExecuteAction ( NetworkAction.ReadDrives, null );
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Drive > Write Parameters, after the download options when the profile asks for them.
		/// </summary>
		private void OnWriteDrivesParameters(object sender, System.EventArgs e)
		{
			if ( userProfile.ShowDownloadOptions )
				using ( DownloadOptionsDlg dlg = new DownloadOptionsDlg ( networkManager ) )
					if ( dlg.ShowDialog ( this ) != DialogResult.OK )
						return;
			networkManager.ExecuteAction ( NetworkAction.WriteDrives, null );
		}

		// ------------------------------------------------------------------------
		private void OnWriteDriveSystemParameters(object sender, System.EventArgs e)
		{
			foreach ( Drive drive in application.Drives )
				networkManager.ExecuteAction ( NetworkAction.WriteSystemParameters, drive );
		}

		// ------------------------------------------------------------------------
		private void OnResetDriveParameters(object sender, System.EventArgs e)
		{
			foreach ( Drive drive in application.Drives )
				drive.DriveVariables.ResetParameters ();
		}

		// ------------------------------------------------------------------------
		private void OnResetDriveSystemParameters(object sender, System.EventArgs e)
		{
			foreach ( Drive drive in application.Drives )
				drive.DriveVariables.ResetSystemParameters ();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Drive > Units: the variables dialog on the drive's display units.
		/// </summary>
		private void OnDriveUnits(object sender, System.EventArgs e)
		{
			if ( application != null )
				Melvanex.ExVariables.VariableBrowserDlg.Browse ( application, "Drive.Display.Units" );
		}

		// ------------------------------------------------------------------------
		private void OnDriveRemoteActuator(object sender, System.EventArgs e)
		{
			foreach ( Drive drive in application.Drives )
				if ( drive.ActuatorParameterCount > 0 )
					networkManager.ExecuteAction ( NetworkAction.WriteActuatorParameters, drive );
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Reads an application's object dictionary from its ESI file.
		/// </summary>
		internal static void OpenDictionary( ExApplication app, string path )
		{
			Melvanex.ESI.ECD ecd = Melvanex.ESI.ECD.Open ( path );
			if ( ecd != null )
			{
				app.ECD = ecd;
				app.EsiFile = path;
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The application's dictionary, after choosing its ESI file when it has none.
		/// </summary>
		private bool HasDictionary()
		{
			if ( application == null )
				return false;
			if ( application.EsiFile == "" )
			{
				if ( !AskFileName ( "Open Dictionary", "ESI files (*.xml)|*.xml" ) )
					return false;
				OpenDictionary ( application, openFileDialog.FileName );
				application.IsModified = application.EsiFile != "";
			}
			return application.EsiFile != "";
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// File > Open > Dictionary: views the application's object dictionary.
		/// </summary>
		private void OnOpenDictionary(object sender, System.EventArgs e)
		{
			if ( HasDictionary () )
				using ( Melvanex.ESI.EditDictionaryDlg dlg = new Melvanex.ESI.EditDictionaryDlg ( application, false, "" ) )
					dlg.ShowDialog ( this );
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Design > Dictionary: edits the object dictionary and saves it back to its ESI file.
		/// </summary>
		private void OnDesignDictionary(object sender, System.EventArgs e)
		{
			if ( !HasDictionary () )
				return;
			using ( Melvanex.ESI.EditDictionaryDlg dlg = new Melvanex.ESI.EditDictionaryDlg ( application, true, "" ) )
				dlg.ShowDialog ( this );
			application.ECD.Save ( application.EsiFile );
		}
	}
}
