using System;
using System.Windows.Forms;

namespace Quasario.RemoteAccess.UIv2
{
    /// <summary>
    /// Asks for the account login the lookup uses; ShowError tells that the last sign-in with it
    /// failed. OK is offered only when both fields hold text.
    /// </summary>
    public class EditLoginForm : Form
    {
        private Label _userNameLabel;
        private TextBox _userNameText;
        private Label _passwordLabel;
        private TextBox _passwordText;
        private Label _errorLabel;
        private Button _okButton;
        private Button _cancelButton;

        public EditLoginForm()
        {
            InitializeComponent();
        }

        public string UserName
        {
            get => _userNameText.Text;
            set => _userNameText.Text = value ?? string.Empty;
        }

        public string Password
        {
            get => _passwordText.Text;
            set => _passwordText.Text = value ?? string.Empty;
        }

        public bool ShowError
        {
            get => _errorLabel.Visible;
            set => _errorLabel.Visible = value;
        }

        private void InputChangedHandler(object sender, EventArgs e)
        {
            _okButton.Enabled = !string.IsNullOrWhiteSpace(_userNameText.Text) && !string.IsNullOrEmpty(_passwordText.Text);
        }

        private void InitializeComponent()
        {
            _userNameLabel = new Label();
            _userNameText = new TextBox();
            _passwordLabel = new Label();
            _passwordText = new TextBox();
            _errorLabel = new Label();
            _okButton = new Button();
            _cancelButton = new Button();
            SuspendLayout();
            // 
            // _userNameLabel
            // 
            _userNameLabel.AutoSize = true;
            _userNameLabel.Location = new System.Drawing.Point(12, 15);
            _userNameLabel.Name = "_userNameLabel";
            _userNameLabel.Text = "Email:";
            // 
            // _userNameText
            // 
            _userNameText.Location = new System.Drawing.Point(90, 12);
            _userNameText.Name = "_userNameText";
            _userNameText.Size = new System.Drawing.Size(250, 20);
            _userNameText.TabIndex = 0;
            _userNameText.TextChanged += InputChangedHandler;
            // 
            // _passwordLabel
            // 
            _passwordLabel.AutoSize = true;
            _passwordLabel.Location = new System.Drawing.Point(12, 41);
            _passwordLabel.Name = "_passwordLabel";
            _passwordLabel.Text = "Password:";
            // 
            // _passwordText
            // 
            _passwordText.Location = new System.Drawing.Point(90, 38);
            _passwordText.Name = "_passwordText";
            _passwordText.Size = new System.Drawing.Size(250, 20);
            _passwordText.TabIndex = 1;
            _passwordText.UseSystemPasswordChar = true;
            _passwordText.TextChanged += InputChangedHandler;
            // 
            // _errorLabel
            // 
            _errorLabel.AutoSize = true;
            _errorLabel.ForeColor = System.Drawing.Color.Red;
            _errorLabel.Location = new System.Drawing.Point(12, 68);
            _errorLabel.Name = "_errorLabel";
            _errorLabel.Text = "Authentication failed. Check the email and password.";
            _errorLabel.Visible = false;
            // 
            // _okButton
            // 
            _okButton.DialogResult = DialogResult.OK;
            _okButton.Enabled = false;
            _okButton.Location = new System.Drawing.Point(184, 92);
            _okButton.Name = "_okButton";
            _okButton.Size = new System.Drawing.Size(75, 23);
            _okButton.TabIndex = 2;
            _okButton.Text = "OK";
            // 
            // _cancelButton
            // 
            _cancelButton.DialogResult = DialogResult.Cancel;
            _cancelButton.Location = new System.Drawing.Point(265, 92);
            _cancelButton.Name = "_cancelButton";
            _cancelButton.Size = new System.Drawing.Size(75, 23);
            _cancelButton.TabIndex = 3;
            _cancelButton.Text = "Cancel";
            // 
            // EditLoginForm
            // 
            AcceptButton = _okButton;
            CancelButton = _cancelButton;
            ClientSize = new System.Drawing.Size(352, 127);
            Controls.Add(_userNameLabel);
            Controls.Add(_userNameText);
            Controls.Add(_passwordLabel);
            Controls.Add(_passwordText);
            Controls.Add(_errorLabel);
            Controls.Add(_okButton);
            Controls.Add(_cancelButton);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "EditLoginForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Account Login";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
