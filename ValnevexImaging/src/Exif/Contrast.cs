/*
 * Exif contrast codes stored as ushort: normal, soft and hard, then Reserved at 3.
 */
namespace Valnevex.Imaging.Exif
{
    public enum Contrast : ushort
    {
        Normal = 0,
        Soft = 1,
        Hard = 2,
        Reserved = 3
    }
}
