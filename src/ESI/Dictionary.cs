using System;
using System.Xml.Serialization;

namespace Melvanex.ESI
{
	/// <summary>
	/// The Dictionary section of an ESI file: its data types and its objects.
	/// </summary>
	[Serializable]
	public class Dictionary
	{
		private DataType[] dataTypes = new DataType[0];
		private Objects objects = new Objects();

		// ------------------------------------------------------------------------
		/// <summary>
		/// An empty dictionary (also used by XmlSerializer).
		/// </summary>
		public Dictionary()
		{
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The data types (DataTypes/DataType elements).
		/// </summary>
		[XmlArrayItem("DataType")]
		public DataType[] DataTypes
		{
			get {return dataTypes;}
			set {dataTypes = value;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The objects (Objects/Object elements).
		/// </summary>
		[XmlArrayItem("Object")]
		public Objects Objects
		{
			get {return objects;}
			set {objects = value;}
		}
	}
}
