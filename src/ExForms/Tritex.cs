/*
 * Builds the main window's docked panels, toolbar and menus, and wires their events to the form's
 * handlers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.IO;

using Melvanex.ExTool;
using Melvanex.ExControls;
using Melvanex.ExPageControls;
using Melvanex.ExEngine;

namespace Melvanex.ExForms
{
	public partial class Tritex : System.Windows.Forms.Form
	{
        /// <summary>
        /// Layout stays suspended until every child control is configured.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Tritex));
            this.toolBar = new System.Windows.Forms.ToolBar();
            this.toolBarButtonSpacer1 = new System.Windows.Forms.ToolBarButton();
            this.tbbNewApplication = new System.Windows.Forms.ToolBarButton();
            this.tbbOpenDrive = new System.Windows.Forms.ToolBarButton();
            this.tbbSaveDrives = new System.Windows.Forms.ToolBarButton();
            this.tbbSeparator1 = new System.Windows.Forms.ToolBarButton();
            this.tbbNetManager = new System.Windows.Forms.ToolBarButton();
            this.tbbScanDrives = new System.Windows.Forms.ToolBarButton();
            this.tbbUpload = new System.Windows.Forms.ToolBarButton();
            this.tbbDownload = new System.Windows.Forms.ToolBarButton();
            this.tbbSeparator2 = new System.Windows.Forms.ToolBarButton();
            this.tbbPageList = new System.Windows.Forms.ToolBarButton();
            this.toolBarPageMenu = new System.Windows.Forms.ContextMenu();
            this.tbbSetupPage = new System.Windows.Forms.ToolBarButton();
            this.tbbSeparator3 = new System.Windows.Forms.ToolBarButton();
            this.tbbUserUnits = new System.Windows.Forms.ToolBarButton();
            this.toolBarContextMenu = new System.Windows.Forms.ContextMenu();
            this.miHideToolBar = new System.Windows.Forms.MenuItem();
            this.toolBarImageList = new System.Windows.Forms.ImageList(this.components);
            this.sysTreeContextMenu = new System.Windows.Forms.ContextMenu();
            this.miSysTreeOpen = new System.Windows.Forms.MenuItem();
            this.statusBar = new System.Windows.Forms.StatusBar();
            this.statusBarContextMenu = new System.Windows.Forms.ContextMenu();
            this.miHideStatusBar = new System.Windows.Forms.MenuItem();
            this.statusBarInfo = new System.Windows.Forms.StatusBarPanel();
            this.statusBarDrive = new System.Windows.Forms.StatusBarPanel();
            this.statusBarOnline = new System.Windows.Forms.StatusBarPanel();
            this.diagnosticsView = new System.Windows.Forms.Panel();
            this.diagnosticsContextMenu = new System.Windows.Forms.ContextMenu();
            this.miCloseDiagnostics = new System.Windows.Forms.MenuItem();
            this.diagnosticsTabControl = new System.Windows.Forms.TabControl();
            this.diagnosticsLogTab = new System.Windows.Forms.TabPage();
            this.diagnosticsLog = new System.Windows.Forms.RichTextBox();
            this.msgLogOptionsPanel = new System.Windows.Forms.Panel();
            this.logErrors = new System.Windows.Forms.RadioButton();
            this.btnClearMessageLog = new System.Windows.Forms.Button();
            this.logWarnings = new System.Windows.Forms.RadioButton();
            this.logInfo = new System.Windows.Forms.RadioButton();
            this.logVerbose = new System.Windows.Forms.RadioButton();
            this.diagnosticsTitlePanel = new System.Windows.Forms.Panel();
            this.diagnosticsTitle = new System.Windows.Forms.Label();
            this.diagnosticsPanelSplitter = new System.Windows.Forms.Splitter();
            this.sysView = new System.Windows.Forms.Panel();
            this.sysViewContextMenu = new System.Windows.Forms.ContextMenu();
            this.miCloseSystemPanel = new System.Windows.Forms.MenuItem();
            this.sysViewTabControl = new System.Windows.Forms.TabControl();
            this.sysOpenPagesTab = new System.Windows.Forms.TabPage();
            this.pageSelectTree = new System.Windows.Forms.TreeView();
            this.pagesImageList = new System.Windows.Forms.ImageList(this.components);
            this.sysViewResourcesTab = new System.Windows.Forms.TabPage();
            this.sysTreeView = new System.Windows.Forms.TreeView();
            this.treeViewImageList = new System.Windows.Forms.ImageList(this.components);
            this.sysViewDesignTab = new System.Windows.Forms.TabPage();
            this.designStatusBar = new System.Windows.Forms.StatusBar();
            this.designStatusBarPanelControl = new System.Windows.Forms.StatusBarPanel();
            this.designStatusBarPanelX = new System.Windows.Forms.StatusBarPanel();
            this.designStatusBarPanelY = new System.Windows.Forms.StatusBarPanel();
            this.pageDesignTabControl = new System.Windows.Forms.TabControl();
            this.tabDesignGeneral = new System.Windows.Forms.TabPage();
            this.button1 = new System.Windows.Forms.Button();
            this.pageControlImageList = new System.Windows.Forms.ImageList(this.components);
            this.btnDesignSequencer = new System.Windows.Forms.Button();
            this.btnDesignLabel = new System.Windows.Forms.Button();
            this.btnDesignGroupBox = new System.Windows.Forms.Button();
            this.btnDesignPanel = new System.Windows.Forms.Button();
            this.btnDesignButton = new System.Windows.Forms.Button();
            this.btnDesignTabControl = new System.Windows.Forms.Button();
            this.btnDesignTabPage = new System.Windows.Forms.Button();
            this.tabDesignMonitor = new System.Windows.Forms.TabPage();
            this.btnDesignTreeView = new System.Windows.Forms.Button();
            this.btnDesignTreeView2 = new System.Windows.Forms.Button();
            this.btnDesignLed = new System.Windows.Forms.Button();
            this.btnDesignMeter = new System.Windows.Forms.Button();
            this.btnDesignEnumMonitor = new System.Windows.Forms.Button();
            this.btnDesignScope = new System.Windows.Forms.Button();
            this.btnDesignMonitor = new System.Windows.Forms.Button();
            this.btnDesignTranView = new System.Windows.Forms.Button();
            this.tabDesignCommand = new System.Windows.Forms.TabPage();
            this.btnDesignSpinBox = new System.Windows.Forms.Button();
            this.btnDesignEditBox = new System.Windows.Forms.Button();
            this.btnDesignHorzEditBar = new System.Windows.Forms.Button();
            this.btnDesignCheckBox = new System.Windows.Forms.Button();
            this.btnDesignRadioButton = new System.Windows.Forms.Button();
            this.btnDesignSelectBox = new System.Windows.Forms.Button();
            this.btnDesignVertEditBar = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.pageDesignControls = new System.Windows.Forms.ComboBox();
            this.sysViewImageList = new System.Windows.Forms.ImageList(this.components);
            this.sysViewTitlePanel = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.sysPanelSplitter = new System.Windows.Forms.Splitter();
            this.appView = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.appTabControl = new System.Windows.Forms.TabControl();
            this.mainMenu = new System.Windows.Forms.MainMenu(this.components);
            this.miFile = new System.Windows.Forms.MenuItem();
            this.miFileNew = new System.Windows.Forms.MenuItem();
            this.miNewApplication = new System.Windows.Forms.MenuItem();
            this.miFileOpen = new System.Windows.Forms.MenuItem();
            this.miOpenApplication = new System.Windows.Forms.MenuItem();
            this.miOpenRecentApplication = new System.Windows.Forms.MenuItem();
            this.miOpenDrive = new System.Windows.Forms.MenuItem();
            this.miOpenPage = new System.Windows.Forms.MenuItem();
            this.miOpenOption = new System.Windows.Forms.MenuItem();
            this.miOpenDictionary = new System.Windows.Forms.MenuItem();
            this.miFileClose = new System.Windows.Forms.MenuItem();
            this.miFileCloseApplication = new System.Windows.Forms.MenuItem();
            this.miFileCloseDrive = new System.Windows.Forms.MenuItem();
            this.miFileClosePage = new System.Windows.Forms.MenuItem();
            this.menuItem9 = new System.Windows.Forms.MenuItem();
            this.miFileSave = new System.Windows.Forms.MenuItem();
            this.miSaveApplication = new System.Windows.Forms.MenuItem();
            this.miSaveApplicationAs = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.miSaveDrive = new System.Windows.Forms.MenuItem();
            this.miSaveDriveAs = new System.Windows.Forms.MenuItem();
            this.menuItem11 = new System.Windows.Forms.MenuItem();
            this.miSaveModifiedPages = new System.Windows.Forms.MenuItem();
            this.miSavePage = new System.Windows.Forms.MenuItem();
            this.menuItem10 = new System.Windows.Forms.MenuItem();
            this.miFileRecentApplications = new System.Windows.Forms.MenuItem();
            this.miFileRecentDrives = new System.Windows.Forms.MenuItem();
            this.menuItem13 = new System.Windows.Forms.MenuItem();
            this.miFileApplicationProperties = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.miFileExit = new System.Windows.Forms.MenuItem();
            this.miView = new System.Windows.Forms.MenuItem();
            this.miViewPage = new System.Windows.Forms.MenuItem();
            this.miHideDetailPages = new System.Windows.Forms.MenuItem();
            this.menuItem17 = new System.Windows.Forms.MenuItem();
            this.miNetworkCommunications = new System.Windows.Forms.MenuItem();
            this.miViewPanelsSeparator = new System.Windows.Forms.MenuItem();
            this.miViewWelcome = new System.Windows.Forms.MenuItem();
            this.miViewSystemPanel = new System.Windows.Forms.MenuItem();
            this.miViewDiagnosticsPanel = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.miViewToolBar = new System.Windows.Forms.MenuItem();
            this.miViewStatusBar = new System.Windows.Forms.MenuItem();
            this.miDrive = new System.Windows.Forms.MenuItem();
            this.miReadDriveParameters = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.miWriteDriveParameters = new System.Windows.Forms.MenuItem();
            this.miWriteDriveSystemParameters = new System.Windows.Forms.MenuItem();
            this.menuItem21 = new System.Windows.Forms.MenuItem();
            this.miResetDriveParameters = new System.Windows.Forms.MenuItem();
            this.miResetDriveSystemParameters = new System.Windows.Forms.MenuItem();
            this.menuItem24 = new System.Windows.Forms.MenuItem();
            this.miScanConnections = new System.Windows.Forms.MenuItem();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.miDriveUnits = new System.Windows.Forms.MenuItem();
            this.miRemoteActuator = new System.Windows.Forms.MenuItem();
            this.miOptions = new System.Windows.Forms.MenuItem();
            this.miOptionsUser = new System.Windows.Forms.MenuItem();
            this.miOptionsNetworkProperties = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.miOptionsSaveSettings = new System.Windows.Forms.MenuItem();
            this.miDesign = new System.Windows.Forms.MenuItem();
            this.miDesignMode = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.miNewPage = new System.Windows.Forms.MenuItem();
            this.miNewOption = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.miDesignVariables = new System.Windows.Forms.MenuItem();
            this.miDesignDictionary = new System.Windows.Forms.MenuItem();
            this.miHelp = new System.Windows.Forms.MenuItem();
            this.miHelpContents = new System.Windows.Forms.MenuItem();
            this.miHelpTopics = new System.Windows.Forms.MenuItem();
            this.miHelpDocuments = new System.Windows.Forms.MenuItem();
            this.menuItem23 = new System.Windows.Forms.MenuItem();
            this.miHelpWeb = new System.Windows.Forms.MenuItem();
            this.miHelpProblemReport = new System.Windows.Forms.MenuItem();
            this.miHelpWebSeparator = new System.Windows.Forms.MenuItem();
            this.miHelpAbout = new System.Windows.Forms.MenuItem();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnSysViewClose = new Melvanex.ExControls.InertButton();
            this.btnDiagViewClose = new Melvanex.ExControls.InertButton();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarDrive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarOnline)).BeginInit();
            this.diagnosticsView.SuspendLayout();
            this.diagnosticsTabControl.SuspendLayout();
            this.diagnosticsLogTab.SuspendLayout();
            this.msgLogOptionsPanel.SuspendLayout();
            this.diagnosticsTitlePanel.SuspendLayout();
            this.sysView.SuspendLayout();
            this.sysViewTabControl.SuspendLayout();
            this.sysOpenPagesTab.SuspendLayout();
            this.sysViewResourcesTab.SuspendLayout();
            this.sysViewDesignTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.designStatusBarPanelControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.designStatusBarPanelX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.designStatusBarPanelY)).BeginInit();
            this.pageDesignTabControl.SuspendLayout();
            this.tabDesignGeneral.SuspendLayout();
            this.tabDesignMonitor.SuspendLayout();
            this.tabDesignCommand.SuspendLayout();
            this.sysViewTitlePanel.SuspendLayout();
            this.appView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // toolBar
            // 
            this.toolBar.AutoSize = false;
            this.toolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.toolBarButtonSpacer1,
            this.tbbNewApplication,
            this.tbbOpenDrive,
            this.tbbSaveDrives,
            this.tbbSeparator1,
            this.tbbNetManager,
            this.tbbScanDrives,
            this.tbbUpload,
            this.tbbDownload,
            this.tbbSeparator2,
            this.tbbPageList,
            this.tbbSetupPage,
            this.tbbSeparator3,
            this.tbbUserUnits});
            this.toolBar.ContextMenu = this.toolBarContextMenu;
            this.toolBar.Divider = false;
            this.toolBar.DropDownArrows = true;
            this.toolBar.ImageList = this.toolBarImageList;
            this.toolBar.Location = new System.Drawing.Point(0, 0);
            this.toolBar.Name = "toolBar";
            this.toolBar.ShowToolTips = true;
            this.toolBar.Size = new System.Drawing.Size(584, 27);
            this.toolBar.TabIndex = 0;
            this.toolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.OnToolBarButtonClick);
            // 
            // toolBarButtonSpacer1
            // 
            this.toolBarButtonSpacer1.Name = "toolBarButtonSpacer1";
            this.toolBarButtonSpacer1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbNewApplication
            // 
            this.tbbNewApplication.ImageIndex = 9;
            this.tbbNewApplication.Name = "tbbNewApplication";
            this.tbbNewApplication.Tag = "NewApplication";
            this.tbbNewApplication.ToolTipText = "Opens the new application dialog box";
            // 
            // tbbOpenDrive
            // 
            this.tbbOpenDrive.Enabled = false;
            this.tbbOpenDrive.ImageIndex = 0;
            this.tbbOpenDrive.Name = "tbbOpenDrive";
            this.tbbOpenDrive.Tag = "OpenDrive";
            this.tbbOpenDrive.ToolTipText = "Opens a new Drive file";
            // 
            // tbbSaveDrives
            // 
            this.tbbSaveDrives.ImageIndex = 1;
            this.tbbSaveDrives.Name = "tbbSaveDrives";
            this.tbbSaveDrives.Tag = "SaveDrives";
            this.tbbSaveDrives.ToolTipText = "Saves the current parameter settings for the Applications Drive files";
            // 
            // tbbSeparator1
            // 
            this.tbbSeparator1.Name = "tbbSeparator1";
            this.tbbSeparator1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            this.tbbSeparator1.Text = "Communications";
            // 
            // tbbNetManager
            // 
            this.tbbNetManager.ImageIndex = 8;
            this.tbbNetManager.Name = "tbbNetManager";
            this.tbbNetManager.Tag = "NetManager";
            this.tbbNetManager.ToolTipText = "Opens the network manager dialog box";
            // 
            // tbbScanDrives
            // 
            this.tbbScanDrives.Enabled = false;
            this.tbbScanDrives.ImageIndex = 4;
            this.tbbScanDrives.Name = "tbbScanDrives";
            this.tbbScanDrives.Tag = "ScanDrives";
            this.tbbScanDrives.ToolTipText = "Scans for online Application drives";
            // 
            // tbbUpload
            // 
            this.tbbUpload.Enabled = false;
            this.tbbUpload.ImageIndex = 2;
            this.tbbUpload.Name = "tbbUpload";
            this.tbbUpload.Tag = "Upload";
            this.tbbUpload.ToolTipText = "Reads parameter values from the drive to the drive file";
            // 
            // tbbDownload
            // 
            this.tbbDownload.Enabled = false;
            this.tbbDownload.ImageIndex = 3;
            this.tbbDownload.Name = "tbbDownload";
            this.tbbDownload.Tag = "Download";
            this.tbbDownload.ToolTipText = "Writes parameter values from the drive file to the drive";
            // 
            // tbbSeparator2
            // 
            this.tbbSeparator2.Name = "tbbSeparator2";
            this.tbbSeparator2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbPageList
            // 
            this.tbbPageList.DropDownMenu = this.toolBarPageMenu;
            this.tbbPageList.ImageIndex = 6;
            this.tbbPageList.Name = "tbbPageList";
            this.tbbPageList.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
            this.tbbPageList.Tag = "PageList";
            this.tbbPageList.ToolTipText = "Displays list of Application\'s page";
            // 
            // toolBarPageMenu
            // 
            this.toolBarPageMenu.Popup += new System.EventHandler(this.OnToolBarPageMenuPopup);
            // 
            // tbbSetupPage
            // 
            this.tbbSetupPage.ImageIndex = 7;
            this.tbbSetupPage.Name = "tbbSetupPage";
            this.tbbSetupPage.Tag = "SetupPage";
            this.tbbSetupPage.ToolTipText = "Opens the application setup page if there is one.";
            // 
            // tbbSeparator3
            // 
            this.tbbSeparator3.Name = "tbbSeparator3";
            this.tbbSeparator3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbUserUnits
            // 
            this.tbbUserUnits.ImageIndex = 10;
            this.tbbUserUnits.Name = "tbbUserUnits";
            this.tbbUserUnits.Tag = "UserUnits";
            this.tbbUserUnits.ToolTipText = "Opens the user defined units dialog box";
            // 
            // toolBarContextMenu
            // 
            this.toolBarContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miHideToolBar});
            // 
            // miHideToolBar
            // 
            this.miHideToolBar.Index = 0;
            this.miHideToolBar.Text = "&Hide ToolBar";
            this.miHideToolBar.Click += new System.EventHandler(this.OnViewToolBar);
            // 
            // toolBarImageList
            // 
            this.toolBarImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("toolBarImageList.ImageStream")));
            this.toolBarImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.toolBarImageList.Images.SetKeyName(0, "");
            this.toolBarImageList.Images.SetKeyName(1, "");
            this.toolBarImageList.Images.SetKeyName(2, "");
            this.toolBarImageList.Images.SetKeyName(3, "");
            this.toolBarImageList.Images.SetKeyName(4, "");
            this.toolBarImageList.Images.SetKeyName(5, "");
            this.toolBarImageList.Images.SetKeyName(6, "");
            this.toolBarImageList.Images.SetKeyName(7, "WRENCH.ICO");
            this.toolBarImageList.Images.SetKeyName(8, "NETWORK.ICO");
            this.toolBarImageList.Images.SetKeyName(9, "NEW.ICO");
            this.toolBarImageList.Images.SetKeyName(10, "RULERS.ICO");
            // 
            // sysTreeContextMenu
            // 
            this.sysTreeContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miSysTreeOpen});
            this.sysTreeContextMenu.Popup += new System.EventHandler(this.OnSysTreeContextMenuPopup);
            // 
            // miSysTreeOpen
            // 
            this.miSysTreeOpen.Index = 0;
            this.miSysTreeOpen.Text = "&Open...";
            this.miSysTreeOpen.Click += new System.EventHandler(this.OnFileNodeOpen);
            // 
            // statusBar
            // 
            this.statusBar.AllowDrop = true;
            this.statusBar.ContextMenu = this.statusBarContextMenu;
            this.statusBar.Location = new System.Drawing.Point(0, 339);
            this.statusBar.Name = "statusBar";
            this.statusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.statusBarInfo,
            this.statusBarDrive,
            this.statusBarOnline});
            this.statusBar.ShowPanels = true;
            this.statusBar.Size = new System.Drawing.Size(584, 22);
            this.statusBar.TabIndex = 1;
            // 
            // statusBarContextMenu
            // 
            this.statusBarContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miHideStatusBar});
            // 
            // miHideStatusBar
            // 
            this.miHideStatusBar.Index = 0;
            this.miHideStatusBar.Text = "&Hide StatusBar";
            this.miHideStatusBar.Click += new System.EventHandler(this.OnViewStatusBar);
            // 
            // statusBarInfo
            // 
            this.statusBarInfo.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.statusBarInfo.Name = "statusBarInfo";
            this.statusBarInfo.Width = 287;
            // 
            // statusBarDrive
            // 
            this.statusBarDrive.Name = "statusBarDrive";
            this.statusBarDrive.Text = "Drive Type: NO DRIVE";
            this.statusBarDrive.Width = 200;
            // 
            // statusBarOnline
            // 
            this.statusBarOnline.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.statusBarOnline.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
            this.statusBarOnline.MinWidth = 80;
            this.statusBarOnline.Name = "statusBarOnline";
            this.statusBarOnline.Text = "OFFLINE";
            this.statusBarOnline.ToolTipText = "Online drives that are mapped to the application\'s drive files";
            this.statusBarOnline.Width = 80;
            // 
            // diagnosticsView
            // 
            this.diagnosticsView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.diagnosticsView.ContextMenu = this.diagnosticsContextMenu;
            this.diagnosticsView.Controls.Add(this.diagnosticsTabControl);
            this.diagnosticsView.Controls.Add(this.diagnosticsTitlePanel);
            this.diagnosticsView.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.diagnosticsView.Location = new System.Drawing.Point(0, 171);
            this.diagnosticsView.Name = "diagnosticsView";
            this.diagnosticsView.Size = new System.Drawing.Size(584, 168);
            this.diagnosticsView.TabIndex = 2;
            // 
            // diagnosticsContextMenu
            // 
            this.diagnosticsContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miCloseDiagnostics});
            // 
            // miCloseDiagnostics
            // 
            this.miCloseDiagnostics.Index = 0;
            this.miCloseDiagnostics.Text = "&Close Diagnostics Panel";
            this.miCloseDiagnostics.Click += new System.EventHandler(this.OnViewDiagnosticsPanel);
            // 
            // diagnosticsTabControl
            // 
            this.diagnosticsTabControl.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.diagnosticsTabControl.Controls.Add(this.diagnosticsLogTab);
            this.diagnosticsTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.diagnosticsTabControl.Location = new System.Drawing.Point(0, 20);
            this.diagnosticsTabControl.Name = "diagnosticsTabControl";
            this.diagnosticsTabControl.SelectedIndex = 0;
            this.diagnosticsTabControl.Size = new System.Drawing.Size(580, 144);
            this.diagnosticsTabControl.TabIndex = 4;
            // 
            // diagnosticsLogTab
            // 
            this.diagnosticsLogTab.Controls.Add(this.diagnosticsLog);
            this.diagnosticsLogTab.Controls.Add(this.msgLogOptionsPanel);
            this.diagnosticsLogTab.Location = new System.Drawing.Point(4, 4);
            this.diagnosticsLogTab.Name = "diagnosticsLogTab";
            this.diagnosticsLogTab.Size = new System.Drawing.Size(572, 118);
            this.diagnosticsLogTab.TabIndex = 0;
            this.diagnosticsLogTab.Text = "Message Log";
            this.diagnosticsLogTab.ToolTipText = "System message and information log";
            // 
            // diagnosticsLog
            // 
            this.diagnosticsLog.ContextMenu = this.diagnosticsContextMenu;
            this.diagnosticsLog.DetectUrls = false;
            this.diagnosticsLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.diagnosticsLog.Location = new System.Drawing.Point(0, 0);
            this.diagnosticsLog.Name = "diagnosticsLog";
            this.diagnosticsLog.ReadOnly = true;
            this.diagnosticsLog.Size = new System.Drawing.Size(468, 118);
            this.diagnosticsLog.TabIndex = 1;
            this.diagnosticsLog.Text = "";
            // 
            // msgLogOptionsPanel
            // 
            this.msgLogOptionsPanel.Controls.Add(this.logErrors);
            this.msgLogOptionsPanel.Controls.Add(this.btnClearMessageLog);
            this.msgLogOptionsPanel.Controls.Add(this.logWarnings);
            this.msgLogOptionsPanel.Controls.Add(this.logInfo);
            this.msgLogOptionsPanel.Controls.Add(this.logVerbose);
            this.msgLogOptionsPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.msgLogOptionsPanel.Location = new System.Drawing.Point(468, 0);
            this.msgLogOptionsPanel.Name = "msgLogOptionsPanel";
            this.msgLogOptionsPanel.Size = new System.Drawing.Size(104, 118);
            this.msgLogOptionsPanel.TabIndex = 0;
            // 
            // logErrors
            // 
            this.logErrors.ForeColor = System.Drawing.Color.Red;
            this.logErrors.Location = new System.Drawing.Point(16, 32);
            this.logErrors.Name = "logErrors";
            this.logErrors.Size = new System.Drawing.Size(88, 16);
            this.logErrors.TabIndex = 1;
            this.logErrors.Text = "Errors";
            this.logErrors.CheckedChanged += new System.EventHandler(this.OnDiagnosticsLogLevelChanged);
            // 
            // btnClearMessageLog
            // 
            this.btnClearMessageLog.Location = new System.Drawing.Point(8, 0);
            this.btnClearMessageLog.Name = "btnClearMessageLog";
            this.btnClearMessageLog.Size = new System.Drawing.Size(88, 20);
            this.btnClearMessageLog.TabIndex = 0;
            this.btnClearMessageLog.Text = "Empty Log";
            this.btnClearMessageLog.Click += new System.EventHandler(this.OnEmptyDiagnosticsLog);
            // 
            // logWarnings
            // 
            this.logWarnings.ForeColor = System.Drawing.Color.Magenta;
            this.logWarnings.Location = new System.Drawing.Point(16, 48);
            this.logWarnings.Name = "logWarnings";
            this.logWarnings.Size = new System.Drawing.Size(88, 16);
            this.logWarnings.TabIndex = 1;
            this.logWarnings.Text = "Warnings";
            this.logWarnings.CheckedChanged += new System.EventHandler(this.OnDiagnosticsLogLevelChanged);
            // 
            // logInfo
            // 
            this.logInfo.ForeColor = System.Drawing.Color.Blue;
            this.logInfo.Location = new System.Drawing.Point(16, 64);
            this.logInfo.Name = "logInfo";
            this.logInfo.Size = new System.Drawing.Size(88, 16);
            this.logInfo.TabIndex = 1;
            this.logInfo.Text = "Informational";
            this.logInfo.CheckedChanged += new System.EventHandler(this.OnDiagnosticsLogLevelChanged);
            // 
            // logVerbose
            // 
            this.logVerbose.Location = new System.Drawing.Point(16, 80);
            this.logVerbose.Name = "logVerbose";
            this.logVerbose.Size = new System.Drawing.Size(88, 16);
            this.logVerbose.TabIndex = 1;
            this.logVerbose.Text = "Verbose";
            this.logVerbose.CheckedChanged += new System.EventHandler(this.OnDiagnosticsLogLevelChanged);
            // 
            // diagnosticsTitlePanel
            // 
            this.diagnosticsTitlePanel.ContextMenu = this.diagnosticsContextMenu;
            this.diagnosticsTitlePanel.Controls.Add(this.btnDiagViewClose);
            this.diagnosticsTitlePanel.Controls.Add(this.diagnosticsTitle);
            this.diagnosticsTitlePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.diagnosticsTitlePanel.Location = new System.Drawing.Point(0, 0);
            this.diagnosticsTitlePanel.Name = "diagnosticsTitlePanel";
            this.diagnosticsTitlePanel.Size = new System.Drawing.Size(580, 20);
            this.diagnosticsTitlePanel.TabIndex = 3;
            // 
            // diagnosticsTitle
            // 
            this.diagnosticsTitle.Location = new System.Drawing.Point(2, 0);
            this.diagnosticsTitle.Name = "diagnosticsTitle";
            this.diagnosticsTitle.Size = new System.Drawing.Size(70, 18);
            this.diagnosticsTitle.TabIndex = 2;
            this.diagnosticsTitle.Text = "Diagnostics";
            this.diagnosticsTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // diagnosticsPanelSplitter
            // 
            this.diagnosticsPanelSplitter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.diagnosticsPanelSplitter.Location = new System.Drawing.Point(0, 168);
            this.diagnosticsPanelSplitter.Name = "diagnosticsPanelSplitter";
            this.diagnosticsPanelSplitter.Size = new System.Drawing.Size(584, 3);
            this.diagnosticsPanelSplitter.TabIndex = 3;
            this.diagnosticsPanelSplitter.TabStop = false;
            // 
            // sysView
            // 
            this.sysView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.sysView.ContextMenu = this.sysViewContextMenu;
            this.sysView.Controls.Add(this.sysViewTabControl);
            this.sysView.Controls.Add(this.sysViewTitlePanel);
            this.sysView.Dock = System.Windows.Forms.DockStyle.Left;
            this.sysView.Location = new System.Drawing.Point(0, 27);
            this.sysView.Name = "sysView";
            this.sysView.Size = new System.Drawing.Size(208, 141);
            this.sysView.TabIndex = 4;
            // 
            // sysViewContextMenu
            // 
            this.sysViewContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miCloseSystemPanel});
            // 
            // miCloseSystemPanel
            // 
            this.miCloseSystemPanel.Index = 0;
            this.miCloseSystemPanel.Text = "&Close";
            this.miCloseSystemPanel.Click += new System.EventHandler(this.OnViewSystemPanel);
            // 
            // sysViewTabControl
            // 
            this.sysViewTabControl.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.sysViewTabControl.ContextMenu = this.sysViewContextMenu;
            this.sysViewTabControl.Controls.Add(this.sysOpenPagesTab);
            this.sysViewTabControl.Controls.Add(this.sysViewResourcesTab);
            this.sysViewTabControl.Controls.Add(this.sysViewDesignTab);
            this.sysViewTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysViewTabControl.ImageList = this.sysViewImageList;
            this.sysViewTabControl.Location = new System.Drawing.Point(0, 20);
            this.sysViewTabControl.Name = "sysViewTabControl";
            this.sysViewTabControl.SelectedIndex = 0;
            this.sysViewTabControl.ShowToolTips = true;
            this.sysViewTabControl.Size = new System.Drawing.Size(204, 117);
            this.sysViewTabControl.TabIndex = 5;
            // 
            // sysOpenPagesTab
            // 
            this.sysOpenPagesTab.BackColor = System.Drawing.Color.Transparent;
            this.sysOpenPagesTab.Controls.Add(this.pageSelectTree);
            this.sysOpenPagesTab.ImageIndex = 3;
            this.sysOpenPagesTab.Location = new System.Drawing.Point(4, 4);
            this.sysOpenPagesTab.Name = "sysOpenPagesTab";
            this.sysOpenPagesTab.Size = new System.Drawing.Size(196, 90);
            this.sysOpenPagesTab.TabIndex = 3;
            this.sysOpenPagesTab.UseVisualStyleBackColor = true;
            // 
            // pageSelectTree
            // 
            this.pageSelectTree.BackColor = System.Drawing.SystemColors.Control;
            this.pageSelectTree.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.pageSelectTree.ContextMenu = this.sysTreeContextMenu;
            this.pageSelectTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pageSelectTree.HotTracking = true;
            this.pageSelectTree.ImageIndex = 0;
            this.pageSelectTree.ImageList = this.pagesImageList;
            this.pageSelectTree.Location = new System.Drawing.Point(0, 0);
            this.pageSelectTree.Name = "pageSelectTree";
            this.pageSelectTree.SelectedImageIndex = 0;
            this.pageSelectTree.Size = new System.Drawing.Size(196, 90);
            this.pageSelectTree.TabIndex = 1;
            // 
            // pagesImageList
            // 
            this.pagesImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("pagesImageList.ImageStream")));
            this.pagesImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.pagesImageList.Images.SetKeyName(0, "");
            this.pagesImageList.Images.SetKeyName(1, "");
            this.pagesImageList.Images.SetKeyName(2, "WRENCH.ICO");
            this.pagesImageList.Images.SetKeyName(3, "IO.ico");
            this.pagesImageList.Images.SetKeyName(4, "NETWORK.ICO");
            this.pagesImageList.Images.SetKeyName(5, "DRIVE.ICO");
            this.pagesImageList.Images.SetKeyName(6, "SINEWAVE.ICO");
            this.pagesImageList.Images.SetKeyName(7, "ARW06RT.ICO");
            this.pagesImageList.Images.SetKeyName(8, "ADVANCED.bmp");
            // 
            // sysViewResourcesTab
            // 
            this.sysViewResourcesTab.Controls.Add(this.sysTreeView);
            this.sysViewResourcesTab.ImageIndex = 0;
            this.sysViewResourcesTab.Location = new System.Drawing.Point(4, 4);
            this.sysViewResourcesTab.Name = "sysViewResourcesTab";
            this.sysViewResourcesTab.Size = new System.Drawing.Size(196, 91);
            this.sysViewResourcesTab.TabIndex = 0;
            this.sysViewResourcesTab.ToolTipText = "System resources library";
            this.sysViewResourcesTab.UseVisualStyleBackColor = true;
            // 
            // sysTreeView
            // 
            this.sysTreeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.sysTreeView.ContextMenu = this.sysTreeContextMenu;
            this.sysTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysTreeView.HotTracking = true;
            this.sysTreeView.ImageIndex = 0;
            this.sysTreeView.ImageList = this.treeViewImageList;
            this.sysTreeView.LabelEdit = true;
            this.sysTreeView.Location = new System.Drawing.Point(0, 0);
            this.sysTreeView.Name = "sysTreeView";
            this.sysTreeView.SelectedImageIndex = 0;
            this.sysTreeView.Size = new System.Drawing.Size(196, 91);
            this.sysTreeView.TabIndex = 0;
            this.sysTreeView.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.OnTreeViewBeforeLabelEdit);
            this.sysTreeView.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.OnTreeViewAfterLabelEdit);
            this.sysTreeView.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.OnTreeViewAction);
            this.sysTreeView.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.OnTreeViewAction);
            this.sysTreeView.DoubleClick += new System.EventHandler(this.OnTreeViewDoubleClick);
            // 
            // treeViewImageList
            // 
            this.treeViewImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("treeViewImageList.ImageStream")));
            this.treeViewImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.treeViewImageList.Images.SetKeyName(0, "");
            this.treeViewImageList.Images.SetKeyName(1, "");
            this.treeViewImageList.Images.SetKeyName(2, "");
            this.treeViewImageList.Images.SetKeyName(3, "");
            this.treeViewImageList.Images.SetKeyName(4, "");
            this.treeViewImageList.Images.SetKeyName(5, "");
            this.treeViewImageList.Images.SetKeyName(6, "");
            this.treeViewImageList.Images.SetKeyName(7, "");
            this.treeViewImageList.Images.SetKeyName(8, "");
            this.treeViewImageList.Images.SetKeyName(9, "");
            this.treeViewImageList.Images.SetKeyName(10, "");
            this.treeViewImageList.Images.SetKeyName(11, "");
            this.treeViewImageList.Images.SetKeyName(12, "");
            // 
            // sysViewDesignTab
            // 
            this.sysViewDesignTab.Controls.Add(this.designStatusBar);
            this.sysViewDesignTab.Controls.Add(this.pageDesignTabControl);
            this.sysViewDesignTab.Controls.Add(this.label4);
            this.sysViewDesignTab.Controls.Add(this.pageDesignControls);
            this.sysViewDesignTab.ImageIndex = 2;
            this.sysViewDesignTab.Location = new System.Drawing.Point(4, 4);
            this.sysViewDesignTab.Name = "sysViewDesignTab";
            this.sysViewDesignTab.Size = new System.Drawing.Size(196, 91);
            this.sysViewDesignTab.TabIndex = 2;
            this.sysViewDesignTab.ToolTipText = "Page Design";
            this.sysViewDesignTab.UseVisualStyleBackColor = true;
            // 
            // designStatusBar
            // 
            this.designStatusBar.Location = new System.Drawing.Point(0, 69);
            this.designStatusBar.Name = "designStatusBar";
            this.designStatusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.designStatusBarPanelControl,
            this.designStatusBarPanelX,
            this.designStatusBarPanelY});
            this.designStatusBar.ShowPanels = true;
            this.designStatusBar.Size = new System.Drawing.Size(196, 22);
            this.designStatusBar.SizingGrip = false;
            this.designStatusBar.TabIndex = 6;
            // 
            // designStatusBarPanelControl
            // 
            this.designStatusBarPanelControl.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.designStatusBarPanelControl.Name = "designStatusBarPanelControl";
            this.designStatusBarPanelControl.Width = 136;
            // 
            // designStatusBarPanelX
            // 
            this.designStatusBarPanelX.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.designStatusBarPanelX.Name = "designStatusBarPanelX";
            this.designStatusBarPanelX.Width = 30;
            // 
            // designStatusBarPanelY
            // 
            this.designStatusBarPanelY.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.designStatusBarPanelY.Name = "designStatusBarPanelY";
            this.designStatusBarPanelY.Width = 30;
            // 
            // pageDesignTabControl
            // 
            this.pageDesignTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pageDesignTabControl.Controls.Add(this.tabDesignGeneral);
            this.pageDesignTabControl.Controls.Add(this.tabDesignMonitor);
            this.pageDesignTabControl.Controls.Add(this.tabDesignCommand);
            this.pageDesignTabControl.Location = new System.Drawing.Point(0, 56);
            this.pageDesignTabControl.Name = "pageDesignTabControl";
            this.pageDesignTabControl.SelectedIndex = 0;
            this.pageDesignTabControl.Size = new System.Drawing.Size(196, 17);
            this.pageDesignTabControl.TabIndex = 5;
            // 
            // tabDesignGeneral
            // 
            this.tabDesignGeneral.AutoScroll = true;
            this.tabDesignGeneral.Controls.Add(this.button1);
            this.tabDesignGeneral.Controls.Add(this.btnDesignSequencer);
            this.tabDesignGeneral.Controls.Add(this.btnDesignLabel);
            this.tabDesignGeneral.Controls.Add(this.btnDesignGroupBox);
            this.tabDesignGeneral.Controls.Add(this.btnDesignPanel);
            this.tabDesignGeneral.Controls.Add(this.btnDesignButton);
            this.tabDesignGeneral.Controls.Add(this.btnDesignTabControl);
            this.tabDesignGeneral.Controls.Add(this.btnDesignTabPage);
            this.tabDesignGeneral.Location = new System.Drawing.Point(4, 22);
            this.tabDesignGeneral.Name = "tabDesignGeneral";
            this.tabDesignGeneral.Size = new System.Drawing.Size(188, 0);
            this.tabDesignGeneral.TabIndex = 0;
            this.tabDesignGeneral.Text = "General";
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button1.ImageList = this.pageControlImageList;
            this.button1.Location = new System.Drawing.Point(13, 181);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(103, 23);
            this.button1.TabIndex = 6;
            this.button1.Text = "Picture";
            this.button1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button1.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.OnQueryContinuePageControlDrag);
            this.button1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDownPageControlButton);
            // 
            // pageControlImageList
            // 
            this.pageControlImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("pageControlImageList.ImageStream")));
            this.pageControlImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.pageControlImageList.Images.SetKeyName(0, "");
            this.pageControlImageList.Images.SetKeyName(1, "");
            this.pageControlImageList.Images.SetKeyName(2, "");
            this.pageControlImageList.Images.SetKeyName(3, "");
            this.pageControlImageList.Images.SetKeyName(4, "");
            this.pageControlImageList.Images.SetKeyName(5, "");
            this.pageControlImageList.Images.SetKeyName(6, "");
            this.pageControlImageList.Images.SetKeyName(7, "");
            this.pageControlImageList.Images.SetKeyName(8, "");
            this.pageControlImageList.Images.SetKeyName(9, "");
            this.pageControlImageList.Images.SetKeyName(10, "TREE.ICO");
            // 
            // btnDesignSequencer
            // 
            this.btnDesignSequencer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDesignSequencer.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDesignSequencer.ImageIndex = 5;
            this.btnDesignSequencer.ImageList = this.pageControlImageList;
            this.btnDesignSequencer.Location = new System.Drawing.Point(13, 157);
            this.btnDesignSequencer.Name = "btnDesignSequencer";
            this.btnDesignSequencer.Size = new System.Drawing.Size(103, 23);
            this.btnDesignSequencer.TabIndex = 5;
            this.btnDesignSequencer.Text = "Sequencer";
            this.btnDesignSequencer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDesignSequencer.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.OnQueryContinuePageControlDrag);
            this.btnDesignSequencer.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDownPageControlButton);
            // 
            // btnDesignLabel
            // 
            this.btnDesignLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDesignLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDesignLabel.ImageIndex = 0;
            this.btnDesignLabel.ImageList = this.pageControlImageList;
            this.btnDesignLabel.Location = new System.Drawing.Point(13, 13);
            this.btnDesignLabel.Name = "btnDesignLabel";
            this.btnDesignLabel.Size = new System.Drawing.Size(103, 23);
            this.btnDesignLabel.TabIndex = 0;
            this.btnDesignLabel.Text = "Label";
            this.btnDesignLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDesignLabel.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.OnQueryContinuePageControlDrag);
            this.btnDesignLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDownPageControlButton);
            // 
            // btnDesignGroupBox
            // 
            this.btnDesignGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDesignGroupBox.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDesignGroupBox.ImageIndex = 3;
            this.btnDesignGroupBox.ImageList = this.pageControlImageList;
            this.btnDesignGroupBox.Location = new System.Drawing.Point(13, 37);
            this.btnDesignGroupBox.Name = "btnDesignGroupBox";
            this.btnDesignGroupBox.Size = new System.Drawing.Size(103, 23);
            this.btnDesignGroupBox.TabIndex = 0;
            this.btnDesignGroupBox.Text = "GroupBox";
            this.btnDesignGroupBox.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDesignGroupBox.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.OnQueryContinuePageControlDrag);
            this.btnDesignGroupBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDownPageControlButton);
            // 
            // btnDesignPanel
            // 
            this.btnDesignPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDesignPanel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDesignPanel.ImageIndex = 4;
            this.btnDesignPanel.ImageList = this.pageControlImageList;
            this.btnDesignPanel.Location = new System.Drawing.Point(13, 61);
            this.btnDesignPanel.Name = "btnDesignPanel";
            this.btnDesignPanel.Size = new System.Drawing.Size(103, 23);
            this.btnDesignPanel.TabIndex = 0;
            this.btnDesignPanel.Text = "Panel";
            this.btnDesignPanel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDesignPanel.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.OnQueryContinuePageControlDrag);
            this.btnDesignPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDownPageControlButton);
            // 
            // btnDesignButton
            // 
            this.btnDesignButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDesignButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDesignButton.ImageIndex = 5;
            this.btnDesignButton.ImageList = this.pageControlImageList;
            this.btnDesignButton.Location = new System.Drawing.Point(13, 133);
            this.btnDesignButton.Name = "btnDesignButton";
            this.btnDesignButton.Size = new System.Drawing.Size(103, 23);
            this.btnDesignButton.TabIndex = 0;
            this.btnDesignButton.Text = "Button";
            this.btnDesignButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDesignButton.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.OnQueryContinuePageControlDrag);
            this.btnDesignButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDownPageControlButton);
            // 
            // btnDesignTabControl
            // 
            this.btnDesignTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDesignTabControl.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDesignTabControl.ImageIndex = 3;
            this.btnDesignTabControl.ImageList = this.pageControlImageList;
            this.btnDesignTabControl.Location = new System.Drawing.Point(13, 85);
            this.btnDesignTabControl.Name = "btnDesignTabControl";
            this.btnDesignTabControl.Size = new System.Drawing.Size(103, 23);
            this.btnDesignTabControl.TabIndex = 0;
            this.btnDesignTabControl.Text = "TabControl";
            this.btnDesignTabControl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDesignTabControl.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.OnQueryContinuePageControlDrag);
            this.btnDesignTabControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDownPageControlButton);
            // 
            // btnDesignTabPage
            // 
            this.btnDesignTabPage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDesignTabPage.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDesignTabPage.ImageIndex = 3;
            this.btnDesignTabPage.ImageList = this.pageControlImageList;
            this.btnDesignTabPage.Location = new System.Drawing.Point(13, 109);
            this.btnDesignTabPage.Name = "btnDesignTabPage";
            this.btnDesignTabPage.Size = new System.Drawing.Size(103, 23);
            this.btnDesignTabPage.TabIndex = 0;
            this.btnDesignTabPage.Text = "TabPage";
            this.btnDesignTabPage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDesignTabPage.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.OnQueryContinuePageControlDrag);
            this.btnDesignTabPage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDownPageControlButton);
            // 
            // tabDesignMonitor
            // 
            this.tabDesignMonitor.AutoScroll = true;
            this.tabDesignMonitor.Controls.Add(this.btnDesignTreeView);
            this.tabDesignMonitor.Controls.Add(this.btnDesignTreeView2);
            this.tabDesignMonitor.Controls.Add(this.btnDesignLed);
            this.tabDesignMonitor.Controls.Add(this.btnDesignMeter);
            this.tabDesignMonitor.Controls.Add(this.btnDesignEnumMonitor);
            this.tabDesignMonitor.Controls.Add(this.btnDesignScope);
            this.tabDesignMonitor.Controls.Add(this.btnDesignMonitor);
            this.tabDesignMonitor.Controls.Add(this.btnDesignTranView);
            this.tabDesignMonitor.Location = new System.Drawing.Point(4, 22);
            this.tabDesignMonitor.Name = "tabDesignMonitor";
            this.tabDesignMonitor.Size = new System.Drawing.Size(188, 0);
            this.tabDesignMonitor.TabIndex = 1;
            this.tabDesignMonitor.Text = "Monitor";
            // 
            // btnDesignTreeView
            // 
            this.btnDesignTreeView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDesignTreeView.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDesignTreeView.ImageIndex = 10;
            this.btnDesignTreeView.ImageList = this.pageControlImageList;
            this.btnDesignTreeView.Location = new System.Drawing.Point(13, 129);
            this.btnDesignTreeView.Name = "btnDesignTreeView";
            this.btnDesignTreeView.Size = new System.Drawing.Size(120, 23);
            this.btnDesignTreeView.TabIndex = 2;
            this.btnDesignTreeView.Text = "TreeView";
            this.btnDesignTreeView.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDesignTreeView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDownPageControlButton);
            // 
            // btnDesignTreeView2
            // 
            this.btnDesignTreeView2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDesignTreeView2.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDesignTreeView2.ImageIndex = 10;
            this.btnDesignTreeView2.ImageList = this.pageControlImageList;
            this.btnDesignTreeView2.Location = new System.Drawing.Point(13, 153);
            this.btnDesignTreeView2.Name = "btnDesignTreeView2";
            this.btnDesignTreeView2.Size = new System.Drawing.Size(120, 23);
            this.btnDesignTreeView2.TabIndex = 2;
            this.btnDesignTreeView2.Text = "TreeView2";
            this.btnDesignTreeView2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDesignTreeView2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDownPageControlButton);
            // 
            // btnDesignLed
            // 
            this.btnDesignLed.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDesignLed.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDesignLed.ImageIndex = 1;
            this.btnDesignLed.ImageList = this.pageControlImageList;
            this.btnDesignLed.Location = new System.Drawing.Point(13, 57);
            this.btnDesignLed.Name = "btnDesignLed";
            this.btnDesignLed.Size = new System.Drawing.Size(120, 23);
            this.btnDesignLed.TabIndex = 1;
            this.btnDesignLed.Text = "Led";
            this.btnDesignLed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDesignLed.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.OnQueryContinuePageControlDrag);
            this.btnDesignLed.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDownPageControlButton);
            // 
            // btnDesignMeter
            // 
            this.btnDesignMeter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDesignMeter.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDesignMeter.ImageIndex = 2;
            this.btnDesignMeter.ImageList = this.pageControlImageList;
            this.btnDesignMeter.Location = new System.Drawing.Point(13, 81);
            this.btnDesignMeter.Name = "btnDesignMeter";
            this.btnDesignMeter.Size = new System.Drawing.Size(120, 23);
            this.btnDesignMeter.TabIndex = 1;
            this.btnDesignMeter.Text = "Meter";
            this.btnDesignMeter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDesignMeter.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.OnQueryContinuePageControlDrag);
            this.btnDesignMeter.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDownPageControlButton);
            // 
            // btnDesignEnumMonitor
            // 
            this.btnDesignEnumMonitor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDesignEnumMonitor.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDesignEnumMonitor.ImageIndex = 5;
            this.btnDesignEnumMonitor.ImageList = this.pageControlImageList;
            this.btnDesignEnumMonitor.Location = new System.Drawing.Point(13, 33);
            this.btnDesignEnumMonitor.Name = "btnDesignEnumMonitor";
            this.btnDesignEnumMonitor.Size = new System.Drawing.Size(120, 23);
            this.btnDesignEnumMonitor.TabIndex = 1;
            this.btnDesignEnumMonitor.Text = "EnumMonitor";
            this.btnDesignEnumMonitor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDesignEnumMonitor.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.OnQueryContinuePageControlDrag);
            this.btnDesignEnumMonitor.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDownPageControlButton);
            // 
            // btnDesignScope
            // 
            this.btnDesignScope.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDesignScope.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDesignScope.ImageIndex = 8;
            this.btnDesignScope.ImageList = this.pageControlImageList;
            this.btnDesignScope.Location = new System.Drawing.Point(13, 105);
            this.btnDesignScope.Name = "btnDesignScope";
            this.btnDesignScope.Size = new System.Drawing.Size(120, 23);
            this.btnDesignScope.TabIndex = 1;
            this.btnDesignScope.Text = "Scope";
            this.btnDesignScope.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDesignScope.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.OnQueryContinuePageControlDrag);
            this.btnDesignScope.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDownPageControlButton);
            // 
            // btnDesignMonitor
            // 
            this.btnDesignMonitor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDesignMonitor.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDesignMonitor.ImageIndex = 5;
            this.btnDesignMonitor.ImageList = this.pageControlImageList;
            this.btnDesignMonitor.Location = new System.Drawing.Point(13, 9);
            this.btnDesignMonitor.Name = "btnDesignMonitor";
            this.btnDesignMonitor.Size = new System.Drawing.Size(120, 23);
            this.btnDesignMonitor.TabIndex = 1;
            this.btnDesignMonitor.Text = "Monitor";
            this.btnDesignMonitor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDesignMonitor.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.OnQueryContinuePageControlDrag);
            this.btnDesignMonitor.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDownPageControlButton);
            // 
            // btnDesignTranView
            // 
            this.btnDesignTranView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDesignTranView.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDesignTranView.ImageIndex = 10;
            this.btnDesignTranView.ImageList = this.pageControlImageList;
            this.btnDesignTranView.Location = new System.Drawing.Point(13, 177);
            this.btnDesignTranView.Name = "btnDesignTranView";
            this.btnDesignTranView.Size = new System.Drawing.Size(120, 23);
            this.btnDesignTranView.TabIndex = 2;
            this.btnDesignTranView.Text = "TranView";
            this.btnDesignTranView.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDesignTranView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDownPageControlButton);
            // 
            // tabDesignCommand
            // 
            this.tabDesignCommand.AutoScroll = true;
            this.tabDesignCommand.Controls.Add(this.btnDesignSpinBox);
            this.tabDesignCommand.Controls.Add(this.btnDesignEditBox);
            this.tabDesignCommand.Controls.Add(this.btnDesignHorzEditBar);
            this.tabDesignCommand.Controls.Add(this.btnDesignCheckBox);
            this.tabDesignCommand.Controls.Add(this.btnDesignRadioButton);
            this.tabDesignCommand.Controls.Add(this.btnDesignSelectBox);
            this.tabDesignCommand.Controls.Add(this.btnDesignVertEditBar);
            this.tabDesignCommand.Location = new System.Drawing.Point(4, 22);
            this.tabDesignCommand.Name = "tabDesignCommand";
            this.tabDesignCommand.Size = new System.Drawing.Size(188, 0);
            this.tabDesignCommand.TabIndex = 2;
            this.tabDesignCommand.Text = "Command";
            // 
            // btnDesignSpinBox
            // 
            this.btnDesignSpinBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDesignSpinBox.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDesignSpinBox.ImageIndex = 5;
            this.btnDesignSpinBox.ImageList = this.pageControlImageList;
            this.btnDesignSpinBox.Location = new System.Drawing.Point(15, 156);
            this.btnDesignSpinBox.Name = "btnDesignSpinBox";
            this.btnDesignSpinBox.Size = new System.Drawing.Size(120, 23);
            this.btnDesignSpinBox.TabIndex = 3;
            this.btnDesignSpinBox.Text = "SpinBox";
            this.btnDesignSpinBox.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDesignSpinBox.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.OnQueryContinuePageControlDrag);
            this.btnDesignSpinBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDownPageControlButton);
            // 
            // btnDesignEditBox
            // 
            this.btnDesignEditBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDesignEditBox.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDesignEditBox.ImageIndex = 7;
            this.btnDesignEditBox.ImageList = this.pageControlImageList;
            this.btnDesignEditBox.Location = new System.Drawing.Point(15, 12);
            this.btnDesignEditBox.Name = "btnDesignEditBox";
            this.btnDesignEditBox.Size = new System.Drawing.Size(120, 23);
            this.btnDesignEditBox.TabIndex = 2;
            this.btnDesignEditBox.Text = "EditBox";
            this.btnDesignEditBox.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDesignEditBox.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.OnQueryContinuePageControlDrag);
            this.btnDesignEditBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDownPageControlButton);
            // 
            // btnDesignHorzEditBar
            // 
            this.btnDesignHorzEditBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDesignHorzEditBar.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDesignHorzEditBar.ImageIndex = 7;
            this.btnDesignHorzEditBar.ImageList = this.pageControlImageList;
            this.btnDesignHorzEditBar.Location = new System.Drawing.Point(15, 108);
            this.btnDesignHorzEditBar.Name = "btnDesignHorzEditBar";
            this.btnDesignHorzEditBar.Size = new System.Drawing.Size(120, 23);
            this.btnDesignHorzEditBar.TabIndex = 2;
            this.btnDesignHorzEditBar.Text = "EditBar (Horizontal)";
            this.btnDesignHorzEditBar.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDesignHorzEditBar.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.OnQueryContinuePageControlDrag);
            this.btnDesignHorzEditBar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDownPageControlButton);
            // 
            // btnDesignCheckBox
            // 
            this.btnDesignCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDesignCheckBox.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDesignCheckBox.ImageIndex = 6;
            this.btnDesignCheckBox.ImageList = this.pageControlImageList;
            this.btnDesignCheckBox.Location = new System.Drawing.Point(15, 36);
            this.btnDesignCheckBox.Name = "btnDesignCheckBox";
            this.btnDesignCheckBox.Size = new System.Drawing.Size(120, 23);
            this.btnDesignCheckBox.TabIndex = 2;
            this.btnDesignCheckBox.Text = "CheckBox";
            this.btnDesignCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDesignCheckBox.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.OnQueryContinuePageControlDrag);
            this.btnDesignCheckBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDownPageControlButton);
            // 
            // btnDesignRadioButton
            // 
            this.btnDesignRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDesignRadioButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDesignRadioButton.ImageIndex = 5;
            this.btnDesignRadioButton.ImageList = this.pageControlImageList;
            this.btnDesignRadioButton.Location = new System.Drawing.Point(15, 60);
            this.btnDesignRadioButton.Name = "btnDesignRadioButton";
            this.btnDesignRadioButton.Size = new System.Drawing.Size(120, 23);
            this.btnDesignRadioButton.TabIndex = 2;
            this.btnDesignRadioButton.Text = "RadioButton";
            this.btnDesignRadioButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDesignRadioButton.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.OnQueryContinuePageControlDrag);
            this.btnDesignRadioButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDownPageControlButton);
            // 
            // btnDesignSelectBox
            // 
            this.btnDesignSelectBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDesignSelectBox.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDesignSelectBox.ImageIndex = 5;
            this.btnDesignSelectBox.ImageList = this.pageControlImageList;
            this.btnDesignSelectBox.Location = new System.Drawing.Point(15, 132);
            this.btnDesignSelectBox.Name = "btnDesignSelectBox";
            this.btnDesignSelectBox.Size = new System.Drawing.Size(120, 23);
            this.btnDesignSelectBox.TabIndex = 2;
            this.btnDesignSelectBox.Text = "SelectBox";
            this.btnDesignSelectBox.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDesignSelectBox.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.OnQueryContinuePageControlDrag);
            this.btnDesignSelectBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDownPageControlButton);
            // 
            // btnDesignVertEditBar
            // 
            this.btnDesignVertEditBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDesignVertEditBar.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDesignVertEditBar.ImageIndex = 7;
            this.btnDesignVertEditBar.ImageList = this.pageControlImageList;
            this.btnDesignVertEditBar.Location = new System.Drawing.Point(15, 84);
            this.btnDesignVertEditBar.Name = "btnDesignVertEditBar";
            this.btnDesignVertEditBar.Size = new System.Drawing.Size(120, 23);
            this.btnDesignVertEditBar.TabIndex = 2;
            this.btnDesignVertEditBar.Text = "EditBar (Vertical)";
            this.btnDesignVertEditBar.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDesignVertEditBar.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.OnQueryContinuePageControlDrag);
            this.btnDesignVertEditBar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDownPageControlButton);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(0, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 16);
            this.label4.TabIndex = 4;
            this.label4.Text = "Control";
            this.label4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // pageDesignControls
            // 
            this.pageDesignControls.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pageDesignControls.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.pageDesignControls.Location = new System.Drawing.Point(0, 24);
            this.pageDesignControls.Name = "pageDesignControls";
            this.pageDesignControls.Size = new System.Drawing.Size(196, 21);
            this.pageDesignControls.TabIndex = 3;
            this.pageDesignControls.SelectedIndexChanged += new System.EventHandler(this.OnSelectedDesignControlIndexChanged);
            // 
            // sysViewImageList
            // 
            this.sysViewImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("sysViewImageList.ImageStream")));
            this.sysViewImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.sysViewImageList.Images.SetKeyName(0, "");
            this.sysViewImageList.Images.SetKeyName(1, "");
            this.sysViewImageList.Images.SetKeyName(2, "");
            this.sysViewImageList.Images.SetKeyName(3, "PAGES_FILE.ICO");
            // 
            // sysViewTitlePanel
            // 
            this.sysViewTitlePanel.ContextMenu = this.sysViewContextMenu;
            this.sysViewTitlePanel.Controls.Add(this.btnSysViewClose);
            this.sysViewTitlePanel.Controls.Add(this.label1);
            this.sysViewTitlePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.sysViewTitlePanel.Location = new System.Drawing.Point(0, 0);
            this.sysViewTitlePanel.Name = "sysViewTitlePanel";
            this.sysViewTitlePanel.Size = new System.Drawing.Size(204, 20);
            this.sysViewTitlePanel.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 18);
            this.label1.TabIndex = 2;
            this.label1.Text = "System";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // sysPanelSplitter
            // 
            this.sysPanelSplitter.Location = new System.Drawing.Point(208, 27);
            this.sysPanelSplitter.Name = "sysPanelSplitter";
            this.sysPanelSplitter.Size = new System.Drawing.Size(3, 141);
            this.sysPanelSplitter.TabIndex = 5;
            this.sysPanelSplitter.TabStop = false;
            // 
            // appView
            // 
            this.appView.Controls.Add(this.pictureBox1);
            this.appView.Controls.Add(this.appTabControl);
            this.appView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.appView.Location = new System.Drawing.Point(211, 27);
            this.appView.Name = "appView";
            this.appView.Size = new System.Drawing.Size(373, 141);
            this.appView.TabIndex = 6;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(373, 141);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // appTabControl
            // 
            this.appTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.appTabControl.HotTrack = true;
            this.appTabControl.Location = new System.Drawing.Point(0, 0);
            this.appTabControl.Name = "appTabControl";
            this.appTabControl.SelectedIndex = 0;
            this.appTabControl.ShowToolTips = true;
            this.appTabControl.Size = new System.Drawing.Size(373, 141);
            this.appTabControl.TabIndex = 0;
            this.appTabControl.Visible = false;
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miFile,
            this.miView,
            this.miDrive,
            this.miOptions,
            this.miDesign,
            this.miHelp});
            // 
            // miFile
            // 
            this.miFile.Index = 0;
            this.miFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miFileNew,
            this.miFileOpen,
            this.miFileClose,
            this.menuItem9,
            this.miFileSave,
            this.menuItem10,
            this.miFileRecentApplications,
            this.miFileRecentDrives,
            this.menuItem13,
            this.miFileApplicationProperties,
            this.menuItem7,
            this.miFileExit});
            this.miFile.Text = "&File";
            this.miFile.Popup += new System.EventHandler(this.OnFileMenuPopup);
            // 
            // miFileNew
            // 
            this.miFileNew.Index = 0;
            this.miFileNew.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miNewApplication});
            this.miFileNew.Text = "&New";
            // 
            // miNewApplication
            // 
            this.miNewApplication.Index = 0;
            this.miNewApplication.Text = "&Application...";
            this.miNewApplication.Click += new System.EventHandler(this.OnNewApplication);
            // 
            // miFileOpen
            // 
            this.miFileOpen.Index = 1;
            this.miFileOpen.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miOpenApplication,
            this.miOpenRecentApplication,
            this.miOpenDrive,
            this.miOpenPage,
            this.miOpenOption,
            this.miOpenDictionary});
            this.miFileOpen.Text = "&Open";
            // 
            // miOpenApplication
            // 
            this.miOpenApplication.Index = 0;
            this.miOpenApplication.Text = "&Application...";
            this.miOpenApplication.Click += new System.EventHandler(this.OnRecentApplication);
            // 
            // miOpenRecentApplication
            // 
            this.miOpenRecentApplication.Enabled = false;
            this.miOpenRecentApplication.Index = 1;
            this.miOpenRecentApplication.Text = "&Recent Application...";
            this.miOpenRecentApplication.Visible = false;
            this.miOpenRecentApplication.Click += new System.EventHandler(this.OnRecentApplication);
            // 
            // miOpenDrive
            // 
            this.miOpenDrive.Index = 2;
            this.miOpenDrive.Text = "&Drive File...";
            this.miOpenDrive.Click += new System.EventHandler(this.OnOpenDrive);
            // 
            // miOpenPage
            // 
            this.miOpenPage.Index = 3;
            this.miOpenPage.Text = "&Page...";
            this.miOpenPage.Click += new System.EventHandler(this.OnOpenPage);
            // 
            // miOpenOption
            // 
            this.miOpenOption.Index = 4;
            this.miOpenOption.Text = "&Option...";
            this.miOpenOption.Click += new System.EventHandler(this.OnOpenOption);
            // 
            // miOpenDictionary
            // 
            this.miOpenDictionary.Index = 5;
            this.miOpenDictionary.Text = "Dictionary...";
            this.miOpenDictionary.Click += new System.EventHandler(this.OnOpenDictionary);
            // 
            // miFileClose
            // 
            this.miFileClose.Index = 2;
            this.miFileClose.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miFileCloseApplication,
            this.miFileCloseDrive,
            this.miFileClosePage});
            this.miFileClose.Text = "&Close";
            // 
            // miFileCloseApplication
            // 
            this.miFileCloseApplication.Index = 0;
            this.miFileCloseApplication.Text = "&Application";
            this.miFileCloseApplication.Click += new System.EventHandler(this.OnCloseApplication);
            // 
            // miFileCloseDrive
            // 
            this.miFileCloseDrive.Index = 1;
            this.miFileCloseDrive.Text = "&Drive file";
            // 
            // miFileClosePage
            // 
            this.miFileClosePage.Index = 2;
            this.miFileClosePage.Text = "&Page file";
            // 
            // menuItem9
            // 
            this.menuItem9.Index = 3;
            this.menuItem9.Text = "-";
            // 
            // miFileSave
            // 
            this.miFileSave.Index = 4;
            this.miFileSave.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miSaveApplication,
            this.miSaveApplicationAs,
            this.menuItem2,
            this.miSaveDrive,
            this.miSaveDriveAs,
            this.menuItem11,
            this.miSaveModifiedPages,
            this.miSavePage});
            this.miFileSave.Text = "&Save";
            // 
            // miSaveApplication
            // 
            this.miSaveApplication.Index = 0;
            this.miSaveApplication.Text = "&Application";
            this.miSaveApplication.Click += new System.EventHandler(this.OnSaveApplication);
            // 
            // miSaveApplicationAs
            // 
            this.miSaveApplicationAs.Index = 1;
            this.miSaveApplicationAs.Text = "Application As...";
            this.miSaveApplicationAs.Click += new System.EventHandler(this.OnSaveApplicationAs);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 2;
            this.menuItem2.Text = "-";
            // 
            // miSaveDrive
            // 
            this.miSaveDrive.Index = 3;
            this.miSaveDrive.Text = "&Drive File";
            this.miSaveDrive.Click += new System.EventHandler(this.OnSaveDrives);
            // 
            // miSaveDriveAs
            // 
            this.miSaveDriveAs.Index = 4;
            this.miSaveDriveAs.Text = "Drive File As...";
            this.miSaveDriveAs.Click += new System.EventHandler(this.OnSaveDriveAs);
            // 
            // menuItem11
            // 
            this.menuItem11.Index = 5;
            this.menuItem11.Text = "-";
            // 
            // miSaveModifiedPages
            // 
            this.miSaveModifiedPages.Index = 6;
            this.miSaveModifiedPages.Text = "All modified &Pages";
            this.miSaveModifiedPages.Click += new System.EventHandler(this.OnSaveAllPages);
            // 
            // miSavePage
            // 
            this.miSavePage.Index = 7;
            this.miSavePage.Text = "Page";
            // 
            // menuItem10
            // 
            this.menuItem10.Index = 5;
            this.menuItem10.Text = "-";
            // 
            // miFileRecentApplications
            // 
            this.miFileRecentApplications.Index = 6;
            this.miFileRecentApplications.Text = "Recent &Applications";
            // 
            // miFileRecentDrives
            // 
            this.miFileRecentDrives.Index = 7;
            this.miFileRecentDrives.Text = "Recent &Drive files";
            // 
            // menuItem13
            // 
            this.menuItem13.Index = 8;
            this.menuItem13.Text = "-";
            // 
            // miFileApplicationProperties
            // 
            this.miFileApplicationProperties.Index = 9;
            this.miFileApplicationProperties.Text = "Application &Properties...";
            this.miFileApplicationProperties.Click += new System.EventHandler(this.OnApplicationProperties);
            // 
            // menuItem7
            // 
            this.menuItem7.Index = 10;
            this.menuItem7.Text = "-";
            // 
            // miFileExit
            // 
            this.miFileExit.Index = 11;
            this.miFileExit.Text = "E&xit";
            this.miFileExit.Click += new System.EventHandler(this.OnExit);
            // 
            // miView
            // 
            this.miView.Index = 1;
            this.miView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miViewPage,
            this.miHideDetailPages,
            this.menuItem17,
            this.miNetworkCommunications,
            this.miViewPanelsSeparator,
            this.miViewWelcome,
            this.miViewSystemPanel,
            this.miViewDiagnosticsPanel,
            this.menuItem3,
            this.miViewToolBar,
            this.miViewStatusBar});
            this.miView.Text = "&View";
            this.miView.Popup += new System.EventHandler(this.OnViewMenuPopup);
            // 
            // miViewPage
            // 
            this.miViewPage.Index = 0;
            this.miViewPage.Text = "&Page";
            this.miViewPage.Popup += new System.EventHandler(this.OnViewPagePopup);
            // 
            // miHideDetailPages
            // 
            this.miHideDetailPages.Index = 1;
            this.miHideDetailPages.Text = "&Hide Detail Pages";
            this.miHideDetailPages.Click += new System.EventHandler(this.OnViewHideDetailPages);
            // 
            // menuItem17
            // 
            this.menuItem17.Index = 2;
            this.menuItem17.Text = "-";
            // 
            // miNetworkCommunications
            // 
            this.miNetworkCommunications.Index = 3;
            this.miNetworkCommunications.Text = "&Network Communications Manager...";
            this.miNetworkCommunications.Click += new System.EventHandler(this.OnShowHideNetworkManager);
            // 
            // miViewPanelsSeparator
            // 
            this.miViewPanelsSeparator.Index = 4;
            this.miViewPanelsSeparator.Text = "-";
            // 
            // miViewWelcome
            // 
            this.miViewWelcome.Index = 5;
            this.miViewWelcome.Text = "&Welcome Screen...";
            this.miViewWelcome.Click += new System.EventHandler(this.OnViewWelcome);
            // 
            // miViewSystemPanel
            // 
            this.miViewSystemPanel.Index = 6;
            this.miViewSystemPanel.Text = "&System Panel";
            this.miViewSystemPanel.Click += new System.EventHandler(this.OnViewSystemPanel);
            // 
            // miViewDiagnosticsPanel
            // 
            this.miViewDiagnosticsPanel.Index = 7;
            this.miViewDiagnosticsPanel.Text = "&Diagnostics Panel";
            this.miViewDiagnosticsPanel.Click += new System.EventHandler(this.OnViewDiagnosticsPanel);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 8;
            this.menuItem3.Text = "-";
            // 
            // miViewToolBar
            // 
            this.miViewToolBar.Index = 9;
            this.miViewToolBar.Text = "ToolBar";
            this.miViewToolBar.Click += new System.EventHandler(this.OnViewToolBar);
            // 
            // miViewStatusBar
            // 
            this.miViewStatusBar.Index = 10;
            this.miViewStatusBar.Text = "StatusBar";
            this.miViewStatusBar.Click += new System.EventHandler(this.OnViewStatusBar);
            // 
            // miDrive
            // 
            this.miDrive.Index = 2;
            this.miDrive.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miReadDriveParameters,
            this.menuItem6,
            this.miWriteDriveParameters,
            this.miWriteDriveSystemParameters,
            this.menuItem21,
            this.miResetDriveParameters,
            this.miResetDriveSystemParameters,
            this.menuItem24,
            this.miScanConnections,
            this.menuItem8,
            this.miDriveUnits,
            this.miRemoteActuator});
            this.miDrive.Text = "&Drive";
            this.miDrive.Popup += new System.EventHandler(this.OnDriveMenuPopup);
            // 
            // miReadDriveParameters
            // 
            this.miReadDriveParameters.Index = 0;
            this.miReadDriveParameters.Text = "&Read Parameters from Drive";
            this.miReadDriveParameters.Click += new System.EventHandler(this.OnReadDrivesParameters);
            // 
            // menuItem6
            // 
            this.menuItem6.Index = 1;
            this.menuItem6.Text = "-";
            // 
            // miWriteDriveParameters
            // 
            this.miWriteDriveParameters.Index = 2;
            this.miWriteDriveParameters.Text = "&Write Parameters to Drive";
            this.miWriteDriveParameters.Click += new System.EventHandler(this.OnWriteDrivesParameters);
            // 
            // miWriteDriveSystemParameters
            // 
            this.miWriteDriveSystemParameters.Index = 3;
            this.miWriteDriveSystemParameters.Text = "&Write Factory Parameters to Drive";
            this.miWriteDriveSystemParameters.Click += new System.EventHandler(this.OnWriteDriveSystemParameters);
            // 
            // menuItem21
            // 
            this.menuItem21.Index = 4;
            this.menuItem21.Text = "-";
            // 
            // miResetDriveParameters
            // 
            this.miResetDriveParameters.Index = 5;
            this.miResetDriveParameters.Text = "Reset Parameters to Default Values";
            this.miResetDriveParameters.Click += new System.EventHandler(this.OnResetDriveParameters);
            // 
            // miResetDriveSystemParameters
            // 
            this.miResetDriveSystemParameters.Index = 6;
            this.miResetDriveSystemParameters.Text = "Reset Factory Parameters to Default Values";
            this.miResetDriveSystemParameters.Click += new System.EventHandler(this.OnResetDriveSystemParameters);
            // 
            // menuItem24
            // 
            this.menuItem24.Index = 7;
            this.menuItem24.Text = "-";
            // 
            // miScanConnections
            // 
            this.miScanConnections.Index = 8;
            this.miScanConnections.Text = "&Scan for active Drive Connections...";
            this.miScanConnections.Click += new System.EventHandler(this.OnScanDrives);
            // 
            // menuItem8
            // 
            this.menuItem8.Index = 9;
            this.menuItem8.Text = "-";
            // 
            // miDriveUnits
            // 
            this.miDriveUnits.Index = 10;
            this.miDriveUnits.Text = "&Units...";
            this.miDriveUnits.Click += new System.EventHandler(this.OnDriveUnits);
            // 
            // miRemoteActuator
            // 
            this.miRemoteActuator.Index = 11;
            this.miRemoteActuator.Text = "Remote &Actuator Initialization...";
            this.miRemoteActuator.Click += new System.EventHandler(this.OnDriveRemoteActuator);
            // 
            // miOptions
            // 
            this.miOptions.Index = 3;
            this.miOptions.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miOptionsUser,
            this.miOptionsNetworkProperties,
            this.menuItem1,
            this.miOptionsSaveSettings});
            this.miOptions.Text = "&Options";
            this.miOptions.Popup += new System.EventHandler(this.OnOptionsMenuPopup);
            // 
            // miOptionsUser
            // 
            this.miOptionsUser.Index = 0;
            this.miOptionsUser.Text = "&User Options...";
            this.miOptionsUser.Click += new System.EventHandler(this.OnUserOptions);
            // 
            // miOptionsNetworkProperties
            // 
            this.miOptionsNetworkProperties.Index = 1;
            this.miOptionsNetworkProperties.Text = "&Network Communications Properties";
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 2;
            this.menuItem1.Text = "-";
            // 
            // miOptionsSaveSettings
            // 
            this.miOptionsSaveSettings.Index = 3;
            this.miOptionsSaveSettings.Text = "&Save display settings on exit";
            this.miOptionsSaveSettings.Click += new System.EventHandler(this.OnSaveUserInterfaceState);
            // 
            // miDesign
            // 
            this.miDesign.Index = 4;
            this.miDesign.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miDesignMode,
            this.menuItem5,
            this.miNewPage,
            this.miNewOption,
            this.menuItem4,
            this.miDesignVariables,
            this.miDesignDictionary});
            this.miDesign.Text = "Desi&gn";
            this.miDesign.Popup += new System.EventHandler(this.OnDesignMenuPopup);
            // 
            // miDesignMode
            // 
            this.miDesignMode.Index = 0;
            this.miDesignMode.Text = "&Design Mode";
            this.miDesignMode.Click += new System.EventHandler(this.OnDesignModeClick);
            // 
            // menuItem5
            // 
            this.menuItem5.Index = 1;
            this.menuItem5.Text = "-";
            // 
            // miNewPage
            // 
            this.miNewPage.Index = 2;
            this.miNewPage.Text = "New &Page...";
            this.miNewPage.Click += new System.EventHandler(this.OnNewPage);
            // 
            // miNewOption
            // 
            this.miNewOption.Index = 3;
            this.miNewOption.Text = "New &Option...";
            this.miNewOption.Click += new System.EventHandler(this.OnNewOption);
            // 
            // menuItem4
            // 
            this.menuItem4.Index = 4;
            this.menuItem4.Text = "-";
            // 
            // miDesignVariables
            // 
            this.miDesignVariables.Index = 5;
            this.miDesignVariables.Text = "&Variables...";
            this.miDesignVariables.Click += new System.EventHandler(this.OnDesignVariables);
            // 
            // miDesignDictionary
            // 
            this.miDesignDictionary.Index = 6;
            this.miDesignDictionary.Text = "Dictionary...";
            this.miDesignDictionary.Click += new System.EventHandler(this.OnDesignDictionary);
            // 
            // miHelp
            // 
            this.miHelp.Index = 5;
            this.miHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miHelpContents,
            this.miHelpTopics,
            this.miHelpDocuments,
            this.menuItem23,
            this.miHelpWeb,
            this.miHelpProblemReport,
            this.miHelpWebSeparator,
            this.miHelpAbout});
            this.miHelp.Text = "&Help";
            this.miHelp.Popup += new System.EventHandler(this.OnHelpMenuPopup);
            // 
            // miHelpContents
            // 
            this.miHelpContents.Enabled = false;
            this.miHelpContents.Index = 0;
            this.miHelpContents.Text = "&Contents...";
            this.miHelpContents.Click += new System.EventHandler(this.OnHelpContents);
            // 
            // miHelpTopics
            // 
            this.miHelpTopics.Index = 1;
            this.miHelpTopics.Text = "&Topics";
            this.miHelpTopics.Visible = false;
            // 
            // miHelpDocuments
            // 
            this.miHelpDocuments.Enabled = false;
            this.miHelpDocuments.Index = 2;
            this.miHelpDocuments.Text = "&Documents";
            // 
            // menuItem23
            // 
            this.menuItem23.Index = 3;
            this.menuItem23.Text = "-";
            // 
            // miHelpWeb
            // 
            this.miHelpWeb.Index = 4;
            this.miHelpWeb.Text = "web...";
            this.miHelpWeb.Click += new System.EventHandler(this.OnHelpWeb);
            // 
            // miHelpProblemReport
            // 
            this.miHelpProblemReport.Index = 5;
            this.miHelpProblemReport.Text = "Send Problem &Report...";
            this.miHelpProblemReport.Click += new System.EventHandler(this.OnHelpBugReport);
            // 
            // miHelpWebSeparator
            // 
            this.miHelpWebSeparator.Index = 6;
            this.miHelpWebSeparator.Text = "-";
            // 
            // miHelpAbout
            // 
            this.miHelpAbout.Index = 7;
            this.miHelpAbout.Text = "&About...";
            this.miHelpAbout.Click += new System.EventHandler(this.OnHelpAbout);
            // 
            // btnSysViewClose
            // 
            this.btnSysViewClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSysViewClose.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSysViewClose.Location = new System.Drawing.Point(188, 2);
            this.btnSysViewClose.Name = "btnSysViewClose";
            this.btnSysViewClose.Size = new System.Drawing.Size(14, 14);
            this.btnSysViewClose.TabIndex = 1;
            this.btnSysViewClose.TabStop = false;
            this.btnSysViewClose.Text = "X";
            this.toolTip.SetToolTip(this.btnSysViewClose, "Close");
            this.btnSysViewClose.Click += new System.EventHandler(this.OnViewSystemPanel);
            // 
            // btnDiagViewClose
            // 
            this.btnDiagViewClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDiagViewClose.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnDiagViewClose.Location = new System.Drawing.Point(564, 2);
            this.btnDiagViewClose.Name = "btnDiagViewClose";
            this.btnDiagViewClose.Size = new System.Drawing.Size(14, 14);
            this.btnDiagViewClose.TabIndex = 1;
            this.btnDiagViewClose.TabStop = false;
            this.btnDiagViewClose.Text = "X";
            this.toolTip.SetToolTip(this.btnDiagViewClose, "Close");
            this.btnDiagViewClose.Click += new System.EventHandler(this.OnViewDiagnosticsPanel);
            // 
            // Tritex
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(584, 361);
            this.Controls.Add(this.appView);
            this.Controls.Add(this.sysPanelSplitter);
            this.Controls.Add(this.sysView);
            this.Controls.Add(this.diagnosticsPanelSplitter);
            this.Controls.Add(this.diagnosticsView);
            this.Controls.Add(this.toolBar);
            this.Controls.Add(this.statusBar);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.mainMenu;
            this.MinimumSize = new System.Drawing.Size(400, 400);
            this.Name = "Tritex";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Tritex";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.OnClosing);
            this.Load += new System.EventHandler(this.OnLoad);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarDrive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarOnline)).EndInit();
            this.diagnosticsView.ResumeLayout(false);
            this.diagnosticsTabControl.ResumeLayout(false);
            this.diagnosticsLogTab.ResumeLayout(false);
            this.msgLogOptionsPanel.ResumeLayout(false);
            this.diagnosticsTitlePanel.ResumeLayout(false);
            this.sysView.ResumeLayout(false);
            this.sysViewTabControl.ResumeLayout(false);
            this.sysOpenPagesTab.ResumeLayout(false);
            this.sysViewResourcesTab.ResumeLayout(false);
            this.sysViewDesignTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.designStatusBarPanelControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.designStatusBarPanelX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.designStatusBarPanelY)).EndInit();
            this.pageDesignTabControl.ResumeLayout(false);
            this.tabDesignGeneral.ResumeLayout(false);
            this.tabDesignMonitor.ResumeLayout(false);
            this.tabDesignCommand.ResumeLayout(false);
            this.sysViewTitlePanel.ResumeLayout(false);
            this.appView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
	}
}
