/*
 * Contract for operations that take a destination and a source Surface, each with an offset, over
 * a roiSize area or a scanLength run.
 */
using System.Drawing;

namespace Valnevex.Imaging
{
    public interface IPixelOp
    {
        void Apply(Surface dst, Point dstOffset, Surface src, Point srcOffset, Size roiSize);

        void ApplyBase(Surface dst, Point dstOffset, Surface src, Point srcOffset, Size roiSize);
        void Apply(Surface dst, Point dstOffset, Surface src, Point srcOffset, int scanLength);
    }
}
