using System.ComponentModel;

namespace Melvanex.ExVariables
{
	/// <summary>
	/// The new value arrives as a string; the updated event below carries a double instead.
	/// </summary>
	public delegate void VariableValueChangedEventHandler(Variable variable, string newValue);
	public delegate void VariableUpdatedEventHandler(Variable variable, double dValue);
	public delegate void VariablePropertyChangedEventHandler(object sender, VariableProperty property, object obj);

    public delegate void SetValueDelegate();

    public enum VariableProperty
    {
        Modified, AddedVcollection, RemovedVcollection, AddedVariable, RemovedVariable, Name, DisplayName, Designer, DriveId,
        Description, VarType, Access, NonVolatile, InitialValue, DefaultValue, MaxValue, MinValue, MinFwVersion,
        MaxFwVersion, MinDriveType, MaxDriveType, Connection
    }
                       
    /// <summary>
    /// Short-backed positions: STRING is 0 and BLOB is 8; reordering changes every later number.
    /// </summary>
    public enum VarType : short
    {
        STRING, INT8, INT16, INT32, UINT8, UINT16, UINT32, DOUBLE, BLOB
    }

    /// <summary>
    /// READ_WRITE is 0, so an unset VarAccess reads as READ_WRITE.
    /// </summary>
    public enum VarAccess : short
    {
        READ_WRITE, READ_WRITE_PROTECTED, READ_ONLY, WRITE_ONLY
    }

    public enum VarPriority : short
    {
        BASIC, ADVANCED, ALL
    }

	// ------------------------------------------------------------------------
	/// <summary>
	/// One named value of a drive, a page or the application, with its register address,
	/// limits and the connection it is read and written through.
	/// </summary>
	[System.Serializable]
	public class Variable
	{
		// ------------------------------------------------------------------------
		/// <summary>
		/// Raised with the new value as text when the value changes.
		/// </summary>
		public event VariableValueChangedEventHandler ValueChanged;

		/// <summary>
		/// Raised by the setters below with the matching VariableProperty.
		/// </summary>
		public event VariablePropertyChangedEventHandler PropertyChanged;

		private string name = "";
		private string displayName = "";
		private string description = "";
		private string designer = "";
		private string driveId = "";
		private string index = "";
		private string subIndex = "";
		private string canVarType = "";
		private VarType varType = VarType.STRING;
		private VarAccess access = VarAccess.READ_WRITE;
		private string defaultValue = "";
		private int minDriveType = -1;
		private int maxDriveType = -1;
		private int downloadCategory;
		private bool specialParam;

		private BelteTia.Connection connection;
		private bool modified;
		private bool updating;
		private int blobIndex;
		private uint blobTrans;

