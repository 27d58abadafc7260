using System;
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
		internal UserProfile userProfile;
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
			Application.Run ( new Tritex () );
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Builds the window and routes the trace lines into the diagnostics log.
		/// </summary>
		public Tritex()
		{
			InitializeComponent ();
			diagnosticsTabControl.ShowToolTips = true;
			logListener = new LogListener ( this );
			Trace.Listeners.Add ( logListener );
			userProfile = new UserProfile (); // TODO [profiles]: open the saved profile
			userProfile.UI = this;
			networkManager = new NetworkManager ( this );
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
			get { return Path.GetDirectoryName ( Application.ExecutablePath ); }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Root of the drive series folders.
		/// </summary>
		internal string DrivesDirectory
		{
			get { return null; } // TODO [files]
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// True when the application's drive is a valve actuator.
		/// </summary>
		internal bool IsValveProduct
		{
			get { return false; } // TODO [drive-menu]
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// True while parameters are being written to a drive.
		/// </summary>
		internal bool IsDownloading
		{
			get { return false; } // TODO [drive-menu]
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Opens an application file; null when it can't be read.
		/// </summary>
		internal ExApplication OpenApplication( string fileName, bool load )
		{
			return null; // TODO [files]
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Opens a drive file; null when it can't be read.
		/// </summary>
		internal Drive OpenDrive( string fileName )
		{
			return OpenDrive ( fileName, application );
		}

		internal Drive OpenDrive( string fileName, ExApplication app )
		{
			return null; // TODO [files]
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Opens a page file; null when it can't be read.
		/// </summary>
		internal PagePage OpenPage( string fileName )
		{
			return OpenPage ( fileName, application );
		}

		internal PagePage OpenPage( string fileName, ExApplication app )
		{
			return null; // TODO [files]
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Opens an option file; null when it can't be read.
		/// </summary>
		internal Option OpenOption( string fileName )
		{
			return null; // TODO [files]
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Removes a page's host; the page lives on.
		/// </summary>
		internal void HidePage( PagePage page )
		{
			// TODO [pages]
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Shows the program's help at a topic.
		/// </summary>
		internal void HelpFile( string topic )
		{
			// TODO [help]
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Shows a document from the program's documents folder.
		/// </summary>
		internal void DoDocFile( IWin32Window owner, string docFileName )
		{
			// TODO [help]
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
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Offers to save modified files; may cancel the close.
		/// </summary>
		private void OnClosing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// TODO [files]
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
			// TODO [pages]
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
			// TODO [pages]: Hide Detail Pages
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
		// Handlers whose jobs belong to later issues.
		// ------------------------------------------------------------------------

		private void OnToolBarPageMenuPopup(object sender, System.EventArgs e) { } // TODO [pages]
		private void OnSysTreeContextMenuPopup(object sender, System.EventArgs e) { } // TODO [pages]
		private void OnFileNodeOpen(object sender, System.EventArgs e) { } // TODO [pages]
		private void OnTreeViewBeforeLabelEdit(object sender, NodeLabelEditEventArgs e) { } // TODO [pages]
		private void OnTreeViewAfterLabelEdit(object sender, NodeLabelEditEventArgs e) { } // TODO [pages]
		private void OnTreeViewAction(object sender, TreeViewEventArgs e) { } // TODO [pages]
		private void OnTreeViewDoubleClick(object sender, System.EventArgs e) { } // TODO [pages]
		private void OnViewPagePopup(object sender, System.EventArgs e) { } // TODO [pages]
		private void OnViewHideDetailPages(object sender, System.EventArgs e) { } // TODO [pages]
		private void OnMouseDownPageControlButton(object sender, MouseEventArgs e) { } // TODO [controls]
		private void OnQueryContinuePageControlDrag(object sender, QueryContinueDragEventArgs e) { } // TODO [controls]
		private void OnSelectedDesignControlIndexChanged(object sender, System.EventArgs e) { } // TODO [controls]
		private void OnDesignMenuPopup(object sender, System.EventArgs e) { } // TODO [controls]
		private void OnDesignModeClick(object sender, System.EventArgs e) { } // TODO [controls]
		private void OnNewPage(object sender, System.EventArgs e) { } // TODO [controls]
		private void OnNewOption(object sender, System.EventArgs e) { } // TODO [controls]
		private void OnFileMenuPopup(object sender, System.EventArgs e) { } // TODO [files]
		private void OnOpenDrive(object sender, System.EventArgs e) { } // TODO [files]
		private void OnOpenPage(object sender, System.EventArgs e) { } // TODO [files]
		private void OnOpenOption(object sender, System.EventArgs e) { } // TODO [files]
		private void OnCloseApplication(object sender, System.EventArgs e) { } // TODO [files]
		private void OnSaveApplication(object sender, System.EventArgs e) { } // TODO [files]
		private void OnSaveApplicationAs(object sender, System.EventArgs e) { } // TODO [files]
		private void OnSaveDrives(object sender, System.EventArgs e) { } // TODO [files]
		private void OnSaveDriveAs(object sender, System.EventArgs e) { } // TODO [files]
		private void OnSaveAllPages(object sender, System.EventArgs e) { } // TODO [files]
		private void OnApplicationProperties(object sender, System.EventArgs e) { } // TODO [files]
		private void OnNewApplication(object sender, System.EventArgs e) { } // TODO [profiles]
		private void OnRecentApplication(object sender, System.EventArgs e) { } // TODO [profiles]
		private void OnViewWelcome(object sender, System.EventArgs e) { } // TODO [profiles]
		private void OnOptionsMenuPopup(object sender, System.EventArgs e) { } // TODO [profiles]
		private void OnUserOptions(object sender, System.EventArgs e) { } // TODO [profiles]
		private void OnSaveUserInterfaceState(object sender, System.EventArgs e) { } // TODO [profiles]
		private void OnDesignVariables(object sender, System.EventArgs e) { } // TODO [variables]
		private void OnShowHideNetworkManager(object sender, System.EventArgs e) { } // TODO [network]
		private void OnDriveMenuPopup(object sender, System.EventArgs e) { } // TODO [drive-menu]
		private void OnReadDrivesParameters(object sender, System.EventArgs e) { } // TODO [drive-menu]
		private void OnWriteDrivesParameters(object sender, System.EventArgs e) { } // TODO [drive-menu]
		private void OnWriteDriveSystemParameters(object sender, System.EventArgs e) { } // TODO [drive-menu]
		private void OnResetDriveParameters(object sender, System.EventArgs e) { } // TODO [drive-menu]
		private void OnResetDriveSystemParameters(object sender, System.EventArgs e) { } // TODO [drive-menu]
		private void OnScanDrives(object sender, System.EventArgs e) { } // TODO [drive-menu]
		private void OnDriveUnits(object sender, System.EventArgs e) { } // TODO [drive-menu]
		private void OnDriveRemoteActuator(object sender, System.EventArgs e) { } // TODO [drive-menu]
		private void OnOpenDictionary(object sender, System.EventArgs e) { } // TODO [dictionary]
		private void OnDesignDictionary(object sender, System.EventArgs e) { } // TODO [dictionary]
		private void OnHelpMenuPopup(object sender, System.EventArgs e) { } // TODO [help]
		private void OnHelpContents(object sender, System.EventArgs e) { } // TODO [help]
		private void OnHelpWeb(object sender, System.EventArgs e) { } // TODO [help]
		private void OnHelpBugReport(object sender, System.EventArgs e) { } // TODO [help]
	}
}
