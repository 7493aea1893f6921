/*
 * Test helpers: pictures made on disk, red in their left half and blue in their right, in a fresh
 * folder of their own.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

static class Pictures
{
    public static string NewFolder()
    {
        // Guid format "N" gives 32 hex digits without hyphens, so each call creates a separate
        // folder under the temp path. Nothing here deletes these folders.
        string folder = Path.Combine(Path.GetTempPath(), "imageworx-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        return folder;
    }

    public static string Make(string folder, string name, int width, int height, ImageFormat format)
    {
        string path = Path.Combine(folder, name);
        using (Bitmap bitmap = new Bitmap(width, height))
        using (Graphics graphics = Graphics.FromImage(bitmap))
        {
            // With an odd width the halves differ by one. For width 41 the red part is 20 wide and
            // the blue part is 41 - 20 = 21 wide, starting at x 20, so every column is filled.
            graphics.FillRectangle(Brushes.Red, 0, 0, width / 2, height);
            graphics.FillRectangle(Brushes.Blue, width / 2, 0, width - width / 2, height);
            bitmap.Save(path, format);
        }
        return path;
    }

    public static string CopyExifJpeg(string folder, string name)
    {
        string path = Path.Combine(folder, name);
        File.Copy(LibraryTests.ExifJpeg, path);
        return path;
    }

    public static bool IsRed(Color color)
    {
        // The loose bounds count near-red pixels, not only exact 255,0,0, so a colour shifted
        // slightly by encoding or resampling still passes.
        return color.R > 200 && color.G < 60 && color.B < 60;
    }

    public static bool IsBlue(Color color)
    {
        return color.B > 200 && color.R < 60 && color.G < 60;
    }
}
