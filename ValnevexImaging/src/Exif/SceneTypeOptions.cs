/*
 * Exif scene type code stored as ushort; 3 means a directly photographed image.
 */
namespace Valnevex.Imaging.Exif
{
    public enum SceneTypeOptions : ushort
    {
        DirectlyPhotographedImage = 3,
        Reserved = 4
    }
}
