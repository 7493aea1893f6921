/*
 * Exif exposure mode codes stored as ushort: auto, manual and auto bracket, then Reserved.
 */
namespace Valnevex.Imaging.Exif
{
    public enum ExposureMode : ushort
    {
        AutoExposure = 0,
        ManualExposure = 1,
        AutoBracket = 2,
        Reserved = 3
    }
}
