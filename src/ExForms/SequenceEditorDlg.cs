/*
 * Provides a dialog for editing a Sequence's steps as rows of a ListView. OnLoad copies each
 * SequenceStep into a row holding six values: zero-padded step number, action, Op1, Op2, comment
 * and status text. The row's Tag keeps the step object. The handlers edit only those row values,
 * and the ascending sort on the step-number text sets the row order. On OK, UnLoad writes every
 * row back into its tagged step and rebuilds the sequence in row order, so the sequence and its
 * steps stay untouched until then.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

using Melvanex.ExMenus;
using Melvanex.ExSequences;
using Melvanex.ExVariables;

namespace Melvanex.ExForms
{
	/// <summary>
	/// Summary description for SequenceEditorDlg.
	/// </summary>
    public class SequenceEditorDlg : Form
	{
		private const string sInvalidCaption = "Invalid Sequencer Step";

        /// <summary>
        /// The sequence being edited; only UnLoad changes it.
        /// </summary>
        private Sequence sequence;
        private Tritex ui;
        private HelpProvider helpProvider;
        private ImageList imageList;
		private Panel bottomPanel;
        private Panel topPanel;
		private Button btnAddStep;
		private Button btnUp;
		private Button btnDown;
		private Button btnDeleteStep;
		private ListView stepList;
		private Label actionDescription;
		private TextBox comment;
		private TextBox text;
		private Label label3;
		private ComboBox action;
		private Label op1Title;
		private Label label5;
		private Label op2Title;
		private Label label1;
		private Button btnOK;
		private Button btnCancel;
		private Button btnOp1VarSelect;
		private Button btnOp2VarSelect;
		private TextBox op1;
		private TextBox op2;
		private ColumnHeader colStep;
		private ColumnHeader colAction;
		private ColumnHeader colComment; 
		private ColumnHeader colOp1;
		private ColumnHeader colOp2;
		private System.ComponentModel.IContainer components;

        /// <summary>
        /// Every StepAction value goes into the action combo, so its SelectedItem is the enum value
        /// itself and can be cast back directly.
        /// </summary>
        public SequenceEditorDlg(Sequence sequence, Tritex ui)
        {
            this.sequence = sequence;
            this.ui = ui;
            InitializeComponent();

            foreach (StepAction i in Enum.GetValues(typeof(StepAction)))
                this.action.Items.Add(i);
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Columns are added as Step, Action, OP1, OP2, Comment, matching subitem indices 0 to 4;
		/// the status text sits at subitem 5 with no column. Ascending sorting orders rows by the
		/// step-number text, which the move handlers depend on.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SequenceEditorDlg));
			this.helpProvider = new System.Windows.Forms.HelpProvider();
			this.btnAddStep = new System.Windows.Forms.Button();
			this.btnUp = new System.Windows.Forms.Button();
			this.btnDown = new System.Windows.Forms.Button();
			this.btnDeleteStep = new System.Windows.Forms.Button();
			this.stepList = new System.Windows.Forms.ListView();
			this.colStep = new System.Windows.Forms.ColumnHeader();
			this.colAction = new System.Windows.Forms.ColumnHeader();
			this.colComment = new System.Windows.Forms.ColumnHeader();
			this.actionDescription = new System.Windows.Forms.Label();
			this.comment = new System.Windows.Forms.TextBox();
			this.text = new System.Windows.Forms.TextBox();
			this.action = new System.Windows.Forms.ComboBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOp1VarSelect = new System.Windows.Forms.Button();
			this.btnOp2VarSelect = new System.Windows.Forms.Button();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.bottomPanel = new System.Windows.Forms.Panel();
			this.label3 = new System.Windows.Forms.Label();
			this.op1Title = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.op2Title = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.topPanel = new System.Windows.Forms.Panel();
			this.op1 = new System.Windows.Forms.TextBox();
			this.op2 = new System.Windows.Forms.TextBox();
			this.colOp1 = new System.Windows.Forms.ColumnHeader();
			this.colOp2 = new System.Windows.Forms.ColumnHeader();
			this.bottomPanel.SuspendLayout();
			this.topPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnAddStep
			// 
			this.btnAddStep.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.helpProvider.SetHelpString(this.btnAddStep, "Adds a new step to the end of the sequence.");
			this.btnAddStep.Image = ((System.Drawing.Image)(resources.GetObject("btnAddStep.Image")));
			this.btnAddStep.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnAddStep.Location = new System.Drawing.Point(600, 96);
			this.btnAddStep.Name = "btnAddStep";
			this.helpProvider.SetShowHelp(this.btnAddStep, true);
			this.btnAddStep.Size = new System.Drawing.Size(112, 23);
			this.btnAddStep.TabIndex = 35;
			this.btnAddStep.Text = "Add New Step";
			this.btnAddStep.Click += new System.EventHandler(this.OnStepAdd);
			// 
			// btnUp
			// 
			this.btnUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.helpProvider.SetHelpString(this.btnUp, "Moves the selected step up in the execution order.");
			this.btnUp.Image = ((System.Drawing.Image)(resources.GetObject("btnUp.Image")));
			this.btnUp.Location = new System.Drawing.Point(600, 8);
			this.btnUp.Name = "btnUp";
			this.helpProvider.SetShowHelp(this.btnUp, true);
			this.btnUp.Size = new System.Drawing.Size(24, 32);
			this.btnUp.TabIndex = 33;
			this.btnUp.Click += new System.EventHandler(this.OnMoveStepUp);
			// 
			// btnDown
			// 
			this.btnDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.helpProvider.SetHelpString(this.btnDown, "Moves the selected step down in the execution order.");
			this.btnDown.Image = ((System.Drawing.Image)(resources.GetObject("btnDown.Image")));
			this.btnDown.Location = new System.Drawing.Point(600, 48);
			this.btnDown.Name = "btnDown";
			this.helpProvider.SetShowHelp(this.btnDown, true);
			this.btnDown.Size = new System.Drawing.Size(24, 32);
			this.btnDown.TabIndex = 32;
			this.btnDown.Click += new System.EventHandler(this.OnMoveStepDown);
			// 
			// btnDeleteStep
			// 
			this.btnDeleteStep.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.helpProvider.SetHelpString(this.btnDeleteStep, "Removes the currently selected step from the sequence.");
			this.btnDeleteStep.Image = ((System.Drawing.Image)(resources.GetObject("btnDeleteStep.Image")));
			this.btnDeleteStep.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnDeleteStep.Location = new System.Drawing.Point(600, 128);
			this.btnDeleteStep.Name = "btnDeleteStep";
			this.helpProvider.SetShowHelp(this.btnDeleteStep, true);
			this.btnDeleteStep.Size = new System.Drawing.Size(112, 23);
			this.btnDeleteStep.TabIndex = 34;
			this.btnDeleteStep.Text = "Delete Step";
			this.btnDeleteStep.Click += new System.EventHandler(this.OnStepDelete);
			// 
			// stepList
			// 
			this.stepList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.stepList.BackColor = System.Drawing.SystemColors.Info;
			this.stepList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					   this.colStep,
																					   this.colAction,
																					   this.colOp1,
																					   this.colOp2,
																					   this.colComment});
			this.stepList.FullRowSelect = true;
			this.stepList.GridLines = true;
			this.helpProvider.SetHelpString(this.stepList, "The sequence list steps that are executed, in order, when the activated.");
			this.stepList.HideSelection = false;
			this.stepList.LabelWrap = false;
			this.stepList.Location = new System.Drawing.Point(8, 8);
			this.stepList.MultiSelect = false;
			this.stepList.Name = "stepList";
			this.helpProvider.SetShowHelp(this.stepList, true);
			this.stepList.Size = new System.Drawing.Size(584, 304);
			this.stepList.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.stepList.TabIndex = 31;
			this.stepList.View = System.Windows.Forms.View.Details;
			this.stepList.SelectedIndexChanged += new System.EventHandler(this.OnStepIndexChanged);
			// 
			// colStep
			// 
			this.colStep.Text = "Step";
			this.colStep.Width = 40;
			// 
			// colAction
			// 
			this.colAction.Text = "Action";
			this.colAction.Width = 80;
			// 
			// colComment
			// 
			this.colComment.Text = "Comment";
			this.colComment.Width = 310;
			// 
			// actionDescription
			// 
			this.actionDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.actionDescription.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.helpProvider.SetHelpString(this.actionDescription, "This box provides a brief description of the action associated with the step.");
			this.actionDescription.Location = new System.Drawing.Point(8, 48);
			this.actionDescription.Name = "actionDescription";
			this.helpProvider.SetShowHelp(this.actionDescription, true);
			this.actionDescription.Size = new System.Drawing.Size(704, 40);
			this.actionDescription.TabIndex = 56;
			// 
			// comment
			// 
			this.comment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.comment.Enabled = false;
			this.helpProvider.SetHelpString(this.comment, "Step documentation comment.");
			this.comment.Location = new System.Drawing.Point(216, 24);
			this.comment.Name = "comment";
			this.helpProvider.SetShowHelp(this.comment, true);
			this.comment.Size = new System.Drawing.Size(496, 20);
			this.comment.TabIndex = 55;
			this.comment.Text = "";
			this.comment.TextChanged += new System.EventHandler(this.OnCommentTextChanged);
			// 
			// text
			// 
			this.text.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.text.Enabled = false;
			this.helpProvider.SetHelpString(this.text, "Text displayed for this step in the Sequencer monitor.");
			this.text.Location = new System.Drawing.Point(8, 192);
			this.text.Name = "text";
			this.helpProvider.SetShowHelp(this.text, true);
			this.text.Size = new System.Drawing.Size(704, 20);
			this.text.TabIndex = 52;
			this.text.Text = "";
			this.text.TextChanged += new System.EventHandler(this.OnStatusTextChanged);
			// 
			// action
			// 
			this.action.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.action.Enabled = false;
			this.helpProvider.SetHelpString(this.action, "Specifies the action to occur when the step executes.");
			this.action.Location = new System.Drawing.Point(8, 24);
			this.action.Name = "action";
			this.helpProvider.SetShowHelp(this.action, true);
			this.action.Size = new System.Drawing.Size(200, 21);
			this.action.TabIndex = 46;
			this.action.SelectedIndexChanged += new System.EventHandler(this.OnActionIndexChanged);
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.helpProvider.SetHelpString(this.btnOK, "Closes the dialog, saving any changes made.");
			this.btnOK.Location = new System.Drawing.Point(520, 224);
			this.btnOK.Name = "btnOK";
			this.helpProvider.SetShowHelp(this.btnOK, true);
			this.btnOK.TabIndex = 45;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.OnOK);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.helpProvider.SetHelpString(this.btnCancel, "Closes the dialog without saving any changes that have been made.");
			this.btnCancel.Location = new System.Drawing.Point(608, 224);
			this.btnCancel.Name = "btnCancel";
			this.helpProvider.SetShowHelp(this.btnCancel, true);
			this.btnCancel.TabIndex = 44;
			this.btnCancel.Text = "Cancel";
			// 
			// btnOp1VarSelect
			// 
			this.btnOp1VarSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.helpProvider.SetHelpString(this.btnOp1VarSelect, "Opens the variable select dialog to locate the variable associated with operand " +
				"one.");
			this.btnOp1VarSelect.Location = new System.Drawing.Point(608, 112);
			this.btnOp1VarSelect.Name = "btnOp1VarSelect";
			this.helpProvider.SetShowHelp(this.btnOp1VarSelect, true);
			this.btnOp1VarSelect.Size = new System.Drawing.Size(104, 20);
			this.btnOp1VarSelect.TabIndex = 57;
			this.btnOp1VarSelect.Text = "Select Variable...";
			this.btnOp1VarSelect.Click += new System.EventHandler(this.OnSelectOp1Variable);
			// 
			// btnOp2VarSelect
			// 
			this.btnOp2VarSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.helpProvider.SetHelpString(this.btnOp2VarSelect, "Opens the variable select dialog to locate the variable associated with operand t" +
				"wo.");
			this.btnOp2VarSelect.Location = new System.Drawing.Point(608, 152);
			this.btnOp2VarSelect.Name = "btnOp2VarSelect";
			this.helpProvider.SetShowHelp(this.btnOp2VarSelect, true);
			this.btnOp2VarSelect.Size = new System.Drawing.Size(104, 20);
			this.btnOp2VarSelect.TabIndex = 57;
			this.btnOp2VarSelect.Text = "Select Variable...";
			this.btnOp2VarSelect.Click += new System.EventHandler(this.OnSelectOp2Variable);
			// 
			// imageList
			// 
			this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// bottomPanel
			// 
			this.bottomPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.op1,
																					  this.btnOp1VarSelect,
																					  this.actionDescription,
																					  this.comment,
																					  this.text,
																					  this.label3,
																					  this.action,
																					  this.op1Title,
																					  this.label5,
																					  this.op2Title,
																					  this.label1,
																					  this.btnOK,
																					  this.btnCancel,
																					  this.btnOp2VarSelect,
																					  this.op2});
			this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.bottomPanel.Location = new System.Drawing.Point(0, 317);
			this.bottomPanel.Name = "bottomPanel";
			this.bottomPanel.Size = new System.Drawing.Size(720, 256);
			this.bottomPanel.TabIndex = 0;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 8);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(88, 16);
			this.label3.TabIndex = 50;
			this.label3.Text = "Action";
			this.label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// op1Title
			// 
			this.op1Title.Location = new System.Drawing.Point(8, 96);
			this.op1Title.Name = "op1Title";
			this.op1Title.Size = new System.Drawing.Size(224, 16);
			this.op1Title.TabIndex = 47;
			this.op1Title.Text = "Op1";
			this.op1Title.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 176);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(224, 16);
			this.label5.TabIndex = 48;
			this.label5.Text = "Status Text";
			this.label5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// op2Title
			// 
			this.op2Title.Location = new System.Drawing.Point(8, 136);
			this.op2Title.Name = "op2Title";
			this.op2Title.Size = new System.Drawing.Size(224, 16);
			this.op2Title.TabIndex = 49;
			this.op2Title.Text = "Op2";
			this.op2Title.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(216, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(216, 16);
			this.label1.TabIndex = 51;
			this.label1.Text = "Comment";
			this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// topPanel
			// 
			this.topPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.btnAddStep,
																				   this.btnUp,
																				   this.btnDown,
																				   this.btnDeleteStep,
																				   this.stepList});
			this.topPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.topPanel.Name = "topPanel";
			this.topPanel.Size = new System.Drawing.Size(720, 317);
			this.topPanel.TabIndex = 1;
			// 
			// op1
			// 
			this.op1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.helpProvider.SetHelpString(this.op1, "Operand 1 for the specified action (if required)");
			this.op1.Location = new System.Drawing.Point(8, 112);
			this.op1.Name = "op1";
			this.helpProvider.SetShowHelp(this.op1, true);
			this.op1.Size = new System.Drawing.Size(592, 20);
			this.op1.TabIndex = 58;
			this.op1.Text = "";
			this.op1.TextChanged += new System.EventHandler(this.OnOp1TextChanged);
			// 
			// op2
			// 
			this.op2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.helpProvider.SetHelpString(this.op2, "Operand 2 for the specified action (if required)");
			this.op2.Location = new System.Drawing.Point(8, 152);
			this.op2.Name = "op2";
			this.helpProvider.SetShowHelp(this.op2, true);
			this.op2.Size = new System.Drawing.Size(592, 20);
			this.op2.TabIndex = 58;
			this.op2.Text = "";
			this.op2.TextChanged += new System.EventHandler(this.OnOp2TextChanged);
			// 
			// colOp1
			// 
			this.colOp1.Text = "OP1";
			this.colOp1.Width = 180;
			// 
			// colOp2
			// 
			this.colOp2.Text = "OP2";
			this.colOp2.Width = 180;
			// 
			// SequenceEditorDlg
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(720, 573);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          topPanel,
																		  bottomPanel});
			this.HelpButton = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(0, 500);
			this.Name = "SequenceEditorDlg";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Text = "Sequence Editor";
			this.Load += new System.EventHandler(this.OnLoad);
			this.bottomPanel.ResumeLayout(false);
			this.topPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region OnLoad
        private void OnLoad(object sender, EventArgs e)
		{
            foreach (SequenceStep step in this.sequence)
                AddListStep(step);
		}
		#endregion
		
		#region UnLoad
        /// <summary>
        /// Rows hold the final order, so the sequence is first trimmed from the end down to the row
        /// count and then filled slot by slot. For example, with 3 steps and 4 rows, nothing is
        /// trimmed, slots 0 to 2 are reassigned only if they hold a different step, and the fourth
        /// is appended.
        /// </summary>
        private void UnLoad()
		{
            while (this.sequence.Count > this.stepList.Items.Count)
                this.sequence.Remove(this.sequence[this.sequence.Count - 1]);

            for (int i = 0; i < this.stepList.Items.Count; i++)
            {
                ListViewItem stepItem = this.stepList.Items[i];
                SequenceStep step = (SequenceStep)stepItem.Tag;
                // The action round-trips through its ToString name, which Enum.Parse turns back
                // into the value.
                step.Action  = (StepAction)Enum.Parse(typeof(StepAction), stepItem.SubItems[1].Text);
                step.Op1     = stepItem.SubItems[2].Text;
                step.Op2     = stepItem.SubItems[3].Text;
                step.Comment = stepItem.SubItems[4].Text;
                step.Text    = stepItem.SubItems[5].Text;

                if (i < this.sequence.Count)
                {
                    if (step != this.sequence[i])
                        this.sequence[i] = step;
                }
                else
                    this.sequence.Add(step);
            }			
		}
		#endregion

		#region Event Handlers
		/// <summary>
		/// Filling the editors here raises their change handlers, which compare before writing, so
		/// the row is not rewritten with its own values. When nothing is selected, the editors are
		/// disabled but keep their last text.
		/// </summary>
		private void OnStepIndexChanged(object sender, EventArgs e)
		{
            int selectedIndex = GetSelectedListIndex();
            bool selected = selectedIndex >= 0;

			btnUp.Enabled = selected && selectedIndex > 0;
            btnDown.Enabled = selected && selectedIndex < this.stepList.Items.Count - 1;
            btnDeleteStep.Enabled = selected;
            action.Enabled = selected;
            comment.Enabled = selected;
            op1.Enabled = selected;
			op2.Enabled = selected;
            text.Enabled = selected;

            if (selected)
            {
                ListViewItem item = this.stepList.Items[selectedIndex];
                
                action.SelectedItem = Enum.Parse(typeof(StepAction), item.SubItems[1].Text);

                op1.Text = item.SubItems[2].Text;
                op2.Text = item.SubItems[3].Text;
                comment.Text = item.SubItems[4].Text;
                text.Text = item.SubItems[5].Text;
            }
        }

		/// <summary>
		/// This also runs when OnStepIndexChanged sets SelectedItem, which refreshes the
		/// description for the newly selected row.
		/// </summary>
		private void OnActionIndexChanged(object sender, EventArgs e)
		{
            StepAction  stepAction = (StepAction)this.action.SelectedItem;
            ListViewItem listItem = GetSelectedListViewItem();

            if (listItem != null && listItem.SubItems[1].Text != stepAction.ToString())
                listItem.SubItems[1].Text = stepAction.ToString();
            this.actionDescription.Text = SequenceStep.ActionDescription(stepAction);
		}

		private void OnOp1TextChanged(object sender, EventArgs e)
		{
			ListViewItem item = GetSelectedListViewItem();
			if (item != null && this.op1.Text != item.SubItems[2].Text)
				item.SubItems[2].Text = this.op1.Text;
		}

		private void OnOp2TextChanged(object sender, EventArgs e)
		{
			ListViewItem item = GetSelectedListViewItem();
			if (item != null && this.op2.Text != item.SubItems[3].Text)
				item.SubItems[3].Text = this.op2.Text;
		}

		private void OnCommentTextChanged(object sender, EventArgs e)
		{
            ListViewItem item = GetSelectedListViewItem();
            if (item != null && this.comment.Text != item.SubItems[4].Text)
                item.SubItems[4].Text = this.comment.Text;
		}

		private void OnStatusTextChanged(object sender, EventArgs e)
		{
            ListViewItem item = GetSelectedListViewItem();
            if (item != null && this.text.Text != item.SubItems[5].Text)
                item.SubItems[5].Text = this.text.Text;
		}

		/// <summary>
		/// Swaps the step numbers of the selected row and the row above, then re-sorts. For index
		/// 2, row 1 gets "002" and row 2 gets "001", so after the sort the selected step sits at
		/// position 1.
		/// </summary>
		private void OnMoveStepUp(object sender, EventArgs e)
		{
            int index = GetSelectedListIndex();
			if (index > 0)
			{
                this.stepList.BeginUpdate();
                this.stepList.Items[index - 1].SubItems[0].Text = index.ToString("D3");
				index--;
                this.stepList.Items[index + 1].SubItems[0].Text = index.ToString("D3");
				this.stepList.EndUpdate();
                this.stepList.Sort();
			}
		}

		/// <summary>
		/// Mirror of the up move. For index 1, row 2 gets "001" and row 1 gets "002", and the sort
		/// swaps them.
		/// </summary>
		private void OnMoveStepDown(object sender, EventArgs e)
		{
			int index = GetSelectedListIndex();
            if (index >= 0 && index < this.stepList.Items.Count - 1)
			{
                this.stepList.BeginUpdate();
                this.stepList.Items[index + 1].SubItems[0].Text = index.ToString("D3");
				index++;
                this.stepList.Items[index - 1].SubItems[0].Text = index.ToString("D3");
                this.stepList.EndUpdate();
                this.stepList.Sort();
			}
		}

		private void OnStepAdd(object sender, EventArgs e)
		{
			AddListStep(new SequenceStep());
		}

		/// <summary>
		/// Rows after the removed one are renumbered to their new positions, so numbers stay
		/// contiguous and later sorts and moves still line up with row indices.
		/// </summary>
		private void OnStepDelete(object sender, EventArgs e)
		{
            int index = GetSelectedListIndex();
            if (index >= 0)
			{
                this.stepList.Items.RemoveAt(index);
                for (int i = index; i < this.stepList.Items.Count; i++)
                    this.stepList.Items[i].SubItems[0].Text = i.ToString("D3");
			}
		}

        /// <summary>
        /// The new row's number is the current row count, so it sorts to the end. Three-digit zero
        /// padding keeps the text order equal to the numeric order up to 999.
        /// </summary>
        private void AddListStep(SequenceStep step)
		{
            ListViewItem stepItem = new ListViewItem(new string[] {this.stepList.Items.Count.ToString("D3"), step.Action.ToString(), step.Op1, step.Op2, step.Comment, step.Text});
            stepItem.Tag = step;
            this.stepList.Items.Add(stepItem);
		}

		/// <summary>
		/// Returns -1 when nothing is selected; MultiSelect is off, so there is at most one
		/// selection.
		/// </summary>
		private int GetSelectedListIndex()
		{
            ListView.SelectedIndexCollection selectedIndices = this.stepList.SelectedIndices;

			int index = -1;

            if (selectedIndices != null && selectedIndices.Count > 0)
                index = selectedIndices[0];

			return index;
		}

        private ListViewItem GetSelectedListViewItem()
        {
            ListView.SelectedListViewItemCollection selectedItems = this.stepList.SelectedItems;

            if (selectedItems != null && selectedItems.Count > 0)
                return selectedItems[0];

            return null;
        }

		/// <summary>
		/// An empty result leaves the operand unchanged; otherwise the text change handler copies
		/// it into the selected row.
		/// </summary>
		private void OnSelectOp1Variable(object sender, EventArgs e)
		{
			string variableName;
            variableName = this.ui.application.SelectVariable(op1.Text);

			if (variableName.Length > 0)
				op1.Text = variableName;
		}

		private void OnSelectOp2Variable(object sender, EventArgs e)
		{
			string variableName;
            variableName = this.ui.application.SelectVariable(this.op2.Text);
			if (variableName.Length > 0)
				op2.Text = variableName;
		}
		#endregion

		#region Validation
		private bool IsValid()
		{
			return true;
		}

		private void PropertyValidationError(string s)
		{
            MessageBox.Show(this, s, sInvalidCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
		#endregion
		
		#region On OK
		/// <summary>
		/// Setting DialogResult to None cancels the OK result the button would otherwise apply,
		/// keeping the dialog open.
		/// </summary>
		private void OnOK(object sender, EventArgs e)
		{
            if (IsValid())
                UnLoad();
			else
                DialogResult = DialogResult.None;
		}
		#endregion
	}
}
