/*
 * A Windows Forms user control that lays out an oscilloscope-style display: a toolbar of mode,
 * channel, view and file buttons, a plot panel filling the middle, a bottom strip of scale, offset
 * and timebase sliders with scaling range choices, and a status bar for mode, time, trigger and
 * channel readouts. The constructor builds the whole layout through InitializeComponent and
 * attaches no event handlers. The internal fields let other code in the assembly react to the
 * controls and update the displays.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Melvanex.ExControls
{
    public class ExScope : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Holds the toolbar icons read from the resource stream. Buttons pick icons by ImageIndex,
        /// so reordering the images changes which icon each button shows.
        /// </summary>
        private System.Windows.Forms.ImageList imageList;
        /// <summary>
        /// mainPlot is added to this panel first so that it fills whatever space the docked
        /// toolbar, status bar and panel1 leave.
        /// </summary>
        internal System.Windows.Forms.Panel mainPanel;
        internal System.Windows.Forms.ToolBar toolBar;
        private System.Windows.Forms.ToolBarButton tbbScopeControlDlg;
        /// <summary>
        /// Each toolbar button has a string Tag such as StopMode or CH1, which lets a click handler
        /// tell the buttons apart. Renaming a Tag changes that identity.
        /// </summary>
        internal System.Windows.Forms.ToolBarButton tbbModeStop;
        internal System.Windows.Forms.ToolBarButton tbbModeNormal;
        internal System.Windows.Forms.ToolBarButton tbbModeAuto;
        internal System.Windows.Forms.ToolBarButton tbbModeSingle;
        internal System.Windows.Forms.ToolBarButton tbbCh1;
        internal System.Windows.Forms.ToolBarButton tbbCh2;
        internal System.Windows.Forms.ToolBarButton tbbCh3;
        internal System.Windows.Forms.ToolBarButton tbbCh4;
        private System.Windows.Forms.ToolBarButton tbbSpacer1;
        private System.Windows.Forms.ToolBarButton tbbSpacer2;
        private System.Windows.Forms.ToolBarButton tbbSpacer3;
        internal System.Windows.Forms.ToolBarButton tbbGrid;
        internal System.Windows.Forms.ToolBarButton tbbLegend;
        private System.Windows.Forms.ToolBarButton tbbSpacer0;
        /// <summary>
        /// This button starts hidden and shares channel 1's image index 6.
        /// </summary>
        internal System.Windows.Forms.ToolBarButton tbbDCh;
        private System.Windows.Forms.ToolBarButton tbbSpacer4;
        internal System.Windows.Forms.ToolBarButton tbbPause;
        /// <summary>
        /// The Backward and Foreward buttons both start disabled.
        /// </summary>
        internal System.Windows.Forms.ToolBarButton tbbBackward;
        internal System.Windows.Forms.ToolBarButton tbbForeward;
        internal System.Windows.Forms.ToolBarButton tbbPlotMode;
        private System.Windows.Forms.ToolBarButton tbbSave;
        private System.Windows.Forms.ToolBarButton tbbLoad;
        private System.Windows.Forms.ToolBarButton tbbPrint;
        /// <summary>
        /// The trigger panel and the four channel panels are OwnerDraw, so they show nothing unless
        /// a DrawItem handler paints them.
        /// </summary>
        internal System.Windows.Forms.StatusBar statusBar;
        private System.Windows.Forms.StatusBarPanel statusBarSpacer0;
        internal System.Windows.Forms.StatusBarPanel statusPanelMode;
        internal System.Windows.Forms.StatusBarPanel statusPanelTime;
        private System.Windows.Forms.StatusBarPanel statusBarSpacer1;
        internal System.Windows.Forms.StatusBarPanel statusPanelTrigger;
        internal System.Windows.Forms.StatusBarPanel statusPanelSpring;
        internal System.Windows.Forms.StatusBarPanel statusPanelCh1;
        internal System.Windows.Forms.StatusBarPanel statusPanelCh2;
        internal System.Windows.Forms.StatusBarPanel statusPanelCh3;
        internal System.Windows.Forms.StatusBarPanel statusPanelCh4;
        internal System.Windows.Forms.Panel panel1;
        internal System.Windows.Forms.Panel mainPlot;
        internal System.Windows.Forms.CheckBox cbAutoScale;
        /// <summary>
        /// The scale slider runs from 1 to 300 and starts at 1. The offset slider runs from -100 to
        /// 100 with a tick every 10. tbTime runs from 0 to 12 in steps of 1.
        /// </summary>
        internal System.Windows.Forms.TrackBar scale;
        private System.Windows.Forms.Label label1;
        internal System.Windows.Forms.TrackBar offset;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        internal System.Windows.Forms.TrackBar tbTime;
        internal System.Windows.Forms.Button btnDispChannel;
        internal System.Windows.Forms.Label lblDisplayChannel;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// These four buttons share groupBox1, so at most one is checked. None is checked at start.
        /// </summary>
        internal System.Windows.Forms.RadioButton rbLarge;
        internal System.Windows.Forms.RadioButton rbMedium;
        internal System.Windows.Forms.RadioButton rbSmall;
        internal System.Windows.Forms.RadioButton rbMSmall;
        /// <summary>
        /// The upload button starts disabled.
        /// </summary>
        internal System.Windows.Forms.Button upLoadBtn;
        /// <summary>
        /// Owns the image list, so disposing the container also releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public ExScope()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // disposing is false when called from a finalizer, where managed members must not be
            // touched.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExScope));
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.mainPanel = new System.Windows.Forms.Panel();
            this.mainPlot = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.upLoadBtn = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbMSmall = new System.Windows.Forms.RadioButton();
            this.rbLarge = new System.Windows.Forms.RadioButton();
            this.rbMedium = new System.Windows.Forms.RadioButton();
            this.rbSmall = new System.Windows.Forms.RadioButton();
            this.lblDisplayChannel = new System.Windows.Forms.Label();
            this.btnDispChannel = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.tbTime = new System.Windows.Forms.TrackBar();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.offset = new System.Windows.Forms.TrackBar();
            this.scale = new System.Windows.Forms.TrackBar();
            this.cbAutoScale = new System.Windows.Forms.CheckBox();
            this.statusBar = new System.Windows.Forms.StatusBar();
            this.statusBarSpacer0 = new System.Windows.Forms.StatusBarPanel();
            this.statusPanelMode = new System.Windows.Forms.StatusBarPanel();
            this.statusPanelTime = new System.Windows.Forms.StatusBarPanel();
            this.statusBarSpacer1 = new System.Windows.Forms.StatusBarPanel();
            this.statusPanelTrigger = new System.Windows.Forms.StatusBarPanel();
            this.statusPanelSpring = new System.Windows.Forms.StatusBarPanel();
            this.statusPanelCh1 = new System.Windows.Forms.StatusBarPanel();
            this.statusPanelCh2 = new System.Windows.Forms.StatusBarPanel();
            this.statusPanelCh3 = new System.Windows.Forms.StatusBarPanel();
            this.statusPanelCh4 = new System.Windows.Forms.StatusBarPanel();
            this.toolBar = new System.Windows.Forms.ToolBar();
            this.tbbSpacer0 = new System.Windows.Forms.ToolBarButton();
            this.tbbScopeControlDlg = new System.Windows.Forms.ToolBarButton();
            this.tbbSpacer1 = new System.Windows.Forms.ToolBarButton();
            this.tbbModeStop = new System.Windows.Forms.ToolBarButton();
            this.tbbModeNormal = new System.Windows.Forms.ToolBarButton();
            this.tbbModeAuto = new System.Windows.Forms.ToolBarButton();
            this.tbbModeSingle = new System.Windows.Forms.ToolBarButton();
            this.tbbSpacer2 = new System.Windows.Forms.ToolBarButton();
            this.tbbCh1 = new System.Windows.Forms.ToolBarButton();
            this.tbbCh2 = new System.Windows.Forms.ToolBarButton();
            this.tbbCh3 = new System.Windows.Forms.ToolBarButton();
            this.tbbCh4 = new System.Windows.Forms.ToolBarButton();
            this.tbbSpacer3 = new System.Windows.Forms.ToolBarButton();
            this.tbbGrid = new System.Windows.Forms.ToolBarButton();
            this.tbbLegend = new System.Windows.Forms.ToolBarButton();
            this.tbbDCh = new System.Windows.Forms.ToolBarButton();
            this.tbbSpacer4 = new System.Windows.Forms.ToolBarButton();
            this.tbbPause = new System.Windows.Forms.ToolBarButton();
            this.tbbBackward = new System.Windows.Forms.ToolBarButton();
            this.tbbForeward = new System.Windows.Forms.ToolBarButton();
            this.tbbPlotMode = new System.Windows.Forms.ToolBarButton();
            this.tbbSave = new System.Windows.Forms.ToolBarButton();
            this.tbbLoad = new System.Windows.Forms.ToolBarButton();
            this.tbbPrint = new System.Windows.Forms.ToolBarButton();
            this.mainPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.offset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarSpacer0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusPanelMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusPanelTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarSpacer1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusPanelTrigger)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusPanelSpring)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusPanelCh1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusPanelCh2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusPanelCh3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusPanelCh4)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "");
            this.imageList.Images.SetKeyName(1, "");
            this.imageList.Images.SetKeyName(2, "");
            this.imageList.Images.SetKeyName(3, "");
            this.imageList.Images.SetKeyName(4, "");
            this.imageList.Images.SetKeyName(5, "");
            this.imageList.Images.SetKeyName(6, "");
            this.imageList.Images.SetKeyName(7, "");
            this.imageList.Images.SetKeyName(8, "");
            this.imageList.Images.SetKeyName(9, "");
            this.imageList.Images.SetKeyName(10, "");
            this.imageList.Images.SetKeyName(11, "CDPAUSE.ICO");
            this.imageList.Images.SetKeyName(12, "ARW01LT.ICO");
            this.imageList.Images.SetKeyName(13, "ARW01RT.ICO");
            this.imageList.Images.SetKeyName(14, "GRAPH04.ICO");
            this.imageList.Images.SetKeyName(15, "ARW06UP.ICO");
            this.imageList.Images.SetKeyName(16, "ARW06DN.ICO");
            this.imageList.Images.SetKeyName(17, "DISK03.ICO");
            this.imageList.Images.SetKeyName(18, "OPEN.ICO");
            this.imageList.Images.SetKeyName(19, "PRINT.BMP");
            // 
            // mainPanel
            // 
            this.mainPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.mainPanel.Controls.Add(this.mainPlot);
            this.mainPanel.Controls.Add(this.panel1);
            this.mainPanel.Controls.Add(this.statusBar);
            this.mainPanel.Controls.Add(this.toolBar);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(496, 444);
            this.mainPanel.TabIndex = 0;
            // 
            // mainPlot
            // 
            this.mainPlot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPlot.ForeColor = System.Drawing.SystemColors.ControlText;
            this.mainPlot.Location = new System.Drawing.Point(0, 26);
            this.mainPlot.Name = "mainPlot";
            this.mainPlot.Size = new System.Drawing.Size(492, 301);
            this.mainPlot.TabIndex = 16;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.upLoadBtn);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.lblDisplayChannel);
            this.panel1.Controls.Add(this.btnDispChannel);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.tbTime);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.offset);
            this.panel1.Controls.Add(this.scale);
            this.panel1.Controls.Add(this.cbAutoScale);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.panel1.Location = new System.Drawing.Point(0, 327);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(492, 87);
            this.panel1.TabIndex = 2;
            // 
            // upLoadBtn
            // 
            this.upLoadBtn.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.upLoadBtn.Enabled = false;
            this.upLoadBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.upLoadBtn.ForeColor = System.Drawing.Color.Green;
            this.upLoadBtn.Location = new System.Drawing.Point(404, 23);
            this.upLoadBtn.Name = "upLoadBtn";
            this.upLoadBtn.Size = new System.Drawing.Size(68, 38);
            this.upLoadBtn.TabIndex = 10;
            this.upLoadBtn.Text = "Upload";
            this.upLoadBtn.UseVisualStyleBackColor = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbMSmall);
            this.groupBox1.Controls.Add(this.rbLarge);
            this.groupBox1.Controls.Add(this.rbMedium);
            this.groupBox1.Controls.Add(this.rbSmall);
            this.groupBox1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBox1.Location = new System.Drawing.Point(92, -2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(113, 88);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Scaling";
            // 
            // rbMSmall
            // 
            this.rbMSmall.AutoSize = true;
            this.rbMSmall.Location = new System.Drawing.Point(7, 32);
            this.rbMSmall.Name = "rbMSmall";
            this.rbMSmall.Size = new System.Drawing.Size(64, 17);
            this.rbMSmall.TabIndex = 3;
            this.rbMSmall.TabStop = true;
            this.rbMSmall.Text = "0.1 - 5.0";
            this.rbMSmall.UseVisualStyleBackColor = true;
            // 
            // rbLarge
            // 
            this.rbLarge.AutoSize = true;
            this.rbLarge.Location = new System.Drawing.Point(7, 68);
            this.rbLarge.Name = "rbLarge";
            this.rbLarge.Size = new System.Drawing.Size(82, 17);
            this.rbLarge.TabIndex = 2;
            this.rbLarge.TabStop = true;
            this.rbLarge.Text = "10.0 - 500.0";
            this.rbLarge.UseVisualStyleBackColor = true;
            // 
            // rbMedium
            // 
            this.rbMedium.AutoSize = true;
            this.rbMedium.Location = new System.Drawing.Point(7, 50);
            this.rbMedium.Name = "rbMedium";
            this.rbMedium.Size = new System.Drawing.Size(70, 17);
            this.rbMedium.TabIndex = 1;
            this.rbMedium.TabStop = true;
            this.rbMedium.Text = "1.0 - 50.0";
            this.rbMedium.UseVisualStyleBackColor = true;
            // 
            // rbSmall
            // 
            this.rbSmall.AutoSize = true;
            this.rbSmall.Location = new System.Drawing.Point(7, 14);
            this.rbSmall.Name = "rbSmall";
            this.rbSmall.Size = new System.Drawing.Size(70, 17);
            this.rbSmall.TabIndex = 0;
            this.rbSmall.TabStop = true;
            this.rbSmall.Text = "0.01 - 0.5";
            this.rbSmall.UseVisualStyleBackColor = true;
            // 
            // lblDisplayChannel
            // 
            this.lblDisplayChannel.AutoSize = true;
            this.lblDisplayChannel.Location = new System.Drawing.Point(-1, 64);
            this.lblDisplayChannel.Name = "lblDisplayChannel";
            this.lblDisplayChannel.Size = new System.Drawing.Size(83, 13);
            this.lblDisplayChannel.TabIndex = 8;
            this.lblDisplayChannel.Text = "Display Channel";
            // 
            // btnDispChannel
            // 
            this.btnDispChannel.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.btnDispChannel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDispChannel.ForeColor = System.Drawing.Color.MediumBlue;
            this.btnDispChannel.Location = new System.Drawing.Point(17, 23);
            this.btnDispChannel.Name = "btnDispChannel";
            this.btnDispChannel.Size = new System.Drawing.Size(42, 38);
            this.btnDispChannel.TabIndex = 7;
            this.btnDispChannel.Text = "1";
            this.btnDispChannel.UseVisualStyleBackColor = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(327, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Timebase";
            // 
            // tbTime
            // 
            this.tbTime.LargeChange = 1;
            this.tbTime.Location = new System.Drawing.Point(330, 22);
            this.tbTime.Maximum = 12;
            this.tbTime.Name = "tbTime";
            this.tbTime.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.tbTime.Size = new System.Drawing.Size(45, 55);
            this.tbTime.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(276, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Offset";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(225, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Scale";
            // 
            // offset
            // 
            this.offset.Location = new System.Drawing.Point(279, 22);
            this.offset.Maximum = 100;
            this.offset.Minimum = -100;
            this.offset.Name = "offset";
            this.offset.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.offset.Size = new System.Drawing.Size(45, 55);
            this.offset.TabIndex = 2;
            this.offset.TickFrequency = 10;
            // 
            // scale
            // 
            this.scale.Location = new System.Drawing.Point(228, 22);
            this.scale.Maximum = 300;
            this.scale.Minimum = 1;
            this.scale.Name = "scale";
            this.scale.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.scale.Size = new System.Drawing.Size(45, 55);
            this.scale.TabIndex = 1;
            this.scale.TickFrequency = 30;
            this.scale.Value = 1;
            // 
            // cbAutoScale
            // 
            this.cbAutoScale.AutoSize = true;
            this.cbAutoScale.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbAutoScale.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cbAutoScale.Location = new System.Drawing.Point(3, 6);
            this.cbAutoScale.Name = "cbAutoScale";
            this.cbAutoScale.Size = new System.Drawing.Size(83, 17);
            this.cbAutoScale.TabIndex = 0;
            this.cbAutoScale.Text = "Auto Scaling";
            this.cbAutoScale.UseVisualStyleBackColor = true;
            // 
            // statusBar
            // 
            this.statusBar.Location = new System.Drawing.Point(0, 414);
            this.statusBar.Name = "statusBar";
            this.statusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.statusBarSpacer0,
            this.statusPanelMode,
            this.statusPanelTime,
            this.statusBarSpacer1,
            this.statusPanelTrigger,
            this.statusPanelSpring,
            this.statusPanelCh1,
            this.statusPanelCh2,
            this.statusPanelCh3,
            this.statusPanelCh4});
            this.statusBar.ShowPanels = true;
            this.statusBar.Size = new System.Drawing.Size(492, 26);
            this.statusBar.SizingGrip = false;
            this.statusBar.TabIndex = 14;
            // 
            // statusBarSpacer0
            // 
            this.statusBarSpacer0.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
            this.statusBarSpacer0.MinWidth = 4;
            this.statusBarSpacer0.Name = "statusBarSpacer0";
            this.statusBarSpacer0.Width = 4;
            // 
            // statusPanelMode
            // 
            this.statusPanelMode.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
            this.statusPanelMode.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
            this.statusPanelMode.Name = "statusPanelMode";
            this.statusPanelMode.Text = "STOP";
            this.statusPanelMode.ToolTipText = "Current scope operational mode";
            this.statusPanelMode.Width = 45;
            // 
            // statusPanelTime
            // 
            this.statusPanelTime.MinWidth = 40;
            this.statusPanelTime.Name = "statusPanelTime";
            this.statusPanelTime.Width = 40;
            // 
            // statusBarSpacer1
            // 
            this.statusBarSpacer1.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
            this.statusBarSpacer1.Name = "statusBarSpacer1";
            this.statusBarSpacer1.Width = 10;
            // 
            // statusPanelTrigger
            // 
            this.statusPanelTrigger.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
            this.statusPanelTrigger.MinWidth = 20;
            this.statusPanelTrigger.Name = "statusPanelTrigger";
            this.statusPanelTrigger.Style = System.Windows.Forms.StatusBarPanelStyle.OwnerDraw;
            this.statusPanelTrigger.ToolTipText = "Trigger active";
            this.statusPanelTrigger.Width = 20;
            // 
            // statusPanelSpring
            // 
            this.statusPanelSpring.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.statusPanelSpring.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
            this.statusPanelSpring.MinWidth = 4;
            this.statusPanelSpring.Name = "statusPanelSpring";
            this.statusPanelSpring.Width = 53;
            // 
            // statusPanelCh1
            // 
            this.statusPanelCh1.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.statusPanelCh1.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
            this.statusPanelCh1.MinWidth = 0;
            this.statusPanelCh1.Name = "statusPanelCh1";
            this.statusPanelCh1.Style = System.Windows.Forms.StatusBarPanelStyle.OwnerDraw;
            this.statusPanelCh1.Width = 80;
            // 
            // statusPanelCh2
            // 
            this.statusPanelCh2.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.statusPanelCh2.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
            this.statusPanelCh2.MinWidth = 0;
            this.statusPanelCh2.Name = "statusPanelCh2";
            this.statusPanelCh2.Style = System.Windows.Forms.StatusBarPanelStyle.OwnerDraw;
            this.statusPanelCh2.Width = 80;
            // 
            // statusPanelCh3
            // 
            this.statusPanelCh3.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.statusPanelCh3.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
            this.statusPanelCh3.MinWidth = 0;
            this.statusPanelCh3.Name = "statusPanelCh3";
            this.statusPanelCh3.Style = System.Windows.Forms.StatusBarPanelStyle.OwnerDraw;
            this.statusPanelCh3.Width = 80;
            // 
            // statusPanelCh4
            // 
            this.statusPanelCh4.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.statusPanelCh4.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
            this.statusPanelCh4.MinWidth = 0;
            this.statusPanelCh4.Name = "statusPanelCh4";
            this.statusPanelCh4.Style = System.Windows.Forms.StatusBarPanelStyle.OwnerDraw;
            this.statusPanelCh4.Width = 80;
            // 
            // toolBar
            // 
            this.toolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.tbbSpacer0,
            this.tbbScopeControlDlg,
            this.tbbSpacer1,
            this.tbbModeStop,
            this.tbbModeNormal,
            this.tbbModeAuto,
            this.tbbModeSingle,
            this.tbbSpacer2,
            this.tbbCh1,
            this.tbbCh2,
            this.tbbCh3,
            this.tbbCh4,
            this.tbbSpacer3,
            this.tbbGrid,
            this.tbbLegend,
            this.tbbDCh,
            this.tbbSpacer4,
            this.tbbPause,
            this.tbbBackward,
            this.tbbForeward,
            this.tbbPlotMode,
            this.tbbSave,
            this.tbbLoad,
            this.tbbPrint});
            this.toolBar.Divider = false;
            this.toolBar.DropDownArrows = true;
            this.toolBar.ImageList = this.imageList;
            this.toolBar.Location = new System.Drawing.Point(0, 0);
            this.toolBar.Name = "toolBar";
            this.toolBar.ShowToolTips = true;
            this.toolBar.Size = new System.Drawing.Size(492, 26);
            this.toolBar.TabIndex = 13;
            // 
            // tbbSpacer0
            // 
            this.tbbSpacer0.Name = "tbbSpacer0";
            this.tbbSpacer0.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbScopeControlDlg
            // 
            this.tbbScopeControlDlg.ImageIndex = 2;
            this.tbbScopeControlDlg.Name = "tbbScopeControlDlg";
            this.tbbScopeControlDlg.Tag = "ScopeControlDlg";
            this.tbbScopeControlDlg.ToolTipText = "Toggles display of the Control Panel";
            // 
            // tbbSpacer1
            // 
            this.tbbSpacer1.Name = "tbbSpacer1";
            this.tbbSpacer1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbModeStop
            // 
            this.tbbModeStop.ImageIndex = 3;
            this.tbbModeStop.Name = "tbbModeStop";
            this.tbbModeStop.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.tbbModeStop.Tag = "StopMode";
            this.tbbModeStop.ToolTipText = "Stops scope acquisition";
            // 
            // tbbModeNormal
            // 
            this.tbbModeNormal.ImageIndex = 0;
            this.tbbModeNormal.Name = "tbbModeNormal";
            this.tbbModeNormal.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.tbbModeNormal.Tag = "NormalMode";
            this.tbbModeNormal.ToolTipText = "Start free-running channel acquisition";
            // 
            // tbbModeAuto
            // 
            this.tbbModeAuto.ImageIndex = 5;
            this.tbbModeAuto.Name = "tbbModeAuto";
            this.tbbModeAuto.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.tbbModeAuto.Tag = "AutoMode";
            this.tbbModeAuto.ToolTipText = "Retriggerable sweep display (if trigger is inactive operates the same as Normal M" +
                "ode).";
            // 
            // tbbModeSingle
            // 
            this.tbbModeSingle.ImageIndex = 4;
            this.tbbModeSingle.Name = "tbbModeSingle";
            this.tbbModeSingle.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.tbbModeSingle.Tag = "SingleMode";
            this.tbbModeSingle.ToolTipText = "Single sweep (waits for trigger if trigger is active)";
            // 
            // tbbSpacer2
            // 
            this.tbbSpacer2.Name = "tbbSpacer2";
            this.tbbSpacer2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbCh1
            // 
            this.tbbCh1.ImageIndex = 6;
            this.tbbCh1.Name = "tbbCh1";
            this.tbbCh1.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.tbbCh1.Tag = "CH1";
            this.tbbCh1.ToolTipText = "Toggle display of Channel 1";
            // 
            // tbbCh2
            // 
            this.tbbCh2.ImageIndex = 7;
            this.tbbCh2.Name = "tbbCh2";
            this.tbbCh2.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.tbbCh2.Tag = "CH2";
            this.tbbCh2.ToolTipText = "Toggle display of Channel 2";
            // 
            // tbbCh3
            // 
            this.tbbCh3.ImageIndex = 8;
            this.tbbCh3.Name = "tbbCh3";
            this.tbbCh3.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.tbbCh3.Tag = "CH3";
            this.tbbCh3.ToolTipText = "Toggle display of Channel 3";
            // 
            // tbbCh4
            // 
            this.tbbCh4.ImageIndex = 9;
            this.tbbCh4.Name = "tbbCh4";
            this.tbbCh4.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.tbbCh4.Tag = "CH4";
            this.tbbCh4.ToolTipText = "Toggle display of Channel 4";
            // 
            // tbbSpacer3
            // 
            this.tbbSpacer3.Name = "tbbSpacer3";
            this.tbbSpacer3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbGrid
            // 
            this.tbbGrid.ImageIndex = 1;
            this.tbbGrid.Name = "tbbGrid";
            this.tbbGrid.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.tbbGrid.Tag = "Grid";
            this.tbbGrid.ToolTipText = "Toggles display of the X-Y grid";
            // 
            // tbbLegend
            // 
            this.tbbLegend.ImageIndex = 10;
            this.tbbLegend.Name = "tbbLegend";
            this.tbbLegend.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.tbbLegend.Tag = "Legend";
            this.tbbLegend.ToolTipText = "Toggles display of informational legend";
            // 
            // tbbDCh
            // 
            this.tbbDCh.ImageIndex = 6;
            this.tbbDCh.Name = "tbbDCh";
            this.tbbDCh.Tag = "DCH";
            this.tbbDCh.ToolTipText = "Toggle which channel to display";
            this.tbbDCh.Visible = false;
            // 
            // tbbSpacer4
            // 
            this.tbbSpacer4.Name = "tbbSpacer4";
            this.tbbSpacer4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbPause
            // 
            this.tbbPause.ImageIndex = 11;
            this.tbbPause.Name = "tbbPause";
            this.tbbPause.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.tbbPause.Tag = "Pause";
            this.tbbPause.ToolTipText = "Pause the time index for the scope";
            // 
            // tbbBackward
            // 
            this.tbbBackward.Enabled = false;
            this.tbbBackward.ImageIndex = 12;
            this.tbbBackward.Name = "tbbBackward";
            this.tbbBackward.Tag = "Backward";
            this.tbbBackward.ToolTipText = "Scroll scope backward half view width";
            // 
            // tbbForeward
            // 
            this.tbbForeward.Enabled = false;
            this.tbbForeward.ImageIndex = 13;
            this.tbbForeward.Name = "tbbForeward";
            this.tbbForeward.Tag = "Foreward";
            this.tbbForeward.ToolTipText = "Scroll scope forward half view width";
            // 
            // tbbPlotMode
            // 
            this.tbbPlotMode.ImageIndex = 14;
            this.tbbPlotMode.Name = "tbbPlotMode";
            this.tbbPlotMode.Tag = "PlotMode";
            this.tbbPlotMode.ToolTipText = "Plot Channels vs time or Channel 1 vs Channel 2";
            // 
            // tbbSave
            // 
            this.tbbSave.ImageIndex = 17;
            this.tbbSave.Name = "tbbSave";
            this.tbbSave.Tag = "Save";
            this.tbbSave.ToolTipText = "Save the data to a file";
            // 
            // tbbLoad
            // 
            this.tbbLoad.ImageIndex = 18;
            this.tbbLoad.Name = "tbbLoad";
            this.tbbLoad.Tag = "Load";
            this.tbbLoad.ToolTipText = "Reload saved data from a file";
            // 
            // tbbPrint
            // 
            this.tbbPrint.ImageIndex = 19;
            this.tbbPrint.Name = "tbbPrint";
            this.tbbPrint.Tag = "Print";
            this.tbbPrint.ToolTipText = "Print the current scope plot";
            // 
            // ExScope
            // 
            this.Controls.Add(this.mainPanel);
            this.Name = "ExScope";
            this.Size = new System.Drawing.Size(496, 444);
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.offset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarSpacer0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusPanelMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusPanelTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarSpacer1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusPanelTrigger)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusPanelSpring)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusPanelCh1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusPanelCh2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusPanelCh3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusPanelCh4)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
