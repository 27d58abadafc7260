using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using Melvanex.ExDrives;
using Melvanex.ExInterfaces;
using Melvanex.ExPageControls;
using Melvanex.ExVariables;

// ----------------------------------------------------------------------------
namespace Melvanex.ExForms
{
	// ------------------------------------------------------------------------
	/// <summary>
	/// An application file (.eapp): its drive and page files, its own variables and the
	/// template flags, with the drives and pages opened from it.
	/// </summary>
	[Serializable]
	public class ExApplication : IVariableOwner
	{
		/// <summary>
		/// The main form; set by OnLoad.
		/// </summary>
		[XmlIgnore]
		public Tritex ui;

		private string fileName = "";
		private string title = "";
		private string description = "";
		private string designer = "";
		private bool treeView;
		private bool download;
		private bool allowWrites;
		private bool noDownload;
		private bool isQuickConnect;
		private bool isModified;
		private List<string> driveFiles = new List<string>();
		private List<string> pageFiles = new List<string>();
		private Drives drives = new Drives();
		private List<PagePage> pages = new List<PagePage>();
		private Vcollection vcollection = new Vcollection();
		private ESI.ECD ecd = new ESI.ECD();
		private string esiFile = "";

		// ------------------------------------------------------------------------
		/// <summary>
		/// An empty application; XmlSerializer fills it when a file is read.
		/// </summary>
		public ExApplication()
		{
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Binds the application to the main form once it is read.
		/// </summary>
		public void OnLoad(Tritex ui)
		{
			this.ui = ui;
			vcollection.OnLoad(ui);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Path of the application file.
		/// </summary>
		[XmlIgnore]
		public string FileName
		{
			get {return fileName;}
			set {fileName = value;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Title shown to the user (also the DisplayMember of the application lists).
		/// </summary>
		public string Title
		{
			get {return title;}
			set {title = value;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Description text.
		/// </summary>
		public string Description
		{
			get {return description;}
			set {description = value;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Who made the application.
		/// </summary>
		public string Designer
		{
			get {return designer;}
			set {designer = value;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Template flag copied into a new application.
		/// </summary>
		[DefaultValue(false)]
		public bool TreeView
		{
			get {return treeView;}
			set {treeView = value;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Template flag copied into a new application.
		/// </summary>
		[DefaultValue(false)]
		public bool Download
		{
			get {return download;}
			set {download = value;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Template flag copied into a new application.
		/// </summary>
		[DefaultValue(false)]
		public bool AllowWrites
		{
			get {return allowWrites;}
			set {allowWrites = value;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Template flag copied into a new application.
		/// </summary>
		[DefaultValue(false)]
		public bool NoDownload
		{
			get {return noDownload;}
			set {noDownload = value;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// True for the application Quick-Connect builds.
		/// </summary>
		[XmlIgnore]
		public bool IsQuickConnect
		{
			get {return isQuickConnect;}
			set {isQuickConnect = value;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// True when the application file has changes not yet saved.
		/// </summary>
		[XmlIgnore]
		public bool IsModified
		{
			get {return isModified;}
			set {isModified = value;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// True when the user may write protected variables (commissioning rights).
		/// </summary>
		[XmlIgnore]
		public bool AllowCommissioning
		{
			get {return ui != null && ui.allowCommissioning;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Drive file names, relative or rooted.
		/// </summary>
		public List<string> DriveFiles
		{
			get {return driveFiles;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Page file names, relative or rooted.
		/// </summary>
		public List<string> PageFiles
		{
			get {return pageFiles;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The drives opened from DriveFiles.
		/// </summary>
		[XmlIgnore]
		public Drives Drives
		{
			get {return drives;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The pages opened from PageFiles.
		/// </summary>
		[XmlIgnore]
		public List<PagePage> Pages
		{
			get {return pages;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Root collection of the application's own variables.
		/// </summary>
		public Vcollection Vcollection
		{
			get {return vcollection;}
			set {vcollection = value;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The collections under the root collection.
		/// </summary>
		[XmlIgnore]
		public Vcollections Vcollections
		{
			get {return vcollection.Vcollections;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The EtherCAT device description with its object dictionary, read from EsiFile.
		/// </summary>
		[XmlIgnore]
		public ESI.ECD ECD
		{
			get {return ecd;}
			set {ecd = value;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The ESI file that holds the object dictionary, relative to the application file or rooted.
		/// </summary>
		[DefaultValue("")]
		public string EsiFile
		{
			get {return esiFile;}
			set {esiFile = value;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// First segment of the application's full variable names.
		/// </summary>
		[XmlIgnore]
		public string VownerName
		{
			get {return "Application";}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The variable with this full name ("Application.…" or "Drive.…"); null if absent.
		/// </summary>
		public Variable GetVariable(string fullName)
		{
			if (fullName == null)
				return null;
			if (fullName.StartsWith(VownerName + "."))
				return vcollection.GetVariable(fullName.Substring(VownerName.Length + 1));
			foreach (IVariableOwner owner in Owners())
			{
				Variable v = owner.GetVariable(fullName);
				if (v != null)
					return v;
			}
			return null;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The collection with this full name; null if absent.
		/// </summary>
		public Vcollection GetStructure(string fullName)
		{
			if (fullName == null)
				return null;
			if (fullName.StartsWith(VownerName + "."))
				return vcollection.GetStructure(fullName.Substring(VownerName.Length + 1));
			foreach (IVariableOwner owner in Owners())
			{
				Vcollection vc = owner.GetStructure(fullName);
				if (vc != null)
					return vc;
			}
			return null;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The variables of the collection with this full name; null if absent.
		/// </summary>
		public Variables GetArray(string fullName)
		{
			Vcollection vc = GetStructure(fullName);
			return vc == null ? null : vc.Variables;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// True when v is one of the application's variables.
		/// </summary>
		public bool HasVariable(Variable v)
		{
			return vcollection.HasVariable(v);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// True when vc is one of the application's collections.
		/// </summary>
		public bool HasStructure(Vcollection vc)
		{
			return vcollection.HasStructure(vc);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The drives, then the pages: the other owners whose names the application resolves.
		/// </summary>
		private List<IVariableOwner> Owners()
		{
			List<IVariableOwner> owners = new List<IVariableOwner>();
			foreach (Drive drive in drives)
				owners.Add(drive);
			foreach (PagePage page in pages)
				owners.Add(page);
			return owners;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Lets the user pick a variable, starting at current; the full name, or "" on cancel.
		/// </summary>
		public string SelectVariable(string current)
		{
			return VariableBrowserDlg.Select(this, current);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The text shown when the application is a list item: its title.
		/// </summary>
		public override string ToString()
		{
			return title;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Writes the application file to path and keeps path in FileName; OK on success.
		/// </summary>
		public DialogResult SaveAs(string path)
		{
			// The file names are taken from the open drives and pages, relative to the
			// application's folder where they lie under it.
			string folder = Path.GetDirectoryName(Path.GetFullPath(path)) + Path.DirectorySeparatorChar;
			// Quick-Connect's drives and pages lie only in memory until the application is first saved.
			if (isQuickConnect)
			{
				foreach (Drive drive in drives)
					drive.SaveAs(drive.FileName, true);
				foreach (PagePage page in pages)
					page.SaveAs(page.FileName);
				isQuickConnect = false;
			}
			driveFiles.Clear();
			foreach (Drive drive in drives)
				driveFiles.Add(RelativePath(folder, drive.FileName));
			pageFiles.Clear();
			foreach (PagePage page in pages)
				pageFiles.Add(RelativePath(folder, page.FileName));
			string esiPath = esiFile;
			if (esiFile != "")
				esiFile = RelativePath(folder, esiFile);

			DialogResult rc = ExLibs.Utility.SaveXml(this, path);
			esiFile = esiPath;
			if (rc == DialogResult.OK)
			{
				fileName = path;
				isModified = false;
			}
			return rc;
		}

		// ------------------------------------------------------------------------
		private static string RelativePath(string folder, string file)
		{
			string full = Path.GetFullPath(file);
			return full.StartsWith(folder) ? full.Substring(folder.Length) : full;
		}
	}
}
