/*
 * Two list views, one of patterns and one of the selected pattern's actions, keep each model
 * object in their rows' Tag, and selecting a row fills the fields below it through ShowPattern or
 * ShowAction. Each field's change handler writes straight into the selected pattern or action and
 * calls Changed. Changed redraws that row, re-runs OnLoad on the trigger variable with the page
 * control and marks the page modified. A loading flag keeps the filling of fields from counting as
 * edits. A pattern's second condition is edited in TriggerAndOrDlg, which is given this form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Melvanex.ExPageControls;
using Melvanex.ExSequences;

namespace Melvanex.ExForms
{
	// ------------------------------------------------------------------------
	/// <summary>
	/// Edits a page control's trigger patterns in place: every change takes effect at once and
	/// Close reverts nothing. It keeps working copies of a pattern's And/Or condition, which
	/// TriggerAndOrDlg reads and writes.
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

		/// <summary>
		/// The pattern list being edited: the dialog adds to, removes from and changes its Items
		/// directly, with no copy to fall back on.
		/// </summary>
		private TriggerVariable triggerVariable;
		/// <summary>
		/// Owner of the patterns: Changed rebinds the patterns to it and marks its page modified,
		/// and variable selection goes through its application.
		/// </summary>
		private PageControl pageControl;
		/// <summary>
		/// Passed on to TriggerAndOrDlg when the second condition is edited.
		/// </summary>
		private Tritex ui;
		/// <summary>
		/// While set, every change handler returns at once, so filling the boxes from a pattern or
		/// action doesn't write the values back or call Changed.
		/// </summary>
		private bool loading;			// fields are being filled, not edited

		private System.Windows.Forms.HelpProvider helpProvider;
		private System.Windows.Forms.ListView patternList;
		private System.Windows.Forms.Button btnAddPattern;
		private System.Windows.Forms.Button btnDeletePattern;
		private System.Windows.Forms.Label matchLabel;
		private System.Windows.Forms.ComboBox match;
		private System.Windows.Forms.CheckBox ckbBitPattern;
		private System.Windows.Forms.CheckBox ckbMonitor;
		private System.Windows.Forms.Label andOrLabel;
		private System.Windows.Forms.ComboBox andOr;
		private System.Windows.Forms.Button btnAndOr;
		private System.Windows.Forms.Label op1Label;
		private System.Windows.Forms.TextBox op1;
		private System.Windows.Forms.Button btnOp1VarSelect;
		private System.Windows.Forms.Label op2Label;
		private System.Windows.Forms.TextBox op2;
		private System.Windows.Forms.Button btnOp2VarSelect;
		private System.Windows.Forms.Label op3Label;
		private System.Windows.Forms.TextBox op3;
		private System.Windows.Forms.Button btnOp3VarSelect;
		private System.Windows.Forms.Label op4Label;
		private System.Windows.Forms.TextBox op4;
		private System.Windows.Forms.Button btnOp4VarSelect;
		private System.Windows.Forms.Label commentLabel;
		private System.Windows.Forms.TextBox comment;
		private System.Windows.Forms.ListView actionList;
		private System.Windows.Forms.Button btnAddAction;
		private System.Windows.Forms.Button btnDeleteAction;
		private System.Windows.Forms.Label actionLabel;
		private System.Windows.Forms.ComboBox action;
		private System.Windows.Forms.Label actionDescription;
		private System.Windows.Forms.Label actionOp1Label;
		private System.Windows.Forms.TextBox actionOp1;
		private System.Windows.Forms.Button btnActionOp1VarSelect;
		private System.Windows.Forms.Label actionOp2Label;
		private System.Windows.Forms.TextBox actionOp2;
		private System.Windows.Forms.Button btnActionOp2VarSelect;
		private System.Windows.Forms.Label actionTextLabel;
		private System.Windows.Forms.TextBox actionText;
		private System.Windows.Forms.CheckBox ckbVariableText;
		private System.Windows.Forms.Label actionCommentLabel;
		private System.Windows.Forms.TextBox actionComment;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.ColumnHeader colPatternVariable;
		private System.Windows.Forms.ColumnHeader colPatternMatch;
		private System.Windows.Forms.ColumnHeader colPatternOp2;
		private System.Windows.Forms.ColumnHeader colPatternAndOr;
		private System.Windows.Forms.ColumnHeader colPatternComment;
		private System.Windows.Forms.ColumnHeader colAction;
		private System.Windows.Forms.ColumnHeader colActionOp1;
		private System.Windows.Forms.ColumnHeader colActionOp2;
		private System.Windows.Forms.ColumnHeader colActionText;
		private System.Windows.Forms.ColumnHeader colActionComment;
		private System.ComponentModel.IContainer components = null;

		// ------------------------------------------------------------------------
		/// <summary>
		/// Constructor for the designer: an empty pattern list of no control.
		/// </summary>
		public TriggerPatternEditorDlg() : this(new TriggerVariable(), null, null)
		{
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Constructor: the patterns of pageControl.
		/// </summary>
		public TriggerPatternEditorDlg(TriggerVariable triggerVariable, PageControl pageControl, Tritex ui)
		{
			this.triggerVariable = triggerVariable;
			this.pageControl = pageControl;
			this.ui = ui;
			// InitializeComponent creates the combos, so it has to run before they are filled
			// below.
			InitializeComponent();

			// the combos hold the enum values themselves
			foreach (TriggerMatch m in Enum.GetValues(typeof(TriggerMatch)))
				this.match.Items.Add(m);
			// Because the items are the enum values, ShowPattern and ShowAction can select an item
			// by value and the handlers cast SelectedItem straight back to the enum.
			foreach (TriggerAndOr a in Enum.GetValues(typeof(TriggerAndOr)))
				this.andOr.Items.Add(a);
			foreach (TriggerAct a in Enum.GetValues(typeof(TriggerAct)))
				this.action.Items.Add(a);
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
			this.helpProvider = new System.Windows.Forms.HelpProvider();
			this.patternList = new System.Windows.Forms.ListView();
			this.btnAddPattern = new System.Windows.Forms.Button();
			this.btnDeletePattern = new System.Windows.Forms.Button();
			this.matchLabel = new System.Windows.Forms.Label();
			this.match = new System.Windows.Forms.ComboBox();
			this.ckbBitPattern = new System.Windows.Forms.CheckBox();
			this.ckbMonitor = new System.Windows.Forms.CheckBox();
			this.andOrLabel = new System.Windows.Forms.Label();
			this.andOr = new System.Windows.Forms.ComboBox();
			this.btnAndOr = new System.Windows.Forms.Button();
			this.op1Label = new System.Windows.Forms.Label();
			this.op1 = new System.Windows.Forms.TextBox();
			this.btnOp1VarSelect = new System.Windows.Forms.Button();
			this.op2Label = new System.Windows.Forms.Label();
			this.op2 = new System.Windows.Forms.TextBox();
			this.btnOp2VarSelect = new System.Windows.Forms.Button();
			this.op3Label = new System.Windows.Forms.Label();
			this.op3 = new System.Windows.Forms.TextBox();
			this.btnOp3VarSelect = new System.Windows.Forms.Button();
			this.op4Label = new System.Windows.Forms.Label();
			this.op4 = new System.Windows.Forms.TextBox();
			this.btnOp4VarSelect = new System.Windows.Forms.Button();
			this.commentLabel = new System.Windows.Forms.Label();
			this.comment = new System.Windows.Forms.TextBox();
			this.actionList = new System.Windows.Forms.ListView();
			this.btnAddAction = new System.Windows.Forms.Button();
			this.btnDeleteAction = new System.Windows.Forms.Button();
			this.actionLabel = new System.Windows.Forms.Label();
			this.action = new System.Windows.Forms.ComboBox();
			this.actionDescription = new System.Windows.Forms.Label();
			this.actionOp1Label = new System.Windows.Forms.Label();
			this.actionOp1 = new System.Windows.Forms.TextBox();
			this.btnActionOp1VarSelect = new System.Windows.Forms.Button();
			this.actionOp2Label = new System.Windows.Forms.Label();
			this.actionOp2 = new System.Windows.Forms.TextBox();
			this.btnActionOp2VarSelect = new System.Windows.Forms.Button();
			this.actionTextLabel = new System.Windows.Forms.Label();
			this.actionText = new System.Windows.Forms.TextBox();
			this.ckbVariableText = new System.Windows.Forms.CheckBox();
			this.actionCommentLabel = new System.Windows.Forms.Label();
			this.actionComment = new System.Windows.Forms.TextBox();
			this.btnClose = new System.Windows.Forms.Button();
			this.colPatternVariable = new System.Windows.Forms.ColumnHeader();
			this.colPatternMatch = new System.Windows.Forms.ColumnHeader();
			this.colPatternOp2 = new System.Windows.Forms.ColumnHeader();
			this.colPatternAndOr = new System.Windows.Forms.ColumnHeader();
			this.colPatternComment = new System.Windows.Forms.ColumnHeader();
			this.colAction = new System.Windows.Forms.ColumnHeader();
			this.colActionOp1 = new System.Windows.Forms.ColumnHeader();
			this.colActionOp2 = new System.Windows.Forms.ColumnHeader();
			this.colActionText = new System.Windows.Forms.ColumnHeader();
			this.colActionComment = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// patternList
			// 
			this.patternList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.colPatternVariable,
				this.colPatternMatch,
				this.colPatternOp2,
				this.colPatternAndOr,
				this.colPatternComment});
			this.patternList.FullRowSelect = true;
			this.patternList.GridLines = true;
			this.patternList.HideSelection = false;
			this.patternList.MultiSelect = false;
			this.patternList.View = System.Windows.Forms.View.Details;
			this.helpProvider.SetHelpString(this.patternList, "The trigger patterns of the page control; each is checked whenever its variables change.");
			this.helpProvider.SetShowHelp(this.patternList, true);
			this.patternList.Location = new System.Drawing.Point(8, 8);
			this.patternList.Name = "patternList";
			this.patternList.Size = new System.Drawing.Size(640, 110);
			this.patternList.TabIndex = 0;
			this.patternList.SelectedIndexChanged += new System.EventHandler(this.OnPatternIndexChanged);
			// 
			// btnAddPattern
			// 
			this.helpProvider.SetHelpString(this.btnAddPattern, "Adds a new trigger pattern.");
			this.helpProvider.SetShowHelp(this.btnAddPattern, true);
			this.btnAddPattern.Location = new System.Drawing.Point(656, 8);
			this.btnAddPattern.Name = "btnAddPattern";
			this.btnAddPattern.Size = new System.Drawing.Size(80, 23);
			this.btnAddPattern.TabIndex = 1;
			this.btnAddPattern.Text = "Add Pattern";
			this.btnAddPattern.Click += new System.EventHandler(this.OnPatternAdd);
			// 
			// btnDeletePattern
			// 
			this.helpProvider.SetHelpString(this.btnDeletePattern, "Removes the selected trigger pattern.");
			this.helpProvider.SetShowHelp(this.btnDeletePattern, true);
			this.btnDeletePattern.Location = new System.Drawing.Point(656, 36);
			this.btnDeletePattern.Name = "btnDeletePattern";
			this.btnDeletePattern.Size = new System.Drawing.Size(80, 23);
			this.btnDeletePattern.TabIndex = 2;
			this.btnDeletePattern.Text = "Delete Pattern";
			this.btnDeletePattern.Click += new System.EventHandler(this.OnPatternDelete);
			// 
			// matchLabel
			// 
			this.matchLabel.Location = new System.Drawing.Point(8, 128);
			this.matchLabel.Name = "matchLabel";
			this.matchLabel.Size = new System.Drawing.Size(160, 16);
			this.matchLabel.TabIndex = 3;
			this.matchLabel.Text = "Match";
			// 
			// match
			// 
			this.match.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.helpProvider.SetHelpString(this.match, "How the variable in Op1 is compared with Op2.");
			this.helpProvider.SetShowHelp(this.match, true);
			this.match.Location = new System.Drawing.Point(8, 144);
			this.match.Name = "match";
			this.match.Size = new System.Drawing.Size(160, 21);
			this.match.TabIndex = 4;
			this.match.SelectedIndexChanged += new System.EventHandler(this.OnMatchIndexChanged);
			// 
			// ckbBitPattern
			// 
			this.helpProvider.SetHelpString(this.ckbBitPattern, "Equal holds when all bits of Op2 are set in the value, Not Equal when they are not.");
			this.helpProvider.SetShowHelp(this.ckbBitPattern, true);
			this.ckbBitPattern.Location = new System.Drawing.Point(180, 146);
			this.ckbBitPattern.Name = "ckbBitPattern";
			this.ckbBitPattern.Size = new System.Drawing.Size(90, 17);
			this.ckbBitPattern.TabIndex = 5;
			this.ckbBitPattern.Text = "Bit Pattern";
			this.ckbBitPattern.CheckedChanged += new System.EventHandler(this.OnBitPatternChanged);
			// 
			// ckbMonitor
			// 
			this.helpProvider.SetHelpString(this.ckbMonitor, "Polls the variable in Op1 from the drive while the page is open.");
			this.helpProvider.SetShowHelp(this.ckbMonitor, true);
			this.ckbMonitor.Location = new System.Drawing.Point(280, 146);
			this.ckbMonitor.Name = "ckbMonitor";
			this.ckbMonitor.Size = new System.Drawing.Size(90, 17);
			this.ckbMonitor.TabIndex = 6;
			this.ckbMonitor.Text = "Monitor";
			this.ckbMonitor.CheckedChanged += new System.EventHandler(this.OnMonitorChanged);
			// 
			// andOrLabel
			// 
			this.andOrLabel.Location = new System.Drawing.Point(380, 128);
			this.andOrLabel.Name = "andOrLabel";
			this.andOrLabel.Size = new System.Drawing.Size(100, 16);
			this.andOrLabel.TabIndex = 7;
			this.andOrLabel.Text = "And/Or";
			// 
			// andOr
			// 
			this.andOr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.helpProvider.SetHelpString(this.andOr, "Joins a second condition to the pattern: None, And or Or.");
			this.helpProvider.SetShowHelp(this.andOr, true);
			this.andOr.Location = new System.Drawing.Point(380, 144);
			this.andOr.Name = "andOr";
			this.andOr.Size = new System.Drawing.Size(100, 21);
			this.andOr.TabIndex = 8;
			this.andOr.SelectedIndexChanged += new System.EventHandler(this.OnAndOrIndexChanged);
			// 
			// btnAndOr
			// 
			this.helpProvider.SetHelpString(this.btnAndOr, "Opens the second condition of the pattern.");
			this.helpProvider.SetShowHelp(this.btnAndOr, true);
			this.btnAndOr.Location = new System.Drawing.Point(490, 143);
			this.btnAndOr.Name = "btnAndOr";
			this.btnAndOr.Size = new System.Drawing.Size(80, 23);
			this.btnAndOr.TabIndex = 9;
			this.btnAndOr.Text = "And/Or...";
			this.btnAndOr.Click += new System.EventHandler(this.OnAndOr);
			// 
			// op1Label
			// 
			this.op1Label.Location = new System.Drawing.Point(8, 172);
			this.op1Label.Name = "op1Label";
			this.op1Label.Size = new System.Drawing.Size(160, 16);
			this.op1Label.TabIndex = 10;
			this.op1Label.Text = "Op1";
			// 
			// op1
			// 
			this.helpProvider.SetHelpString(this.op1, "The variable compared. A \"*\" stands for the instances 1 to Op4.");
			this.helpProvider.SetShowHelp(this.op1, true);
			this.op1.Location = new System.Drawing.Point(8, 188);
			this.op1.Name = "op1";
			this.op1.Size = new System.Drawing.Size(560, 20);
			this.op1.TabIndex = 11;
			this.op1.Text = "";
			this.op1.TextChanged += new System.EventHandler(this.OnOp1TextChanged);
			// 
			// btnOp1VarSelect
			// 
			this.helpProvider.SetHelpString(this.btnOp1VarSelect, "Opens the variable select dialog for operand 1.");
			this.helpProvider.SetShowHelp(this.btnOp1VarSelect, true);
			this.btnOp1VarSelect.Location = new System.Drawing.Point(576, 187);
			this.btnOp1VarSelect.Name = "btnOp1VarSelect";
			this.btnOp1VarSelect.Size = new System.Drawing.Size(104, 23);
			this.btnOp1VarSelect.TabIndex = 12;
			this.btnOp1VarSelect.Text = "Select Variable...";
			this.btnOp1VarSelect.Click += new System.EventHandler(this.OnSelectOp1Variable);
			// 
			// op2Label
			// 
			this.op2Label.Location = new System.Drawing.Point(8, 212);
			this.op2Label.Name = "op2Label";
			this.op2Label.Size = new System.Drawing.Size(160, 16);
			this.op2Label.TabIndex = 13;
			this.op2Label.Text = "Op2";
			// 
			// op2
			// 
			this.helpProvider.SetHelpString(this.op2, "The value, or variable, compared with; the low bound of a range; the bits of a bit pattern.");
			this.helpProvider.SetShowHelp(this.op2, true);
			this.op2.Location = new System.Drawing.Point(8, 228);
			this.op2.Name = "op2";
			this.op2.Size = new System.Drawing.Size(560, 20);
			this.op2.TabIndex = 14;
			this.op2.Text = "";
			this.op2.TextChanged += new System.EventHandler(this.OnOp2TextChanged);
			// 
			// btnOp2VarSelect
			// 
			this.helpProvider.SetHelpString(this.btnOp2VarSelect, "Opens the variable select dialog for operand 2.");
			this.helpProvider.SetShowHelp(this.btnOp2VarSelect, true);
			this.btnOp2VarSelect.Location = new System.Drawing.Point(576, 227);
			this.btnOp2VarSelect.Name = "btnOp2VarSelect";
			this.btnOp2VarSelect.Size = new System.Drawing.Size(104, 23);
			this.btnOp2VarSelect.TabIndex = 15;
			this.btnOp2VarSelect.Text = "Select Variable...";
			this.btnOp2VarSelect.Click += new System.EventHandler(this.OnSelectOp2Variable);
			// 
			// op3Label
			// 
			this.op3Label.Location = new System.Drawing.Point(8, 252);
			this.op3Label.Name = "op3Label";
			this.op3Label.Size = new System.Drawing.Size(160, 16);
			this.op3Label.TabIndex = 16;
			this.op3Label.Text = "Op3";
			// 
			// op3
			// 
			this.helpProvider.SetHelpString(this.op3, "The high bound of a range.");
			this.helpProvider.SetShowHelp(this.op3, true);
			this.op3.Location = new System.Drawing.Point(8, 268);
			this.op3.Name = "op3";
			this.op3.Size = new System.Drawing.Size(560, 20);
			this.op3.TabIndex = 17;
			this.op3.Text = "";
			this.op3.TextChanged += new System.EventHandler(this.OnOp3TextChanged);
			// 
			// btnOp3VarSelect
			// 
			this.helpProvider.SetHelpString(this.btnOp3VarSelect, "Opens the variable select dialog for operand 3.");
			this.helpProvider.SetShowHelp(this.btnOp3VarSelect, true);
			this.btnOp3VarSelect.Location = new System.Drawing.Point(576, 267);
			this.btnOp3VarSelect.Name = "btnOp3VarSelect";
			this.btnOp3VarSelect.Size = new System.Drawing.Size(104, 23);
			this.btnOp3VarSelect.TabIndex = 18;
			this.btnOp3VarSelect.Text = "Select Variable...";
			this.btnOp3VarSelect.Click += new System.EventHandler(this.OnSelectOp3Variable);
			// 
			// op4Label
			// 
			this.op4Label.Location = new System.Drawing.Point(8, 292);
			this.op4Label.Name = "op4Label";
			this.op4Label.Size = new System.Drawing.Size(160, 16);
			this.op4Label.TabIndex = 19;
			this.op4Label.Text = "Op4";
			// 
			// op4
			// 
			this.helpProvider.SetHelpString(this.op4, "The number of instances when Op1 holds a \"*\".");
			this.helpProvider.SetShowHelp(this.op4, true);
			this.op4.Location = new System.Drawing.Point(8, 308);
			this.op4.Name = "op4";
			this.op4.Size = new System.Drawing.Size(560, 20);
			this.op4.TabIndex = 20;
			this.op4.Text = "";
			this.op4.TextChanged += new System.EventHandler(this.OnOp4TextChanged);
			// 
			// btnOp4VarSelect
			// 
			this.helpProvider.SetHelpString(this.btnOp4VarSelect, "Opens the variable select dialog for operand 4.");
			this.helpProvider.SetShowHelp(this.btnOp4VarSelect, true);
			this.btnOp4VarSelect.Location = new System.Drawing.Point(576, 307);
			this.btnOp4VarSelect.Name = "btnOp4VarSelect";
			this.btnOp4VarSelect.Size = new System.Drawing.Size(104, 23);
			this.btnOp4VarSelect.TabIndex = 21;
			this.btnOp4VarSelect.Text = "Select Variable...";
			this.btnOp4VarSelect.Click += new System.EventHandler(this.OnSelectOp4Variable);
			// 
			// commentLabel
			// 
			this.commentLabel.Location = new System.Drawing.Point(8, 332);
			this.commentLabel.Name = "commentLabel";
			this.commentLabel.Size = new System.Drawing.Size(160, 16);
			this.commentLabel.TabIndex = 22;
			this.commentLabel.Text = "Comment";
			// 
			// comment
			// 
			this.helpProvider.SetHelpString(this.comment, "Pattern documentation comment.");
			this.helpProvider.SetShowHelp(this.comment, true);
			this.comment.Location = new System.Drawing.Point(8, 348);
			this.comment.Name = "comment";
			this.comment.Size = new System.Drawing.Size(560, 20);
			this.comment.TabIndex = 23;
			this.comment.Text = "";
			this.comment.TextChanged += new System.EventHandler(this.OnCommentTextChanged);
			// 
			// actionList
			// 
			this.actionList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.colAction,
				this.colActionOp1,
				this.colActionOp2,
				this.colActionText,
				this.colActionComment});
			this.actionList.FullRowSelect = true;
			this.actionList.GridLines = true;
			this.actionList.HideSelection = false;
			this.actionList.MultiSelect = false;
			this.actionList.View = System.Windows.Forms.View.Details;
			this.helpProvider.SetHelpString(this.actionList, "The actions run, in order, on the page control when the pattern holds.");
			this.helpProvider.SetShowHelp(this.actionList, true);
			this.actionList.Location = new System.Drawing.Point(8, 380);
			this.actionList.Name = "actionList";
			this.actionList.Size = new System.Drawing.Size(640, 90);
			this.actionList.TabIndex = 24;
			this.actionList.SelectedIndexChanged += new System.EventHandler(this.OnActionIndexChanged);
			// 
			// btnAddAction
			// 
			this.helpProvider.SetHelpString(this.btnAddAction, "Adds a new action to the pattern.");
			this.helpProvider.SetShowHelp(this.btnAddAction, true);
			this.btnAddAction.Location = new System.Drawing.Point(656, 380);
			this.btnAddAction.Name = "btnAddAction";
			this.btnAddAction.Size = new System.Drawing.Size(80, 23);
			this.btnAddAction.TabIndex = 25;
			this.btnAddAction.Text = "Add Action";
			this.btnAddAction.Click += new System.EventHandler(this.OnActionAdd);
			// 
			// btnDeleteAction
			// 
			this.helpProvider.SetHelpString(this.btnDeleteAction, "Removes the selected action.");
			this.helpProvider.SetShowHelp(this.btnDeleteAction, true);
			this.btnDeleteAction.Location = new System.Drawing.Point(656, 408);
			this.btnDeleteAction.Name = "btnDeleteAction";
			this.btnDeleteAction.Size = new System.Drawing.Size(80, 23);
			this.btnDeleteAction.TabIndex = 26;
			this.btnDeleteAction.Text = "Delete Action";
			this.btnDeleteAction.Click += new System.EventHandler(this.OnActionDelete);
			// 
			// actionLabel
			// 
			this.actionLabel.Location = new System.Drawing.Point(8, 478);
			this.actionLabel.Name = "actionLabel";
			this.actionLabel.Size = new System.Drawing.Size(200, 16);
			this.actionLabel.TabIndex = 27;
			this.actionLabel.Text = "Action";
			// 
			// action
			// 
			this.action.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.helpProvider.SetHelpString(this.action, "The action performed on the page control.");
			this.helpProvider.SetShowHelp(this.action, true);
			this.action.Location = new System.Drawing.Point(8, 494);
			this.action.Name = "action";
			this.action.Size = new System.Drawing.Size(200, 21);
			this.action.TabIndex = 28;
			this.action.SelectedIndexChanged += new System.EventHandler(this.OnActionTypeChanged);
			// 
			// actionDescription
			// 
			this.actionDescription.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.helpProvider.SetHelpString(this.actionDescription, "A brief description of the selected action.");
			this.helpProvider.SetShowHelp(this.actionDescription, true);
			this.actionDescription.Location = new System.Drawing.Point(216, 478);
			this.actionDescription.Name = "actionDescription";
			this.actionDescription.Size = new System.Drawing.Size(520, 36);
			this.actionDescription.TabIndex = 29;
			this.actionDescription.Text = "";
			// 
			// actionOp1Label
			// 
			this.actionOp1Label.Location = new System.Drawing.Point(8, 522);
			this.actionOp1Label.Name = "actionOp1Label";
			this.actionOp1Label.Size = new System.Drawing.Size(160, 16);
			this.actionOp1Label.TabIndex = 30;
			this.actionOp1Label.Text = "Op1";
			// 
			// actionOp1
			// 
			this.helpProvider.SetHelpString(this.actionOp1, "Operand 1 of the action (if required).");
			this.helpProvider.SetShowHelp(this.actionOp1, true);
			this.actionOp1.Location = new System.Drawing.Point(8, 538);
			this.actionOp1.Name = "actionOp1";
			this.actionOp1.Size = new System.Drawing.Size(250, 20);
			this.actionOp1.TabIndex = 31;
			this.actionOp1.Text = "";
			this.actionOp1.TextChanged += new System.EventHandler(this.OnActionOp1TextChanged);
			// 
			// btnActionOp1VarSelect
			// 
			this.helpProvider.SetHelpString(this.btnActionOp1VarSelect, "Opens the variable select dialog for operand 1 of the action.");
			this.helpProvider.SetShowHelp(this.btnActionOp1VarSelect, true);
			this.btnActionOp1VarSelect.Location = new System.Drawing.Point(262, 537);
			this.btnActionOp1VarSelect.Name = "btnActionOp1VarSelect";
			this.btnActionOp1VarSelect.Size = new System.Drawing.Size(104, 23);
			this.btnActionOp1VarSelect.TabIndex = 32;
			this.btnActionOp1VarSelect.Text = "Select Variable...";
			this.btnActionOp1VarSelect.Click += new System.EventHandler(this.OnSelectActionOp1Variable);
			// 
			// actionOp2Label
			// 
			this.actionOp2Label.Location = new System.Drawing.Point(370, 522);
			this.actionOp2Label.Name = "actionOp2Label";
			this.actionOp2Label.Size = new System.Drawing.Size(160, 16);
			this.actionOp2Label.TabIndex = 33;
			this.actionOp2Label.Text = "Op2";
			// 
			// actionOp2
			// 
			this.helpProvider.SetHelpString(this.actionOp2, "Operand 2 of the action (if required).");
			this.helpProvider.SetShowHelp(this.actionOp2, true);
			this.actionOp2.Location = new System.Drawing.Point(370, 538);
			this.actionOp2.Name = "actionOp2";
			this.actionOp2.Size = new System.Drawing.Size(250, 20);
			this.actionOp2.TabIndex = 34;
			this.actionOp2.Text = "";
			this.actionOp2.TextChanged += new System.EventHandler(this.OnActionOp2TextChanged);
			// 
			// btnActionOp2VarSelect
			// 
			this.helpProvider.SetHelpString(this.btnActionOp2VarSelect, "Opens the variable select dialog for operand 2 of the action.");
			this.helpProvider.SetShowHelp(this.btnActionOp2VarSelect, true);
			this.btnActionOp2VarSelect.Location = new System.Drawing.Point(626, 537);
			this.btnActionOp2VarSelect.Name = "btnActionOp2VarSelect";
			this.btnActionOp2VarSelect.Size = new System.Drawing.Size(104, 23);
			this.btnActionOp2VarSelect.TabIndex = 35;
			this.btnActionOp2VarSelect.Text = "Select Variable...";
			this.btnActionOp2VarSelect.Click += new System.EventHandler(this.OnSelectActionOp2Variable);
			// 
			// actionTextLabel
			// 
			this.actionTextLabel.Location = new System.Drawing.Point(8, 566);
			this.actionTextLabel.Name = "actionTextLabel";
			this.actionTextLabel.Size = new System.Drawing.Size(160, 16);
			this.actionTextLabel.TabIndex = 36;
			this.actionTextLabel.Text = "Text";
			// 
			// actionText
			// 
			this.helpProvider.SetHelpString(this.actionText, "Text of the action.");
			this.helpProvider.SetShowHelp(this.actionText, true);
			this.actionText.Location = new System.Drawing.Point(8, 582);
			this.actionText.Name = "actionText";
			this.actionText.Size = new System.Drawing.Size(250, 20);
			this.actionText.TabIndex = 37;
			this.actionText.Text = "";
			this.actionText.TextChanged += new System.EventHandler(this.OnActionTextChanged);
			// 
			// ckbVariableText
			// 
			this.helpProvider.SetHelpString(this.ckbVariableText, "Change Text makes the label show the display name of the variable named in Op1.");
			this.helpProvider.SetShowHelp(this.ckbVariableText, true);
			this.ckbVariableText.Location = new System.Drawing.Point(262, 584);
			this.ckbVariableText.Name = "ckbVariableText";
			this.ckbVariableText.Size = new System.Drawing.Size(104, 17);
			this.ckbVariableText.TabIndex = 38;
			this.ckbVariableText.Text = "Variable Text";
			this.ckbVariableText.CheckedChanged += new System.EventHandler(this.OnVariableTextChanged);
			// 
			// actionCommentLabel
			// 
			this.actionCommentLabel.Location = new System.Drawing.Point(370, 566);
			this.actionCommentLabel.Name = "actionCommentLabel";
			this.actionCommentLabel.Size = new System.Drawing.Size(160, 16);
			this.actionCommentLabel.TabIndex = 39;
			this.actionCommentLabel.Text = "Comment";
			// 
			// actionComment
			// 
			this.helpProvider.SetHelpString(this.actionComment, "Action documentation comment.");
			this.helpProvider.SetShowHelp(this.actionComment, true);
			this.actionComment.Location = new System.Drawing.Point(370, 582);
			this.actionComment.Name = "actionComment";
			this.actionComment.Size = new System.Drawing.Size(360, 20);
			this.actionComment.TabIndex = 40;
			this.actionComment.Text = "";
			this.actionComment.TextChanged += new System.EventHandler(this.OnActionCommentTextChanged);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.helpProvider.SetHelpString(this.btnClose, "Closes the editor. Changes have already taken effect.");
			this.helpProvider.SetShowHelp(this.btnClose, true);
			this.btnClose.Location = new System.Drawing.Point(656, 620);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(80, 23);
			this.btnClose.TabIndex = 41;
			this.btnClose.Text = "Close";
			// 
			// colPatternVariable
			// 
			this.colPatternVariable.Text = "Variable";
			this.colPatternVariable.Width = 200;
			// 
			// colPatternMatch
			// 
			this.colPatternMatch.Text = "Match";
			this.colPatternMatch.Width = 90;
			// 
			// colPatternOp2
			// 
			this.colPatternOp2.Text = "Op2";
			this.colPatternOp2.Width = 120;
			// 
			// colPatternAndOr
			// 
			this.colPatternAndOr.Text = "And/Or";
			this.colPatternAndOr.Width = 60;
			// 
			// colPatternComment
			// 
			this.colPatternComment.Text = "Comment";
			this.colPatternComment.Width = 166;
			// 
			// colAction
			// 
			this.colAction.Text = "Action";
			this.colAction.Width = 160;
			// 
			// colActionOp1
			// 
			this.colActionOp1.Text = "Op1";
			this.colActionOp1.Width = 140;
			// 
			// colActionOp2
			// 
			this.colActionOp2.Text = "Op2";
			this.colActionOp2.Width = 120;
			// 
			// colActionText
			// 
			this.colActionText.Text = "Text";
			this.colActionText.Width = 90;
			// 
			// colActionComment
			// 
			this.colActionComment.Text = "Comment";
			this.colActionComment.Width = 126;
			// 
			// TriggerPatternEditorDlg
			// 
			this.AcceptButton = this.btnClose;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(744, 652);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.patternList,
				this.btnAddPattern,
				this.btnDeletePattern,
				this.matchLabel,
				this.match,
				this.ckbBitPattern,
				this.ckbMonitor,
				this.andOrLabel,
				this.andOr,
				this.btnAndOr,
				this.op1Label,
				this.op1,
				this.btnOp1VarSelect,
				this.op2Label,
				this.op2,
				this.btnOp2VarSelect,
				this.op3Label,
				this.op3,
				this.btnOp3VarSelect,
				this.op4Label,
				this.op4,
				this.btnOp4VarSelect,
				this.commentLabel,
				this.comment,
				this.actionList,
				this.btnAddAction,
				this.btnDeleteAction,
				this.actionLabel,
				this.action,
				this.actionDescription,
				this.actionOp1Label,
				this.actionOp1,
				this.btnActionOp1VarSelect,
				this.actionOp2Label,
				this.actionOp2,
				this.btnActionOp2VarSelect,
				this.actionTextLabel,
				this.actionText,
				this.ckbVariableText,
				this.actionCommentLabel,
				this.actionComment,
				this.btnClose});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TriggerPatternEditorDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Trigger Pattern Editor";
			this.Load += new System.EventHandler(this.OnLoad);
			this.ResumeLayout(false);
		}
		#endregion

		#region Load
		/// <summary>
		/// Runs on the form's Load event and adds one row per pattern, in the order of
		/// triggerVariable.Items, then selects the first.
		/// </summary>
		private void OnLoad(object sender, EventArgs e)
		{
			foreach (TriggerPattern pattern in this.triggerVariable.Items)
				this.patternList.Items.Add(PatternItem(pattern));
			if (this.patternList.Items.Count > 0)
				this.patternList.Items[0].Selected = true;
			// With no patterns nothing gets selected, so this call is what disables the pattern
			// and action fields.
			ShowPattern();
		}
		#endregion

		#region Patterns
		// ------------------------------------------------------------------------
		private TriggerPattern SelectedPattern
		{
			// MultiSelect is off, so the first selected item is the only one; its Tag maps the row
			// back to the pattern, and the result is null when nothing is selected.
			get { return this.patternList.SelectedItems.Count > 0 ? (TriggerPattern)this.patternList.SelectedItems[0].Tag : null; }
		}

		// ------------------------------------------------------------------------
		private ListViewItem PatternItem(TriggerPattern pattern)
		{
			// Five blank cells, one per column, so PatternRow can set SubItems 0 to 4 by index.
			ListViewItem item = new ListViewItem(new string[] { "", "", "", "", "" });
			item.Tag = pattern;
			PatternRow(item);
			return item;
		}

		// ------------------------------------------------------------------------
		private void PatternRow(ListViewItem item)
		{
			TriggerPattern p = (TriggerPattern)item.Tag;
			// Cells follow the column order Variable, Match, Op2, And/Or, Comment; an And/Or of
			// None shows as a blank cell rather than "None".
			string[] s = { p.Op1, p.Match.ToString(), p.Op2, p.AndOr == TriggerAndOr.None ? "" : p.AndOr.ToString(), p.Comment };
			// Only cells whose text differs are written, so a keystroke that reaches here through
			// Changed touches just the one cell it altered.
			for (int i = 0; i < s.Length; i++)
				if (item.SubItems[i].Text != s[i])
					item.SubItems[i].Text = s[i];
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Fills the pattern fields and the action list from the selected pattern.
		/// </summary>
		private void ShowPattern()
		{
			TriggerPattern p = SelectedPattern;
			bool selected = p != null;
			// Held while the fields are filled so their change events don't copy the values back
			// into the pattern; it is cleared before EnableOperands and ShowAction.
			loading = true;
			// With a selection all of these are enabled first; EnableOperands then narrows op3,
			// op4, their select buttons, the bit-pattern box and btnAndOr by the pattern's values.
			// btnAddPattern is never disabled.
			foreach (Control c in new Control[] { match, ckbMonitor, andOr, op1, op2, op3, op4, btnOp1VarSelect, btnOp2VarSelect, comment, btnDeletePattern, btnAddAction })
				c.Enabled = selected;
			// The action list is rebuilt from the selected pattern; with no pattern it stays
			// empty, so ShowAction finds no action and disables the action fields.
			this.actionList.Items.Clear();
			if (selected)
			{
				this.match.SelectedItem = p.Match;
				this.ckbBitPattern.Checked = p.BitPattern;
				this.ckbMonitor.Checked = p.Monitor;
				this.andOr.SelectedItem = p.AndOr;
				this.op1.Text = p.Op1;
				this.op2.Text = p.Op2;
				this.op3.Text = p.Op3;
				this.op4.Text = p.Op4;
				this.comment.Text = p.Comment;
				foreach (TriggerAction a in p.Actions)
					this.actionList.Items.Add(ActionItem(a));
			}
			loading = false;
			EnableOperands();
			ShowAction();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Op3 only for a range, the bit pattern only for Equal and Not Equal, Op4 only when Op1
		/// holds a "*", And/Or... only with a second condition.
		/// </summary>
		private void EnableOperands()
		{
			TriggerPattern p = SelectedPattern;
			bool range = p != null && p.Match == TriggerMatch.V_Range;
			this.op3.Enabled = range;
			this.btnOp3VarSelect.Enabled = range;
			// Bit Pattern is disabled for other matches, but the pattern keeps whatever BitPattern
			// value it had.
			this.ckbBitPattern.Enabled = p != null && (p.Match == TriggerMatch.V_Equal || p.Match == TriggerMatch.V_Not_Equal);
			// For example an Op1 holding "*" enables Op4 for the instance count; without a "*",
			// Op4 is disabled but keeps its text.
			bool instances = p != null && p.Op1.Contains("*");
			this.op4.Enabled = instances;
			this.btnOp4VarSelect.Enabled = instances;
			this.btnAndOr.Enabled = p != null && p.AndOr != TriggerAndOr.None;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Makes an edit take effect: rebinds the patterns and marks the page modified.
		/// </summary>
		private void Changed()
		{
			// Every edit goes to the selected pattern, so only its row is redrawn.
			if (this.patternList.SelectedItems.Count > 0)
				PatternRow(this.patternList.SelectedItems[0]);
			// The whole pattern list is rebound after every edit, including each keystroke in a
			// text box, which is what makes changes take effect at once.
			this.triggerVariable.OnLoad(this.pageControl);
			PagePage page = this.pageControl.GetPage();
			// GetPage may give null; then nothing is marked modified.
			if (page != null)
				page.IsModified = true;
		}

		/// <summary>
		/// A ListView raises this on a deselect as well as on a select, so ShowPattern also runs
		/// with no selection and handles null.
		/// </summary>
		private void OnPatternIndexChanged(object sender, EventArgs e)
		{
			ShowPattern();
		}

		private void OnPatternAdd(object sender, EventArgs e)
		{
			TriggerPattern pattern = new TriggerPattern();
			// The pattern goes into the model before its row is added, so it is there when Changed
			// rebinds.
			this.triggerVariable.Items.Add(pattern);
			ListViewItem item = PatternItem(pattern);
			this.patternList.Items.Add(item);
			// Selecting the row raises the selection event, which shows the new, empty pattern;
			// Changed then redraws this row.
			item.Selected = true;
			Changed();
		}

		private void OnPatternDelete(object sender, EventArgs e)
		{
			TriggerPattern pattern = SelectedPattern;
			if (pattern == null)
				return;
			// Disposed and removed from the model before its row goes, so Changed rebinds without
			// it.
			pattern.Dispose();
			this.triggerVariable.Items.Remove(pattern);
			this.patternList.Items.Remove(this.patternList.SelectedItems[0]);
			// With the row gone nothing is selected, so Changed skips the row redraw and
			// ShowPattern disables the fields and empties the action list.
			Changed();
			ShowPattern();
		}

		private void OnMatchIndexChanged(object sender, EventArgs e)
		{
			// The same guard opens every field handler: no write-back while loading, and nothing
			// to write into between a deselect and the next select.
			if (loading || SelectedPattern == null)
				return;
			SelectedPattern.Match = (TriggerMatch)this.match.SelectedItem;
			// Op3 and Bit Pattern depend on the match, so their enabled state is recomputed.
			EnableOperands();
			Changed();
		}

		private void OnBitPatternChanged(object sender, EventArgs e)
		{
			if (loading || SelectedPattern == null)
				return;
			SelectedPattern.BitPattern = this.ckbBitPattern.Checked;
			Changed();
		}

		private void OnMonitorChanged(object sender, EventArgs e)
		{
			if (loading || SelectedPattern == null)
				return;
			SelectedPattern.Monitor = this.ckbMonitor.Checked;
			Changed();
		}

		private void OnAndOrIndexChanged(object sender, EventArgs e)
		{
			if (loading || SelectedPattern == null)
				return;
			SelectedPattern.AndOr = (TriggerAndOr)this.andOr.SelectedItem;
			// btnAndOr is enabled only while a second condition is joined, so it follows this
			// value.
			EnableOperands();
			Changed();
		}

		/// <summary>
		/// Edits the second condition in TriggerAndOrDlg through the working copies; OK there
		/// writes them into the pattern.
		/// </summary>
		private void OnAndOr(object sender, EventArgs e)
		{
			TriggerPattern p = SelectedPattern;
			if (p == null)
				return;
			// The working copies start from the pattern's second-condition properties, so the
			// dialog opens on the current values; tMatch carries AMatch.
			aOp1 = p.AOp1;
			aOp2 = p.AOp2;
			aOp3 = p.AOp3;
			aOp4 = p.AOp4;
			tMatch = p.AMatch;
			aBitPattern = p.ABitPattern;
			aMonitor = p.AMonitor;
			using (TriggerAndOrDlg dlg = new TriggerAndOrDlg(this, this.ui))
			{
				// On any result but OK the copies are dropped and the pattern stays as it was; the
				// using block disposes the dialog either way.
				if (dlg.ShowDialog(this) != DialogResult.OK)
					return;
			}
			// Written back only after an OK, then Changed applies them like any other edit.
			p.AOp1 = aOp1;
			p.AOp2 = aOp2;
			p.AOp3 = aOp3;
			p.AOp4 = aOp4;
			p.AMatch = tMatch;
			p.ABitPattern = aBitPattern;
			p.AMonitor = aMonitor;
			Changed();
		}

		private void OnOp1TextChanged(object sender, EventArgs e)
		{
			if (loading || SelectedPattern == null)
				return;
			SelectedPattern.Op1 = this.op1.Text;
			// A "*" in Op1 decides whether Op4 is enabled, so the operands are recomputed on each
			// change.
			EnableOperands();
			Changed();
		}

		private void OnOp2TextChanged(object sender, EventArgs e)
		{
			if (loading || SelectedPattern == null)
				return;
			SelectedPattern.Op2 = this.op2.Text;
			Changed();
		}

		private void OnOp3TextChanged(object sender, EventArgs e)
		{
			if (loading || SelectedPattern == null)
				return;
			SelectedPattern.Op3 = this.op3.Text;
			Changed();
		}

		private void OnOp4TextChanged(object sender, EventArgs e)
		{
			if (loading || SelectedPattern == null)
				return;
			SelectedPattern.Op4 = this.op4.Text;
			Changed();
		}

		private void OnCommentTextChanged(object sender, EventArgs e)
		{
			if (loading || SelectedPattern == null)
				return;
			SelectedPattern.Comment = this.comment.Text;
			Changed();
		}
		#endregion

		#region Actions
		// ------------------------------------------------------------------------
		private TriggerAction SelectedAction
		{
			// Like SelectedPattern: the row's Tag holds the TriggerAction, and the result is null
			// when no action is selected.
			get { return this.actionList.SelectedItems.Count > 0 ? (TriggerAction)this.actionList.SelectedItems[0].Tag : null; }
		}

		// ------------------------------------------------------------------------
		private ListViewItem ActionItem(TriggerAction action)
		{
			// Five cells for the Action, Op1, Op2, Text and Comment columns, set by index in
			// ActionRow.
			ListViewItem item = new ListViewItem(new string[] { "", "", "", "", "" });
			item.Tag = action;
			ActionRow(item);
			return item;
		}

		// ------------------------------------------------------------------------
		private void ActionRow(ListViewItem item)
		{
			TriggerAction a = (TriggerAction)item.Tag;
			// The action type shows as its enum member name; the other cells show the stored text.
			string[] s = { a.Action.ToString(), a.Op1, a.Op2, a.Text, a.Comment };
			for (int i = 0; i < s.Length; i++)
				if (item.SubItems[i].Text != s[i])
					item.SubItems[i].Text = s[i];
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Fills the action fields from the selected action.
		/// </summary>
		private void ShowAction()
		{
			TriggerAction a = SelectedAction;
			bool selected = a != null;
			// Same guard as in ShowPattern, so filling the action fields doesn't write them back.
			loading = true;
			// All action fields and btnDeleteAction follow the action selection; btnAddAction is
			// set by ShowPattern, from the pattern selection, instead.
			foreach (Control c in new Control[] { action, actionOp1, actionOp2, actionText, ckbVariableText, actionComment, btnActionOp1VarSelect, btnActionOp2VarSelect, btnDeleteAction })
				c.Enabled = selected;
			if (selected)
			{
				this.action.SelectedItem = a.Action;
				// The description belongs to the action type, so it is looked up rather than
				// stored in the action.
				this.actionDescription.Text = TriggerAction.ActionDescription(a.Action);
				this.actionOp1.Text = a.Op1;
				this.actionOp2.Text = a.Op2;
				this.actionText.Text = a.Text;
				this.ckbVariableText.Checked = a.IsVariableText;
				this.actionComment.Text = a.Comment;
			}
			else
				this.actionDescription.Text = "";
			loading = false;
		}

		// ------------------------------------------------------------------------
		private void ActionChanged()
		{
			// Redraws the action row, then Changed redraws the pattern row too; no pattern cell
			// shows actions, so its compare leaves that row as it is.
			if (this.actionList.SelectedItems.Count > 0)
				ActionRow(this.actionList.SelectedItems[0]);
			Changed();
		}

		private void OnActionIndexChanged(object sender, EventArgs e)
		{
			ShowAction();
		}

		private void OnActionAdd(object sender, EventArgs e)
		{
			// The action goes into the selected pattern's Actions, so a pattern is required;
			// btnAddAction is disabled without one.
			TriggerPattern p = SelectedPattern;
			if (p == null)
				return;
			TriggerAction a = new TriggerAction();
			p.Actions.Add(a);
			ListViewItem item = ActionItem(a);
			this.actionList.Items.Add(item);
			item.Selected = true;
			ActionChanged();
		}

		private void OnActionDelete(object sender, EventArgs e)
		{
			TriggerAction a = SelectedAction;
			if (a == null)
				return;
			a.Dispose();
			// No null check is needed: actions are listed only for the selected pattern, so an
			// action can be selected only while its pattern is.
			SelectedPattern.Actions.Remove(a);
			this.actionList.Items.Remove(this.actionList.SelectedItems[0]);
			// Changed rather than ActionChanged, because the action's row is already gone;
			// ShowAction then disables the action fields.
			Changed();
			ShowAction();
		}

		private void OnActionTypeChanged(object sender, EventArgs e)
		{
			if (loading || SelectedAction == null)
				return;
			SelectedAction.Action = (TriggerAct)this.action.SelectedItem;
			// The description is refreshed with the type because it is derived from the type.
			this.actionDescription.Text = TriggerAction.ActionDescription(SelectedAction.Action);
			ActionChanged();
		}

		private void OnActionOp1TextChanged(object sender, EventArgs e)
		{
			if (loading || SelectedAction == null)
				return;
			SelectedAction.Op1 = this.actionOp1.Text;
			ActionChanged();
		}

		private void OnActionOp2TextChanged(object sender, EventArgs e)
		{
			if (loading || SelectedAction == null)
				return;
			SelectedAction.Op2 = this.actionOp2.Text;
			ActionChanged();
		}

		private void OnActionTextChanged(object sender, EventArgs e)
		{
			if (loading || SelectedAction == null)
				return;
			SelectedAction.Text = this.actionText.Text;
			ActionChanged();
		}

		private void OnVariableTextChanged(object sender, EventArgs e)
		{
			if (loading || SelectedAction == null)
				return;
			SelectedAction.IsVariableText = this.ckbVariableText.Checked;
			ActionChanged();
		}

		private void OnActionCommentTextChanged(object sender, EventArgs e)
		{
			if (loading || SelectedAction == null)
				return;
			SelectedAction.Comment = this.actionComment.Text;
			ActionChanged();
		}
		#endregion

		#region Select Variable Event Handlers
		// ------------------------------------------------------------------------
		/// <summary>
		/// Lets the user pick a variable for box; an empty result keeps the old text.
		/// </summary>
		private void SelectVariable(TextBox box)
		{
			// The picker starts at the box's current text; setting box.Text raises that box's
			// TextChanged handler, which writes the value into the pattern or action and calls
			// Changed.
			string val = this.pageControl.application.SelectVariable(box.Text);
			// An empty result, as on cancel, leaves the box and the model untouched.
			if (val.Length != 0)
				box.Text = val;
		}

		private void OnSelectOp1Variable(object sender, EventArgs e)
		{
			SelectVariable(this.op1);
		}

		private void OnSelectOp2Variable(object sender, EventArgs e)
		{
			SelectVariable(this.op2);
		}

		private void OnSelectOp3Variable(object sender, EventArgs e)
		{
			SelectVariable(this.op3);
		}

		private void OnSelectOp4Variable(object sender, EventArgs e)
		{
			SelectVariable(this.op4);
		}

		private void OnSelectActionOp1Variable(object sender, EventArgs e)
		{
			SelectVariable(this.actionOp1);
		}

		private void OnSelectActionOp2Variable(object sender, EventArgs e)
		{
			SelectVariable(this.actionOp2);
		}
		#endregion
	}
}
