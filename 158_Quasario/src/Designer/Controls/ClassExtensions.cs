// The colour extension used by the pickers (Color.ToHsv in RgbPickerComposite and
// CustomColorDialog).
using System;
using System.Drawing;

namespace Quasario.Designer.Controls
{
    public static class ClassExtensions
    {
        /// <summary>
        /// Splits a colour into hue (0 to 360 degrees), saturation (0 to 1) and value (0 to 1),
        /// the ranges Utility.FromHsv takes back. Alpha is ignored. A grey gives hue 0 and
        /// saturation 0, and black also gives value 0.
        /// </summary>
        public static void ToHsv(this Color color, out double hue, out double saturation, out double value)
        {
            double r = color.R / 255.0;
            double g = color.G / 255.0;
            double b = color.B / 255.0;
            double max = Math.Max(r, Math.Max(g, b));
            double min = Math.Min(r, Math.Min(g, b));
            double delta = max - min;

            value = max;
            saturation = max <= 0 ? 0.0 : delta / max;

            if (delta <= 0)
            {
                hue = 0.0;
            }
            else if (max == r)
            {
                hue = 60.0 * (((g - b) / delta) % 6.0);
            }
            else if (max == g)
            {
                hue = 60.0 * (((b - r) / delta) + 2.0);
            }
            else
            {
                hue = 60.0 * (((r - g) / delta) + 4.0);
            }

            if (hue < 0.0)
            {
                hue += 360.0;
            }
        }
    }
}
