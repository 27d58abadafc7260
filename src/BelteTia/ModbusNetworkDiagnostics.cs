/*
 * Shows serial MODBUS traffic as colored hexadecimal bytes in a read-only rich text box and keeps
 * running counts of frames and serial errors in labels. Worker threads call the public Invoke
 * methods, which take a lock on the control and use Control.Invoke to run AddByte, AddFrame or
 * AddError on the UI thread. AddByte and AddFrame append "[XX]" text in a color picked by
 * SetDiagByteType, which changes the color only when the byte type differs from the previous one.
 * Text stops growing near maxBytes, but all counters keep counting. OnEmpty is wired to the
 * Restart button and the context menu, and clears the text and every count.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace Melvanex.BelteTia
    {
    /// <summary>
    /// User control for MODBUS network diagnostics.
    /// </summary>
    public class ModbusNetworkDiagnostics : System.Windows.Forms.UserControl
        {
        private System.Windows.Forms.Panel errorPanel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        internal System.Windows.Forms.Button btnEmpty;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Label framingError;
        private System.Windows.Forms.Label parityError;
        /// <summary>
        /// Counts bytes written to textBox, not characters; each byte takes four characters such as
        /// "[3F]". It is compared with maxBytes and reset by OnEmpty.
        /// </summary>
        private int nTextBytes;
        private uint txFrameCount;
        private uint rxValidFrameCount;
        private uint erValidFrameCount;
        private uint rxInvalidFrameCount;
        private uint ignoredByteCount;
        private uint crcErrorCount;
        private uint resendErrorCount;
        private uint framingErrorCount;
        private uint parityErrorCount;
        private uint overrunErrorCount;
        private System.Windows.Forms.Label overrunError;
        private System.Windows.Forms.Label crcError;
        private System.Windows.Forms.Label resendError;
        private System.Windows.Forms.ContextMenu contextMenu;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem menuItem3;
        internal System.Windows.Forms.RichTextBox textBox;
        /// <summary>
        /// The byte type whose color is the current SelectionColor. SetDiagByteType compares
        /// against it to skip repeated color changes, so it must stay in step with
        /// textBox.SelectionColor.
        /// </summary>
        private ModbusDiagByteType lastDiagByteType;
        /// <summary>
        /// Compared with nTextBytes, so the text holds about 10240 bytes (about 40960 characters).
        /// A frame that starts below the limit is still written whole and can pass it.
        /// </summary>
        private int maxBytes = 10240;  // Don't add more characters after this.
        private System.Windows.Forms.Panel btnPanel;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        internal System.Windows.Forms.Label ignored;
        internal System.Windows.Forms.Label rxFrames;
        internal System.Windows.Forms.Label txFrames;
        private System.Windows.Forms.Label label2;
        internal System.Windows.Forms.Label rxInvalidFrames;
        /// <summary>
        /// These delegate types match the private Add methods, so Control.Invoke can call them with
        /// an object array of arguments.
        /// </summary>
        private delegate void AddByteDelegate(byte b, ModbusDiagByteType t);
        private AddByteDelegate AddByteMarshaler;
        private delegate void AddFrameDelegate(ref byte[] frame, ModbusDiagByteType t);
        private AddFrameDelegate AddFrameMarshaler;
        private delegate void AddErrorDelegate(ModbusDiagErrorType e);
        private AddErrorDelegate AddErrorMarshaler;
        private System.Windows.Forms.Label label7;
        internal System.Windows.Forms.Label erFrames;
        private System.ComponentModel.IContainer components;


        /// <summary>
        /// Constructor
        /// </summary>
        public ModbusNetworkDiagnostics()
            {
            this.InitializeComponent();
            // Maroon is the Tx color used in SetDiagByteType, so text written before any type
            // change appears as Tx.
            this.textBox.SelectionColor = Color.Maroon;
            // The delegates are built once here and reused on every marshalled call.
            this.AddByteMarshaler = new AddByteDelegate(AddByte);
            this.AddFrameMarshaler = new AddFrameDelegate(AddFrame);
            this.AddErrorMarshaler = new AddErrorDelegate(AddError);
            }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
            {
            if (disposing)
                {
                if (components != null)
                    {
                    components.Dispose();
                    }
                }
            base.Dispose(disposing);
            }


        /// <summary>
        /// Method used to create the components in the user control environment.
        /// </summary>
        private void InitializeComponent()
            {
            this.components = new System.ComponentModel.Container();
            this.btnEmpty = new System.Windows.Forms.Button();
            this.errorPanel = new System.Windows.Forms.Panel();
            this.framingError = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.parityError = new System.Windows.Forms.Label();
            this.overrunError = new System.Windows.Forms.Label();
            this.crcError = new System.Windows.Forms.Label();
            this.resendError = new System.Windows.Forms.Label();
            this.contextMenu = new System.Windows.Forms.ContextMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.textBox = new System.Windows.Forms.RichTextBox();
            this.ignored = new System.Windows.Forms.Label();
            this.rxFrames = new System.Windows.Forms.Label();
            this.txFrames = new System.Windows.Forms.Label();
            this.rxInvalidFrames = new System.Windows.Forms.Label();
            this.btnPanel = new System.Windows.Forms.Panel();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.erFrames = new System.Windows.Forms.Label();
            this.errorPanel.SuspendLayout();
            this.btnPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnEmpty
            // 
            this.btnEmpty.Location = new System.Drawing.Point(8, 0);
            this.btnEmpty.Name = "btnEmpty";
            this.btnEmpty.Size = new System.Drawing.Size(88, 20);
            this.btnEmpty.TabIndex = 0;
            this.btnEmpty.Text = "Restart";
            this.toolTip.SetToolTip(this.btnEmpty, "Empties the text buffer to begin monitoring new data and clears the error and fra" +
        "me counts.");
            this.btnEmpty.Click += new System.EventHandler(this.OnEmpty);
            // 
            // errorPanel
            // 
            this.errorPanel.Controls.Add(this.framingError);
            this.errorPanel.Controls.Add(this.label1);
            this.errorPanel.Controls.Add(this.label3);
            this.errorPanel.Controls.Add(this.label4);
            this.errorPanel.Controls.Add(this.label5);
            this.errorPanel.Controls.Add(this.label6);
            this.errorPanel.Controls.Add(this.parityError);
            this.errorPanel.Controls.Add(this.overrunError);
            this.errorPanel.Controls.Add(this.crcError);
            this.errorPanel.Controls.Add(this.resendError);
            this.errorPanel.Controls.Add(this.btnEmpty);
            this.errorPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.errorPanel.Location = new System.Drawing.Point(547, 0);
            this.errorPanel.Name = "errorPanel";
            this.errorPanel.Size = new System.Drawing.Size(104, 112);
            this.errorPanel.TabIndex = 2;
            // 
            // framingError
            // 

            this.framingError.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.framingError.ForeColor = Color.Red;
            this.framingError.Location = new System.Drawing.Point(64, 24);
            this.framingError.Name = "framingError";
            this.framingError.Size = new System.Drawing.Size(32, 16);
            this.framingError.TabIndex = 2;
            this.framingError.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTip(this.framingError, "Number of character framing errors observed");
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "Framing";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 40);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 16);
            this.label3.TabIndex = 1;
            this.label3.Text = "Parity";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(8, 56);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 16);
            this.label4.TabIndex = 1;
            this.label4.Text = "Overrun";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(8, 72);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(56, 16);
            this.label5.TabIndex = 1;
            this.label5.Text = "CRC";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(8, 88);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(56, 16);
            this.label6.TabIndex = 1;
            this.label6.Text = "Resends";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // parityError
            // 
            this.parityError.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.parityError.ForeColor = System.Drawing.Color.Red;
            this.parityError.Location = new System.Drawing.Point(64, 40);
            this.parityError.Name = "parityError";
            this.parityError.Size = new System.Drawing.Size(32, 16);
            this.parityError.TabIndex = 2;
            this.parityError.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTip(this.parityError, "Number of parity errors observed");
            // 
            // overrunError
            // 
            this.overrunError.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.overrunError.ForeColor = System.Drawing.Color.Red;
            this.overrunError.Location = new System.Drawing.Point(64, 56);
            this.overrunError.Name = "overrunError";
            this.overrunError.Size = new System.Drawing.Size(32, 16);
            this.overrunError.TabIndex = 2;
            this.overrunError.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTip(this.overrunError, "Number of receive buffer overruns");
            // 
            // crcError
            // 
            this.crcError.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.crcError.ForeColor = System.Drawing.Color.Red;
            this.crcError.Location = new System.Drawing.Point(64, 72);
            this.crcError.Name = "crcError";
            this.crcError.Size = new System.Drawing.Size(32, 16);
            this.crcError.TabIndex = 2;
            this.crcError.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTip(this.crcError, "Number of Cyclic Redundancy Check errors observed on MODBUS RX frames");
            // 
            // resendError
            // 
            this.resendError.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.resendError.ForeColor = System.Drawing.Color.Red;
            this.resendError.Location = new System.Drawing.Point(64, 88);
            this.resendError.Name = "resendError";
            this.resendError.Size = new System.Drawing.Size(32, 16);
            this.resendError.TabIndex = 2;
            this.resendError.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTip(this.resendError, "Number of MODBUS TX frames that were retransmitted due to not receiving a valid r" +
        "esponse");
            // 
            // contextMenu
            // 
            this.contextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem1});
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 0;
            this.menuItem1.Text = "Restart monitor and clear counts";
            this.menuItem1.Click += new System.EventHandler(this.OnEmpty);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = -1;
            this.menuItem2.Text = "";
            // 
            // menuItem3
            // 
            this.menuItem3.Index = -1;
            this.menuItem3.Text = "";
            // 
            // textBox
            // 
            this.textBox.ContextMenu = this.contextMenu;
            this.textBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.textBox.DetectUrls = false;
            this.textBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox.Location = new System.Drawing.Point(0, 22);
            this.textBox.MaxLength = 2147483647;
            this.textBox.Name = "textBox";
            this.textBox.ReadOnly = true;
            this.textBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.textBox.Size = new System.Drawing.Size(547, 90);
            this.textBox.TabIndex = 5;
            this.textBox.Text = "";
            this.toolTip.SetToolTip(this.textBox, "Serial byte values (hexadecimal) transmitted and received");
            // 
            // ignored
            // 
            this.ignored.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ignored.ForeColor = Color.Red;
            this.ignored.Location = new System.Drawing.Point(416, 0);
            this.ignored.Name = "ignored";
            this.ignored.Size = new System.Drawing.Size(40, 20);
            this.ignored.TabIndex = 1;
            this.ignored.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTip(this.ignored, "Number of bytes received but ignored");
            // 
            // rxFrames
            // 
            this.rxFrames.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.rxFrames.ForeColor = Color.Blue;
            this.rxFrames.Location = new System.Drawing.Point(112, 0);
            this.rxFrames.Name = "rxFrames";
            this.rxFrames.Size = new System.Drawing.Size(56, 20);
            this.rxFrames.TabIndex = 1;
            this.rxFrames.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTip(this.rxFrames, "Number of valid MODBUS frames received");
            // 
            // txFrames
            // 
            this.txFrames.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txFrames.ForeColor = Color.Maroon;
            this.txFrames.Location = new System.Drawing.Point(32, 0);
            this.txFrames.Name = "txFrames";
            this.txFrames.Size = new System.Drawing.Size(56, 20);
            this.txFrames.TabIndex = 1;
            this.txFrames.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTip(this.txFrames, "Number of MODBUS frames transmitted");
            // 
            // rxInvalidFrames
            // 
            this.rxInvalidFrames.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.rxInvalidFrames.ForeColor = Color.OliveDrab;
            this.rxInvalidFrames.Location = new System.Drawing.Point(312, 0);
            this.rxInvalidFrames.Name = "rxInvalidFrames";
            this.rxInvalidFrames.Size = new System.Drawing.Size(40, 20);
            this.rxInvalidFrames.TabIndex = 1;
            this.rxInvalidFrames.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTip(this.rxInvalidFrames, "Number of invalid MODBUS frames received");
            // 
            // btnPanel
            // 
            this.btnPanel.Controls.Add(this.label7);
            this.btnPanel.Controls.Add(this.erFrames);
            this.btnPanel.Controls.Add(this.label11);
            this.btnPanel.Controls.Add(this.label12);
            this.btnPanel.Controls.Add(this.label13);
            this.btnPanel.Controls.Add(this.ignored);
            this.btnPanel.Controls.Add(this.rxFrames);
            this.btnPanel.Controls.Add(this.txFrames);
            this.btnPanel.Controls.Add(this.label2);
            this.btnPanel.Controls.Add(this.rxInvalidFrames);
            this.btnPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnPanel.Location = new System.Drawing.Point(0, 0);
            this.btnPanel.Name = "btnPanel";
            this.btnPanel.Size = new System.Drawing.Size(547, 22);
            this.btnPanel.TabIndex = 4;
            // 
            // label11
            // 
            this.label11.ForeColor = System.Drawing.Color.Blue;
            this.label11.Location = new System.Drawing.Point(88, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(24, 16);
            this.label11.TabIndex = 0;
            this.label11.Text = "RX";
            this.label11.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // label12
            // 
            this.label12.ForeColor = System.Drawing.Color.Maroon;
            this.label12.Location = new System.Drawing.Point(0, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(32, 16);
            this.label12.TabIndex = 0;
            this.label12.Text = "TX";
            this.label12.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label13
            // 
            this.label13.ForeColor = System.Drawing.Color.Red;
            this.label13.Location = new System.Drawing.Point(352, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(64, 16);
            this.label13.TabIndex = 0;
            this.label13.Text = "IGNORED";
            this.label13.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.Color.OliveDrab;
            this.label2.Location = new System.Drawing.Point(256, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 16);
            this.label2.TabIndex = 0;
            this.label2.Text = "Invalid RX";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // label7
            // 
            this.label7.ForeColor = System.Drawing.Color.OrangeRed;
            this.label7.Location = new System.Drawing.Point(170, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(24, 16);
            this.label7.TabIndex = 2;
            this.label7.Text = "ER";
            this.label7.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // erFrames
            // 
            this.erFrames.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.erFrames.ForeColor = System.Drawing.Color.OrangeRed;
            this.erFrames.Location = new System.Drawing.Point(194, 0);
            this.erFrames.Name = "erFrames";
            this.erFrames.Size = new System.Drawing.Size(56, 20);
            this.erFrames.TabIndex = 3;
            this.erFrames.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTip(this.erFrames, "Number of valid MODBUS frames received");
            // 
            // ModbusNetworkDiagnostics
            // 
            this.ContextMenu = this.contextMenu;
            this.Controls.Add(this.textBox);
            this.Controls.Add(this.btnPanel);
            this.Controls.Add(this.errorPanel);
            this.Name = "ModbusNetworkDiagnostics";
            this.Size = new System.Drawing.Size(651, 112);
            this.errorPanel.ResumeLayout(false);
            this.btnPanel.ResumeLayout(false);
            this.ResumeLayout(false);

            }


        /// <summary>
        /// Event handler for the button clicked event that clears the diagnostics window.
        /// </summary>
        /// <param name="sender">The calling object.</param>
        /// <param name="e">A description of the event.</param>
        private void OnEmpty(object sender, System.EventArgs e)
            {
            textBox.Clear();
            // Restores the Tx color together with lastDiagByteType, so the pair agrees and the
            // next non-Tx byte triggers a color change.
            textBox.SelectionColor = Color.Maroon;
            this.lastDiagByteType = ModbusDiagByteType.Tx;
            this.nTextBytes = 0;

            // Reset all the counts and indicators.
            this.txFrameCount = 0;
            // Labels are cleared to blank rather than "0", so each counter stays empty until its
            // first increment.
            this.txFrames.Text = "";
            this.rxValidFrameCount = 0;
            this.rxFrames.Text = "";
            this.erValidFrameCount = 0;
            this.erFrames.Text = "";
            this.rxInvalidFrameCount = 0;
            this.rxInvalidFrames.Text = "";
            this.ignoredByteCount = 0;
            this.ignored.Text = "";
            this.crcErrorCount = 0;
            this.crcError.Text = "";
            this.resendErrorCount = 0;
            this.resendError.Text = "";
            this.framingErrorCount = 0;
            this.framingError.Text = "";
            this.parityErrorCount = 0;
            this.parityError.Text = "";
            this.overrunErrorCount = 0;
            this.overrunError.Text = "";
            }


        // procedure SetDiagByteType()
        // Private procedure used to specify what type of message is being written.
        private void SetDiagByteType(ModbusDiagByteType t)
            {
            // Setting SelectionColor at the end of the text colors what is appended after it.
            // Changing it only on a type change keeps each run of same-type bytes in one color. A
            // value outside the five cases below records the type but leaves the old color in
            // place.
            if (t != this.lastDiagByteType)
                {
                this.lastDiagByteType = t;
                switch (t)
                    {
                            case ModbusDiagByteType.Tx:
                        
                                textBox.SelectionColor = Color.Maroon;
                                break;

                            case ModbusDiagByteType.Rx:
                            textBox.SelectionColor = Color.Blue;
                            break;

                            case ModbusDiagByteType.Er:
                            textBox.SelectionColor = Color.OrangeRed;
                            break;

                            case ModbusDiagByteType.RxInvalid:
                
                                textBox.SelectionColor = Color.OliveDrab;
                                break;

                            case ModbusDiagByteType.Ignore:
                
                                textBox.SelectionColor = Color.Red;
                                break;
                        }
                }
            }


        /// <summary>
        /// Function to add a diagnostic byte.
        /// All of the public functions are marshalled for multithreaded access.
        /// </summary>
        /// <param name="b">Diagnostic byte to print.</param>
        /// <param name="t">Diagnostic byte type.</param>
        private void AddByte(byte b, ModbusDiagByteType t)
            {
            // Once the text limit is hit, bytes are no longer shown, but Ignore bytes are still
            // counted below.
            if (this.nTextBytes < this.maxBytes)
                {
                this.SetDiagByteType(t);
                // Writes the byte as two uppercase hex digits in brackets; for example, byte 10
                // becomes "[0A]".
                textBox.AppendText(String.Format("[{0:X2}]", b));
                this.nTextBytes++;
                }

            // Only Ignore bytes have a counter here. Single bytes of other types are shown but not
            // counted.
            if (t == ModbusDiagByteType.Ignore)
                {
                ignoredByteCount++;
                this.ignored.Text = ignoredByteCount.ToString();
                }
            }


        /// <summary>
        /// Function to add a diagnostic byte array.
        /// All of the public functions are marshalled for multithreaded access.
        /// A copy of the data must be sent since the source data is likely
        /// to change immediately after the call to this function.
        /// </summary>
        /// <param name="frame">Frame byte buffer to print.</param>
        /// <param name="t">Diagnostic byte type.</param>
        private void AddFrame(ref byte[] frame, ModbusDiagByteType t)
            {
            // The limit is checked once per frame, not per byte. For example, with nTextBytes at
            // 10238, an 8-byte frame is written in full and leaves the count at 10246. After that,
            // no more text is added.
            if (this.nTextBytes < this.maxBytes)
                {
                this.SetDiagByteType(t);
                foreach (byte b in frame)
                    {
                    textBox.AppendText(String.Format("[{0:X2}]", b));
                    nTextBytes++;
                    }
                }

            // Frames are counted even when their text was skipped by the limit. Ignore frames are
            // shown in red but not counted.
            switch (t)
                {
                case ModbusDiagByteType.Tx:

                    txFrameCount++;
                    txFrames.Text = txFrameCount.ToString();
                    break;

                case ModbusDiagByteType.Rx:

                    rxValidFrameCount++;
                    rxFrames.Text = rxValidFrameCount.ToString();
                    break;

                case ModbusDiagByteType.Er:

                    erValidFrameCount++;
                    erFrames.Text = erValidFrameCount.ToString();
                    break;

                case ModbusDiagByteType.RxInvalid:

                    rxInvalidFrameCount++;
                    rxInvalidFrames.Text = rxInvalidFrameCount.ToString();
                    break;
                }
            }


        /// <summary>
        /// Function to print a serial communications error.
        /// All of the public functions are marshalled for multithreaded access.
        /// </summary>
        /// <param name="e">Serial communications error to print.</param>
        private void AddError(ModbusDiagErrorType e)
            {
            // Errors only update counters and labels; nothing is written to the text box. A value
            // outside these five cases is dropped.
            switch (e)
                {
                case ModbusDiagErrorType.Framing:

                    framingErrorCount++;
                    this.framingError.Text = framingErrorCount.ToString();
                    break;

                case ModbusDiagErrorType.CRC:

                    crcErrorCount++;
                    this.crcError.Text = crcErrorCount.ToString();
                    break;

                case ModbusDiagErrorType.Resend:

                    resendErrorCount++;
                    this.resendError.Text = resendErrorCount.ToString();
                    break;

                case ModbusDiagErrorType.Parity:

                    parityErrorCount++;
                    this.parityError.Text = parityErrorCount.ToString();
                    break;

                case ModbusDiagErrorType.Overrun:

                    overrunErrorCount++;
                    this.overrunError.Text = overrunErrorCount.ToString();
                    break;
                }
            }


        /// <summary>
        /// Function to marshall AddByte() for multithreaded access.
        /// </summary>
        /// <param name="b">Modbus diagnostic byte to print.</param>
        /// <param name="t">Type of byte to print.</param>
        public void InvokeAddByte(byte b, ModbusDiagByteType t)
            {
            // The lock serializes callers from several threads. Invoke runs AddByte on the thread
            // that owns the control and blocks until it finishes.
            lock (this)
                {
                this.Invoke(this.AddByteMarshaler, new object[2] { b, t });
                }
            }


        /// <summary>
        /// Function to marshall AddFrame() for multithreaded access.
        /// A copy of the frame data must be made since the original source
        /// data will probably be changed before AddFrame() is invoked.
        /// </summary>
        /// <param name="frameBuffer">A frame of Modbus diagnostic data to print.</param>
        /// <param name="frameCount">Number of bytes in the frame.</param>
        /// <param name="t">Type of frame to print.</param>
        public void InvokeAddFrame(ref byte[] frameBuffer, uint frameCount, ModbusDiagByteType t)
            {
            // Copies only the first frameCount bytes, because AddFrame writes every element of the
            // array it receives. A frameCount of 0 still counts one frame. A frameCount larger
            // than frameBuffer throws an IndexOutOfRangeException from the copy loop.
            lock (this)
                {
                // Create and fill a local frame buffer that will persist.
                byte[] localBuffer = new byte[frameCount];
                for (uint n = 0; n < frameCount; n++)
                    {
                    localBuffer[n] = frameBuffer[n];
                    }
                // The copied array fills the ref parameter of AddFrame through the argument array.
                this.Invoke(this.AddFrameMarshaler, new object[2] { localBuffer, t });
                }
            }


        /// <summary>
        /// Function to marshall AddError() for multithreaded access.
        /// </summary>
        /// <param name="e">Modbus communications error to print.</param>
        public void InvokeAddError(ModbusDiagErrorType e)
            {
            lock (this)
                {
                // Same pattern as InvokeAddByte: the caller waits while AddError updates the error
                // labels on the UI thread.
                this.Invoke(this.AddErrorMarshaler, new object[1] { e });
                }
            }
        }
    }
