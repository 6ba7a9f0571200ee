/*
 * Checks, using a Moq mock of the view, that UpdateView assigns each of the six INavigationView
 * properties its NavigationConstants value.
 */
using System.Collections.Generic;
using NUnit.Framework;
using Moq;

namespace brilatix
{

    [TestFixture]
    public class NavigationPresenterTests
    {
        private NavigationPresenter _presenter;
        private Mock<INavigationView> _view;
        [SetUp]
        public void SetUp()
        {
            // A default loose mock only records the property sets, so the VerifySet calls below
            // check them afterwards.
            _view = new Mock<INavigationView>();
            _presenter = new NavigationPresenter(_view.Object);
        }

        [Test]
        public void UpdateView()
        {
            _presenter.UpdateView();

            _view.VerifySet(v => v.DialogDescription = NavigationConstants.UI.SELECT_CAMERA_DESCRIPTION);
            _view.VerifySet(v => v.DevicesDescription = It.Is<string>(NavigationConstants.UI.SELECT_DEVICES_DESCRIPTION, EqualityComparer<string>.Default));
            // EqualityComparer<string[]>.Default compares arrays by reference, so this passes only
            // because the presenter assigns the very same array instance.
            _view.VerifySet(v => v.DeviceFilter = It.Is<string[]>(NavigationConstants.UI.DEVICE_FILTER, EqualityComparer<string[]>.Default));
            _view.VerifySet(v => v.UnsupportedFilter = It.Is<string[]>(NavigationConstants.UI.UNSUPPORTED_FILTER, EqualityComparer<string[]>.Default));
            _view.VerifySet(v => v.DeviceType = It.Is<string>(NavigationConstants.DeviceType, EqualityComparer<string>.Default));
            _view.VerifySet(v => v.TimeoutOptions = It.Is<TimeInterval[]>(NavigationConstants.UI.TIMEOUT_OPTIONS, EqualityComparer<TimeInterval[]>.Default));
            // VerifyAll checks only expectations declared with Setup; none are declared here, so
            // the VerifySet calls do the real checking.
            _view.VerifyAll();
        }
    }
}
