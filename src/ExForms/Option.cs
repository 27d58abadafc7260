using System;

// ----------------------------------------------------------------------------
namespace Melvanex.ExForms
{
	// ------------------------------------------------------------------------
	/// <summary>
	/// An option board file (.eopt) of a drive series: its type and the folders of its
	/// application and page templates.
	/// </summary>
	[Serializable]
	public class Option
	{
		private int optionType;
		private string description = "";
		private string driveDescription = "";
		private string appFolder = "";
		private string pageFolder = "";

		// ------------------------------------------------------------------------
		/// <summary>
		/// An empty option; XmlSerializer fills it when a file is read.
		/// </summary>
		public Option()
		{
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Option board type; 0 for no board.
		/// </summary>
		public int OptionType
		{
			get {return optionType;}
			set {optionType = value;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Description of the option board.
		/// </summary>
		public string Description
		{
			get {return description;}
			set {description = value;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Description of the drive the option fits.
		/// </summary>
		public string DriveDescription
		{
			get {return driveDescription;}
			set {driveDescription = value;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Folder of the application templates, relative to the drive-series folder.
		/// </summary>
		public string AppFolder
		{
			get {return appFolder;}
			set {appFolder = value;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Folder of the page templates, relative to the drive-series folder.
		/// </summary>
		public string PageFolder
		{
			get {return pageFolder;}
			set {pageFolder = value;}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The text shown in the option list.
		/// </summary>
		public override string ToString()
		{
			return Description;
		}
	}
}
