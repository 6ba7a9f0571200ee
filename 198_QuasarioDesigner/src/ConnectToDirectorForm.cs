using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Quasario.Client.Settings;

namespace Quasario.Designer
{
    /// <summary>
    /// File > Connect to Director: asks for the Director's address, port and, if it has one, its
    /// system password. The address list holds the Directors connected to before, newest first;
    /// the port starts at the DirectorPort setting. Remote Access picks a customer's account and
    /// brings up the remote connection to that customer's Director, which is then connected to
    /// here as any other.
    /// </summary>
    public class ConnectToDirectorForm : Form
    {
        public const string DEFAULT_ADDRESS = "127.0.0.1";

        private Label m_addressLabel;
        private ComboBox m_addressComboBox;
        private Label m_portLabel;
        private NumericUpDown m_portUpDown;
        private Label m_passwordLabel;
        private TextBox m_passwordTextBox;
        private Button m_remoteAccessButton;
        private Button m_connectButton;
        private Button m_cancelButton;

        public ConnectToDirectorForm()
        {
            InitializeComponent();

            Settings settings = Settings.Instance;
            foreach (string address in settings.DirectorsIP)
            {
                if (!string.IsNullOrEmpty(address) && !m_addressComboBox.Items.Contains(address))
                    m_addressComboBox.Items.Add(address);
            }
            m_addressComboBox.Text = m_addressComboBox.Items.Count > 0 ? (string)m_addressComboBox.Items[0] : DEFAULT_ADDRESS;
            m_portUpDown.Value = settings.DirectorPort;
        }

        /// <summary>
        /// The host name or IP address. "host:port" typed in the box sets the port as well.
        /// </summary>
        public string Address
        {
            get
            {
                string host;
                int port;
                SplitAddress(m_addressComboBox.Text, out host, out port);
                return host;
            }
            set { m_addressComboBox.Text = value; }
        }

        public int Port
        {
            get
            {
                string host;
                int port;
                SplitAddress(m_addressComboBox.Text, out host, out port);
                return port > 0 ? port : (int)m_portUpDown.Value;
            }
            set { m_portUpDown.Value = Math.Max(m_portUpDown.Minimum, Math.Min(m_portUpDown.Maximum, value)); }
        }

        /// <summary>
        /// Null when the box is left empty.
        /// </summary>
        public string Password
        {
            get { return m_passwordTextBox.Text.Length > 0 ? m_passwordTextBox.Text : null; }
            set { m_passwordTextBox.Text = value ?? string.Empty; }
        }

        private static void SplitAddress(string text, out string host, out int port)
        {
            host = (text ?? string.Empty).Trim();
            port = 0;

            // Only one colon splits off a port, so IPv6 addresses are left whole.
            int colon = host.LastIndexOf(':');
            if (colon > 0 && colon == host.IndexOf(':'))
            {
                int parsed;
                if (int.TryParse(host.Substring(colon + 1), NumberStyles.Integer, CultureInfo.InvariantCulture, out parsed) && parsed > 0 && parsed < 65536)
                {
                    port = parsed;
                    host = host.Substring(0, colon);
                }
            }
        }

