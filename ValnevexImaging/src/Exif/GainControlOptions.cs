/*
 * Exif gain control codes stored as ushort, from None at 0 to 4, then Reserved.
 */
namespace Valnevex.Imaging.Exif
{
    public enum GainControlOptions : ushort
    {
        None = 0,
        LowGainUp = 1,
        HighGainUp = 2,
        LowGainDown = 3,
        HighGainDown = 4,
        Reserved = 5
    }
}
