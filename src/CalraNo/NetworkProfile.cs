/*
 * Holds the network scan and miss-warning settings, persists them as XML in the per-user
 * application data folder, and exposes them to a tree node and a settings dialog. Open
 * deserializes the stored profile or falls back to a default one. It then attaches the UI object
 * and records the file path. Save writes back to that same path, so a profile normally comes from
 * Open before Save is called. Each setting's setter raises PropertyChanged only when the value
 * actually changes, and first traces the change once a UI object is attached.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;

using Melvanex.ExForms;

// ----------------------------------------------------------------------------
namespace Melvanex.CalraNo
{
	// ------------------------------------------------------------------------
	// NetworkProfile
	// ------------------------------------------------------------------------
	[Serializable]
	public class NetworkProfile
	{
		/// <summary>
		/// Raised by the setting setters with the property id and the new value; Networks has no
		/// setter and never raises it.
		/// </summary>
		public event NetworkProfilePropertyChangedHandler PropertyChanged;

		/// <summary>
		/// Joined with Application.UserAppDataPath in Open to form the profile path.
		/// </summary>
		private const string networkProfileName = "ExProfile.enet";
		
		/// <summary>
		/// Empty until Open sets it; Save writes to this path.
		/// </summary>
		private string fileName = "";
		/// <summary>
		/// Set only by Open, after deserialization, so setters run while the XmlSerializer reads
		/// the file skip tracing.
		/// </summary>
		private ExForms.Tritex ui;

		// config objects
		private uint firstScanId = 1;
		private uint lastScanId = 1;
		private uint firstScanBaud = 19200;
		private uint lastScanBaud = 19200;

		private uint numMisses = 5;
		private uint fractMisses = 5;
		private bool warnOnMisses = true;
		private bool warnOnFraction = true;

		/// <summary>
		/// Created in the constructor and exposed read-only through Networks, so callers change its
		/// contents rather than replace it.
		/// </summary>
		private BelteTia.Networks networks;

		// treeView intergration
		internal TreeNode treeNode;

		// ----------------------------------------------------------------
		public NetworkProfile()
		{
			networks = new BelteTia.Networks();

			// The Tag points back to this profile so tree event handlers can reach the object
			// behind the node.
			treeNode = new TreeNode("Network Options", 12, 12);
			treeNode.Tag = this;
		}

		// ----------------------------------------------------------------
		[System.ComponentModel.DefaultValue(1)]
		public uint FirstScanId			{get {return firstScanId;} 
										// The equality check keeps repeated assignments of the
										// same value silent, so PropertyChanged fires only on real
										// changes.
										set	{if (firstScanId != value)
											 {
												firstScanId = value;
												OnPropertyChange(NetworkProfileProperty.FirstScanId, firstScanId);
											 }}}
		/// <summary>
		/// XmlSerializer leaves a property out of the written file when it equals its DefaultValue,
		/// and reading such a file leaves the field at its initializer, so each DefaultValue here
		/// must match the field's initial value.
		/// </summary>
		[System.ComponentModel.DefaultValue(1)]
		public uint LastScanId			{get {return lastScanId;} 
										set	{if (lastScanId != value)
											 {
												 lastScanId = value;
												 OnPropertyChange(NetworkProfileProperty.LastScanId, lastScanId);
											 }}}

		// ----------------------------------------------------------------
		[System.ComponentModel.DefaultValue(19200)]
		public uint FirstScanBaud		{get {return firstScanBaud;} 
										set	{if (firstScanBaud != value)
											 {
											 	 firstScanBaud = value;
												 OnPropertyChange(NetworkProfileProperty.FirstScanBaud, firstScanBaud);
											 }}}
		[System.ComponentModel.DefaultValue(19200)]
		public uint LastScanBaud		{get {return lastScanBaud;} 
										set	{if (lastScanBaud != value)
											 {
											 	 lastScanBaud = value;
												 OnPropertyChange(NetworkProfileProperty.LastScanBaud, lastScanBaud);
											 }}}

		// ----------------------------------------------------------------
		[System.ComponentModel.DefaultValue(5)]
		public uint NumMisses			{get {return numMisses;} 
										set	{if (numMisses != value)
											 {
											 	 numMisses = value;
												 OnPropertyChange(NetworkProfileProperty.NumMisses, numMisses);
											 }}}
		[System.ComponentModel.DefaultValue(5)]
		public uint FractMisses			{get {return fractMisses;} 
										set	{if (fractMisses != value)
											 {
											 	 fractMisses = value;
												 OnPropertyChange(NetworkProfileProperty.FractMisses, fractMisses);
											 }}}

		// ----------------------------------------------------------------
		[System.ComponentModel.DefaultValue(true)]
		public bool WarnOnMisses		{get {return warnOnMisses;} 
										set	{if (warnOnMisses != value)
											 {
											 	 warnOnMisses = value;
												 OnPropertyChange(NetworkProfileProperty.WarnOnMisses, warnOnMisses);
											 }}}
		[System.ComponentModel.DefaultValue(true)]
		public bool WarnOnFraction		{get {return warnOnFraction;} 
										set	{if (warnOnFraction != value)
											 {
											 	 warnOnFraction = value;
												 OnPropertyChange(NetworkProfileProperty.WarnOnFraction, warnOnFraction);
											 }}}

		// ----------------------------------------------------------------
const int NETWORKPROFILE_XML_NETWORK_CONFIG_ARRAY = 4;
		[System.ComponentModel.DefaultValue(NETWORKPROFILE_XML_NETWORK_CONFIG_ARRAY)]
		public BelteTia.Networks Networks
		{
			get {return networks;}
		}

		// ----------------------------------------------------------------
		[XmlIgnore]
		public ExForms.Tritex UI
		{
			get {return ui;}
		}

		// ----------------------------------------------------------------
		private void OnPropertyChange(NetworkProfileProperty id, object obj)
		{
			// Tracing needs ui.logSwitch, so it is skipped until Open attaches the UI object; the
			// event is raised either way.
			if (ui != null)
				System.Diagnostics.Trace.WriteLineIf(ui.logSwitch.TraceInfo, "Network Profile property modified: " + id.ToString() + "(" + obj.ToString() + ")", "INFO");

			if (PropertyChanged != null)
				PropertyChanged(this, id, obj);
		}

		// ----------------------------------------------------------------
		public void OnProperties(Form owner)
		{
			// The dialog receives this profile and is shown modally over owner; its result is not
			// used here.
			NetworkProfileDlg dlg = new NetworkProfileDlg(this);
			dlg.ShowDialog(owner);
		}

		// ------------------------------------------------------------------------
		public static NetworkProfile Open(ExForms.Tritex ui)
		{
			// This path is stored for Save even when loading fails, so a default profile is later
			// written where a stored one is read from.
			string appProfileStr = Path.Combine(Application.UserAppDataPath, 
												networkProfileName);

			FileStream fs = null;
			NetworkProfile np = null;

			try
			{
				// FileMode.Open throws when the file is absent, which sends a first run through
				// the catch and on to a default profile.
				fs = new FileStream(appProfileStr, FileMode.Open); 
			
				XmlSerializer serializer = new XmlSerializer(typeof(NetworkProfile));
				// Unknown XML elements and attributes are reported to the static Tritex handlers
				// while reading continues.
				serializer.UnknownElement += new XmlElementEventHandler(ExForms.Tritex.OnUnknownElement);
				serializer.UnknownAttribute += new XmlAttributeEventHandler(ExForms.Tritex.OnUnknownAttribute);

				np = (NetworkProfile)serializer.Deserialize(fs);		// open profile and do init stuff

				// ui is dereferenced for logging here and on the other paths, so callers must pass
				// a non-null instance.
				System.Diagnostics.Trace.WriteLineIf(ui.logSwitch.TraceVerbose, "Opened network profile: " + appProfileStr, "VERBOSE");
			}
			catch(System.Exception ex)
			{
				// Any failure, such as a missing file or unreadable XML, is logged as a warning
				// and replaced by defaults below.
				System.Diagnostics.Trace.WriteLineIf(ui.logSwitch.TraceWarning, "Error reading network profile: " + ex.Message, "WARNING");
				np = null;
			}
			finally
			{
				// Closing in finally releases the file whether deserialization succeeded or threw.
				if (fs != null)
					fs.Close();
			}

			// we had a problem loading the profile, create a new one
			if (np == null)
			{
				np = new NetworkProfile();
				System.Diagnostics.Trace.WriteLineIf(ui.logSwitch.TraceInfo, "Created default network profile...", "INFO");
			}

			// Both are attached after deserialization because neither is read from the XML: the UI
			// property is XmlIgnore and fileName is private.
			np.ui = ui;
			np.fileName = appProfileStr;				// save the path for saving later

			return np;
		}

		// ------------------------------------------------------------------------
		public DialogResult Save()
		{
			DialogResult res;

			// Loops while the user picks Retry in the error box; each pass resets res to OK, so a
			// successful write ends the loop.
			do
			{
				res = DialogResult.OK;
				StreamWriter sw = null;

				try
				{
					// StreamWriter overwrites any existing file at the path Open stored.
					sw = new StreamWriter(fileName);

					XmlSerializer serializer = new XmlSerializer(typeof(NetworkProfile));
					serializer.Serialize(sw, this);
					sw.Flush();				// flush and close file
					sw.Close();
				}
				catch(System.Exception ex)
				{
					System.Diagnostics.Trace.WriteLineIf(ui.logSwitch.TraceError, "Unable to save network profile: " + ex.Message, "ERROR");

					// Closed here too, since the exception may have skipped the Close in the try
					// block.
					if (sw != null)
						sw.Close();

					// The format puts carriage returns around the exception message; the button
					// the user presses becomes res.
					res = MessageBox.Show(string.Format("Unable to save network profile:{0}{0}{1}{0}{0}", "\r", ex.Message), "Network Profile Save Error", 
										  MessageBoxButtons.AbortRetryIgnore, 
										  MessageBoxIcon.Stop);
				}
			}while(res == DialogResult.Retry);

			// Ignore is reported to the caller as OK, so the caller proceeds as though the save
			// succeeded.
			if (res == DialogResult.Ignore)
			{
				System.Diagnostics.Trace.WriteLineIf(ui.logSwitch.TraceWarning, "Ignoring network profile save error.", "WARNING");
				res = DialogResult.OK;
			}

			// Abort is reported as Cancel so the caller can stop the action that asked for the
			// save.
			if (res == DialogResult.Abort)
			{
				System.Diagnostics.Trace.WriteLineIf(ui.logSwitch.TraceVerbose, "Save of network profile aborted.", "VERBOSE");
				res = DialogResult.Cancel;
			}

			return res;
		}
	}
}
