/*
 * Exif resolution unit codes stored as ushort: Inches is 2 and Centemeters is 3.
 */
namespace Valnevex.Imaging.Exif
{
    public enum ResolutionUnitOptions : ushort
    {
        Inches = 2,
        Centemeters = 3,
        Reserved = 4
    }
}
