/*
 * Applies one Transform to a list of picture files in list order: turns each picture, resizes it,
 * draws the caption, and saves it in the chosen format under its new or its own name, into the
 * destination folder or beside its source.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Valnevex.Imaging;
using Valnevex.Imaging.Exif;

namespace Valnevex.Utilities.Image
{
	using System.Drawing;
	using System.Drawing.Imaging;

	public class Transformer
	{
		#region --Private Members--
		/// <summary>
		/// Null writes each picture into its source's own folder.
		/// </summary>
		private string m_DestinationDirectory;
		private List<string> m_Files;
		private Transform m_Transform;

		/// <summary>
		/// How to turn a picture upright, from its own Exif Orientation tag.
		/// </summary>
		private static RotateFlipType GetUprightTurn(Image image)
		{
			ExifProperty orientation = ExifProperty.Find(ExifProperty.FromImage(image), ExifTag.Orientation);
			if (orientation == null)
				return RotateFlipType.RotateNoneFlipNone;
			switch ((Orientation)orientation.Value[0])
			{
				case Orientation.Clockwise90: return RotateFlipType.Rotate270FlipNone;
				case Orientation.Clockwise180: return RotateFlipType.Rotate180FlipNone;
				case Orientation.Clockwise270: return RotateFlipType.Rotate90FlipNone;
				default: return RotateFlipType.RotateNoneFlipNone;
			}
		}

		/// <summary>
		/// The largest size inside bounds with the proportions of size.
		/// </summary>
		private static Size FitInside(Size size, Size bounds)
		{
			double scale = Math.Min((double)bounds.Width / size.Width, (double)bounds.Height / size.Height);
			return new Size(Math.Max(1, (int)Math.Round(size.Width * scale)), Math.Max(1, (int)Math.Round(size.Height * scale)));
		}
		#endregion
		#region --Public Members--
		public Transformer(string destinationDirectory, List<string> files, Transform transform)
		{
			m_DestinationDirectory = destinationDirectory;
			m_Files = files;
			m_Transform = transform;
		}

		public void Start()
		{
			int suffix = m_Transform.StartingSuffix;
			ImageCodecInfo jpegCodec = Array.Find(ImageCodecInfo.GetImageEncoders(), delegate(ImageCodecInfo codec) { return codec.FormatID == ImageFormat.Jpeg.Guid; });
			EncoderParameters jpegParameters = new EncoderParameters(1);
			jpegParameters.Param[0] = new EncoderParameter(Encoder.Quality, (long)m_Transform.Quality);
			foreach (string file in m_Files)
			{
				// The source is copied and closed again before the result, which may have the same
				// name, is written.
				Bitmap bitmap;
				RotateFlipType turn;
				using (Image source = Image.FromFile(file))
				{
					turn = GetUprightTurn(source);
					bitmap = new Bitmap(source);
				}
				if (m_Transform.Rotate == -90) turn = RotateFlipType.Rotate270FlipNone;
				else if (m_Transform.Rotate == 90) turn = RotateFlipType.Rotate90FlipNone;
				else if (m_Transform.Rotate == 180) turn = RotateFlipType.Rotate180FlipNone;
				bitmap.RotateFlip(turn);

				if (!m_Transform.Size.IsEmpty)
				{
					Size size = m_Transform.SizeMode == Transform.Resize.MaintainAspectRatio ? FitInside(bitmap.Size, m_Transform.Size) : m_Transform.Size;
					Bitmap resized = new Bitmap(bitmap, size);
					bitmap.Dispose();
					bitmap = resized;
				}

				if (!string.IsNullOrEmpty(m_Transform.Text))
				{
					using (Graphics graphics = Graphics.FromImage(bitmap))
					{
						SizeF textSize = graphics.MeasureString(m_Transform.Text, m_Transform.Font);
						float left = m_Transform.TextLocation == Transform.Location.Top_Left || m_Transform.TextLocation == Transform.Location.Bottom_Left ? 0 : bitmap.Width - textSize.Width;
						float top = m_Transform.TextLocation == Transform.Location.Top_Left || m_Transform.TextLocation == Transform.Location.Top_Right ? 0 : bitmap.Height - textSize.Height;
						graphics.DrawString(m_Transform.Text, m_Transform.Font, Brushes.White, left, top);
					}
				}

				string name = m_Transform.Rename != null ? m_Transform.Rename + suffix++ : Path.GetFileNameWithoutExtension(file);
				string extension = Valnevex.Imaging.Utilities.GetExtension(m_Transform.Format) ?? Path.GetExtension(file);
				string path = Path.Combine(m_DestinationDirectory ?? Path.GetDirectoryName(file), name + extension);
				if (ImageFormat.Jpeg.Equals(m_Transform.Format))
					bitmap.Save(path, jpegCodec, jpegParameters);
				else
					bitmap.Save(path, m_Transform.Format);
				bitmap.Dispose();
			}
		}
		#endregion
	}
}
