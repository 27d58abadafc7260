/*
 * Shows a page's settings in a dialog and writes them back to the page. The constructor fills the
 * three drop-down lists, then copies the page's values into the controls. UnLoad copies every
 * control back, whether or not it changed. OK and Apply both call UnLoad; Cancel writes nothing,
 * but it does not undo anything already applied.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Melvanex.ExForms;

namespace Melvanex.ExPageControls
{
	/// <summary>
	/// Dialog for a page's own properties that its hosts follow: title, tool tip, host mode,
	/// title bar, border, minimize/maximize boxes, start position, dock size and detail.
	/// </summary>
	public class PagePagePropertiesDlg : System.Windows.Forms.Form
	{
		private PagePage page = null;
		private ExApplication application = null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox title;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox toolTip;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox hostMode;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox borderStyle;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox startPosition;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.NumericUpDown dockWidth;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.NumericUpDown dockHeight;
		private System.Windows.Forms.CheckBox showTitleBar;
		private System.Windows.Forms.CheckBox minimizeBox;
		private System.Windows.Forms.CheckBox maximizeBox;
		private System.Windows.Forms.CheckBox isDetail;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnApply;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.IContainer components = null;

		// ------------------------------------------------------------------------
		/// <summary>
		/// Opens the dialog on a page of the given application.
		/// </summary>
		public PagePagePropertiesDlg(PagePage page, ExApplication application)
		{
			this.page = page;
			this.application = application;
			InitializeComponent();
			// The lists must be filled before the page's values are selected below, because
			// SelectedItem can only pick an item already in the list. Boxed enum values match by
			// value.
			hostMode.Items.AddRange(new object[] { HostMode.Tabbed, HostMode.Floating, HostMode.DockedLeft, HostMode.DockedRight,
				HostMode.DockedTop, HostMode.DockedBottom, HostMode.FreeFloating });
			borderStyle.Items.AddRange(new object[] { FormBorderStyle.None, FormBorderStyle.FixedSingle, FormBorderStyle.Fixed3D,
				FormBorderStyle.FixedDialog, FormBorderStyle.Sizable, FormBorderStyle.FixedToolWindow, FormBorderStyle.SizableToolWindow });
			startPosition.Items.AddRange(new object[] { FormStartPosition.Manual, FormStartPosition.CenterScreen,
				FormStartPosition.WindowsDefaultLocation, FormStartPosition.WindowsDefaultBounds, FormStartPosition.CenterParent });
			title.Text = page.Title;
			toolTip.Text = page.ToolTip;
			hostMode.SelectedItem = page.HostMode;
			borderStyle.SelectedItem = page.FormBorderStyle;
			startPosition.SelectedItem = page.StartPosition;
			// Setting a NumericUpDown's Value above its Maximum (4000) throws, so larger sizes are
			// clamped. For example, a dock width of 5000 shows as 4000, and pressing OK then
			// stores 4000.
			dockWidth.Value = Math.Min(page.DockSize.Width, (int)dockWidth.Maximum);
			dockHeight.Value = Math.Min(page.DockSize.Height, (int)dockHeight.Maximum);
			showTitleBar.Checked = page.ShowTitleBar;
			minimizeBox.Checked = page.MinimizeBox;
			maximizeBox.Checked = page.MaximizeBox;
			isDetail.Checked = page.IsDetail;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Writes the fields back to the page.
		/// </summary>
		private void UnLoad()
		{
			// Each field is assigned back even when it is unchanged. Any side effects of the
			// page's setters therefore run on every OK or Apply.
			page.Title = title.Text;
			page.ToolTip = toolTip.Text;
			// With DropDownList style, SelectedItem is one of the boxed enum values added in the
			// constructor. The cast unboxes it back to the enum.
			page.HostMode = (HostMode)hostMode.SelectedItem;
			page.FormBorderStyle = (FormBorderStyle)borderStyle.SelectedItem;
			page.StartPosition = (FormStartPosition)startPosition.SelectedItem;
			page.DockSize = new Size((int)dockWidth.Value, (int)dockHeight.Value);
			page.ShowTitleBar = showTitleBar.Checked;
			page.MinimizeBox = minimizeBox.Checked;
			page.MaximizeBox = maximizeBox.Checked;
			page.IsDetail = isDetail.Checked;
		}

		// ------------------------------------------------------------------------
		private void OnOK(object sender, System.EventArgs e)
		{
			// The Click handler runs before the form closes. btnOK's DialogResult then closes the
			// dialog with OK, after the page is updated.
			UnLoad();
		}

		// ------------------------------------------------------------------------
		private void OnApply(object sender, System.EventArgs e)
		{
			UnLoad();
			// Apply keeps the dialog open. Cancel is relabelled Close because the written values
			// stay on the page, though it still returns DialogResult.Cancel.
			btnCancel.Text = "&Close";
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The components container stays null unless the designer adds components to it. The
			// null check guards that case.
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
			this.label1 = new System.Windows.Forms.Label();
			this.title = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.toolTip = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.hostMode = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.borderStyle = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.startPosition = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.dockWidth = new System.Windows.Forms.NumericUpDown();
			this.label7 = new System.Windows.Forms.Label();
			this.dockHeight = new System.Windows.Forms.NumericUpDown();
			this.showTitleBar = new System.Windows.Forms.CheckBox();
			this.minimizeBox = new System.Windows.Forms.CheckBox();
			this.maximizeBox = new System.Windows.Forms.CheckBox();
			this.isDetail = new System.Windows.Forms.CheckBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnApply = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dockWidth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dockHeight)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(96, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "Title:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// title
			// 
			this.title.Location = new System.Drawing.Point(112, 12);
			this.title.Name = "title";
			this.title.Size = new System.Drawing.Size(200, 20);
			this.title.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(12, 38);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(96, 20);
			this.label2.TabIndex = 2;
			this.label2.Text = "Tool tip:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// toolTip
			// 
			this.toolTip.Location = new System.Drawing.Point(112, 38);
			this.toolTip.Name = "toolTip";
			this.toolTip.Size = new System.Drawing.Size(200, 20);
			this.toolTip.TabIndex = 3;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(12, 64);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(96, 20);
			this.label3.TabIndex = 4;
			this.label3.Text = "Host mode:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// hostMode
			// 
			this.hostMode.Location = new System.Drawing.Point(112, 64);
			this.hostMode.Name = "hostMode";
			this.hostMode.Size = new System.Drawing.Size(200, 20);
			this.hostMode.TabIndex = 5;
			this.hostMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(12, 90);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(96, 20);
			this.label4.TabIndex = 6;
			this.label4.Text = "Border style:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// borderStyle
			// 
			this.borderStyle.Location = new System.Drawing.Point(112, 90);
			this.borderStyle.Name = "borderStyle";
			this.borderStyle.Size = new System.Drawing.Size(200, 20);
			this.borderStyle.TabIndex = 7;
			this.borderStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(12, 116);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(96, 20);
			this.label5.TabIndex = 8;
			this.label5.Text = "Start position:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// startPosition
			// 
			this.startPosition.Location = new System.Drawing.Point(112, 116);
			this.startPosition.Name = "startPosition";
			this.startPosition.Size = new System.Drawing.Size(200, 20);
			this.startPosition.TabIndex = 9;
			this.startPosition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(12, 142);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(96, 20);
			this.label6.TabIndex = 10;
			this.label6.Text = "Dock width:";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// dockWidth
			// 
			this.dockWidth.Location = new System.Drawing.Point(112, 142);
			this.dockWidth.Name = "dockWidth";
			this.dockWidth.Size = new System.Drawing.Size(200, 20);
			this.dockWidth.TabIndex = 11;
			this.dockWidth.Maximum = new decimal(new int[] {4000, 0, 0, 0});
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(12, 168);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(96, 20);
			this.label7.TabIndex = 12;
			this.label7.Text = "Dock height:";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// dockHeight
			// 
			this.dockHeight.Location = new System.Drawing.Point(112, 168);
			this.dockHeight.Name = "dockHeight";
			this.dockHeight.Size = new System.Drawing.Size(200, 20);
			this.dockHeight.TabIndex = 13;
			this.dockHeight.Maximum = new decimal(new int[] {4000, 0, 0, 0});
			// 
			// showTitleBar
			// 
			this.showTitleBar.Location = new System.Drawing.Point(112, 194);
			this.showTitleBar.Name = "showTitleBar";
			this.showTitleBar.Size = new System.Drawing.Size(200, 20);
			this.showTitleBar.TabIndex = 14;
			this.showTitleBar.Text = "Show title bar";
			// 
			// minimizeBox
			// 
			this.minimizeBox.Location = new System.Drawing.Point(112, 218);
			this.minimizeBox.Name = "minimizeBox";
			this.minimizeBox.Size = new System.Drawing.Size(200, 20);
			this.minimizeBox.TabIndex = 15;
			this.minimizeBox.Text = "Minimize box";
			// 
			// maximizeBox
			// 
			this.maximizeBox.Location = new System.Drawing.Point(112, 242);
			this.maximizeBox.Name = "maximizeBox";
			this.maximizeBox.Size = new System.Drawing.Size(200, 20);
			this.maximizeBox.TabIndex = 16;
			this.maximizeBox.Text = "Maximize box";
			// 
			// isDetail
			// 
			this.isDetail.Location = new System.Drawing.Point(112, 266);
			this.isDetail.Name = "isDetail";
			this.isDetail.Size = new System.Drawing.Size(200, 20);
			this.isDetail.TabIndex = 17;
			this.isDetail.Text = "Detail page";
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(60, 298);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 24);
			this.btnOK.TabIndex = 18;
			this.btnOK.Text = "OK";
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Click += new System.EventHandler(this.OnOK);
			// 
			// btnApply
			// 
			this.btnApply.Location = new System.Drawing.Point(146, 298);
			this.btnApply.Name = "btnApply";
			this.btnApply.Size = new System.Drawing.Size(75, 24);
			this.btnApply.TabIndex = 19;
			this.btnApply.Text = "Apply";
			this.btnApply.Click += new System.EventHandler(this.OnApply);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(232, 298);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 24);
			this.btnCancel.TabIndex = 20;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			// 
			// PagePagePropertiesDlg
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(324, 334);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnApply);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.isDetail);
			this.Controls.Add(this.maximizeBox);
			this.Controls.Add(this.minimizeBox);
			this.Controls.Add(this.showTitleBar);
			this.Controls.Add(this.dockHeight);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.dockWidth);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.startPosition);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.borderStyle);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.hostMode);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.toolTip);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.title);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PagePagePropertiesDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Page Properties";
			((System.ComponentModel.ISupportInitialize)(this.dockWidth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dockHeight)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
