namespace Quasario.Designer.Controls
{
    public enum TabControlType
    {
		/// <summary>
		/// Header is the default value (0) of this enum.
		/// </summary>
		Header,
        SubHeader,
        Palette
    }
}
