namespace Valnevex.Imaging.Exif
{
    /// <summary>
    /// Exif sharpness codes stored as ushort: normal, soft and hard, then Reserved at 3.
    /// </summary>
    public enum SharpnessOptions : ushort
    {
        Normal = 0,
        Soft = 1,
        Hard = 2,
        Reserved = 3
    }
}
