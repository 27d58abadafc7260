/*
 * Wraps a WinForms TabPage as a page control that holds child page controls and whose tab text
 * follows Title. On load and on each Title change, Title is looked up first as an application
 * variable, then as a structure. If one is found, the tab shows its DisplayName and follows later
 * DisplayName changes; otherwise it shows the raw title, or nothing when the title is a variable
 * id string. An application event subscription binds the title when a drive opens and unbinds it
 * when the drive holding the bound object closes.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.ComponentModel;
using Melvanex;
using Melvanex.Support;
using Melvanex.ExForms;
using Melvanex.ExDrives;
using Melvanex.ExParameters;
using Melvanex.ExVariables;

namespace Melvanex.ExPageControls
{
	[Serializable()]
	public class PageTabPage:PageControl
	{
		private ExTabPage tabPage;

		public PageTabPage() : base()
		{
			childControls = new PageControls();

			tabPage = new ExTabPage();
			tabPage.ContextMenu = new ContextMenu();
				tabPage.ContextMenu.Popup +=new EventHandler(OnContextMenuPopup);

			SetControl (tabPage);
		}

		public override void Dispose()
		{
			// Removes the handler added in OnLoad; skipped when no application was set.
			if (application != null)
				application.ui.AppEvent -= new ApplicationEventHandler(OnApplicationEvent);
			// The base is not disposed while the deleting flag is set, but the native page always
			// is.
			if (!deleting) { base.Dispose(); }
			tabPage.Dispose();
		}

		public override void OnLoad (ExApplication application)
		{
			base.OnLoad(application);

			// Subscription and title lookup use the application passed in, not the field.
			application.ui.AppEvent += new ApplicationEventHandler(OnApplicationEvent);
			SetTitleVariable(application.GetVariable(title));
			if (titleVariable==null) { SetTitleVariable(application.GetStructure(title)); }
		}

		[XmlIgnore] public override string TypeName
		{
			get { return "TabPage"; }
		}

		private string title = "Tab";
		[DefaultValue("")]
		public string Title
		{
			get { return title; }
			set
			{
				if (title != value)
				{
					title = value;
					// Before loading, only the field changes; binding and notification wait until
					// OnLoad, which looks the title up again.
					if (application != null)
					{
						SetTitleVariable(application.GetVariable(title));
						if (titleVariable==null) { SetTitleVariable(application.GetStructure(title)); }
						OnPropertyChanged(this, PageControlProperty.Title, value, true);
					}
				}
			}
		}

		/// <summary>
		/// Not serialized; it reads and writes the native page directly.
		/// </summary>
		[XmlIgnore] public bool Visible
		{
			get { return tabPage.Visible; }
			set { tabPage.Visible = value; }
		}

		public PageControls PageControls
		{
			get { return childControls; } 
		}

		protected override void SetToolTip()
		{
			tabPage.ToolTipText = toolTip;
		}

		void OnApplicationEvent (ApplicationEvent appEvent, object obj)
		{
			switch (appEvent)
			{
				case ApplicationEvent.OpenedDrive:
					// Binding is tried only when nothing is bound yet, in the same order OnLoad
					// uses: variable first, then structure.
					if (titleVariable==null) { SetTitleVariable(((Drive)obj).GetVariable(title)); }
					if (titleVariable==null) { SetTitleVariable(((Drive)obj).GetStructure(title)); }
					break;

				case ApplicationEvent.ClosedDrive:
					// Unbinds only if the closing drive owns the bound object;
					// SetTitleVariable(null) then falls back to the title text.
					if (titleVariable!=null && titleVariable is Variable && ((Drive)obj).HasVariable((Variable)titleVariable)) { SetTitleVariable(null); }
					if (titleVariable!=null && titleVariable is Vcollection && ((Drive)obj).HasStructure((Vcollection)titleVariable)) { SetTitleVariable(null); }
					break;
			}
		}

		/// <summary>
		/// Holds a Variable, a Vcollection or null; any other object passed to SetTitleVariable is
		/// dropped.
		/// </summary>
		private object titleVariable;
		private void SetTitleVariable (object obj)
		{
			// The old object's handler is removed before binding the new one, so a stale object
			// can no longer overwrite the tab text.
			if (titleVariable!=null)
			{
				if (titleVariable is Variable) { ((Variable)titleVariable).PropertyChanged -= new VariablePropertyChangedEventHandler(OnVariablePropertyChanged); }
				else if (titleVariable is Vcollection) { ((Vcollection)titleVariable).PropertyChanged -= new VariablePropertyChangedEventHandler(OnVariablePropertyChanged); }
				titleVariable = null;
			}
			titleVariable = obj;
			if (titleVariable!=null)
			{
				if (titleVariable is Variable) { 
                    ((Variable)titleVariable).PropertyChanged += new VariablePropertyChangedEventHandler(OnVariablePropertyChanged);
                    tabPage.Text = ((Variable)titleVariable).DisplayName;
				} else if (titleVariable is Vcollection) {
                    ((Vcollection)titleVariable).PropertyChanged += new VariablePropertyChangedEventHandler(OnVariablePropertyChanged);
                    tabPage.Text = ((Vcollection)titleVariable).DisplayName;
				} else { titleVariable = null; }
			}
			// Example: title "Tab" with nothing bound shows "Tab"; an unbound title that is a
			// variable id string shows an empty tab.
			if (titleVariable == null) { tabPage.Text = (PageControl.IsVariableIdString(title) ? "" : title); }
		}

		void OnVariablePropertyChanged (object sender, VariableProperty property, object obj)
		{
			// Only DisplayName changes matter, and their value is taken to be a string.
			if (property == VariableProperty.DisplayName) { tabPage.Text = (string)obj; }
		}

		protected void OnContextMenuPopup (object sender, EventArgs e)
		{		
			tabPage.ContextMenu.MenuItems.Clear();
			if (application.ui.allowDesignMode || isEditMode)
			{
				if (isEditMode)
				{
					tabPage.ContextMenu.MenuItems.AddRange (new MenuItem [] {
						new MenuItem ( "Delete TabPage", new EventHandler(OnDelete)),
						new MenuItem ( "-" ),
					});
				}
				tabPage.ContextMenu.MenuItems.Add(new MenuItem( "TabPage Properties", new EventHandler(OnProperties)));
			}
		}

		public override void OnCommandEvent(PageControl sender, PageControlCommand e, Object obj)
		{		
			base.OnCommandEvent(this, e, obj);

			for (int i=0; i<ChildControls.Count; i++)
			{
				if (e==PageControlCommand.ResyncTabOrder) { ChildControls[i].OnCommandEvent(this, e, obj); }
			}
		}
		
		public void OnProperties (object sender, EventArgs e)
		{
			PageTabPagePropertiesDlg dlg = new PageTabPagePropertiesDlg(this, application);
			dlg.ShowDialog();
			dlg.Dispose();
		}

		public void RedoTabOrder()
		{
			bool modified = false;
			// TabIndex is set to 1..n in child order, so three children get 1, 2 and 3. The native
			// Controls must have at least as many entries as ChildControls for the index
			// comparison.
			for (int i=0; i<ChildControls.Count; i++)
			{
				ChildControls[i].Control.TabIndex = i + 1;
				if (tabPage.Controls[i] != ChildControls[i].Control) { modified = true; }
			}
			// Property change is raised only if some native control differs from the child at the
			// same index, though TabIndex values were reassigned either way.
			if (modified) { OnPropertyChanged(this, PageControlProperty.GroupOrder, "(modified)", true); }
		}

	}

	/// <summary>
	/// Native tab page named "TabPage".
	/// </summary>
	public class ExTabPage : TabPage
	{
		public ExTabPage() : base()
		{
			Name = "TabPage";
		}
	}
}
