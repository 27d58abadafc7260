/*
 * A modal editor for one trigger pattern held by a TriggerPatternEditorDlg: its four operands, its
 * match kind, and its bit-pattern and monitor flags. On load the pattern's fields are copied into
 * the controls, and pressing OK copies them back, while Cancel leaves the pattern untouched. The
 * selected match kind and the text of op1 decide which operand fields and which checkbox can be
 * edited. Each Select Variable button asks the Tritex object's application to pick a variable,
 * starting from the field's current text.
 */
namespace Melvanex.ExForms
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;


	public class TriggerAndOrDlg : System.Windows.Forms.Form
	{
		const string sInvalidCaption = "Invalid Trigger Pattern";

		/// <summary>
		/// The caller's pattern object, read in OnLoad and written in UnLoad, so the caller sees
		/// the changes after OK.
		/// </summary>
		private TriggerPatternEditorDlg pattern;
		private Tritex ui;
        private HelpProvider helpProvider;
        private ImageList imageList;
        private System.Windows.Forms.Label op4label;
        private System.Windows.Forms.Button btnOp4VarSelect;
        private System.Windows.Forms.TextBox op4;
        private System.Windows.Forms.CheckBox ckbBitPattern;
        private System.Windows.Forms.Label op3Label;
        private System.Windows.Forms.Button btnOp3VarSelect;
        private System.Windows.Forms.TextBox op3;
        private System.Windows.Forms.TextBox op1;
        private System.Windows.Forms.Button btnOp1VarSelect;
        private System.Windows.Forms.Label op1Title;
        private System.Windows.Forms.Label op2Title;
        private System.Windows.Forms.Button btnOp2VarSelect;
        private System.Windows.Forms.TextBox op2;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox match;
        private System.Windows.Forms.CheckBox ckbAMonitor;
        private System.ComponentModel.IContainer components;

		public TriggerAndOrDlg(TriggerPatternEditorDlg pattern, Tritex ui)
		{
			this.pattern = pattern;
			this.ui = ui;

			// Must run before the loop below, since it creates the match combo box that the loop
			// fills.
			InitializeComponent();

			// Offers every TriggerMatch value except V_ChangeTo, in enum order.
			foreach (Melvanex.ExSequences.TriggerMatch item in System.Enum.GetValues(typeof(Melvanex.ExSequences.TriggerMatch)))
			{
				if (item != Melvanex.ExSequences.TriggerMatch.V_ChangeTo)
					this.match.Items.Add(item);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Load and Unload
		private void OnLoad(object sender, System.EventArgs e)
		{
			this.op1.Text = pattern.aOp1;
			this.op2.Text = pattern.aOp2;
			this.op3.Text = pattern.aOp3;
			this.op4.Text = pattern.aOp4;
			// Assigning SelectedItem raises OnMatchIndexChanged, which sets the enabled state of
			// op3, op4 and the bit pattern box. op1 is filled first so the op4 check sees the
			// loaded text. V_ChangeTo is not offered, so it shows as V_Equal.
			this.match.SelectedItem = pattern.tMatch == Melvanex.ExSequences.TriggerMatch.V_ChangeTo ? Melvanex.ExSequences.TriggerMatch.V_Equal : pattern.tMatch;
			this.ckbBitPattern.Checked = pattern.aBitPattern;
			this.ckbAMonitor.Checked = pattern.aMonitor;
		}

		/// <summary>
		/// Writes back every control, including disabled ones, so text in a disabled op3 or op4 is
		/// still saved. Reaches the pattern only through OnOK.
		/// </summary>
		private void UnLoad()
		{
			pattern.aOp1 = this.op1.Text;
			pattern.aOp2 = this.op2.Text;
			pattern.aOp3 = this.op3.Text;
			pattern.aOp4 = this.op4.Text;
			// Round-trips the selected enum through its name with a case-sensitive parse.
			pattern.tMatch = (Melvanex.ExSequences.TriggerMatch) System.Enum.Parse(typeof(Melvanex.ExSequences.TriggerMatch), this.match.SelectedItem.ToString(), false);
			pattern.aBitPattern = this.ckbBitPattern.Checked;
			pattern.aMonitor = this.ckbAMonitor.Checked;
		}
		#endregion
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.helpProvider = new System.Windows.Forms.HelpProvider();
			this.btnOp4VarSelect = new System.Windows.Forms.Button();
			this.op4 = new System.Windows.Forms.TextBox();
			this.btnOp3VarSelect = new System.Windows.Forms.Button();
			this.op3 = new System.Windows.Forms.TextBox();
			this.op1 = new System.Windows.Forms.TextBox();
			this.btnOp1VarSelect = new System.Windows.Forms.Button();
			this.btnOp2VarSelect = new System.Windows.Forms.Button();
			this.op2 = new System.Windows.Forms.TextBox();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.match = new System.Windows.Forms.ComboBox();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.op4label = new System.Windows.Forms.Label();
			this.ckbBitPattern = new System.Windows.Forms.CheckBox();
			this.op3Label = new System.Windows.Forms.Label();
			this.op1Title = new System.Windows.Forms.Label();
			this.op2Title = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.ckbAMonitor = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// btnOp4VarSelect
			// 
			this.btnOp4VarSelect.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.btnOp4VarSelect.Enabled = false;
			this.helpProvider.SetHelpString(this.btnOp4VarSelect, "Opens the variable select dialog to locate the variable associated with operand " +
																					"four.");
			this.btnOp4VarSelect.Location = new System.Drawing.Point(812, 242);
			this.btnOp4VarSelect.Name = "btnOp4VarSelect";
			this.helpProvider.SetShowHelp(this.btnOp4VarSelect, true);
			this.btnOp4VarSelect.Size = new System.Drawing.Size(104, 20);
			this.btnOp4VarSelect.TabIndex = 79;
			this.btnOp4VarSelect.Text = "Select Variable...";
			this.btnOp4VarSelect.Click += new System.EventHandler(this.OnSelectOp4Variable);
			// 
			// op4
			// 
			this.op4.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.op4.Enabled = false;
			this.helpProvider.SetHelpString(this.op4, "Operand 4 for the specified action (if required)");
			this.op4.Location = new System.Drawing.Point(12, 242);
			this.op4.Name = "op4";
			this.helpProvider.SetShowHelp(this.op4, true);
			this.op4.Size = new System.Drawing.Size(792, 20);
			this.op4.TabIndex = 80;
			// 
			// btnOp3VarSelect
			// 
			this.btnOp3VarSelect.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.helpProvider.SetHelpString(this.btnOp3VarSelect, "Opens the variable select dialog to locate the variable associated with operand " +
																					"three.");
			this.btnOp3VarSelect.Location = new System.Drawing.Point(812, 198);
			this.btnOp3VarSelect.Name = "btnOp3VarSelect";
			this.helpProvider.SetShowHelp(this.btnOp3VarSelect, true);
			this.btnOp3VarSelect.Size = new System.Drawing.Size(104, 20);
			this.btnOp3VarSelect.TabIndex = 75;
			this.btnOp3VarSelect.Text = "Select Variable...";
			this.btnOp3VarSelect.Click += new System.EventHandler(this.OnSelectOp3Variable);
			// 
			// op3
			// 
			this.op3.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.helpProvider.SetHelpString(this.op3, "Operand 3 for the specified action (if required)");
			this.op3.Location = new System.Drawing.Point(12, 198);
			this.op3.Name = "op3";
			this.helpProvider.SetShowHelp(this.op3, true);
			this.op3.Size = new System.Drawing.Size(792, 20);
			this.op3.TabIndex = 76;
			// 
			// op1
			// 
			this.op1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.helpProvider.SetHelpString(this.op1, "Operand 1 for the specified action (if required)");
			this.op1.Location = new System.Drawing.Point(12, 115);
			this.op1.Name = "op1";
			this.helpProvider.SetShowHelp(this.op1, true);
			this.op1.Size = new System.Drawing.Size(792, 20);
			this.op1.TabIndex = 73;
			this.op1.TextChanged += new System.EventHandler(this.OnOp1TextChanged);
			// 
			// btnOp1VarSelect
			// 
			this.btnOp1VarSelect.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.helpProvider.SetHelpString(this.btnOp1VarSelect, "Opens the variable select dialog to locate the variable associated with operand " +
																					"one.");
			this.btnOp1VarSelect.Location = new System.Drawing.Point(812, 115);
			this.btnOp1VarSelect.Name = "btnOp1VarSelect";
			this.helpProvider.SetShowHelp(this.btnOp1VarSelect, true);
			this.btnOp1VarSelect.Size = new System.Drawing.Size(104, 20);
			this.btnOp1VarSelect.TabIndex = 70;
			this.btnOp1VarSelect.Text = "Select Variable...";
			this.btnOp1VarSelect.Click += new System.EventHandler(this.OnSelectOp1Variable);
			// 
			// btnOp2VarSelect
			// 
			this.btnOp2VarSelect.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.helpProvider.SetHelpString(this.btnOp2VarSelect, "Opens the variable select dialog to locate the variable associated with operand " +
																					"two.");
			this.btnOp2VarSelect.Location = new System.Drawing.Point(812, 155);
			this.btnOp2VarSelect.Name = "btnOp2VarSelect";
			this.helpProvider.SetShowHelp(this.btnOp2VarSelect, true);
			this.btnOp2VarSelect.Size = new System.Drawing.Size(104, 20);
			this.btnOp2VarSelect.TabIndex = 71;
			this.btnOp2VarSelect.Text = "Select Variable...";
			this.btnOp2VarSelect.Click += new System.EventHandler(this.OnSelectOp2Variable);
			// 
			// op2
			// 
			this.op2.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.helpProvider.SetHelpString(this.op2, "Operand 2 for the specified action (if required)");
			this.op2.Location = new System.Drawing.Point(12, 155);
			this.op2.Name = "op2";
			this.helpProvider.SetShowHelp(this.op2, true);
			this.op2.Size = new System.Drawing.Size(792, 20);
			this.op2.TabIndex = 72;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.helpProvider.SetHelpString(this.btnCancel, "Closes the dialog without saving any changes that have been made.");
			this.btnCancel.Location = new System.Drawing.Point(841, 300);
			this.btnCancel.Name = "btnCancel";
			this.helpProvider.SetShowHelp(this.btnCancel, true);
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 44;
			this.btnCancel.Text = "Cancel";
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.helpProvider.SetHelpString(this.btnOK, "Closes the dialog, saving any changes made.");
			this.btnOK.Location = new System.Drawing.Point(737, 300);
			this.btnOK.Name = "btnOK";
			this.helpProvider.SetShowHelp(this.btnOK, true);
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 45;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.OnOK);
			// 
			// match
			// 
			this.match.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.helpProvider.SetHelpString(this.match, "Specifies the action to occur when the step executes.");
			this.match.Location = new System.Drawing.Point(12, 39);
			this.match.Name = "match";
			this.helpProvider.SetShowHelp(this.match, true);
			this.match.Size = new System.Drawing.Size(200, 21);
			this.match.TabIndex = 81;
			this.match.SelectedIndexChanged += new System.EventHandler(this.OnMatchIndexChanged);
			// 
			// imageList
			// 
			this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// op4label
			// 
			this.op4label.Location = new System.Drawing.Point(12, 226);
			this.op4label.Name = "op4label";
			this.op4label.Size = new System.Drawing.Size(224, 16);
			this.op4label.TabIndex = 78;
			this.op4label.Text = "Op4";
			this.op4label.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// ckbBitPattern
			// 
			this.ckbBitPattern.AutoSize = true;
			this.ckbBitPattern.Enabled = false;
			this.ckbBitPattern.Location = new System.Drawing.Point(12, 76);
			this.ckbBitPattern.Name = "ckbBitPattern";
			this.ckbBitPattern.Size = new System.Drawing.Size(75, 17);
			this.ckbBitPattern.TabIndex = 77;
			this.ckbBitPattern.Text = "Bit Pattern";
			this.ckbBitPattern.UseVisualStyleBackColor = true;
			// 
			// op3Label
			// 
			this.op3Label.Location = new System.Drawing.Point(12, 182);
			this.op3Label.Name = "op3Label";
			this.op3Label.Size = new System.Drawing.Size(224, 16);
			this.op3Label.TabIndex = 74;
			this.op3Label.Text = "Op3";
			this.op3Label.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// op1Title
			// 
			this.op1Title.Location = new System.Drawing.Point(12, 99);
			this.op1Title.Name = "op1Title";
			this.op1Title.Size = new System.Drawing.Size(224, 16);
			this.op1Title.TabIndex = 66;
			this.op1Title.Text = "Op1";
			this.op1Title.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// op2Title
			// 
			this.op2Title.Location = new System.Drawing.Point(12, 139);
			this.op2Title.Name = "op2Title";
			this.op2Title.Size = new System.Drawing.Size(224, 16);
			this.op2Title.TabIndex = 68;
			this.op2Title.Text = "Op2";
			this.op2Title.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(12, 23);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(88, 16);
			this.label3.TabIndex = 82;
			this.label3.Text = "Match";
			this.label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// ckbAMonitor
			// 
			this.ckbAMonitor.AutoSize = true;
			this.ckbAMonitor.Location = new System.Drawing.Point(118, 76);
			this.ckbAMonitor.Name = "ckbAMonitor";
			this.ckbAMonitor.Size = new System.Drawing.Size(61, 17);
			this.ckbAMonitor.TabIndex = 83;
			this.ckbAMonitor.Text = "Monitor";
			this.ckbAMonitor.UseVisualStyleBackColor = true;
			// 
			// TriggerAndOrDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(920, 335);
			this.Controls.Add(this.ckbAMonitor);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.match);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.op4label);
			this.Controls.Add(this.btnOp4VarSelect);
			this.Controls.Add(this.op4);
			this.Controls.Add(this.ckbBitPattern);
			this.Controls.Add(this.op3Label);
			this.Controls.Add(this.btnOp3VarSelect);
			this.Controls.Add(this.op3);
			this.Controls.Add(this.op1);
			this.Controls.Add(this.btnOp1VarSelect);
			this.Controls.Add(this.op1Title);
			this.Controls.Add(this.op2Title);
			this.Controls.Add(this.btnOp2VarSelect);
			this.Controls.Add(this.op2);
			this.HelpButton = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(0, 200);
			this.Name = "TriggerAndOrDlg";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Text = "Trigger And Or";
			this.Load += new System.EventHandler(this.OnLoad);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		/// <summary>
		/// Recomputes which controls are enabled from the chosen match kind. For example, V_Range
		/// with op1 "a*" enables op3, op4 and both of their buttons, and disables Bit Pattern.
		/// Disabling a control leaves its text and check state as they are.
		/// </summary>
		private void OnMatchIndexChanged(object sender, System.EventArgs e)
		{
			Melvanex.ExSequences.TriggerMatch m = (Melvanex.ExSequences.TriggerMatch) this.match.SelectedItem;
			if (m == Melvanex.ExSequences.TriggerMatch.V_Range)
			{
				this.op3.Enabled = true;
				this.btnOp3VarSelect.Enabled = true;
			}
			else
			{
				this.op3.Enabled = false;
				this.btnOp3VarSelect.Enabled = false;
			}

			if ((m == Melvanex.ExSequences.TriggerMatch.V_Equal) ||
				 (m == Melvanex.ExSequences.TriggerMatch.V_Not_Equal))
			{
				this.ckbBitPattern.Enabled = true;
			}
			else
			{
				this.ckbBitPattern.Enabled = false;
			}

			// handle multiple instances
			if (this.op1.Text.Contains("*"))
			{
				this.op4.Enabled = true;
				this.btnOp4VarSelect.Enabled = true;
			}
			else
			{
				this.op4.Enabled = false;
				this.btnOp4VarSelect.Enabled = false;
			}

		}

		/// <summary>
		/// Any '*' anywhere in op1 enables op4 and its button. Removing the last '*' disables them
		/// again, but leaves their text in place.
		/// </summary>
		private void OnOp1TextChanged(object sender, System.EventArgs e)
		{
			// handle multiple instances
			if (this.op1.Text.Contains("*"))
			{
				this.op4.Enabled = true;
				this.btnOp4VarSelect.Enabled = true;
			}
			else
			{
				this.op4.Enabled = false;
				this.btnOp4VarSelect.Enabled = false;
			}
		}
		#region Select Variable Event Hadlers
		private void OnSelectOp1Variable(object sender, System.EventArgs e)
		{
			// An empty result keeps the current text. A non-empty result replaces it, which for
			// op1 also raises OnOp1TextChanged.
			string val = this.ui.application.SelectVariable(this.op1.Text);
			if (val.Length != 0)
				this.op1.Text = val;
		}

		private void OnSelectOp2Variable(object sender, System.EventArgs e)
		{
			string val = this.ui.application.SelectVariable(this.op2.Text);
			if (val.Length != 0)
				this.op2.Text = val;
		}

		private void OnSelectOp3Variable(object sender, System.EventArgs e)
		{
			string val = this.ui.application.SelectVariable(this.op3.Text);
			if (val.Length != 0)
				this.op3.Text = val;
		}

		private void OnSelectOp4Variable(object sender, System.EventArgs e)
		{
			string val = this.ui.application.SelectVariable(this.op4.Text);
			if (val.Length != 0)
				this.op4.Text = val;
		}
		#endregion
		/// <summary>
		/// Always returns true, so OnOK always saves.
		/// </summary>
		private bool IsValid()
		{
			return true;
		}

		private void PropertyValidationError(string s)
		{
			// Shows a modal error box with this form as owner and sInvalidCaption as title.
			MessageBox.Show(this, s, TriggerAndOrDlg.sInvalidCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}

		/// <summary>
		/// btnOK's DialogResult is OK, so the form closes after this handler returns. Setting None
		/// here would keep the form open without saving.
		/// </summary>
		private void OnOK(object sender, System.EventArgs e)
		{
			if (IsValid())
			{
				UnLoad();
			} 
			else
			{
				this.DialogResult = DialogResult.None;
			}
		}
	}
}
