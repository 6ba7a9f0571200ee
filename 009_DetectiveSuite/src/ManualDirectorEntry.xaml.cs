// Written for the detective suite from its caller (ChooseDirector's Manual... button).
using System.Net;
using System.Windows;
using System.Windows.Controls;

namespace DetectiveSuite
{
    /// <summary>
    /// Asks for a Director that discovery does not find: its name and its IP address. OK is
    /// enabled once there is a name and the address is an IP address.
    /// </summary>
    public partial class ManualDirectorEntry : Window
    {
        /// <summary>
        /// Readonly getter for the name entered
        /// </summary>
        public string HostName
        {
            get
            {
                return TextBoxHostName.Text.Trim();
            }
        }

        /// <summary>
        /// Readonly getter for the IP address entered
        /// </summary>
        public string IP
        {
            get
            {
                return TextBoxIP.Text.Trim();
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ManualDirectorEntry()
        {
            InitializeComponent();
            TextBoxHostName.Focus();
        }

        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            IPAddress address;
            ButtonOk.IsEnabled = HostName.Length > 0 && IPAddress.TryParse(IP, out address);
        }

        private void ButtonOk_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
