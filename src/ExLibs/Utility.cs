// ----------------------------------------------------------------------------
namespace Melvanex.ExLibs
{
	// ------------------------------------------------------------------------
	/// <summary>
	/// Small conversions shared by the forms and page controls.
	/// </summary>
	public class Utility
	{
		// ------------------------------------------------------------------------
		/// <summary>
		/// A new helper.
		/// </summary>
		public Utility()
		{
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The numeric drive type (as devices report it) of a drive-series folder name.
		/// </summary>
		public int FindDriveType(string driveSeriesName)
		{
			return 0;	// TODO [drive-menu]
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The number a scale text stands for; throws on text that is not a number.
		/// </summary>
		public double ToDouble(string s)
		{
			return 0;	// TODO [controls]
		}
	}
}
