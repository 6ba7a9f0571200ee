using System.Drawing;

namespace Quasario.Designer.Interfaces
{
    public enum C4ColorMode
    {
        FULL_COLOR,
        CCT,
        // The names the light proxy's pages (044 lightv2) give the same modes: a colour by its
        // chromaticity (x, y), and a colour temperature.
        XY = FULL_COLOR,
        xyY = FULL_COLOR,
        COLOR_MODE_XY = FULL_COLOR,
        COLOR_MODE_CCT = CCT
    }

    /// <summary>
    /// A light colour given by the X and Y coordinates together with a mode.
    /// </summary>
    public interface IC4Color
    {
        double X { get; }
        double Y { get; }

        /// <summary>
        /// In CCT mode toCCT is the reading that counts; in full colour mode it is ToColor.
        /// </summary>
        C4ColorMode Mode { get; }

        Color ToColor();

        int toCCT();
    }
}
