/*
 * Offers a font picker: the family list holds every installed font family, and the given font's
 * family, size and styles are copied into the controls. Each change to those controls builds a new
 * font and shows it on the sample label. The loading flag is raised while the constructor fills
 * the controls, so OnFontChanged ignores the change events that filling fires.
 */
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
		private System.Windows.Forms.ComboBox family;
		private System.Windows.Forms.NumericUpDown size;
		private System.Windows.Forms.CheckBox bold;
		private System.Windows.Forms.CheckBox italic;
		private System.Windows.Forms.CheckBox underline;
		private bool loading = false;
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
			loading = true;
			foreach (FontFamily ff in FontFamily.Families)
				family.Items.Add(ff.Name);
			if (font != null)
			{
				family.Text = font.FontFamily.Name;
				// The size box accepts only 4 to 72 points, and a Value outside that range would
				// throw, so the font size is clamped first: a 96-point font shows as 72 and a
				// 3-point font as 4.
				size.Value = Math.Max(size.Minimum, Math.Min(size.Maximum, (decimal)font.SizeInPoints));
				bold.Checked = font.Bold;
				italic.Checked = font.Italic;
				underline.Checked = font.Underline;
			}
			loading = false;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Builds the font from the fields and shows it.
		/// </summary>
		private void OnFontChanged(object sender, EventArgs e)
		{
			// An empty family text means no family is selected, so no font can be built.
			if (loading || family.Text.Length == 0)
				return;
			FontStyle style = FontStyle.Regular;
			if (bold.Checked) style |= FontStyle.Bold;
			if (italic.Checked) style |= FontStyle.Italic;
			if (underline.Checked) style |= FontStyle.Underline;
			try
			{
				// The size box keeps two decimal places, so 10.5 gives a 10.5-point font.
				font = new Font(family.Text, (float)size.Value, style, GraphicsUnit.Point);
				fontLabel.Font = font;
			}
			catch (ArgumentException)
			{
				// a family without this style keeps the previous font
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The chosen font.
		/// </summary>
		public new Font Font
		{
			// Until a font is built, this returns the font the dialog was opened with, which may
			// be null.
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
			this.family = new System.Windows.Forms.ComboBox();
			this.size = new System.Windows.Forms.NumericUpDown();
			this.bold = new System.Windows.Forms.CheckBox();
			this.italic = new System.Windows.Forms.CheckBox();
			this.underline = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.size)).BeginInit();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(72, 140);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 24);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(156, 140);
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
			// family
			// 
			this.family.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.family.Location = new System.Drawing.Point(12, 84);
			this.family.MaxDropDownItems = 16;
			this.family.Name = "family";
			this.family.Size = new System.Drawing.Size(156, 21);
			this.family.Sorted = true;
			this.family.TabIndex = 3;
			this.family.SelectedIndexChanged += new System.EventHandler(this.OnFontChanged);
			// 
			// size
			// 
			this.size.DecimalPlaces = 2;
			this.size.Increment = new decimal(new int[] {1, 0, 0, 0});
			this.size.Location = new System.Drawing.Point(176, 84);
			this.size.Maximum = new decimal(new int[] {72, 0, 0, 0});
			this.size.Minimum = new decimal(new int[] {4, 0, 0, 0});
			this.size.Name = "size";
			this.size.Size = new System.Drawing.Size(52, 20);
			this.size.TabIndex = 4;
			this.size.Value = new decimal(new int[] {825, 0, 0, 131072});
			this.size.ValueChanged += new System.EventHandler(this.OnFontChanged);
			// 
			// bold
			// 
			this.bold.Location = new System.Drawing.Point(12, 112);
			this.bold.Name = "bold";
			this.bold.Size = new System.Drawing.Size(64, 20);
			this.bold.TabIndex = 5;
			this.bold.Text = "Bold";
			this.bold.CheckedChanged += new System.EventHandler(this.OnFontChanged);
			// 
			// italic
			// 
			this.italic.Location = new System.Drawing.Point(84, 112);
			this.italic.Name = "italic";
			this.italic.Size = new System.Drawing.Size(64, 20);
			this.italic.TabIndex = 6;
			this.italic.Text = "Italic";
			this.italic.CheckedChanged += new System.EventHandler(this.OnFontChanged);
			// 
			// underline
			// 
			this.underline.Location = new System.Drawing.Point(156, 112);
			this.underline.Name = "underline";
			this.underline.Size = new System.Drawing.Size(76, 20);
			this.underline.TabIndex = 7;
			this.underline.Text = "Underline";
			this.underline.CheckedChanged += new System.EventHandler(this.OnFontChanged);
			// 
			// PageControlFontDlg
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(240, 176);
			this.Controls.Add(this.underline);
			this.Controls.Add(this.italic);
			this.Controls.Add(this.bold);
			this.Controls.Add(this.size);
			this.Controls.Add(this.family);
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
			((System.ComponentModel.ISupportInitialize)(this.size)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
