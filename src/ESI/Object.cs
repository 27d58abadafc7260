using System;
using System.Xml.Serialization;

namespace Melvanex.ESI
{
	/// <summary>
	/// One object of the ESI dictionary (an Objects/Object element): index, name, type, size,
	/// info and flags.
	/// </summary>
	[Serializable]
	public class Object
	{
		// ------------------------------------------------------------------------
		/// <summary>
		/// The Flags element of an object or sub-item. A struct: callers read it, change it and
		/// assign it back through the Flags setter.
		/// </summary>
		[Serializable]
		public struct fla
		{
			private string access;
			private string pdoMapping;

			// --------------------------------------------------------------------
			/// <summary>
			/// The ESI access string, e.g. "rw" or "ro".
			/// </summary>
			public string Access
			{
				get {return access;}
				set {access = value;}
			}

			// --------------------------------------------------------------------
			/// <summary>
			/// "T" when the item may be mapped into a PDO, otherwise "F".
			/// </summary>
			public string PdoMapping
			{
				get {return pdoMapping;}
				set {pdoMapping = value;}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The Info element of an object.
		/// </summary>
		[Serializable]
		public struct inf
		{
			private string defaultData;

			// --------------------------------------------------------------------
			/// <summary>
			/// The object's default value as text.
			/// </summary>
			public string DefaultData
			{
				get {return defaultData;}
				set {defaultData = value;}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Raised when the object's live value changes.
		/// </summary>
		public event ObjectValueChangedEventHandler ValueChanged;

		/// <summary>
		/// Raised when a property changes, with the new value.
		/// </summary>
		public event DictionaryPropertyChangedEventHandler PropertyChanged;

		private string index = "";
		private string name = "";
		private string type = "";
		private int bitSize;
		private inf info;
		private fla flags;
		private string value;

		// ------------------------------------------------------------------------
		/// <summary>
		/// An empty object (also used by XmlSerializer).
		/// </summary>
		public Object()
		{
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The object index as upper-case hex text ("1A00"), or "" when none.
		/// </summary>
		public string Index
		{
			get {return index;}
			set
			{
				if (index != value)
				{
					index = value;
					OnPropertyChanged(DictionaryProperty.Index, index);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The object name.
		/// </summary>
		public string Name
		{
			get {return name;}
			set
			{
				if (name != value)
				{
					name = value;
					OnPropertyChanged(DictionaryProperty.Name, name);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The name of the object's data type.
		/// </summary>
		public string Type
		{
			get {return type;}
			set
			{
				if (type != value)
				{
					type = value;
					OnPropertyChanged(DictionaryProperty.Type, type);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The size of the object in bits.
		/// </summary>
		public int BitSize
		{
			get {return bitSize;}
			set
			{
				if (bitSize != value)
				{
					bitSize = value;
					OnPropertyChanged(DictionaryProperty.BitSize, bitSize);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The object's Info element (its default data).
		/// </summary>
		public inf Info
		{
			get {return info;}
			set
			{
				if (!info.Equals(value))
				{
					info = value;
					OnPropertyChanged(DictionaryProperty.Info, info);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The object's Flags element (access and PDO mapping).
		/// </summary>
		public fla Flags
		{
			get {return flags;}
			set
			{
				if (!flags.Equals(value))
				{
					flags = value;
					OnPropertyChanged(DictionaryProperty.Flags, flags);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The object's live value as text, null until one arrives; a change raises ValueChanged.
		/// </summary>
		[XmlIgnore]
		public string Value
		{
			get {return this.value;}
			set
			{
				if (this.value != value)
				{
					this.value = value;
					if (ValueChanged != null)
						ValueChanged(this, value);
				}
			}
		}

		// ------------------------------------------------------------------------
		private void OnPropertyChanged(DictionaryProperty property, object obj)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, property, obj);
		}
	}
}
