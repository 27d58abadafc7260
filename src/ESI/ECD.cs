using System;
using System.Diagnostics;
using System.IO;
using System.Xml.Serialization;
using Melvanex.ExForms;

namespace Melvanex.ESI
{
	/// <summary>
	/// The EtherCAT device description an application carries; holds its object dictionary.
	/// </summary>
	[Serializable]
	public class ECD
	{
		private Dictionary dictionary = new Dictionary();

		// ------------------------------------------------------------------------
		/// <summary>
		/// An empty description with an empty dictionary (also used by XmlSerializer).
		/// </summary>
		public ECD()
		{
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The object dictionary shown by EditDictionaryDlg.
		/// </summary>
		public Dictionary Dictionary
		{
			get {return dictionary;}
			set {dictionary = value;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Reads a description from an ESI file; null, with an error in the log, when it can't
		/// be read.
		/// </summary>
		public static ECD Open(string fileName)
		{
			try
			{
				XmlSerializer serializer = new XmlSerializer(typeof(ECD));
				serializer.UnknownElement += new XmlElementEventHandler(Tritex.OnUnknownElement);
				serializer.UnknownAttribute += new XmlAttributeEventHandler(Tritex.OnUnknownAttribute);
				using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
				{
					return (ECD)serializer.Deserialize(fs);
				}
			}
			catch (Exception e)
			{
				Trace.WriteLine("Cannot read the dictionary file " + fileName + ": " + (e.InnerException != null ? e.InnerException.Message : e.Message), "ERROR");
				return null;
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Writes the description to an ESI file; false, with an error in the log, when it can't
		/// be written.
		/// </summary>
		public bool Save(string fileName)
		{
			try
			{
				XmlSerializer serializer = new XmlSerializer(typeof(ECD));
				using (StreamWriter sw = new StreamWriter(fileName))
				{
					serializer.Serialize(sw, this);
				}
				return true;
			}
			catch (Exception e)
			{
				Trace.WriteLine("Cannot write the dictionary file " + fileName + ": " + (e.InnerException != null ? e.InnerException.Message : e.Message), "ERROR");
				return false;
			}
		}
	}
}
