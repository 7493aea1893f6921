/*
 * A struct of three byte fields, each holding 0 to 255, with no alpha.
 */
namespace Valnevex.Imaging.Analysis
{
    public struct Pixel
    {
        public byte R;
        public byte G;
        public byte B;
    }
}
