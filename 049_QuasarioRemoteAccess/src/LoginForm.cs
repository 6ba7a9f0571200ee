using System;
using System.Windows.Forms;
using Quasario.Client;

namespace Quasario.RemoteAccess
{
    /// <summary>
    /// Asks for the dealer's account login. OK makes it the program's dealer login, the password
    /// kept encrypted, as the remote connections and the account services read it.
    /// </summary>
    public class LoginForm : Form
    {
        private Label m_userLabel;
        private TextBox m_userTextBox;
        private Label m_passwordLabel;
        private TextBox m_passwordTextBox;
        private Button m_okButton;
        private Button m_cancelButton;

        public LoginForm()
        {
            InitializeComponent();
            m_userTextBox.Text = C4System.Instance.DealerLogin;
        }

        private void m_okButton_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(m_userTextBox.Text))
            {
                MessageBox.Show(this, "Enter the email of your account.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                DialogResult = DialogResult.None;
                return;
            }

            C4System.Instance.DealerLogin = m_userTextBox.Text.Trim();
            C4System.Instance.DealerPassword = Crypto.Encrypt(m_passwordTextBox.Text);
            DialogResult = DialogResult.OK;
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.m_userLabel = new System.Windows.Forms.Label();
            this.m_userTextBox = new System.Windows.Forms.TextBox();
            this.m_passwordLabel = new System.Windows.Forms.Label();
            this.m_passwordTextBox = new System.Windows.Forms.TextBox();
            this.m_okButton = new System.Windows.Forms.Button();
            this.m_cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_userLabel
            // 
            this.m_userLabel.AutoSize = true;
            this.m_userLabel.Location = new System.Drawing.Point(12, 15);
            this.m_userLabel.Name = "m_userLabel";
            this.m_userLabel.Text = "Email:";
            // 
            // m_userTextBox
            // 
            this.m_userTextBox.Location = new System.Drawing.Point(90, 12);
            this.m_userTextBox.Name = "m_userTextBox";
            this.m_userTextBox.Size = new System.Drawing.Size(250, 20);
            this.m_userTextBox.TabIndex = 0;
            // 
            // m_passwordLabel
            // 
            this.m_passwordLabel.AutoSize = true;
            this.m_passwordLabel.Location = new System.Drawing.Point(12, 41);
            this.m_passwordLabel.Name = "m_passwordLabel";
            this.m_passwordLabel.Text = "Password:";
            // 
            // m_passwordTextBox
            // 
            this.m_passwordTextBox.Location = new System.Drawing.Point(90, 38);
            this.m_passwordTextBox.Name = "m_passwordTextBox";
            this.m_passwordTextBox.Size = new System.Drawing.Size(250, 20);
            this.m_passwordTextBox.TabIndex = 1;
            this.m_passwordTextBox.UseSystemPasswordChar = true;
            // 
            // m_okButton
            // 
            this.m_okButton.Location = new System.Drawing.Point(184, 70);
            this.m_okButton.Name = "m_okButton";
            this.m_okButton.Size = new System.Drawing.Size(75, 23);
            this.m_okButton.TabIndex = 2;
            this.m_okButton.Text = "OK";
            this.m_okButton.Click += new System.EventHandler(this.m_okButton_Click);
            // 
            // m_cancelButton
            // 
            this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_cancelButton.Location = new System.Drawing.Point(265, 70);
            this.m_cancelButton.Name = "m_cancelButton";
            this.m_cancelButton.Size = new System.Drawing.Size(75, 23);
            this.m_cancelButton.TabIndex = 3;
            this.m_cancelButton.Text = "Cancel";
            // 
            // LoginForm
            // 
            this.AcceptButton = this.m_okButton;
            this.CancelButton = this.m_cancelButton;
            this.ClientSize = new System.Drawing.Size(352, 105);
            this.Controls.Add(this.m_userLabel);
            this.Controls.Add(this.m_userTextBox);
            this.Controls.Add(this.m_passwordLabel);
            this.Controls.Add(this.m_passwordTextBox);
            this.Controls.Add(this.m_okButton);
            this.Controls.Add(this.m_cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoginForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Account Login";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
