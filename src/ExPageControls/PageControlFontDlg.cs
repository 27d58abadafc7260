using System;
using System.Drawing;
using System.Windows.Forms;

namespace Melvanex.ExPageControls
{
	/// <summary>
	/// Dialog that picks a font for a page control, starting from a given font.
	/// </summary>
	public class PageControlFontDlg : System.Windows.Forms.Form
	{
		private Font font;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label fontLabel;
		private System.ComponentModel.IContainer components = null;

		// ------------------------------------------------------------------------
		/// <summary>
		/// Opens the dialog on the given font.
		/// </summary>
		public PageControlFontDlg(Font initial)
		{
			this.font = initial;
			InitializeComponent();
			fontLabel.Font = font;
			// TODO [controls] the font choice
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The chosen font.
		/// </summary>
		public new Font Font
		{
			get { return font; }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.fontLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(72, 88);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 24);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(156, 88);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 24);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			// 
			// fontLabel
			// 
			this.fontLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.fontLabel.Location = new System.Drawing.Point(12, 12);
			this.fontLabel.Name = "fontLabel";
			this.fontLabel.Size = new System.Drawing.Size(216, 64);
			this.fontLabel.TabIndex = 0;
			this.fontLabel.Text = "AaBbYyZz";
			this.fontLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// PageControlFontDlg
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(240, 124);
			this.Controls.Add(this.fontLabel);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PageControlFontDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Font";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
