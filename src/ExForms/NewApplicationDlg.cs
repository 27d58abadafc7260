/*
 * Builds a new ExApplication from template files on disk and passes it to SaveApplicationDlg. On
 * first activation it lists the drive series folders under ui.DrivesDirectory. Picking a series
 * loads its *.eopt option files. Picking an option loads that option's *.eapp application
 * templates and *.epag page templates. Picking an application template opens its drive files and
 * fills the included-page list by matching file name endings against the loaded page templates.
 * Each step runs from the previous list's SelectedIndexChanged event, and the nested handlers
 * share one Message2Form, which is hidden only when the msgLevel counter drops back to zero.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Resources;
using Melvanex.ExComms;
using Melvanex.ExComms.Net;
using Melvanex.ExComms.Serial;
using Melvanex.ExDrives;
using Melvanex.ExVariables;
using Melvanex.ExForms.Comms;
using Melvanex.ExPageControls;
using Melvanex.ExLists;

namespace Melvanex.ExForms {
	/// <summary>
	/// ui supplies the directories, user profile, file loaders and log switch used throughout. The
	/// chosen template's settings are kept in the private fields until OnOK copies them into
	/// application.
	/// </summary>
	public class NewApplicationDlg : Form {

        /// <summary>
        /// Default flags for the new application. OnSelectedAppTypeChanged overwrites them from the
        /// chosen template, and OnOK copies them into application.
        /// </summary>
        private bool					allowWrites			= true;
        private bool					treeView			= true;
        private Tritex					ui					= null;
        private Message2Form			msgForm				= null;
        private int						msgLevel			= 0;
		/// <summary>
		/// Last drive opened by OnSelectedAppTypeChanged. It may stay null, which
		/// IsValidApplication asks the user about.
		/// </summary>
		private Melvanex.ExDrives.Drive	drive				= null;
		private bool					download			= false;
		private bool					noDownload			= false;
		/// <summary>
		/// OptionType of the selected option. It filters which matched pages are added to pageList
		/// and is written to the Application.Options.Option variable on OK.
		/// </summary>
		private int						optionType			= 0;
		private bool					multiple			= true;
		/// <summary>
		/// When true, appTypeList starts with a "(New Application)" string at index 0. Selecting
		/// that entry opens Generic.edrv instead of a template.
		/// </summary>
		private bool					generic				= false;
		/// <summary>
		/// Variable collections of the chosen template. OnOK adds them to application and removes
		/// them again if the save is cancelled.
		/// </summary>
		private Vcollections			vCollection			= null;

        /// <summary>
        /// Created in OnActivated. OnOK fills it, so it holds the result once the dialog closes
        /// with OK.
        /// </summary>
        internal ExApplication			application			= null;

		private Button					btnCancel;
		private Button					btnOK;
		private TabControl				mainTabControl;
		private Label					label1;
		private Label					label2;
		private Label					label13;
		private TabPage					tabGeneral;
		private TabPage					tabPages;
		private ImageList				imageList;
		private HelpProvider			helpProvider;
		private TextBox					title;
		private TextBox					description;
		private TextBox					designer;
		private TextBox					pageTemplateDescription;
		private GroupBox				groupBox1;
		private TextBox					pageTitle;
		private Label					label10;
		private Label					label11;
		private TextBox					pageDescription;
		private Button					btnAddPage;
		private Label					label15;
		private Button					btnRemovePage;
		private Label					label16;
		private ListBox					pageList;
		private Button					btnFindPage;
		private CheckBox				hidePage;
		private ListBox					pageTemplateList;
		private Button					btnPageUp;
		private Button					btnPageDown;
		private Label					driveTypeListLabel;
		private ListBox					driveTypeList;
		private NumericUpDown			maxDrives;
		private Label					maxDrivesLabel;
		private ListBox					appTypeList;
		private Label					appTypeListLabel;
		private Button					btnOptionPages;
		private ListBox					optionPackList;
		private Label					optionPackagesLabel;
		private Label					optionDescription;
		private Label					driveDescription;
		private IContainer				components;

		/// <summary>
		/// Only stores ui and builds the controls. All directory and file loading waits for the
		/// first Activated event.
		/// </summary>
		public NewApplicationDlg ( Tritex ui ) {
			this.ui = ui;
			InitializeComponent();
		}

		protected override void Dispose( bool disposing ) {

			if ( disposing ) {

                // Removal runs from the last index down, so each index stays valid as the list
                // shrinks.
                for (int i = pageTemplateList.Items.Count; i > 0; i--) {
                    pageTemplateList.Items.Remove(pageTemplateList.Items[i - 1]);
                }

                for (int i = appTypeList.Items.Count; i > 0; i--) {
                    appTypeList.Items.Remove(appTypeList.Items[i - 1]);
                }

				pageTemplateList.Items.Clear();
                appTypeList.Items.Clear();

                if ( components != null ) {
                    components.Dispose();
                }
            }

            base.Dispose( disposing );
        }

        /// <summary>
        /// Lays out the General and Page Selection tabs and wires the handlers. Among them are the
        /// SelectedIndexChanged handlers that chain driveTypeList, optionPackList, appTypeList and
        /// pageTemplateList together.
        /// </summary>
        private void InitializeComponent() {

			components = new System.ComponentModel.Container();
			ComponentResourceManager resources = new ComponentResourceManager ( typeof(NewApplicationDlg) );

			btnCancel = new Button();
			btnOK = new Button();
			mainTabControl = new TabControl();
			tabGeneral = new TabPage();
			driveDescription = new Label();
			optionDescription = new Label();
			optionPackList = new ListBox();
			optionPackagesLabel = new Label();
			appTypeList = new ListBox();
			appTypeListLabel = new Label();
			driveTypeList = new ListBox();
			driveTypeListLabel = new Label();
			title = new TextBox();
			description = new TextBox();
			designer = new TextBox();
			label1 = new Label();
			label2 = new Label();
			label13 = new Label();
			tabPages = new TabPage();
			btnOptionPages = new Button();
			btnPageUp = new Button();
			imageList = new ImageList(components);
			btnPageDown = new Button();
			pageTemplateDescription = new TextBox();
			groupBox1 = new GroupBox();
			hidePage = new CheckBox();
			pageTitle = new TextBox();
			label10 = new Label();
			label11 = new Label();
			pageDescription = new TextBox();
			btnAddPage = new Button();
			pageTemplateList = new ListBox();
			label15 = new Label();
			btnRemovePage = new Button();
			label16 = new Label();
			pageList = new ListBox();
			btnFindPage = new Button();
			maxDrivesLabel = new Label();
			maxDrives = new NumericUpDown();
			helpProvider = new HelpProvider();
			mainTabControl.SuspendLayout();
			tabGeneral.SuspendLayout();
			tabPages.SuspendLayout();
			groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(maxDrives)).BeginInit();
			SuspendLayout();

			btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnCancel.DialogResult = DialogResult.Cancel;
			helpProvider.SetHelpString ( btnCancel, "Closes the dialog without creating a new Application." );
			btnCancel.Location = new System.Drawing.Point(569, 478);
			btnCancel.Name = "btnCancel";
			helpProvider.SetShowHelp ( btnCancel, true );
			btnCancel.Size = new System.Drawing.Size(75, 23);
			btnCancel.TabIndex = 0;
			btnCancel.Text = "&Cancel";

			btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnOK.Click += new System.EventHandler(OnOK);
			btnOK.DialogResult = DialogResult.OK;
			helpProvider.SetHelpString ( btnOK, resources.GetString("btnOK.HelpString") );
			btnOK.Location = new System.Drawing.Point(489, 478);
			btnOK.Name = "btnOK";
			helpProvider.SetShowHelp ( btnOK, true );
			btnOK.Size = new System.Drawing.Size(75, 23);
			btnOK.TabIndex = 0;
			btnOK.Text = "&OK";

			mainTabControl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			mainTabControl.Controls.Add(tabGeneral);
			mainTabControl.Controls.Add(tabPages);
			mainTabControl.ImageList = imageList;
			mainTabControl.Location = new System.Drawing.Point(0, 8);
			mainTabControl.Name = "mainTabControl";
			mainTabControl.SelectedIndex = 0;
			mainTabControl.Size = new System.Drawing.Size(649, 459);
			mainTabControl.TabIndex = 2;

			tabGeneral.Controls.Add(driveDescription);
			tabGeneral.Controls.Add(optionDescription);
			tabGeneral.Controls.Add(this.optionPackList);
			tabGeneral.Controls.Add(this.optionPackagesLabel);
			tabGeneral.Controls.Add(this.appTypeList);
			tabGeneral.Controls.Add(this.appTypeListLabel);
			tabGeneral.Controls.Add(this.driveTypeList);
			tabGeneral.Controls.Add(this.driveTypeListLabel);
			tabGeneral.Controls.Add(this.title);
			tabGeneral.Controls.Add(this.description);
			tabGeneral.Controls.Add(this.designer);
			tabGeneral.Controls.Add(this.label1);
			tabGeneral.Controls.Add(this.label2);
			tabGeneral.Controls.Add(this.label13);
			tabGeneral.ImageIndex = 0;
			tabGeneral.Location = new System.Drawing.Point(4, 23);
			tabGeneral.Name = "tabGeneral";
			tabGeneral.Size = new System.Drawing.Size(641, 432);
			tabGeneral.TabIndex = 0;
			tabGeneral.Text = "General";
			tabGeneral.ToolTipText = "General application information (Title, Description, etc.)";

			driveDescription.AutoSize = true;
			driveDescription.Location = new System.Drawing.Point(5, 146);
			driveDescription.Name = "driveDescription";
			driveDescription.Size = new System.Drawing.Size(0, 13);
			driveDescription.TabIndex = 46;

			optionDescription.AutoSize = true;
			optionDescription.Location = new System.Drawing.Point(213, 146);
			optionDescription.Name = "optionDescription";
			optionDescription.Size = new System.Drawing.Size(0, 13);
			optionDescription.TabIndex = 45;

			optionPackList.Location = new System.Drawing.Point(216, 29);
			optionPackList.Name = "optionPackList";
			optionPackList.Size = new System.Drawing.Size(200, 108);
			optionPackList.TabIndex = 44;
			optionPackList.SelectedIndexChanged += new EventHandler(OnOptionTypeChanged);

			optionPackagesLabel.ForeColor = SystemColors.ControlText;
			optionPackagesLabel.Location = new System.Drawing.Point(213, 8);
			optionPackagesLabel.Name = "optionPackagesLabel";
			optionPackagesLabel.Size = new System.Drawing.Size(120, 16);
			optionPackagesLabel.TabIndex = 43;
			optionPackagesLabel.Text = "&Option Board";
			optionPackagesLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;

			appTypeList.Location = new System.Drawing.Point(427, 29);
			appTypeList.Name = "appTypeList";
			appTypeList.Size = new System.Drawing.Size(200, 108);
			appTypeList.TabIndex = 42;
			appTypeList.SelectedIndexChanged += new System.EventHandler(OnSelectedAppTypeChanged);

			appTypeListLabel.ForeColor = SystemColors.ControlText;
			appTypeListLabel.Location = new System.Drawing.Point(425, 8);
			appTypeListLabel.Name = "appTypeListLabel";
			appTypeListLabel.Size = new System.Drawing.Size(120, 16);
			appTypeListLabel.TabIndex = 41;
			appTypeListLabel.Text = "&Application Templates";
			appTypeListLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;

			driveTypeList.Location = new System.Drawing.Point(5, 29);
			driveTypeList.Name = "driveTypeList";
			driveTypeList.Size = new System.Drawing.Size(200, 108);
			driveTypeList.TabIndex = 38;
			driveTypeList.SelectedIndexChanged += new EventHandler(OnSelectedDriveTypeChanged);

			driveTypeListLabel.ForeColor = SystemColors.ControlText;
			driveTypeListLabel.Location = new System.Drawing.Point(5, 8);
			driveTypeListLabel.Name = "driveTypeListLabel";
			driveTypeListLabel.Size = new System.Drawing.Size(96, 16);
			driveTypeListLabel.TabIndex = 37;
			driveTypeListLabel.Text = "Drive Series";
			driveTypeListLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;

			title.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			title.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			title.ForeColor = System.Drawing.Color.Maroon;
			helpProvider.SetHelpString ( title, "The displayable name text for the application." );
			title.Location = new System.Drawing.Point(5, 179);
			title.Name = "title";
			helpProvider.SetShowHelp ( title, true );
			title.Size = new System.Drawing.Size(623, 22);
			title.TabIndex = 10;

			description.AcceptsReturn = true;
			description.AcceptsTab = true;
			description.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			description.ForeColor = System.Drawing.Color.Blue;
			helpProvider.SetHelpString ( description, "The description field is for documentation purposes only and may be left blank." );
			description.Location = new System.Drawing.Point(5, 275);
			description.MaxLength = 2048;
			description.Multiline = true;
			description.Name = "description";
			description.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			helpProvider.SetShowHelp ( description, true );
			description.Size = new System.Drawing.Size(625, 101);
			description.TabIndex = 9;

			designer.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			designer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			designer.ForeColor = System.Drawing.Color.Maroon;
			helpProvider.SetHelpString ( designer, "The application's designer. This field is for documentation purposes only and may be left blank." );
			designer.Location = new System.Drawing.Point(5, 227);
			designer.Name = "designer";
			helpProvider.SetShowHelp ( designer, true );
			designer.Size = new System.Drawing.Size(623, 22);
			designer.TabIndex = 8;

			label1.Location = new System.Drawing.Point(5, 163);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(163, 16);
			label1.TabIndex = 5;
			label1.Text = "Application &Title";
			label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;

			label2.Location = new System.Drawing.Point(5, 203);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(163, 24);
			label2.TabIndex = 6;
			label2.Text = "Application &Author";
			label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;

			label13.Location = new System.Drawing.Point(5, 251);
			label13.Name = "label13";
			label13.Size = new System.Drawing.Size(163, 24);
			label13.TabIndex = 6;
			label13.Text = "Application &Description";
			label13.TextAlign = System.Drawing.ContentAlignment.BottomLeft;

			tabPages.Controls.Add(btnOptionPages);
			tabPages.Controls.Add(btnPageUp);
			tabPages.Controls.Add(btnPageDown);
			tabPages.Controls.Add(pageTemplateDescription);
			tabPages.Controls.Add(groupBox1);
			tabPages.Controls.Add(btnAddPage);
			tabPages.Controls.Add(pageTemplateList);
			tabPages.Controls.Add(label15);
			tabPages.Controls.Add(btnRemovePage);
			tabPages.Controls.Add(label16);
			tabPages.Controls.Add(pageList);
			tabPages.Controls.Add(btnFindPage);
			tabPages.ImageIndex = 1;
			tabPages.Location = new System.Drawing.Point(4, 23);
			tabPages.Name = "tabPages";
			tabPages.Size = new System.Drawing.Size(641, 432);
			tabPages.TabIndex = 2;
			tabPages.Text = "Page Selection";
			tabPages.ToolTipText = "Page selection and set-up";

			btnOptionPages.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			btnOptionPages.Enabled = false;
			helpProvider.SetHelpString ( btnOptionPages, "Toggles the available pages between the standard pages and the option board pages" );
			btnOptionPages.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			btnOptionPages.Location = new System.Drawing.Point(545, 137);
			btnOptionPages.Name = "btnOptionPages";
			helpProvider.SetShowHelp ( btnOptionPages, true );
			btnOptionPages.Size = new System.Drawing.Size(90, 23);
			btnOptionPages.TabIndex = 44;
			btnOptionPages.Text = "&Option Pages...";
			btnOptionPages.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			btnOptionPages.Visible = false;

			btnPageUp.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			btnPageUp.Click += new System.EventHandler(OnApplicationDrivePageUp);
			btnPageUp.Enabled = false;
			helpProvider.SetHelpString ( btnPageUp, "Moves the selected Page up in the Application's Page Tab Order. When the Page is show in the Application's general Tab Control, the Pages are show in left to right order." );
			btnPageUp.ImageIndex = 3;
			btnPageUp.ImageList = imageList;
			btnPageUp.Location = new System.Drawing.Point(545, 25);
			btnPageUp.Name = "btnPageUp";
			helpProvider.SetShowHelp ( btnPageUp, true );
			btnPageUp.Size = new System.Drawing.Size(24, 32);
			btnPageUp.TabIndex = 42;

			imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			imageList.TransparentColor = System.Drawing.Color.Transparent;
			imageList.Images.SetKeyName(0, "");
			imageList.Images.SetKeyName(1, "");
			imageList.Images.SetKeyName(2, "");
			imageList.Images.SetKeyName(3, "");
			imageList.Images.SetKeyName(4, "");
			imageList.Images.SetKeyName(5, "");
			imageList.Images.SetKeyName(6, "");
			imageList.Images.SetKeyName(7, "");
			imageList.Images.SetKeyName(8, "");
			imageList.Images.SetKeyName(9, "");
			imageList.Images.SetKeyName(10, "");

			btnPageDown.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			btnPageDown.Click += new System.EventHandler(OnApplicationDrivePageDown);
			btnPageDown.Enabled = false;
			helpProvider.SetHelpString ( btnPageDown, "Moves the selected Page down in the Application's Page Tab Order. When the Page is show in the Application's general Tab Control, the Pages are show in left to right order." );
			btnPageDown.ImageIndex = 4;
			btnPageDown.ImageList = imageList;
			btnPageDown.Location = new System.Drawing.Point(577, 25);
			btnPageDown.Name = "btnPageDown";
			helpProvider.SetShowHelp ( btnPageDown, true );
			btnPageDown.Size = new System.Drawing.Size(24, 32);
			btnPageDown.TabIndex = 43;

			pageTemplateDescription.AcceptsReturn = true;
			pageTemplateDescription.AcceptsTab = true;
			pageTemplateDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			helpProvider.SetHelpString ( pageTemplateDescription, "The description for the currently selected Page Template file." );
			pageTemplateDescription.Location = new System.Drawing.Point(8, 232);
			pageTemplateDescription.Multiline = true;
			pageTemplateDescription.Name = "pageTemplateDescription";
			pageTemplateDescription.ReadOnly = true;
			pageTemplateDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			helpProvider.SetShowHelp ( pageTemplateDescription, true );
			pageTemplateDescription.Size = new System.Drawing.Size(627, 48);
			pageTemplateDescription.TabIndex = 41;

			groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			groupBox1.Controls.Add(this.hidePage);
			groupBox1.Controls.Add(this.pageTitle);
			groupBox1.Controls.Add(this.label10);
			groupBox1.Controls.Add(this.label11);
			groupBox1.Controls.Add(this.pageDescription);
			helpProvider.SetHelpString ( groupBox1, "Displays some of the properties for the currently selected Application Page. Detailed properties that are not shown may be viewed (and edited) if desired by clicking the 'Properties' button." );
			groupBox1.Location = new System.Drawing.Point(8, 288);
			groupBox1.Name = "groupBox1";
			helpProvider.SetShowHelp ( groupBox1, true );
			groupBox1.Size = new System.Drawing.Size(627, 128);
			groupBox1.TabIndex = 40;
			groupBox1.TabStop = false;

			hidePage.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			hidePage.CheckAlign = System.Drawing.ContentAlignment.TopRight;
			hidePage.Enabled = false;
			helpProvider.SetHelpString ( hidePage, "If checked, the currently selected Application Page will not be immediately visible when the Application is loaded but will be available through the 'View...Page...' menu" );
			hidePage.Location = new System.Drawing.Point(451, 16);
			hidePage.Name = "hidePage";
			helpProvider.SetShowHelp ( hidePage, true );
			hidePage.Size = new System.Drawing.Size(160, 25);
			hidePage.TabIndex = 29;
			hidePage.Text = "&Hide Page on Start-up";
			hidePage.TextAlign = System.Drawing.ContentAlignment.TopRight;
			hidePage.CheckedChanged += new System.EventHandler(OnPageHideCheckChanged);
			
			pageTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			pageTitle.Enabled = false;
			pageTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			pageTitle.ForeColor = System.Drawing.Color.Maroon;
			helpProvider.SetHelpString ( pageTitle, "Displayable title string for the currently selected application Page." );
			pageTitle.Location = new System.Drawing.Point(16, 32);
			pageTitle.Name = "pageTitle";
			helpProvider.SetShowHelp ( pageTitle, true );
			pageTitle.Size = new System.Drawing.Size(427, 22);
			pageTitle.TabIndex = 1;
			pageTitle.TextChanged += new System.EventHandler(OnPageTitleTextChanged);

			label10.Location = new System.Drawing.Point(16, 8);
			label10.Name = "label10";
			label10.Size = new System.Drawing.Size(72, 23);
			label10.TabIndex = 0;
			label10.Text = "&Title";
			label10.TextAlign = System.Drawing.ContentAlignment.BottomLeft;

			label11.Location = new System.Drawing.Point(16, 56);
			label11.Name = "label11";
			label11.Size = new System.Drawing.Size(72, 16);
			label11.TabIndex = 0;
			label11.Text = "&Description";
			label11.TextAlign = System.Drawing.ContentAlignment.BottomLeft;

			pageDescription.AcceptsReturn = true;
			pageDescription.AcceptsTab = true;
			pageDescription.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			pageDescription.Enabled = false;
			pageDescription.ForeColor = System.Drawing.Color.Maroon;
			helpProvider.SetHelpString ( pageDescription, "Description for currently selected Application Page." );
			pageDescription.Location = new System.Drawing.Point(16, 72);
			pageDescription.MaxLength = 2048;
			pageDescription.Multiline = true;
			pageDescription.Name = "pageDescription";
			pageDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			helpProvider.SetShowHelp ( pageDescription, true );
			pageDescription.Size = new System.Drawing.Size(595, 48);
			pageDescription.TabIndex = 28;
			pageDescription.TextChanged += new System.EventHandler(OnPageDescriptionTextChanged);

			btnAddPage.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			btnAddPage.Click += new System.EventHandler(OnAddPage);
			helpProvider.SetHelpString ( btnAddPage, "Creates a new application page file from the selected template and adds it to the application." );
			btnAddPage.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			btnAddPage.ImageIndex = 8;
			btnAddPage.ImageList = imageList;
			btnAddPage.Location = new System.Drawing.Point(545, 65);
			btnAddPage.Name = "btnAddPage";
			helpProvider.SetShowHelp ( btnAddPage, true );
			btnAddPage.Size = new System.Drawing.Size(90, 23);
			btnAddPage.TabIndex = 39;
			btnAddPage.Text = "&Add";
			btnAddPage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			pageTemplateList.DisplayMember = "Title";
			pageTemplateList.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			pageTemplateList.ForeColor = SystemColors.ControlText;
			helpProvider.SetHelpString ( pageTemplateList, "The list of standard Page Template files for the selected drive type." );
			pageTemplateList.HorizontalScrollbar = true;
			pageTemplateList.ItemHeight = 16;
			pageTemplateList.Location = new System.Drawing.Point(8, 24);
			pageTemplateList.Name = "pageTemplateList";
			helpProvider.SetShowHelp ( pageTemplateList, true );
			pageTemplateList.Size = new System.Drawing.Size(255, 196);
			pageTemplateList.TabIndex = 34;
			pageTemplateList.SelectedIndexChanged += new System.EventHandler(OnSelectedPageTemplateChanged);

			label15.ForeColor = SystemColors.ControlText;
			label15.Location = new System.Drawing.Point(8, 0);
			label15.Name = "label15";
			label15.Size = new System.Drawing.Size(152, 24);
			label15.TabIndex = 31;
			label15.Text = "&Available Pages";
			label15.TextAlign = System.Drawing.ContentAlignment.BottomLeft;

			btnRemovePage.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			btnRemovePage.Click += new System.EventHandler(OnRemovePage);
			helpProvider.SetHelpString ( btnRemovePage, "Removes the selected application page from the application." );
			btnRemovePage.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			btnRemovePage.ImageIndex = 5;
			btnRemovePage.ImageList = imageList;
			btnRemovePage.Location = new System.Drawing.Point(545, 89);
			btnRemovePage.Name = "btnRemovePage";
			helpProvider.SetShowHelp ( btnRemovePage, true );
			btnRemovePage.Size = new System.Drawing.Size(90, 23);
			btnRemovePage.TabIndex = 38;
			btnRemovePage.Text = "&Remove";
			btnRemovePage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			label16.ForeColor = SystemColors.ControlText;
			label16.Location = new System.Drawing.Point(281, 0);
			label16.Name = "label16";
			label16.Size = new System.Drawing.Size(192, 24);
			label16.TabIndex = 32;
			label16.Text = "Included &Pages";
			label16.TextAlign = System.Drawing.ContentAlignment.BottomLeft;

			pageList.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			pageList.DisplayMember = "Title";
			pageList.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			pageList.ForeColor = System.Drawing.Color.Blue;
			helpProvider.SetHelpString ( pageList, "The list of Page files to create for the new application. Properties of the currentlhy selected Page are shown below." );
			pageList.HorizontalScrollbar = true;
			pageList.ItemHeight = 16;
			pageList.Location = new System.Drawing.Point(284, 24);
			pageList.Name = "pageList";
			helpProvider.SetShowHelp ( pageList, true );
			pageList.Size = new System.Drawing.Size(255, 196);
			pageList.TabIndex = 35;
			pageList.SelectedIndexChanged += new System.EventHandler(OnSelectedApplicationPageChanged);

			btnFindPage.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			btnFindPage.Click += new System.EventHandler(OnFindPage);
			helpProvider.SetHelpString ( btnFindPage, "Displays the 'Open Page File' dialog, allowing the user to select a page file which is then used as a template to create a new page file to add to the application." );
			btnFindPage.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			btnFindPage.ImageIndex = 7;
			btnFindPage.ImageList = imageList;
			btnFindPage.Location = new System.Drawing.Point(545, 113);
			btnFindPage.Name = "btnFindPage";
			helpProvider.SetShowHelp ( btnFindPage, true );
			btnFindPage.Size = new System.Drawing.Size(90, 23);
			btnFindPage.TabIndex = 37;
			btnFindPage.Text = "&Find Page...";
			btnFindPage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			maxDrivesLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			maxDrivesLabel.Location = new System.Drawing.Point(34, 478);
			maxDrivesLabel.Name = "maxDrivesLabel";
			maxDrivesLabel.Size = new System.Drawing.Size(100, 16);
			maxDrivesLabel.TabIndex = 40;
			maxDrivesLabel.Text = "Max Drives";
			maxDrivesLabel.Visible = false;

			maxDrives.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			maxDrives.Location = new System.Drawing.Point(140, 478);
			maxDrives.Maximum = new decimal(new int[] {10, 0, 0, 0});
			maxDrives.Minimum = new decimal(new int[] {1, 0, 0, 0});
			maxDrives.Name = "maxDrives";
			maxDrives.Size = new System.Drawing.Size(56, 20);
			maxDrives.TabIndex = 39;
			maxDrives.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			maxDrives.Value = new decimal(new int[] {1, 0, 0, 0});
			maxDrives.Visible = false;

			AutoScaleBaseSize = new Size(5, 13);
			ClientSize = new System.Drawing.Size(651, 507);

			Controls.Add ( mainTabControl );
			Controls.Add(btnCancel);
			Controls.Add(btnOK);
			Controls.Add(maxDrives);
			Controls.Add(maxDrivesLabel);

			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			HelpButton = true;
			Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "NewApplicationDlg";
			Text = "New Application";
			Activated += new EventHandler(OnActivated);
			mainTabControl.ResumeLayout(false);
			tabGeneral.ResumeLayout(false);
			tabGeneral.PerformLayout();
			tabPages.ResumeLayout(false);
			tabPages.PerformLayout();
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(maxDrives)).EndInit();
			ResumeLayout(false);
		}

		private void OnActivated ( object sender, EventArgs e ) {

			// Unsubscribing first makes the loading below run once, not every time the dialog
			// regains focus.
			Activated -= new EventHandler(OnActivated);

			application = new ExApplication();
			// The application is created here rather than in the constructor, because OnLoad needs
			// ui.
			application.OnLoad(ui);

			title.Text = "(display title for application)";
			designer.Text = ui.userProfile.UserName;
			description.Text = "(description of application)";

			// Valve products hide the series, option and template lists. The multiple flag is set
			// to match.
			if ( ui.IsValveProduct == false ) {

				multiple = true;

				driveTypeListLabel.Visible = true;
				driveTypeList.Visible = true;
				optionPackagesLabel.Visible = true;
				optionPackList.Visible = true;
				appTypeListLabel.Visible = true;
				appTypeList.Visible = true;

			}
			else { // trying to do a valve version

				multiple = false;

				driveTypeListLabel.Visible = false;
				driveTypeList.Visible = false;
				optionPackagesLabel.Visible = false;
				optionPackList.Visible = false;
				appTypeListLabel.Visible = false;
				appTypeList.Visible = false;

			}
			
			// Repaints now so the visibility changes show before the directory loading blocks the
			// UI thread.
			this.Refresh ();

			// The only place msgForm is created. The later handlers reuse it and assume it exists.
			msgForm = new Message2Form ( "Loading Drive Directories", Color.Blue );
			msgLevel++;
			msgForm.Show ();
			msgForm.Refresh ();

			// If the drives directory is missing or unreadable, the exception is discarded and
			// driveTypeList stays empty, so nothing further loads.
			try {

				DirectoryInfo drivePackFolder = new DirectoryInfo(ui.DrivesDirectory);
				
				driveTypeList.DisplayMember = "Name";
				driveTypeList.Items.AddRange ( drivePackFolder.GetDirectories() );
			}
			catch {
			}

			if ( (ui.application != null) && (ui.application.Drives.Count > 0) ) {
				// The list holds DirectoryInfo items. Their folder name is compared with the drive
				// type of the first drive in the currently open application, so the dialog starts
				// on the same series.
				foreach ( DirectoryInfo dirInfo in driveTypeList.Items ) {
					if ( dirInfo.Name == ui.application.Drives[0].DriveType ) {
						driveTypeList.SelectedItem = dirInfo;
						break;
					}
				}
			}

			// Falls back to the first series. Setting the index raises OnSelectedDriveTypeChanged,
			// which cascades through option and template loading while msgLevel is already 1.
			if ( driveTypeList.Items.Count > 0 && driveTypeList.SelectedIndex < 0 ) {
				driveTypeList.SelectedIndex = 0;
			}

			// Unlike the nested handlers, this hides the form unconditionally, since this is the
			// outermost level.
			msgLevel --;
			msgForm.Hide ();

		}

		private void OnSelectedDriveTypeChanged ( object sender, EventArgs e ) {

			// Empties the option list before reloading. If clearing the selection raises
			// OnOptionTypeChanged, that handler returns at once for index -1.
			for ( int i = optionPackList.Items.Count; i > 0; i-- ) {
				optionPackList.Items.Remove ( optionPackList.Items[i-1] );
			}

			optionPackList.Items.Clear ();
			optionPackList.SelectedIndex = -1;

			if ( driveTypeList.SelectedIndex >= 0 ) {
				msgLevel++;
				msgForm.Show ();

				try {
					// Get subdirectory for selected drive type

					string driveTypeDir = ((DirectoryInfo)driveTypeList.SelectedItem).FullName;

					msgForm.Message = "Loading options list...";
					msgForm.Refresh ();

					// Options live in an "Option Files" subfolder of the series folder. If it is
					// missing, GetFiles throws, the error is logged and the option list stays
					// empty.
					DirectoryInfo optionFolder = new DirectoryInfo(Path.Combine ( driveTypeDir, "Option Files")); 

					FileInfo[] fileInfos = optionFolder.GetFiles ( "*.eopt" );

					for ( int i = 0; i < fileInfos.Length; i++ ) {
						FileInfo fileInfo = fileInfos[i];
						msgForm.Message2 = fileInfo.Name;
						msgForm.Refresh ();
						// Files that ui.OpenOption returns null for are skipped.
						Option option = ui.OpenOption ( fileInfo.FullName );
						if ( option != null ) {
							optionPackList.Items.Add ( option );
						}
					}

					if ( optionPackList.Items.Count > 0 ) { // select first
						// Selecting the first option raises OnOptionTypeChanged, which loads the
						// application and page templates.
						optionPackList.SelectedIndex = 0;
					}
				}
				catch ( Exception ex ) {
					Trace.WriteLineIf ( ui.logSwitch.TraceError, "Error loading application info: " + ex.Message, "ERROR" );
				}

				// The pre-decrement hides the form only when this handler is the outermost one
				// still running. For example, under OnActivated the level goes 1 to 2 and back to
				// 1, so the form stays shown.
				if ( --msgLevel == 0 ) {
					msgForm.Hide ();
				}
			}
		}

		private void OnOptionTypeChanged ( object sender, EventArgs e ) {

			// Returning early keeps the current template lists when the option selection is
			// cleared.
			if ( optionPackList.SelectedIndex < 0 ) return;

			for ( int i = pageTemplateList.Items.Count; i > 0; i-- ) {
				pageTemplateList.Items.Remove ( pageTemplateList.Items[i-1] );
			}

			for ( int i = appTypeList.Items.Count; i > 0; i-- ) {
				appTypeList.Items.Remove ( appTypeList.Items[i-1] );
			}

			pageTemplateList.Items.Clear();
			pageTemplateList.SelectedIndex = -1;

			appTypeList.Items.Clear();
			appTypeList.SelectedIndex = -1;

			msgLevel++;
			msgForm.Show ();

			try {
				// Get folders for drive selection

				string driveTypeDir = ((DirectoryInfo)driveTypeList.SelectedItem).FullName;

				Option option = (Option)optionPackList.Items[optionPackList.SelectedIndex];

				// Stored before the pages are matched, because OnSelectedAppTypeChanged compares
				// each page's OptionType with it.
				optionType = option.OptionType;

				optionDescription.Text = option.Description;
				driveDescription.Text = option.DriveDescription;

				// Both folder names are taken relative to the selected series folder.
				string appFolderName = option.AppFolder;
				string pageFolderName = option.PageFolder;

				string appTypeFolderName = Path.Combine ( driveTypeDir, appFolderName );
				string pageTypeFolderName = Path.Combine ( driveTypeDir, pageFolderName );

				// Load list box with files from selected folder

				msgForm.Message = "Setting Application Types...";
				msgForm.Refresh ();

				// add generic drive and page selection, if necessary

				DirectoryInfo appFolder = new DirectoryInfo ( appTypeFolderName );

				if ( generic ) appTypeList.Items.Add ( "(New Application)" );

				FileInfo[] fileInfos = appFolder.GetFiles ( "*.eapp" );

				for ( int i = 0; i < fileInfos.Length; i++ ) {
					FileInfo fileInfo = fileInfos[i];
					msgForm.Message2 = fileInfo.Name;
					msgForm.Refresh ();
					// This local shadows the application field, so the dialog's own application is
					// untouched here.
					ExApplication application = ui.OpenApplication ( fileInfo.FullName, false );
					if ( application != null ) {
						appTypeList.Items.Add ( application );
					}
				}

				appTypeList.DisplayMember = "Title";
				// This raises OnSelectedAppTypeChanged, but the template list is still empty at
				// this point, so no pages can be matched. The explicit call after the templates
				// are loaded repeats the work with the full list. A folder with no application
				// files leaves the list empty and nothing selected.
				if ( appTypeList.Items.Count > 0 ) appTypeList.SelectedIndex = 0;


				msgForm.Message = "Loading template Page list...";
				msgForm.Refresh ();

				DirectoryInfo pageFolder = new DirectoryInfo ( pageTypeFolderName );
				// Page templates come from the option's PageFolder, not from the application
				// template. This is why matching must wait until this list is filled.
				fileInfos = pageFolder.GetFiles ( "*.epag" );

				for ( int i = 0; i < fileInfos.Length; i++ ) {
					FileInfo fileInfo = fileInfos[i];

					msgForm.Message2 = fileInfo.Name;
					msgForm.Refresh ();
	
					PagePage pagePage = ui.OpenPage ( fileInfo.FullName );
					if ( pagePage != null ) {
						pageTemplateList.Items.Add ( pagePage );
					}
				}

				if ( pageTemplateList.Items.Count > 0 ) {
					// Selecting the first template raises OnSelectedPageTemplateChanged, which
					// sets the Add button state and the description text.
					pageTemplateList.SelectedIndex = 0;
				}

				// Rebuilds pageList now that pageTemplateList holds every template; see the
				// comment at the appTypeList selection.
				OnSelectedAppTypeChanged ( sender, e );
			}
			catch ( Exception ex ) {
				Trace.WriteLineIf ( ui.logSwitch.TraceError, "Error loading application templates: " + ex.Message, "ERROR" );
			}

			if ( --msgLevel == 0 ) {
				msgForm.Hide ();
			}
		}

		private void OnSelectedAppTypeChanged ( object sender, EventArgs e ) {

			for ( int i = pageList.Items.Count; i > 0; i-- ) {
  				pageList.Items.Remove ( pageList.Items[i-1] );
			}

			pageList.Items.Clear();
			pageList.SelectedIndex = -1;

			// With no template selected, pageList is left empty.
			if ( appTypeList.SelectedIndex < 0 ) return;

			// Index 0 is the placeholder string only when generic is set. Otherwise every entry is
			// an ExApplication.
			if ( appTypeList.SelectedIndex > 0 || !generic ) {

				ExApplication application = (ExApplication)appTypeList.Items[appTypeList.SelectedIndex];

				if ( application != null ) {

					string driveTypeDir = ((DirectoryInfo)driveTypeList.SelectedItem).FullName;

					// Initialize application properties to new values

					foreach ( string driveFile in application.DriveFiles ) {

						string path;

						// Relative drive file names resolve against the series folder.
						if ( Path.IsPathRooted ( driveFile ) ) {
							path = driveFile;
						}
						else {
							path = Path.Combine ( driveTypeDir, driveFile );
						}

						// Each drive file overwrites drive, so only the result for the last listed
						// file is kept.
						drive = ui.OpenDrive ( path );

					}

					treeView = application.TreeView;
					download = application.Download;
					allowWrites = application.AllowWrites;
					noDownload = application.NoDownload;
					title.Text = application.Title.ToString();


					pageList.BeginUpdate ();

					foreach ( string filename in application.PageFiles ) {

						foreach ( PagePage page in pageTemplateList.Items ) {

							if ( page != null ) {
                                // The first 10 characters of the stored page file name are
                                // dropped, and the rest must equal the tail of a template's
                                // FileName. For example, a 25-character name gives a 15-character
                                // tail, which is compared with the last 15 characters of each
                                // template's FileName.
                                string substr = filename.Substring(10, filename.Length-10);
								string subpage;
                                try {
                                    subpage = page.FileName.Substring(page.FileName.Length - substr.Length, substr.Length);

                                }
                                catch {
                                    continue;
                                }
								if ( subpage.Equals(substr) ) {

									// A page with OptionType -1 is added only when optionType is
									// 0. A page with any other nonzero OptionType is added only
									// when it equals optionType, and a page with 0 is always
									// added. For example, page -1 with optionType 2 is skipped,
									// while page 2 with optionType 2 is added.
									if ( page.OptionType == -1 && optionType == 0 ) {
										pageList.Items.Add ( page );
										break;
									}
									else if ( page.OptionType != 0 && page.OptionType != optionType ) break;
									else {
										// The template instance itself goes into pageList, so
										// later title and description edits change the object
										// shown in pageTemplateList too.
										pageList.Items.Add ( page );
										break;
									}
								}
							}

						}
					}

					vCollection = application.Vcollections;

					pageList.EndUpdate ();

					description.Text = application.Description;
				}

			}
			else {	// we are supposed to be generic application

				// Generic mode takes "Drive Files\Generic.edrv" from the series folder and adds no
				// pages.
				string driveTypeDir = ((DirectoryInfo)driveTypeList.SelectedItem).FullName;

				string driveTypeFolderName = Path.Combine ( driveTypeDir, "Drive Files" );

				// Initialize application properties to new values

				string path = Path.Combine ( driveTypeFolderName, "Generic.edrv" );

				drive = ui.OpenDrive ( path );

				title.Text = "New Application";
				description.Text = "(description of application)";

			}
		}


		private void OnSelectedPageTemplateChanged ( object sender, EventArgs e ) {

			int itemIndex = pageTemplateList.SelectedIndex;

			if ( itemIndex >= 0 ) {

				// Show or hide the add button

				PagePage template = (PagePage)pageTemplateList.Items[itemIndex];

				// Contains checks for the template instance in pageList, so a template already
				// added, whether by matching or by Add, cannot be added twice from here.
				if ( pageList.Items.Contains ( template ) ) {
					btnAddPage.Enabled = false;
				}
				else {
					btnAddPage.Enabled = true;
				}

				pageTemplateDescription.Text = template.Description;
			}
			else {
				btnAddPage.Enabled = false;
				pageTemplateDescription.Text = "";
			}
		}

		private void OnFindPage ( object sender, EventArgs e ) {

			OpenFileDialog openFileDlg = new OpenFileDialog();

			openFileDlg.Title = "Find Page";
			openFileDlg.FileName = "";
			openFileDlg.DefaultExt = ".epag";
			openFileDlg.Filter = "Pages (*.epag)|*.epag|All files (*.*)|*.*";
			openFileDlg.FilterIndex = 0;
			// Several files can be picked at once. Each file that opens is appended, with no
			// duplicate check.
			openFileDlg.Multiselect = true;
			openFileDlg.ShowReadOnly = false;
			openFileDlg.AddExtension = true;
			openFileDlg.CheckFileExists = true;
			openFileDlg.CheckPathExists = true;

			if ( openFileDlg.ShowDialog () == DialogResult.OK ) {

				foreach ( string filename in openFileDlg.FileNames ) {

					PagePage newPage = ui.OpenPage ( filename );

					if ( newPage != null ) {
						// Only pages found through this dialog are flagged this way. Template
						// pages added by matching or by Add are left as loaded.
						newPage.IsApplicationPage = true;

						pageList.Items.Add ( newPage );
					}
				}
			}
		}

		private void OnAddPage ( object sender, EventArgs e ) {

			int itemIndex = pageTemplateList.SelectedIndex;

			PagePage template = (PagePage)pageTemplateList.Items[itemIndex];

			// Adds the template object itself. Afterwards Contains is true, so the Add button
			// disables at once.
			pageList.Items.Add ( pageTemplateList.SelectedItem );

			btnAddPage.Enabled = !pageList.Items.Contains ( template );
		}

		private void OnRemovePage ( object sender, EventArgs e ) {

			PagePage template = (PagePage)pageTemplateList.SelectedItem;

			pageList.Items.RemoveAt ( pageList.SelectedIndex );

			// Re-enables Add when the removed page was the template currently selected on the
			// left.
			btnAddPage.Enabled = template != null && !pageList.Items.Contains ( template );
		}

		private void OnSelectedApplicationPageChanged ( object sender, EventArgs e ) {

			int itemIndex = pageList.SelectedIndex;

			bool enable = itemIndex >= 0;

			if ( enable ) {

				PagePage page = (PagePage)pageList.SelectedItem;

				// Setting these texts raises the TextChanged handlers, which write the same values
				// back into the page.
				pageTitle.Text = page.Title;
				pageDescription.Text = page.Description;

				// IsDetail backs the "Hide Page on Start-up" box.
				hidePage.Checked = page.IsDetail;

			}

			pageTitle.Enabled = enable;
			pageDescription.Enabled = enable;
			hidePage.Enabled = enable;
			btnRemovePage.Enabled = enable;
			// Up needs a page above the selection, and Down needs one below it. With 3 pages and
			// index 2 selected, Up is enabled and Down is disabled.
			btnPageUp.Enabled = itemIndex > 0;
			btnPageDown.Enabled = (itemIndex >= 0 && itemIndex < (pageList.Items.Count - 1));

		}

		private void OnPageTitleTextChanged ( object sender, EventArgs e ) {
			if ( pageList.SelectedIndex >= 0 ) {
				PagePage page = (PagePage)pageList.SelectedItem;
				// Edits go straight into the selected PagePage object. There is no separate copy
				// to commit.
				page.Title = pageTitle.Text;
			}
		}

		private void OnPageDescriptionTextChanged ( object sender, EventArgs e ) {
			if ( pageList.SelectedIndex >= 0 ) {
				PagePage page = (PagePage)pageList.SelectedItem;
				page.Description = pageDescription.Text;
			}
		}

		private void OnPageHideCheckChanged ( object sender, EventArgs e ) {
			if ( pageList.SelectedIndex >= 0 ) {
				PagePage page = (PagePage)pageList.SelectedItem;
				page.IsDetail = hidePage.Checked;
			}
		}

		private bool IsValidApplication () {

			if ( drive == null ) {
				// Each check only warns. Answering Yes lets OK continue without a drive or pages,
				// and the default button is No.
				if ( MessageBox.Show ( "No starting Drive file has been selected for the Application. Continue?", "No Drive", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2 ) == DialogResult.No ) return false;
			}

			if ( pageList.Items.Count < 1 ) {
				if ( MessageBox.Show ( "No starting Pages have been selected for the Application. Continue?", "No Pages", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2 ) == DialogResult.No ) return false;
			}
			return true;
		}

		private void OnOK ( object sender, EventArgs e ) {

			// See if the settings are valid

			if ( !IsValidApplication() ) {
				// btnOK's DialogResult is OK, so resetting it to None keeps the form open.
				DialogResult = DialogResult.None;
				return;
			}

			application.Title = title.Text;
			application.Designer = designer.Text;
			application.Description = description.Text;

			application.Download = download;
			application.AllowWrites = allowWrites;
			application.NoDownload = noDownload;
			application.TreeView = treeView;

			// drive is added even if the user chose to continue without one.
			application.Drives.Add ( drive );

			foreach ( PagePage page in pageList.Items ) {
					application.Pages.Add ( page );
				}

			if ( vCollection != null ) {
				foreach ( Vcollection collection in vCollection ) {
					application.Vcollections.Add ( collection );
				}
			}

			// The option type is stored only when the application defines this variable.
			Variable optionValue = application.GetVariable ( "Application.Options.Option" );

			if ( optionValue != null ) {
				optionValue.SetValue ( optionType );
			}


			SaveApplicationDlg dialog = new SaveApplicationDlg ( ui, application );

			// A successful save leaves DialogResult as OK, so this dialog closes.
			if ( dialog.ShowDialog (this) == DialogResult.OK ) {
			}
			else {
				// When the save dialog is cancelled, the drives, pages and variable collections
				// added above are removed, so a second OK does not add them twice. Title and the
				// other scalar fields are simply overwritten on the next attempt.
				application.Drives.Clear();
				application.Pages.Clear();
				if ( vCollection != null ) {
					foreach ( Vcollection collection in vCollection ) {
						application.Vcollections.Remove ( collection );
					}
				}
				// Keeps this dialog open after a cancelled save, so the user can adjust the
				// settings and press OK again.
				DialogResult = DialogResult.None;
			}
		}

		private void OnApplicationDrivePageUp ( object sender, EventArgs e ) {

			// This handler is wired only to btnPageUp, so listBox is always pageList.
			ListBox listBox = sender == btnPageUp ? pageList : null;

			int selectedIndex = listBox.SelectedIndex;

			if ( selectedIndex > 0 ) {
				object item = listBox.Items[selectedIndex];
				listBox.BeginUpdate ();
				listBox.Items.RemoveAt ( selectedIndex );
				// Remove then insert one slot earlier moves the item up; for example, index 2
				// moves to 1. Reselecting it raises OnSelectedApplicationPageChanged, which
				// refreshes the button states.
				listBox.Items.Insert ( selectedIndex-1, item );
				listBox.EndUpdate ();
				listBox.SelectedItem = item;
			}
		}

		private void OnApplicationDrivePageDown ( object sender, EventArgs e ) {

			ListBox listBox = sender == btnPageDown ? pageList : null;

			int selectedIndex = listBox.SelectedIndex;

			// The last item cannot move down. Otherwise the item is reinserted one slot later and
			// reselected.
			if ( selectedIndex >= 0 && selectedIndex < (listBox.Items.Count - 1)) {
				object item = listBox.Items[selectedIndex];
				listBox.BeginUpdate ();
				listBox.Items.RemoveAt ( selectedIndex );
				listBox.Items.Insert ( selectedIndex+1, item );
				listBox.EndUpdate ();
				listBox.SelectedItem = item;
			}
		}
	}
}
