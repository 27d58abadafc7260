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
			SetControl(panel);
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
		/// The text shown when the page is a list item: its title.
		/// </summary>
		public override string ToString()
		{
			return title;
		}
	}
}
