/*
 * The library's example: prints for the picture named on the command line whether the library
 * handles its kind, its Exif properties, the figures of both histograms, and the HSV of its first
 * pixel and back.
 */
using System;
using System.Drawing;
using Valnevex.Imaging;
using Valnevex.Imaging.Analysis;
using Valnevex.Imaging.Exif;

namespace Valnevex.Imaging.Example
{
    static class Program
    {
        static void Main(string[] args)
        {
            // The picture path comes from args[0], so the program needs at least one command-line
            // argument.
            Console.WriteLine("IsSupported: {0}", Utilities.IsSupported(args[0]));
            // The using block disposes the bitmap only after every figure below has been printed
            // from it.
            using (Bitmap bitmap = new Bitmap(args[0]))
            {
                // Each property is printed twice: ToString gives the tag name, and ToStringLong
                // gives the value as text.
                foreach (ExifProperty property in ExifProperty.FromImage(bitmap))
                    Console.WriteLine("Exif {0}: {1}", property, property.ToStringLong());

                // One statistics object serves both pictures; each GetHistogram call starts its
                // counts afresh, so the surface figures hold nothing from the bitmap.
                HistogramStatistics statistics = new HistogramStatistics();
                statistics.GetHistogram(bitmap);
                Console.WriteLine("Bitmap luminance: peak {0}, mean {1:F3}, std dev {2:F3}, median {3}",
                    statistics.LuminanceMax, statistics.LuminanceMean, statistics.LuminanceStdDev, statistics.LuminanceMedian);

                // The surface is a pixel-by-pixel copy of the bitmap, so both luminance lines
                // measure the same picture through its two input types.
                Surface surface = new Surface(bitmap.Width, bitmap.Height);
                for (int y = 0; y < bitmap.Height; y++)
                    for (int x = 0; x < bitmap.Width; x++)
                    {
                        Color color = bitmap.GetPixel(x, y);
                        // GetPixel returns ARGB channels, which are copied one by one into the
                        // surface's blue, green, red, alpha layout.
                        surface[x, y] = new ColorBgra { B = color.B, G = color.G, R = color.R, A = color.A };
                    }
                statistics.GetHistogram(surface);
                Console.WriteLine("Surface luminance: peak {0}, mean {1:F3}, std dev {2:F3}, median {3}",
                    statistics.LuminanceMax, statistics.LuminanceMean, statistics.LuminanceStdDev, statistics.LuminanceMedian);
                Console.WriteLine("Surface red: peak {0}, mean {1:F3}, std dev {2:F3}, median {3}",
                    statistics.RedMax, statistics.RedMean, statistics.RedStdDev, statistics.RedMedian);
                Console.WriteLine("Surface green: peak {0}, mean {1:F3}, std dev {2:F3}, median {3}",
                    statistics.GreenMax, statistics.GreenMean, statistics.GreenStdDev, statistics.GreenMedian);
                Console.WriteLine("Surface blue: peak {0}, mean {1:F3}, std dev {2:F3}, median {3}",
                    statistics.BlueMax, statistics.BlueMean, statistics.BlueStdDev, statistics.BlueMedian);

                // The top-left pixel goes from RGB to HSV and back; HSV holds whole degrees and
                // percents, so the colour that comes back can differ slightly through rounding.
                Color first = bitmap.GetPixel(0, 0);
                RgbColor rgb = new RgbColor(first.R, first.G, first.B);
                HsvColor hsv = rgb.ToHsv();
                Console.WriteLine("First pixel {0}: HSV ({1}, {2}, {3}), back {4}",
                    rgb, hsv.Hue, hsv.Saturation, hsv.Value, RgbColor.FromHsv(hsv));
            }
        }
    }
}
