using System;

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
	}
}
