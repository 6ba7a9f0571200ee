/*
 * Dialog for entering a user's login, full name, email, phone and password, and for choosing
 * groups from a checked list. Each text box's TextChanged handler clears the box and shows a
 * message when it finds a disallowed character. It then calls required_fields_entered, which turns
 * the OK button on or off from the current text of every field. Checking the superuser box checks
 * every group already in the list and locks the list.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using Quasario;

namespace Quasario.Designer.AccessControl
{
	public class UserForm : Quasario.Client.Settings.SizeManagedForm
	{
		private Button cancel_button_;
		public Button ok_button_;
		public TextBox login_text_box_;
		private Label login_label_;
		private Label fullname_label_;
		public TextBox fullname_text_box_;
		private Label email_label_;
		public TextBox email_text_box_;
		public TextBox phone_text_box_;
		private Label phone_label_;
		public TextBox password_text_box_;
		private Label password_label_;
		private Label verify_password_label_;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public CheckedListBox groups_checked_list_box_;
		public CheckBox superuser_check_box_;
		public TextBox verify_text_box_;
		private GroupBox group_box_;

		public UserForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// No field has text yet, so OK stays off until required_fields_entered finds valid
			// input.
			ok_button_.Enabled = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserForm));
			this.cancel_button_ = new System.Windows.Forms.Button();
			this.ok_button_ = new System.Windows.Forms.Button();
			this.login_text_box_ = new System.Windows.Forms.TextBox();
			this.login_label_ = new System.Windows.Forms.Label();
			this.fullname_label_ = new System.Windows.Forms.Label();
			this.fullname_text_box_ = new System.Windows.Forms.TextBox();
			this.email_label_ = new System.Windows.Forms.Label();
			this.email_text_box_ = new System.Windows.Forms.TextBox();
			this.phone_text_box_ = new System.Windows.Forms.TextBox();
			this.phone_label_ = new System.Windows.Forms.Label();
			this.password_text_box_ = new System.Windows.Forms.TextBox();
			this.password_label_ = new System.Windows.Forms.Label();
			this.verify_password_label_ = new System.Windows.Forms.Label();
			this.verify_text_box_ = new System.Windows.Forms.TextBox();
			this.groups_checked_list_box_ = new System.Windows.Forms.CheckedListBox();
			this.superuser_check_box_ = new System.Windows.Forms.CheckBox();
			this.group_box_ = new System.Windows.Forms.GroupBox();
			this.group_box_.SuspendLayout();
			this.SuspendLayout();
			// 
			// cancel_button_
			// 
			this.cancel_button_.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.cancel_button_.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancel_button_.Location = new System.Drawing.Point(268, 400);
			this.cancel_button_.Name = "cancel_button_";
			this.cancel_button_.Size = new System.Drawing.Size(75, 23);
			this.cancel_button_.TabIndex = 11;
			this.cancel_button_.Text = "Cancel";
			// 
			// ok_button_
			// 
			this.ok_button_.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.ok_button_.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ok_button_.Location = new System.Drawing.Point(172, 400);
			this.ok_button_.Name = "ok_button_";
			this.ok_button_.Size = new System.Drawing.Size(75, 23);
			this.ok_button_.TabIndex = 10;
			this.ok_button_.Text = "Ok";
			// 
			// login_text_box_
			// 
			this.login_text_box_.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right));
			this.login_text_box_.BackColor = System.Drawing.SystemColors.Window;
			this.login_text_box_.Location = new System.Drawing.Point(160, 8);
			this.login_text_box_.MaxLength = 24;
			this.login_text_box_.Name = "login_text_box_";
			this.login_text_box_.Size = new System.Drawing.Size(184, 20);
			this.login_text_box_.TabIndex = 1;
			this.login_text_box_.TextChanged += new System.EventHandler(this.login_text_box__TextChanged);
			// 
			// login_label_
			// 
			this.login_label_.Location = new System.Drawing.Point(8, 8);
			this.login_label_.Name = "login_label_";
			this.login_label_.Size = new System.Drawing.Size(144, 23);
			this.login_label_.TabIndex = 3;
			this.login_label_.Text = "* Login Name (min 4 chars)";
			this.login_label_.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// fullname_label_
			// 
			this.fullname_label_.Location = new System.Drawing.Point(8, 40);
			this.fullname_label_.Name = "fullname_label_";
			this.fullname_label_.Size = new System.Drawing.Size(136, 23);
			this.fullname_label_.TabIndex = 4;
			this.fullname_label_.Text = "* Full Name  (min 4 chars)";
			this.fullname_label_.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// fullname_text_box_
			// 
			this.fullname_text_box_.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right));
			this.fullname_text_box_.Location = new System.Drawing.Point(160, 40);
			this.fullname_text_box_.Name = "fullname_text_box_";
			this.fullname_text_box_.Size = new System.Drawing.Size(184, 20);
			this.fullname_text_box_.TabIndex = 2;
			this.fullname_text_box_.TextChanged += new System.EventHandler(this.fullname_text_box__TextChanged);
			// 
			// email_label_
			// 
			this.email_label_.Location = new System.Drawing.Point(8, 72);
			this.email_label_.Name = "email_label_";
			this.email_label_.Size = new System.Drawing.Size(96, 23);
			this.email_label_.TabIndex = 6;
			this.email_label_.Text = "Email";
			this.email_label_.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// email_text_box_
			// 
			this.email_text_box_.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right));
			this.email_text_box_.Location = new System.Drawing.Point(160, 72);
			this.email_text_box_.Name = "email_text_box_";
			this.email_text_box_.Size = new System.Drawing.Size(184, 20);
			this.email_text_box_.TabIndex = 3;
			this.email_text_box_.TextChanged += new System.EventHandler(this.email_text_box__TextChanged);
			// 
			// phone_text_box_
			// 
			this.phone_text_box_.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right));
			this.phone_text_box_.Location = new System.Drawing.Point(160, 104);
			this.phone_text_box_.Name = "phone_text_box_";
			this.phone_text_box_.Size = new System.Drawing.Size(184, 20);
			this.phone_text_box_.TabIndex = 4;
			this.phone_text_box_.TextChanged += new System.EventHandler(this.phone_text_box__TextChanged);
			// 
			// phone_label_
			// 
			this.phone_label_.Location = new System.Drawing.Point(8, 104);
			this.phone_label_.Name = "phone_label_";
			this.phone_label_.Size = new System.Drawing.Size(96, 23);
			this.phone_label_.TabIndex = 9;
			this.phone_label_.Text = "Phone";
			this.phone_label_.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// password_text_box_
			// 
			this.password_text_box_.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right));
			this.password_text_box_.Location = new System.Drawing.Point(160, 136);
			this.password_text_box_.MaxLength = 24;
			this.password_text_box_.Name = "password_text_box_";
			this.password_text_box_.PasswordChar = '*';
			this.password_text_box_.Size = new System.Drawing.Size(184, 20);
			this.password_text_box_.TabIndex = 5;
			this.password_text_box_.TextChanged += new System.EventHandler(this.password_text_box__TextChanged);
			// 
			// password_label_
			// 
			this.password_label_.Location = new System.Drawing.Point(8, 136);
			this.password_label_.Name = "password_label_";
			this.password_label_.Size = new System.Drawing.Size(136, 23);
			this.password_label_.TabIndex = 11;
			this.password_label_.Text = "* Password (min 4 chars)";
			this.password_label_.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// verify_password_label_
			// 
			this.verify_password_label_.Location = new System.Drawing.Point(8, 168);
			this.verify_password_label_.Name = "verify_password_label_";
			this.verify_password_label_.Size = new System.Drawing.Size(144, 23);
			this.verify_password_label_.TabIndex = 12;
			this.verify_password_label_.Text = "* Confirm (min 4 chars)";
			this.verify_password_label_.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// verify_text_box_
			// 
			this.verify_text_box_.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right));
			this.verify_text_box_.Location = new System.Drawing.Point(160, 168);
			this.verify_text_box_.MaxLength = 24;
			this.verify_text_box_.Name = "verify_text_box_";
			this.verify_text_box_.PasswordChar = '*';
			this.verify_text_box_.Size = new System.Drawing.Size(184, 20);
			this.verify_text_box_.TabIndex = 6;
			this.verify_text_box_.TextChanged += new System.EventHandler(this.verify_text_box__TextChanged);
			// 
			// groups_checked_list_box_
			// 
			this.groups_checked_list_box_.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right));
			this.groups_checked_list_box_.CheckOnClick = true;
			this.groups_checked_list_box_.HorizontalScrollbar = true;
			this.groups_checked_list_box_.Location = new System.Drawing.Point(16, 16);
			this.groups_checked_list_box_.Name = "groups_checked_list_box_";
			this.groups_checked_list_box_.ScrollAlwaysVisible = true;
			this.groups_checked_list_box_.Size = new System.Drawing.Size(312, 139);
			this.groups_checked_list_box_.Sorted = true;
			this.groups_checked_list_box_.TabIndex = 9;
			this.groups_checked_list_box_.Tag = "";
			// 
			// superuser_check_box_
			// 
			this.superuser_check_box_.Location = new System.Drawing.Point(8, 200);
			this.superuser_check_box_.Name = "superuser_check_box_";
			this.superuser_check_box_.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.superuser_check_box_.Size = new System.Drawing.Size(168, 24);
			this.superuser_check_box_.TabIndex = 7;
			this.superuser_check_box_.Text = "Super User";
			this.superuser_check_box_.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.superuser_check_box_.CheckedChanged += new System.EventHandler(this.superuser_check_box__CheckedChanged);
			// 
			// group_box_
			// 
			this.group_box_.Controls.Add(this.groups_checked_list_box_);
			this.group_box_.Location = new System.Drawing.Point(8, 232);
			this.group_box_.Name = "group_box_";
			this.group_box_.Size = new System.Drawing.Size(336, 160);
			this.group_box_.TabIndex = 19;
			this.group_box_.TabStop = false;
			this.group_box_.Text = "Groups";
			// 
			// UserForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(360, 430);
			this.Controls.Add(this.group_box_);
			this.Controls.Add(this.superuser_check_box_);
			this.Controls.Add(this.verify_text_box_);
			this.Controls.Add(this.password_text_box_);
			this.Controls.Add(this.phone_text_box_);
			this.Controls.Add(this.email_text_box_);
			this.Controls.Add(this.fullname_text_box_);
			this.Controls.Add(this.login_text_box_);
			this.Controls.Add(this.verify_password_label_);
			this.Controls.Add(this.password_label_);
			this.Controls.Add(this.phone_label_);
			this.Controls.Add(this.email_label_);
			this.Controls.Add(this.fullname_label_);
			this.Controls.Add(this.login_label_);
			this.Controls.Add(this.ok_button_);
			this.Controls.Add(this.cancel_button_);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UserForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Add User";
			this.group_box_.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Login, full name, password and confirmation each need more than 3 characters after
		/// trimming spaces: "ab c " trims to "ab c", which has length 4 and passes. Password and
		/// confirmation are compared untrimmed, so "pass " and "pass" do not match. Email may be
		/// empty; if it is not, the pattern only has to match somewhere in it, because IsMatch is
		/// unanchored. Phone is never checked here.
		/// </summary>
		private void required_fields_entered()
		{
			if ((login_text_box_.Text.Trim(' ').Length > 3) &&
				(fullname_text_box_.Text.Trim(' ').Length > 3) &&
				(password_text_box_.Text.Trim(' ').Length > 3) &&
				(verify_text_box_.Text.Trim(' ').Length > 3) && 
				(password_text_box_.Text == verify_text_box_.Text))
			{
				if ((email_text_box_.Text.Length > 0 &&
					 System.Text.RegularExpressions.Regex.IsMatch(email_text_box_.Text, @"[0-9a-zA-Z._-]+@[a-zA-Z0-9_0-9-]+(\.[a-zA-z]{2,3}){1,2}")) ||
					email_text_box_.Text.Length == 0)
				{
					ok_button_.Enabled = true;
					return;
				}
			}

			ok_button_.Enabled = false;
		}

		private void login_text_box__TextChanged(object sender, System.EventArgs e)
		{
			// Any character other than an ASCII letter or digit clears the whole login, not just
			// the bad character.
			if (System.Text.RegularExpressions.Regex.IsMatch(login_text_box_.Text, "[^0-9a-zA-Z]"))
			{
				login_text_box_.Text = "";
				login_text_box_.Focus();
				MessageBox.Show("Invalid character in login, please reenter", "Login", MessageBoxButtons.OK);
			}

			required_fields_entered();
		}

		private void fullname_text_box__TextChanged(object sender, System.EventArgs e)
		{
			required_fields_entered();
		}

		private void email_text_box__TextChanged(object sender, System.EventArgs e)
		{
			// An empty email is allowed, so the character check is skipped and only the OK state
			// is recalculated.
			if (email_text_box_.Text.Length == 0)
			{
				required_fields_entered();
				return;
			}

			if (System.Text.RegularExpressions.Regex.IsMatch(email_text_box_.Text, "[^0-9a-zA-Z.@_-]"))
			{
				email_text_box_.Text = "";
				email_text_box_.Focus();
				MessageBox.Show("Invalid character in email, please reenter", "Email", MessageBoxButtons.OK);
			}

			required_fields_entered();
		}

		private void password_text_box__TextChanged(object sender, System.EventArgs e)
		{
			// This rejects any <, > or & and any whitespace anywhere in the password.
			if (System.Text.RegularExpressions.Regex.IsMatch(password_text_box_.Text, ".*[<>&\\s]+.*"))
			{
				password_text_box_.Text = "";
				password_text_box_.Focus();
				MessageBox.Show("Invalid character in password, please reenter", "Password", MessageBoxButtons.OK);
			}

			required_fields_entered();
		}

		private void verify_text_box__TextChanged(object sender, System.EventArgs e)
		{
			if (System.Text.RegularExpressions.Regex.IsMatch(verify_text_box_.Text, ".*[<>&\\s]+.*"))
			{
				verify_text_box_.Text = "";
				verify_text_box_.Focus();
				MessageBox.Show("Invalid character in verify password, please reenter", "Password", MessageBoxButtons.OK);
			}

			required_fields_entered();
		}
		
		private void superuser_check_box__CheckedChanged(object sender, System.EventArgs e)
		{
			// Only the items present at the moment of the toggle change. Unchecking superuser
			// clears the check on every group.
			for (int i = 0 ; i < groups_checked_list_box_.Items.Count; i++)
			{
				groups_checked_list_box_.SetItemChecked(i, superuser_check_box_.Checked);
			}

			if (superuser_check_box_.Checked)
			{
				groups_checked_list_box_.Enabled = false;
			}
			else
			{
				groups_checked_list_box_.Enabled = true;
			}
		}

		private void phone_text_box__TextChanged(object sender, System.EventArgs e)
		{
			// An empty phone returns without recalculating the OK state; this is harmless because
			// the phone field never affects OK.
			if (phone_text_box_.Text.Length == 0)
				return;

			if (System.Text.RegularExpressions.Regex.IsMatch(phone_text_box_.Text, @"[^0-9-xX\s()]"))
			{
				phone_text_box_.Text = "";
				phone_text_box_.Focus();
				MessageBox.Show("Invalid character in phone number, please re-enter", "Phone number", MessageBoxButtons.OK);
			}

			required_fields_entered();
		}
	}
}
