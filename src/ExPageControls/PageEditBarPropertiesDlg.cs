/*
 * A modal dialog for editing one PageEditBar's properties. OnLoad copies the bar's values into
 * text boxes, check boxes, a combo box and two colour panels, and the user edits those controls.
 * OK and Apply both call IsValid first, and only when it passes does UnLoad write every field back
 * into the same PageEditBar. OK closes the dialog on success; Apply leaves it open. The colour
 * panels and the variable picker buttons only change dialog controls, so none of those edits reach
 * the bar until UnLoad runs.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Resources;

namespace Melvanex.ExPageControls
{
    public class PageEditBarPropertiesDlg : Form
    {
        /// <summary>
        /// Messages shown by PropertyValidationError; the ranges quoted here must stay in step with
        /// the limits tested in IsValid.
        /// </summary>
        private const string sInvalidCaption       = "Invalid EditBar Property";
        private const string sIllegalName          = "Please provide a Name for the control that does not contain any spaces.";
        private const string sIllegalNsegments     = "The number of segments must be in the range 1..100.";
        private const string sIllegalTicks         = "The number of ticks per segment must be in the range 1..10.";
        private const string sIllegalLayout        = "Please provide whole numbers for the X, Y, Width and Height of the control.";

        /// <summary>
        /// UnLoad writes straight into this object, so the bar changes only when OK or Apply passes
        /// validation.
        /// </summary>
        private PageEditBar editBar;
        /// <summary>
        /// Used only to open the variable selection dialog for the variable, minimum and maximum
        /// fields.
        /// </summary>
        private Melvanex.ExForms.ExApplication application;

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabGeneral;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.TabPage tabLayout;
        private System.Windows.Forms.CheckBox isDetail;
        private System.Windows.Forms.TabPage tabAppearance;
        private System.Windows.Forms.GroupBox anchorGroup;
        private System.Windows.Forms.CheckBox anchorTop;
        private System.Windows.Forms.CheckBox anchorLeft;
        private System.Windows.Forms.CheckBox anchorRight;
        private System.Windows.Forms.CheckBox anchorBottom;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox xPos;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox yPos;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox width;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox height;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox name;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox description;
        private System.Windows.Forms.HelpProvider helpProvider;
        private System.Windows.Forms.Button btnVarSelect;
        private System.Windows.Forms.TextBox variable;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox nSegments;
        private System.Windows.Forms.Button btnVarMinimum;
        private System.Windows.Forms.TextBox minimum;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox maximum;
        private System.Windows.Forms.Button btnVarMaximum;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox toolTip;
        private System.Windows.Forms.CheckBox isAutoUpdate;
        private System.Windows.Forms.ComboBox tickStyle;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel textColorPanel;
        private System.Windows.Forms.Button editTextColor;
        private System.Windows.Forms.Button editBackgroundColor;
        private System.Windows.Forms.Panel backgroundColorPanel;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox ticksPerSegment;
        private System.Windows.Forms.Button btnTrigEdit;
        private System.Windows.Forms.Button btnBackGround;
        private System.Windows.Forms.Button btnTextColor;
        private System.ComponentModel.Container components;
		
        public PageEditBarPropertiesDlg(PageEditBar editBar,Melvanex.ExForms.ExApplication application)
        {
            this.editBar     = editBar;
            this.application = application;
            InitializeComponent();
            // The combo box exists only after InitializeComponent, so it is filled here. Each
            // TickStyle value is added as a boxed enum, which lets OnLoad select the bar's current
            // style by assigning the enum value to SelectedItem.
            foreach(System.Windows.Forms.TickStyle item in System.Enum.GetValues(typeof(System.Windows.Forms.TickStyle)))
                tickStyle.Items.Add(item);
        }

        /// Clean up any resources being used.
        protected override void Dispose( bool disposing ) {
            if( disposing )  if (components != null) { components.Dispose(); }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Wired to the form's Load event, so the controls are filled once before the dialog first
        /// appears.
        /// </summary>
        void OnLoad(object sender, System.EventArgs e)
        {
            name.Text              = editBar.Name;
            description.Text       = editBar.Description;
            toolTip.Text           = editBar.ToolTip;
            isDetail.Checked       = editBar.IsDetail;

            xPos.Text              = editBar.Location.X.ToString();
            yPos.Text              = editBar.Location.Y.ToString();

            width.Text             = editBar.Size.Width.ToString();
            height.Text            = editBar.Size.Height.ToString();

            // The bar keeps its colours as names; ColorFromName turns them into Color values for
            // the panels, and UnLoad stores Color.Name back.
            backgroundColorPanel.BackColor = PageControl.ColorFromName(editBar.BackColor);
            textColorPanel.BackColor       = PageControl.ColorFromName(editBar.ForeColor );
            
            // Each box reflects one flag of the bar's Anchor. For example, Top|Left checks Top and
            // Left and leaves Right and Bottom clear.
            anchorTop.Checked      = (editBar.Anchor & AnchorStyles.Top)    != 0;
            anchorLeft.Checked     = (editBar.Anchor & AnchorStyles.Left)   != 0;
            anchorRight.Checked    = (editBar.Anchor & AnchorStyles.Right)  != 0;
            anchorBottom.Checked   = (editBar.Anchor & AnchorStyles.Bottom) != 0;

            variable.Text          = editBar.VariableName;
            // Minimum and Maximum are strings, so they can hold a constant number or a variable
            // name picked with the Min and Max buttons.
            minimum.Text           = editBar.Minimum;
            maximum.Text           = editBar.Maximum;
            nSegments.Text         = editBar.Nsegments.ToString();
            ticksPerSegment.Text   = editBar.TicksPerSegment.ToString();
            
            tickStyle.SelectedItem = editBar.TickStyle;
            isAutoUpdate.Checked   = editBar.IsAutoUpdate;
        }

        /// <summary>
        /// Must run only after IsValid returns true, because Convert.ToInt32 throws FormatException
        /// on text that is not a whole number.
        /// </summary>
        void UnLoad()
        {
            editBar.Name        = name.Text;
            editBar.Description = description.Text;
            editBar.ToolTip     = toolTip.Text;
            editBar.IsDetail    = isDetail.Checked;

            editBar.Location    = new Point(Convert.ToInt32(xPos.Text),Convert.ToInt32(yPos.Text));
            editBar.Size        = new Size(Convert.ToInt32(width.Text),Convert.ToInt32(height.Text));
            
            editBar.BackColor   = backgroundColorPanel.BackColor.Name;
            editBar.ForeColor   = textColorPanel.BackColor.Name;

            // The anchor is rebuilt from None rather than edited, so clearing a check box also
            // clears its flag. For example, Top and Right checked gives Top|Right.
            AnchorStyles anchor = AnchorStyles.None;

            if (anchorTop.Checked)    anchor |= AnchorStyles.Top;
            if (anchorLeft.Checked)   anchor |= AnchorStyles.Left;
            if (anchorRight.Checked)  anchor |= AnchorStyles.Right;
            if (anchorBottom.Checked) anchor |= AnchorStyles.Bottom;
            editBar.Anchor      = anchor;

            editBar.VariableName    = variable.Text;            
            editBar.Minimum         = minimum.Text;
            editBar.Maximum         = maximum.Text;
            editBar.Nsegments       = Convert.ToInt32(nSegments.Text);
            editBar.TicksPerSegment = Convert.ToInt32(ticksPerSegment.Text);
            editBar.TickStyle       = (TickStyle)tickStyle.SelectedItem;
            editBar.IsAutoUpdate    = isAutoUpdate.Checked;
        }

        #region Windows Form Designer generated code
        /// Required method for Designer support - do not modify the contents of this method with the code editor.
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( PageEditBarPropertiesDlg ) );
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            tabControl = new System.Windows.Forms.TabControl();
            tabGeneral = new System.Windows.Forms.TabPage();
            this.btnTrigEdit = new System.Windows.Forms.Button();
            isAutoUpdate = new System.Windows.Forms.CheckBox();
            label5 = new System.Windows.Forms.Label();
            toolTip = new System.Windows.Forms.TextBox();
            btnVarSelect = new System.Windows.Forms.Button();
            variable = new System.Windows.Forms.TextBox();
            label2 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            name = new System.Windows.Forms.TextBox();
            label11 = new System.Windows.Forms.Label();
            description = new System.Windows.Forms.TextBox();
            isDetail = new System.Windows.Forms.CheckBox();
            btnVarMinimum = new System.Windows.Forms.Button();
            minimum = new System.Windows.Forms.TextBox();
            label3 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            maximum = new System.Windows.Forms.TextBox();
            btnVarMaximum = new System.Windows.Forms.Button();
            tabLayout = new System.Windows.Forms.TabPage();
            groupBox2 = new System.Windows.Forms.GroupBox();
            xPos = new System.Windows.Forms.TextBox();
            label15 = new System.Windows.Forms.Label();
            yPos = new System.Windows.Forms.TextBox();
            label16 = new System.Windows.Forms.Label();
            width = new System.Windows.Forms.TextBox();
            label17 = new System.Windows.Forms.Label();
            height = new System.Windows.Forms.TextBox();
            label18 = new System.Windows.Forms.Label();
            anchorGroup = new System.Windows.Forms.GroupBox();
            anchorTop = new System.Windows.Forms.CheckBox();
            anchorLeft = new System.Windows.Forms.CheckBox();
            anchorRight = new System.Windows.Forms.CheckBox();
            anchorBottom = new System.Windows.Forms.CheckBox();
            tabAppearance = new System.Windows.Forms.TabPage();
            textColorPanel = new System.Windows.Forms.Panel();
            editTextColor = new System.Windows.Forms.Button();
            editBackgroundColor = new System.Windows.Forms.Button();
            backgroundColorPanel = new System.Windows.Forms.Panel();
            tickStyle = new System.Windows.Forms.ComboBox();
            label1 = new System.Windows.Forms.Label();
            label12 = new System.Windows.Forms.Label();
            nSegments = new System.Windows.Forms.TextBox();
            label7 = new System.Windows.Forms.Label();
            ticksPerSegment = new System.Windows.Forms.TextBox();
            btnApply = new System.Windows.Forms.Button();
            helpProvider = new System.Windows.Forms.HelpProvider();
            this.btnTextColor = new System.Windows.Forms.Button();
            this.btnBackGround = new System.Windows.Forms.Button();
            tabControl.SuspendLayout();
            tabGeneral.SuspendLayout();
            tabLayout.SuspendLayout();
            groupBox2.SuspendLayout();
            anchorGroup.SuspendLayout();
            tabAppearance.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles) ( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.helpProvider.SetHelpString( this.btnOK, "Updates the control with any property changes made and closes the dialog." );
            this.btnOK.Location = new System.Drawing.Point( 472, 313 );
            this.btnOK.Name = "btnOK";
            this.helpProvider.SetShowHelp( this.btnOK, true );
            this.btnOK.Size = new System.Drawing.Size( 75, 23 );
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler( this.OnOK );
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles) ( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.helpProvider.SetHelpString( this.btnCancel, "Closes the dialog without making any changes to the control\'s properties." );
            this.btnCancel.Location = new System.Drawing.Point( 472, 345 );
            this.btnCancel.Name = "btnCancel";
            this.helpProvider.SetShowHelp( this.btnCancel, true );
            this.btnCancel.Size = new System.Drawing.Size( 75, 23 );
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles) ( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                         | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ));
            this.tabControl.Controls.Add( this.tabGeneral );
            this.tabControl.Controls.Add( this.tabLayout );
            this.tabControl.Controls.Add( this.tabAppearance );
            this.tabControl.Location = new System.Drawing.Point( 8, 8 );
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size( 456, 361 );
            this.tabControl.TabIndex = 3;
            // 
            // tabGeneral
            // 
            this.tabGeneral.Controls.Add( this.btnTrigEdit );
            this.tabGeneral.Controls.Add( isAutoUpdate );
            this.tabGeneral.Controls.Add( label5 );
            this.tabGeneral.Controls.Add( toolTip );
            this.tabGeneral.Controls.Add( btnVarSelect );
            this.tabGeneral.Controls.Add( variable );
            this.tabGeneral.Controls.Add( label2 );
            this.tabGeneral.Controls.Add( label6 );
            this.tabGeneral.Controls.Add( name );
            this.tabGeneral.Controls.Add( label11 );
            this.tabGeneral.Controls.Add( description );
            this.tabGeneral.Controls.Add( isDetail );
            this.tabGeneral.Controls.Add( btnVarMinimum );
            this.tabGeneral.Controls.Add( minimum );
            this.tabGeneral.Controls.Add( label3 );
            this.tabGeneral.Controls.Add( label4 );
            this.tabGeneral.Controls.Add( maximum );
            this.tabGeneral.Controls.Add( btnVarMaximum );
            this.tabGeneral.Location = new System.Drawing.Point( 4, 22 );
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.Size = new System.Drawing.Size( 448, 335 );
            this.tabGeneral.TabIndex = 0;
            this.tabGeneral.Text = "General";
            // 
            // btnTrigEdit
            // 
            this.btnTrigEdit.Anchor = ((System.Windows.Forms.AnchorStyles) ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ));
            this.btnTrigEdit.Location = new System.Drawing.Point( 336, 296 );
            this.btnTrigEdit.Name = "btnTrigEdit";
            this.btnTrigEdit.Size = new System.Drawing.Size( 104, 20 );
            this.btnTrigEdit.TabIndex = 45;
            this.btnTrigEdit.Text = "Edit Triggers";
            this.btnTrigEdit.Click += new System.EventHandler( this.OnEditEditBarTrigger );
            // 
            // isAutoUpdate
            // 
            this.isAutoUpdate.Anchor = ((System.Windows.Forms.AnchorStyles) ( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ));
            this.isAutoUpdate.Location = new System.Drawing.Point( 8, 296 );
            this.isAutoUpdate.Name = "isAutoUpdate";
            this.isAutoUpdate.Size = new System.Drawing.Size( 208, 16 );
            this.isAutoUpdate.TabIndex = 44;
            this.isAutoUpdate.Text = "Auto Update To Drive";
            // 
            // label5
            // 
            this.helpProvider.SetHelpString( this.label5, "" );
            this.label5.Location = new System.Drawing.Point( 8, 112 );
            this.label5.Name = "label5";
            this.helpProvider.SetShowHelp( this.label5, true );
            this.label5.Size = new System.Drawing.Size( 176, 16 );
            this.label5.TabIndex = 42;
            this.label5.Text = "ToolTip";
            this.label5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // toolTip
            // 
            this.toolTip.Anchor = ((System.Windows.Forms.AnchorStyles) ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                         | System.Windows.Forms.AnchorStyles.Right ) ));
            this.helpProvider.SetHelpString( this.toolTip, "Text given for the ToolTip will be displayed when the mouse hovers over the cont" +
                    "rol as an informational tip the user." );
            this.toolTip.Location = new System.Drawing.Point( 8, 128 );
            this.toolTip.Name = "toolTip";
            this.helpProvider.SetShowHelp( this.toolTip, true );
            this.toolTip.Size = new System.Drawing.Size( 432, 20 );
            this.toolTip.TabIndex = 43;
            // 
            // btnVarSelect
            // 
            this.btnVarSelect.Anchor = ((System.Windows.Forms.AnchorStyles) ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ));
            this.helpProvider.SetHelpString( this.btnVarSelect, "Shows the Variable Selection dialog to select the variable who\'s value is to be m" +
                    "odified by the EditBar." );
            this.btnVarSelect.Location = new System.Drawing.Point( 336, 176 );
            this.btnVarSelect.Name = "btnVarSelect";
            this.helpProvider.SetShowHelp( this.btnVarSelect, true );
            this.btnVarSelect.Size = new System.Drawing.Size( 104, 20 );
            this.btnVarSelect.TabIndex = 41;
            this.btnVarSelect.Text = "Select...";
            this.btnVarSelect.Click += new System.EventHandler( this.OnSelectVariable );
            // 
            // variable
            // 
            this.variable.Anchor = ((System.Windows.Forms.AnchorStyles) ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                         | System.Windows.Forms.AnchorStyles.Right ) ));
            this.helpProvider.SetHelpString( this.variable, "The design name of the variable whose value is modified by the EditBar." );
            this.variable.Location = new System.Drawing.Point( 8, 176 );
            this.variable.Name = "variable";
            this.helpProvider.SetShowHelp( this.variable, true );
            this.variable.Size = new System.Drawing.Size( 320, 20 );
            this.variable.TabIndex = 40;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point( 8, 160 );
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size( 224, 16 );
            this.label2.TabIndex = 39;
            this.label2.Text = "Variable";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point( 8, 8 );
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size( 80, 16 );
            this.label6.TabIndex = 25;
            this.label6.Text = "Name";
            this.label6.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // name
            // 
            this.name.Anchor = ((System.Windows.Forms.AnchorStyles) ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                         | System.Windows.Forms.AnchorStyles.Right ) ));
            this.name.BackColor = System.Drawing.SystemColors.Control;
            this.name.ForeColor = System.Drawing.SystemColors.Highlight;
            this.helpProvider.SetHelpString( this.name, "The internal name for the control is used to identify the control in Page XML fil" +
                    "e. A non-empty name must be provided that contains no spaces." );
            this.name.Location = new System.Drawing.Point( 8, 24 );
            this.name.Name = "name";
            this.helpProvider.SetShowHelp( this.name, true );
            this.name.Size = new System.Drawing.Size( 432, 20 );
            this.name.TabIndex = 27;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point( 8, 48 );
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size( 80, 16 );
            this.label11.TabIndex = 23;
            this.label11.Text = "Description";
            this.label11.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // description
            // 
            this.description.Anchor = ((System.Windows.Forms.AnchorStyles) ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                         | System.Windows.Forms.AnchorStyles.Right ) ));
            this.helpProvider.SetHelpString( this.description, "A short description of the control\'s purpose may be provided as an aid to user. " +
                    "If non-empty, the description will be shown as a \'tool-tip\' when the mouse hove" +
                    "rs over the control." );
            this.description.Location = new System.Drawing.Point( 8, 64 );
            this.description.Multiline = true;
            this.description.Name = "description";
            this.description.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.helpProvider.SetShowHelp( this.description, true );
            this.description.Size = new System.Drawing.Size( 432, 40 );
            this.description.TabIndex = 26;
            // 
            // isDetail
            // 
            this.isDetail.Anchor = ((System.Windows.Forms.AnchorStyles) ( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ));
            this.helpProvider.SetHelpString( this.isDetail, "If checked, the control (and any controls contained within the control) will norm" +
                    "ally not be visible on the Page. The Page must be put in \'Show Details\' mode to" +
                    " view hidden controls." );
            this.isDetail.Location = new System.Drawing.Point( 8, 313 );
            this.isDetail.Name = "isDetail";
            this.helpProvider.SetShowHelp( this.isDetail, true );
            this.isDetail.Size = new System.Drawing.Size( 160, 16 );
            this.isDetail.TabIndex = 3;
            this.isDetail.Text = "Detail (normally hidden)";
            // 
            // btnVarMinimum
            // 
            this.btnVarMinimum.Anchor = ((System.Windows.Forms.AnchorStyles) ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ));
            this.helpProvider.SetHelpString( this.btnVarMinimum, "Shows the Variable Selection dialog to select a variable who\'s value will be use" +
                    "d instead of a constant number." );
            this.btnVarMinimum.Location = new System.Drawing.Point( 336, 216 );
            this.btnVarMinimum.Name = "btnVarMinimum";
            this.helpProvider.SetShowHelp( this.btnVarMinimum, true );
            this.btnVarMinimum.Size = new System.Drawing.Size( 104, 20 );
            this.btnVarMinimum.TabIndex = 41;
            this.btnVarMinimum.Text = "Min Variable...";
            this.btnVarMinimum.Click += new System.EventHandler( this.OnSelectMinimum );
            // 
            // minimum
            // 
            this.minimum.Anchor = ((System.Windows.Forms.AnchorStyles) ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                         | System.Windows.Forms.AnchorStyles.Right ) ));
            this.helpProvider.SetHelpString( this.minimum, "The minimum value of the variable that can be commanded with the EditBar." );
            this.minimum.Location = new System.Drawing.Point( 8, 216 );
            this.minimum.Name = "minimum";
            this.helpProvider.SetShowHelp( this.minimum, true );
            this.minimum.Size = new System.Drawing.Size( 320, 20 );
            this.minimum.TabIndex = 40;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point( 8, 200 );
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size( 224, 16 );
            this.label3.TabIndex = 39;
            this.label3.Text = "Minimum Value";
            this.label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point( 8, 240 );
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size( 224, 16 );
            this.label4.TabIndex = 39;
            this.label4.Text = "Maximum Value";
            this.label4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // maximum
            // 
            this.maximum.Anchor = ((System.Windows.Forms.AnchorStyles) ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                         | System.Windows.Forms.AnchorStyles.Right ) ));
            this.helpProvider.SetHelpString( this.maximum, "The maximum value of the variable that can be commanded with the EditBar." );
            this.maximum.Location = new System.Drawing.Point( 8, 256 );
            this.maximum.Name = "maximum";
            this.helpProvider.SetShowHelp( this.maximum, true );
            this.maximum.Size = new System.Drawing.Size( 320, 20 );
            this.maximum.TabIndex = 40;
            // 
            // btnVarMaximum
            // 
            this.btnVarMaximum.Anchor = ((System.Windows.Forms.AnchorStyles) ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ));
            this.helpProvider.SetHelpString( this.btnVarMaximum, "Shows the Variable Selection dialog to select a variable who\'s value will be use" +
                    "d instead of a constant number." );
            this.btnVarMaximum.Location = new System.Drawing.Point( 336, 256 );
            this.btnVarMaximum.Name = "btnVarMaximum";
            this.helpProvider.SetShowHelp( this.btnVarMaximum, true );
            this.btnVarMaximum.Size = new System.Drawing.Size( 104, 20 );
            this.btnVarMaximum.TabIndex = 41;
            this.btnVarMaximum.Text = "Max Variable...";
            this.btnVarMaximum.Click += new System.EventHandler( this.OnSelectMaximum );
            // 
            // tabLayout
            // 
            this.tabLayout.Controls.Add( groupBox2 );
            this.tabLayout.Controls.Add( anchorGroup );
            this.tabLayout.Location = new System.Drawing.Point( 4, 22 );
            this.tabLayout.Name = "tabLayout";
            this.tabLayout.Size = new System.Drawing.Size( 448, 335 );
            this.tabLayout.TabIndex = 1;
            this.tabLayout.Text = "Layout";
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add( xPos );
            groupBox2.Controls.Add( label15 );
            groupBox2.Controls.Add( yPos );
            groupBox2.Controls.Add( label16 );
            groupBox2.Controls.Add( width );
            groupBox2.Controls.Add( label17 );
            groupBox2.Controls.Add( height );
            groupBox2.Controls.Add( label18 );
            groupBox2.Location = new System.Drawing.Point( 16, 16 );
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size( 136, 136 );
            groupBox2.TabIndex = 6;
            groupBox2.TabStop = false;
            groupBox2.Text = "Location / Size";
            // 
            // xPos
            // 
            this.helpProvider.SetHelpString( this.xPos, "Sets the X (horizontal) location of the upper-left corner of the control." );
            xPos.Location = new System.Drawing.Point( 72, 24 );
            xPos.Name = "xPos";
            this.helpProvider.SetShowHelp( this.xPos, true );
            xPos.Size = new System.Drawing.Size( 48, 20 );
            xPos.TabIndex = 1;
            // 
            // label15
            // 
            label15.Location = new System.Drawing.Point( 8, 48 );
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size( 56, 16 );
            label15.TabIndex = 0;
            label15.Text = "Y";
            label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // yPos
            // 
            this.helpProvider.SetHelpString( this.yPos, "Sets the Y (vertical) location of the upper-left corner of the control." );
            yPos.Location = new System.Drawing.Point( 72, 48 );
            yPos.Name = "yPos";
            this.helpProvider.SetShowHelp( this.yPos, true );
            yPos.Size = new System.Drawing.Size( 48, 20 );
            yPos.TabIndex = 1;
            // 
            // label16
            // 
            label16.Location = new System.Drawing.Point( 8, 24 );
            label16.Name = "label16";
            label16.Size = new System.Drawing.Size( 56, 16 );
            label16.TabIndex = 0;
            label16.Text = "X";
            label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // width
            // 
            this.helpProvider.SetHelpString( this.width, "Sets the horizontal size of the control." );
            width.Location = new System.Drawing.Point( 72, 72 );
            width.Name = "width";
            this.helpProvider.SetShowHelp( this.width, true );
            width.Size = new System.Drawing.Size( 48, 20 );
            width.TabIndex = 1;
            // 
            // label17
            // 
            label17.Location = new System.Drawing.Point( 8, 72 );
            label17.Name = "label17";
            label17.Size = new System.Drawing.Size( 56, 16 );
            label17.TabIndex = 0;
            label17.Text = "Width";
            label17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // height
            // 
            this.helpProvider.SetHelpString( this.height, "Sets the vertical size of the control." );
            height.Location = new System.Drawing.Point( 72, 96 );
            height.Name = "height";
            this.helpProvider.SetShowHelp( this.height, true );
            height.Size = new System.Drawing.Size( 48, 20 );
            height.TabIndex = 1;
            // 
            // label18
            // 
            label18.Location = new System.Drawing.Point( 8, 96 );
            label18.Name = "label18";
            label18.Size = new System.Drawing.Size( 56, 16 );
            label18.TabIndex = 0;
            label18.Text = "Height";
            label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // anchorGroup
            // 
            anchorGroup.Controls.Add( anchorTop );
            anchorGroup.Controls.Add( anchorLeft );
            anchorGroup.Controls.Add( anchorRight );
            anchorGroup.Controls.Add( anchorBottom );
            anchorGroup.Location = new System.Drawing.Point( 176, 16 );
            anchorGroup.Name = "anchorGroup";
            anchorGroup.Size = new System.Drawing.Size( 128, 136 );
            anchorGroup.TabIndex = 4;
            anchorGroup.TabStop = false;
            anchorGroup.Text = "Anchor";
            // 
            // anchorTop
            // 
            this.helpProvider.SetHelpString( this.anchorTop, "Fixes the top of the control to its current position relative to the top of the " +
                    "Page." );
            anchorTop.Location = new System.Drawing.Point( 24, 24 );
            anchorTop.Name = "anchorTop";
            this.helpProvider.SetShowHelp( this.anchorTop, true );
            anchorTop.Size = new System.Drawing.Size( 96, 16 );
            anchorTop.TabIndex = 0;
            anchorTop.Text = "Top";
            // 
            // anchorLeft
            // 
            this.helpProvider.SetHelpString( this.anchorLeft, "Fixes the left edge of the control to its current position relative to the left " +
                    "side of the Page." );
            anchorLeft.Location = new System.Drawing.Point( 24, 48 );
            anchorLeft.Name = "anchorLeft";
            this.helpProvider.SetShowHelp( this.anchorLeft, true );
            anchorLeft.Size = new System.Drawing.Size( 96, 16 );
            anchorLeft.TabIndex = 0;
            anchorLeft.Text = "Left";
            // 
            // anchorRight
            // 
            this.helpProvider.SetHelpString( this.anchorRight, resources.GetString( "anchorRight.HelpString" ) );
            anchorRight.Location = new System.Drawing.Point( 24, 72 );
            anchorRight.Name = "anchorRight";
            this.helpProvider.SetShowHelp( this.anchorRight, true );
            anchorRight.Size = new System.Drawing.Size( 96, 16 );
            anchorRight.TabIndex = 0;
            anchorRight.Text = "Right";
            // 
            // anchorBottom
            // 
            this.helpProvider.SetHelpString( this.anchorBottom, resources.GetString( "anchorBottom.HelpString" ) );
            anchorBottom.Location = new System.Drawing.Point( 24, 96 );
            anchorBottom.Name = "anchorBottom";
            this.helpProvider.SetShowHelp( this.anchorBottom, true );
            anchorBottom.Size = new System.Drawing.Size( 96, 16 );
            anchorBottom.TabIndex = 0;
            anchorBottom.Text = "Bottom";
            // 
            // tabAppearance
            // 
            this.tabAppearance.Controls.Add( this.btnBackGround );
            this.tabAppearance.Controls.Add( this.btnTextColor );
            this.tabAppearance.Controls.Add( textColorPanel );
            this.tabAppearance.Controls.Add( editTextColor );
            this.tabAppearance.Controls.Add( editBackgroundColor );
            this.tabAppearance.Controls.Add( backgroundColorPanel );
            this.tabAppearance.Controls.Add( tickStyle );
            this.tabAppearance.Controls.Add( label1 );
            this.tabAppearance.Controls.Add( label12 );
            this.tabAppearance.Controls.Add( nSegments );
            this.tabAppearance.Controls.Add( label7 );
            this.tabAppearance.Controls.Add( ticksPerSegment );
            this.tabAppearance.Location = new System.Drawing.Point( 4, 22 );
            this.tabAppearance.Name = "tabAppearance";
            this.tabAppearance.Size = new System.Drawing.Size( 448, 335 );
            this.tabAppearance.TabIndex = 2;
            this.tabAppearance.Text = "Appearance";
            // 
            // textColorPanel
            // 
            textColorPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            textColorPanel.Location = new System.Drawing.Point( 120, 120 );
            textColorPanel.Name = "textColorPanel";
            textColorPanel.Size = new System.Drawing.Size( 24, 24 );
            textColorPanel.TabIndex = 46;
            // 
            // editTextColor
            // 
            editTextColor.Location = new System.Drawing.Point( 8, 120 );
            editTextColor.Name = "editTextColor";
            editTextColor.Size = new System.Drawing.Size( 100, 24 );
            editTextColor.TabIndex = 44;
            editTextColor.Text = "Text Color...";
            editTextColor.Click += new System.EventHandler( this.OnEditTextColor );
            // 
            // editBackgroundColor
            // 
            editBackgroundColor.Location = new System.Drawing.Point( 8, 152 );
            editBackgroundColor.Name = "editBackgroundColor";
            editBackgroundColor.Size = new System.Drawing.Size( 100, 24 );
            editBackgroundColor.TabIndex = 43;
            editBackgroundColor.Text = "Background...";
            editBackgroundColor.Click += new System.EventHandler( this.OnEditBackgroundColor );
            // 
            // backgroundColorPanel
            // 
            backgroundColorPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            backgroundColorPanel.Location = new System.Drawing.Point( 120, 152 );
            backgroundColorPanel.Name = "backgroundColorPanel";
            backgroundColorPanel.Size = new System.Drawing.Size( 24, 24 );
            backgroundColorPanel.TabIndex = 45;
            // 
            // tickStyle
            // 
            tickStyle.Anchor = ((System.Windows.Forms.AnchorStyles) ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                         | System.Windows.Forms.AnchorStyles.Right ) ));
            tickStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            tickStyle.Location = new System.Drawing.Point( 8, 24 );
            tickStyle.Name = "tickStyle";
            tickStyle.Size = new System.Drawing.Size( 120, 21 );
            tickStyle.TabIndex = 42;
            // 
            // label1
            // 
            label1.Location = new System.Drawing.Point( 8, 8 );
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size( 112, 16 );
            label1.TabIndex = 41;
            label1.Text = "Tick Style";
            label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label12
            // 
            label12.Location = new System.Drawing.Point( 8, 56 );
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size( 88, 16 );
            label12.TabIndex = 38;
            label12.Text = "Segments";
            label12.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // nSegments
            // 
            nSegments.Anchor = ((System.Windows.Forms.AnchorStyles) ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                         | System.Windows.Forms.AnchorStyles.Right ) ));
            this.helpProvider.SetHelpString( nSegments, "Sets the number of divisions that drawn over the full range of the EditBar. The v" +
                    "alue should be in the range 1 to 100." );
            nSegments.Location = new System.Drawing.Point( 8, 72 );
            nSegments.Name = "nSegments";
            this.helpProvider.SetShowHelp( nSegments, true );
            nSegments.Size = new System.Drawing.Size( 48, 20 );
            nSegments.TabIndex = 40;
            // 
            // label7
            // 
            label7.Location = new System.Drawing.Point( 120, 56 );
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size( 88, 16 );
            label7.TabIndex = 38;
            label7.Text = "Ticks/Segment";
            label7.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // ticksPerSegment
            // 
            ticksPerSegment.Anchor = ((System.Windows.Forms.AnchorStyles) ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                         | System.Windows.Forms.AnchorStyles.Right ) ));
            this.helpProvider.SetHelpString( ticksPerSegment, "Sets the number of divisions displayed within a segment  (range 1..10)" );
            ticksPerSegment.Location = new System.Drawing.Point( 128, 72 );
            ticksPerSegment.Name = "ticksPerSegment";
            this.helpProvider.SetShowHelp( ticksPerSegment, true );
            ticksPerSegment.Size = new System.Drawing.Size( 64, 20 );
            ticksPerSegment.TabIndex = 40;
            // 
            // btnApply
            // 
            this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles) ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ));
            this.helpProvider.SetHelpString( this.btnApply, "Updates the control with any properties that have been changed without closing " +
                    "the dialog." );
            this.btnApply.Location = new System.Drawing.Point( 472, 28 );
            this.btnApply.Name = "btnApply";
            this.helpProvider.SetShowHelp( this.btnApply, true );
            this.btnApply.Size = new System.Drawing.Size( 75, 23 );
            this.btnApply.TabIndex = 0;
            this.btnApply.Text = "Apply";
            this.btnApply.Click += new System.EventHandler( this.OnApply );
            // 
            // btnTextColor
            // 
            this.btnTextColor.Location = new System.Drawing.Point( 159, 120 );
            this.btnTextColor.Name = "btnTextColor";
            this.btnTextColor.Size = new System.Drawing.Size( 75, 23 );
            this.btnTextColor.TabIndex = 47;
            this.btnTextColor.Text = "Default";
            this.btnTextColor.UseVisualStyleBackColor = true;
            this.btnTextColor.Click += new System.EventHandler( this.OnResetTextColor );
            // 
            // btnBackGround
            // 
            this.btnBackGround.Location = new System.Drawing.Point( 159, 152 );
            this.btnBackGround.Name = "btnBackGround";
            this.btnBackGround.Size = new System.Drawing.Size( 75, 23 );
            this.btnBackGround.TabIndex = 48;
            this.btnBackGround.Text = "Default";
            this.btnBackGround.UseVisualStyleBackColor = true;
            this.btnBackGround.Click += new System.EventHandler( this.OnResetBackgroundColor );
            // 
            // PageEditBarPropertiesDlg
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size( 5, 13 );
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size( 554, 376 );
            this.Controls.Add( tabControl );
            this.Controls.Add( this.btnOK );
            this.Controls.Add( this.btnCancel );
            this.Controls.Add( this.btnApply );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.Icon = ( (System.Drawing.Icon) ( resources.GetObject( "$this.Icon" ) ) );
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PageEditBarPropertiesDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "EditBar Properties";
            this.Load += new System.EventHandler( this.OnLoad );
            tabControl.ResumeLayout( false );
            tabGeneral.ResumeLayout( false );
            tabGeneral.PerformLayout();
            tabLayout.ResumeLayout( false );
            groupBox2.ResumeLayout( false );
            groupBox2.PerformLayout();
            anchorGroup.ResumeLayout( false );
            tabAppearance.ResumeLayout( false );
            tabAppearance.PerformLayout();
            this.ResumeLayout( false );
        }
        #endregion

        void OnEditBackgroundColor(object sender, System.EventArgs e)
        {
            // The colour dialog opens on the panel's current colour. The panel changes only on OK,
            // so cancelling keeps the earlier choice.
            PageControlColorDlg dlg = new PageControlColorDlg(backgroundColorPanel.BackColor);
            if (dlg.ShowDialog() == DialogResult.OK) backgroundColorPanel.BackColor = dlg.Color;
        }
		
        void OnEditTextColor(object sender, System.EventArgs e)
        {
            PageControlColorDlg dlg = new PageControlColorDlg(textColorPanel.BackColor);
            if (dlg.ShowDialog() == DialogResult.OK) textColorPanel.BackColor = dlg.Color;
        }

        void OnResetTextColor(object sender, System.EventArgs e)
        {
            // Resets the panel to the system colour named ControlText; the bar itself changes only
            // when UnLoad runs.
            textColorPanel.BackColor = PageControl.ColorFromName("ControlText");
        }

        void OnResetBackgroundColor(object sender, System.EventArgs e)
        {
            // Resets the panel to the system colour named Control, with the same deferred
            // write-back as the text colour.
            backgroundColorPanel.BackColor = PageControl.ColorFromName("Control");
        }

        void OnSelectVariable(object sender, System.EventArgs e)
        {
            // The current text is passed to the selection dialog, and an empty result counts as no
            // choice, so the box keeps its old text.
            string selected = application.SelectVariable(variable.Text);
            if (selected.Length != 0)
                variable.Text = selected;
        }

        void OnSelectMinimum(object sender, System.EventArgs e)
        {
            // Replaces a constant minimum with the name of the chosen variable.
            string selected = application.SelectVariable(minimum.Text);
            if (selected.Length != 0)
                minimum.Text = selected;
        }

        void OnSelectMaximum(object sender, System.EventArgs e)
        {
            // Replaces a constant maximum with the name of the chosen variable.
            string selected = application.SelectVariable(maximum.Text);
            if (selected.Length != 0)
                maximum.Text = selected;
        }

        void OnEditEditBarTrigger(object sender, System.EventArgs e)
        {
            // Acts on the bar's TriggerVariable at once, not through a dialog field that UnLoad
            // copies.
            editBar.TriggerVariable.OnEditor();
        }

        /// <summary>
        /// The name, the position and size, the segment count and the ticks per segment are checked
        /// here.
        /// </summary>
        private bool IsValid()
        {
            // The name must be non-empty and contain no space character.
            if (name.Text.Length == 0 || name.Text.IndexOf(' ') >= 0)
            {
                PropertyValidationError(sIllegalName);
                return false;
            }

            // n is discarded; each parse only proves that UnLoad's conversions will succeed. The
            // || chain stops at the first field that fails, so "12a" in X reports the layout error
            // without testing Y, Width or Height.
            int n;
            if (!int.TryParse(xPos.Text, out n) || !int.TryParse(yPos.Text, out n) ||
                !int.TryParse(width.Text, out n) || !int.TryParse(height.Text, out n))
            {
                PropertyValidationError(sIllegalLayout);
                return false;
            }

            int nseg;

            // The value must parse and lie in 1..100. For example, "0" parses but fails the lower
            // bound, "100" passes, and "101" fails.
            if (!int.TryParse(nSegments.Text, out nseg) || nseg < 1 || nseg > 100)
            {
                PropertyValidationError(sIllegalNsegments);
                return false;
            }

            int nticks;
            // The same check with the range 1..10 for ticks per segment.
            if (!int.TryParse(ticksPerSegment.Text, out nticks) || nticks < 1 || nticks > 10)
            {
                PropertyValidationError(sIllegalTicks);
                return false;
            }

            return true;
        }

        private void PropertyValidationError(string s)
        {
            // The message box is owned by this dialog, so it stays in front of it.
            MessageBox.Show(this,s,sInvalidCaption,MessageBoxButtons.OK,MessageBoxIcon.Error);
        }

        /// <summary>
        /// btnOK carries DialogResult.OK, so the form closes after this handler unless the result
        /// is changed here.
        /// </summary>
        void OnOK(object sender, System.EventArgs e)
        {
            if (IsValid())
            {
                UnLoad();
            }
            else
            {
                // Resetting to None cancels the pending close, so the user stays in the dialog to
                // correct the bad entry.
                this.DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// btnApply has no DialogResult, so the dialog stays open after the changes are written.
        /// </summary>
        void OnApply(object sender, System.EventArgs e)
        {
            if (IsValid())
            {
                UnLoad();
                // The changes are already in the bar and Cancel does not undo them, so the button
                // is relabelled; the ampersand gives it an Alt+C shortcut.
                btnCancel.Text = "&Close";
            }
        }
    }
}
