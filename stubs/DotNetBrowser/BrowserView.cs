// Stand-in for DotNetBrowser: a Chromium browser engine; its Windows Forms view is a plain white control that shows no page.
using System.Drawing;
using System.Windows.Forms;
using DotNetBrowser.Browser;

namespace DotNetBrowser.WinForms
{
    public class BrowserView : Control
    {
        private IBrowser _browser;

        public BrowserView()
        {
            BackColor = Color.White;
        }

        /// <summary>Ties the view to a browser; the view stays blank whatever the browser loads.</summary>
        public void InitializeFrom(IBrowser browser)
        {
            _browser = browser;
        }
    }
}
