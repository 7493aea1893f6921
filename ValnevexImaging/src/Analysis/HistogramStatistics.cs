/*
 * Counts how often each level from 0 to 255 occurs per channel in an image, and finds the highest
 * count, the mean, the standard deviation and the median per channel. The Surface overload clears
 * the shared 4×256 HistogramData table, adds every pixel's blue, green, red and weighted luminance
 * level into it, copies each row into that channel's Values array and scans it for its figures.
 * The Bitmap overload locks the bitmap as 32-bit ARGB, walks each scanline through a raw byte
 * pointer, counts each pixel's luminance level into LuminanceValues, records the pixel count and
 * scans LuminanceValues for its figures before unlocking. Both overloads write the same fields, so
 * the properties show whatever the last call left.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace Valnevex.Imaging.Analysis
{
	public class HistogramStatistics
	{
		#region --Private Members--
		/// <summary>
		/// Width times height; only the Bitmap overload sets it.
		/// </summary>
		private uint m_Pixels = 0;
		/// <summary>
		/// Rows are Channel values (0 red, 1 green, 2 blue, 3 luminance), columns are levels 0 to
		/// 255, and each cell is a count. Each Surface call clears it before counting.
		/// </summary>
		private uint[,] m_HistogramData = new uint[4, 256];

		private uint[] m_LuminanceValues = null;
		private uint m_LuminanceMax = 0;
		private double m_LuminanceMean = 0.0;
		private double m_LuminanceStdDev = 0.0;
		private uint m_LuminanceMedian = 0;
		
		private uint[] m_RedValues = null;
		private uint m_RedMax = 0;
		private double m_RedMean = 0.0;
		private double m_RedStdDev = 0.0;
		private uint m_RedMedian = 0;
		
		private uint[] m_GreenValues = null;
		private uint m_GreenMax = 0;
		private double m_GreenMean = 0.0;
		private double m_GreenStdDev = 0.0;
		private uint m_GreenMedian = 0;
		
		private uint[] m_BlueValues = null;
		private uint m_BlueMax = 0;
		private double m_BlueMean = 0.0;
		private double m_BlueStdDev = 0.0;
		private uint m_BlueMedian = 0;
		#endregion
		#region --Public Members--
		/// <summary>
		/// These numbers are the row indexes into HistogramData.
		/// </summary>
		public enum Channel : uint {Red=0,Green,Blue,Luminance}
		/// <summary>
		/// Luminance comes first here, unlike Channel, so these values must not be used as
		/// HistogramData rows.
		/// </summary>
		public enum HistogramType : int {Luminance=0, Red, Green, Blue};

		public uint Pixels {
			get { return m_Pixels; }
		}

		/// <summary>
		/// Returns the live array, so a caller's writes change this instance's counts.
		/// </summary>
		public uint[,] HistogramData {
			get { return m_HistogramData; }
		}
		
		public uint[] LuminanceValues {
			get {
				return m_LuminanceValues;
			}
		}
		public uint LuminanceMax {
			get { 
				return m_LuminanceMax;
			}
		}
		public double LuminanceMean {
			get {
				return m_LuminanceMean;
			}
		}
		public double LuminanceStdDev {
			get {
				return m_LuminanceStdDev;
			}
		}
		
		public uint LuminanceMedian {
			get {
				return m_LuminanceMedian;
			}
		}
		
		public uint[] RedValues {
			get {
				return m_RedValues;
			}
		}
		public uint RedMax {
			get { 
				return m_RedMax;
			}
		}
		public double RedMean {
			get {
				return m_RedMean;
			}
		}
		public double RedStdDev {
			get {
				return m_RedStdDev;
			}
		}
		public uint RedMedian {
			get {
				return m_RedMedian;
			}
		}
		
		public uint[] GreenValues {
			get {
				return m_GreenValues;
			}
		}
		public uint GreenMax {
			get {
				return m_GreenMax;
			}
		}
		public double GreenMean {
			get {
				return m_GreenMean;
			}
		}
		public double GreenStdDev {
			get {
				return m_GreenStdDev;
			}
		}
		public uint GreenMedian {
			get {
				return m_GreenMedian;
			}
		}
		
		public uint[] BlueValues {
			get {
				return m_BlueValues;
			}
		}
		public uint BlueMax {
			get { 
				return m_BlueMax;
			}
		}
		public double BlueMean {
			get {
				return m_BlueMean;
			}
		}
		public double BlueStdDev {
			get {
				return m_BlueStdDev;
			}
		}

		public uint BlueMedian {
			get {
				return m_BlueMedian;
			}
		}
		#endregion

		#region --Public Methods--
		/// <summary>
		/// Fills HistogramData from every pixel of the surface, copies each row into its channel's
		/// Values array, then sets the four Max, Mean, StdDev and Median fields from it.
		/// </summary>
		public void GetHistogram(Surface surface)
		{
			Array.Clear(m_HistogramData, 0, m_HistogramData.Length);
			// These new arrays have 256 entries, and their lengths bound the peak loops below so
			// that every level from 0 to 255 is visited.
			m_LuminanceValues = new uint[256];
			m_RedValues = new uint[256];
			m_GreenValues = new uint[256];
			m_BlueValues = new uint[256];
          
			for(int y = 0; y < surface.Height; y++)
			{
				for(int x = 0; x < surface.Width; x++)
				{
					// Each pixel adds one to a cell in each of the four rows. Luminance weights
					// sum to 1.0, so white gives about 255.0, which rounds to 255 and stays in
					// range. Example: R=200, G=100, B=50 gives 59.8 + 58.7 + 5.7 = 124.2, which
					// Convert.ToUInt32 rounds to level 124.
					ColorBgra pixel = surface[x,y];
					// blue values
					m_HistogramData[(int)Channel.Blue, pixel.B]++;
					// green values
					m_HistogramData[(int)Channel.Green, pixel.G]++;
					// red values
					m_HistogramData[(int)Channel.Red, pixel.R]++;
					// luminance value (0.299*R + 0.587*G + 0.114*B)
					m_HistogramData[(int)Channel.Luminance, Convert.ToUInt32((0.299 * pixel.R) + (0.587 * pixel.G) + (0.114  * pixel.B))]++;
				}
            }

			for(int level = 0; level < 256; level++)
			{
				m_LuminanceValues[level] = m_HistogramData[(int)Channel.Luminance, level];
				m_RedValues[level] = m_HistogramData[(int)Channel.Red, level];
				m_GreenValues[level] = m_HistogramData[(int)Channel.Green, level];
				m_BlueValues[level] = m_HistogramData[(int)Channel.Blue, level];
			}
			GetStatistics(m_LuminanceValues, out m_LuminanceMean, out m_LuminanceStdDev, out m_LuminanceMedian);
			GetStatistics(m_RedValues, out m_RedMean, out m_RedStdDev, out m_RedMedian);
			GetStatistics(m_GreenValues, out m_GreenMean, out m_GreenStdDev, out m_GreenMedian);
			GetStatistics(m_BlueValues, out m_BlueMean, out m_BlueStdDev, out m_BlueMedian);

			// get luminance max
			m_LuminanceMax = 0;
			// The running maximum starts at 0, so an empty surface leaves every Max at 0.
			for(int x = 0; x < m_LuminanceValues.Length; x++)
			{
				if(m_LuminanceMax < m_HistogramData[(int)Channel.Luminance, x]) 
					m_LuminanceMax = m_HistogramData[(int)Channel.Luminance, x];
			}

			// get red max
			m_RedMax = 0;
			for(int x = 0; x < m_RedValues.Length; x++)
			{
				if(m_RedMax < m_HistogramData[(int)Channel.Red, x]) 
					m_RedMax = m_HistogramData[(int)Channel.Red, x];
			}
			
			// get green max
			m_GreenMax = 0;
			for(int x = 0; x < m_GreenValues.Length; x++)
			{			
				if(m_GreenMax < m_HistogramData[(int)Channel.Green, x]) 
					m_GreenMax = m_HistogramData[(int)Channel.Green, x];
			}			
			
			// get blue max
			m_BlueMax = 0;
			// m_GreenValues also has 256 entries, so this loop still covers every blue level.
			for(int x = 0; x < m_GreenValues.Length; x++)
			{				
				if(m_BlueMax < m_HistogramData[(int)Channel.Blue, x]) 
					m_BlueMax = m_HistogramData[(int)Channel.Blue, x];
			}
		}

		/// <summary>
		/// Reads the bitmap through unsafe pointers, so the bitmap must stay locked until
		/// UnlockBits at the end.
		/// </summary>
		public unsafe void GetHistogram(Bitmap bitmap)
		{
			// The int product is cast to uint; a 640×480 image gives 307200.
			m_Pixels = (uint)(bitmap.Width * bitmap.Height);
			Pixel p; 
			p = new Pixel();
			Rectangle r = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
			// Asking for Format32bppArgb makes every pixel four bytes in blue, green, red, alpha
			// order, whatever the source format is. The fixed four-byte step below relies on this.
			BitmapData bitmapData = bitmap.LockBits(r, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);

			/* Allocate the values array. If the array already exists, 
			* all the values within the array will be set to zero and the
			* length of the array will be 256
			*/
			m_LuminanceValues = new uint[256];

			// Loop through the image's pixels to read the color values.
			for(uint y = 0; y < bitmap.Height; y++ )
			{			
				// initialize our pointer at the beginning of the current scanline
				byte* pCur = (byte*)(void*)bitmapData.Scan0;
                // A row can be padded past Width×4, so each row starts at Scan0 plus y×Stride.
                // Example: with a stride of 400 bytes, row 2 starts 800 bytes in.
                pCur += bitmapData.Stride * y;
      
				for ( uint x = 0; x < bitmap.Width; x++ )
				{
					// read in the values using a post increment
					p.B = *pCur++;
					p.G = *pCur++;
					p.R = *pCur++;             
					// Skips the alpha byte so the pointer lands on the next pixel's blue byte.
					pCur++;
					m_LuminanceValues[Convert.ToUInt32((0.299 * p.R) + (0.587 * p.G) + (0.114  * p.B))]++;
				}
			}

			// get luminance max
			m_LuminanceMax = 0;
			// Keeps the largest of the 256 entries; 0 if all are 0.
			for(int x = 0; x < m_LuminanceValues.Length; x++)
			{
				if(m_LuminanceMax < m_LuminanceValues[x]) 
					m_LuminanceMax = m_LuminanceValues[x];
			}
			GetStatistics(m_LuminanceValues, out m_LuminanceMean, out m_LuminanceStdDev, out m_LuminanceMedian);

			bitmap.UnlockBits(bitmapData);
		}

		/// <summary>
		/// From one channel's counts: the mean level, the population standard deviation of the
		/// levels, and the median level, the lowest level at which the running count reaches half
		/// of all the pixels.
		/// </summary>
		private static void GetStatistics(uint[] values, out double mean, out double stdDev, out uint median)
		{
			double count = 0;
			double sum = 0;
			for(int level = 0; level < values.Length; level++)
			{
				count += values[level];
				sum += (double)level * values[level];
			}
			mean = sum / count;

			double squares = 0;
			for(int level = 0; level < values.Length; level++)
				squares += values[level] * (level - mean) * (level - mean);
			stdDev = Math.Sqrt(squares / count);

			double running = 0;
			median = 0;
			for(int level = 0; level < values.Length && running * 2 < count; level++)
			{
				running += values[level];
				median = (uint)level;
			}
		}
		#endregion
	}
}
