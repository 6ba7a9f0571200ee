/*
 * Delegate types for callbacks that refresh or show zone information.
 */
namespace security
{
    public delegate void UpdateZoneInfoDisplayHandler();
    /// <summary>
    /// The flag tells the display whether to offer a continue button.
    /// </summary>
    public delegate void ZoneDisplayer(bool ShowContinueButton);
}
