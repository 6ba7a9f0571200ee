// The sign-in dialogs of the online account (dealer or customer) that CloudManagement shows when
// the account services refuse the stored sign-in.
using System;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Client;

namespace Quasario.Designer.Controls
{
	/// <summary>
	/// Asks for the account's e-mail and password. OK stores them as the sign-in the account
	/// services use (C4System.Instance.DealerLogin, and DealerPassword encrypted); the caller then
	/// authenticates again.
	/// </summary>
	public class AccountSignInForm : Form
	{
		private readonly Label m_promptLabel;
		private readonly TextBox m_emailTextBox;
		private readonly TextBox m_passwordTextBox;
		private readonly Button m_okButton;

		protected AccountSignInForm(string title, string prompt)
		{
			m_promptLabel = new Label();
			Label emailLabel = new Label();
			Label passwordLabel = new Label();
			m_emailTextBox = new TextBox();
			m_passwordTextBox = new TextBox();
			m_okButton = new Button();
			Button cancelButton = new Button();

			SuspendLayout();

			m_promptLabel.Location = new Point(12, 9);
			m_promptLabel.Size = new Size(320, 30);
			m_promptLabel.Text = prompt;

			emailLabel.Location = new Point(12, 48);
			emailLabel.Size = new Size(70, 20);
			emailLabel.Text = "E-mail:";
			m_emailTextBox.Location = new Point(88, 45);
			m_emailTextBox.Size = new Size(244, 20);
			m_emailTextBox.Text = C4System.Instance.DealerLogin;
			m_emailTextBox.TextChanged += OnTextChanged;

			passwordLabel.Location = new Point(12, 77);
			passwordLabel.Size = new Size(70, 20);
			passwordLabel.Text = "Password:";
			m_passwordTextBox.Location = new Point(88, 74);
			m_passwordTextBox.Size = new Size(244, 20);
			m_passwordTextBox.UseSystemPasswordChar = true;
			m_passwordTextBox.TextChanged += OnTextChanged;

			m_okButton.Location = new Point(176, 108);
			m_okButton.Size = new Size(75, 23);
			m_okButton.Text = "OK";
			m_okButton.Click += OnOkClick;

			cancelButton.Location = new Point(257, 108);
			cancelButton.Size = new Size(75, 23);
			cancelButton.Text = "Cancel";
			cancelButton.DialogResult = DialogResult.Cancel;

			ClientSize = new Size(344, 143);
			Controls.AddRange(new Control[] { m_promptLabel, emailLabel, m_emailTextBox, passwordLabel, m_passwordTextBox, m_okButton, cancelButton });
			AcceptButton = m_okButton;
			CancelButton = cancelButton;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = title;

			ResumeLayout(false);
			OnTextChanged(this, EventArgs.Empty);
		}

		private void OnTextChanged(object sender, EventArgs e)
		{
			m_okButton.Enabled = m_emailTextBox.Text.Trim().Length > 0 && m_passwordTextBox.Text.Length > 0;
		}

		private void OnOkClick(object sender, EventArgs e)
		{
			C4System.Instance.DealerLogin = m_emailTextBox.Text.Trim();
			C4System.Instance.DealerPassword = Crypto.Encrypt(m_passwordTextBox.Text);
			// A token of the previous sign-in no longer belongs to this account.
			C4System.Instance.DealerAuthorizationToken = null;
			DialogResult = DialogResult.OK;
			Close();
		}
	}

	/// <summary>
	/// The sign-in of a dealer account.
	/// </summary>
	public class DealerAccountForm : AccountSignInForm
	{
		public DealerAccountForm()
			: base("Dealer Account", "Enter the e-mail and password of your dealer account.")
		{
		}
	}

	/// <summary>
	/// The sign-in of a customer account.
	/// </summary>
	public class CustomerAccountForm : AccountSignInForm
	{
		public CustomerAccountForm()
			: base("Customer Account", "Enter the e-mail and password of your customer account.")
		{
		}
	}
}
