/*
 * Exif field types stored as ushort, as PropertyItem.Type holds them.
 */
namespace Valnevex.Imaging.Exif
{
    public enum ExifPropertyTag : ushort
    {
        Byte = 1,
        ASCII = 2,
        Short = 3,
        Long = 4,
        Rational = 5,
        SLong = 9,
        SRational = 10
    }
}
