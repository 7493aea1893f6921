/*
 * Exif white balance codes stored as ushort, where 0 is auto and 1 is manual.
 */
namespace Valnevex.Imaging.Exif
{
    public enum WhiteBalanceOptions : ushort
    {
        Auto = 0,
        Manual = 1,
        Reserved = 2,
        uknown = 3
    }
}
