using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Melvanex.ExSequences;

namespace Melvanex.ExForms
{
	// ------------------------------------------------------------------------
	/// <summary>
	/// Edits a page control's trigger patterns. It keeps working copies of a pattern's And/Or
	/// condition, which TriggerAndOrDlg reads and writes.
	/// </summary>
	public class TriggerPatternEditorDlg : Form
	{
		/// <summary>
		/// And/Or condition operands 1 to 4.
		/// </summary>
		public string aOp1 = "";
		public string aOp2 = "";
		public string aOp3 = "";
		public string aOp4 = "";
		/// <summary>
		/// And/Or condition match type.
		/// </summary>
		public TriggerMatch tMatch;
		/// <summary>
		/// True when the And/Or condition compares a bit pattern.
		/// </summary>
		public bool aBitPattern;
		/// <summary>
		/// True when the And/Or condition's variable is polled.
		/// </summary>
		public bool aMonitor;

		private System.ComponentModel.IContainer components = null;

		// ------------------------------------------------------------------------
		/// <summary>
		/// Constructor.
		/// </summary>
		public TriggerPatternEditorDlg()
		{
			// TODO [triggers] the pattern list, its actions and the And/Or button
			InitializeComponent();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			// 
			// TriggerPatternEditorDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(600, 400);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TriggerPatternEditorDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Trigger Pattern Editor";
		}
		#endregion
	}
}
