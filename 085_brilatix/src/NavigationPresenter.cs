/*
 * Copies the NavigationConstants values into an INavigationView. CommandsControl creates the
 * presenter with itself as the view and calls UpdateView in its constructor and again at the start
 * of CreateCommand.
 */
namespace brilatix
{
    public class NavigationPresenter
    {
        private INavigationView _view;
        
        public NavigationPresenter(INavigationView view)
        {
            _view = view;
        }

        /// <summary>
        /// The arrays are assigned by reference, so the view and the constants share the same array
        /// instances.
        /// </summary>
        public void UpdateView()
        {
            _view.DialogDescription = NavigationConstants.UI.SELECT_CAMERA_DESCRIPTION;
            _view.DeviceType = NavigationConstants.DeviceType;
            _view.DevicesDescription = NavigationConstants.UI.SELECT_DEVICES_DESCRIPTION;
            _view.TimeoutOptions = NavigationConstants.UI.TIMEOUT_OPTIONS;
            _view.DeviceFilter = NavigationConstants.UI.DEVICE_FILTER;
            _view.UnsupportedFilter = NavigationConstants.UI.UNSUPPORTED_FILTER;
        }
    }
}
