using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using Melvanex.BelteTia;
using Melvanex.ExForms;
using Melvanex.ExInterfaces;
using Melvanex.ExVariables;

// ----------------------------------------------------------------------------
namespace Melvanex.ExDrives
{
	// ------------------------------------------------------------------------
	/// <summary>
	/// A drive file (.edrv): the variables and parameters of one drive series, and the
	/// connection of the drive it is bound to.
	/// </summary>
	[Serializable]
	public class Drive : IVariableOwner
	{
		/// <summary>
		/// The application the drive belongs to; null for a template.
		/// </summary>
		[XmlIgnore]
		public ExApplication application;

		private string title = "";
		private string driveType = "";
		private int driveTypeNumb;
		private FirmwareType firmwareType = FirmwareType.TYPE_V1;
		private uint firmwareVersion;
		private uint minFwVersion;
		private uint maxFwVersion;
		private string fileName = "";
		private bool isModified;
		private Vcollection driveVariables = new Vcollection();
		private Connection connection;

		// ------------------------------------------------------------------------
		/// <summary>
		/// An empty drive; XmlSerializer fills it when a file is read.
		/// </summary>
		public Drive()
		{
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Title shown to the user.
		/// </summary>
		public string Title
		{
			get {return title;}
			set {title = value;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Drive-series name, equal to the series folder name under the drives directory.
		/// </summary>
		public string DriveType
		{
			get {return driveType;}
			set {driveType = value;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Numeric drive type that devices report; 0 for none.
		/// </summary>
		[DefaultValue(0)]
		public int DriveTypeNumb
		{
			get {return driveTypeNumb;}
			set {driveTypeNumb = value;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Firmware family of the drive.
		/// </summary>
		[DefaultValue(FirmwareType.TYPE_V1)]
		public FirmwareType FirmwareType
		{
			get {return firmwareType;}
			set {firmwareType = value;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Firmware version read from the connected drive; 0 until read.
		/// </summary>
		[XmlIgnore]
		public uint FirmwareVersion
		{
			get {return firmwareVersion;}
			set {firmwareVersion = value;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Lowest firmware version the drive file fits.
		/// </summary>
		[DefaultValue(typeof(uint), "0")]
		public uint MinFwVersion
		{
			get {return minFwVersion;}
			set {minFwVersion = value;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Highest firmware version the drive file fits.
		/// </summary>
		[DefaultValue(typeof(uint), "0")]
		public uint MaxFwVersion
		{
			get {return maxFwVersion;}
			set {maxFwVersion = value;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Path of the drive file.
		/// </summary>
		[XmlIgnore]
		public string FileName
		{
			get {return fileName;}
			set {fileName = value;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// True when the drive's values differ from its file.
		/// </summary>
		[XmlIgnore]
		public bool IsModified
		{
			get {return isModified;}
			set {isModified = value;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Root collection of the drive's variables.
		/// </summary>
		public Vcollection DriveVariables
		{
			get {return driveVariables;}
			set {driveVariables = value;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Connection of the drive bound to this file; null when unbound.
		/// </summary>
		[XmlIgnore]
		public Connection Connection
		{
			get {return connection;}
			set
			{
				connection = value;
				driveVariables.SetConnection(value);
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Root collection (IVariableOwner); the same as DriveVariables.
		/// </summary>
		[XmlIgnore]
		public Vcollection Vcollection
		{
			get {return driveVariables;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// First segment of the drive's full variable names.
		/// </summary>
		[XmlIgnore]
		public string VownerName
		{
			get {return "Drive";}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Number of actuator parameters: the variables of the drive's Actuator collection.
		/// </summary>
		[XmlIgnore]
		public int ActuatorParameterCount
		{
			get
			{
				Variables list = GetArray("Drive.Actuator");
				return list == null ? 0 : list.Count;
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The i-th actuator parameter; null when it is absent.
		/// </summary>
		public Variable GetActuatorParameter(int i)
		{
			Variables list = GetArray("Drive.Actuator");
			return list != null && i >= 0 && i < list.Count ? list[i] : null;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The variable with this full name ("Drive.…"); null if absent.
		/// </summary>
		public Variable GetVariable(string fullName)
		{
			if (fullName == null || !fullName.StartsWith(VownerName + "."))
				return null;
			return driveVariables.GetVariable(fullName.Substring(VownerName.Length + 1));
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The collection with this full name ("Drive.…"); null if absent.
		/// </summary>
		public Vcollection GetStructure(string fullName)
		{
			if (fullName == null || !fullName.StartsWith(VownerName + "."))
				return null;
			return driveVariables.GetStructure(fullName.Substring(VownerName.Length + 1));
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
		/// True when v is one of the drive's variables.
		/// </summary>
		public bool HasVariable(Variable v)
		{
			return driveVariables.HasVariable(v);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// True when vc is one of the drive's collections.
		/// </summary>
		public bool HasStructure(Vcollection vc)
		{
			return driveVariables.HasStructure(vc);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Index in the drive's variable list of the variable with this register id; -1 if none.
		/// </summary>
		public int FindVarDriveID(string driveId)
		{
			System.Collections.ArrayList list = VarList(false);
			for (int i = 0; i < list.Count; i++)
				if (((Variable)list[i]).DriveId == driveId)
					return i;
			return -1;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Index in the drive's variable list of the variable with this CANopen index and
		/// sub-index; -1 if none.
		/// </summary>
		public int FindVarIndex(string index, string subIndex)
		{
			int idx = Hex(index), sub = Hex(subIndex);
			System.Collections.ArrayList list = VarList(false);
			for (int i = 0; idx >= 0 && i < list.Count; i++)
				if (Hex(((Variable)list[i]).Index) == idx && Hex(((Variable)list[i]).SubIndex) == sub)
					return i;
			return -1;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Full name of the variable at this index of the drive's variable list.
		/// </summary>
		public string GetVarName(int i)
		{
			System.Collections.ArrayList list = VarList(true);
			return (i >= 0 && i < list.Count) ? (string)list[i] : "";
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Name of the variable at this index as the table view shows it.
		/// </summary>
		public string GetVarName2(int i)
		{
			Variable v = GetVarVariable(i);
			return v == null ? "" : v.DisplayName;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The variable at this index of the drive's variable list; null when out of range.
		/// </summary>
		public Variable GetVarVariable(int i)
		{
			System.Collections.ArrayList list = VarList(false);
			return (i >= 0 && i < list.Count) ? (Variable)list[i] : null;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The drive's variable list: every variable, a collection's variables before its
		/// sub-collections; their full names when names is set.
		/// </summary>
		private System.Collections.ArrayList VarList(bool names)
		{
			System.Collections.ArrayList list = new System.Collections.ArrayList();
			AddVars(driveVariables, VownerName, names, list);
			return list;
		}

		private static void AddVars(Vcollection vc, string path, bool names, System.Collections.ArrayList list)
		{
			foreach (Variable v in vc.Variables)
				list.Add(names ? (object)(path + "." + v.Name) : v);
			foreach (Vcollection sub in vc.Vcollections)
				AddVars(sub, path + "." + sub.Name, names, list);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// A hex number ("6040", "0x6040"); -1 when it is none.
		/// </summary>
		private static int Hex(string s)
		{
			int n;
			if (s == null)
				return -1;
			if (s.StartsWith("0x") || s.StartsWith("0X"))
				s = s.Substring(2);
			return int.TryParse(s, System.Globalization.NumberStyles.HexNumber, null, out n) ? n : -1;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Writes the drive file to path and keeps path in FileName; OK on success.
		/// </summary>
		public DialogResult SaveAs(string path, bool b)
		{
			DialogResult rc = ExLibs.Utility.SaveXml(this, path);
			if (rc == DialogResult.OK)
			{
				fileName = path;
				isModified = false;
			}
			return rc;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Binds the drive's variables once the file is read; a changed value marks the file modified.
		/// </summary>
		public void OnLoad(ExApplication application, Tritex ui)
		{
			this.application = application;
			driveVariables.OnLoad(ui);
			driveVariables.PropertyChanged += new VariablePropertyChangedEventHandler(OnVariablePropertyChanged);
		}

		// ------------------------------------------------------------------------
		private void OnVariablePropertyChanged(object sender, VariableProperty property, object obj)
		{
			if ((property == VariableProperty.Modified && obj is bool && (bool)obj) || property == VariableProperty.InitialValue)
				isModified = true;
		}
	}
}
