/*
 * Exif saturation codes stored as ushort, from 0 to 3, with 3 named Reserved.
 */
namespace Valnevex.Imaging.Exif
{
    public enum SaturationOptions : ushort
    {
        Normal = 0,
        LowSaturation = 1,
        HighSaturation = 2,
        Reserved = 3
    }
}