        private void OnConnectClick(object sender, EventArgs e)
        {
            if (Address.Length == 0)
            {
                MessageBox.Show(this, "Enter the address of the Director.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                m_addressComboBox.Focus();
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void OnRemoteAccessClick(object sender, EventArgs e)
        {
            Quasario.RemoteAccess.RemoteAccess.Instance.ConnectV2(this);
        }

        private void InitializeComponent()
        {
            this.m_addressLabel = new Label();
            this.m_addressComboBox = new ComboBox();
            this.m_portLabel = new Label();
            this.m_portUpDown = new NumericUpDown();
            this.m_passwordLabel = new Label();
            this.m_passwordTextBox = new TextBox();
            this.m_remoteAccessButton = new Button();
            this.m_connectButton = new Button();
            this.m_cancelButton = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.m_portUpDown)).BeginInit();
            this.SuspendLayout();
            //
            // m_addressLabel
            //
            this.m_addressLabel.Location = new Point(12, 15);
            this.m_addressLabel.Size = new Size(110, 18);
            this.m_addressLabel.Text = "Director &address:";
            this.m_addressLabel.Name = "m_addressLabel";
            //
            // m_addressComboBox
            //
            this.m_addressComboBox.Location = new Point(128, 12);
            this.m_addressComboBox.Size = new Size(220, 21);
            this.m_addressComboBox.Name = "m_addressComboBox";
            this.m_addressComboBox.TabIndex = 0;
            //
            // m_portLabel
            //
            this.m_portLabel.Location = new Point(12, 44);
            this.m_portLabel.Size = new Size(110, 18);
            this.m_portLabel.Text = "&Port:";
            this.m_portLabel.Name = "m_portLabel";
            //
            // m_portUpDown
            //
            this.m_portUpDown.Location = new Point(128, 41);
            this.m_portUpDown.Size = new Size(80, 20);
            this.m_portUpDown.Minimum = 1;
            this.m_portUpDown.Maximum = 65535;
            this.m_portUpDown.Value = Settings.DEFAULT_DIRECTOR_PORT;
            this.m_portUpDown.Name = "m_portUpDown";
            this.m_portUpDown.TabIndex = 1;
            //
            // m_passwordLabel
            //
            this.m_passwordLabel.Location = new Point(12, 72);
            this.m_passwordLabel.Size = new Size(110, 18);
            this.m_passwordLabel.Text = "System pass&word:";
            this.m_passwordLabel.Name = "m_passwordLabel";
            //
            // m_passwordTextBox
            //
            this.m_passwordTextBox.Location = new Point(128, 69);
            this.m_passwordTextBox.Size = new Size(220, 20);
            this.m_passwordTextBox.UseSystemPasswordChar = true;
            this.m_passwordTextBox.Name = "m_passwordTextBox";
            this.m_passwordTextBox.TabIndex = 2;
            //
            // m_remoteAccessButton
            //
            this.m_remoteAccessButton.Location = new Point(12, 104);
            this.m_remoteAccessButton.Size = new Size(110, 23);
            this.m_remoteAccessButton.Text = "&Remote Access...";
            this.m_remoteAccessButton.Name = "m_remoteAccessButton";
            this.m_remoteAccessButton.TabIndex = 5;
            this.m_remoteAccessButton.Click += new EventHandler(this.OnRemoteAccessClick);
            //
            // m_connectButton
            //
            this.m_connectButton.Location = new Point(192, 104);
            this.m_connectButton.Size = new Size(75, 23);
            this.m_connectButton.Text = "Connect";
            this.m_connectButton.Name = "m_connectButton";
            this.m_connectButton.TabIndex = 3;
            this.m_connectButton.Click += new EventHandler(this.OnConnectClick);
            //
            // m_cancelButton
            //
            this.m_cancelButton.DialogResult = DialogResult.Cancel;
            this.m_cancelButton.Location = new Point(273, 104);
            this.m_cancelButton.Size = new Size(75, 23);
            this.m_cancelButton.Text = "Cancel";
            this.m_cancelButton.Name = "m_cancelButton";
            this.m_cancelButton.TabIndex = 4;
            //
            // ConnectToDirectorForm
            //
            this.AcceptButton = this.m_connectButton;
            this.CancelButton = this.m_cancelButton;
            this.ClientSize = new Size(360, 139);
            this.Controls.Add(this.m_addressLabel);
            this.Controls.Add(this.m_addressComboBox);
            this.Controls.Add(this.m_portLabel);
            this.Controls.Add(this.m_portUpDown);
            this.Controls.Add(this.m_passwordLabel);
            this.Controls.Add(this.m_passwordTextBox);
            this.Controls.Add(this.m_remoteAccessButton);
            this.Controls.Add(this.m_connectButton);
            this.Controls.Add(this.m_cancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Connect to Director";
            this.Name = "ConnectToDirectorForm";
            ((System.ComponentModel.ISupportInitialize)(this.m_portUpDown)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
