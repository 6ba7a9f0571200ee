// The pop-up policy the program's browsers share (BrowserFactory and OpenPopupHandler:
// CreatePopupHandler.Create).
using DotNetBrowser.Browser.Handlers;

namespace Quasario.Designer.Controls
{
    /// <summary>
    /// Lets every page open its pop-ups; OpenPopupHandler then shows them in their own window.
    /// </summary>
    public static class CreatePopupHandler
    {
        public static CreatePopupResponse Create(CreatePopupParameters parameters)
        {
            return CreatePopupResponse.Create();
        }
    }
}
