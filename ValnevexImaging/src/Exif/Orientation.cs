namespace Valnevex.Imaging.Exif
{
    /// <summary>
    /// Defines image orientation options.
    /// </summary>
    public enum Orientation : ushort
    {
        /// <summary>
        /// Specifies that the image is oriented normally (no changes needed).
        /// </summary>
        Normal = 1,

        /// <summary>
        /// Specifies that the image is oriented 180 degrees clockwise from normal.
        /// </summary>
        Clockwise180 = 3,

        /// <summary>
        /// Specifies that the image is oriented 270 degrees clockwise from normal.
        /// </summary>
        Clockwise270 = 6,

        /// <summary>
        /// Specifies that the image is oriented 90 degrees clockwise from normal.
        /// </summary>
        Clockwise90 = 8,

        /// <summary>
        /// Specifies that the image orientation is unknown or cannot be described by
        /// other options.
        /// </summary>
        Unknown = 9
    }
}
