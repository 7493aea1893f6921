/*
 * Decides from a file name's extension whether it is an image kind the library handles, and maps a
 * System.Drawing ImageFormat to the extension used for it. Both methods share one set of
 * lowercase, dot-prefixed extension constants.
 */
using System;
using System.IO;
using System.Drawing.Imaging;

namespace Valnevex.Imaging
{
	public class Utilities
	{
		#region --Private Members--
		/// <summary>
		/// Lowercase with a leading dot, in the form Path.GetExtension returns after the path has
		/// been lowercased.
		/// </summary>
		internal const string JpegExtension = ".jpg";
		internal const string BmpExtension = ".bmp";
		internal const string TiffExtension = ".tif";
		internal const string EmfExtension = ".emf";
		internal const string GifExtension = ".gif";
		internal const string PngExtension = ".png";
		internal const string WmfExtension = ".wmf";
		#endregion
		#region --Public Members--
		public static bool IsSupported(string file)
		{
			// Lowercasing the whole path lets "A.JPG" match. Only the listed spellings count, so
			// "photo.jpeg" and "scan.tiff" return false. A null file throws at ToLower.
			string extension = Path.GetExtension(file.ToLower());
			switch(extension)
			{
				case JpegExtension:
				case BmpExtension:
				case TiffExtension:
				case EmfExtension:
				case GifExtension:
				case PngExtension:
				case WmfExtension:
					return true;
				default:
					return false;
			}
		}

		public static string GetExtension(ImageFormat imageFormat)
		{
			// Any format not listed here returns null, not an empty string. Formats are compared by
			// their identifier, as a loaded image's RawFormat is an object of its own.
			if(ImageFormat.Jpeg.Equals(imageFormat)) return JpegExtension;
			else if(ImageFormat.Bmp.Equals(imageFormat)) return BmpExtension;
			else if(ImageFormat.Gif.Equals(imageFormat)) return GifExtension;
			else if(ImageFormat.Emf.Equals(imageFormat)) return EmfExtension;
			else if(ImageFormat.Png.Equals(imageFormat)) return PngExtension;
			else if(ImageFormat.Tiff.Equals(imageFormat)) return TiffExtension;
			else if(ImageFormat.Wmf.Equals(imageFormat)) return WmfExtension;
			else return null;
		}
		#endregion
	}
}
