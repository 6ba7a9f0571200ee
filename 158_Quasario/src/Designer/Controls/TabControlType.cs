namespace Quasario.Designer.Controls
{
    public enum TabControlType
    {
		/// <summary>
		/// Header is the default value (0) of this enum.
		/// </summary>
		Header,
        SubHeader,
        Palette,
        // The looks the views ask for besides (a header-like strip, a strip of top tabs, a flat
        // two-tab strip, split-button style tabs and a dialog's tabs).
        HighVisibility,
        Top,
        Top_2_Tab_Flat,
        SplitButton,
        Dialog
    }
}
