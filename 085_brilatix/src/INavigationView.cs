/*
 * Settings that NavigationPresenter pushes into a view: dialog texts, the camera type, timeout
 * choices and the navigator device filters.
 */
namespace brilatix
{
    public interface INavigationView
    {
        string DialogDescription { get; set; }
        string DeviceType { get; set; }
        string DevicesDescription { get; set; }
        TimeInterval[] TimeoutOptions { get; set; }
        string[] DeviceFilter { get; set; }
        string[] UnsupportedFilter { get; set; }
    }
}
