/*
 * Tests of the library: file kinds and extensions, RGB and HSV colours, histograms and
 * Exif properties.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Valnevex.Imaging;
using Valnevex.Imaging.Analysis;
using Valnevex.Imaging.Exif;
using Xunit;

public class LibraryTests
{
    /// <summary>
    /// The path is resolved from the test assembly's base directory, so the picture must be copied
    /// into a data folder beside the build output.
    /// </summary>
    public static readonly string ExifJpeg = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "exif.jpg");

    [Fact]
    public void SupportedFilesAndExtensions()
    {
        // The extension match ignores case and accepts full paths, and .tif is accepted while
        // .jpeg is not.
        Assert.True(Utilities.IsSupported(@"C:\Pictures\A.JPG"));
        Assert.True(Utilities.IsSupported("scan.tif"));
        Assert.False(Utilities.IsSupported("photo.jpeg"));
        Assert.False(Utilities.IsSupported("notes.txt"));
        Assert.Equal(".png", Utilities.GetExtension(ImageFormat.Png));
        Assert.Equal(".tif", Utilities.GetExtension(ImageFormat.Tiff));
        // Exif has no extension and returns null; Transformer then falls back to the source file's
        // own extension.
        Assert.Null(Utilities.GetExtension(ImageFormat.Exif));
        // A loaded picture's format is an object of its own with the same identifier.
        using (Image image = Image.FromFile(ExifJpeg))
            Assert.Equal(".jpg", Utilities.GetExtension(image.RawFormat));
    }

    [Fact]
    public void RgbToHsvAndBack()
    {
        // For (255, 0, 128) the max is 255 and the min is 0, so saturation and value are 100; the
        // hue is 360 + 60 × (0 − 128)/255 = 329.88, and the expected 329 shows it is truncated.
        HsvColor hsv = new RgbColor(255, 0, 128).ToHsv();
        Assert.Equal(new[] { 329, 100, 100 }, new[] { hsv.Hue, hsv.Saturation, hsv.Value });
        // The colours are compared by ARGB, so ToColor must also give full alpha.
        Assert.Equal(Color.FromArgb(1, 2, 3).ToArgb(), new RgbColor(1, 2, 3).ToColor().ToArgb());

        // One colour in each 60 degree sector of hue, a grey and black come home within rounding.
        int[,] colours = { { 200, 100, 50 }, { 100, 200, 50 }, { 50, 200, 100 }, { 50, 100, 200 }, { 100, 50, 200 }, { 200, 50, 100 }, { 128, 128, 128 }, { 0, 0, 0 } };
        // Each channel may differ by up to 5 levels, because HSV keeps only whole degrees and
        // percents; one percent is 2.55 levels.
        for (int i = 0; i < colours.GetLength(0); i++)
        {
            RgbColor back = RgbColor.FromHsv(new RgbColor(colours[i, 0], colours[i, 1], colours[i, 2]).ToHsv());
            Assert.InRange(back.Red - colours[i, 0], -5, 5);
            Assert.InRange(back.Green - colours[i, 1], -5, 5);
            Assert.InRange(back.Blue - colours[i, 2], -5, 5);
        }
    }

    [Fact]
    public void HistogramOfBitmap()
    {
        // Greys have luminance levels equal to their channels: 10, 20, 20 and 200.
        using (Bitmap bitmap = new Bitmap(4, 1))
        {
            int[] levels = { 10, 20, 20, 200 };
            for (int x = 0; x < 4; x++)
                bitmap.SetPixel(x, 0, Color.FromArgb(levels[x], levels[x], levels[x]));
            HistogramStatistics statistics = new HistogramStatistics();
            statistics.GetHistogram(bitmap);

            // LuminanceValues counts pixels per level: two at level 20 and one at level 200.
            Assert.Equal(2u, statistics.LuminanceValues[20]);
            Assert.Equal(1u, statistics.LuminanceValues[200]);
            // LuminanceMax is the largest count, 2, not the highest level.
            Assert.Equal(2u, statistics.LuminanceMax);
            Assert.Equal(62.5, statistics.LuminanceMean, 6);
            // Deviations of −52.5, −42.5, −42.5 and 137.5 square to a sum of 25275, and 25275 / 4
            // = 6318.75, a population variance.
            Assert.Equal(Math.Sqrt(6318.75), statistics.LuminanceStdDev, 6);
            Assert.Equal(20u, statistics.LuminanceMedian);
        }
    }

    private static Surface MakeSurface(params int[] rgb)
    {
        // The surface is one pixel for each three values and a single row high; alpha stays 0.
        Surface surface = new Surface(rgb.Length / 3, 1);
        for (int x = 0; x < surface.Width; x++)
            surface[x, 0] = new ColorBgra { R = (byte)rgb[3 * x], G = (byte)rgb[3 * x + 1], B = (byte)rgb[3 * x + 2] };
        return surface;
    }

    [Fact]
    public void HistogramOfSurface()
    {
        // Luminance levels: 124, 124, 0 and 88 (29.9 + 29.35 + 28.5 = 87.75).
        HistogramStatistics statistics = new HistogramStatistics();
        statistics.GetHistogram(MakeSurface(200, 100, 50, 200, 100, 50, 0, 0, 0, 100, 50, 250));

        Assert.Equal(2u, statistics.RedValues[200]);
        Assert.Equal(2u, statistics.RedMax);
        // Red is 200, 200, 0 and 100, so the mean is 125; the squared deviations 5625 + 5625 +
        // 15625 + 625 = 27500, divided by 4, give 6875.
        Assert.Equal(125.0, statistics.RedMean, 6);
        Assert.Equal(Math.Sqrt(6875), statistics.RedStdDev, 6);
        // With four pixels the median is the lower middle value: red sorts to 0, 100, 200, 200 and
        // gives 100, and green sorts to 0, 50, 100, 100 and gives 50.
        Assert.Equal(100u, statistics.RedMedian);
        Assert.Equal(50u, statistics.GreenMedian);
        Assert.Equal(62.5, statistics.GreenMean, 6);
        Assert.Equal(1u, statistics.BlueValues[250]);
        Assert.Equal(87.5, statistics.BlueMean, 6);
        Assert.Equal(2u, statistics.LuminanceValues[124]);
        // Luminance sorts to 0, 88, 124, 124, giving a median of 88 and a mean of 336 / 4 = 84.
        Assert.Equal(88u, statistics.LuminanceMedian);
        Assert.Equal(84.0, statistics.LuminanceMean, 6);
    }

    [Fact]
    public void HistogramStartsAfreshOnEachCall()
    {
        HistogramStatistics statistics = new HistogramStatistics();
        statistics.GetHistogram(MakeSurface(200, 100, 50, 200, 100, 50));
        // The second call must wipe the first call's counts rather than add to them.
        statistics.GetHistogram(MakeSurface(10, 10, 10));

        // HistogramData is indexed by channel and then by level, and both it and RedValues show no
        // trace of the first surface.
        Assert.Equal(0u, statistics.HistogramData[(int)HistogramStatistics.Channel.Red, 200]);
        Assert.Equal(0u, statistics.RedValues[200]);
        Assert.Equal(1u, statistics.RedMax);
        Assert.Equal(10.0, statistics.RedMean, 6);
        // A single pixel has a spread of 0.
        Assert.Equal(0.0, statistics.RedStdDev, 6);
        Assert.Equal(10u, statistics.LuminanceMedian);
    }

    [Fact]
    public void ExifProperties()
    {
        using (Image image = Image.FromFile(ExifJpeg))
        {
            List<ExifProperty> properties = ExifProperty.FromImage(image);
            ExifProperty orientation = ExifProperty.Find(properties, ExifTag.Orientation);
            Assert.Equal("Orientation", orientation.ToString());
            // This file's orientation is Clockwise270, which Transformer undoes with
            // Rotate90FlipNone.
            Assert.Equal(Orientation.Clockwise270, orientation.Value[0]);
            ExifProperty dateTime = ExifProperty.Find(properties, ExifTag.DateTime);
            Assert.Equal(new DateTime(2004, 7, 19, 11, 33, 29), dateTime.Value[0]);
            // ExposureTime, 0x829A, has no named tag; its rational 10/2500 prints reduced.
            Assert.Equal("1/250 ", ExifProperty.Find(properties, (ExifTag)0x829A).ToStringLong());

            // PropertyItem has no public constructor, so an item taken from the image serves as
            // the carrier to write into.
            PropertyItem item = image.PropertyItems[0];
            // ToPropertyItem writes the tag number and the value, and reading the item back gives
            // the same date.
            dateTime.ToPropertyItem(item);
            Assert.Equal(0x0132, item.Id);
            Assert.Equal(new DateTime(2004, 7, 19, 11, 33, 29), new ExifProperty(item).Value[0]);

            // The picture survives the Base64 round trip at its full size.
            using (Image thumbnail = Valnevex.Imaging.Exif.Convert.ToThumbnail(Valnevex.Imaging.Exif.Convert.ToBase64(image)))
                Assert.Equal(image.Size, thumbnail.Size);
        }
        // Exif dates use colons in the date part, with a space before the time.
        Assert.Equal("2004:07:19 11:33:29", Valnevex.Imaging.Exif.Convert.ToExifDateTime(new DateTime(2004, 7, 19, 11, 33, 29)));
        // A date with no time, or with month 13, gives DateTime.MinValue rather than an exception.
        Assert.Equal(DateTime.MinValue, Valnevex.Imaging.Exif.Convert.ToDateTime("2004:07:19"));
        Assert.Equal(DateTime.MinValue, Valnevex.Imaging.Exif.Convert.ToDateTime("2004:13:45 11:33:29"));
        Assert.Equal("CloseView", ((SubjectDistanceRangeOptions)2).ToString());
        Assert.Equal("DistantView", ((SubjectDistanceRangeOptions)3).ToString());
    }

    [Fact]
    public void ExifPropertiesWriteBackEveryValueOfEachType()
    {
        // Three rationals as in a GPS latitude, a negative signed rational, four bytes and three
        // shorts.
        short[] types = { 5, 10, 1, 3 };
        // Values are little-endian: the rationals 52/1, 30/1 and 7/2; the signed rational −3/3;
        // four bytes; and three shorts of 8.
        byte[][] values = {
            new byte[] { 52, 0, 0, 0, 1, 0, 0, 0, 30, 0, 0, 0, 1, 0, 0, 0, 7, 0, 0, 0, 2, 0, 0, 0 },
            new byte[] { 253, 255, 255, 255, 3, 0, 0, 0 },
            new byte[] { 2, 2, 0, 0 },
            new byte[] { 8, 0, 8, 0, 8, 0 } };
        using (Image image = Image.FromFile(ExifJpeg))
        {
            for (int i = 0; i < types.Length; i++)
            {
                PropertyItem item = image.PropertyItems[0];
                item.Id = 0x0002;
                item.Type = types[i];
                item.Value = values[i];
                item.Len = values[i].Length;
                PropertyItem written = image.PropertyItems[0];
                new ExifProperty(item).ToPropertyItem(written);
                // Type, every value byte and Len must all come back unchanged, not only the first
                // value.
                Assert.Equal(types[i], written.Type);
                Assert.Equal(values[i], written.Value);
                Assert.Equal(values[i].Length, written.Len);
            }
        }
    }

    [Fact]
    public void FractionsPrintReduced()
    {
        // 10/32 is reduced by 2 to 5/16; a denominator of 0 prints only the numerator; and a zero
        // numerator prints 0.
        Assert.Equal("5/16", new UFraction(10, 32).ToString());
        Assert.Equal("7", new UFraction(7, 0).ToString());
        Assert.Equal("0", new UFraction(0, 5).ToString());
        // The sign moves to the front, so 3/−6 prints −1/2, and −6/2 reduces to the whole number
        // −3.
        Assert.Equal("-1/2", new Fraction(3, -6).ToString());
        Assert.Equal("-3", new Fraction(-6, 2).ToString());
    }
}
