/*
 * Exif exposure program codes stored as ushort, from NotDefined at 0 to LandscapeMode at 8, then
 * Reserved.
 */
namespace Valnevex.Imaging.Exif
{
    public enum ExposureProgram : ushort
    {
        NotDefined = 0,
        Manual = 1,
        NormalProgram = 2,
        AperturePriority = 3,
        ShutterPriority = 4,
        CreativeProgram = 5,
        ActionProgram = 6,
        PortraitMode = 7,
        LandscapeMode = 8,
        Reserved = 9
    }
}
