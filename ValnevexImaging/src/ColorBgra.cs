/*
 * One pixel of a Surface as four bytes in blue, green, red, alpha order.
 */
using System;

namespace Valnevex.Imaging
{
    [Serializable]
    public struct ColorBgra
    {
        public byte B;
        public byte G;
        public byte R;
        public byte A;
    }
}
