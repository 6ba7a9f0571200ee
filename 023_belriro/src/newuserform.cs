/*
 * Shows a modal dialog that collects a username, a password and its confirmation, and enables the
 * OK-returning Create button only while all three pass validation. Every text change in the three
 * boxes calls ValidateControl, which runs the username, password and match checks in that order
 * and shows the first failure's message. Callers set UsedNames, ChangePassword, Title and
 * ButtonTitle before the form loads, because the Load handler applies them only once. Username
 * keystrokes are also filtered, so only letters, digits, underscores and control keys reach the
 * box.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;

using Quasario.Designer.Interfaces;

namespace belriro
{
    public class NewUserForm : Quasario.Client.Settings.SizeManagedForm
	{
		#region "Fields"

		private System.Windows.Forms.Button cancelButton_;
		private System.Windows.Forms.Button createButton_;
		private System.Windows.Forms.TextBox usernameTextBox_;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox passwordTextBox_;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox messageTextBox_;
		private System.Windows.Forms.TextBox confirmPasswordTextBox_;
		private System.Windows.Forms.Label label3;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Names the username may not take; the check trims the typed name and ignores case. The
        /// setter replaces the list reference rather than copying it.
        /// </summary>
        private List<string> usedNames_ = new List<string>();

        #endregion

		#region "Properties"

		public NewUserForm()
        {
            // Runs before the property defaults, so the text boxes exist before Username or
            // Password can be read or set.
            InitializeComponent();
            ChangePassword = false;
            Title = "";
            ButtonTitle = "";
        }

        private void NewUserForm_Load(object sender, EventArgs e)
		{
			// In password-change mode the username is locked and Create stays disabled until the
			// passwords validate.
			if (ChangePassword == true)
			{
				usernameTextBox_.ReadOnly = true;
				usernameTextBox_.TabStop = false;
				createButton_.Enabled = false;
			}
			// An empty Title or ButtonTitle keeps the designer captions ("Create New User..." and
			// "Create").
			if (Title.Length > 0)
			{
				this.Text = Title;
			}
			if (ButtonTitle.Length > 0)
			{
				createButton_.Text = ButtonTitle;
			}
		}


        public List<string> UsedNames
        {
            get { return usedNames_; }
            set { usedNames_ = value; }
        }

        public string Username
        {
            get
            {
                return usernameTextBox_.Text;
            }
            internal set
            {
                usernameTextBox_.Text = value;
            }
        }

        public string Password
        {
            get
            {
                return passwordTextBox_.Text;
            }
            internal set
            {
                passwordTextBox_.Text = value;
            }
        }

        public bool ChangePassword { get; internal set; }

		public string Title { get; internal set; }

		public string ButtonTitle { get; internal set; }

		#endregion

		#region "Methods"

		private void ValidateControl()
        {
            string errorMessage = string.Empty;
            
            // The checks short-circuit, so errorMessage holds only the first failing check's text;
            // later checks do not run.
            if (!ValideUser(usernameTextBox_.Text, out errorMessage) ||
                !ValidePassword(passwordTextBox_.Text, out errorMessage) ||
                !PasswordsMatch(out errorMessage))
            {
                // Validation Failed
                messageTextBox_.Text = errorMessage;
                // Disabling here means Enter, which is wired to Create as the AcceptButton, cannot
                // close the dialog with OK while input is invalid.
                createButton_.Enabled = false;
                return;
            }

            // Validation Passed
            messageTextBox_.Clear();
            createButton_.Enabled = true;
        }

		/// <summary>
		/// Validates a username.
		/// </summary>
		/// <param name="username">The username.</param>
		/// <param name="ErrorMessage">When the usernmae is not valid, this will contain the error message.</param>
		/// <returns>returns whether the username is valid.</returns>
		private bool ValideUser(string username, out string ErrorMessage)
        {
            ErrorMessage = string.Empty;

            if (string.IsNullOrWhiteSpace(username))
            {
                ErrorMessage = "username must not be empty.";
                // The button is also disabled here, so the username check blocks Create even when
                // it is called outside ValidateControl.
                createButton_.Enabled = false;
                return false;
            }

            string tempUsername = usernameTextBox_.Text.Trim();
            // Comparison is case-insensitive after trimming, e.g. " Admin " is rejected when the
            // list holds "admin".
            if (usedNames_.Contains(tempUsername, StringComparer.OrdinalIgnoreCase))
            {
                ErrorMessage = "This user already exists or is not allowed.";
                createButton_.Enabled = false;
                return false;
            }

            return true;
        }

		/// <summary>
		/// Validates a password.
		/// </summary>
		/// <param name="password">The password.</param>
		/// <param name="ErrorMessage">When the password is not valid, this will contain the error message.</param>
		/// <returns>returns whether the password is valid.</returns>
		private bool ValidePassword(string password, out string ErrorMessage)
        {
            ErrorMessage = string.Empty;

            if (string.IsNullOrWhiteSpace(password))
            {
                ErrorMessage = "Password must not be empty.";
                return false;
            }

            // Each pattern needs only one match anywhere in the password, not a match of the whole
            // string.
            Regex numbers = new Regex(@"[0-9]+");
            Regex caps = new Regex(@"[A-Z]+");
            Regex eightCharacters = new Regex(@".{8,}");
            Regex lower = new Regex(@"[a-z]+");
            Regex special = new Regex(@"[!@#$%^&*()_+=\[{\]};:<>|./?,-]");

            // The order of these checks decides the message, e.g. "abc" reports length, "abcdefgh"
            // reports a missing upper case letter, and "Abcdefgh" reports a missing number.
            if (!eightCharacters.IsMatch(password))
            {
                ErrorMessage = "Password must be at least 8 characters.";
                return false;
            }

            if (!lower.IsMatch(password))
            {
                ErrorMessage = "Password should contain at least one lower case letter.";
                return false;
            }

            if (!caps.IsMatch(password))
            {
                ErrorMessage = "Password should contain at least one upper case letter.";
                return false;
            }

            if (!numbers.IsMatch(password))
            {
                ErrorMessage = "Password should contain at least one number.";
                return false;
            }

            // For example "Passw0rd" passes every earlier check but fails here, while "Passw0rd!"
            // passes all of them.
            if (!special.IsMatch(password))
            {
                ErrorMessage = "Password should contain at least one special character.";
                return false;
            }

            return true;
        }

		/// <summary>
		/// Validates the password and confirmation are the same.
		/// </summary>
		/// <param name="errorMessage">When the passwords are not the same, this contains the error message.</param>
		/// <returns>returns whether the passwords match.</returns>
		private bool PasswordsMatch(out string errorMessage)
        {
            errorMessage = string.Empty;

            // An empty confirmation or a password shorter than eight characters is reported as a
            // mismatch. The comparison is ordinal and case-sensitive.
            if (confirmPasswordTextBox_.Text.Length == 0 ||
                !confirmPasswordTextBox_.Text.Equals(passwordTextBox_.Text) ||
                passwordTextBox_.Text.Length < 8 ||
                string.IsNullOrWhiteSpace(passwordTextBox_.Text))
            {
                errorMessage = "Passwords do not match.";
                return false;
            }

            return true;
        }

		/// <summary>
		/// Control characters are allowed so that keys such as Backspace still edit the box.
		/// </summary>
		private bool IsValidCharacter(char c)
		{
			bool isValidCharacter = false;
			// allow all control characters, letters and digits
			// also allow the underscore character
			if (char.IsControl(c) || char.IsLetterOrDigit(c) || c == '_')
			{
				isValidCharacter = true;
			}

			return isValidCharacter;
		}
		#endregion

		#region OnChange Events

		//when passwords change we know they are not the same because we are starting to
		//modify the passwords again, so we want to clear the confirm password box and re-validate
		private void passwordTextBox__TextChanged(object sender, EventArgs e)
        {
            // Validation runs before the confirmation is cleared. Clearing a non-empty
            // confirmation raises its TextChanged event, which validates again and leaves Create
            // disabled until the password is re-entered.
            ValidateControl();

            // if the main password changes then the comfirm password does not match
            // So clear the contents
            confirmPasswordTextBox_.Clear();
        }
        private void confirmPasswordTextBox__TextChanged(object sender, EventArgs e)
        {
            ValidateControl();
        }
        private void usernameTextBox__TextChanged(object sender, EventArgs e)
        {
            ValidateControl();
        }

        private void usernameTextBox__KeyPress(object sender, KeyPressEventArgs e)
        {
            // Setting Handled to true discards the keystroke, so a character such as a space or a
            // hyphen never reaches the username box.
            e.Handled = !IsValidCharacter(e.KeyChar);
        }
        #endregion

        #region "Control Menu Events"       


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true, so a finalizer call does not
            // touch other managed objects.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code generated by the Windows Form Designer

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewUserForm));
            this.cancelButton_ = new System.Windows.Forms.Button();
            this.createButton_ = new System.Windows.Forms.Button();
            this.usernameTextBox_ = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.passwordTextBox_ = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.messageTextBox_ = new System.Windows.Forms.TextBox();
            this.confirmPasswordTextBox_ = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cancelButton_
            // 
            this.cancelButton_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton_.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton_.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cancelButton_.Location = new System.Drawing.Point(174, 192);
            this.cancelButton_.Name = "cancelButton_";
            this.cancelButton_.Size = new System.Drawing.Size(56, 23);
            this.cancelButton_.TabIndex = 5;
            this.cancelButton_.Text = "Cancel";
            this.cancelButton_.UseVisualStyleBackColor = true;
            // 
            // createButton_
            // 
            this.createButton_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.createButton_.AutoSize = true;
            this.createButton_.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.createButton_.Enabled = false;
            this.createButton_.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.createButton_.Location = new System.Drawing.Point(112, 192);
            this.createButton_.Name = "createButton_";
            this.createButton_.Size = new System.Drawing.Size(56, 23);
            this.createButton_.TabIndex = 4;
            this.createButton_.Text = "Create";
            this.createButton_.UseVisualStyleBackColor = true;
            // 
            // usernameTextBox_
            // 
            this.usernameTextBox_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.usernameTextBox_.Location = new System.Drawing.Point(15, 27);
            this.usernameTextBox_.MaxLength = 30;
            this.usernameTextBox_.Name = "usernameTextBox_";
            this.usernameTextBox_.Size = new System.Drawing.Size(215, 20);
            this.usernameTextBox_.TabIndex = 1;
            this.usernameTextBox_.TextChanged += new System.EventHandler(this.usernameTextBox__TextChanged);
            this.usernameTextBox_.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.usernameTextBox__KeyPress);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Username";
            // 
            // passwordTextBox_
            // 
            this.passwordTextBox_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.passwordTextBox_.Location = new System.Drawing.Point(15, 70);
            this.passwordTextBox_.MaxLength = 256;
            this.passwordTextBox_.Name = "passwordTextBox_";
            this.passwordTextBox_.PasswordChar = '*';
            this.passwordTextBox_.Size = new System.Drawing.Size(215, 20);
            this.passwordTextBox_.TabIndex = 2;
            this.passwordTextBox_.TextChanged += new System.EventHandler(this.passwordTextBox__TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 54);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Password";
            // 
            // messageTextBox_
            // 
            this.messageTextBox_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.messageTextBox_.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.messageTextBox_.Enabled = false;
            this.messageTextBox_.Location = new System.Drawing.Point(15, 144);
            this.messageTextBox_.Multiline = true;
            this.messageTextBox_.Name = "messageTextBox_";
            this.messageTextBox_.ReadOnly = true;
            this.messageTextBox_.Size = new System.Drawing.Size(215, 39);
            this.messageTextBox_.TabIndex = 20;
            // 
            // confirmPasswordTextBox_
            // 
            this.confirmPasswordTextBox_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.confirmPasswordTextBox_.Location = new System.Drawing.Point(15, 113);
            this.confirmPasswordTextBox_.MaxLength = 256;
            this.confirmPasswordTextBox_.Name = "confirmPasswordTextBox_";
            this.confirmPasswordTextBox_.PasswordChar = '*';
            this.confirmPasswordTextBox_.Size = new System.Drawing.Size(215, 20);
            this.confirmPasswordTextBox_.TabIndex = 3;
            this.confirmPasswordTextBox_.TextChanged += new System.EventHandler(this.confirmPasswordTextBox__TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 97);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(91, 13);
            this.label3.TabIndex = 21;
            this.label3.Text = "Confirm Password";
            // 
            // NewUserForm
            // 
            this.AcceptButton = this.createButton_;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton_;
            this.ClientSize = new System.Drawing.Size(242, 223);
            this.Controls.Add(this.confirmPasswordTextBox_);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.messageTextBox_);
            this.Controls.Add(this.passwordTextBox_);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.usernameTextBox_);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cancelButton_);
            this.Controls.Add(this.createButton_);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewUserForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Create New User...";
            this.Load += new System.EventHandler(this.NewUserForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

		#endregion
	}
}
