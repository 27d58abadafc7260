/*
 * Loads a scope's four channels, trigger, time base, buffer size, initial mode and colours into
 * the form's controls, and writes them back only when OK is pressed and every number has passed
 * its check. Per-channel controls are grouped into arrays whose index is the same as the index
 * into scope.Channels. The variable and colour buttons only change what the form shows. The scope
 * itself is changed in OnOK alone, so Cancel leaves it as it was.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Melvanex.ExForms;

namespace Melvanex.ExPageControls
{
	/// <summary>
	/// The scope's settings: the channels' names, variables, scales, offsets and colours, the
	/// trigger, the time base and buffer, the initial mode and the plot's colours.
	/// </summary>
	public class PageScopePropertiesDlg : System.Windows.Forms.Form
	{
		/// <summary>
		/// Read in the constructor and changed only by OnOK.
		/// </summary>
		private PageScope scope;
		private ExApplication application;
		/// <summary>
		/// Built after InitializeComponent, with index 0 to 3 standing for CH1 to CH4.
		/// </summary>
		private TextBox[] names, variables, scales, offsets;
		/// <summary>
		/// OnSelectVariable finds a channel from the clicked button's position in varButtons.
		/// </summary>
		private Button[] varButtons, colorButtons;
		private System.Windows.Forms.GroupBox groupChannels;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Label lblVariable;
		private System.Windows.Forms.Label lblScale;
		private System.Windows.Forms.Label lblOffset;
		private System.Windows.Forms.Label lblColor;
		private System.Windows.Forms.Label lblCh1;
		private System.Windows.Forms.TextBox name1;
		private System.Windows.Forms.TextBox variable1;
		private System.Windows.Forms.Button btnVar1;
		private System.Windows.Forms.TextBox scale1;
		private System.Windows.Forms.TextBox offset1;
		private System.Windows.Forms.Button btnColor1;
		private System.Windows.Forms.Label lblCh2;
		private System.Windows.Forms.TextBox name2;
		private System.Windows.Forms.TextBox variable2;
		private System.Windows.Forms.Button btnVar2;
		private System.Windows.Forms.TextBox scale2;
		private System.Windows.Forms.TextBox offset2;
		private System.Windows.Forms.Button btnColor2;
		private System.Windows.Forms.Label lblCh3;
		private System.Windows.Forms.TextBox name3;
		private System.Windows.Forms.TextBox variable3;
		private System.Windows.Forms.Button btnVar3;
		private System.Windows.Forms.TextBox scale3;
		private System.Windows.Forms.TextBox offset3;
		private System.Windows.Forms.Button btnColor3;
		private System.Windows.Forms.Label lblCh4;
		private System.Windows.Forms.TextBox name4;
		private System.Windows.Forms.TextBox variable4;
		private System.Windows.Forms.Button btnVar4;
		private System.Windows.Forms.TextBox scale4;
		private System.Windows.Forms.TextBox offset4;
		private System.Windows.Forms.Button btnColor4;
		private System.Windows.Forms.GroupBox groupTrigger;
		private System.Windows.Forms.Label lblTrigChannel;
		private System.Windows.Forms.ComboBox triggerChannel;
		private System.Windows.Forms.Label lblLevel;
		private System.Windows.Forms.TextBox triggerLevel;
		private System.Windows.Forms.CheckBox fallingEdge;
		private System.Windows.Forms.GroupBox groupTiming;
		private System.Windows.Forms.Label lblTimebase;
		private System.Windows.Forms.ComboBox timebase;
		private System.Windows.Forms.Label lblBuffer;
		private System.Windows.Forms.NumericUpDown bufferSize;
		private System.Windows.Forms.GroupBox groupDisplay;
		private System.Windows.Forms.Label lblMode;
		private System.Windows.Forms.ComboBox initialMode;
		private System.Windows.Forms.Button btnPlotColor;
		private System.Windows.Forms.Button btnGridColor;
		private System.Windows.Forms.Button btnLegendColor;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.IContainer components = null;

		// ------------------------------------------------------------------------
		/// <summary>
		/// Opens the dialog on a scope's settings.
		/// </summary>
		public PageScopePropertiesDlg(PageScope scope, ExApplication application)
		{
			this.scope = scope;
			this.application = application;
			// Must run before the arrays are built, or the arrays would hold null fields.
			InitializeComponent();
			names = new TextBox[] { name1, name2, name3, name4 };
			variables = new TextBox[] { variable1, variable2, variable3, variable4 };
			scales = new TextBox[] { scale1, scale2, scale3, scale4 };
			offsets = new TextBox[] { offset1, offset2, offset3, offset4 };
			varButtons = new Button[] { btnVar1, btnVar2, btnVar3, btnVar4 };
			colorButtons = new Button[] { btnColor1, btnColor2, btnColor3, btnColor4 };
			for (int i = 0; i < 4; i++)
			{
				Channel c = scope.Channels[i];
				names[i].Text = c.Name;
				variables[i].Text = c.VariableName;
				scales[i].Text = c.Vscale.ToString();
				offsets[i].Text = c.Voffset.ToString();
				// Channel buttons show no text, so only their BackColor is set. On OK that
				// BackColor is what gets saved.
				colorButtons[i].BackColor = c.pen.Color;
			}
			// The combo's item order CH1 to CH4 must match the TriggerChannel values, because the
			// index and the enum are cast into each other here and in OnOK.
			triggerChannel.SelectedIndex = (int)scope.TriggerChannel;
			triggerLevel.Text = scope.TriggerLevel.ToString();
			fallingEdge.Checked = scope.FallingEdge;
			// Items are added in the same order as PageScope.timebases, so OnOK can map
			// SelectedIndex straight back to a value.
			foreach (double t in PageScope.timebases)
				timebase.Items.Add(t.ToString());
			timebase.SelectedIndex = PageScope.TimebaseIndex(scope.Timebase);
			// Setting Value outside Minimum or Maximum throws, so the size is clamped to 100 to
			// 100000. A stored 50 shows as 100, and 250000 shows as 100000; OK then saves the
			// clamped value.
			bufferSize.Value = Math.Max(bufferSize.Minimum, Math.Min(bufferSize.Maximum, scope.DataBufferSize));
			// The item order STOP, NORMAL, AUTO, SINGLE must match the ScopeMode values.
			initialMode.SelectedIndex = (int)scope.InitialMode;
			SetColor(btnPlotColor, PageControl.ColorFromName(scope.PlotBackgroundColor));
			SetColor(btnGridColor, PageControl.ColorFromName(scope.GridColor));
			SetColor(btnLegendColor, PageControl.ColorFromName(scope.LegendColor));
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Shows a colour on a button, its text in black or white to stay readable.
		/// </summary>
		private static void SetColor(Button button, Color color)
		{
			button.BackColor = color;
			// GetBrightness gives HSL lightness from 0 to 1. Navy is about 0.25 and gets white
			// text; Yellow is exactly 0.5 and gets black text.
			button.ForeColor = color.GetBrightness() < 0.5 ? Color.White : Color.Black;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupChannels = new System.Windows.Forms.GroupBox();
			this.lblName = new System.Windows.Forms.Label();
			this.lblVariable = new System.Windows.Forms.Label();
			this.lblScale = new System.Windows.Forms.Label();
			this.lblOffset = new System.Windows.Forms.Label();
			this.lblColor = new System.Windows.Forms.Label();
			this.lblCh1 = new System.Windows.Forms.Label();
			this.name1 = new System.Windows.Forms.TextBox();
			this.variable1 = new System.Windows.Forms.TextBox();
			this.btnVar1 = new System.Windows.Forms.Button();
			this.scale1 = new System.Windows.Forms.TextBox();
			this.offset1 = new System.Windows.Forms.TextBox();
			this.btnColor1 = new System.Windows.Forms.Button();
			this.lblCh2 = new System.Windows.Forms.Label();
			this.name2 = new System.Windows.Forms.TextBox();
			this.variable2 = new System.Windows.Forms.TextBox();
			this.btnVar2 = new System.Windows.Forms.Button();
			this.scale2 = new System.Windows.Forms.TextBox();
			this.offset2 = new System.Windows.Forms.TextBox();
			this.btnColor2 = new System.Windows.Forms.Button();
			this.lblCh3 = new System.Windows.Forms.Label();
			this.name3 = new System.Windows.Forms.TextBox();
			this.variable3 = new System.Windows.Forms.TextBox();
			this.btnVar3 = new System.Windows.Forms.Button();
			this.scale3 = new System.Windows.Forms.TextBox();
			this.offset3 = new System.Windows.Forms.TextBox();
			this.btnColor3 = new System.Windows.Forms.Button();
			this.lblCh4 = new System.Windows.Forms.Label();
			this.name4 = new System.Windows.Forms.TextBox();
			this.variable4 = new System.Windows.Forms.TextBox();
			this.btnVar4 = new System.Windows.Forms.Button();
			this.scale4 = new System.Windows.Forms.TextBox();
			this.offset4 = new System.Windows.Forms.TextBox();
			this.btnColor4 = new System.Windows.Forms.Button();
			this.groupTrigger = new System.Windows.Forms.GroupBox();
			this.lblTrigChannel = new System.Windows.Forms.Label();
			this.triggerChannel = new System.Windows.Forms.ComboBox();
			this.lblLevel = new System.Windows.Forms.Label();
			this.triggerLevel = new System.Windows.Forms.TextBox();
			this.fallingEdge = new System.Windows.Forms.CheckBox();
			this.groupTiming = new System.Windows.Forms.GroupBox();
			this.lblTimebase = new System.Windows.Forms.Label();
			this.timebase = new System.Windows.Forms.ComboBox();
			this.lblBuffer = new System.Windows.Forms.Label();
			this.bufferSize = new System.Windows.Forms.NumericUpDown();
			this.groupDisplay = new System.Windows.Forms.GroupBox();
			this.lblMode = new System.Windows.Forms.Label();
			this.initialMode = new System.Windows.Forms.ComboBox();
			this.btnPlotColor = new System.Windows.Forms.Button();
			this.btnGridColor = new System.Windows.Forms.Button();
			this.btnLegendColor = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.bufferSize)).BeginInit();
			this.SuspendLayout();
			// 
			// groupChannels
			// 
			this.groupChannels.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.lblName,
				this.lblVariable,
				this.lblScale,
				this.lblOffset,
				this.lblColor,
				this.lblCh1,
				this.name1,
				this.variable1,
				this.btnVar1,
				this.scale1,
				this.offset1,
				this.btnColor1,
				this.lblCh2,
				this.name2,
				this.variable2,
				this.btnVar2,
				this.scale2,
				this.offset2,
				this.btnColor2,
				this.lblCh3,
				this.name3,
				this.variable3,
				this.btnVar3,
				this.scale3,
				this.offset3,
				this.btnColor3,
				this.lblCh4,
				this.name4,
				this.variable4,
				this.btnVar4,
				this.scale4,
				this.offset4,
				this.btnColor4});
			this.groupChannels.Location = new System.Drawing.Point(8, 8);
			this.groupChannels.Name = "groupChannels";
			this.groupChannels.Size = new System.Drawing.Size(540, 150);
			this.groupChannels.TabIndex = 1;
			this.groupChannels.TabStop = false;
			this.groupChannels.Text = "Channels";
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Location = new System.Drawing.Point(50, 18);
			this.lblName.Name = "lblName";
			this.lblName.TabIndex = 2;
			this.lblName.Text = "Name";
			// 
			// lblVariable
			// 
			this.lblVariable.AutoSize = true;
			this.lblVariable.Location = new System.Drawing.Point(160, 18);
			this.lblVariable.Name = "lblVariable";
			this.lblVariable.TabIndex = 3;
			this.lblVariable.Text = "Variable";
			// 
			// lblScale
			// 
			this.lblScale.AutoSize = true;
			this.lblScale.Location = new System.Drawing.Point(380, 18);
			this.lblScale.Name = "lblScale";
			this.lblScale.TabIndex = 4;
			this.lblScale.Text = "Units/div";
			// 
			// lblOffset
			// 
			this.lblOffset.AutoSize = true;
			this.lblOffset.Location = new System.Drawing.Point(440, 18);
			this.lblOffset.Name = "lblOffset";
			this.lblOffset.TabIndex = 5;
			this.lblOffset.Text = "Offset";
			// 
			// lblColor
			// 
			this.lblColor.AutoSize = true;
			this.lblColor.Location = new System.Drawing.Point(500, 18);
			this.lblColor.Name = "lblColor";
			this.lblColor.TabIndex = 6;
			this.lblColor.Text = "Colour";
			// 
			// lblCh1
			// 
			this.lblCh1.AutoSize = true;
			this.lblCh1.Location = new System.Drawing.Point(10, 41);
			this.lblCh1.Name = "lblCh1";
			this.lblCh1.TabIndex = 7;
			this.lblCh1.Text = "CH1";
			// 
			// name1
			// 
			this.name1.Location = new System.Drawing.Point(50, 38);
			this.name1.Name = "name1";
			this.name1.Size = new System.Drawing.Size(100, 20);
			this.name1.TabIndex = 8;
			// 
			// variable1
			// 
			this.variable1.Location = new System.Drawing.Point(160, 38);
			this.variable1.Name = "variable1";
			this.variable1.Size = new System.Drawing.Size(180, 20);
			this.variable1.TabIndex = 9;
			// 
			// btnVar1
			// 
			this.btnVar1.Location = new System.Drawing.Point(342, 37);
			this.btnVar1.Name = "btnVar1";
			this.btnVar1.Size = new System.Drawing.Size(28, 22);
			this.btnVar1.TabIndex = 10;
			this.btnVar1.Text = "...";
			this.btnVar1.Click += new System.EventHandler(this.OnSelectVariable);
			// 
			// scale1
			// 
			this.scale1.Location = new System.Drawing.Point(380, 38);
			this.scale1.Name = "scale1";
			this.scale1.Size = new System.Drawing.Size(50, 20);
			this.scale1.TabIndex = 11;
			// 
			// offset1
			// 
			this.offset1.Location = new System.Drawing.Point(440, 38);
			this.offset1.Name = "offset1";
			this.offset1.Size = new System.Drawing.Size(50, 20);
			this.offset1.TabIndex = 12;
			// 
			// btnColor1
			// 
			this.btnColor1.Location = new System.Drawing.Point(500, 37);
			this.btnColor1.Name = "btnColor1";
			this.btnColor1.Size = new System.Drawing.Size(30, 22);
			this.btnColor1.TabIndex = 13;
			this.btnColor1.Click += new System.EventHandler(this.OnColor);
			// 
			// lblCh2
			// 
			this.lblCh2.AutoSize = true;
			this.lblCh2.Location = new System.Drawing.Point(10, 69);
			this.lblCh2.Name = "lblCh2";
			this.lblCh2.TabIndex = 14;
			this.lblCh2.Text = "CH2";
			// 
			// name2
			// 
			this.name2.Location = new System.Drawing.Point(50, 66);
			this.name2.Name = "name2";
			this.name2.Size = new System.Drawing.Size(100, 20);
			this.name2.TabIndex = 15;
			// 
			// variable2
			// 
			this.variable2.Location = new System.Drawing.Point(160, 66);
			this.variable2.Name = "variable2";
			this.variable2.Size = new System.Drawing.Size(180, 20);
			this.variable2.TabIndex = 16;
			// 
			// btnVar2
			// 
			this.btnVar2.Location = new System.Drawing.Point(342, 65);
			this.btnVar2.Name = "btnVar2";
			this.btnVar2.Size = new System.Drawing.Size(28, 22);
			this.btnVar2.TabIndex = 17;
			this.btnVar2.Text = "...";
			this.btnVar2.Click += new System.EventHandler(this.OnSelectVariable);
			// 
			// scale2
			// 
			this.scale2.Location = new System.Drawing.Point(380, 66);
			this.scale2.Name = "scale2";
			this.scale2.Size = new System.Drawing.Size(50, 20);
			this.scale2.TabIndex = 18;
			// 
			// offset2
			// 
			this.offset2.Location = new System.Drawing.Point(440, 66);
			this.offset2.Name = "offset2";
			this.offset2.Size = new System.Drawing.Size(50, 20);
			this.offset2.TabIndex = 19;
			// 
			// btnColor2
			// 
			this.btnColor2.Location = new System.Drawing.Point(500, 65);
			this.btnColor2.Name = "btnColor2";
			this.btnColor2.Size = new System.Drawing.Size(30, 22);
			this.btnColor2.TabIndex = 20;
			this.btnColor2.Click += new System.EventHandler(this.OnColor);
			// 
			// lblCh3
			// 
			this.lblCh3.AutoSize = true;
			this.lblCh3.Location = new System.Drawing.Point(10, 97);
			this.lblCh3.Name = "lblCh3";
			this.lblCh3.TabIndex = 21;
			this.lblCh3.Text = "CH3";
			// 
			// name3
			// 
			this.name3.Location = new System.Drawing.Point(50, 94);
			this.name3.Name = "name3";
			this.name3.Size = new System.Drawing.Size(100, 20);
			this.name3.TabIndex = 22;
			// 
			// variable3
			// 
			this.variable3.Location = new System.Drawing.Point(160, 94);
			this.variable3.Name = "variable3";
			this.variable3.Size = new System.Drawing.Size(180, 20);
			this.variable3.TabIndex = 23;
			// 
			// btnVar3
			// 
			this.btnVar3.Location = new System.Drawing.Point(342, 93);
			this.btnVar3.Name = "btnVar3";
			this.btnVar3.Size = new System.Drawing.Size(28, 22);
			this.btnVar3.TabIndex = 24;
			this.btnVar3.Text = "...";
			this.btnVar3.Click += new System.EventHandler(this.OnSelectVariable);
			// 
			// scale3
			// 
			this.scale3.Location = new System.Drawing.Point(380, 94);
			this.scale3.Name = "scale3";
			this.scale3.Size = new System.Drawing.Size(50, 20);
			this.scale3.TabIndex = 25;
			// 
			// offset3
			// 
			this.offset3.Location = new System.Drawing.Point(440, 94);
			this.offset3.Name = "offset3";
			this.offset3.Size = new System.Drawing.Size(50, 20);
			this.offset3.TabIndex = 26;
			// 
			// btnColor3
			// 
			this.btnColor3.Location = new System.Drawing.Point(500, 93);
			this.btnColor3.Name = "btnColor3";
			this.btnColor3.Size = new System.Drawing.Size(30, 22);
			this.btnColor3.TabIndex = 27;
			this.btnColor3.Click += new System.EventHandler(this.OnColor);
			// 
			// lblCh4
			// 
			this.lblCh4.AutoSize = true;
			this.lblCh4.Location = new System.Drawing.Point(10, 125);
			this.lblCh4.Name = "lblCh4";
			this.lblCh4.TabIndex = 28;
			this.lblCh4.Text = "CH4";
			// 
			// name4
			// 
			this.name4.Location = new System.Drawing.Point(50, 122);
			this.name4.Name = "name4";
			this.name4.Size = new System.Drawing.Size(100, 20);
			this.name4.TabIndex = 29;
			// 
			// variable4
			// 
			this.variable4.Location = new System.Drawing.Point(160, 122);
			this.variable4.Name = "variable4";
			this.variable4.Size = new System.Drawing.Size(180, 20);
			this.variable4.TabIndex = 30;
			// 
			// btnVar4
			// 
			this.btnVar4.Location = new System.Drawing.Point(342, 121);
			this.btnVar4.Name = "btnVar4";
			this.btnVar4.Size = new System.Drawing.Size(28, 22);
			this.btnVar4.TabIndex = 31;
			this.btnVar4.Text = "...";
			this.btnVar4.Click += new System.EventHandler(this.OnSelectVariable);
			// 
			// scale4
			// 
			this.scale4.Location = new System.Drawing.Point(380, 122);
			this.scale4.Name = "scale4";
			this.scale4.Size = new System.Drawing.Size(50, 20);
			this.scale4.TabIndex = 32;
			// 
			// offset4
			// 
			this.offset4.Location = new System.Drawing.Point(440, 122);
			this.offset4.Name = "offset4";
			this.offset4.Size = new System.Drawing.Size(50, 20);
			this.offset4.TabIndex = 33;
			// 
			// btnColor4
			// 
			this.btnColor4.Location = new System.Drawing.Point(500, 121);
			this.btnColor4.Name = "btnColor4";
			this.btnColor4.Size = new System.Drawing.Size(30, 22);
			this.btnColor4.TabIndex = 34;
			this.btnColor4.Click += new System.EventHandler(this.OnColor);
			// 
			// groupTrigger
			// 
			this.groupTrigger.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.lblTrigChannel,
				this.triggerChannel,
				this.lblLevel,
				this.triggerLevel,
				this.fallingEdge});
			this.groupTrigger.Location = new System.Drawing.Point(8, 165);
			this.groupTrigger.Name = "groupTrigger";
			this.groupTrigger.Size = new System.Drawing.Size(265, 80);
			this.groupTrigger.TabIndex = 35;
			this.groupTrigger.TabStop = false;
			this.groupTrigger.Text = "Trigger";
			// 
			// lblTrigChannel
			// 
			this.lblTrigChannel.AutoSize = true;
			this.lblTrigChannel.Location = new System.Drawing.Point(10, 23);
			this.lblTrigChannel.Name = "lblTrigChannel";
			this.lblTrigChannel.TabIndex = 36;
			this.lblTrigChannel.Text = "Channel";
			// 
			// triggerChannel
			// 
			this.triggerChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.triggerChannel.Items.AddRange(new object[] {
				"CH1",
				"CH2",
				"CH3",
				"CH4"});
			this.triggerChannel.Location = new System.Drawing.Point(70, 20);
			this.triggerChannel.Name = "triggerChannel";
			this.triggerChannel.Size = new System.Drawing.Size(70, 21);
			this.triggerChannel.TabIndex = 37;
			// 
			// lblLevel
			// 
			this.lblLevel.AutoSize = true;
			this.lblLevel.Location = new System.Drawing.Point(10, 51);
			this.lblLevel.Name = "lblLevel";
			this.lblLevel.TabIndex = 38;
			this.lblLevel.Text = "Level";
			// 
			// triggerLevel
			// 
			this.triggerLevel.Location = new System.Drawing.Point(70, 48);
			this.triggerLevel.Name = "triggerLevel";
			this.triggerLevel.Size = new System.Drawing.Size(70, 20);
			this.triggerLevel.TabIndex = 39;
			// 
			// fallingEdge
			// 
			this.fallingEdge.AutoSize = true;
			this.fallingEdge.Location = new System.Drawing.Point(155, 22);
			this.fallingEdge.Name = "fallingEdge";
			this.fallingEdge.TabIndex = 40;
			this.fallingEdge.Text = "Falling edge";
			// 
			// groupTiming
			// 
			this.groupTiming.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.lblTimebase,
				this.timebase,
				this.lblBuffer,
				this.bufferSize});
			this.groupTiming.Location = new System.Drawing.Point(283, 165);
			this.groupTiming.Name = "groupTiming";
			this.groupTiming.Size = new System.Drawing.Size(265, 80);
			this.groupTiming.TabIndex = 41;
			this.groupTiming.TabStop = false;
			this.groupTiming.Text = "Time base";
			// 
			// lblTimebase
			// 
			this.lblTimebase.AutoSize = true;
			this.lblTimebase.Location = new System.Drawing.Point(10, 23);
			this.lblTimebase.Name = "lblTimebase";
			this.lblTimebase.TabIndex = 42;
			this.lblTimebase.Text = "Seconds / division";
			// 
			// timebase
			// 
			this.timebase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.timebase.Location = new System.Drawing.Point(150, 20);
			this.timebase.Name = "timebase";
			this.timebase.Size = new System.Drawing.Size(100, 21);
			this.timebase.TabIndex = 43;
			// 
			// lblBuffer
			// 
			this.lblBuffer.AutoSize = true;
			this.lblBuffer.Location = new System.Drawing.Point(10, 51);
			this.lblBuffer.Name = "lblBuffer";
			this.lblBuffer.TabIndex = 44;
			this.lblBuffer.Text = "Buffer size (samples)";
			// 
			// bufferSize
			// 
			this.bufferSize.Increment = new decimal(new int[] {
				100,
				0,
				0,
				0});
			this.bufferSize.Location = new System.Drawing.Point(150, 48);
			this.bufferSize.Maximum = new decimal(new int[] {
				100000,
				0,
				0,
				0});
			this.bufferSize.Minimum = new decimal(new int[] {
				100,
				0,
				0,
				0});
			this.bufferSize.Name = "bufferSize";
			this.bufferSize.Size = new System.Drawing.Size(100, 20);
			this.bufferSize.TabIndex = 45;
			this.bufferSize.Value = new decimal(new int[] {
				1000,
				0,
				0,
				0});
			// 
			// groupDisplay
			// 
			this.groupDisplay.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.lblMode,
				this.initialMode,
				this.btnPlotColor,
				this.btnGridColor,
				this.btnLegendColor});
			this.groupDisplay.Location = new System.Drawing.Point(8, 252);
			this.groupDisplay.Name = "groupDisplay";
			this.groupDisplay.Size = new System.Drawing.Size(540, 55);
			this.groupDisplay.TabIndex = 46;
			this.groupDisplay.TabStop = false;
			this.groupDisplay.Text = "Display";
			// 
			// lblMode
			// 
			this.lblMode.AutoSize = true;
			this.lblMode.Location = new System.Drawing.Point(10, 23);
			this.lblMode.Name = "lblMode";
			this.lblMode.TabIndex = 47;
			this.lblMode.Text = "Initial mode";
			// 
			// initialMode
			// 
			this.initialMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.initialMode.Items.AddRange(new object[] {
				"STOP",
				"NORMAL",
				"AUTO",
				"SINGLE"});
			this.initialMode.Location = new System.Drawing.Point(90, 20);
			this.initialMode.Name = "initialMode";
			this.initialMode.Size = new System.Drawing.Size(90, 21);
			this.initialMode.TabIndex = 48;
			// 
			// btnPlotColor
			// 
			this.btnPlotColor.Location = new System.Drawing.Point(220, 18);
			this.btnPlotColor.Name = "btnPlotColor";
			this.btnPlotColor.Size = new System.Drawing.Size(100, 24);
			this.btnPlotColor.TabIndex = 49;
			this.btnPlotColor.Text = "Plot colour...";
			this.btnPlotColor.Click += new System.EventHandler(this.OnColor);
			// 
			// btnGridColor
			// 
			this.btnGridColor.Location = new System.Drawing.Point(325, 18);
			this.btnGridColor.Name = "btnGridColor";
			this.btnGridColor.Size = new System.Drawing.Size(100, 24);
			this.btnGridColor.TabIndex = 50;
			this.btnGridColor.Text = "Grid colour...";
			this.btnGridColor.Click += new System.EventHandler(this.OnColor);
			// 
			// btnLegendColor
			// 
			this.btnLegendColor.Location = new System.Drawing.Point(430, 18);
			this.btnLegendColor.Name = "btnLegendColor";
			this.btnLegendColor.Size = new System.Drawing.Size(100, 24);
			this.btnLegendColor.TabIndex = 51;
			this.btnLegendColor.Text = "Legend colour...";
			this.btnLegendColor.Click += new System.EventHandler(this.OnColor);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(380, 318);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 24);
			this.btnOK.TabIndex = 52;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.OnOK);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(468, 318);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 53;
			this.btnCancel.Text = "Cancel";
			// 
			// PageScopePropertiesDlg
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(556, 350);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.groupChannels,
				this.groupTrigger,
				this.groupTiming,
				this.groupDisplay,
				this.btnOK,
				this.btnCancel});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PageScopePropertiesDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Scope Properties";
			((System.ComponentModel.ISupportInitialize)(this.bufferSize)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		// ------------------------------------------------------------------------
		/// <summary>
		/// A channel's "..." button: picks its variable.
		/// </summary>
		private void OnSelectVariable(object sender, EventArgs e)
		{
			// The clicked button's index in varButtons picks the text box of the same row.
			TextBox box = variables[Array.IndexOf(varButtons, sender)];
			// An empty result counts as no choice and leaves the box unchanged.
			string name = application.SelectVariable(box.Text);
			if (name.Length > 0)
				box.Text = name;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// A colour button: picks the colour it shows.
		/// </summary>
		private void OnColor(object sender, EventArgs e)
		{
			// Shared by seven buttons: the four channel buttons and the plot, grid and legend
			// buttons. The button's BackColor is both the starting colour and where the choice is
			// kept until OnOK reads it.
			Button button = (Button)sender;
			PageControlColorDlg dlg = new PageControlColorDlg(button.BackColor);
			if (dlg.ShowDialog(this) == DialogResult.OK)
				SetColor(button, dlg.Color);
			// ShowDialog does not dispose the form it shows.
			dlg.Dispose();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Checks the numbers and gives the settings to the scope.
		/// </summary>
		private void OnOK(object sender, EventArgs e)
		{
			// Every value is parsed into locals before anything is written. Any bad entry returns
			// before the scope changes, so the scope is either fully updated or left as it was.
			double[] vScale = new double[4];
			double[] vOffset = new double[4];
			double level;
			for (int i = 0; i < 4; i++)
			{
				// TryParse uses the current culture, the same one that ToString used when the
				// boxes were filled. Entries such as "0", "-2" or "abc" are rejected.
				if (!double.TryParse(scales[i].Text, out vScale[i]) || vScale[i] <= 0)
				{
					ErrorMessage("The scale of CH" + (i + 1) + " must be a number above 0.", scales[i]);
					return;
				}
				if (!double.TryParse(offsets[i].Text, out vOffset[i]))
				{
					ErrorMessage("The offset of CH" + (i + 1) + " must be a number.", offsets[i]);
					return;
				}
			}
			// Any number passes, negative ones included.
			if (!double.TryParse(triggerLevel.Text, out level))
			{
				ErrorMessage("The trigger level must be a number.", triggerLevel);
				return;
			}
			for (int i = 0; i < 4; i++)
			{
				Channel c = scope.Channels[i];
				c.Name = names[i].Text;
				c.VariableName = variables[i].Text;
				c.Vscale = vScale[i];
				c.Voffset = vOffset[i];
				// Color.Name gives a known colour's name, such as "Red", or otherwise a hex ARGB
				// string.
				c.Color = colorButtons[i].BackColor.Name;
			}
			scope.TriggerChannel = (TriggerChannel)triggerChannel.SelectedIndex;
			scope.TriggerLevel = level;
			scope.FallingEdge = fallingEdge.Checked;
			scope.Timebase = PageScope.timebases[timebase.SelectedIndex];
			// The control limits the value to 100 to 100000, so the cast to int cannot overflow.
			scope.DataBufferSize = (int)bufferSize.Value;
			scope.InitialMode = (ScopeMode)initialMode.SelectedIndex;
			scope.PlotBackgroundColor = btnPlotColor.BackColor.Name;
			scope.GridColor = btnGridColor.BackColor.Name;
			scope.LegendColor = btnLegendColor.BackColor.Name;
			// btnOK has no DialogResult of its own. The form closes only here, so a failed check
			// keeps it open.
			DialogResult = DialogResult.OK;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Tells of a bad entry and puts the caret in it.
		/// </summary>
		private void ErrorMessage(string msg, Control focus)
		{
			MessageBox.Show(this, msg, "Scope Properties", MessageBoxButtons.OK, MessageBoxIcon.Error);
			// Focus moves to the bad entry so it can be corrected straight away.
			focus.Focus();
		}
	}
}
