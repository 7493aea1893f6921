/*
 * Exif subject distance range codes stored as ushort, with 0 for unknown.
 */
namespace Valnevex.Imaging.Exif
{
    public enum SubjectDistanceRangeOptions : ushort
    {
        Unknown = 0,
        Macro = 1,
        CloseView = 2,
        DistantView = 3,
        Reserved = 4
    }
}
