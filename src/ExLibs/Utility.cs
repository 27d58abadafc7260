using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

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
		/// Reads a file saved by SaveXml; null, with an error in the log, when it can't be read.
		/// </summary>
		public static object OpenXml(Type type, string fileName)
		{
			FileStream fs = null;
			try
			{
				fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
				XmlSerializer serializer = new XmlSerializer(type);
				serializer.UnknownElement += new XmlElementEventHandler(ExForms.Tritex.OnUnknownElement);
				serializer.UnknownAttribute += new XmlAttributeEventHandler(ExForms.Tritex.OnUnknownAttribute);
				return serializer.Deserialize(fs);
			}
			catch(Exception ex)
			{
				Trace.WriteLine("Unable to open " + fileName + ": " + (ex.InnerException != null ? ex.InnerException.Message : ex.Message), "ERROR");
				return null;
			}
			finally
			{
				if (fs != null)
					fs.Close();
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// Writes obj to fileName as XML; OK on success, else the error is logged and shown.
		/// </summary>
		public static DialogResult SaveXml(object obj, string fileName)
		{
			StreamWriter sw = null;
			try
			{
				Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(fileName)));
				sw = new StreamWriter(fileName);
				new XmlSerializer(obj.GetType()).Serialize(sw, obj);
				return DialogResult.OK;
			}
			catch(Exception ex)
			{
				string msg = "Unable to save " + fileName + ": " + (ex.InnerException != null ? ex.InnerException.Message : ex.Message);
				Trace.WriteLine(msg, "ERROR");
				MessageBox.Show(msg, "Save Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return DialogResult.Cancel;
			}
			finally
			{
				if (sw != null)
					sw.Close();
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The numeric drive type (as devices report it) of a drive-series folder name: the
		/// DriveTypeNumb of the first drive file in the series' "Drive Files" folder beside the
		/// program; 0 when it has none.
		/// </summary>
		public int FindDriveType(string driveSeriesName)
		{
			string folder = Path.Combine(Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Drives"), driveSeriesName), "Drive Files");
			if (!Directory.Exists(folder))
				return 0;
			foreach (string file in Directory.GetFiles(folder, "*.edrv"))
			{
				ExDrives.Drive drive = (ExDrives.Drive)OpenXml(typeof(ExDrives.Drive), file);
				if (drive != null && drive.DriveTypeNumb != 0)
					return drive.DriveTypeNumb;
			}
			return 0;
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The number a scale text stands for; throws on text that is not a number.
		/// </summary>
		public double ToDouble(string s)
		{
			return double.Parse(s.Trim(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}
