/*
 * Rotation direction stored as ushort, 0 for clockwise and 1 for counterclockwise; the default
 * value is Clockwise.
 */
namespace Valnevex.Imaging.Exif
{
    public enum RotateOptions : ushort
    {
        Clockwise = 0,
        CounterClockwise = 1
    }
}
