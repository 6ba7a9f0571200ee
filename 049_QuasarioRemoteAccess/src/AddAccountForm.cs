using System;
using System.Windows.Forms;

namespace Quasario.RemoteAccess
{
    /// <summary>
    /// Adds a remote account by hand, or edits NewAccount in place when it is set before the
    /// dialog is shown. A blank user leaves the dealer's own login to be used; the password is kept
    /// encrypted.
    /// </summary>
    public class AddAccountForm : Form
    {
        private Account m_account;
        private Label m_nameLabel;
        private TextBox m_nameTextBox;
        private Label m_userLabel;
        private TextBox m_userTextBox;
        private Label m_passwordLabel;
        private TextBox m_passwordTextBox;
        private Button m_okButton;
        private Button m_cancelButton;

        public AddAccountForm()
        {
            InitializeComponent();
        }

        public Account NewAccount
        {
            get { return m_account; }
            set
            {
                m_account = value;
                if (m_account != null)
                {
                    Text = "Edit Remote Account";
                    m_nameTextBox.Text = m_account.Name;
                    m_userTextBox.Text = m_account.User;
                    m_passwordTextBox.Text = Crypto.Decrypt(m_account.Password) ?? string.Empty;
                }
            }
        }

        private void m_okButton_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(m_nameTextBox.Text))
            {
                MessageBox.Show(this, "Enter the name of the account.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                DialogResult = DialogResult.None;
                return;
            }

            if (m_account == null)
            {
                m_account = new Account { ManualAdd = true };
            }

            m_account.Name = m_nameTextBox.Text.Trim();
            m_account.User = m_userTextBox.Text.Trim();
            m_account.Password = Crypto.Encrypt(m_passwordTextBox.Text) ?? string.Empty;
            DialogResult = DialogResult.OK;
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.m_nameLabel = new System.Windows.Forms.Label();
            this.m_nameTextBox = new System.Windows.Forms.TextBox();
            this.m_userLabel = new System.Windows.Forms.Label();
            this.m_userTextBox = new System.Windows.Forms.TextBox();
            this.m_passwordLabel = new System.Windows.Forms.Label();
            this.m_passwordTextBox = new System.Windows.Forms.TextBox();
            this.m_okButton = new System.Windows.Forms.Button();
            this.m_cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_nameLabel
            // 
            this.m_nameLabel.AutoSize = true;
            this.m_nameLabel.Location = new System.Drawing.Point(12, 15);
            this.m_nameLabel.Name = "m_nameLabel";
            this.m_nameLabel.Text = "Account:";
            // 
            // m_nameTextBox
            // 
            this.m_nameTextBox.Location = new System.Drawing.Point(90, 12);
            this.m_nameTextBox.Name = "m_nameTextBox";
            this.m_nameTextBox.Size = new System.Drawing.Size(250, 20);
            this.m_nameTextBox.TabIndex = 0;
            // 
            // m_userLabel
            // 
            this.m_userLabel.AutoSize = true;
            this.m_userLabel.Location = new System.Drawing.Point(12, 41);
            this.m_userLabel.Name = "m_userLabel";
            this.m_userLabel.Text = "Username:";
            // 
            // m_userTextBox
            // 
            this.m_userTextBox.Location = new System.Drawing.Point(90, 38);
            this.m_userTextBox.Name = "m_userTextBox";
            this.m_userTextBox.Size = new System.Drawing.Size(250, 20);
            this.m_userTextBox.TabIndex = 1;
            // 
            // m_passwordLabel
            // 
            this.m_passwordLabel.AutoSize = true;
            this.m_passwordLabel.Location = new System.Drawing.Point(12, 67);
            this.m_passwordLabel.Name = "m_passwordLabel";
            this.m_passwordLabel.Text = "Password:";
            // 
            // m_passwordTextBox
            // 
            this.m_passwordTextBox.Location = new System.Drawing.Point(90, 64);
            this.m_passwordTextBox.Name = "m_passwordTextBox";
            this.m_passwordTextBox.Size = new System.Drawing.Size(250, 20);
            this.m_passwordTextBox.TabIndex = 2;
            this.m_passwordTextBox.UseSystemPasswordChar = true;
            // 
            // m_okButton
            // 
            this.m_okButton.Location = new System.Drawing.Point(184, 96);
            this.m_okButton.Name = "m_okButton";
            this.m_okButton.Size = new System.Drawing.Size(75, 23);
            this.m_okButton.TabIndex = 3;
            this.m_okButton.Text = "OK";
            this.m_okButton.Click += new System.EventHandler(this.m_okButton_Click);
            // 
            // m_cancelButton
            // 
            this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_cancelButton.Location = new System.Drawing.Point(265, 96);
            this.m_cancelButton.Name = "m_cancelButton";
            this.m_cancelButton.Size = new System.Drawing.Size(75, 23);
            this.m_cancelButton.TabIndex = 4;
            this.m_cancelButton.Text = "Cancel";
            // 
            // AddAccountForm
            // 
            this.AcceptButton = this.m_okButton;
            this.CancelButton = this.m_cancelButton;
            this.ClientSize = new System.Drawing.Size(352, 131);
            this.Controls.Add(this.m_nameLabel);
            this.Controls.Add(this.m_nameTextBox);
            this.Controls.Add(this.m_userLabel);
            this.Controls.Add(this.m_userTextBox);
            this.Controls.Add(this.m_passwordLabel);
            this.Controls.Add(this.m_passwordTextBox);
            this.Controls.Add(this.m_okButton);
            this.Controls.Add(this.m_cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddAccountForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Remote Account";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
