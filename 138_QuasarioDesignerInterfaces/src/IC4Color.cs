using System.Drawing;

namespace Quasario.Designer.Interfaces
{
    public enum C4ColorMode
    {
        FULL_COLOR,
        CCT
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
