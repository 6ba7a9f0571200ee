// Written for this part from its caller (ControlControl.CreateControlFromScreen): the navigator
// screen shown for a missing or unsupported screen, saying why.
using System.Drawing;
using System.Windows.Forms;

namespace media_service.Screens
{
    public class Error : UserControl, INavigatorScreen
    {
        private readonly Label labelMessage;
        private Screen m_screen;

        public Error(string message)
        {
            labelMessage = new Label();
            labelMessage.Dock = DockStyle.Fill;
            labelMessage.TextAlign = ContentAlignment.MiddleCenter;
            labelMessage.Name = "labelMessage";
            labelMessage.Text = message;
            Controls.Add(labelMessage);
            Name = "Error";
        }

        #region INavigatorScreen implementation
        public void Init(Screen screen, CommandParamSource data, INavigatorBrowser browser)
        {
            m_screen = screen;
        }

        /// <summary>
        /// The message never changes, so there is nothing to fetch again.
        /// </summary>
        public void RefreshData()
        {
        }

        void INavigatorScreen.Show() { this.Show(); }
        void INavigatorScreen.Hide() { this.Hide(); }

        public Screen Screen { get { return m_screen; } }
        #endregion
    }
}
