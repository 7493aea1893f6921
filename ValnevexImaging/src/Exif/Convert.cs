/*
 * Static helpers convert exif timestamp text to and from DateTime, and base64 thumbnail text to
 * and from Image; no state is shared, and thumbnails are always re-encoded as JPEG.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using Valnevex.Imaging;
using System.Drawing.Imaging;

namespace Valnevex.Imaging.Exif
{
	/// <summary>
	/// A class containing conversion methods for the specific exif datatypes.
	/// </summary>
	public class Convert
	{
		/// <summary>
		/// Converts an exif datetime string of format "2004:07:19 11:33:29" to a .Net DateTime.
		/// </summary>
		/// <param name="exifDateTime">An exif datetime string of format "2004:07:19 11:33:29".</param>
		/// <returns>A .Net DateTime.</returns>
		public static DateTime ToDateTime(string exifDateTime)
		{
			// Null, or any length other than 19, yields DateTime.MinValue instead of throwing.
			if (exifDateTime == null)
				return DateTime.MinValue;

			if (exifDateTime.Length == 19)
			{
				string strDate = exifDateTime.Substring(0, 10);
				// Index 10, the space between date and time, is skipped.
				string strTime = exifDateTime.Substring(11, 8);

				// Example: "2004:07:19 11:33:29" becomes "2004-07-19T11:33:29", a form
				// DateTime.Parse accepts.
				strDate = strDate.Replace(":", "-");
				DateTime dt = DateTime.MinValue;
				try
				{
					dt = DateTime.Parse(strDate + "T" + strTime);
				}
				catch(Exception) { }
				// A failed parse also returns MinValue, indistinguishable from null input.
				return dt;
			}
			else
				return DateTime.MinValue;
		}

		/// <summary>
		/// Converts a .Net DateTime to an exif datetime string of format "2004:07:19 11:33:29".
		/// </summary>
		/// <param name="dt">A .Net DateTime.</param>
		/// <returns>An exif datetime string of format "2004:07:19 11:33:29".</returns>
		public static string ToExifDateTime(DateTime dt)
		{
			// Invariant culture keeps the colon separators regardless of the thread's culture.
			string str = dt.ToString("yyyy:MM:dd HH:mm:ss", CultureInfo.InvariantCulture);
			return str;
		}

		/// <summary>
		/// Converts a binary thmbnail to a .Net image.
		/// </summary>
		/// <param name="base64string">A binary thumbnail encoded as base64.</param>
		/// <returns>A .Net image.</returns>
		public static Image ToThumbnail(string base64string)
		{
			Stream stream = new MemoryStream(System.Convert.FromBase64String(base64string));
			// The stream stays open because GDI+ may need it for the image's lifetime.
			return Image.FromStream(stream);
		}

		/// <summary>
		/// Converts a .Net image to a binary thumbnail encoded as base64.
		/// </summary>
		/// <param name="image">A .Net image.</param>
		/// <returns>A binary thumbnail.</returns>
		public static string ToBase64(Image image)
		{
			MemoryStream ms = new MemoryStream(); 
			// Any source format is recompressed lossily here.
			image.Save(ms, ImageFormat.Jpeg);
			return System.Convert.ToBase64String(ms.ToArray());
		}
	}
}
