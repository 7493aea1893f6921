/*
 * Exif file source code stored as ushort; only 3 is named, as DSC.
 */
namespace Valnevex.Imaging.Exif
{
    public enum FileSourceOptions : ushort
    {
        DSC = 3,				// Digital Still Camera
        Reserved = 4
    }
}
