/*
 * Lets the user pick a colour for a page control, starting from a given one. Choosing a KnownColor
 * name from the drop-down or a colour from the standard colour dialog behind Custom replaces the
 * held colour and repaints the preview panel. OK and Cancel only set DialogResult, so the caller
 * reads Color after ShowDialog and checks the result itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Melvanex.ExPageControls
{
	/// <summary>
	/// Dialog that picks a colour for a page control, starting from a given colour.
	/// </summary>
	public class PageControlColorDlg : System.Windows.Forms.Form
	{
		/// <summary>
		/// The current choice, replaced by each list pick or custom pick; it is not restored on
		/// Cancel.
		/// </summary>
		private Color color;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Panel colorPanel;
		private System.Windows.Forms.ComboBox colorName;
		private System.Windows.Forms.Button btnCustom;
		private System.ComponentModel.IContainer components = null;

		// ------------------------------------------------------------------------
		/// <summary>
		/// Opens the dialog on the given colour.
		/// </summary>
		public PageControlColorDlg(Color initial)
		{
			this.color = initial;
			InitializeComponent();
			colorPanel.BackColor = color;
			foreach (KnownColor kc in Enum.GetValues(typeof(KnownColor)))
				colorName.Items.Add(kc.ToString());
			colorName.Text = color.Name;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// A named (system or web) colour picked from the list.
		/// </summary>
		private void OnColorNameChanged(object sender, EventArgs e)
		{
			// SelectedItem is null after OnCustom clears the selection, so that change keeps the
			// custom colour.
			if (colorName.SelectedItem != null)
			{
				color = Color.FromName((string)colorName.SelectedItem);
				colorPanel.BackColor = color;
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Any other colour, from the standard colour dialog.
		/// </summary>
		private void OnCustom(object sender, EventArgs e)
		{
			ColorDialog dlg = new ColorDialog();
			dlg.Color = color;
			dlg.FullOpen = true;
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				// Rebuilding from the ARGB value gives a colour without a known name, so its Name
				// is the hex ARGB text, not a list entry.
				color = Color.FromArgb(dlg.Color.ToArgb());
				colorPanel.BackColor = color;
				// Clearing the selection raises OnColorNameChanged with no item selected, which it
				// ignores.
				colorName.SelectedIndex = -1;
				colorName.Text = color.Name;
			}
			dlg.Dispose();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The chosen colour.
		/// </summary>
		public Color Color
		{
			get { return color; }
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
			this.colorPanel = new System.Windows.Forms.Panel();
			this.colorName = new System.Windows.Forms.ComboBox();
			this.btnCustom = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(72, 116);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 24);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(156, 116);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 24);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			// 
			// colorPanel
			// 
			this.colorPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.colorPanel.Location = new System.Drawing.Point(12, 12);
			this.colorPanel.Name = "colorPanel";
			this.colorPanel.Size = new System.Drawing.Size(216, 64);
			this.colorPanel.TabIndex = 0;
			// 
			// colorName
			// 
			this.colorName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.colorName.Location = new System.Drawing.Point(12, 84);
			this.colorName.MaxDropDownItems = 16;
			this.colorName.Name = "colorName";
			this.colorName.Size = new System.Drawing.Size(136, 21);
			this.colorName.TabIndex = 3;
			this.colorName.SelectedIndexChanged += new System.EventHandler(this.OnColorNameChanged);
			// 
			// btnCustom
			// 
			this.btnCustom.Location = new System.Drawing.Point(156, 83);
			this.btnCustom.Name = "btnCustom";
			this.btnCustom.Size = new System.Drawing.Size(75, 23);
			this.btnCustom.TabIndex = 4;
			this.btnCustom.Text = "Custom...";
			this.btnCustom.Click += new System.EventHandler(this.OnCustom);
			// 
			// PageControlColorDlg
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(240, 152);
			this.Controls.Add(this.btnCustom);
			this.Controls.Add(this.colorName);
			this.Controls.Add(this.colorPanel);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PageControlColorDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Colour";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
