// The window that shows one page in a WebBrowserControl (used for the remote debugging page).
using System.Drawing;
using System.Windows.Forms;

namespace Quasario.Designer.Controls
{
    public class WebBrowserForm : Form
    {
        private readonly WebBrowserControl m_browser;

        /// <summary>
        /// Opens url in a browser whose data is kept under storageLocation.
        /// </summary>
        public WebBrowserForm(string url, string storageLocation)
        {
            m_browser = new WebBrowserControl(storageLocation);
            m_browser.Dock = DockStyle.Fill;
            m_browser.Name = "m_browser";

            this.ClientSize = new Size(1024, 700);
            this.Controls.Add(m_browser);
            this.Icon = Utility.LoadApplicationIcon();
            this.Name = "WebBrowserForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = url;

            m_browser.Url = url;
        }
    }
}
