/*
 * The codes are stored as ushort, with 1 for sRGB and 0xFFFF for uncalibrated; default(ColorSpace)
 * is Reserved, because that member is 0.
 */
namespace Valnevex.Imaging.Exif
{
    /// <summary>
    /// Exif color spaces.
    /// </summary>
    public enum ColorSpace : ushort
    {
        sRGB = 0x0001,
        Uncalibrated = 0xFFFF,
        Reserved = 0x0000
    }
}
