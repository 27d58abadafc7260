/*
 * Shows an ExApplication's object dictionary in two tree views, one for objects and one for data
 * types, and lets the user inspect, edit, add, delete or pick entries. Selecting a tree node runs
 * OnTreeViewAfterSelect, which copies the item in the node's Tag into the right-hand fields, shows
 * or hides fields by item kind, and subscribes to that item's change events. Leaving an edited
 * field runs its Validating handler, which can refuse the text, and then its Validated handler,
 * which writes the text back into the item behind the current node. A selection change first calls
 * Validate, so pending edits reach the old item before node moves on.
 */
using System;
using System.Text;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;
using Melvanex.ExForms;

namespace Melvanex.ESI
{
	/// <summary>
	/// Dialog for viewing, editing or selecting items of the object dictionary.
	/// </summary>
	public class EditDictionaryDlg : System.Windows.Forms.Form
	{
		/// <summary>
		/// Source of the dictionary and title read in OnLoad.
		/// </summary>
		private ExApplication	application;
		/// <summary>
		/// Decides whether the detail fields can be edited.
		/// </summary>
		private bool			designMode;
		/// <summary>
		/// True only when the dialog opens with an empty initial name and designMode set; the
		/// toolbar New and Delete act only when it is true.
		/// </summary>
		private bool			editMode;
		private bool			updatePages;
		private string			vInitialName;
		/// <summary>
		/// Tree node whose item fills the detail fields; every Validated handler writes into this
		/// node's Tag, so it must still be the old node while validation runs.
		/// </summary>
		private System.Windows.Forms.TreeNode		node;
		/// <summary>
		/// Reset to null, with Paste disabled, after each add or delete.
		/// </summary>
		private System.Windows.Forms.TreeNode		clipNode;
		private System.Windows.Forms.TreeNode		prntNode;
		private ObjectsTreeView objTreeView;
		private DataTypesTreeView dataTypesTreeView;
		private int				printX;
		private int				printY;
		private bool			endPrint;
		private bool			doPrint;

		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.HelpProvider helpProvider;
		private System.Windows.Forms.Panel mainPanel;
		private System.Windows.Forms.Panel leftPanel;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel rightPanel;
		internal System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabPageObjects;
		private System.Windows.Forms.TabPage tabPageDataTypes;
		private System.Windows.Forms.TabPage tabPagePages;
		private System.Windows.Forms.Label appNameLabel;
		private System.Windows.Forms.ComboBox driveSelectComboBox;
		private System.Windows.Forms.ComboBox pageSelectComboBox;
		private System.Windows.Forms.CheckBox nonVolatile;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox displayName;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox designer;
		private System.Windows.Forms.TextBox initialValue;
		private System.Windows.Forms.TextBox defaultValue;
		private System.Windows.Forms.TextBox minValue;
		private System.Windows.Forms.TextBox maxValue;
		private System.Windows.Forms.TextBox currentValue;
		private System.Windows.Forms.TextBox minFirmwareVersion;
		private System.Windows.Forms.TextBox maxFirmwareVersion;
		private System.Windows.Forms.Panel appTreeViewPanel;
		private System.Windows.Forms.Panel driveTreeViewPanel;
		private System.Windows.Forms.Panel pageTreeViewPanel;
		private System.Windows.Forms.TextBox name;
		private System.Windows.Forms.Label designName;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.ToolBar toolBar;
		private System.Windows.Forms.ToolBarButton tbbNewVariable;
		private System.Windows.Forms.ToolBarButton tbbNewGroup;
		private System.Windows.Forms.ToolBarButton tbbDelete;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private System.Windows.Forms.Label typeLabel;
		private System.Windows.Forms.Label accessLabel;
		private System.Windows.Forms.Label initialValueLabel;
		private System.Windows.Forms.Label defaultValueLabel;
		private System.Windows.Forms.Label minValueLabel;
		private System.Windows.Forms.Label maxValueLabel;
		private System.Windows.Forms.Label designerLabel;
		private System.Windows.Forms.Label currentValueLabel;
		private System.Windows.Forms.Label maxFwVersionLabel;
		private System.Windows.Forms.Label minFwVersionLabel;
		private System.Windows.Forms.Label nonVolatileLabel;
		private System.Windows.Forms.Label dtMaxLabel;
		private System.Windows.Forms.Label dtMinLabel;
		private System.Windows.Forms.ToolBarButton tbbCopy;
		private System.Windows.Forms.ToolBarButton tbbPaste;
		private System.Windows.Forms.TextBox dtMin;
		private System.Windows.Forms.TextBox dtMax;
		private System.Windows.Forms.ToolBarButton tbbPrint;
		private System.Windows.Forms.ComboBox priority;
		private System.Windows.Forms.Label priorityLabel;
		private System.Windows.Forms.Label helpFileLabel;
		private System.Windows.Forms.TextBox helpFile;
		private System.Windows.Forms.Label bitSizeLabel;
		private System.Windows.Forms.Label indexLabel;
		private System.Windows.Forms.TextBox index;
		private System.Windows.Forms.TextBox subIndex;
		private System.Windows.Forms.Label subIndexLabel;
		private System.Windows.Forms.Label PDOLabel;
		private System.Windows.Forms.CheckBox PDOMapping;
		private System.Windows.Forms.Label specialParamLabel;
		private System.Windows.Forms.CheckBox specialParam;
		private System.Windows.Forms.TextBox dlCategory;
		private System.Windows.Forms.Label dlCategoryLabel;
		private System.Windows.Forms.TextBox type;
		private System.Windows.Forms.TextBox access;
		private System.Windows.Forms.TextBox bitSize;
		private System.Windows.Forms.TextBox bitsOff;
		private System.Windows.Forms.Label bitsOffLabel;

