/*
 * Exif metering mode codes stored as ushort, from Unknown at 0 to Partial at 6, and Other at 255.
 */
namespace Valnevex.Imaging.Exif
{
    public enum MeteringMode : ushort
    {
        Unknown = 0,
        Average = 1,
        CenterWeightedAverage = 2,
        Spot = 3,
        MultiSpot = 4,
        Pattern = 5,
        Partial = 6,
        Other = 255
    }
}
