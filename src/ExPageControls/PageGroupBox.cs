using System;
using System.Windows.Forms;
using Melvanex.ExForms;
using Melvanex.ExGeometric;
using Melvanex.ExThemes;
using Melvanex.ExTagLists;
using Melvanex.ExPageControls;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Melvanex.ExPageControls
{
	/// <summary>
	/// An operator interface GroupBox page control
	/// </summary>
	[Serializable]
    public class PageGroupBox : PageControl
    {
		private ExGroupBox groupBox;
		private Melvanex.ExSequences.TriggerVariable triggerVariable;
		private bool enabled = true;
        
		/// <summary>
		/// Default constructor
		/// </summary>
		public PageGroupBox() : base()
        {
			triggerVariable = new Melvanex.ExSequences.TriggerVariable();
			childControls = new PageControls();
			groupBox = new ExGroupBox();
			// An empty menu is attached here; its items are filled in when it pops up.
			groupBox.ContextMenu = new ContextMenu();
			groupBox.ContextMenu.Popup +=new EventHandler(OnContextMenuPopup);
			SetControl(groupBox);
        }

        /// <summary>
        /// Dispose any allocated object/resources
        /// </summary>
        public override void Dispose()
        {
			// Unsubscribes the handler added in OnLoad so the application event no longer holds
			// this control after disposal.
			if (application != null)
				application.ui.AppEvent -= new ApplicationEventHandler(OnApplicationEvent);
			// While deleting, the base disposal is skipped; the group box and trigger variable are
			// still disposed either way.
			if (!deleting)
			    base.Dispose();
            groupBox.Dispose();
			if (triggerVariable != null)
				triggerVariable.Dispose();
        }


		/// <summary>
		/// Callback when the control has been loaded
		/// </summary>
		/// <param name="application"></param>
		public override void OnLoad(ExApplication application)
		{
			base.OnLoad(application);
			application.ui.AppEvent += new ApplicationEventHandler(OnApplicationEvent);
			triggerVariable.OnLoad(this);
		}

		//---------------------------------------------------------
        // PROPERTIES
        //---------------------------------------------------------
        
		/// <summary>
		/// Return a string that represents this control type (eg: "Input")
		/// </summary>
		[XmlIgnore]
		public override string TypeName
		{
			get { return "GroupBox"; }
		}

		/// <summary>
		/// Get/set control title (eg: "OPTIONS")
		/// </summary>
		[ DefaultValue("")]
		public string Title
		{
			get { return groupBox.Text; }
			set 
			{ 
				// Setting the same title again raises no change notification.
				if (groupBox.Text != value)
				{
					groupBox.Text = value;
					// When updatePage is false the title still changes on screen but the page is
					// not notified.
					if (updatePage)
					    OnPropertyChanged(this,PageControlProperty.Title, value, true); 
				}
			}
		}
		
		/// <summary>
		/// Enabled state of the control (default is true)
		/// </summary>
		[ DefaultValue(true)]
		public bool Enabled
		{
			get { return enabled; }
			set { if (enabled != value) 
			      { 
					  enabled = groupBox.Enabled = value; 
				      if (updatePage)
						  OnPropertyChanged(this,PageControlProperty.IsEnabled, value, true); 
					} 
                }
		}

		/// <summary>
		/// Get/set the control visible state
		/// </summary>
		[XmlIgnore]
		public bool Visible
		{
			get { return groupBox.Visible; }
			set { groupBox.Visible = value; }
		}

		
		/// <summary>
		/// Get/set the trigger variable used by this page control  (a bool)
		/// </summary>
		public Melvanex.ExSequences.TriggerVariable TriggerVariable
		{
			get { return triggerVariable;	}
			set { triggerVariable = value; OnPropertyChanged(this, PageControlProperty.TriggerVariable, value, true); }
		}

		/// <summary>
		/// Get a managed collection of page controls stored by this GroupBox
		/// </summary>
		public PageControls PageControls
		{
			get { return childControls; }
		}

		/// <summary>
		/// Control if this control is updated when a SequenceProperty changes
		/// </summary>
		[XmlIgnore]
		public bool UpdatePage
		{
			get { return updatePage; }
			set { updatePage = value;}
		}


		//---------------------------------------------------------
		// EVENT HANDLERS
		//---------------------------------------------------------		
		/// <summary>
		/// Create a context menu
		/// </summary>
		protected void OnContextMenuPopup(Object sender, EventArgs e)
		{
			// The menu is rebuilt on each popup so its items follow the current design and edit
			// state.
			groupBox.ContextMenu.MenuItems.Clear();
			if (application.ui.allowDesignMode || isEditMode)
			{
				// Delete is offered only in edit mode; Properties also appears when design mode is
				// allowed.
				if (isEditMode)
				{
					groupBox.ContextMenu.MenuItems.AddRange(new MenuItem[] 
					{
                        new MenuItem("Delete GroupBox", new EventHandler(OnDelete)),
						new MenuItem("-")});
				}
				groupBox.ContextMenu.MenuItems.Add(new MenuItem("GroupBox Properties",	new EventHandler(OnProperties)));				
			}
		}

		private void OnApplicationEvent(ApplicationEvent appEvent, object obj)
		{
			//-------------------------------------------
			// When the application window is loaded,
			// re-fetch variables updated by named triggers
			//-------------------------------------------
			if (updatePage)
				triggerVariable.OnLoad(this);
		}
		//---------------------------------------------------------
		// PUBLIC METHODS
		//--------------------------------------------------------- 
		/// <summary>
		/// Forward a page load command to all child controls
		/// </summary>
		public override void OnCommandEvent(PageControl sender, PageControlCommand e, Object obj)
		{
			// The base handler sees every command, but only PageLoad is passed on to the children,
			// with this group box as sender.
			base.OnCommandEvent (this, e, obj);
			for (int i = 0; i < ChildControls.Count; i++)
			{
				if (e == PageControlCommand.PageLoad)
					ChildControls[i].OnCommandEvent (this, e, obj);
			}
		}
		
		/// <summary>
		/// Callback from button context menu
		/// </summary>
		public void OnProperties(object sender, EventArgs e)
		{
			PageGroupBoxPropertiesDlg dlg = new PageGroupBoxPropertiesDlg(this, application);
			dlg.ShowDialog();
			// The dialog is modal, so disposing it here happens only after it closes.
			dlg.Dispose();
		}

		/// <summary>
		/// Re-populate TabIndex property for all child controls
		/// </summary>
		public void RedoTabOrder()
		{
			bool modified = false;
			for(int i = 0; i < ChildControls.Count; i++)
			{
				// Tab indexes start at 1 and follow the collection order, so the first child is at
				// position 0 with index 1.
				ChildControls[i].Control.TabIndex = i + 1;
				// Compares each child's control to the group box's own control at the same
				// position; any mismatch means the on-screen order differs from the collection
				// order. Indexing assumes the group box holds at least as many controls as the
				// collection.
				if (groupBox.Controls[i] != ChildControls[i].Control)
					modified = true; 
			}
			// Reports a change only when the order really differed, so an unchanged layout does
			// not mark the page as edited.
			if (modified)
				OnPropertyChanged(this,PageControlProperty.GroupOrder,"(modified)", true);
		}

    }

	/// <summary>
	/// A GroupBox object... displays a title, with a box around controls
	/// </summary>
	public class ExGroupBox : GroupBox
	{
		/// <summary>
		/// Default Constructor
		/// </summary>
		public ExGroupBox()
		{
			Name = "GroupBox";
		}
	}
}
