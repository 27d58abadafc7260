/*
 * Edits a PageMeter in a modal, tabbed dialog. The constructor fills the border-style and
 * gradient-mode lists, and OnLoad copies the meter's current values into the controls. OK and
 * Apply both call IsValid and then UnLoad, which writes every control back to the meter. Color
 * buttons and variable selectors change only the dialog's fields until UnLoad runs. The trigger
 * editor is the exception: it acts on the meter at once.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Melvanex.ExPageControls;
using Melvanex.ExForms;


using System.Drawing.Drawing2D;

namespace Melvanex.ExPageControls
{
	public class PageMeterPropertiesDlg : System.Windows.Forms.Form
	{
        /// <summary>
        /// Caption for every message box shown by PropertyValidationError.
        /// </summary>
        private const string sInvalidCaption = "Invalid Meter Property";
        /// <summary>
        /// The 1..100 range in this text must match the bounds tested in IsValid.
        /// </summary>
        private const string sIllegalNsegments = "The number of segments must be in the range 1..100.";
        private const string sIllegalName = "Please provide a Name for the control that does not contain any spaces.";
        private const string sIllegalLayout = "Please provide whole numbers for the X, Y, Width and Height of the control.";

        /// <summary>
        /// The meter being edited. Outside the trigger editor, it is written only by UnLoad, so
        /// Cancel without an earlier Apply leaves it as it was.
        /// </summary>
        private PageMeter meter;
        /// <summary>
        /// Used only to open the variable selection for the value, minimum and maximum fields.
        /// </summary>
        private ExApplication application;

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
        private System.Windows.Forms.Button editBackgroundColor;
        private System.Windows.Forms.Panel backgroundColorPanel;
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
        private System.Windows.Forms.ComboBox borderStyle;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button editGradientStartColor;
        private System.Windows.Forms.Button editGradientEndColor;
        private System.Windows.Forms.Panel gradientStartColorPanel;
        private System.Windows.Forms.Panel gradientEndColorPanel;
        private System.Windows.Forms.ComboBox gradientMode;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox isRefreshable;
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
        private System.Windows.Forms.CheckBox horizontal;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox toolTip;
        private System.Windows.Forms.CheckBox centered;
        private System.Windows.Forms.Button btnBackGround;
        private System.Windows.Forms.Button btnTrigEdit;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// InitializeComponent must run before the lists are filled, because it creates the combo
		/// boxes. The lists must be filled before Load fires, so OnLoad can select the meter's
		/// current values.
		/// </summary>
		public PageMeterPropertiesDlg(PageMeter meter, ExApplication application)
		{
            this.meter = meter;
            this.application = application;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // Items are added as boxed enum values, not strings. Assigning SelectedItem in OnLoad
            // then matches by value, and the casts in UnLoad unbox them directly.
            foreach(BorderStyle b in Enum.GetValues(typeof(BorderStyle)))
            {
                borderStyle.Items.Add(b);
            }

            foreach(LinearGradientMode g in Enum.GetValues(typeof(LinearGradientMode)))
            {
                gradientMode.Items.Add(g);
            }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Handles the form's Load event. It copies each meter property into its control so the
        /// dialog opens showing the meter's current state.
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            name.Text           = meter.Name;
            description.Text    = meter.Description;
            toolTip.Text        = meter.ToolTip;
            isDetail.Checked    = meter.IsDetail;

            borderStyle.SelectedItem = meter.BorderStyle;
            gradientMode.SelectedItem = meter.GradientMode;

            xPos.Text           = meter.Location.X.ToString();
            yPos.Text           = meter.Location.Y.ToString();
            width.Text          = meter.Size.Width.ToString();
            height.Text         = meter.Size.Height.ToString();

            // The meter keeps colors as name strings. The panels hold real Color values, and
            // UnLoad turns them back into names.
            backgroundColorPanel.BackColor      = PageControl.ColorFromName(meter.BackColor);
            gradientStartColorPanel.BackColor   = PageControl.ColorFromName(meter.StartColor);
            gradientEndColorPanel.BackColor     = PageControl.ColorFromName(meter.EndColor);

            // Each flag is tested on its own bit. For example, an Anchor of Top|Left checks
            // anchorTop and anchorLeft and clears the other two.
            anchorTop.Checked    = ((meter.Anchor & AnchorStyles.Top)    != 0);
            anchorLeft.Checked   = ((meter.Anchor & AnchorStyles.Left)   != 0);
            anchorRight.Checked  = ((meter.Anchor & AnchorStyles.Right)  != 0);
            anchorBottom.Checked = ((meter.Anchor & AnchorStyles.Bottom) != 0);

            variable.Text       = meter.VariableName;
            // Minimum and maximum are plain text holding either a constant or a variable name.
            // IsValid does not check them.
            minimum.Text        = meter.Minimum;
            maximum.Text        = meter.Maximum;
            isRefreshable.Checked = meter.IsRefreshable;

            horizontal.Checked  = meter.Horizontal;
            centered.Checked    = meter.Centered;
            nSegments.Text      = meter.Nsegments.ToString();
        }

        /// <summary>
        /// Writes every field back to the meter in one pass. It must only run after IsValid
        /// succeeds, because Convert.ToInt32 throws on text that is not a whole number.
        /// </summary>
        private void UnLoad()
        {
            meter.Name              = name.Text;
            meter.Description       = description.Text;
            meter.ToolTip           = toolTip.Text;
            meter.IsDetail          = isDetail.Checked;

            // The casts rely on OnLoad having selected one of the enum values added in the
            // constructor.
            meter.BorderStyle       = (BorderStyle)borderStyle.SelectedItem;
            meter.GradientMode      = (LinearGradientMode)gradientMode.SelectedItem;

            meter.Location          = new Point(Convert.ToInt32(xPos.Text),Convert.ToInt32(yPos.Text));
            meter.Size              = new Size(Convert.ToInt32(width.Text),Convert.ToInt32(height.Text));

            // Color.Name gives a known color's name or a hex string for other colors. That string
            // is what OnLoad passes to ColorFromName the next time the dialog opens.
            meter.BackColor         = backgroundColorPanel.BackColor.Name;
            meter.StartColor        = gradientStartColorPanel.BackColor.Name;
            meter.EndColor          = gradientEndColorPanel.BackColor.Name;

            // Starts from None so an unchecked box clears its flag. If only Bottom is checked,
            // Anchor becomes exactly Bottom, whatever it was before.
            AnchorStyles a = AnchorStyles.None;
            if(anchorTop.Checked)    a |= AnchorStyles.Top;
            if(anchorLeft.Checked)   a |= AnchorStyles.Left;
            if(anchorRight.Checked)  a |= AnchorStyles.Right;
            if(anchorBottom.Checked) a |= AnchorStyles.Bottom;
            meter.Anchor = a;

            meter.VariableName      = variable.Text;
            meter.Minimum           = minimum.Text;
            meter.Maximum           = maximum.Text;
            meter.IsRefreshable     = isRefreshable.Checked;

            meter.Horizontal        = horizontal.Checked;
            meter.Centered          = centered.Checked;
            // IsValid has already confirmed this text parses to a number from 1 to 100.
            meter.Nsegments         = Convert.ToInt32(nSegments.Text);
        }

        #region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageMeterPropertiesDlg));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabGeneral = new System.Windows.Forms.TabPage();
            this.btnTrigEdit = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.TextBox();
            this.btnVarSelect = new System.Windows.Forms.Button();
            this.variable = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.isRefreshable = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.name = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.description = new System.Windows.Forms.TextBox();
            this.isDetail = new System.Windows.Forms.CheckBox();
            this.btnVarMinimum = new System.Windows.Forms.Button();
            this.minimum = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.maximum = new System.Windows.Forms.TextBox();
            this.btnVarMaximum = new System.Windows.Forms.Button();
            this.tabLayout = new System.Windows.Forms.TabPage();
            this.centered = new System.Windows.Forms.CheckBox();
            this.horizontal = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.xPos = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.yPos = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.width = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.height = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.anchorGroup = new System.Windows.Forms.GroupBox();
            this.anchorTop = new System.Windows.Forms.CheckBox();
            this.anchorLeft = new System.Windows.Forms.CheckBox();
            this.anchorRight = new System.Windows.Forms.CheckBox();
            this.anchorBottom = new System.Windows.Forms.CheckBox();
            this.tabAppearance = new System.Windows.Forms.TabPage();
            this.btnBackGround = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.nSegments = new System.Windows.Forms.TextBox();
            this.editGradientStartColor = new System.Windows.Forms.Button();
            this.editGradientEndColor = new System.Windows.Forms.Button();
            this.gradientStartColorPanel = new System.Windows.Forms.Panel();
            this.gradientEndColorPanel = new System.Windows.Forms.Panel();
            this.borderStyle = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.editBackgroundColor = new System.Windows.Forms.Button();
            this.backgroundColorPanel = new System.Windows.Forms.Panel();
            this.gradientMode = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnApply = new System.Windows.Forms.Button();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.tabControl.SuspendLayout();
            this.tabGeneral.SuspendLayout();
            this.tabLayout.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.anchorGroup.SuspendLayout();
            this.tabAppearance.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.helpProvider.SetHelpString(this.btnOK, "Updates the control with any property changes made and closes the dialog.");
            this.btnOK.Location = new System.Drawing.Point(472, 313);
            this.btnOK.Name = "btnOK";
            this.helpProvider.SetShowHelp(this.btnOK, true);
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.OnOK);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.helpProvider.SetHelpString(this.btnCancel, "Closes the dialog without making any changes to the control\'s properties.");
            this.btnCancel.Location = new System.Drawing.Point(472, 345);
            this.btnCancel.Name = "btnCancel";
            this.helpProvider.SetShowHelp(this.btnCancel, true);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.Controls.Add(this.tabGeneral);
            this.tabControl.Controls.Add(this.tabLayout);
            this.tabControl.Controls.Add(this.tabAppearance);
            this.tabControl.Location = new System.Drawing.Point(8, 8);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(456, 361);
            this.tabControl.TabIndex = 3;
            // 
            // tabGeneral
            // 
            this.tabGeneral.Controls.Add(this.btnTrigEdit);
            this.tabGeneral.Controls.Add(this.label5);
            this.tabGeneral.Controls.Add(this.toolTip);
            this.tabGeneral.Controls.Add(this.btnVarSelect);
            this.tabGeneral.Controls.Add(this.variable);
            this.tabGeneral.Controls.Add(this.label2);
            this.tabGeneral.Controls.Add(this.isRefreshable);
            this.tabGeneral.Controls.Add(this.label6);
            this.tabGeneral.Controls.Add(this.name);
            this.tabGeneral.Controls.Add(this.label11);
            this.tabGeneral.Controls.Add(this.description);
            this.tabGeneral.Controls.Add(this.isDetail);
            this.tabGeneral.Controls.Add(this.btnVarMinimum);
            this.tabGeneral.Controls.Add(this.minimum);
            this.tabGeneral.Controls.Add(this.label3);
            this.tabGeneral.Controls.Add(this.label4);
            this.tabGeneral.Controls.Add(this.maximum);
            this.tabGeneral.Controls.Add(this.btnVarMaximum);
            this.tabGeneral.Location = new System.Drawing.Point(4, 22);
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.Size = new System.Drawing.Size(448, 335);
            this.tabGeneral.TabIndex = 0;
            this.tabGeneral.Text = "General";
            // 
            // label5
            // 
            this.helpProvider.SetHelpString(this.label5, "");
            this.label5.Location = new System.Drawing.Point(8, 112);
            this.label5.Name = "label5";
            this.helpProvider.SetShowHelp(this.label5, true);
            this.label5.Size = new System.Drawing.Size(176, 16);
            this.label5.TabIndex = 42;
            this.label5.Text = "ToolTip";
            this.label5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // toolTip
            // 
            this.toolTip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.helpProvider.SetHelpString(this.toolTip, "Text given for the ToolTip will be displayed when the mouse hovers over the cont" +
                    "rol as an informational tip the user.");
            this.toolTip.Location = new System.Drawing.Point(8, 128);
            this.toolTip.Name = "toolTip";
            this.helpProvider.SetShowHelp(this.toolTip, true);
            this.toolTip.Size = new System.Drawing.Size(432, 20);
            this.toolTip.TabIndex = 43;
            // 
            // btnVarSelect
            // 
            this.btnVarSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.helpProvider.SetHelpString(this.btnVarSelect, "Shows the Variable Selection dialog to select the variable who\'s value will be mo" +
                    "nitored by the Meter.");
            this.btnVarSelect.Location = new System.Drawing.Point(336, 176);
            this.btnVarSelect.Name = "btnVarSelect";
            this.helpProvider.SetShowHelp(this.btnVarSelect, true);
            this.btnVarSelect.Size = new System.Drawing.Size(104, 20);
            this.btnVarSelect.TabIndex = 41;
            this.btnVarSelect.Text = "Select...";
            this.btnVarSelect.Click += new System.EventHandler(this.OnSelectVariable);
            // 
            // variable
            // 
            this.variable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.helpProvider.SetHelpString(this.variable, "The design name of the variable whose value will be monitored by the Meter.");
            this.variable.Location = new System.Drawing.Point(8, 176);
            this.variable.Name = "variable";
            this.helpProvider.SetShowHelp(this.variable, true);
            this.variable.Size = new System.Drawing.Size(320, 20);
            this.variable.TabIndex = 40;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 160);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(224, 16);
            this.label2.TabIndex = 39;
            this.label2.Text = "Variable";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // isRefreshable
            // 
            this.isRefreshable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.helpProvider.SetHelpString(this.isRefreshable, "If checked, the variable being monitored in the meter will refreshed from the va" +
                    "lue in the Drive at the slow background update rate.");
            this.isRefreshable.Location = new System.Drawing.Point(8, 297);
            this.isRefreshable.Name = "isRefreshable";
            this.helpProvider.SetShowHelp(this.isRefreshable, true);
            this.isRefreshable.Size = new System.Drawing.Size(160, 16);
            this.isRefreshable.TabIndex = 38;
            this.isRefreshable.Text = "Monitor";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(8, 8);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(80, 16);
            this.label6.TabIndex = 25;
            this.label6.Text = "Name";
            this.label6.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // name
            // 
            this.name.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.name.BackColor = System.Drawing.SystemColors.Control;
            this.name.ForeColor = System.Drawing.SystemColors.Highlight;
            this.helpProvider.SetHelpString(this.name, "The internal name for the control is used to identify the control in Page XML fil" +
                    "e. A non-empty name must be provided that contains no spaces.");
            this.name.Location = new System.Drawing.Point(8, 24);
            this.name.Name = "name";
            this.helpProvider.SetShowHelp(this.name, true);
            this.name.Size = new System.Drawing.Size(432, 20);
            this.name.TabIndex = 27;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(8, 48);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(80, 16);
            this.label11.TabIndex = 23;
            this.label11.Text = "Description";
            this.label11.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // description
            // 
            this.description.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.helpProvider.SetHelpString(this.description, "A short description of the control\'s purpose may be provided as an aid to user. I" +
                    "f non-empty, the description will be shown as a \'tool-tip\' when the mouse hover" +
                    "s over the control.");
            this.description.Location = new System.Drawing.Point(8, 64);
            this.description.Multiline = true;
            this.description.Name = "description";
            this.description.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.helpProvider.SetShowHelp(this.description, true);
            this.description.Size = new System.Drawing.Size(432, 40);
            this.description.TabIndex = 26;
            // 
            // isDetail
            // 
            this.isDetail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.helpProvider.SetHelpString(this.isDetail, "If checked, the control (and any controls contained within the control) will norm" +
                    "ally not be visible on the Page. The Page must be put in \'Show Details\' mode to" +
                    " view hidden controls.");
            this.isDetail.Location = new System.Drawing.Point(8, 313);
            this.isDetail.Name = "isDetail";
            this.helpProvider.SetShowHelp(this.isDetail, true);
            this.isDetail.Size = new System.Drawing.Size(160, 16);
            this.isDetail.TabIndex = 3;
            this.isDetail.Text = "Detail (normally hidden)";
            // 
            // btnVarMinimum
            // 
            this.btnVarMinimum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.helpProvider.SetHelpString(this.btnVarMinimum, "Shows the Variable Selection dialog to select a variable who\'s value will be used" +
                    " instead of a constant number.");
            this.btnVarMinimum.Location = new System.Drawing.Point(336, 216);
            this.btnVarMinimum.Name = "btnVarMinimum";
            this.helpProvider.SetShowHelp(this.btnVarMinimum, true);
            this.btnVarMinimum.Size = new System.Drawing.Size(104, 20);
            this.btnVarMinimum.TabIndex = 41;
            this.btnVarMinimum.Text = "Min Variable...";
            this.btnVarMinimum.Click += new System.EventHandler(this.OnSelectMinimum);
            // 
            // minimum
            // 
            this.minimum.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.helpProvider.SetHelpString(this.minimum, "The value of the monitored variable that will display an empty meter value. The v" +
                    "alue may be a constant value or the design name of a variable to use for the min" +
                    "imum value.");
            this.minimum.Location = new System.Drawing.Point(8, 216);
            this.minimum.Name = "minimum";
            this.helpProvider.SetShowHelp(this.minimum, true);
            this.minimum.Size = new System.Drawing.Size(320, 20);
            this.minimum.TabIndex = 40;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 200);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(224, 16);
            this.label3.TabIndex = 39;
            this.label3.Text = "Minimum Value";
            this.label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(8, 240);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(224, 16);
            this.label4.TabIndex = 39;
            this.label4.Text = "Maximum Value";
            this.label4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // maximum
            // 
            this.maximum.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.helpProvider.SetHelpString(this.maximum, "The value of the monitored variable that will display as full range in the meter." +
                    " The value may be a constant value or the design name of a variable to use for" +
                    " the maximum value.");
            this.maximum.Location = new System.Drawing.Point(8, 256);
            this.maximum.Name = "maximum";
            this.helpProvider.SetShowHelp(this.maximum, true);
            this.maximum.Size = new System.Drawing.Size(320, 20);
            this.maximum.TabIndex = 40;
            // 
            // btnVarMaximum
            // 
            this.btnVarMaximum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.helpProvider.SetHelpString(this.btnVarMaximum, "Shows the Variable Selection dialog to select a variable who\'s value will be used" +
                    " instead of a constant number.");
            this.btnVarMaximum.Location = new System.Drawing.Point(336, 256);
            this.btnVarMaximum.Name = "btnVarMaximum";
            this.helpProvider.SetShowHelp(this.btnVarMaximum, true);
            this.btnVarMaximum.Size = new System.Drawing.Size(104, 20);
            this.btnVarMaximum.TabIndex = 41;
            this.btnVarMaximum.Text = "Max Variable...";
            this.btnVarMaximum.Click += new System.EventHandler(this.OnSelectMaximum);
            // 
            // tabLayout
            // 
            this.tabLayout.Controls.Add(this.centered);
            this.tabLayout.Controls.Add(this.horizontal);
            this.tabLayout.Controls.Add(this.groupBox2);
            this.tabLayout.Controls.Add(this.anchorGroup);
            this.tabLayout.Location = new System.Drawing.Point(4, 22);
            this.tabLayout.Name = "tabLayout";
            this.tabLayout.Size = new System.Drawing.Size(448, 335);
            this.tabLayout.TabIndex = 1;
            this.tabLayout.Text = "Layout";
            // 
            // centered
            // 
            this.centered.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.helpProvider.SetHelpString(this.centered, "If checked, the meter will fill from the center, otherwise it will fill from the" +
                    " bottom or left.");
            this.centered.Location = new System.Drawing.Point(16, 249);
            this.centered.Name = "centered";
            this.helpProvider.SetShowHelp(this.centered, true);
            this.centered.Size = new System.Drawing.Size(160, 16);
            this.centered.TabIndex = 40;
            this.centered.Text = "Centered";
            // 
            // horizontal
            // 
            this.horizontal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.helpProvider.SetHelpString(this.horizontal, "If checked, the meter will display from left to right, otherwise it will be displ" +
                    "ayed from vertically with the minimum value at the bottom.");
            this.horizontal.Location = new System.Drawing.Point(16, 217);
            this.horizontal.Name = "horizontal";
            this.helpProvider.SetShowHelp(this.horizontal, true);
            this.horizontal.Size = new System.Drawing.Size(160, 16);
            this.horizontal.TabIndex = 39;
            this.horizontal.Text = "Horizontal";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.xPos);
            this.groupBox2.Controls.Add(this.label15);
            this.groupBox2.Controls.Add(this.yPos);
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Controls.Add(this.width);
            this.groupBox2.Controls.Add(this.label17);
            this.groupBox2.Controls.Add(this.height);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Location = new System.Drawing.Point(16, 16);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(136, 136);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Location / Size";
            // 
            // xPos
            // 
            this.helpProvider.SetHelpString(this.xPos, "Sets the X (horizontal) location of the upper-left corner of the control.");
            this.xPos.Location = new System.Drawing.Point(72, 24);
            this.xPos.Name = "xPos";
            this.helpProvider.SetShowHelp(this.xPos, true);
            this.xPos.Size = new System.Drawing.Size(48, 20);
            this.xPos.TabIndex = 1;
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(8, 48);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(56, 16);
            this.label15.TabIndex = 0;
            this.label15.Text = "Y";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // yPos
            // 
            this.helpProvider.SetHelpString(this.yPos, "Sets the Y (vertical) location of the upper-left corner of the control.");
            this.yPos.Location = new System.Drawing.Point(72, 48);
            this.yPos.Name = "yPos";
            this.helpProvider.SetShowHelp(this.yPos, true);
            this.yPos.Size = new System.Drawing.Size(48, 20);
            this.yPos.TabIndex = 1;
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(8, 24);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(56, 16);
            this.label16.TabIndex = 0;
            this.label16.Text = "X";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // width
            // 
            this.helpProvider.SetHelpString(this.width, "Sets the horizontal size of the control.");
            this.width.Location = new System.Drawing.Point(72, 72);
            this.width.Name = "width";
            this.helpProvider.SetShowHelp(this.width, true);
            this.width.Size = new System.Drawing.Size(48, 20);
            this.width.TabIndex = 1;
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(8, 72);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(56, 16);
            this.label17.TabIndex = 0;
            this.label17.Text = "Width";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // height
            // 
            this.helpProvider.SetHelpString(this.height, "Sets the vertical size of the control.");
            this.height.Location = new System.Drawing.Point(72, 96);
            this.height.Name = "height";
            this.helpProvider.SetShowHelp(this.height, true);
            this.height.Size = new System.Drawing.Size(48, 20);
            this.height.TabIndex = 1;
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(8, 96);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(56, 16);
            this.label18.TabIndex = 0;
            this.label18.Text = "Height";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // anchorGroup
            // 
            this.anchorGroup.Controls.Add(this.anchorTop);
            this.anchorGroup.Controls.Add(this.anchorLeft);
            this.anchorGroup.Controls.Add(this.anchorRight);
            this.anchorGroup.Controls.Add(this.anchorBottom);
            this.anchorGroup.Location = new System.Drawing.Point(176, 16);
            this.anchorGroup.Name = "anchorGroup";
            this.anchorGroup.Size = new System.Drawing.Size(128, 136);
            this.anchorGroup.TabIndex = 4;
            this.anchorGroup.TabStop = false;
            this.anchorGroup.Text = "Anchor";
            // 
            // anchorTop
            // 
            this.helpProvider.SetHelpString(this.anchorTop, "Fixes the top of the control to its current position relative to the top of the P" +
                    "age.");
            this.anchorTop.Location = new System.Drawing.Point(24, 24);
            this.anchorTop.Name = "anchorTop";
            this.helpProvider.SetShowHelp(this.anchorTop, true);
            this.anchorTop.Size = new System.Drawing.Size(96, 16);
            this.anchorTop.TabIndex = 0;
            this.anchorTop.Text = "Top";
            // 
            // anchorLeft
            // 
            this.helpProvider.SetHelpString(this.anchorLeft, "Fixes the left edge of the control to its current position relative to the left s" +
                    "ide of the Page.");
            this.anchorLeft.Location = new System.Drawing.Point(24, 48);
            this.anchorLeft.Name = "anchorLeft";
            this.helpProvider.SetShowHelp(this.anchorLeft, true);
            this.anchorLeft.Size = new System.Drawing.Size(96, 16);
            this.anchorLeft.TabIndex = 0;
            this.anchorLeft.Text = "Left";
            // 
            // anchorRight
            // 
            this.helpProvider.SetHelpString(this.anchorRight, resources.GetString("anchorRight.HelpString"));
            this.anchorRight.Location = new System.Drawing.Point(24, 72);
            this.anchorRight.Name = "anchorRight";
            this.helpProvider.SetShowHelp(this.anchorRight, true);
            this.anchorRight.Size = new System.Drawing.Size(96, 16);
            this.anchorRight.TabIndex = 0;
            this.anchorRight.Text = "Right";
            // 
            // anchorBottom
            // 
            this.helpProvider.SetHelpString(this.anchorBottom, resources.GetString("anchorBottom.HelpString"));
            this.anchorBottom.Location = new System.Drawing.Point(24, 96);
            this.anchorBottom.Name = "anchorBottom";
            this.helpProvider.SetShowHelp(this.anchorBottom, true);
            this.anchorBottom.Size = new System.Drawing.Size(96, 16);
            this.anchorBottom.TabIndex = 0;
            this.anchorBottom.Text = "Bottom";
            // 
            // tabAppearance
            // 
            this.tabAppearance.Controls.Add(this.btnBackGround);
            this.tabAppearance.Controls.Add(this.label12);
            this.tabAppearance.Controls.Add(this.nSegments);
            this.tabAppearance.Controls.Add(this.editGradientStartColor);
            this.tabAppearance.Controls.Add(this.editGradientEndColor);
            this.tabAppearance.Controls.Add(this.gradientStartColorPanel);
            this.tabAppearance.Controls.Add(this.gradientEndColorPanel);
            this.tabAppearance.Controls.Add(this.borderStyle);
            this.tabAppearance.Controls.Add(this.label7);
            this.tabAppearance.Controls.Add(this.editBackgroundColor);
            this.tabAppearance.Controls.Add(this.backgroundColorPanel);
            this.tabAppearance.Controls.Add(this.gradientMode);
            this.tabAppearance.Controls.Add(this.label1);
            this.tabAppearance.Location = new System.Drawing.Point(4, 22);
            this.tabAppearance.Name = "tabAppearance";
            this.tabAppearance.Size = new System.Drawing.Size(448, 335);
            this.tabAppearance.TabIndex = 2;
            this.tabAppearance.Text = "Appearance";
            // 
            // btnBackGround
            // 
            this.btnBackGround.Location = new System.Drawing.Point(163, 128);
            this.btnBackGround.Name = "btnBackGround";
            this.btnBackGround.Size = new System.Drawing.Size(75, 23);
            this.btnBackGround.TabIndex = 41;
            this.btnBackGround.Text = "Default";
            this.btnBackGround.UseVisualStyleBackColor = true;
            this.btnBackGround.Click += new System.EventHandler(this.OnResetBackgroundColor);
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(8, 56);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(152, 16);
            this.label12.TabIndex = 38;
            this.label12.Text = "Number of Segments";
            this.label12.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // nSegments
            // 
            this.nSegments.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.helpProvider.SetHelpString(this.nSegments, "Sets the number of divisions that drawn over the full range of the meter. The val" +
                    "ue should be in the range 1 to 100. A value of 1 will show a single (continuous" +
                    ") color bar.");
            this.nSegments.Location = new System.Drawing.Point(8, 72);
            this.nSegments.Name = "nSegments";
            this.helpProvider.SetShowHelp(this.nSegments, true);
            this.nSegments.Size = new System.Drawing.Size(48, 20);
            this.nSegments.TabIndex = 40;
            // 
            // editGradientStartColor
            // 
            this.helpProvider.SetHelpString(this.editGradientStartColor, "Selects the starting color for the background gradient. If Gradient Background i" +
                    "s checked, the background will be gradually shaded from the statring color to t" +
                    "he ending color.");
            this.editGradientStartColor.Location = new System.Drawing.Point(8, 160);
            this.editGradientStartColor.Name = "editGradientStartColor";
            this.helpProvider.SetShowHelp(this.editGradientStartColor, true);
            this.editGradientStartColor.Size = new System.Drawing.Size(100, 24);
            this.editGradientStartColor.TabIndex = 20;
            this.editGradientStartColor.Text = "Gradient Start...";
            this.editGradientStartColor.Click += new System.EventHandler(this.OnEditGradientStartColor);
            // 
            // editGradientEndColor
            // 
            this.helpProvider.SetHelpString(this.editGradientEndColor, "Selects the ending color for the background gradient. If Gradient Background is" +
                    " checked, the background will be gradually shaded from the statring color to the" +
                    " ending color.");
            this.editGradientEndColor.Location = new System.Drawing.Point(8, 192);
            this.editGradientEndColor.Name = "editGradientEndColor";
            this.helpProvider.SetShowHelp(this.editGradientEndColor, true);
            this.editGradientEndColor.Size = new System.Drawing.Size(100, 24);
            this.editGradientEndColor.TabIndex = 19;
            this.editGradientEndColor.Text = "Gradient End...";
            this.editGradientEndColor.Click += new System.EventHandler(this.OnEditGradientEndColor);
            // 
            // gradientStartColorPanel
            // 
            this.gradientStartColorPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.helpProvider.SetHelpString(this.gradientStartColorPanel, "Shows the color used for the starting background gradient.");
            this.gradientStartColorPanel.Location = new System.Drawing.Point(120, 160);
            this.gradientStartColorPanel.Name = "gradientStartColorPanel";
            this.helpProvider.SetShowHelp(this.gradientStartColorPanel, true);
            this.gradientStartColorPanel.Size = new System.Drawing.Size(24, 24);
            this.gradientStartColorPanel.TabIndex = 22;
            // 
            // gradientEndColorPanel
            // 
            this.gradientEndColorPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.helpProvider.SetHelpString(this.gradientEndColorPanel, "Shows the color used for the ending background gradient.");
            this.gradientEndColorPanel.Location = new System.Drawing.Point(120, 192);
            this.gradientEndColorPanel.Name = "gradientEndColorPanel";
            this.helpProvider.SetShowHelp(this.gradientEndColorPanel, true);
            this.gradientEndColorPanel.Size = new System.Drawing.Size(24, 24);
            this.gradientEndColorPanel.TabIndex = 21;
            // 
            // borderStyle
            // 
            this.borderStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.helpProvider.SetHelpString(this.borderStyle, "Selects the type of border that is drawn around the control.");
            this.borderStyle.Location = new System.Drawing.Point(8, 24);
            this.borderStyle.Name = "borderStyle";
            this.helpProvider.SetShowHelp(this.borderStyle, true);
            this.borderStyle.Size = new System.Drawing.Size(128, 21);
            this.borderStyle.TabIndex = 15;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(8, 8);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(128, 16);
            this.label7.TabIndex = 14;
            this.label7.Text = "Border Style";
            this.label7.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // editBackgroundColor
            // 
            this.helpProvider.SetHelpString(this.editBackgroundColor, "Selects the color used to fill the control\'s background.");
            this.editBackgroundColor.Location = new System.Drawing.Point(8, 128);
            this.editBackgroundColor.Name = "editBackgroundColor";
            this.helpProvider.SetShowHelp(this.editBackgroundColor, true);
            this.editBackgroundColor.Size = new System.Drawing.Size(100, 24);
            this.editBackgroundColor.TabIndex = 5;
            this.editBackgroundColor.Text = "Background...";
            this.editBackgroundColor.Click += new System.EventHandler(this.OnEditBackgroundColor);
            // 
            // backgroundColorPanel
            // 
            this.backgroundColorPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.helpProvider.SetHelpString(this.backgroundColorPanel, "Shows the color of the currently selected background.");
            this.backgroundColorPanel.Location = new System.Drawing.Point(120, 128);
            this.backgroundColorPanel.Name = "backgroundColorPanel";
            this.helpProvider.SetShowHelp(this.backgroundColorPanel, true);
            this.backgroundColorPanel.Size = new System.Drawing.Size(24, 24);
            this.backgroundColorPanel.TabIndex = 12;
            // 
            // gradientMode
            // 
            this.gradientMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.helpProvider.SetHelpString(this.gradientMode, "Sets the gradient direction for the background gradient.");
            this.gradientMode.Location = new System.Drawing.Point(160, 160);
            this.gradientMode.Name = "gradientMode";
            this.helpProvider.SetShowHelp(this.gradientMode, true);
            this.gradientMode.Size = new System.Drawing.Size(152, 21);
            this.gradientMode.TabIndex = 15;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(160, 144);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(152, 16);
            this.label1.TabIndex = 14;
            this.label1.Text = "Gradient Direction";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // btnApply
            // 
            this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.helpProvider.SetHelpString(this.btnApply, "Updates the control with any properties that have been changed without closing th" +
                    "e dialog.");
            this.btnApply.Location = new System.Drawing.Point(472, 28);
            this.btnApply.Name = "btnApply";
            this.helpProvider.SetShowHelp(this.btnApply, true);
            this.btnApply.Size = new System.Drawing.Size(75, 23);
            this.btnApply.TabIndex = 0;
            this.btnApply.Text = "Apply";
            this.btnApply.Click += new System.EventHandler(this.OnApply);
            // 
            // btnTrigEdit
            // 
            this.btnTrigEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTrigEdit.Location = new System.Drawing.Point(336, 297);
            this.btnTrigEdit.Name = "btnTrigEdit";
            this.btnTrigEdit.Size = new System.Drawing.Size(104, 20);
            this.btnTrigEdit.TabIndex = 32;
            this.btnTrigEdit.Text = "Edit Triggers";
            this.btnTrigEdit.Click += new System.EventHandler(this.OnEditMeterTrigger);
            // 
            // PageMeterPropertiesDlg
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(554, 376);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnApply);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PageMeterPropertiesDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Meter Properties";
            this.Load += new System.EventHandler(this.OnLoad);
            this.tabControl.ResumeLayout(false);
            this.tabGeneral.ResumeLayout(false);
            this.tabGeneral.PerformLayout();
            this.tabLayout.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.anchorGroup.ResumeLayout(false);
            this.tabAppearance.ResumeLayout(false);
            this.tabAppearance.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Changes only the panel's color when the picker returns OK. The meter's BackColor is set
        /// later by UnLoad.
        /// </summary>
        private void OnEditBackgroundColor(object sender, EventArgs e)
        {
            PageControlColorDlg dlg = new PageControlColorDlg(backgroundColorPanel.BackColor);
            if(dlg.ShowDialog() == DialogResult.OK)
            {
                backgroundColorPanel.BackColor = dlg.Color;
            }
        }

        /// <summary>
        /// Resets the background panel to the color that ColorFromName returns for "Control". As
        /// with the picker, the meter changes only on OK or Apply.
        /// </summary>
        private void OnResetBackgroundColor(object sender, EventArgs e)
        {
            backgroundColorPanel.BackColor = PageControl.ColorFromName("Control");
        }

        private void OnEditGradientStartColor(object sender, EventArgs e)
        {
            PageControlColorDlg dlg = new PageControlColorDlg(gradientStartColorPanel.BackColor);
            if(dlg.ShowDialog() == DialogResult.OK)
            {
                gradientStartColorPanel.BackColor = dlg.Color;
            }
        }

        private void OnEditGradientEndColor(object sender, EventArgs e)
        {
            PageControlColorDlg dlg = new PageControlColorDlg(gradientEndColorPanel.BackColor);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                gradientEndColorPanel.BackColor = dlg.Color;
            }
        }

        /// <summary>
        /// Opens the trigger editor on the meter itself, outside the IsValid and UnLoad path used
        /// by the other fields.
        /// </summary>
        private void OnEditMeterTrigger(object sender, EventArgs e)
        {
            meter.TriggerVariable.OnEditor();
        }

        /// <summary>
        /// An empty result from SelectVariable leaves the field as it was. Any other result
        /// replaces the text.
        /// </summary>
        private void OnSelectVariable(object sender, EventArgs e)
        {
            string s = application.SelectVariable(variable.Text);
            if (s.Length != 0)
            {
                variable.Text = s;
            }
        }

        /// <summary>
        /// Replaces the minimum text with the chosen variable name, in place of a constant. Empty
        /// means no change.
        /// </summary>
        private void OnSelectMinimum(object sender, EventArgs e)
        {
            string s = application.SelectVariable(minimum.Text);
            if (s.Length != 0)
            {
                minimum.Text = s;
            }
        }

        /// <summary>
        /// Same as OnSelectMinimum, but for the maximum field.
        /// </summary>
        private void OnSelectMaximum(object sender, EventArgs e)
        {
            string s = application.SelectVariable(maximum.Text);
            if (s.Length != 0)
            {
                maximum.Text = s;
            }
        }

        /// <summary>
        /// Checks the name, the position and size and the segment count, and stops at the first
        /// failure. The name
        /// must be non-empty and contain no space character; other whitespace is not tested.
        /// </summary>
        private bool IsValid()
        {
            // A name such as "my meter" fails here, and so does an empty name.
            if (name.Text.Length == 0 || (name.Text.IndexOf(' ') >= 0))
            {
                PropertyValidationError(sIllegalName);
                return false;
            }

            // The parsed values are thrown away; only whether each parses is checked. Negative
            // positions and zero sizes pass.
            int n;
            if (!int.TryParse(xPos.Text, out n) || !int.TryParse(yPos.Text, out n) ||
                !int.TryParse(width.Text, out n) || !int.TryParse(height.Text, out n))
            {
                PropertyValidationError(sIllegalLayout);
                return false;
            }
            // Short-circuit evaluation means the range test sees the parsed count. "0" and "101"
            // fail; "1" and "100" pass.
            if (!int.TryParse(nSegments.Text, out n) || n < 1 || n > 100)
            {
                PropertyValidationError(sIllegalNsegments);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Shows the message modally over this dialog with a stop icon. Callers return false
        /// straight after it.
        /// </summary>
        private void PropertyValidationError(string s)
        {
            MessageBox.Show(this, s, sInvalidCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// btnOK's DialogResult closes the form after this handler runs. Setting it to None on
        /// failure keeps the dialog open with the user's entries intact.
        /// </summary>
        private void OnOK(object sender, EventArgs e)
        {
            if (IsValid())
            {
                UnLoad();
            }
            else
            {
                DialogResult = DialogResult.None;
            }
        }

        private void OnApply(object sender, EventArgs e)
        {
            // Applies the changes without closing the dialog. A failed check only shows the
            // message.
            if (IsValid())
            {
                UnLoad();
                // The meter has already been updated, so Cancel can no longer undo it; the button
                // is renamed to match, with C as its access key.
                this.btnCancel.Text = "&Close";
            }
        }
    }
}
