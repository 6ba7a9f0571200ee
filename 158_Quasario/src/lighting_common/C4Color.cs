// The light colour of the lighting pages (namespace lighting_common), used by ConvertColorDialog and
// 044_lightv2. It lives here because ConvertColorDialog needs it and no part below 158 has that
// namespace.
using System;
using System.ComponentModel;
using System.Drawing;
using Quasario.Designer.Interfaces;

namespace lighting_common
{
    /// <summary>
    /// A light colour as CIE 1931 chromaticity (x, y) together with the mode it was chosen in.
    /// X and Y are the same coordinates as x and y, settable for the designer.
    /// </summary>
    public class C4Color : IC4Color
    {
        // sRGB (D65) to XYZ and back.
        private static readonly double[,] RgbToXyz =
        {
            { 0.4124, 0.3576, 0.1805 },
            { 0.2126, 0.7152, 0.0722 },
            { 0.0193, 0.1192, 0.9505 },
        };

        private static readonly double[,] XyzToRgb =
        {
            {  3.2406, -1.5372, -0.4986 },
            { -0.9689,  1.8758,  0.0415 },
            {  0.0557, -0.2040,  1.0570 },
        };

        public C4Color()
        {
            // D65 white, the colour of full-brightness white on a colour light.
            X = 0.3127;
            Y = 0.3290;
            Mode = C4ColorMode.FULL_COLOR;
        }

        /// <summary>
        /// The chromaticity of an sRGB colour, in the given mode (044 lightv2's pages start their
        /// pickers from the light's current colour this way).
        /// </summary>
        public C4Color(Color color, C4ColorMode mode) : this()
        {
            fromRGB(color.R, color.G, color.B, 255d);
            Mode = mode;
        }

        [DefaultValue(C4ColorMode.FULL_COLOR)]
        public C4ColorMode Mode { get; set; }

        public double X { get; set; }

        public double Y { get; set; }

        [Browsable(false)]
        public double x => X;

        [Browsable(false)]
        public double y => Y;

        /// <summary>
        /// Sets the chromaticity from red, green and blue channels given on a 0 to scale range
        /// (255 for bytes). Black has no chromaticity and keeps the current one.
        /// </summary>
        public void fromRGB(double red, double green, double blue, double scale)
        {
            double r = ToLinear(red / scale);
            double g = ToLinear(green / scale);
            double b = ToLinear(blue / scale);

            double cx = RgbToXyz[0, 0] * r + RgbToXyz[0, 1] * g + RgbToXyz[0, 2] * b;
            double cy = RgbToXyz[1, 0] * r + RgbToXyz[1, 1] * g + RgbToXyz[1, 2] * b;
            double cz = RgbToXyz[2, 0] * r + RgbToXyz[2, 1] * g + RgbToXyz[2, 2] * b;
            double sum = cx + cy + cz;
            if (sum <= 0)
                return;

            X = cx / sum;
            Y = cy / sum;
            Mode = C4ColorMode.FULL_COLOR;
        }

        /// <summary>
        /// The colour at full brightness: the brightest sRGB colour with this chromaticity.
        /// </summary>
        public Color ToColor()
        {
            if (Y <= 0)
                return Color.Black;

            double cx = X / Y;
            double cy = 1.0;
            double cz = (1.0 - X - Y) / Y;

            double r = XyzToRgb[0, 0] * cx + XyzToRgb[0, 1] * cy + XyzToRgb[0, 2] * cz;
            double g = XyzToRgb[1, 0] * cx + XyzToRgb[1, 1] * cy + XyzToRgb[1, 2] * cz;
            double b = XyzToRgb[2, 0] * cx + XyzToRgb[2, 1] * cy + XyzToRgb[2, 2] * cz;

            // Colours outside the sRGB gamut are clipped, then scaled so the largest channel is 1.
            r = Math.Max(0, r);
            g = Math.Max(0, g);
            b = Math.Max(0, b);
            double max = Math.Max(r, Math.Max(g, b));
            if (max <= 0)
                return Color.Black;

            return Color.FromArgb(255, ToByte(r / max), ToByte(g / max), ToByte(b / max));
        }

        /// <summary>
        /// Correlated colour temperature in kelvin by McCamy's approximation, e.g. D65 white
        /// (0.3127, 0.3290) gives about 6500.
        /// </summary>
        public int toCCT()
        {
            double n = (X - 0.3320) / (0.1858 - Y);
            double cct = 449.0 * n * n * n + 3525.0 * n * n + 6823.3 * n + 5520.33;
            return (int)Math.Round(cct);
        }

        /// <summary>
        /// Hue in degrees (0 to 360), saturation and value in percent (0 to 100), from channels
        /// given on a 0 to scale range.
        /// </summary>
        public static void getHSVFromRGB(double red, double green, double blue, double scale, out double hue, out double saturation, out double value)
        {
            double r = red / scale;
            double g = green / scale;
            double b = blue / scale;
            double max = Math.Max(r, Math.Max(g, b));
            double min = Math.Min(r, Math.Min(g, b));
            double delta = max - min;

            if (delta <= 0)
                hue = 0;
            else if (max == r)
                hue = 60.0 * (((g - b) / delta) % 6.0);
            else if (max == g)
                hue = 60.0 * (((b - r) / delta) + 2.0);
            else
                hue = 60.0 * (((r - g) / delta) + 4.0);
            if (hue < 0)
                hue += 360.0;

            saturation = max <= 0 ? 0 : delta / max * 100.0;
            value = max * 100.0;
        }

        public override string ToString()
        {
            return Mode == C4ColorMode.CCT ? toCCT() + "K" : string.Format("({0:0.0000}, {1:0.0000})", X, Y);
        }

        private static double ToLinear(double channel)
        {
            channel = Math.Max(0, Math.Min(1, channel));
            return channel <= 0.04045 ? channel / 12.92 : Math.Pow((channel + 0.055) / 1.055, 2.4);
        }

        private static int ToByte(double linear)
        {
            double c = linear <= 0.0031308 ? 12.92 * linear : 1.055 * Math.Pow(linear, 1.0 / 2.4) - 0.055;
            return (int)Math.Round(Math.Max(0, Math.Min(1, c)) * 255.0);
        }
    }
}
