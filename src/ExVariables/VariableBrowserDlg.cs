/*
 * Builds a modal dialog that lists the application's variable owners (the application, then each
 * drive, then each page) in a combo box and shows the chosen owner's variables and collections in
 * a tree. The owners list and the combo items are filled in the same order, so a combo index picks
 * the owner at that position. On load the dialog picks the owner holding the starting name;
 * selecting a node fills the name, description, info and value fields. ShowVariable keeps one
 * ValueChanged subscription, on the variable shown. In select mode OK, or a double-click on a
 * variable, stores the full name; otherwise Set writes the typed value to the variable.
 */
using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Melvanex.ExDrives;
using Melvanex.ExForms;
using Melvanex.ExInterfaces;
using Melvanex.ExPageControls;

// ----------------------------------------------------------------------------
namespace Melvanex.ExVariables
{
	// ------------------------------------------------------------------------
	/// <summary>
	/// The variables of the application, its drives and its pages in one tree: picks a full
	/// variable or collection name (Select), or shows the variables and sets the selected one's
	/// value (Browse, Design > Variables).
	/// </summary>
	public class VariableBrowserDlg : System.Windows.Forms.Form
	{
		private ExApplication application;
		private bool selectMode;
		private string current;
		/// <summary>
		/// Parallel to ownerComboBox.Items: combo index i is owner i here, and index 0 is always
		/// the application.
		/// </summary>
		private ArrayList owners = new ArrayList();
		private Variable variable;		// the variable shown below the tree; null for none
		/// <summary>
		/// Written only by OnOK, so it stays "" when the dialog is cancelled.
		/// </summary>
		private string selectedName = "";

		private System.Windows.Forms.ComboBox ownerComboBox;
		private VariableTreeView treeView;
		private System.Windows.Forms.TextBox fullName;
		private System.Windows.Forms.Label description;
		private System.Windows.Forms.Label info;
		private System.Windows.Forms.Label valueLabel;
		private System.Windows.Forms.TextBox value;
		private System.Windows.Forms.Button btnSet;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.HelpProvider helpProvider;
		private System.ComponentModel.Container components = null;

