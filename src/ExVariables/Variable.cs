using System;
using System.ComponentModel;
using System.Globalization;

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
		private bool nonVolatile;
		private string initialValue = "";
		private string value = "";
		private string originalValue = "";
		private int minDriveType = -1;
		private int maxDriveType = -1;
		private int downloadCategory;
		private bool specialParam;

		private BelteTia.Connection connection;
		private bool modified;
		private bool updating;
		private int blobIndex;
		private uint blobTrans;
		private int blobField;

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
		/// Type the value is held as; a number without a value reads "0".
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
					if (this.value.Length == 0 && value != VarType.STRING && value != VarType.BLOB)
						this.value = "0";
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
		/// Kept by the drive over power-off; its InitialValue follows the latest value.
		/// </summary>
		[DefaultValue(false)]
		public bool NonVolatile
		{
			get {return nonVolatile;}
			set
			{
				if (nonVolatile != value)
				{
					nonVolatile = value;
					OnPropertyChanged(VariableProperty.NonVolatile, value);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Value the variable holds when its file is read; setting it sets the value as given.
		/// </summary>
		[DefaultValue("")]
		public string InitialValue
		{
			get {return initialValue;}
			set
			{
				if (initialValue != value)
				{
					initialValue = value;
					this.value = value;
					OnPropertyChanged(VariableProperty.InitialValue, value);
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
		/// Set by the user interface around a local SetValue; a change made while it is true
		/// marks the variable Modified.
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
		/// Number of segments of a TYPE_RV blob: its size in chunks of at most 120 bytes.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public int BlobSegments
		{
			get {return (int)((BlobSize + 119) / 120);}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The value as text: numbers in invariant culture, a BLOB as hex bytes ("0A 1B").
		/// </summary>
		public string GetString()
		{
			return value;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The value as a double; 0 for text that is no number and for a BLOB.
		/// </summary>
		public double GetDouble()
		{
			return varType == VarType.BLOB ? 0 : Number(value);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The value as a 32-bit unsigned number; a negative one as its two's complement.
		/// </summary>
		public uint GetUint32()
		{
			return unchecked((uint)(long)GetDouble());
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The value as a 16-bit unsigned number (its low 16 bits).
		/// </summary>
		public ushort GetUint16()
		{
			return unchecked((ushort)(long)GetDouble());
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The value as a 16-bit signed number (its low 16 bits).
		/// </summary>
		public short GetInt16()
		{
			return unchecked((short)(long)GetDouble());
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The value before the local change (see Modified); the value itself when not modified.
		/// </summary>
		public uint GetOriginalUint32()
		{
			return modified ? unchecked((uint)(long)Number(originalValue)) : GetUint32();
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The value of a BLOB variable; null when there is none.
		/// </summary>
		public byte[] GetBlob()
		{
			if (varType != VarType.BLOB || value.Length == 0)
				return null;

			string hex = value.Replace(" ", "");
			byte[] blob = new byte[hex.Length / 2];
			for (int i = 0; i < blob.Length; i++)
				blob[i] = Convert.ToByte(hex.Substring(2 * i, 2), 16);
			return blob;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Sets the value from text, converted to VarType. Text that does not parse as the type
		/// throws FormatException, a number outside its range OverflowException; the value then
		/// stays as it was. Empty text sets a number to 0.
		/// </summary>
		public void SetValue(string newValue)
		{
			string s = newValue.Trim();

			switch (varType)
			{
			case VarType.STRING:
				Store(newValue);
				break;
			case VarType.BLOB:
				string hex = s.Replace(" ", "");
				if (hex.Length % 2 != 0)
					throw new FormatException("\"" + newValue + "\" is not a list of hex bytes.");
				string text = "";
				for (int i = 0; i < hex.Length; i += 2)
					text += (i == 0 ? "" : " ") + Convert.ToByte(hex.Substring(i, 2), 16).ToString("X2");
				Store(text);
				break;
			case VarType.DOUBLE:
				SetValue(s.Length == 0 ? 0 : double.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture));
				break;
			default:
				Store(Fit(s.Length == 0 ? 0 : long.Parse(s, NumberStyles.Integer, CultureInfo.InvariantCulture)));
				break;
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Sets the value from a signed number; refused like SetValue(string).
		/// </summary>
		public void SetValue(int newValue)
		{
			SetValue((double)newValue);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Sets the value from an unsigned number; a signed type takes it as a 32-bit pattern
		/// (0xFFFFFFFF is -1), the inverse of GetUint32.
		/// </summary>
		public void SetValue(uint newValue)
		{
			if (varType == VarType.INT8 || varType == VarType.INT16 || varType == VarType.INT32)
				SetValue(unchecked((int)newValue));
			else
				SetValue((double)newValue);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Sets the value from a double; an integer type refuses a fraction (FormatException) and
		/// a number outside its range (OverflowException), a BLOB any number.
		/// </summary>
		public void SetValue(double newValue)
		{
			switch (varType)
			{
			case VarType.STRING:
			case VarType.DOUBLE:
				Store(newValue.ToString("R", CultureInfo.InvariantCulture));
				break;
			case VarType.BLOB:
				throw new FormatException(name + " holds hex bytes, not a number.");
			default:
				if (Math.Floor(newValue) != newValue)
					throw new FormatException(newValue + " is not a whole number.");
				if (newValue < long.MinValue || newValue > long.MaxValue)
					throw new OverflowException(newValue + " is out of range for " + varType + ".");
				Store(Fit((long)newValue));
				break;
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The decimal text of n when it fits VarType; OverflowException when it does not.
		/// </summary>
		private string Fit(long n)
		{
			long min = 0, max = uint.MaxValue;
			switch (varType)
			{
			case VarType.INT8:		min = sbyte.MinValue; max = sbyte.MaxValue; break;
			case VarType.INT16:		min = short.MinValue; max = short.MaxValue; break;
			case VarType.INT32:		min = int.MinValue; max = int.MaxValue; break;
			case VarType.UINT8:		max = byte.MaxValue; break;
			case VarType.UINT16:	max = ushort.MaxValue; break;
			}
			if (n < min || n > max)
				throw new OverflowException(n + " is out of range for " + varType + " (" + min + " to " + max + ").");
			return n.ToString(CultureInfo.InvariantCulture);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Keeps the new text. On a real change: a change while Updating marks the variable
		/// Modified (keeping the value before it), a non-volatile one's InitialValue follows, and
		/// ValueChanged is raised last, before SetValue returns.
		/// </summary>
		private void Store(string text)
		{
			if (text == value)
				return;

			bool nowModified = updating && !modified;
			if (nowModified)
			{
				originalValue = value;
				modified = true;
			}
			value = text;

			if (nowModified)
				OnPropertyChanged(VariableProperty.Modified, true);
			if (nonVolatile)
			{
				initialValue = text;
				OnPropertyChanged(VariableProperty.InitialValue, text);
			}
			if (ValueChanged != null)
				ValueChanged(this, text);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Ends the local change: Modified turns false.
		/// </summary>
		public void ClearModified()
		{
			if (modified)
			{
				modified = false;
				OnPropertyChanged(VariableProperty.Modified, false);
			}
		}

		// ------------------------------------------------------------------------
		private static double Number(string text)
		{
			double d;
			return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Starts a read of the value from the drive; false when nothing was sent.
		/// </summary>
		public bool ReadFromDrive()
		{
			return connection != null && connection.Network != null && connection.Network.SingleTransaction(connection, BelteTia.TransactionType.Read, this);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Starts a write of the value to the drive; false when nothing was sent.
		/// </summary>
		public bool WriteToDrive()
		{
			return connection != null && connection.Network != null && connection.Network.SingleTransaction(connection, BelteTia.TransactionType.Write, this);
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Rewinds the blob's transfer cursor and the one GetVariableBlob reads fields at; "True"
		/// also empties the blob, before it is read afresh.
		/// </summary>
		public void ResetBlob(string flag)
		{
			blobIndex = 0;
			blobTrans = 0;
			blobField = 0;
			if (flag == "True")
				Store("");
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Copies the next field of this UDP blob into target (which may be null) and moves past
		/// it: as many bytes as target's type holds (4 for a DOUBLE, a float), most significant
		/// first. Bytes the blob lacks read as 0.
		/// </summary>
		public void GetVariableBlob(Variable target)
		{
			if (target == null)
				return;
			int size = 4;
			switch (target.VarType)
			{
			case VarType.INT8: case VarType.UINT8: size = 1; break;
			case VarType.INT16: case VarType.UINT16: size = 2; break;
			case VarType.STRING: case VarType.BLOB: return;
			}
			byte[] blob = GetBlob();
			uint u = 0;
			for (int i = 0; i < size; i++)
				u = u << 8 | (blob != null && blobField + i < blob.Length ? blob[blobField + i] : (uint)0);
			blobField += size;
			if (target.VarType == VarType.DOUBLE)
				target.SetValue((double)BitConverter.ToSingle(BitConverter.GetBytes(u), 0));
			else if (size == 1)
				target.SetValue(target.VarType == VarType.INT8 ? (uint)(sbyte)u : u);
			else if (size == 2)
				target.SetValue(target.VarType == VarType.INT16 ? (uint)(short)u : u);
			else
				target.SetValue(u);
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
