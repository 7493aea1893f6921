/*
 * Holds a colour as three int channels and converts it to a System.Drawing.Color or to HSV.
 * FromHsv hands the reverse conversion to HsvColor.ToRgb. The channels are not clamped, so ToColor
 * throws through Color.FromArgb when a channel is outside 0 to 255.
 */
using System;
using System.Drawing;

namespace Valnevex.Imaging
{
    [Serializable]
    public struct RgbColor
    {
        public int Red;
        public int Green;
        public int Blue;

        public RgbColor(int R, int G, int B)
        {
            this.Red = R;
            this.Green = G;
            this.Blue = B;
        }
		
        public static RgbColor FromHsv(HsvColor hsv)
        {
            return hsv.ToRgb();
        }

        public Color ToColor()
        {
            return Color.FromArgb(this.Red, this.Green, this.Blue);
        }

        public HsvColor ToHsv()
        {
            //Hue in [0,360] degrees.
            //Saturation in [0,100] percent.
            //Value in [0,100] percent.

            double delta; //difference between max and min of r, g, b.
            double min;
            double max;
            double h, s, v;
            // Scales each channel to 0..1 so that min, max and delta are fractions; for example,
            // Red 255 becomes 1.0.
            double r = this.Red / 255.0;
            double g = this.Green / 255.0;
            double b = this.Blue / 255.0;
            min = Math.Min(Math.Min(r, g), b);
            max = Math.Max(Math.Max(r, g), b);
            v = max; //v (value)
            delta = max - min;

            // Greys, black and white have no hue, and the max test also keeps s = delta / max from
            // dividing by zero.
            if (max == 0 || delta == 0)
            {
                s = 0;
                h = 0; //no hue
            }
            else
            {
                s = delta / max;//s (saturation)

                // Before scaling, h falls in -1..5; for example, (255,0,0) gives 0 and (0,255,0)
                // gives 2, which becomes 120 degrees.
                if (r == max)
                    h = ((g - b) / delta); //between yellow and magenta
                else if (g == max)
                    h = 2 + ((b - r) / delta); //between cyan and yellow
                else
                    h = 4 + ((r - g) / delta); //between magenta and cyan
            }

            h *= 60; //convert to degrees.

            // Only the red branch can go below zero: (255,0,128) gives -0.502 * 60 = -30.1, which
            // becomes 329.9.
            if (h < 0)
                h += 360;

            // The casts truncate, so (255,0,128) yields hue 329, saturation 100 and value 100.
            return new HsvColor((int) h, (int) (s*100), (int) (v*100));
        }

        public override string ToString()
        {
            return string.Format("({0}, {1}, {2})", this.Red, this.Green, this.Blue);
        }
    }
}