		// ------------------------------------------------------------------------
		/// <summary>
		/// selectMode: OK/Cancel and a read-only value; otherwise a Close button and a value that
		/// can be set. current is the full name selected first ("" for none).
		/// </summary>
		public VariableBrowserDlg(ExApplication application, bool selectMode, string current)
		{
			this.application = application;
			this.selectMode = selectMode;
			// A null start name becomes "", so the StartsWith and Length calls in OnLoad and
			// OnOwnerChanged always have a string to work on.
			this.current = current == null ? "" : current;

			InitializeComponent();

			// The application goes in first, then the drives, then the pages; OnLoad relies on
			// this order when it picks an owner.
			owners.Add(application);
			ownerComboBox.Items.Add("Application");
			foreach (Drive drive in application.Drives)
			{
				owners.Add(drive);
				ownerComboBox.Items.Add("Drive: " + drive.Title);
			}
			foreach (PagePage page in application.Pages)
			{
				owners.Add(page);
				ownerComboBox.Items.Add("Page: " + page.Title);
			}

			if (selectMode)
			{
				this.Text = "Select Variable";
				this.AcceptButton = btnOK;
				value.ReadOnly = true;
				btnSet.Visible = false;
			}
			else
			{
				this.Text = "Variables";
				this.AcceptButton = btnSet;
				btnOK.Visible = false;
				btnCancel.Text = "&Close";
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Lets the user pick a variable or collection, starting at current; its full name, or ""
		/// on Cancel.
		/// </summary>
		public static string Select(ExApplication application, string current)
		{
			using (VariableBrowserDlg dlg = new VariableBrowserDlg(application, true, current))
			{
				// Cancel, the Close box or Escape gives a result other than OK, so the caller gets
				// "".
				return dlg.ShowDialog(application.ui) == DialogResult.OK ? dlg.SelectedName : "";
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Shows the variables; the user may set the selected one's value.
		/// </summary>
		public static void Browse(ExApplication application)
		{
			Browse(application, "");
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Shows the variables opened at current, a full variable or collection name (Drive >
		/// Units opens "Drive.Display.Units"); the user may set the selected one's value.
		/// </summary>
		public static void Browse(ExApplication application, string current)
		{
			using (VariableBrowserDlg dlg = new VariableBrowserDlg(application, false, current))
			{
				dlg.ShowDialog(application.ui);
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Full name of the node chosen with OK; "" until then.
		/// </summary>
		public string SelectedName
		{
			get {return selectedName;}
		}

		// ------------------------------------------------------------------------
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Removes the dialog's handler from the shown variable, so the variable no longer
				// calls into a closed form.
				ShowVariable(null);
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.ownerComboBox = new System.Windows.Forms.ComboBox();
			this.treeView = new Melvanex.ExVariables.VariableTreeView();
			this.fullName = new System.Windows.Forms.TextBox();
			this.description = new System.Windows.Forms.Label();
			this.info = new System.Windows.Forms.Label();
			this.valueLabel = new System.Windows.Forms.Label();
			this.value = new System.Windows.Forms.TextBox();
			this.btnSet = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.helpProvider = new System.Windows.Forms.HelpProvider();
			this.SuspendLayout();
			// 
			// ownerComboBox
			// 
			this.ownerComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.ownerComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.helpProvider.SetHelpString(this.ownerComboBox, "Whose variables the tree shows: the application, one of its drives or one of its pages.");
			this.ownerComboBox.Location = new System.Drawing.Point(8, 8);
			this.ownerComboBox.Name = "ownerComboBox";
			this.helpProvider.SetShowHelp(this.ownerComboBox, true);
			this.ownerComboBox.Size = new System.Drawing.Size(464, 21);
			this.ownerComboBox.TabIndex = 0;
			this.ownerComboBox.SelectedIndexChanged += new System.EventHandler(this.OnOwnerChanged);
			// 
			// treeView
			// 
			this.treeView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.helpProvider.SetHelpString(this.treeView, "The variables and collections; expand a collection to see what it holds.");
			this.treeView.Location = new System.Drawing.Point(8, 36);
			this.treeView.Name = "treeView";
			this.helpProvider.SetShowHelp(this.treeView, true);
			this.treeView.Size = new System.Drawing.Size(464, 220);
			this.treeView.TabIndex = 1;
			this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnAfterSelect);
			this.treeView.DoubleClick += new System.EventHandler(this.OnTreeDoubleClick);
			// 
			// fullName
			// 
			this.fullName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.helpProvider.SetHelpString(this.fullName, "The full name of the selected variable or collection.");
			this.fullName.Location = new System.Drawing.Point(8, 264);
			this.fullName.Name = "fullName";
			this.fullName.ReadOnly = true;
			this.helpProvider.SetShowHelp(this.fullName, true);
			this.fullName.Size = new System.Drawing.Size(464, 20);
			this.fullName.TabIndex = 2;
			// 
			// description
			// 
			this.description.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.description.Location = new System.Drawing.Point(8, 290);
			this.description.Name = "description";
			this.description.Size = new System.Drawing.Size(464, 30);
			this.description.TabIndex = 3;
			// 
			// info
			// 
			this.info.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.info.Location = new System.Drawing.Point(8, 322);
			this.info.Name = "info";
			this.info.Size = new System.Drawing.Size(464, 16);
			this.info.TabIndex = 4;
			// 
			// valueLabel
			// 
			this.valueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.valueLabel.Location = new System.Drawing.Point(8, 347);
			this.valueLabel.Name = "valueLabel";
			this.valueLabel.Size = new System.Drawing.Size(48, 16);
			this.valueLabel.TabIndex = 5;
			this.valueLabel.Text = "Value";
			// 
			// value
			// 
			this.value.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.value.Enabled = false;
			this.helpProvider.SetHelpString(this.value, "The value of the selected variable. Type a new value and press Set.");
			this.value.Location = new System.Drawing.Point(56, 344);
			this.value.Name = "value";
			this.helpProvider.SetShowHelp(this.value, true);
			this.value.Size = new System.Drawing.Size(335, 20);
			this.value.TabIndex = 6;
			// 
			// btnSet
			// 
			this.btnSet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSet.Enabled = false;
			this.helpProvider.SetHelpString(this.btnSet, "Gives the selected variable the value typed beside it.");
			this.btnSet.Location = new System.Drawing.Point(397, 342);
			this.btnSet.Name = "btnSet";
			this.helpProvider.SetShowHelp(this.btnSet, true);
			this.btnSet.Size = new System.Drawing.Size(75, 23);
			this.btnSet.TabIndex = 7;
			this.btnSet.Text = "&Set";
			this.btnSet.Click += new System.EventHandler(this.OnSetValue);
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.Enabled = false;
			this.helpProvider.SetHelpString(this.btnOK, "Takes the selected variable or collection.");
			this.btnOK.Location = new System.Drawing.Point(316, 376);
			this.btnOK.Name = "btnOK";
			this.helpProvider.SetShowHelp(this.btnOK, true);
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 8;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.OnOK);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.helpProvider.SetHelpString(this.btnCancel, "Closes the dialog.");
			this.btnCancel.Location = new System.Drawing.Point(397, 376);
			this.btnCancel.Name = "btnCancel";
			this.helpProvider.SetShowHelp(this.btnCancel, true);
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 9;
			this.btnCancel.Text = "Cancel";
			// 
			// VariableBrowserDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(480, 407);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnSet);
			this.Controls.Add(this.value);
			this.Controls.Add(this.valueLabel);
			this.Controls.Add(this.info);
			this.Controls.Add(this.description);
			this.Controls.Add(this.fullName);
			this.Controls.Add(this.treeView);
			this.Controls.Add(this.ownerComboBox);
			this.HelpButton = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(360, 320);
			this.Name = "VariableBrowserDlg";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Variables";
			this.Load += new System.EventHandler(this.OnLoad);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		// ------------------------------------------------------------------------
		/// <summary>
		/// Shows the owner whose prefix starts the current name and that holds it, and selects the
		/// name in the tree.
		/// </summary>
		private void OnLoad(object sender, System.EventArgs e)
		{
			int index = 0;

			// The loop runs from the last owner down and overwrites index on each match, so when
			// several owners match, the lowest index wins. When none matches, as with current "",
			// index stays 0, the application.
			for (int i = owners.Count - 1; i >= 0; i--)
			{
				IVariableOwner owner = (IVariableOwner)owners[i];

				if (current.StartsWith(owner.VownerName + ".") &&
					(owner.GetVariable(current) != null || owner.GetStructure(current) != null))
					index = i;
			}

			// Changing SelectedIndex from its initial -1 raises SelectedIndexChanged, so
			// OnOwnerChanged fills the tree here.
			ownerComboBox.SelectedIndex = index;
		}

		// ------------------------------------------------------------------------
		private void OnOwnerChanged(object sender, System.EventArgs e)
		{
			// Unhooks the previous variable before the tree is rebuilt, since its node will be
			// gone.
			ShowVariable(null);
			treeView.InitRoot((IVariableOwner)owners[ownerComboBox.SelectedIndex]);

			// Short-circuit order matters: SelectedNode is read only after SelectVariable has
			// reported a match, and only a collection node is expanded.
			if (current.Length > 0 && treeView.SelectVariable(current) && treeView.SelectedNode.Tag is Vcollection)
				treeView.SelectedNode.Expand();
		}

		// ------------------------------------------------------------------------
		private void OnAfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			fullName.Text = treeView.GetNodeName(e.Node);
			// OK is enabled for any node, so a collection can be picked as well as a variable.
			btnOK.Enabled = true;

			if (e.Node.Tag is Variable)
			{
				ShowVariable((Variable)e.Node.Tag);
			}
			else
			{
				ShowVariable(null);
				// ShowVariable(null) blanks the description, so the collection's description has
				// to be set after it.
				description.Text = ((Vcollection)e.Node.Tag).Description;
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Shows v's description, type and value, and follows its value; null clears them.
		/// </summary>
		private void ShowVariable(Variable v)
		{
			// A new delegate for the same method and target compares equal, so this removes the
			// handler added earlier.
			if (variable != null)
				variable.ValueChanged -= new VariableValueChangedEventHandler(OnValueChanged);

			variable = v;

			if (variable != null)
			{
				variable.ValueChanged += new VariableValueChangedEventHandler(OnValueChanged);
				description.Text = variable.Description;
				// Yields, for example, the type and access, then ", default X" only when a default
				// exists and ", drive id N" only for a drive variable.
				info.Text = variable.VarType + ", " + variable.Access +
					(variable.DefaultValue.Length > 0 ? ", default " + variable.DefaultValue : "") +
					(variable.IsDriveVariable ? ", drive id " + variable.DriveId : "");
				value.Text = variable.GetString();
			}
			else
			{
				description.Text = "";
				info.Text = "";
				value.Text = "";
			}

			value.Enabled = variable != null;
			btnSet.Enabled = variable != null;
		}

		// ------------------------------------------------------------------------
		private void OnValueChanged(Variable v, string newValue)
		{
			// While the user is typing in the box, a new value from the variable does not
			// overwrite the typed text.
			if (!value.Focused)
				value.Text = newValue;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Sets the typed value as a local change; a value the variable refuses is said in a
		/// message box and the old value stays.
		/// </summary>
		private void OnSetValue(object sender, System.EventArgs e)
		{
			if (variable == null)
				return;

			variable.Updating = true;
			try
			{
				variable.SetValue(value.Text);
				// The set is logged only when the application has a ui and its log switch allows
				// info traces.
				if (application.ui != null)
					System.Diagnostics.Trace.WriteLineIf(application.ui.logSwitch.TraceInfo, fullName.Text + " set to " + variable.GetString(), "INFO");
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, "Value not set", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			// Sits after the catch, so Updating is reset whether or not SetValue threw.
			variable.Updating = false;

			// Re-reads the variable, so the box shows what it actually holds; after a refused
			// value that is the old one.
			value.Text = variable.GetString();
		}

		// ------------------------------------------------------------------------
		private void OnOK(object sender, System.EventArgs e)
		{
			if (treeView.SelectedNode == null)
				return;

			selectedName = treeView.GetNodeName(treeView.SelectedNode);
			// Setting DialogResult closes the modal dialog, and ShowDialog returns OK to Select.
			this.DialogResult = DialogResult.OK;
		}

		// ------------------------------------------------------------------------
		private void OnTreeDoubleClick(object sender, System.EventArgs e)
		{
			// A double-click also expands a collection, so only a variable is taken.
			if (selectMode && treeView.SelectedNode != null && treeView.SelectedNode.Tag is Variable)
				OnOK(sender, e);
		}
	}
}
