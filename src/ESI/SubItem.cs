using System;

namespace Melvanex.ESI
{
	/// <summary>
	/// One sub-item of a dictionary data type (a DataType/SubItem element).
	/// </summary>
	[Serializable]
	public class SubItem
	{
		/// <summary>
		/// Raised when a property changes, with the new value.
		/// </summary>
		public event DictionaryPropertyChangedEventHandler PropertyChanged;

		private string subIdx = "";
		private string name = "";
		private string type = "";
		private int bitSize;
		private int bitOffs;
		private Object.fla flags;

		// ------------------------------------------------------------------------
		/// <summary>
		/// An empty sub-item (also used by XmlSerializer).
		/// </summary>
		public SubItem()
		{
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The sub-index as written in the ESI file.
		/// </summary>
		public string SubIdx
		{
			get {return subIdx;}
			set
			{
				if (subIdx != value)
				{
					subIdx = value;
					OnPropertyChanged(DictionaryProperty.SubIdx, subIdx);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The sub-item name.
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
		/// The name of the sub-item's data type.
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
		/// The size of the sub-item in bits.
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
		/// The offset of the sub-item in bits from the start of the record.
		/// </summary>
		public int BitOffs
		{
			get {return bitOffs;}
			set
			{
				if (bitOffs != value)
				{
					bitOffs = value;
					OnPropertyChanged(DictionaryProperty.BitOffs, bitOffs);
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The sub-item's Flags element (access and PDO mapping).
		/// </summary>
		public Object.fla Flags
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
		private void OnPropertyChanged(DictionaryProperty property, object obj)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, property, obj);
		}
	}
}
