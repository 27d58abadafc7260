/*
 * A title line and a detail line, centred and drawn in one colour, in a fixed box without a
 * control box, so the user can't close it; the code that shows it closes it. The constructor sets
 * the colour and the first line. Callers then replace either line through the write-only Message
 * and Message2 while work goes on.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

// ----------------------------------------------------------------------------
namespace Melvanex.ExForms
{
	// ------------------------------------------------------------------------
	/// <summary>
	/// A small modeless progress box: a title line and a detail line in one colour.
	/// </summary>
	public class Message2Form : Form
	{
		private Label messageLabel;
		private Label message2Label;

		// ------------------------------------------------------------------------
		/// <summary>
		/// A box showing message in color.
		/// </summary>
		public Message2Form(string message, Color color)
		{
			// The labels are created here, so this has to run before their colour and text are
			// set.
			InitializeComponent();

			messageLabel.ForeColor = color;
			// Both lines take the colour; the second stays empty until Message2 is set.
			message2Label.ForeColor = color;
			messageLabel.Text = message;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The first line.
		/// </summary>
		public string Message
		{
			set {messageLabel.Text = value;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The second line (e.g. the file being read).
		/// </summary>
		public string Message2
		{
			set {message2Label.Text = value;}
		}

		// ------------------------------------------------------------------------
		private void InitializeComponent()
		{
			this.messageLabel = new System.Windows.Forms.Label();
			this.message2Label = new System.Windows.Forms.Label();
			this.SuspendLayout();
			//
			// messageLabel
			//
			this.messageLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.messageLabel.Location = new System.Drawing.Point(12, 12);
			this.messageLabel.Name = "messageLabel";
			this.messageLabel.Size = new System.Drawing.Size(296, 20);
			this.messageLabel.TabIndex = 0;
			this.messageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// message2Label
			//
			this.message2Label.Location = new System.Drawing.Point(12, 40);
			this.message2Label.Name = "message2Label";
			this.message2Label.Size = new System.Drawing.Size(296, 20);
			this.message2Label.TabIndex = 1;
			this.message2Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// Message2Form
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(320, 72);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.message2Label,
																		  this.messageLabel});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Message2Form";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Please wait";
			this.ResumeLayout(false);
		}
	}
}
