using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using Melvanex.ExInterfaces;
using Melvanex.ExVariables;

namespace Melvanex.ExPageControls
{
	/// <summary>
	/// A page: the root element that holds page controls, shown in a tab, window or docked host
	/// and saved as a page file (.epag). It owns the page's own variables.
	/// </summary>
	[Serializable]
	public class PagePage : PageControl, IVariableOwner
	{
		private Panel panel;
		private ToolTip toolTipControl;
		private Vcollection vcollection;
		private string title = "Page";
		private bool showTitleBar = true;
		private HostMode hostMode = HostMode.Tabbed;
		private Size dockSize = new Size(300, 200);
		private FormBorderStyle formBorderStyle = FormBorderStyle.Sizable;
		private bool minimizeBox = true;
		private bool maximizeBox = true;
		private FormStartPosition startPosition = FormStartPosition.WindowsDefaultLocation;
		private string fileName = "";
		private bool isModified = false;
		private bool isApplicationPage = false;
		private int optionType = 0;
		private bool isWriteable = false;

		/// <summary>
		/// Raised in edit mode as the mouse moves over the page: the sender is the page control
		/// under the mouse (the page itself over empty space), X/Y the point on the page.
		/// </summary>
		public event MouseEventHandler DesignMouseMove;

		// ------------------------------------------------------------------------
		/// <summary>
		/// Creates an empty page.
		/// </summary>
		public PagePage() : base()
		{
			childControls = new PageControls();
			vcollection = new Vcollection();
			toolTipControl = new ToolTip();
			panel = new Panel();
			panel.Dock = DockStyle.Fill;
			panel.AutoScroll = true;
			panel.ContextMenu = new ContextMenu();
			panel.ContextMenu.Popup += new EventHandler(OnContextMenuPopup);
			SetControl(panel);
			SetDesignHandlers(panel, false);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The kind of element.
		/// </summary>
		[XmlIgnore]
		public override string TypeName
		{
			get { return "Page"; }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The title shown on the page's tab or window.
		/// </summary>
		public string Title
		{
			get { return title; }
			set
			{
				if (title != value)
				{
					title = value;
					OnPropertyChanged(this, PageControlProperty.Title, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// True when the host shows a title bar.
		/// </summary>
		public bool ShowTitleBar
		{
			get { return showTitleBar; }
			set
			{
				if (showTitleBar != value)
				{
					showTitleBar = value;
					OnPropertyChanged(this, PageControlProperty.ShowTitleBar, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// How the page is hosted: tabbed, floating or docked.
		/// </summary>
		public HostMode HostMode
		{
			get { return hostMode; }
			set
			{
				if (hostMode != value)
				{
					hostMode = value;
					OnPropertyChanged(this, PageControlProperty.HostMode, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The size of the page in a floating or docked host.
		/// </summary>
		public Size DockSize
		{
			get { return dockSize; }
			set
			{
				if (dockSize != value)
				{
					dockSize = value;
					OnPropertyChanged(this, PageControlProperty.DockSize, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The border of a floating host window.
		/// </summary>
		public FormBorderStyle FormBorderStyle
		{
			get { return formBorderStyle; }
			set
			{
				if (formBorderStyle != value)
				{
					formBorderStyle = value;
					OnPropertyChanged(this, PageControlProperty.FormBorderStyle, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// True when a floating host window has a minimise box.
		/// </summary>
		public bool MinimizeBox
		{
			get { return minimizeBox; }
			set
			{
				if (minimizeBox != value)
				{
					minimizeBox = value;
					OnPropertyChanged(this, PageControlProperty.MinimizeBox, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// True when a floating host window has a maximise box.
		/// </summary>
		public bool MaximizeBox
		{
			get { return maximizeBox; }
			set
			{
				if (maximizeBox != value)
				{
					maximizeBox = value;
					OnPropertyChanged(this, PageControlProperty.MaximizeBox, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Where a floating host window first appears.
		/// </summary>
		public FormStartPosition StartPosition
		{
			get { return startPosition; }
			set
			{
				if (startPosition != value)
				{
					startPosition = value;
					OnPropertyChanged(this, PageControlProperty.StartPosition, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The page's controls, in tab order; the page file keeps each under its own type.
		/// </summary>
		public PageControls PageControls
		{
			get { return childControls; }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// True while the page is designed: its controls take drops from the palette, report the
		/// mouse (DesignMouseMove) and offer Delete in their menus.
		/// </summary>
		[XmlIgnore]
		public override bool IsEditMode
		{
			get { return isEditMode; }
			set
			{
				base.IsEditMode = value;
				SetDesignHandlers(panel, value);
				SetAllDesignHandlers(this, value);
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The page file (.epag) the page was read from or saved to.
		/// </summary>
		[XmlIgnore]
		public string FileName
		{
			get { return fileName; }
			set
			{
				if (fileName != value)
				{
					fileName = value;
					OnPropertyChanged(this, PageControlProperty.FileName, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// True when the page has changes not yet saved.
		/// </summary>
		[XmlIgnore]
		public bool IsModified
		{
			get { return isModified; }
			set
			{
				if (isModified != value)
				{
					isModified = value;
					OnPropertyChanged(this, PageControlProperty.IsModified, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// True for a page that belongs to an application rather than a series template.
		/// </summary>
		public bool IsApplicationPage
		{
			get { return isApplicationPage; }
			set
			{
				if (isApplicationPage != value)
				{
					isApplicationPage = value;
					OnPropertyChanged(this, PageControlProperty.IsApplicationPage, value, true);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The option board the page is for: -1 only without a board, 0 any board, n only board n.
		/// </summary>
		public int OptionType
		{
			get { return optionType; }
			set { optionType = value; }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// True when the page's controls may write even while the application blocks writes.
		/// </summary>
		public bool IsWriteable
		{
			get { return isWriteable; }
			set { isWriteable = value; }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The tool tip component shared by the page's controls and its host.
		/// </summary>
		[XmlIgnore]
		public ToolTip ToolTipControl
		{
			get { return toolTipControl; }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The page's own variables (IVariableOwner).
		/// </summary>
		public Vcollection Vcollection
		{
			get { return vcollection; }
			set { vcollection = value; }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// First segment of the page's full variable names.
		/// </summary>
		[XmlIgnore]
		public string VownerName
		{
			get { return "Page"; }
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The variable with this full name ("Page.…"); null if absent.
		/// </summary>
		public Variable GetVariable(string fullName)
		{
			if (fullName == null || !fullName.StartsWith(VownerName + "."))
				return null;
			return vcollection.GetVariable(fullName.Substring(VownerName.Length + 1));
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The collection with this full name ("Page.…"); null if absent.
		/// </summary>
		public Vcollection GetStructure(string fullName)
		{
			if (fullName == null || !fullName.StartsWith(VownerName + "."))
				return null;
			return vcollection.GetStructure(fullName.Substring(VownerName.Length + 1));
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// True when v is one of the page's variables.
		/// </summary>
		public bool HasVariable(Variable v)
		{
			return vcollection.HasVariable(v);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// True when vc is one of the page's collections.
		/// </summary>
		public bool HasStructure(Vcollection vc)
		{
			return vcollection.HasStructure(vc);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Saves the page to a page file and makes it the page's FileName.
		/// </summary>
		public DialogResult SaveAs(string fileName)
		{
			DialogResult rc = ExLibs.Utility.SaveXml(this, fileName);
			if (rc == DialogResult.OK)
			{
				FileName = fileName;
				IsModified = false;
			}
			return rc;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Binds the page and its own variables to the application.
		/// </summary>
		public override void OnLoad(Melvanex.ExForms.ExApplication application)
		{
			base.OnLoad(application);
			if (application != null)
				vcollection.OnLoad(application.ui);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// A new control of a palette kind (the palette button's text, e.g. "Monitor" or
		/// "Picture"); null for a kind that is no page control.
		/// </summary>
		public static PageControl CreateControl(string kind)
		{
			switch (kind)
			{
				case "Label":					return new PageLabel();
				case "GroupBox":				return new PageGroupBox();
				case "Panel":					return new PagePanel();
				case "Button":					return new PageButton();
				case "Sequencer":				return new PageSequencer();
				case "TabControl":				return new PageTabControl();
				case "TabPage":					return new PageTabPage();
				case "Picture":					return new PagePictureBox();
				case "TreeView":				return new PageTreeView();
				case "TreeView2":				return new PageTreeView2();
				case "Led":						return new PageLed();
				case "Meter":					return new PageMeter();
				case "EnumMonitor":				return new PageEnumMonitor();
				case "Scope":					return new PageScope();
				case "Monitor":					return new PageMonitor();
				case "TranView":				return new PageTranView();
				case "SpinBox":					return new PageSpinBox();
				case "EditBox":					return new PageEditBox();
				case "EditBar (Horizontal)":	{ PageEditBar bar = new PageEditBar(); bar.Horizontal = true; bar.Size = new Size(150, 45); return bar; }
				case "EditBar (Vertical)":		return new PageEditBar();
				case "CheckBox":				return new PageCheckBox();
				case "RadioButton":				return new PageRadioButton();
				case "SelectBox":				return new PageSelectBox();
			}
			return null;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Puts a new control of a palette kind on the page at a point of the page, inside the
		/// group box or tab page under the point (a tab page goes into the tab control under the
		/// point); returns it, or null when the kind can't go there.
		/// </summary>
		public PageControl AddNewControl(string kind, Point p)
		{
			PageControl pc = CreateControl(kind);
			if (pc == null)
				return null;

			PageControl parent = this;
			for (;;)
			{
				Control child = parent.Control.GetChildAtPoint(p, GetChildAtPointSkip.Invisible);
				PageControl cpc = (child == null) ? null : child.Tag as PageControl;
				if (cpc == null || cpc.ChildControls == null || !(child is GroupBox || child is TabPage || child is TabControl || child is Panel))
					break;
				p = child.PointToClient(parent.Control.PointToScreen(p));
				parent = cpc;
				if (parent is PageTabControl && pc is PageTabPage)
					break;
			}
			if ((pc is PageTabPage) != (parent is PageTabControl))
			{
				pc.Dispose();
				return null;
			}

			pc.Name = NewName(pc.TypeName);
			parent.ChildControls.Add(pc);
			parent.Control.Controls.Add(pc.Control);
			if (!(pc is PageTabPage))
				pc.Location = p;
			pc.OnLoad(application);
			pc.IsEditMode = isEditMode;
			pc.IsVisible = parent.IsVisible;
			pc.IsTabVisible = parent.IsTabVisible && (!(parent is PageTabControl) || ((TabControl)parent.Control).SelectedTab == pc.Control);
			SetAllDesignHandlers(parent, isEditMode);
			OnPropertyChanged(this, PageControlProperty.ControlAdded, pc, true);
			return pc;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// A control name not yet used on the page: the type name and a number, e.g. "Monitor3".
		/// </summary>
		private string NewName(string typeName)
		{
			for (int n = 1; ; n++)
				if (FindControl(this, typeName + n) == null)
					return typeName + n;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The control with this name in a container or its containers; null if none.
		/// </summary>
		public static PageControl FindControl(PageControl container, string name)
		{
			if (container.ChildControls != null)
				foreach (PageControl pc in container.ChildControls)
				{
					if (pc.Name == name)
						return pc;
					PageControl found = FindControl(pc, name);
					if (found != null)
						return found;
				}
			return null;
		}

		// ------------------------------------------------------------------------
		private void SetAllDesignHandlers(PageControl container, bool on)
		{
			if (container.ChildControls != null)
				foreach (PageControl pc in container.ChildControls)
				{
					SetDesignHandlers(pc.Control, on);
					SetAllDesignHandlers(pc, on);
				}
		}

		// ------------------------------------------------------------------------
		private void SetDesignHandlers(Control c, bool on)
		{
			c.DragEnter -= new DragEventHandler(OnDesignDragEnter);
			c.DragDrop -= new DragEventHandler(OnDesignDragDrop);
			c.MouseMove -= new MouseEventHandler(OnDesignMouseMove);
			c.DragEnter += new DragEventHandler(OnDesignDragEnter);
			c.DragDrop += new DragEventHandler(OnDesignDragDrop);
			c.MouseMove += new MouseEventHandler(OnDesignMouseMove);
			c.AllowDrop = on;
		}

		// ------------------------------------------------------------------------
		private void OnDesignDragEnter(object sender, DragEventArgs e)
		{
			e.Effect = (isEditMode && e.Data.GetDataPresent(typeof(string))) ? DragDropEffects.Copy : DragDropEffects.None;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// A palette button dropped on the page (its text is the drag data).
		/// </summary>
		private void OnDesignDragDrop(object sender, DragEventArgs e)
		{
			if (isEditMode && e.Data.GetDataPresent(typeof(string)))
				AddNewControl((string)e.Data.GetData(typeof(string)), panel.PointToClient(new Point(e.X, e.Y)));
		}

		// ------------------------------------------------------------------------
		private void OnDesignMouseMove(object sender, MouseEventArgs e)
		{
			Control c = (Control)sender;
			Point p = panel.PointToClient(c.PointToScreen(new Point(e.X, e.Y)));
			if (isEditMode && DesignMouseMove != null)
				DesignMouseMove(c.Tag, new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta));
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The page's menu: in edit mode, its properties.
		/// </summary>
		private void OnContextMenuPopup(object sender, EventArgs e)
		{
			panel.ContextMenu.MenuItems.Clear();
			if (isEditMode)
				panel.ContextMenu.MenuItems.Add(new MenuItem("Page Properties", new EventHandler(OnProperties)));
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Opens the page's properties dialog.
		/// </summary>
		public void OnProperties(object sender, EventArgs e)
		{
			PagePagePropertiesDlg dlg = new PagePagePropertiesDlg(this, application);
			dlg.ShowDialog();
			dlg.Dispose();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The text shown when the page is a list item: its title.
		/// </summary>
		public override string ToString()
		{
			return title;
		}
	}
}