		// ------------------------------------------------------------------------
		/// <summary>
		/// An empty variable; XmlSerializer fills it when a file is read.
		/// </summary>
		public Variable()
		{
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Name without spaces; the last segment of the variable's dotted full name.
		/// </summary>
		public string Name
		{
			get {return name;}
			set
			{
				if (name != value)
				{
					name = value;
					OnPropertyChanged(VariableProperty.Name, value);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Name shown to the user (may contain spaces).
		/// </summary>
		public string DisplayName
		{
			get {return displayName;}
			set
			{
				if (displayName != value)
				{
					displayName = value;
					OnPropertyChanged(VariableProperty.DisplayName, value);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Description text.
		/// </summary>
		public string Description
		{
			get {return description;}
			set
			{
				if (description != value)
				{
					description = value;
					OnPropertyChanged(VariableProperty.Description, value);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Designer tag; "UDP" sends a blob over the UDP configuration path.
		/// </summary>
		[DefaultValue("")]
		public string Designer
		{
			get {return designer;}
			set
			{
				if (designer != value)
				{
					designer = value;
					OnPropertyChanged(VariableProperty.Designer, value);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Decimal Modbus register id; "" for no drive variable, "65535" for an EtherCAT one.
		/// </summary>
		[DefaultValue("")]
		public string DriveId
		{
			get {return driveId;}
			set
			{
				if (driveId != value)
				{
					driveId = value;
					OnPropertyChanged(VariableProperty.DriveId, value);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// CANopen object index (hex text).
		/// </summary>
		[DefaultValue("")]
		public string Index
		{
			get {return index;}
			set {index = value;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// CANopen sub-index (hex text).
		/// </summary>
		[DefaultValue("")]
		public string SubIndex
		{
			get {return subIndex;}
			set {subIndex = value;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// CANopen data type name, shown as text.
		/// </summary>
		[DefaultValue("")]
		public string CANVarType
		{
			get {return canVarType;}
			set {canVarType = value;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Type the value is held as.
		/// </summary>
		[DefaultValue(VarType.STRING)]
		public VarType VarType
		{
			get {return varType;}
			set
			{
				if (varType != value)
				{
					varType = value;
					OnPropertyChanged(VariableProperty.VarType, value);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Read/write rights.
		/// </summary>
		[DefaultValue(VarAccess.READ_WRITE)]
		public VarAccess Access
		{
			get {return access;}
			set
			{
				if (access != value)
				{
					access = value;
					OnPropertyChanged(VariableProperty.Access, value);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Value set by "Reset Parameters to Default Values".
		/// </summary>
		[DefaultValue("")]
		public string DefaultValue
		{
			get {return defaultValue;}
			set
			{
				if (defaultValue != value)
				{
					defaultValue = value;
					OnPropertyChanged(VariableProperty.DefaultValue, value);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Lowest drive type the variable applies to; -1 for no limit.
		/// </summary>
		[DefaultValue(-1)]
		public int MinDriveType
		{
			get {return minDriveType;}
			set
			{
				if (minDriveType != value)
				{
					minDriveType = value;
					OnPropertyChanged(VariableProperty.MinDriveType, value);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Highest drive type the variable applies to; -1 for no limit.
		/// </summary>
		[DefaultValue(-1)]
		public int MaxDriveType
		{
			get {return maxDriveType;}
			set
			{
				if (maxDriveType != value)
				{
					maxDriveType = value;
					OnPropertyChanged(VariableProperty.MaxDriveType, value);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Download group: 0 Motor (user), 1 User_Tuning, 2 Motor_Tuning.
		/// </summary>
		[DefaultValue(0)]
		public int DownloadCategory
		{
			get {return downloadCategory;}
			set {downloadCategory = value;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// A calibration parameter that is not downloaded.
		/// </summary>
		[DefaultValue(false)]
		public bool SpecialParam
		{
			get {return specialParam;}
			set {specialParam = value;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Connection the variable is read and written through; null when not bound.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public BelteTia.Connection Connection
		{
			get {return connection;}
			set
			{
				if (connection != value)
				{
					connection = value;
					OnPropertyChanged(VariableProperty.Connection, value);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// True for a variable held in a drive register.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public bool IsDriveVariable
		{
			get {return driveId.Length > 0;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// True after a local change until the collection's ClearModified.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public bool Modified
		{
			get {return modified;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Set by the user interface around a local SetValue.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public bool Updating
		{
			get {return updating;}
			set {updating = value;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Cursor of a blob transfer.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public int BlobIndex
		{
			get {return blobIndex;}
			set {blobIndex = value;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Size of the current blob chunk.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public uint BlobTrans
		{
			get {return blobTrans;}
			set {blobTrans = value;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Size of the blob value in bytes.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public uint BlobSize
		{
			get
			{
				byte[] blob = GetBlob();
				return blob == null ? 0 : (uint)blob.Length;
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Number of segments of a TYPE_RV blob.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public int BlobSegments
		{
			get {return 0;}	// TODO [drive-menu]
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The value as text.
		/// </summary>
		public string GetString()
		{
			return "";	// TODO [variables]
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The value as a double.
		/// </summary>
		public double GetDouble()
		{
			return 0;	// TODO [variables]
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The value as a 32-bit unsigned number.
		/// </summary>
		public uint GetUint32()
		{
			return 0;	// TODO [variables]
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The value as a 16-bit unsigned number.
		/// </summary>
		public ushort GetUint16()
		{
			return 0;	// TODO [variables]
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The value as a 16-bit signed number.
		/// </summary>
		public short GetInt16()
		{
			return 0;	// TODO [variables]
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The value before the local change (see Modified).
		/// </summary>
		public uint GetOriginalUint32()
		{
			return 0;	// TODO [variables]
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The value of a BLOB variable; null when there is none.
		/// </summary>
		public byte[] GetBlob()
		{
			return null;	// TODO [variables]
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Sets the value from text.
		/// </summary>
		public void SetValue(string newValue)
		{
			// TODO [variables]
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Sets the value from a signed number.
		/// </summary>
		public void SetValue(int newValue)
		{
			// TODO [variables]
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Sets the value from an unsigned number.
		/// </summary>
		public void SetValue(uint newValue)
		{
			// TODO [variables]
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Sets the value from a double.
		/// </summary>
		public void SetValue(double newValue)
		{
			// TODO [variables]
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Starts a read of the value from the drive; false when nothing was sent.
		/// </summary>
		public bool ReadFromDrive()
		{
			return false;	// TODO [network]
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Starts a write of the value to the drive; false when nothing was sent.
		/// </summary>
		public bool WriteToDrive()
		{
			return false;	// TODO [network]
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Rewinds the blob cursor.
		/// </summary>
		public void ResetBlob(string flag)
		{
			// TODO [drive-menu]
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Copies the next field of this UDP blob into target (which may be null).
		/// </summary>
		public void GetVariableBlob(Variable target)
		{
			// TODO [drive-menu]
		}

		// ------------------------------------------------------------------------
		private void OnPropertyChanged(VariableProperty property, object obj)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, property, obj);
		}

		// ------------------------------------------------------------------------
		public override string ToString()
		{
			return Name;
		}
	}
}
