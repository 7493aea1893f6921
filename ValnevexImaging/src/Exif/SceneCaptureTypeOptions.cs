/*
 * Exif scene capture codes stored as ushort, from Standard at 0 to NightScene at 3.
 */
namespace Valnevex.Imaging.Exif
{
    public enum SceneCaptureTypeOptions : ushort
    {
        Standard = 0,
        Landscape = 1,
        Portrait = 2,
        NightScene = 3,
        Reserved = 4
    }
}
