/*
 * The Exif tag numbers, as PropertyItem.Id holds them, whose values ExifProperty turns into typed
 * values; any other number still casts to ExifTag but has no named member.
 */
namespace Valnevex.Imaging.Exif
{
    public enum ExifTag
    {
        Orientation = 0x0112,
        DateTime = 0x0132,
        ExposureProgram = 0x8822,
        MeteringMode = 0x9207,
        Flash = 0x9209,
        ColorSpace = 0xA001,
        ExposureMode = 0xA402,
        Contrast = 0xA408
    }
}
