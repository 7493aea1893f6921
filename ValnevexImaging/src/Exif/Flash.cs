/*
 * Named Exif flash tag values stored as ushort. Each member is a whole tag value and not a single
 * flag, so a number read from a file matches a name only when it equals one of these values
 * exactly. Other numbers still cast to Flash but have no named member.
 */
namespace Valnevex.Imaging.Exif
{
    public enum Flash : ushort
    {
        /// <summary>
        /// The members are listed in rising order from 0x0000 to 0x005F, with gaps between them;
        /// ToString on an unnamed value returns its number.
        /// </summary>
        FlashDidNotFire = 0x0000,
        FlashFired = 0x0001,
        StrobeReturnLightNotDetected = 0x0005,
        StrobeReturnLightDetected = 0x0007,
        FlashFiredCompulsoryFlashMode = 0x0009,
        FlashFiredCompulsoryFlashModeReturnLightDetected = 0x000D,
        FlashDidNotFireCompulsoryFlashMode = 0x000F,
        FlashDidNotFireAutoMode = 0x0010,
        FlashFiredAutoMode = 0x0018,
        FlashFiredAutoModeReturnLightNotDetected = 0x0019,
        FlashFiredAutoModeReturLightDetected = 0x001D,
        NoFlashFunction = 0x001f,
        FlashFiredRedEyeReductionMode = 0x0020,
        FlashFiredRedEyeReductionModeReturnLightNotDetected = 0x0041,
        FlashFiredRedEyeReductionModeReturnLightDetected = 0x0045,
        FlashFiredCompulsoryFlashModeRedEyeReductionMode = 0x0047,
        FlashFiredCompulsoryFlashModeRedEyeReductionModeReturnLightNotDetected = 0x004d,
        FlashFiredCompulsoryFlashModeRedEyeReductionModeReturnLightDetected = 0x004F,
        FlashFiredAutoModeRedEyeReductionMode = 0x0059,
        FlashFiredAutoModeReturnLightNotDetectedRedEyeReductionMode = 0x005D,
        FlashFiredAutoModeReturnLightDetectedRedEyeReductionMode = 0x005F
    }
}
