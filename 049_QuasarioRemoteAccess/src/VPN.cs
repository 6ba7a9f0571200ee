using System;
using System.Windows.Forms;
using Quasario.Client;
using System.IO;

namespace Quasario.RemoteAccess
{
    public delegate void WriteUsernameDelegate(StreamWriter writer);
    public delegate void WritePasswordDelegate(StreamWriter writer);

    public class VPN
    {
        // This is a static instance - only one instance of VPN should ever
        // be created.
        public static readonly VPN Instance = new VPN();

        string m_accountsPath;

        // The OpenVPN object which does the work.
        OpenVPN m_vpn;

        /// <summary>
        /// Chosen site account; the credential handlers read it, so it must be set before
        /// connecting.
        /// </summary>
        public Account account;

        // Private constructor to prevent more than one VPN to be
        // instantiated.
        private VPN()
        {
            // First create the path to the accounts storage.
            m_accountsPath = System.IO.Path.Combine(FileManager.GetApplicationPath(), "Quasario");
            // The folder must exist before the account list can be saved into it.
            if (!System.IO.Directory.Exists(m_accountsPath))
                System.IO.Directory.CreateDirectory(m_accountsPath);
            m_accountsPath = System.IO.Path.Combine(m_accountsPath, "vpnaccounts.xml");

            m_vpn = new OpenVPN();
            // The tunnel client calls these to get the user name and password.
            m_vpn.WriteUsername += new WriteUsernameDelegate(OnWriteUsername);
            m_vpn.WritePassword += new WritePasswordDelegate(OnWritePassword);
        }

        // This property just reports whether or not OpenVPN is installed.
        public bool Installed
        {
            get
            {
                return m_vpn.IsOpenVPNInstalled;
            }
        }

        // The Connect() method prompts for login information and then
        // sets up the connection.
        public bool Connect()
        {
            bool connected = false;
            // First load any existing accounts.
            AccountList accountList = AccountList.Load(m_accountsPath);

            // Prompt for login info.
            LoginForm loginForm = new LoginForm();
            if (loginForm.ShowDialog() != DialogResult.OK)
                return false;
            loginForm.Dispose();

            // Prompt for account.
            AccountForm accountForm = new AccountForm();
            accountForm.AccountList = accountList;
            DialogResult accountResult = accountForm.ShowDialog();
            // The form may have added or edited accounts, so the list is read back before the
            // result is checked.
            accountList = accountForm.AccountList;
            // Save the accounts regardless of whether they selected one or hit Cancel button.
            AccountList.Save(accountList, m_accountsPath);
            // Only Cancel stops here; any other result goes on with the form's selection.
            if (accountResult == DialogResult.Cancel)
                return false;

            // Save the selection.
            account = accountForm.Account;
            accountForm.Dispose();

            // Reestablish a new connection.
            if (account != null)
            {
                // Check to see if we're currently connected.
                if (m_vpn.CurrentStatus == VPNStatus.Connected)
                    Disconnect();

                // Bring up the progress form.
                StatusForm statusForm = new StatusForm(account.Name, m_vpn);
                if (statusForm.ShowDialog() == DialogResult.OK)
                {
                    // Connected successfully.
                    connected = true;
                }
                else
                {
                    // Disconnect may not be necessary in all cases, but
                    // it helps in most.
                    m_vpn.Disconnect();
                }
                statusForm.Dispose();
            }
            // Stays false when no account was chosen or the status form did not return OK.
            return connected;
        }

        public void Disconnect()
        {
            m_vpn.Disconnect();
        }

        void OnWriteUsername(StreamWriter writer)
        {
            // Without a site user, the dealer login is sent instead. Example: user tech and
            // account Lab give tech@Lab@.
            if (String.IsNullOrEmpty(account.User))
                writer.WriteLine(string.Format("{0}@{1}@", C4System.Instance.DealerLogin, account.Name));
            else
                writer.WriteLine(string.Format("{0}@{1}@", account.User, account.Name));
        }

        void OnWritePassword(StreamWriter writer)
        {
            // Must use the same test as the user name so both come from one source.
            if (String.IsNullOrEmpty(account.User))
                writer.WriteLine(Crypto.Decrypt(C4System.Instance.DealerPassword));
            else
                writer.WriteLine(Crypto.Decrypt(account.Password));
        }
    }
}
