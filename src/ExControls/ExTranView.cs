/*
 * Lays out the translation-table editor as fixed-position WinForms controls and attaches no event
 * handlers of its own. The fields are internal, so code elsewhere in the assembly reads the tree
 * selection, fills the value labels and reacts to the buttons and check boxes. Only the tree
 * resizes with the control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Melvanex.ExControls
{
	/// <summary>
	/// Layout of the translation-table editor: a tree of table slots on the left, and on the right
	/// the details of the selected parameter with Add/Remove buttons and the 32-bit low/high
	/// choice. PageTranView attaches every handler.
	/// </summary>
	public class ExTranView : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Anchored top, bottom and left, so it stretches only in height. HideSelection is false,
		/// so the chosen slot stays highlighted while the user clicks Add or Remove.
		/// </summary>
		internal System.Windows.Forms.TreeView treeView;
		internal System.Windows.Forms.Label instructions;
		internal System.Windows.Forms.Label label1;
		internal System.Windows.Forms.Label label2;
		internal System.Windows.Forms.Label label3;
		internal System.Windows.Forms.Label label4;
		internal System.Windows.Forms.Label label5;
		internal System.Windows.Forms.Label label7;
		internal System.Windows.Forms.Label label9;
		internal System.Windows.Forms.Label lblParameter;
		internal System.Windows.Forms.Label lblDescription;
		internal System.Windows.Forms.Label lblAccess;
		internal System.Windows.Forms.Label lblType;
		internal System.Windows.Forms.Label lblDriveId;
		internal System.Windows.Forms.Label lblIndex;
		internal System.Windows.Forms.Label lblSubindex;
		internal System.Windows.Forms.Button btnAdd;
		internal System.Windows.Forms.Button btnRemove;
		/// <summary>
		/// Low and High are two independent check boxes, not radio buttons. The control itself
		/// allows both or neither to be checked.
		/// </summary>
		internal System.Windows.Forms.CheckBox chkLow;
		internal System.Windows.Forms.CheckBox chkHi;
		/// <summary>
		/// Nothing in InitializeComponent assigns this, so it stays null unless other code sets it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		// ------------------------------------------------------------------------
		/// <summary>
		/// Creates the editor with a Fixed3D border.
		/// </summary>
		public ExTranView()
		{
			InitializeComponent();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// With components null this branch is skipped. base.Dispose still disposes the child
			// controls held in Controls.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.treeView = new System.Windows.Forms.TreeView();
			this.instructions = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.lblParameter = new System.Windows.Forms.Label();
			this.lblDescription = new System.Windows.Forms.Label();
			this.lblAccess = new System.Windows.Forms.Label();
			this.lblType = new System.Windows.Forms.Label();
			this.lblDriveId = new System.Windows.Forms.Label();
			this.lblIndex = new System.Windows.Forms.Label();
			this.lblSubindex = new System.Windows.Forms.Label();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnRemove = new System.Windows.Forms.Button();
			this.chkLow = new System.Windows.Forms.CheckBox();
			this.chkHi = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// treeView
			// 
			this.treeView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
			this.treeView.HideSelection = false;
			this.treeView.Location = new System.Drawing.Point(4, 4);
			this.treeView.Name = "treeView";
			this.treeView.Size = new System.Drawing.Size(180, 232);
			this.treeView.TabIndex = 0;
			// 
			// instructions
			// 
			this.instructions.Location = new System.Drawing.Point(192, 8);
			this.instructions.Name = "instructions";
			this.instructions.Size = new System.Drawing.Size(240, 24);
			this.instructions.TabIndex = 1;
			this.instructions.Text = "Data to be added to translation table";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(192, 40);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 16);
			this.label1.TabIndex = 2;
			this.label1.Text = "Parameter:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(192, 60);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 16);
			this.label2.TabIndex = 3;
			this.label2.Text = "Description:";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(192, 80);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(72, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "Access:";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(192, 100);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(72, 16);
			this.label4.TabIndex = 5;
			this.label4.Text = "Type:";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(192, 120);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(72, 16);
			this.label5.TabIndex = 6;
			this.label5.Text = "Drive ID:";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(192, 140);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(72, 16);
			this.label7.TabIndex = 7;
			this.label7.Text = "Index:";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(192, 160);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(72, 16);
			this.label9.TabIndex = 8;
			this.label9.Text = "Subindex:";
			// 
			// lblParameter
			// 
			this.lblParameter.Location = new System.Drawing.Point(264, 40);
			this.lblParameter.Name = "lblParameter";
			this.lblParameter.Size = new System.Drawing.Size(168, 16);
			this.lblParameter.TabIndex = 9;
			// 
			// lblDescription
			// 
			this.lblDescription.Location = new System.Drawing.Point(264, 60);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(168, 16);
			this.lblDescription.TabIndex = 10;
			// 
			// lblAccess
			// 
			this.lblAccess.Location = new System.Drawing.Point(264, 80);
			this.lblAccess.Name = "lblAccess";
			this.lblAccess.Size = new System.Drawing.Size(168, 16);
			this.lblAccess.TabIndex = 11;
			// 
			// lblType
			// 
			this.lblType.Location = new System.Drawing.Point(264, 100);
			this.lblType.Name = "lblType";
			this.lblType.Size = new System.Drawing.Size(168, 16);
			this.lblType.TabIndex = 12;
			// 
			// lblDriveId
			// 
			this.lblDriveId.Location = new System.Drawing.Point(264, 120);
			this.lblDriveId.Name = "lblDriveId";
			this.lblDriveId.Size = new System.Drawing.Size(168, 16);
			this.lblDriveId.TabIndex = 13;
			// 
			// lblIndex
			// 
			this.lblIndex.Location = new System.Drawing.Point(264, 140);
			this.lblIndex.Name = "lblIndex";
			this.lblIndex.Size = new System.Drawing.Size(168, 16);
			this.lblIndex.TabIndex = 14;
			// 
			// lblSubindex
			// 
			this.lblSubindex.Location = new System.Drawing.Point(264, 160);
			this.lblSubindex.Name = "lblSubindex";
			this.lblSubindex.Size = new System.Drawing.Size(168, 16);
			this.lblSubindex.TabIndex = 15;
			// 
			// btnAdd
			// 
			this.btnAdd.Location = new System.Drawing.Point(192, 208);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(72, 24);
			this.btnAdd.TabIndex = 16;
			this.btnAdd.Text = "Add";
			// 
			// btnRemove
			// 
			this.btnRemove.Location = new System.Drawing.Point(272, 208);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(72, 24);
			this.btnRemove.TabIndex = 17;
			this.btnRemove.Text = "Remove";
			// 
			// chkLow
			// 
			this.chkLow.Location = new System.Drawing.Point(192, 184);
			this.chkLow.Name = "chkLow";
			this.chkLow.Size = new System.Drawing.Size(72, 20);
			this.chkLow.TabIndex = 18;
			this.chkLow.Text = "Low";
			// 
			// chkHi
			// 
			this.chkHi.Location = new System.Drawing.Point(272, 184);
			this.chkHi.Name = "chkHi";
			this.chkHi.Size = new System.Drawing.Size(72, 20);
			this.chkHi.TabIndex = 19;
			this.chkHi.Text = "High";
			// 
			// ExTranView
			// 
			this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Controls.Add(this.chkHi);
			this.Controls.Add(this.chkLow);
			this.Controls.Add(this.btnRemove);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.lblSubindex);
			this.Controls.Add(this.lblIndex);
			this.Controls.Add(this.lblDriveId);
			this.Controls.Add(this.lblType);
			this.Controls.Add(this.lblAccess);
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.lblParameter);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.instructions);
			this.Controls.Add(this.treeView);
			this.Name = "ExTranView";
			this.Size = new System.Drawing.Size(440, 244);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
