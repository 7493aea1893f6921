/*
 * Tests of the rules that the batch transform rests on: the resize, the names, the turn and the
 * folder.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Valnevex.Imaging;
using Valnevex.Imaging.Exif;
using Valnevex.Utilities.Image;
using Xunit;

public class TransformerTests
{
    /// <summary>
    /// Runs a one-file batch and rebuilds the output path the Transformer is expected to use: the
    /// destination, or the source's own folder when it is null, plus the source name with the
    /// format's extension. The bytes go through a MemoryStream so the returned Bitmap does not hold
    /// the file open, which later runs overwrite.
    /// </summary>
    private static Bitmap Run(string destination, Transform transform, string file)
    {
        new Transformer(destination, new List<string> { file }, transform).Start();
        string written = Path.Combine(destination ?? Path.GetDirectoryName(file), Path.GetFileNameWithoutExtension(file) + Utilities.GetExtension(transform.Format));
        return new Bitmap(new MemoryStream(File.ReadAllBytes(written)));
    }

    [Fact]
    public void ResizeFitsInsideOrTakesTheSizeExactly()
    {
        string folder = Pictures.NewFolder();
        string picture = Pictures.Make(folder, "a.png", 40, 20, ImageFormat.Png);
        string destination = Pictures.NewFolder();
        Transform transform = new Transform();
        transform.Format = ImageFormat.Bmp;
        transform.Size = new Size(100, 30);
        // A 40x20 picture fit into 100x30 scales by the smaller of 2.5 and 1.5, giving 60x30. Into
        // 10x10 it scales by 0.25, giving 10x5. AbsoluteSizing then ignores the aspect ratio.
        Assert.Equal(new Size(60, 30), Run(destination, transform, picture).Size);
        transform.Size = new Size(10, 10);
        Assert.Equal(new Size(10, 5), Run(destination, transform, picture).Size);
        transform.SizeMode = Transform.Resize.AbsoluteSizing;
        transform.Size = new Size(7, 9);
        Assert.Equal(new Size(7, 9), Run(destination, transform, picture).Size);
    }

    [Fact]
    public void NamesRunFromTheStartingSuffixAndKeepTheSourceExtensionWhereTheFormatHasNone()
    {
        string folder = Pictures.NewFolder();
        List<string> files = new List<string>();
        // Makes 10.gif, 20.gif and 30.gif, widths 10, 20 and 30, in that list order.
        for (int width = 10; width <= 30; width += 10)
            files.Add(Pictures.Make(folder, width + ".gif", width, 8, ImageFormat.Gif));
        string destination = Pictures.NewFolder();
        Transform transform = new Transform();
        transform.Format = ImageFormat.Bmp;
        transform.Rename = "x";
        transform.StartingSuffix = 5;
        new Transformer(destination, files, transform).Start();
        // Suffixes follow list order from StartingSuffix. x5 must be the 10-wide file, since (5 -
        // 4) * 10 = 10.
        for (int suffix = 5; suffix <= 7; suffix++)
            using (Image image = Image.FromFile(Path.Combine(destination, "x" + suffix + ".bmp")))
                Assert.Equal((suffix - 4) * 10, image.Width);

        // For Exif the test expects the source's .gif extension to be kept, and with Rename null
        // the name stays the same.
        transform.Format = ImageFormat.Exif;
        transform.Rename = null;
        new Transformer(destination, files, transform).Start();
        Assert.True(File.Exists(Path.Combine(destination, "10.gif")));
    }

    [Fact]
    public void TurnsByRotateOrUprightByExif()
    {
        string folder = Pictures.NewFolder();
        string exif = Pictures.CopyExifJpeg(folder, "exif.jpg");
        string plain = Pictures.Make(folder, "plain.png", 40, 20, ImageFormat.Png);
        string destination = Pictures.NewFolder();
        Transform transform = new Transform();
        transform.Format = ImageFormat.Png;

        // Exif Orientation 6: the stored picture, red on its left, is turned a quarter right.
        using (Bitmap upright = Run(destination, transform, exif))
        {
            // The stored 32x16 picture comes out upright as 16x32 with its red half on top. The
            // Orientation tag must be gone so viewers do not turn it again.
            Assert.Equal(new Size(16, 32), upright.Size);
            Assert.True(Pictures.IsRed(upright.GetPixel(8, 4)));
            Assert.Null(ExifProperty.Find(ExifProperty.FromImage(upright), ExifTag.Orientation));
        }
        // With Rotate set, the Exif orientation is not applied. The stored 32x16 picture is only
        // turned 180 degrees, so blue lands on the left.
        transform.Rotate = 180;
        using (Bitmap halfTurn = Run(destination, transform, exif))
            Assert.True(Pictures.IsBlue(halfTurn.GetPixel(4, 8)) && halfTurn.Width == 32);
        // Turning 40x20 by 90 gives 20x40 with the red left half at the top. By -90 the red half
        // moves to the bottom.
        transform.Rotate = 90;
        Assert.True(Pictures.IsRed(Run(destination, transform, plain).GetPixel(10, 5)));
        transform.Rotate = -90;
        Assert.True(Pictures.IsRed(Run(destination, transform, plain).GetPixel(10, 35)));
    }

    [Fact]
    public void WritesOverTheSourceWhenNoFolderIsGiven()
    {
        string picture = Pictures.Make(Pictures.NewFolder(), "a.png", 40, 20, ImageFormat.Png);
        Transform transform = new Transform();
        transform.Format = ImageFormat.Png;
        transform.Size = new Size(10, 10);
        // With no folder the output has the source's own name and Png format, so a.png itself is
        // replaced.
        Assert.Equal(new Size(10, 5), Run(null, transform, picture).Size);
    }

    [Fact]
    public void AFormatReadFromAPictureNamesAndEncodesAsItsTwin()
    {
        string folder = Pictures.NewFolder();
        List<string> files = new List<string> { Pictures.Make(folder, "a.png", 200, 100, ImageFormat.Png) };
        Transform transform = new Transform();
        // RawFormat read from a file is a separate ImageFormat instance from ImageFormat.Jpeg. The
        // output must still be named .jpg and must honour Quality, where quality 30 gives a
        // smaller file than 100.
        using (Image jpeg = Image.FromFile(LibraryTests.ExifJpeg))
            transform.Format = jpeg.RawFormat;
        transform.Quality = 30;
        new Transformer(null, files, transform).Start();
        long low = new FileInfo(Path.Combine(folder, "a.jpg")).Length;
        transform.Quality = 100;
        new Transformer(null, files, transform).Start();
        Assert.True(low < new FileInfo(Path.Combine(folder, "a.jpg")).Length);
    }
}
