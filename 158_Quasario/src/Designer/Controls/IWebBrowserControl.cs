// The browser control contract shared by WebBrowserControl and its users (051_QuasarioReports
// UpgradeReportControl, 198_QuasarioDesigner FeedbackForm).
using System;

namespace Quasario.Designer.Controls
{
    public interface IWebBrowserControl
    {
        /// <summary>The page shown; setting it loads the page.</summary>
        string Url { get; set; }

        event Action<ConsoleMessage> ConsoleMessage;

        void Reload(bool ignoreCache = false);

        void DisplayMessage(string message, string fontFamily = "Roboto, serif", string color = "#90a4ae");

        void DisplaySpinner(string color = "#90a4ae");
    }
}
