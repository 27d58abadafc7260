using System;
using System.Xml.Serialization;

namespace Melvanex.ESI
{
	/// <summary>
	/// One data type of the ESI dictionary (a DataTypes/DataType element) with its sub-items.
	/// </summary>
	[Serializable]
	public class DataType
	{
		/// <summary>
		/// Raised when a property changes, with the new value.
		/// </summary>
		public event DictionaryPropertyChangedEventHandler PropertyChanged;

		private string name = "";
		private int bitSize;
		private SubItem[] subItems = new SubItem[0];

		// ------------------------------------------------------------------------
		/// <summary>
		/// An empty data type (also used by XmlSerializer).
		/// </summary>
		public DataType()
		{
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The data type name, e.g. "DT1A00".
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
		/// The size of the data type in bits.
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
		/// The data type's sub-items (SubItem elements, written without a wrapper as in ESI);
		/// empty, not null, when the file has none.
		/// </summary>
		[XmlElement("SubItem")]
		public SubItem[] SubItems
		{
			get {return subItems;}
			set {subItems = value != null ? value : new SubItem[0];}
		}

		// ------------------------------------------------------------------------
		private void OnPropertyChanged(DictionaryProperty property, object obj)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, property, obj);
		}
	}
}
