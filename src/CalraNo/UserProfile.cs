namespace Melvanex.CalraNo
{
	/// <summary>
	/// Handlers get the profile, the changed property id and an untyped value.
	/// </summary>
	public delegate void UserProfilePropertyChangedHandler(UserProfile sender, UserProfileProperty id, object obj);

	// ------------------------------------------------------------------------
	/// <summary>
	/// Ids of the user profile's properties, passed with PropertyChanged.
	/// </summary>
	public enum UserProfileProperty
	{
		UserName, DesignPassword, CommissionPassword, ShowWelcomePage, AutoLoadApplication, AutoScan,
		MultiLinePageTabs, SaveUserInterfaceState, ShowAdvancedSysTab, MaxRecentApplications, MaxRecentDrives, Priority,
		ShowMBID, ShowCOIndex, ShowDownloadOptions, ApplicationFiles, DriveFiles
	}

	// ------------------------------------------------------------------------
	/// <summary>
	/// The user's options, edited in UserProfileDlg and saved as XML like NetworkProfile.
	/// </summary>
	[System.Serializable]
	public class UserProfile
	{
		/// <summary>
		/// Raised when a property changes, with its id and new value.
		/// </summary>
		public event UserProfilePropertyChangedHandler PropertyChanged;

		private ExForms.Tritex ui;
		private string userName = System.Environment.UserName;
		private string designPassword = "";
		private string commissionPassword = "";
		private bool showWelcomePage = true;
		private bool autoLoadApplication = false;
		private bool autoScan = false;
		private bool multiLinePageTabs = false;
		private bool saveUserInterfaceState = true;
		private bool showAdvancedSysTab = false;
		private int maxRecentApplications = 4;
		private int maxRecentDrives = 4;
		private int priority = 1;
		private bool showMBID = false;
		private bool showCOIndex = false;
		private bool showDownloadOptions = true;
		private System.Collections.ArrayList applicationFiles = new System.Collections.ArrayList();
		private System.Collections.ArrayList driveFiles = new System.Collections.ArrayList();
		private const string userProfileName = "UserProfile.eusr";
		private string fileName = "";

		/// <summary>
		/// The main window's layout, kept when SaveUserInterfaceState is set.
		/// </summary>
		public bool ShowToolBar = true, ShowStatusBar = true, ShowSystemPanel = true, ShowDiagnosticsPanel = true;
		public int SystemPanelWidth, DiagnosticsPanelHeight;

		// ------------------------------------------------------------------------
		/// <summary>
		/// Name of the user; new applications record it as their designer.
		/// </summary>
		public string UserName
		{
			get {return userName;}
			set
			{
				if (userName != value)
				{
					userName = value;
					OnPropertyChange(UserProfileProperty.UserName, userName);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Password that allows design mode.
		/// </summary>
		public string DesignPassword
		{
			get {return designPassword;}
			set
			{
				if (designPassword != value)
				{
					designPassword = value;
					OnPropertyChange(UserProfileProperty.DesignPassword, designPassword);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Password that allows commissioning.
		/// </summary>
		public string CommissionPassword
		{
			get {return commissionPassword;}
			set
			{
				if (commissionPassword != value)
				{
					commissionPassword = value;
					OnPropertyChange(UserProfileProperty.CommissionPassword, commissionPassword);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Show the Welcome screen at start-up.
		/// </summary>
		public bool ShowWelcomePage
		{
			get {return showWelcomePage;}
			set
			{
				if (showWelcomePage != value)
				{
					showWelcomePage = value;
					OnPropertyChange(UserProfileProperty.ShowWelcomePage, showWelcomePage);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Open the last application at start-up.
		/// </summary>
		public bool AutoLoadApplication
		{
			get {return autoLoadApplication;}
			set
			{
				if (autoLoadApplication != value)
				{
					autoLoadApplication = value;
					OnPropertyChange(UserProfileProperty.AutoLoadApplication, autoLoadApplication);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Scan for drive connections at start-up.
		/// </summary>
		public bool AutoScan
		{
			get {return autoScan;}
			set
			{
				if (autoScan != value)
				{
					autoScan = value;
					OnPropertyChange(UserProfileProperty.AutoScan, autoScan);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Page tabs wrap onto several lines.
		/// </summary>
		public bool MultiLinePageTabs
		{
			get {return multiLinePageTabs;}
			set
			{
				if (multiLinePageTabs != value)
				{
					multiLinePageTabs = value;
					OnPropertyChange(UserProfileProperty.MultiLinePageTabs, multiLinePageTabs);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Save the window layout on exit.
		/// </summary>
		public bool SaveUserInterfaceState
		{
			get {return saveUserInterfaceState;}
			set
			{
				if (saveUserInterfaceState != value)
				{
					saveUserInterfaceState = value;
					OnPropertyChange(UserProfileProperty.SaveUserInterfaceState, saveUserInterfaceState);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Show the advanced tab of the system panel.
		/// </summary>
		public bool ShowAdvancedSysTab
		{
			get {return showAdvancedSysTab;}
			set
			{
				if (showAdvancedSysTab != value)
				{
					showAdvancedSysTab = value;
					OnPropertyChange(UserProfileProperty.ShowAdvancedSysTab, showAdvancedSysTab);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// How many recent applications are kept (1 to 10).
		/// </summary>
		public int MaxRecentApplications
		{
			get {return maxRecentApplications;}
			set
			{
				if (maxRecentApplications != value)
				{
					maxRecentApplications = value;
					OnPropertyChange(UserProfileProperty.MaxRecentApplications, maxRecentApplications);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// How many recent drive files are kept (0 to 10).
		/// </summary>
		public int MaxRecentDrives
		{
			get {return maxRecentDrives;}
			set
			{
				if (maxRecentDrives != value)
				{
					maxRecentDrives = value;
					OnPropertyChange(UserProfileProperty.MaxRecentDrives, maxRecentDrives);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Parameters shown: 1 basic, 2 advanced, 3 all.
		/// </summary>
		public int Priority
		{
			get {return priority;}
			set
			{
				if (priority != value)
				{
					priority = value;
					OnPropertyChange(UserProfileProperty.Priority, priority);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Show the Modbus id in variable context menus.
		/// </summary>
		public bool ShowMBID
		{
			get {return showMBID;}
			set
			{
				if (showMBID != value)
				{
					showMBID = value;
					OnPropertyChange(UserProfileProperty.ShowMBID, showMBID);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Show the CANopen index in variable context menus.
		/// </summary>
		public bool ShowCOIndex
		{
			get {return showCOIndex;}
			set
			{
				if (showCOIndex != value)
				{
					showCOIndex = value;
					OnPropertyChange(UserProfileProperty.ShowCOIndex, showCOIndex);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Show the download options before a download.
		/// </summary>
		public bool ShowDownloadOptions
		{
			get {return showDownloadOptions;}
			set
			{
				if (showDownloadOptions != value)
				{
					showDownloadOptions = value;
					OnPropertyChange(UserProfileProperty.ShowDownloadOptions, showDownloadOptions);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Recent application files (paths).
		/// </summary>
		[System.Xml.Serialization.XmlArrayItem("File", typeof(string))]
		public System.Collections.ArrayList ApplicationFiles
		{
			get {return applicationFiles;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Recent drive files (paths).
		/// </summary>
		[System.Xml.Serialization.XmlArrayItem("File", typeof(string))]
		public System.Collections.ArrayList DriveFiles
		{
			get {return driveFiles;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Puts an opened or saved application first in the recent list, keeping at most
		/// MaxRecentApplications.
		/// </summary>
		public void AddApplicationFile(string fileName)
		{
			if (AddRecent(applicationFiles, fileName, maxRecentApplications))
				OnPropertyChange(UserProfileProperty.ApplicationFiles, fileName);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Puts an opened or saved drive file first in the recent list, keeping at most
		/// MaxRecentDrives.
		/// </summary>
		public void AddDriveFile(string fileName)
		{
			if (AddRecent(driveFiles, fileName, maxRecentDrives))
				OnPropertyChange(UserProfileProperty.DriveFiles, fileName);
		}

		// ------------------------------------------------------------------------
		private static bool AddRecent(System.Collections.ArrayList files, string fileName, int max)
		{
			if (files.Count > 0 && (string)files[0] == fileName && files.Count <= max)
				return false;
			files.Remove(fileName);
			files.Insert(0, fileName);
			while (files.Count > max)
				files.RemoveAt(files.Count - 1);
			return true;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Reads the profile from the user's application data folder; a default profile when it
		/// is missing or unreadable.
		/// </summary>
		public static UserProfile Open(ExForms.Tritex ui)
		{
			string path = System.IO.Path.Combine(System.Windows.Forms.Application.UserAppDataPath, userProfileName);
			UserProfile up = System.IO.File.Exists(path) ? (UserProfile)ExLibs.Utility.OpenXml(typeof(UserProfile), path) : null;
			if (up == null)
			{
				up = new UserProfile();
				System.Diagnostics.Trace.WriteLineIf(ui.logSwitch.TraceInfo, "Created default user profile...", "INFO");
			}
			up.ui = ui;
			up.fileName = path;
			return up;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Writes the profile back where Open read it.
		/// </summary>
		public System.Windows.Forms.DialogResult Save()
		{
			return ExLibs.Utility.SaveXml(this, fileName);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Takes a file out of the recent applications.
		/// </summary>
		public void RemoveApplicationFile(string fileName)
		{
			if (applicationFiles.Contains(fileName))
			{
				applicationFiles.Remove(fileName);
				OnPropertyChange(UserProfileProperty.ApplicationFiles, fileName);
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The main window; not saved.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public ExForms.Tritex UI
		{
			get {return ui;}
			internal set {ui = value;}
		}

		// ------------------------------------------------------------------------
		private void OnPropertyChange(UserProfileProperty id, object obj)
		{
			if (ui != null)
				System.Diagnostics.Trace.WriteLineIf(ui.logSwitch.TraceInfo, "User Profile property modified: " + id.ToString() + "(" + obj.ToString() + ")", "INFO");

			if (PropertyChanged != null)
				PropertyChanged(this, id, obj);
		}
	}
}
