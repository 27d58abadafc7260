/*
 * Wraps a WinForms TabControl as a page control whose children, held in childControls, are
 * tab-page page controls. The constructor builds the native control, hooks its context menu popup
 * and selection change, and hands it to the base through SetControl. Selection changes flag only
 * the child at the selected index as the visible tab. RedoTabOrder rebuilds the native tab list
 * from the children's order whenever the two differ. Context menu entries depend on the base's
 * design-mode and edit-mode flags.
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
	public class PageTabControl:PageControl
	{
		/// <summary>
		/// Native control whose TabPages list is kept in the same order as childControls by
		/// RedoTabOrder.
		/// </summary>
		private ExTabControl tabControl;

		public PageTabControl() : base()
		{
			childControls = new PageControls();

			tabControl = new ExTabControl();
			tabControl.ContextMenu = new ContextMenu();
				tabControl.ContextMenu.Popup +=new EventHandler(OnContextMenuPopup);
				tabControl.SelectedIndexChanged += new EventHandler(OnTabPageChanged);

			SetControl (tabControl);
		}

		public override void Dispose()
		{
			base.Dispose();
			tabControl.Dispose();
		}

		public override void OnLoad (ExApplication application)
		{
			// Called with null arguments to set the initial visible-tab flag before base loading;
			// a negative SelectedIndex is treated as the first page.
			OnTabPageChanged(null, null);
			base.OnLoad(application);
		}

		[XmlIgnore] public override string TypeName
		{
			get { return "TabControl"; }
		}

		[DefaultValue(TabAppearance.Normal)]
		public TabAppearance Appearance
		{
			get { return tabControl.Appearance; }
			// Property change is raised only when the value actually differs, so assigning the
			// current value notifies nobody.
			set { if (tabControl.Appearance!=value) { tabControl.Appearance=value; OnPropertyChanged(this, PageControlProperty.Appearance, value, true); } }
		}

		[DefaultValue(TabAlignment.Top)]
		public TabAlignment Alignment
		{
			get { return tabControl.Alignment; }
			set { if (tabControl.Alignment!=value) { tabControl.Alignment=value; OnPropertyChanged(this, PageControlProperty.Alignment, value, true); } }
		}

		[DefaultValue(false)]
		public bool Multiline
		{
			get { return tabControl.Multiline; }
			set { if (tabControl.Multiline!=value) { tabControl.Multiline=value; OnPropertyChanged(this, PageControlProperty.Multiline, value, true); } }
		}

		public PageControls TabPages
		{
			get { return childControls; }
		}

		protected void OnContextMenuPopup (object sender, EventArgs e)
		{		
			// The menu is rebuilt on every popup so it matches the current mode: Delete plus a
			// separator only in edit mode, Properties in edit or design mode, otherwise empty.
			tabControl.ContextMenu.MenuItems.Clear();
			if (application.ui.allowDesignMode || isEditMode)
			{
				if (isEditMode)
				{
					tabControl.ContextMenu.MenuItems.AddRange (new MenuItem [] {
						new MenuItem ( "Delete TabControl", new EventHandler(OnDelete)),
						new MenuItem ( "-" ),
					});
				}
				tabControl.ContextMenu.MenuItems.Add(new MenuItem( "TabControl Properties", new EventHandler(OnProperties)));
			}
		}

		public void OnProperties (object sender, EventArgs e)
		{
			PageTabControlPropertiesDlg dlg = new PageTabControlPropertiesDlg(this, application);
			dlg.ShowDialog();
			dlg.Dispose();
		}

		public override void OnCommandEvent(PageControl sender, PageControlCommand e, Object obj)
		{		
			base.OnCommandEvent(this, e, obj);

			// Only ResyncTabOrder is forwarded to the children; every other command reaches the
			// base alone, with this control as sender.
			for (int i=0; i<ChildControls.Count; i++)
			{
				if (e==PageControlCommand.ResyncTabOrder) { ChildControls[i].OnCommandEvent(this, e, obj); }
			}
		}

		public void RedoTabOrder()
		{
			// Fast path: with equal counts and each native page being the same object as the
			// child's control at that index, the order already matches.
			if (tabControl.TabPages.Count == TabPages.Count)
			{
				bool found_difference = false;
				for (int i=0; i<TabPages.Count; i++)
				{
					if (tabControl.TabPages[i]!=(ExTabPage)TabPages[i].Control) { found_difference = true; break; }
				}
				if (!found_difference) { return; }
			}

			tabControl.SuspendLayout();

			// Clearing and re-adding in child order runs with layout suspended. Every child must
			// be a PageTabPage, or the foreach cast throws.
			while (tabControl.TabPages.Count > 0) { tabControl.TabPages.RemoveAt (0); }
			foreach(PageTabPage page in TabPages)
			{
				tabControl.TabPages.Add ((ExTabPage)page.Control);
			}

			tabControl.ResumeLayout();
			OnPropertyChanged(this, PageControlProperty.GroupOrder, "(modified)", true);
		}

		protected void OnTabPageChanged (object sender, EventArgs e)
		{
			// Example: three pages with SelectedIndex 2 end up flagged false, false, true; with
			// SelectedIndex -1 the first page is flagged.
			foreach (PageTabPage childpage in TabPages) { childpage.IsTabVisible = false; }
			int cur = 0;
			int sel = tabControl.SelectedIndex;
			if (sel < 0) { sel = 0; }
			foreach (PageTabPage childpage in TabPages)
			{
				if (cur == sel) { childpage.IsTabVisible = true; break; }
				cur++;
			}
		}
	}

	/// <summary>
	/// Native tab control named "TabControl", with tooltips on and tabs in a single row.
	/// </summary>
	public class ExTabControl : TabControl
	{
		public ExTabControl() : base()
		{
			Name = "TabControl";
			ShowToolTips = true;
			Multiline = false;
		}
	}
}
