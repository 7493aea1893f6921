/*
 * Holds a colour as hue in 0 to 360 degrees and saturation and value in 0 to 100 percent, the form
 * RgbColor.ToHsv gives, and converts it back to RgbColor.
 */
using System;

namespace Valnevex.Imaging
{
    [Serializable]
    public struct HsvColor
    {
        public int Hue;
        public int Saturation;
        public int Value;

        public HsvColor(int hue, int saturation, int value)
        {
            this.Hue = hue;
            this.Saturation = saturation;
            this.Value = value;
        }

        public RgbColor ToRgb()
        {
            // The hue falls in one of six 60 degree sectors; f is how far it lies into its sector.
            double h = (this.Hue % 360) / 60.0;
            double s = this.Saturation / 100.0;
            double v = this.Value / 100.0;
            int sector = (int)Math.Floor(h);
            double f = h - sector;
            double p = v * (1 - s);
            double q = v * (1 - (s * f));
            double t = v * (1 - (s * (1 - f)));
            double r, g, b;

            switch (sector)
            {
                case 0: r = v; g = t; b = p; break;
                case 1: r = q; g = v; b = p; break;
                case 2: r = p; g = v; b = t; break;
                case 3: r = p; g = q; b = v; break;
                case 4: r = t; g = p; b = v; break;
                default: r = v; g = p; b = q; break;
            }

            return new RgbColor((int)Math.Round(r * 255), (int)Math.Round(g * 255), (int)Math.Round(b * 255));
        }
    }
}
