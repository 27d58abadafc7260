/*
 * Edits a PageTabPage's name, title and tool tip. The constructor copies the page's three values
 * into text boxes. OK and Apply both check the name with IsValid and then write all three fields
 * back through UnLoad. OK is bound to DialogResult.OK and would close the form, so OnOK resets the
 * result to None when the check fails and the form stays open. Apply writes without closing, and
 * Select asks the application for a variable name to use as the title.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Melvanex.ExForms;

namespace Melvanex.ExPageControls
{
	/// <summary>
	/// Dialog for editing the properties of a PageTabPage: its name, its title (text, or the
	/// design name of a variable or structure whose display name is shown) and its tool tip.
	/// </summary>
	public class PageTabPagePropertiesDlg : System.Windows.Forms.Form
	{
		/// <summary>
		/// Shown by IsValid when the name is empty or contains a space.
		/// </summary>
		private const string sIllegalName = "Please provide a Name for the control that does not contain any spaces.";
		private const string sInvalidCaption = "Invalid TabPage Property";
		private PageTabPage tabPage = null;
		private ExApplication application = null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox name;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox title;
		private System.Windows.Forms.Button btnSelect;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox toolTip;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnApply;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.IContainer components = null;

		// ------------------------------------------------------------------------
		/// <summary>
		/// Opens the dialog on a tab page of the given application.
		/// </summary>
		public PageTabPagePropertiesDlg(PageTabPage tabPage, ExApplication application)
		{
			this.tabPage = tabPage;
			this.application = application;
			// The text boxes exist only after InitializeComponent, so the loads below must come
			// after it.
			InitializeComponent();
			name.Text = tabPage.Name;
			title.Text = tabPage.Title;
			toolTip.Text = tabPage.ToolTip;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// A name must be non-empty and hold no space.
		/// </summary>
		private bool IsValid()
		{
			// For example, "Tab1" passes, while "" and "Tab 1" are rejected; only the plain space
			// character is tested.
			if (name.Text.Length == 0 || name.Text.IndexOf(' ') >= 0)
			{
				MessageBox.Show(this, sIllegalName, sInvalidCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
			return true;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Writes the fields back to the tab page.
		/// </summary>
		private void UnLoad()
		{
			tabPage.Name = name.Text;
			tabPage.Title = title.Text;
			tabPage.ToolTip = toolTip.Text;
		}

		// ------------------------------------------------------------------------
		private void OnOK(object sender, System.EventArgs e)
		{
			// btnOK carries DialogResult.OK, so the click would close the dialog; setting None on
			// failure cancels that close and keeps the user's input.
			if (IsValid())
				UnLoad();
			else
				this.DialogResult = DialogResult.None;
		}

		// ------------------------------------------------------------------------
		private void OnApply(object sender, System.EventArgs e)
		{
			if (IsValid())
			{
				UnLoad();
				// The values are already written to the tab page and nothing restores them, so the
				// cancel button is relabelled Close.
				btnCancel.Text = "&Close";
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Puts a variable's design name in the title; an empty result means nothing was chosen.
		/// </summary>
		private void OnSelectTitleVariable(object sender, System.EventArgs e)
		{
			// The current title is passed to the selector; an empty return leaves the title as
			// typed.
			string s = application.SelectVariable(title.Text);
			if (s.Length > 0)
				title.Text = s;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components is disposed only on an explicit Dispose and only if the designer created
			// it.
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
			this.name = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.title = new System.Windows.Forms.TextBox();
			this.btnSelect = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.toolTip = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnApply = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "Name:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// name
			// 
			this.name.Location = new System.Drawing.Point(80, 12);
			this.name.Name = "name";
			this.name.Size = new System.Drawing.Size(232, 20);
			this.name.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(12, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(64, 20);
			this.label2.TabIndex = 2;
			this.label2.Text = "Title:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// title
			// 
			this.title.Location = new System.Drawing.Point(80, 40);
			this.title.Name = "title";
			this.title.Size = new System.Drawing.Size(152, 20);
			this.title.TabIndex = 3;
			// 
			// btnSelect
			// 
			this.btnSelect.Location = new System.Drawing.Point(237, 38);
			this.btnSelect.Name = "btnSelect";
			this.btnSelect.Size = new System.Drawing.Size(75, 23);
			this.btnSelect.TabIndex = 4;
			this.btnSelect.Text = "Select...";
			this.btnSelect.Click += new System.EventHandler(this.OnSelectTitleVariable);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(12, 68);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(64, 20);
			this.label3.TabIndex = 5;
			this.label3.Text = "Tool tip:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// toolTip
			// 
			this.toolTip.Location = new System.Drawing.Point(80, 68);
			this.toolTip.Name = "toolTip";
			this.toolTip.Size = new System.Drawing.Size(232, 20);
			this.toolTip.TabIndex = 6;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(71, 104);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 24);
			this.btnOK.TabIndex = 7;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.OnOK);
			// 
			// btnApply
			// 
			this.btnApply.Location = new System.Drawing.Point(154, 104);
			this.btnApply.Name = "btnApply";
			this.btnApply.Size = new System.Drawing.Size(75, 24);
			this.btnApply.TabIndex = 8;
			this.btnApply.Text = "Apply";
			this.btnApply.Click += new System.EventHandler(this.OnApply);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(237, 104);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 24);
			this.btnCancel.TabIndex = 9;
			this.btnCancel.Text = "Cancel";
			// 
			// PageTabPagePropertiesDlg
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(324, 140);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnApply);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.toolTip);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.btnSelect);
			this.Controls.Add(this.title);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.name);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PageTabPagePropertiesDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "TabPage Properties";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
