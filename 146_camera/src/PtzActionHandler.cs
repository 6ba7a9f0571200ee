/*
 * Event handler signature whose arguments name one pan, tilt, zoom or Home action.
 */
namespace camera
{
    public delegate void PtzActionHandler(object sender, PtzActionEventArgs args);
}