		/// <summary>
		/// Owns the components created with it, such as imageList, and is disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// vInitialName must not be null, because its Length is read; any non-empty value selects
		/// the "Select Object" mode.
		/// </summary>
		public EditDictionaryDlg(ExApplication application, bool designMode, string vInitialName)
		{
			this.application = application;
			this.designMode = designMode;
			this.vInitialName = vInitialName;

			InitializeComponent();

			// Set this dialog's caption bar and whether or not this is in user-choose-a-variable mode.
			this.Text = "Select Object";
			// With a non-empty initial name both branches are skipped, so editMode keeps its
			// default false even when designMode is true: fields may be editable while New and
			// Delete stay off.
			if (vInitialName.Length == 0)
			{
				if (designMode)
				{
					this.Text = "Edit Dictionary";
					editMode = true;
				}
				else
				{
					this.Text = "View Dictionary";
					editMode = false;
				}
			}

			// Create the application, area/drive, and page tree views and add them into the proper tab page.
			objTreeView = new ObjectsTreeView();
			objTreeView.Dock = DockStyle.Fill;
			// Both trees share the same select handlers, so node may belong to either tree.
			objTreeView.BeforeSelect += new TreeViewCancelEventHandler(this.OnTreeViewBeforeSelect);
			objTreeView.AfterSelect  += new TreeViewEventHandler(this.OnTreeViewAfterSelect);
			appTreeViewPanel.Controls.Add(objTreeView);
 
			dataTypesTreeView = new DataTypesTreeView();
			dataTypesTreeView.Dock = DockStyle.Fill;
			dataTypesTreeView.BeforeSelect += new TreeViewCancelEventHandler(this.OnTreeViewBeforeSelect);
			dataTypesTreeView.AfterSelect  += new TreeViewEventHandler(this.OnTreeViewAfterSelect);
			driveTreeViewPanel.Controls.Add(dataTypesTreeView);

			// most fields are not editable if in view mode.
			name.ReadOnly = !designMode;
			// Field editability follows designMode alone; text boxes become read-only and the
			// other controls are disabled.
			displayName.ReadOnly = !designMode;
			type.Enabled = designMode;
			bitSize.Enabled = designMode;
			bitsOff.Enabled = designMode;
			access.Enabled = designMode;
			priority.Enabled = designMode;
			dtMin.Enabled	 = designMode;	
			dtMax.Enabled	 = designMode;	
			dlCategory.Enabled = designMode;
			nonVolatile.Enabled				= designMode;	
			specialParam.Enabled	 = designMode;	
			PDOMapping.Enabled			= designMode;	
			index.ReadOnly = !designMode;
			subIndex.ReadOnly = !designMode;
			designer.ReadOnly = !designMode;
			currentValue.ReadOnly = !designMode;
			initialValue.ReadOnly = !designMode;
			defaultValue.ReadOnly = !designMode;
			minValue.ReadOnly = !designMode;
			maxValue.ReadOnly				= !designMode;	
			minFirmwareVersion.ReadOnly = !designMode;
			maxFirmwareVersion.ReadOnly = !designMode;
			helpFile.ReadOnly = !designMode;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only a managed dispose releases the container; the base call always runs.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditDictionaryDlg));
			this.btnOK = new System.Windows.Forms.Button();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.helpProvider = new System.Windows.Forms.HelpProvider();
			this.designName = new System.Windows.Forms.Label();
			this.nonVolatile = new System.Windows.Forms.CheckBox();
			this.name = new System.Windows.Forms.TextBox();
			this.displayName = new System.Windows.Forms.TextBox();
			this.designer = new System.Windows.Forms.TextBox();
			this.initialValue = new System.Windows.Forms.TextBox();
			this.defaultValue = new System.Windows.Forms.TextBox();
			this.minValue = new System.Windows.Forms.TextBox();
			this.maxValue = new System.Windows.Forms.TextBox();
			this.currentValue = new System.Windows.Forms.TextBox();
			this.minFirmwareVersion = new System.Windows.Forms.TextBox();
			this.maxFirmwareVersion = new System.Windows.Forms.TextBox();
			this.appTreeViewPanel = new System.Windows.Forms.Panel();
			this.appNameLabel = new System.Windows.Forms.Label();
			this.driveTreeViewPanel = new System.Windows.Forms.Panel();
			this.driveSelectComboBox = new System.Windows.Forms.ComboBox();
			this.pageTreeViewPanel = new System.Windows.Forms.Panel();
			this.pageSelectComboBox = new System.Windows.Forms.ComboBox();
			this.btnCancel = new System.Windows.Forms.Button();
			this.nonVolatileLabel = new System.Windows.Forms.Label();
			this.dtMin = new System.Windows.Forms.TextBox();
			this.dtMax = new System.Windows.Forms.TextBox();
			this.priority = new System.Windows.Forms.ComboBox();
			this.helpFile = new System.Windows.Forms.TextBox();
			this.index = new System.Windows.Forms.TextBox();
			this.subIndex = new System.Windows.Forms.TextBox();
			this.PDOMapping = new System.Windows.Forms.CheckBox();
			this.specialParam = new System.Windows.Forms.CheckBox();
			this.dlCategory = new System.Windows.Forms.TextBox();
			this.type = new System.Windows.Forms.TextBox();
			this.access = new System.Windows.Forms.TextBox();
			this.bitSize = new System.Windows.Forms.TextBox();
			this.mainPanel = new System.Windows.Forms.Panel();
			this.rightPanel = new System.Windows.Forms.Panel();
			this.dlCategoryLabel = new System.Windows.Forms.Label();
			this.PDOLabel = new System.Windows.Forms.Label();
			this.bitSizeLabel = new System.Windows.Forms.Label();
			this.indexLabel = new System.Windows.Forms.Label();
			this.subIndexLabel = new System.Windows.Forms.Label();
			this.helpFileLabel = new System.Windows.Forms.Label();
			this.priorityLabel = new System.Windows.Forms.Label();
			this.specialParamLabel = new System.Windows.Forms.Label();
			this.dtMaxLabel = new System.Windows.Forms.Label();
			this.dtMinLabel = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.typeLabel = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.accessLabel = new System.Windows.Forms.Label();
			this.initialValueLabel = new System.Windows.Forms.Label();
			this.defaultValueLabel = new System.Windows.Forms.Label();
			this.minValueLabel = new System.Windows.Forms.Label();
			this.maxValueLabel = new System.Windows.Forms.Label();
			this.designerLabel = new System.Windows.Forms.Label();
			this.currentValueLabel = new System.Windows.Forms.Label();
			this.maxFwVersionLabel = new System.Windows.Forms.Label();
			this.minFwVersionLabel = new System.Windows.Forms.Label();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.leftPanel = new System.Windows.Forms.Panel();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabPageObjects = new System.Windows.Forms.TabPage();
			this.tabPageDataTypes = new System.Windows.Forms.TabPage();
			this.tabPagePages = new System.Windows.Forms.TabPage();
			this.toolBar = new System.Windows.Forms.ToolBar();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.tbbNewVariable = new System.Windows.Forms.ToolBarButton();
			this.tbbNewGroup = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.tbbDelete = new System.Windows.Forms.ToolBarButton();
			this.tbbCopy = new System.Windows.Forms.ToolBarButton();
			this.tbbPaste = new System.Windows.Forms.ToolBarButton();
			this.tbbPrint = new System.Windows.Forms.ToolBarButton();
			this.bitsOff = new System.Windows.Forms.TextBox();
			this.bitsOffLabel = new System.Windows.Forms.Label();
			this.mainPanel.SuspendLayout();
			this.rightPanel.SuspendLayout();
			this.leftPanel.SuspendLayout();
			this.tabControl.SuspendLayout();
			this.tabPageObjects.SuspendLayout();
			this.tabPageDataTypes.SuspendLayout();
			this.tabPagePages.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.helpProvider.SetHelpString(this.btnOK, "Closes the dialog accepting the selected variable when the dialog is used for varia" +
																													 "ble selection.");
			this.btnOK.Location = new System.Drawing.Point(256, 558);
			this.btnOK.Name = "btnOK";
			this.helpProvider.SetShowHelp(this.btnOK, true);
			this.btnOK.Size = new System.Drawing.Size(72, 23);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "&OK";
			this.btnOK.Click += new System.EventHandler(this.OnOkClick);
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList.Images.SetKeyName(0, "");
			this.imageList.Images.SetKeyName(1, "");
			this.imageList.Images.SetKeyName(2, "");
			this.imageList.Images.SetKeyName(3, "");
			this.imageList.Images.SetKeyName(4, "PASTE.BMP");
			this.imageList.Images.SetKeyName(5, "PRINT.BMP");
			// 
			// designName
			// 
			this.designName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.designName.Dock = System.Windows.Forms.DockStyle.Top;
			this.designName.ForeColor = System.Drawing.Color.Maroon;
			this.helpProvider.SetHelpString(this.designName, "Fully-qualified design name of variable");
			this.designName.Location = new System.Drawing.Point(0, 0);
			this.designName.Name = "designName";
			this.helpProvider.SetShowHelp(this.designName, true);
			this.designName.Size = new System.Drawing.Size(422, 23);
			this.designName.TabIndex = 30;
			this.designName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// nonVolatile
			// 
			this.nonVolatile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.nonVolatile.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.helpProvider.SetHelpString(this.nonVolatile, "If checked, the latest value for the variable is saved in the drive file.");
			this.nonVolatile.Location = new System.Drawing.Point(192, 233);
			this.nonVolatile.Name = "nonVolatile";
			this.helpProvider.SetShowHelp(this.nonVolatile, true);
			this.nonVolatile.Size = new System.Drawing.Size(16, 16);
			this.nonVolatile.TabIndex = 27;
			this.nonVolatile.Visible = false;
			this.nonVolatile.Validated += new System.EventHandler(this.OnValidatedNonVolatile);
			// 
			// name
			// 
			this.helpProvider.SetHelpString(this.name, "Design name used to identify the item.");
			this.name.Location = new System.Drawing.Point(5, 48);
			this.name.Name = "name";
			this.helpProvider.SetShowHelp(this.name, true);
			this.name.Size = new System.Drawing.Size(200, 20);
			this.name.TabIndex = 2;
			this.name.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidatingDesignName);
			this.name.Validated += new System.EventHandler(this.OnValidatedDesignName);
			// 
			// displayName
			// 
			this.helpProvider.SetHelpString(this.displayName, "Displayed text for the item");
			this.displayName.Location = new System.Drawing.Point(216, 48);
			this.displayName.Name = "displayName";
			this.helpProvider.SetShowHelp(this.displayName, true);
			this.displayName.Size = new System.Drawing.Size(200, 20);
			this.displayName.TabIndex = 3;
			this.displayName.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidatingDisplayName);
			// 
			// designer
			// 
			this.designer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.helpProvider.SetHelpString(this.designer, "Creator or designer of the variable.");
			this.designer.Location = new System.Drawing.Point(5, 458);
			this.designer.Name = "designer";
			this.helpProvider.SetShowHelp(this.designer, true);
			this.designer.Size = new System.Drawing.Size(200, 20);
			this.designer.TabIndex = 6;
			this.designer.Visible = false;
			// 
			// initialValue
			// 
			this.initialValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.helpProvider.SetHelpString(this.initialValue, "Initial value for the variable at start-up (this value will follow the latest val" +
																												 "ue if the variable is non-volatile.");
			this.initialValue.Location = new System.Drawing.Point(5, 289);
			this.initialValue.Name = "initialValue";
			this.helpProvider.SetShowHelp(this.initialValue, true);
			this.initialValue.Size = new System.Drawing.Size(200, 20);
			this.initialValue.TabIndex = 10;
			this.initialValue.Visible = false;
			// 
			// defaultValue
			// 
			this.defaultValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.helpProvider.SetHelpString(this.defaultValue, "Default value, if any, that is set for the variable when \'Set Default Values\' is ex" +
																												 "ecuted.");
			this.defaultValue.Location = new System.Drawing.Point(5, 329);
			this.defaultValue.Name = "defaultValue";
			this.helpProvider.SetShowHelp(this.defaultValue, true);
			this.defaultValue.Size = new System.Drawing.Size(200, 20);
			this.defaultValue.TabIndex = 11;
			this.defaultValue.Visible = false;
			// 
			// minValue
			// 
			this.minValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.helpProvider.SetHelpString(this.minValue, "Minimum value allowed for the variable or, if a string variable, the minimum numb" +
																											"er of characters allowed in the string.");
			this.minValue.Location = new System.Drawing.Point(216, 249);
			this.minValue.Name = "minValue";
			this.helpProvider.SetShowHelp(this.minValue, true);
			this.minValue.Size = new System.Drawing.Size(200, 20);
			this.minValue.TabIndex = 12;
			this.minValue.Visible = false;
			// 
			// maxValue
			// 
			this.maxValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.helpProvider.SetHelpString(this.maxValue, "Maximum value allowed for the variable or, if a string variable, the maximum numb" +
																											"er of characters allowed in the string.");
			this.maxValue.Location = new System.Drawing.Point(216, 289);
			this.maxValue.Name = "maxValue";
			this.helpProvider.SetShowHelp(this.maxValue, true);
			this.maxValue.Size = new System.Drawing.Size(200, 20);
			this.maxValue.TabIndex = 13;
			this.maxValue.Visible = false;
			// 
			// currentValue
			// 
			this.currentValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.helpProvider.SetHelpString(this.currentValue, "Current value of the variable.");
			this.currentValue.Location = new System.Drawing.Point(5, 249);
			this.currentValue.Name = "currentValue";
			this.helpProvider.SetShowHelp(this.currentValue, true);
			this.currentValue.Size = new System.Drawing.Size(200, 20);
			this.currentValue.TabIndex = 9;
			this.currentValue.Visible = false;
			this.currentValue.Validated += new System.EventHandler(this.OnValidatedValue);
			// 
			// minFirmwareVersion
			// 
			this.minFirmwareVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.helpProvider.SetHelpString(this.minFirmwareVersion, "The lowest drive firmware version that supports this variable. If none or zero, t" +
																																 "he variable was supported in the first drive firmware release.");
			this.minFirmwareVersion.Location = new System.Drawing.Point(216, 329);
			this.minFirmwareVersion.Name = "minFirmwareVersion";
			this.helpProvider.SetShowHelp(this.minFirmwareVersion, true);
			this.minFirmwareVersion.Size = new System.Drawing.Size(104, 20);
			this.minFirmwareVersion.TabIndex = 14;
			this.minFirmwareVersion.Visible = false;
			// 
			// maxFirmwareVersion
			// 
			this.maxFirmwareVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.helpProvider.SetHelpString(this.maxFirmwareVersion, resources.GetString("maxFirmwareVersion.HelpString"));
			this.maxFirmwareVersion.Location = new System.Drawing.Point(326, 329);
			this.maxFirmwareVersion.Name = "maxFirmwareVersion";
			this.helpProvider.SetShowHelp(this.maxFirmwareVersion, true);
			this.maxFirmwareVersion.Size = new System.Drawing.Size(88, 20);
			this.maxFirmwareVersion.TabIndex = 15;
			this.maxFirmwareVersion.Visible = false;
			// 
			// appTreeViewPanel
			// 
			this.appTreeViewPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.helpProvider.SetHelpString(this.appTreeViewPanel, "");
			this.appTreeViewPanel.Location = new System.Drawing.Point(4, 27);
			this.appTreeViewPanel.Name = "appTreeViewPanel";
			this.helpProvider.SetShowHelp(this.appTreeViewPanel, true);
			this.appTreeViewPanel.Size = new System.Drawing.Size(236, 525);
			this.appTreeViewPanel.TabIndex = 1;
			// 
			// appNameLabel
			// 
			this.appNameLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.appNameLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.appNameLabel.ForeColor = System.Drawing.Color.Maroon;
			this.helpProvider.SetHelpString(this.appNameLabel, "Title of Application whose variables are being shown.");
			this.appNameLabel.Location = new System.Drawing.Point(4, 4);
			this.appNameLabel.Name = "appNameLabel";
			this.helpProvider.SetShowHelp(this.appNameLabel, true);
			this.appNameLabel.Size = new System.Drawing.Size(236, 23);
			this.appNameLabel.TabIndex = 0;
			this.appNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// driveTreeViewPanel
			// 
			this.driveTreeViewPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.helpProvider.SetHelpString(this.driveTreeViewPanel, "");
			this.driveTreeViewPanel.Location = new System.Drawing.Point(4, 25);
			this.driveTreeViewPanel.Name = "driveTreeViewPanel";
			this.helpProvider.SetShowHelp(this.driveTreeViewPanel, true);
			this.driveTreeViewPanel.Size = new System.Drawing.Size(236, 527);
			this.driveTreeViewPanel.TabIndex = 1;
			// 
			// driveSelectComboBox
			// 
			this.driveSelectComboBox.BackColor = System.Drawing.SystemColors.Control;
			this.driveSelectComboBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.driveSelectComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.driveSelectComboBox.ForeColor = System.Drawing.Color.Maroon;
			this.helpProvider.SetHelpString(this.driveSelectComboBox, "Title of Application Drive whose variables are being shown.");
			this.driveSelectComboBox.Location = new System.Drawing.Point(4, 4);
			this.driveSelectComboBox.Name = "driveSelectComboBox";
			this.helpProvider.SetShowHelp(this.driveSelectComboBox, true);
			this.driveSelectComboBox.Size = new System.Drawing.Size(236, 21);
			this.driveSelectComboBox.TabIndex = 0;
			// 
			// pageTreeViewPanel
			// 
			this.pageTreeViewPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.helpProvider.SetHelpString(this.pageTreeViewPanel, "");
			this.pageTreeViewPanel.Location = new System.Drawing.Point(4, 25);
			this.pageTreeViewPanel.Name = "pageTreeViewPanel";
			this.helpProvider.SetShowHelp(this.pageTreeViewPanel, true);
			this.pageTreeViewPanel.Size = new System.Drawing.Size(236, 527);
			this.pageTreeViewPanel.TabIndex = 1;
			// 
			// pageSelectComboBox
			// 
			this.pageSelectComboBox.BackColor = System.Drawing.SystemColors.Control;
			this.pageSelectComboBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.pageSelectComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.pageSelectComboBox.ForeColor = System.Drawing.Color.Maroon;
			this.helpProvider.SetHelpString(this.pageSelectComboBox, "Title of Application Page whose variables are being shown.");
			this.pageSelectComboBox.Location = new System.Drawing.Point(4, 4);
			this.pageSelectComboBox.Name = "pageSelectComboBox";
			this.helpProvider.SetShowHelp(this.pageSelectComboBox, true);
			this.pageSelectComboBox.Size = new System.Drawing.Size(236, 21);
			this.pageSelectComboBox.TabIndex = 0;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.helpProvider.SetHelpString(this.btnCancel, resources.GetString("btnCancel.HelpString"));
			this.btnCancel.Location = new System.Drawing.Point(336, 558);
			this.btnCancel.Name = "btnCancel";
			this.helpProvider.SetShowHelp(this.btnCancel, true);
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "&Cancel";
			// 
			// nonVolatileLabel
			// 
			this.nonVolatileLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.helpProvider.SetHelpString(this.nonVolatileLabel, "If checked, the latest value for the variable is saved in the drive file.");
			this.nonVolatileLabel.Location = new System.Drawing.Point(96, 233);
			this.nonVolatileLabel.Name = "nonVolatileLabel";
			this.helpProvider.SetShowHelp(this.nonVolatileLabel, true);
			this.nonVolatileLabel.Size = new System.Drawing.Size(96, 16);
			this.nonVolatileLabel.TabIndex = 15;
			this.nonVolatileLabel.Text = "Non-Volatile";
			this.nonVolatileLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.nonVolatileLabel.Visible = false;
			// 
			// dtMin
			// 
			this.dtMin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.helpProvider.SetHelpString(this.dtMin, "Minimum value allowed for the drive type.");
			this.dtMin.Location = new System.Drawing.Point(5, 375);
			this.dtMin.Name = "dtMin";
			this.helpProvider.SetShowHelp(this.dtMin, true);
			this.dtMin.Size = new System.Drawing.Size(90, 20);
			this.dtMin.TabIndex = 33;
			this.dtMin.Visible = false;
			// 
			// dtMax
			// 
			this.dtMax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.helpProvider.SetHelpString(this.dtMax, "Maximum value allowed for the drive type.");
			this.dtMax.Location = new System.Drawing.Point(110, 375);
			this.dtMax.Name = "dtMax";
			this.helpProvider.SetShowHelp(this.dtMax, true);
			this.dtMax.Size = new System.Drawing.Size(90, 20);
			this.dtMax.TabIndex = 34;
			this.dtMax.Visible = false;
			// 
			// priority
			// 
			this.priority.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.priority.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.helpProvider.SetHelpString(this.priority, "Variable\'s display priority");
			this.priority.Location = new System.Drawing.Point(5, 207);
			this.priority.Name = "priority";
			this.helpProvider.SetShowHelp(this.priority, true);
			this.priority.Size = new System.Drawing.Size(200, 21);
			this.priority.TabIndex = 37;
			this.priority.Visible = false;
			// 
			// helpFile
			// 
			this.helpFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.helpProvider.SetHelpString(this.helpFile, "Name of the file that describes variable.");
			this.helpFile.Location = new System.Drawing.Point(5, 417);
			this.helpFile.Name = "helpFile";
			this.helpProvider.SetShowHelp(this.helpFile, true);
			this.helpFile.Size = new System.Drawing.Size(200, 20);
			this.helpFile.TabIndex = 40;
			this.helpFile.Visible = false;
			// 
			// index
			// 
			this.index.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.helpProvider.SetHelpString(this.index, "Communications identifier (CAN Index) for the variable.");
			this.index.Location = new System.Drawing.Point(5, 87);
			this.index.Name = "index";
			this.helpProvider.SetShowHelp(this.index, true);
			this.index.Size = new System.Drawing.Size(200, 20);
			this.index.TabIndex = 42;
			this.index.Visible = false;
			this.index.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidatingCANIndex);
			this.index.Validated += new System.EventHandler(this.OnValidatedIndex);
			// 
			// subIndex
			// 
			this.subIndex.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.helpProvider.SetHelpString(this.subIndex, "Communications Identifier (CAN SubIndex)");
			this.subIndex.Location = new System.Drawing.Point(216, 87);
			this.subIndex.Name = "subIndex";
			this.helpProvider.SetShowHelp(this.subIndex, true);
			this.subIndex.Size = new System.Drawing.Size(200, 20);
			this.subIndex.TabIndex = 43;
			this.subIndex.Visible = false;
			this.subIndex.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidatingCANSubIndex);
			// 
			// PDOMapping
			// 
			this.PDOMapping.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.PDOMapping.AutoSize = true;
			this.helpProvider.SetHelpString(this.PDOMapping, "Checked if parameter can be mapped to a PDO.");
			this.PDOMapping.Location = new System.Drawing.Point(308, 419);
			this.PDOMapping.Name = "PDOMapping";
			this.PDOMapping.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.helpProvider.SetShowHelp(this.PDOMapping, true);
			this.PDOMapping.Size = new System.Drawing.Size(15, 14);
			this.PDOMapping.TabIndex = 47;
			this.PDOMapping.UseVisualStyleBackColor = true;
			this.PDOMapping.Visible = false;
			this.PDOMapping.Validated += new System.EventHandler(this.OnValidatedPDOMapping);
			// 
			// specialParam
			// 
			this.specialParam.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.specialParam.AutoSize = true;
			this.helpProvider.SetHelpString(this.specialParam, "Checked if calibration parameter and not to be downloaded and saved with other use" +
																						"r parameters.");
			this.specialParam.Location = new System.Drawing.Point(260, 419);
			this.specialParam.Name = "specialParam";
			this.specialParam.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.helpProvider.SetShowHelp(this.specialParam, true);
			this.specialParam.Size = new System.Drawing.Size(15, 14);
			this.specialParam.TabIndex = 35;
			this.specialParam.UseVisualStyleBackColor = true;
			this.specialParam.Visible = false;
			// 
			// dlCategory
			// 
			this.dlCategory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.helpProvider.SetHelpString(this.dlCategory, "The download category for the parameter (0=user, 3 = factory)");
			this.dlCategory.Location = new System.Drawing.Point(216, 375);
			this.dlCategory.Name = "dlCategory";
			this.helpProvider.SetShowHelp(this.dlCategory, true);
			this.dlCategory.Size = new System.Drawing.Size(200, 20);
			this.dlCategory.TabIndex = 56;
			this.dlCategory.Visible = false;
			// 
			// type
			// 
			this.type.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.helpProvider.SetHelpString(this.type, "Type of data structure this object is");
			this.type.Location = new System.Drawing.Point(5, 128);
			this.type.Name = "type";
			this.helpProvider.SetShowHelp(this.type, true);
			this.type.Size = new System.Drawing.Size(200, 20);
			this.type.TabIndex = 57;
			this.type.Visible = false;
			this.type.Validated += new System.EventHandler(this.OnValidatedType);
			// 
			// access
			// 
			this.access.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.helpProvider.SetHelpString(this.access, "The read/write access to the object");
			this.access.Location = new System.Drawing.Point(216, 207);
			this.access.Name = "access";
			this.helpProvider.SetShowHelp(this.access, true);
			this.access.Size = new System.Drawing.Size(200, 20);
			this.access.TabIndex = 58;
			this.access.Visible = false;
			this.access.Validated += new System.EventHandler(this.OnValidatedAccess);
			// 
			// bitSize
			// 
			this.bitSize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.helpProvider.SetHelpString(this.bitSize, "Size of the object in bits");
			this.bitSize.Location = new System.Drawing.Point(216, 128);
			this.bitSize.Name = "bitSize";
			this.helpProvider.SetShowHelp(this.bitSize, true);
			this.bitSize.Size = new System.Drawing.Size(200, 20);
			this.bitSize.TabIndex = 59;
			this.bitSize.Visible = false;
			// 
			// mainPanel
			// 
			this.mainPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.mainPanel.Controls.Add(this.rightPanel);
			this.mainPanel.Controls.Add(this.splitter1);
			this.mainPanel.Controls.Add(this.leftPanel);
			this.mainPanel.Location = new System.Drawing.Point(8, 32);
			this.mainPanel.Name = "mainPanel";
			this.mainPanel.Size = new System.Drawing.Size(688, 586);
			this.mainPanel.TabIndex = 4;
			// 
			// rightPanel
			// 
			this.rightPanel.AutoScroll = true;
			this.rightPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.rightPanel.Controls.Add(this.bitsOff);
			this.rightPanel.Controls.Add(this.bitsOffLabel);
			this.rightPanel.Controls.Add(this.bitSize);
			this.rightPanel.Controls.Add(this.access);
			this.rightPanel.Controls.Add(this.type);
			this.rightPanel.Controls.Add(this.dlCategory);
			this.rightPanel.Controls.Add(this.dlCategoryLabel);
			this.rightPanel.Controls.Add(this.PDOLabel);
			this.rightPanel.Controls.Add(this.PDOMapping);
			this.rightPanel.Controls.Add(this.bitSizeLabel);
			this.rightPanel.Controls.Add(this.indexLabel);
			this.rightPanel.Controls.Add(this.index);
			this.rightPanel.Controls.Add(this.subIndex);
			this.rightPanel.Controls.Add(this.subIndexLabel);
			this.rightPanel.Controls.Add(this.helpFile);
			this.rightPanel.Controls.Add(this.btnCancel);
			this.rightPanel.Controls.Add(this.helpFileLabel);
			this.rightPanel.Controls.Add(this.priority);
			this.rightPanel.Controls.Add(this.btnOK);
			this.rightPanel.Controls.Add(this.priorityLabel);
			this.rightPanel.Controls.Add(this.specialParamLabel);
			this.rightPanel.Controls.Add(this.specialParam);
			this.rightPanel.Controls.Add(this.dtMax);
			this.rightPanel.Controls.Add(this.dtMin);
			this.rightPanel.Controls.Add(this.dtMaxLabel);
			this.rightPanel.Controls.Add(this.dtMinLabel);
			this.rightPanel.Controls.Add(this.designName);
			this.rightPanel.Controls.Add(this.nonVolatile);
			this.rightPanel.Controls.Add(this.name);
			this.rightPanel.Controls.Add(this.label1);
			this.rightPanel.Controls.Add(this.typeLabel);
			this.rightPanel.Controls.Add(this.displayName);
			this.rightPanel.Controls.Add(this.label3);
			this.rightPanel.Controls.Add(this.accessLabel);
			this.rightPanel.Controls.Add(this.designer);
			this.rightPanel.Controls.Add(this.initialValueLabel);
			this.rightPanel.Controls.Add(this.initialValue);
			this.rightPanel.Controls.Add(this.defaultValue);
			this.rightPanel.Controls.Add(this.defaultValueLabel);
			this.rightPanel.Controls.Add(this.minValue);
			this.rightPanel.Controls.Add(this.minValueLabel);
			this.rightPanel.Controls.Add(this.maxValue);
			this.rightPanel.Controls.Add(this.maxValueLabel);
			this.rightPanel.Controls.Add(this.designerLabel);
			this.rightPanel.Controls.Add(this.currentValueLabel);
			this.rightPanel.Controls.Add(this.currentValue);
			this.rightPanel.Controls.Add(this.minFirmwareVersion);
			this.rightPanel.Controls.Add(this.maxFirmwareVersion);
			this.rightPanel.Controls.Add(this.maxFwVersionLabel);
			this.rightPanel.Controls.Add(this.minFwVersionLabel);
			this.rightPanel.Controls.Add(this.nonVolatileLabel);
			this.rightPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rightPanel.Location = new System.Drawing.Point(262, 0);
			this.rightPanel.Name = "rightPanel";
			this.rightPanel.Size = new System.Drawing.Size(426, 586);
			this.rightPanel.TabIndex = 2;
			// 
			// dlCategoryLabel
			// 
			this.dlCategoryLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.dlCategoryLabel.Location = new System.Drawing.Point(216, 356);
			this.dlCategoryLabel.Name = "dlCategoryLabel";
			this.dlCategoryLabel.Size = new System.Drawing.Size(190, 16);
			this.dlCategoryLabel.TabIndex = 55;
			this.dlCategoryLabel.Text = "Download Category";
			this.dlCategoryLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.dlCategoryLabel.Visible = false;
			// 
			// PDOLabel
			// 
			this.PDOLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.PDOLabel.AutoSize = true;
			this.PDOLabel.Location = new System.Drawing.Point(279, 420);
			this.PDOLabel.Name = "PDOLabel";
			this.PDOLabel.Size = new System.Drawing.Size(30, 13);
			this.PDOLabel.TabIndex = 48;
			this.PDOLabel.Text = "PDO";
			this.PDOLabel.Visible = false;
			// 
			// bitSizeLabel
			// 
			this.bitSizeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.bitSizeLabel.Location = new System.Drawing.Point(216, 111);
			this.bitSizeLabel.Name = "bitSizeLabel";
			this.bitSizeLabel.Size = new System.Drawing.Size(60, 16);
			this.bitSizeLabel.TabIndex = 46;
			this.bitSizeLabel.Text = "Bit Size";
			this.bitSizeLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.bitSizeLabel.Visible = false;
			// 
			// indexLabel
			// 
			this.indexLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.indexLabel.Location = new System.Drawing.Point(5, 71);
			this.indexLabel.Name = "indexLabel";
			this.indexLabel.Size = new System.Drawing.Size(100, 16);
			this.indexLabel.TabIndex = 44;
			this.indexLabel.Text = "Index";
			this.indexLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.indexLabel.Visible = false;
			// 
			// subIndexLabel
			// 
			this.subIndexLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.subIndexLabel.Location = new System.Drawing.Point(216, 71);
			this.subIndexLabel.Name = "subIndexLabel";
			this.subIndexLabel.Size = new System.Drawing.Size(104, 16);
			this.subIndexLabel.TabIndex = 41;
			this.subIndexLabel.Text = "SubIndex";
			this.subIndexLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.subIndexLabel.Visible = false;
			// 
			// helpFileLabel
			// 
			this.helpFileLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.helpFileLabel.AutoSize = true;
			this.helpFileLabel.Location = new System.Drawing.Point(5, 401);
			this.helpFileLabel.Name = "helpFileLabel";
			this.helpFileLabel.Size = new System.Drawing.Size(48, 13);
			this.helpFileLabel.TabIndex = 39;
			this.helpFileLabel.Text = "Help File";
			this.helpFileLabel.Visible = false;
			// 
			// priorityLabel
			// 
			this.priorityLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.priorityLabel.Location = new System.Drawing.Point(5, 191);
			this.priorityLabel.Name = "priorityLabel";
			this.priorityLabel.Size = new System.Drawing.Size(120, 16);
			this.priorityLabel.TabIndex = 38;
			this.priorityLabel.Text = "Display Priority";
			this.priorityLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.priorityLabel.Visible = false;
			// 
			// specialParamLabel
			// 
			this.specialParamLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.specialParamLabel.AutoSize = true;
			this.specialParamLabel.Location = new System.Drawing.Point(216, 420);
			this.specialParamLabel.Name = "specialParamLabel";
			this.specialParamLabel.Size = new System.Drawing.Size(42, 13);
			this.specialParamLabel.TabIndex = 36;
			this.specialParamLabel.Text = "Special";
			this.specialParamLabel.Visible = false;
			// 
			// dtMaxLabel
			// 
			this.dtMaxLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.dtMaxLabel.Location = new System.Drawing.Point(110, 356);
			this.dtMaxLabel.Name = "dtMaxLabel";
			this.dtMaxLabel.Size = new System.Drawing.Size(90, 16);
			this.dtMaxLabel.TabIndex = 31;
			this.dtMaxLabel.Text = "Drive Type Max";
			this.dtMaxLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.dtMaxLabel.Visible = false;
			// 
			// dtMinLabel
			// 
			this.dtMinLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.dtMinLabel.Location = new System.Drawing.Point(5, 356);
			this.dtMinLabel.Name = "dtMinLabel";
			this.dtMinLabel.Size = new System.Drawing.Size(90, 16);
			this.dtMinLabel.TabIndex = 32;
			this.dtMinLabel.Text = "Drive Type Min";
			this.dtMinLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.dtMinLabel.Visible = false;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(5, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(104, 16);
			this.label1.TabIndex = 13;
			this.label1.Text = "Name";
			this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// typeLabel
			// 
			this.typeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.typeLabel.Location = new System.Drawing.Point(5, 111);
			this.typeLabel.Name = "typeLabel";
			this.typeLabel.Size = new System.Drawing.Size(60, 16);
			this.typeLabel.TabIndex = 12;
			this.typeLabel.Text = "Type";
			this.typeLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.typeLabel.Visible = false;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(216, 32);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(112, 16);
			this.label3.TabIndex = 11;
			this.label3.Text = "Displayed Name";
			this.label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// accessLabel
			// 
			this.accessLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.accessLabel.Location = new System.Drawing.Point(216, 191);
			this.accessLabel.Name = "accessLabel";
			this.accessLabel.Size = new System.Drawing.Size(68, 16);
			this.accessLabel.TabIndex = 7;
			this.accessLabel.Text = "Access";
			this.accessLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.accessLabel.Visible = false;
			// 
			// initialValueLabel
			// 
			this.initialValueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.initialValueLabel.Location = new System.Drawing.Point(5, 273);
			this.initialValueLabel.Name = "initialValueLabel";
			this.initialValueLabel.Size = new System.Drawing.Size(96, 16);
			this.initialValueLabel.TabIndex = 6;
			this.initialValueLabel.Text = "Initial Value";
			this.initialValueLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.initialValueLabel.Visible = false;
			// 
			// defaultValueLabel
			// 
			this.defaultValueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.defaultValueLabel.Location = new System.Drawing.Point(5, 313);
			this.defaultValueLabel.Name = "defaultValueLabel";
			this.defaultValueLabel.Size = new System.Drawing.Size(96, 16);
			this.defaultValueLabel.TabIndex = 10;
			this.defaultValueLabel.Text = "Default Value";
			this.defaultValueLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.defaultValueLabel.Visible = false;
			// 
			// minValueLabel
			// 
			this.minValueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.minValueLabel.Location = new System.Drawing.Point(216, 233);
			this.minValueLabel.Name = "minValueLabel";
			this.minValueLabel.Size = new System.Drawing.Size(124, 16);
			this.minValueLabel.TabIndex = 8;
			this.minValueLabel.Text = "Minimum Value";
			this.minValueLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.minValueLabel.Visible = false;
			// 
			// maxValueLabel
			// 
			this.maxValueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.maxValueLabel.Location = new System.Drawing.Point(216, 273);
			this.maxValueLabel.Name = "maxValueLabel";
			this.maxValueLabel.Size = new System.Drawing.Size(124, 16);
			this.maxValueLabel.TabIndex = 9;
			this.maxValueLabel.Text = "Maximum Value";
			this.maxValueLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.maxValueLabel.Visible = false;
			// 
			// designerLabel
			// 
			this.designerLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.designerLabel.Location = new System.Drawing.Point(5, 442);
			this.designerLabel.Name = "designerLabel";
			this.designerLabel.Size = new System.Drawing.Size(104, 16);
			this.designerLabel.TabIndex = 5;
			this.designerLabel.Text = "Designer";
			this.designerLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.designerLabel.Visible = false;
			// 
			// currentValueLabel
			// 
			this.currentValueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.currentValueLabel.Location = new System.Drawing.Point(5, 233);
			this.currentValueLabel.Name = "currentValueLabel";
			this.currentValueLabel.Size = new System.Drawing.Size(72, 16);
			this.currentValueLabel.TabIndex = 15;
			this.currentValueLabel.Text = "Value";
			this.currentValueLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.currentValueLabel.Visible = false;
			// 
			// maxFwVersionLabel
			// 
			this.maxFwVersionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.maxFwVersionLabel.Location = new System.Drawing.Point(326, 313);
			this.maxFwVersionLabel.Name = "maxFwVersionLabel";
			this.maxFwVersionLabel.Size = new System.Drawing.Size(88, 16);
			this.maxFwVersionLabel.TabIndex = 9;
			this.maxFwVersionLabel.Text = "Firmware Max";
			this.maxFwVersionLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.maxFwVersionLabel.Visible = false;
			// 
			// minFwVersionLabel
			// 
			this.minFwVersionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.minFwVersionLabel.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.minFwVersionLabel.Location = new System.Drawing.Point(216, 313);
			this.minFwVersionLabel.Name = "minFwVersionLabel";
			this.minFwVersionLabel.Size = new System.Drawing.Size(104, 16);
			this.minFwVersionLabel.TabIndex = 9;
			this.minFwVersionLabel.Text = "Firmware Min";
			this.minFwVersionLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.minFwVersionLabel.Visible = false;
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(256, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(6, 586);
			this.splitter1.TabIndex = 1;
			this.splitter1.TabStop = false;
			// 
			// leftPanel
			// 
			this.leftPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.leftPanel.Controls.Add(this.tabControl);
			this.leftPanel.Dock = System.Windows.Forms.DockStyle.Left;
			this.leftPanel.Location = new System.Drawing.Point(0, 0);
			this.leftPanel.Name = "leftPanel";
			this.leftPanel.Size = new System.Drawing.Size(256, 586);
			this.leftPanel.TabIndex = 0;
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tabPageObjects);
			this.tabControl.Controls.Add(this.tabPageDataTypes);
			this.tabControl.Controls.Add(this.tabPagePages);
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(252, 582);
			this.tabControl.TabIndex = 0;
			// 
			// tabPageObjects
			// 
			this.tabPageObjects.Controls.Add(this.appTreeViewPanel);
			this.tabPageObjects.Controls.Add(this.appNameLabel);
			this.tabPageObjects.Location = new System.Drawing.Point(4, 22);
			this.tabPageObjects.Name = "tabPageObjects";
			this.tabPageObjects.Padding = new System.Windows.Forms.Padding(4);
			this.tabPageObjects.Size = new System.Drawing.Size(244, 556);
			this.tabPageObjects.TabIndex = 0;
			this.tabPageObjects.Text = "Objects";
			// 
			// tabPageDataTypes
			// 
			this.tabPageDataTypes.Controls.Add(this.driveTreeViewPanel);
			this.tabPageDataTypes.Controls.Add(this.driveSelectComboBox);
			this.tabPageDataTypes.Location = new System.Drawing.Point(4, 22);
			this.tabPageDataTypes.Name = "tabPageDataTypes";
			this.tabPageDataTypes.Padding = new System.Windows.Forms.Padding(4);
			this.tabPageDataTypes.Size = new System.Drawing.Size(244, 556);
			this.tabPageDataTypes.TabIndex = 1;
			this.tabPageDataTypes.Text = "Data Types";
			// 
			// tabPagePages
			// 
			this.tabPagePages.Controls.Add(this.pageTreeViewPanel);
			this.tabPagePages.Controls.Add(this.pageSelectComboBox);
			this.tabPagePages.Location = new System.Drawing.Point(4, 22);
			this.tabPagePages.Name = "tabPagePages";
			this.tabPagePages.Padding = new System.Windows.Forms.Padding(4);
			this.tabPagePages.Size = new System.Drawing.Size(244, 556);
			this.tabPagePages.TabIndex = 2;
			this.tabPagePages.Text = "Pages";
			// 
			// toolBar
			// 
			this.toolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.toolBarButton1,
            this.tbbNewVariable,
            this.tbbNewGroup,
            this.toolBarButton2,
            this.tbbDelete,
            this.tbbCopy,
            this.tbbPaste,
            this.tbbPrint});
			this.toolBar.DropDownArrows = true;
			this.toolBar.ImageList = this.imageList;
			this.toolBar.Location = new System.Drawing.Point(0, 0);
			this.toolBar.Name = "toolBar";
			this.toolBar.ShowToolTips = true;
			this.toolBar.Size = new System.Drawing.Size(704, 28);
			this.toolBar.TabIndex = 6;
			this.toolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.OnToolbarButtonClick);
			// 
			// toolBarButton1
			// 
			this.toolBarButton1.Name = "toolBarButton1";
			this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbNewVariable
			// 
			this.tbbNewVariable.Enabled = false;
			this.tbbNewVariable.ImageIndex = 1;
			this.tbbNewVariable.Name = "tbbNewVariable";
			this.tbbNewVariable.Tag = "NewVariable";
			this.tbbNewVariable.ToolTipText = "Create a new variable";
			// 
			// tbbNewGroup
			// 
			this.tbbNewGroup.Enabled = false;
			this.tbbNewGroup.ImageIndex = 0;
			this.tbbNewGroup.Name = "tbbNewGroup";
			this.tbbNewGroup.Tag = "NewGroup";
			this.tbbNewGroup.ToolTipText = "Create a new variable group";
			// 
			// toolBarButton2
			// 
			this.toolBarButton2.Name = "toolBarButton2";
			this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbDelete
			// 
			this.tbbDelete.Enabled = false;
			this.tbbDelete.ImageIndex = 2;
			this.tbbDelete.Name = "tbbDelete";
			this.tbbDelete.Tag = "Delete";
			this.tbbDelete.ToolTipText = "Delete the currently selected item.";
			// 
			// tbbCopy
			// 
			this.tbbCopy.Enabled = false;
			this.tbbCopy.ImageIndex = 3;
			this.tbbCopy.Name = "tbbCopy";
			this.tbbCopy.Tag = "Copy";
			this.tbbCopy.ToolTipText = "Copy current selection to the clipboard.";
			// 
			// tbbPaste
			// 
			this.tbbPaste.Enabled = false;
			this.tbbPaste.ImageIndex = 4;
			this.tbbPaste.Name = "tbbPaste";
			this.tbbPaste.Tag = "Paste";
			// 
			// tbbPrint
			// 
			this.tbbPrint.Enabled = false;
			this.tbbPrint.ImageIndex = 5;
			this.tbbPrint.Name = "tbbPrint";
			this.tbbPrint.Tag = "Print";
			this.tbbPrint.ToolTipText = "Print the name and value of the current variable or all variable in the node.";
			// 
			// bitsOff
			// 
			this.bitsOff.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.helpProvider.SetHelpString(this.bitsOff, "The number of bits from the start of the record");
			this.bitsOff.Location = new System.Drawing.Point(216, 168);
			this.bitsOff.Name = "bitsOff";
			this.helpProvider.SetShowHelp(this.bitsOff, true);
			this.bitsOff.Size = new System.Drawing.Size(200, 20);
			this.bitsOff.TabIndex = 61;
			this.bitsOff.Visible = false;
			// 
			// bitsOffLabel
			// 
			this.bitsOffLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.bitsOffLabel.Location = new System.Drawing.Point(216, 151);
			this.bitsOffLabel.Name = "bitsOffLabel";
			this.bitsOffLabel.Size = new System.Drawing.Size(60, 16);
			this.bitsOffLabel.TabIndex = 60;
			this.bitsOffLabel.Text = "Bits Off";
			this.bitsOffLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.bitsOffLabel.Visible = false;
			// 
			// EditDictionaryDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(704, 655);
			this.Controls.Add(this.toolBar);
			this.Controls.Add(this.mainPanel);
			this.HelpButton = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(0, 430);
			this.Name = "EditDictionaryDlg";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Load += new System.EventHandler(this.OnLoad);
			this.mainPanel.ResumeLayout(false);
			this.rightPanel.ResumeLayout(false);
			this.rightPanel.PerformLayout();
			this.leftPanel.ResumeLayout(false);
			this.tabControl.ResumeLayout(false);
			this.tabPageObjects.ResumeLayout(false);
			this.tabPageDataTypes.ResumeLayout(false);
			this.tabPagePages.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/*****************************************/
		private void OnLoad(object sender, System.EventArgs e)
		{
			// Initialize the window's title.
			appNameLabel.Text = application.Title;

			// Initialize the tree views with the dictionary.
			objTreeView.InitRoot(this.application.ECD.Dictionary);
			// Both trees are built from the same dictionary instance, so edits made through one
			// tree change the items shown in the other.
			dataTypesTreeView.InitRoot(this.application.ECD.Dictionary);

			// Gives each drop-down list a selection when it has items but none is chosen; an empty
			// list is left as is.
			if (driveSelectComboBox.SelectedIndex<0 && driveSelectComboBox.Items.Count>0) {
				driveSelectComboBox.SelectedIndex=0;
			}
			if (pageSelectComboBox.SelectedIndex<0 && pageSelectComboBox.Items.Count>0) {
				pageSelectComboBox.SelectedIndex=0;
			}
		}


		/*****************************************/
		public string DesignName
		{
			// Text set from ObjectsTreeView.GetNodeName when an object node is selected or
			// renamed; callers can read it after the dialog closes to get the chosen object.
			get
			{
				return designName.Text;
			}
		}


		private void OnTreeViewBeforeSelect(object sender, TreeViewCancelEventArgs e)
		{
			//don't do validation when re-selecting the current item
			if (e.Node != node)
			{
				// Validate checks the control that holds focus; if its Validating handler cancels,
				// the selection stays on the current node so the bad text can be fixed.
				if (this.Validate() == false)
				{
					e.Cancel = true;
				}
			}
		}


		/***********************/
		private void OnTreeViewAfterSelect(object sender, TreeViewEventArgs e)
		{
			bool objectNode = false;

			// Re-selecting the same node does nothing, so its handlers are not subscribed twice.
			if (e.Node != null &&
				e.Node != node)
			{
				// Disconnect our event handlers from the old node.
				if (node != null)
				{
					// The -= with a new delegate removes the earlier subscription because
					// delegates compare by target and method; without this, changes to the old
					// item would still overwrite the fields, since OnObjectValueChanged does not
					// check its sender.
					if (node.Tag is Object)
					{
						((Object)node.Tag).ValueChanged -= new ObjectValueChangedEventHandler(this.OnObjectValueChanged);
						((Object)node.Tag).PropertyChanged -= new DictionaryPropertyChangedEventHandler(this.OnDictionaryPropertyChanged);
					}
					else if (node.Tag is DataType)
					{
						((DataType)node.Tag).PropertyChanged -= new DictionaryPropertyChangedEventHandler(this.OnDictionaryPropertyChanged);
					}
				}

				// Get the new node's dictionary item, then connect our handlers to it.
				node = e.Node;
				// Only an object shows the object fields; a data type or sub-item hides them.
				objectNode = node.Tag is Object;
				// New adds under the Objects node; Delete removes an object. Only when editing.
				tbbNewVariable.Enabled = editMode && node.Tag is Objects;
				// Both buttons start disabled and are set on every selection change, so they
				// follow the node kind.
				tbbDelete.Enabled = editMode && node.Tag is Object;
				if (node.Tag is Object)
				{
					// The sender cast assumes object nodes come from the objects tree.
					designName.Text = ((ObjectsTreeView)sender).GetNodeName(node);
					Object obj = (Object)node.Tag;
					obj.ValueChanged += new ObjectValueChangedEventHandler(this.OnObjectValueChanged);
					obj.PropertyChanged += new DictionaryPropertyChangedEventHandler(this.OnDictionaryPropertyChanged);

					type.Text = obj.Type;
					bitSize.Text = obj.BitSize.ToString();
					bitsOff.Text = "0";
					access.Text = obj.Flags.Access;
					// One name fills both the design name and the displayed name boxes.
					name.Text = displayName.Text = obj.Name;
					currentValue.Text = obj.Info.DefaultData;
					// The flag is the string "T" for checked; OnValidatedPDOMapping writes back
					// "T" or "F".
					PDOMapping.Checked = obj.Flags.PdoMapping=="T";
					if (obj.Index == "")
					{
						index.Text = obj.Index;
						subIndex.Text = "";
					}
					else
					{
						index.Text = obj.Index;
						subIndex.Text = "";
					}
				}
				else if (node.Tag is DataType)
				{
					// For a data type, the type box shows its own name and index, subindex and
					// access are cleared; fields left over from an earlier object stay filled but
					// are hidden below.
					DataType dataType = (DataType)node.Tag;
					dataType.PropertyChanged += new DictionaryPropertyChangedEventHandler(this.OnDictionaryPropertyChanged);

					name.Text = dataType.Name;
					bitSize.Text = dataType.BitSize.ToString();
					bitsOff.Text = "0";
					index.Text = "";
					subIndex.Text = "";
					access.Text = "";
					type.Text = dataType.Name;

				}
				else if (node.Tag is SubItem)
				{
					// A sub-item is the only kind that shows a real bit offset and subindex; other
					// kinds show an offset of "0".
					SubItem sub = (SubItem)node.Tag;
					sub.PropertyChanged += new DictionaryPropertyChangedEventHandler(this.OnDictionaryPropertyChanged);

					name.Text = sub.Name;
					bitSize.Text = sub.BitSize.ToString();
					bitsOff.Text = sub.BitOffs.ToString();
					subIndex.Text = sub.SubIdx.ToString();
					type.Text = sub.Type;
					access.Text = sub.Flags.Access;
					PDOMapping.Checked = sub.Flags.PdoMapping=="T";
					index.Text = "";
				}

				// Bit size and bit offset show for every kind; all other detail fields show only
				// for an Object.
				typeLabel.Visible = objectNode;
				type.Visible = objectNode;

				bitSizeLabel.Visible = true;
				accessLabel.Visible = objectNode;
				bitSize.Visible = true;
				bitsOff.Visible = true;
				bitsOffLabel.Visible = true;
				access.Visible = objectNode;

				priorityLabel.Visible = objectNode;
				priority.Visible = objectNode;
				dtMinLabel.Visible = objectNode;
				dtMaxLabel.Visible = objectNode;
				dtMin.Visible = objectNode;
				dtMax.Visible = objectNode;
				dlCategoryLabel.Visible = objectNode;
				dlCategory.Visible = objectNode;
				nonVolatileLabel.Visible = objectNode;
				nonVolatile.Visible = objectNode;
				specialParamLabel.Visible = objectNode;
				specialParam.Visible = objectNode;
				PDOLabel.Visible = objectNode;
				PDOMapping.Visible = objectNode;


				indexLabel.Visible = objectNode;
				index.Visible = objectNode;
				subIndexLabel.Visible = objectNode;
				subIndex.Visible = objectNode;
				designerLabel.Visible = objectNode;
				designer.Visible = objectNode;
				currentValueLabel.Visible = objectNode;
				currentValue.Visible = objectNode;
				initialValueLabel.Visible = objectNode;
				initialValue.Visible = objectNode;
				defaultValueLabel.Visible = objectNode;
				defaultValue.Visible = objectNode;
				minValueLabel.Visible = objectNode;
				minValue.Visible = objectNode;
				maxValueLabel.Visible = objectNode;
				maxValue.Visible = objectNode;
				minFwVersionLabel.Visible = objectNode;
				minFirmwareVersion.Visible = objectNode;
				maxFwVersionLabel.Visible = objectNode;
				maxFirmwareVersion.Visible = objectNode;
				helpFileLabel.Visible = objectNode;
				helpFile.Visible = objectNode;
				label3.Visible = objectNode;
				displayName.Visible = objectNode;
			}
		}

		/***********************/
		private void OnObjectValueChanged(Object o, string newValue)
		{
			// Keeps the value box in step with the live item; only the selected object is
			// subscribed.
			currentValue.Text = newValue;
		}

		/// <summary>
		/// Subscribed for objects, data types and sub-items. A new name becomes the node's text.
		/// </summary>
		private void OnDictionaryPropertyChanged(object sender, DictionaryProperty property, object obj)
		{
			// The reference check on sender makes sure only a rename of the shown item updates the
			// tree text.
			if (property == DictionaryProperty.Name && node != null && node.Tag == sender)
				node.Text = (string)obj;
		}


		/***********************/
		private void OnToolbarButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
			// Each button's Tag holds its command key; keys without a case here, such as Copy or
			// Print, do nothing.
			string buttonKey = (string)e.Button.Tag;

			switch ( buttonKey )
			{
			case "NewVariable":
				if (editMode)
				{
					// The paste source is cleared after the tree changes.
					AddObject();
					clipNode = null;
					tbbPaste.Enabled = false;
				}
				break;
			case "Delete":
				if (editMode)
				{
					// Nothing is deleted unless the user confirms.
					if (MessageBox.Show("Delete this variable node and all its child nodes?", "Delete variable node", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
					{
						DeleteNode();
						clipNode = null;
						tbbPaste.Enabled = false;
					}
				}
				break;
			}
		}


		/***********************/
		private void AddObject()
		{
			// Needs a selected node whose Tag is an Objects collection; any other selection adds
			// nothing.
			if (node!=null)
			{
				Object newObj = new Object();
				newObj.Name = "NewObject";
				// Only a node whose Tag is an Objects collection takes a new object.
				Objects objs = node.Tag as Objects;
				if (objs != null)
				{
					TreeNode newNode = new TreeNode("NewObject");
					// The new object joins the dictionary collection and the tree together, so the
					// two stay in step.
					objs.Add(newObj);
					newNode.Tag = newObj;
					node.Nodes.Add(newNode);
					// Selecting the new node triggers the select handlers, which validate the old
					// fields and then show the new object for editing.
					newNode.TreeView.SelectedNode = newNode;
				}
			}
		}

		/***********************/
		private void DeleteNode()
		{
			if (node!=null)
			{
				// Only an Object is also removed from the dictionary; other kinds leave the tree
				// without changing any collection.
				if (node.Tag is Object)
				{
					DeleteObject(node);
				}
				node.Nodes.Clear();
				node.Remove();
			}
		}

		/***********************/
		private void DeleteObject(TreeNode delNode)
		{
			// Expects the parent node's Tag to be an Objects collection; any other parent tag
			// fails the cast.
			Object obj = (Object)delNode.Tag;
			if (delNode.Parent != null)
			{
				Objects objs = (Objects)delNode.Parent.Tag;
				objs.Remove(obj);
			}
		}

		/***********************/
		private void OnOkClick(object sender, System.EventArgs e)
		{
			// Closes the modal dialog with OK, so the caller can read DesignName.
			this.DialogResult = DialogResult.OK;
		}


		/***********************/
		private void OnValidatingDesignName(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Spaces are rejected before emptiness. Cancelling keeps focus in the box until the
			// name is valid. Only an object's name is checked: with none selected the box is
			// empty, and leaving it (closing the dialog) must not complain.
			if (node == null || !(node.Tag is Object))
				return;
			// A name such as "My Var" fails on the space, and an empty name fails the length
			// check.
			if (((TextBox)sender).Text.IndexOf(' ', 0) >= 0)
			{
				ErrorMessage("Please enter a design name that does not contain any spaces", (Control)sender);
				e.Cancel = true;
			}
			else if (((TextBox)sender).Text.Length < 1)
			{
				ErrorMessage("Please enter a non-empty design name.", (Control)sender);
				e.Cancel = true;
			}
		}


		/***********************/
		private void OnValidatingDisplayName(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// As for the design name, only an object's displayed name is checked.
			if (node == null || !(node.Tag is Object))
				return;
			if (displayName.Text.Length < 1)
			{
				ErrorMessage("Please enter a non-empty string.", displayName);
				e.Cancel = true;
			}
		}


		/***********************/
		private void OnValidatingCANIndex(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Empty text is accepted, meaning no index.
			if (index.Text.Length != 0)
			{
				try 
				{
					// Parsed only as a check: hex text such as "1A00" passes; non-hex text or more
					// than eight significant hex digits throws and is rejected.
					UInt32 canIndex = Convert.ToUInt32(index.Text, 16);
				}

				catch
				{
					ErrorMessage("Please enter a hexidecimal index if the variable is a CAN drive variable, otherwise enter an empty string.", index);
					e.Cancel = true;
				}
			}
		}


		/***********************/
		private void OnValidatingCANSubIndex(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Empty text is accepted, as for the index.
			if (subIndex.Text.Length != 0)
			{
				try
				{
					// Accepts hex up to FFFF; "10000" overflows the 16-bit range and is rejected.
					UInt16 canSubIndex = Convert.ToUInt16(subIndex.Text, 16);
				}

				catch
				{
					ErrorMessage("Please enter a hexidecimal subindex if the variable is a CAN drive variable, otherwise enter an empty string.", subIndex);
					e.Cancel = true;
				}
			}
		}


		/***********************/
		private void ErrorMessage(string msg, Control focus)
		{
			// Modal box owned by this dialog; the calling Validating handler sets Cancel itself.
			MessageBox.Show(this, msg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
		}


		/***********************/
		private void OnValidatedDesignName(object sender, System.EventArgs e)
		{
			// Writes the name only into an Object, but recomputes the full design name for any
			// selected node.
			if (node != null)
			{
				if (node.Tag is Object)
				{
					((Object)node.Tag).Name = name.Text;
				}
				designName.Text = ((ObjectsTreeView)node.TreeView).GetNodeName(node);
			}
		}


		/***********************/
		private void OnValidatedIndex(object sender, System.EventArgs e)
		{
			// Runs only after OnValidatingCANIndex has accepted the text, so the parse below
			// cannot throw. Only an Object node takes an index. A non-empty index is normalized
			// to at least four upper-case hex digits: "1a" becomes 26, then "001A"; "1a00"
			// becomes "1A00"; "12345" stays five digits.
			if (node == null || !(node.Tag is Object))
				return;
			if (index.Text == "")
			{
				((Object)node.Tag).Index = "";
			}
			else
			{
				((Object)node.Tag).Index = Convert.ToUInt32(index.Text, 16).ToString();
				((Object)node.Tag).Index = String.Format("{0:X4}", Convert.ToUInt32(((Object)node.Tag).Index));
			}
		}


		/***********************/
		private void OnValidatedType(object sender, System.EventArgs e)
		{
			if (node == null || !(node.Tag is Object))
				return;
			((Object)node.Tag).Type = type.Text;
		}


		/***********************/
		private void OnValidatedAccess(object sender, System.EventArgs e)
		{
			if (node == null || !(node.Tag is Object))
				return;
			// Reads Flags, changes Access and assigns Flags back, so the change reaches the object
			// whether Flags is held by value or by reference.
			Object.fla flags = ((Object)node.Tag).Flags;
			flags.Access = access.Text;
			((Object)node.Tag).Flags = flags;
		}


		/***********************/
		private void OnValidatedNonVolatile(object sender, System.EventArgs e)
		{
		}


		/***********************/
		private void OnValidatedPDOMapping(object sender, System.EventArgs e)
		{
			if (node == null || !(node.Tag is Object))
				return;
			Object.fla flags = ((Object)node.Tag).Flags;
			// Starts from "F" so an unchecked box always writes "F", never leaving an older "T".
			flags.PdoMapping = "F";
			if (this.PDOMapping.Checked)
				flags.PdoMapping = "T";
			((Object)node.Tag).Flags = flags;
		}


		/***********************/
		private void OnValidatedValue(object sender, System.EventArgs e)
		{
		}



	} // EditDictionaryDlg
}
