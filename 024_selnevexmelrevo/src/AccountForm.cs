/*
 * Modal dialog that collects an account name and password and reports the user's choice through
 * DialogResult. Save closes it with DialogResult.Yes, and Cancel or Escape closes it with
 * DialogResult.Cancel. The caller then reads the Account property, which builds an Account from
 * the current text boxes.
 */
using System;
using System.Windows.Forms;
using Quasario;
using Quasario.Client;
using Quasario.Client.Settings;

namespace selnevex_melrevo
{
    /// <summary>
    /// Dialog for entering the store account name and password.
    /// </summary>
    public class AccountForm : SizeManagedForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox usernameTxt;
        private System.Windows.Forms.TextBox passwordTxt;
        private System.Windows.Forms.Label labelS;
        private System.Windows.Forms.Label labelB;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Label label1;
        private Button cancelBt;

		public AccountForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // Wire the cancel button
            this.CancelButton = this.cancelBt;
        }

        /// <summary>
        /// Gets the account info from the form.
        /// </summary>
        public Account Account
        {
            get
            {
                // A new Account is built on every read from whatever the text boxes hold, so it
                // can be read after the dialog closes, even after a cancel; HasPassword stays
                // false.
                Account account = new Account();
                account.Username = this.usernameTxt.Text;
                account.Password = this.passwordTxt.Text;
                
                return account;
            }
        }

        private void cancelBt_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            // The caller checks for Yes, not OK, before it saves the account. Enter also ends up
            // here because btnSave is the AcceptButton.
            this.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.Close();
        }
        private void buttonUse_Click(object sender, System.EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only a disposing call releases the designer components; the base class is always
			// told to dispose.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccountForm));
            this.usernameTxt = new System.Windows.Forms.TextBox();
            this.passwordTxt = new System.Windows.Forms.TextBox();
            this.labelS = new System.Windows.Forms.Label();
            this.labelB = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.cancelBt = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // usernameTxt
            // 
            this.usernameTxt.Location = new System.Drawing.Point(153, 80);
            this.usernameTxt.Name = "usernameTxt";
            this.usernameTxt.Size = new System.Drawing.Size(232, 20);
            this.usernameTxt.TabIndex = 0;
            // 
            // passwordTxt
            // 
            this.passwordTxt.Location = new System.Drawing.Point(153, 104);
            this.passwordTxt.Name = "passwordTxt";
            this.passwordTxt.PasswordChar = '*';
            this.passwordTxt.Size = new System.Drawing.Size(232, 20);
            this.passwordTxt.TabIndex = 1;
            this.passwordTxt.UseSystemPasswordChar = true;
            // 
            // labelS
            // 
            this.labelS.BackColor = System.Drawing.Color.White;
            this.labelS.Location = new System.Drawing.Point(15, 78);
            this.labelS.Name = "labelS";
            this.labelS.Size = new System.Drawing.Size(131, 20);
            this.labelS.TabIndex = 14;
            this.labelS.Text = "Account Name";
            this.labelS.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelB
            // 
            this.labelB.BackColor = System.Drawing.Color.White;
            this.labelB.Location = new System.Drawing.Point(15, 100);
            this.labelB.Name = "labelB";
            this.labelB.Size = new System.Drawing.Size(131, 23);
            this.labelB.TabIndex = 15;
            this.labelB.Text = "Account Password";
            this.labelB.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnSave.BackColor = System.Drawing.Color.White;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSave.Location = new System.Drawing.Point(231, 164);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(65, 23);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(80, 36);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(240, 20);
            this.label1.TabIndex = 21;
            this.label1.Text = "Enter melreVo account info below:";
            // 
            // cancelBt
            // 
            this.cancelBt.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cancelBt.BackColor = System.Drawing.Color.White;
            this.cancelBt.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBt.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cancelBt.Location = new System.Drawing.Point(104, 164);
            this.cancelBt.Name = "cancelBt";
            this.cancelBt.Size = new System.Drawing.Size(65, 23);
            this.cancelBt.TabIndex = 4;
            this.cancelBt.Text = "Cancel";
            this.cancelBt.UseVisualStyleBackColor = false;
            this.cancelBt.Click += new System.EventHandler(this.cancelBt_Click);
            // 
            // AccountForm
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.CancelButton = this.cancelBt;
            this.ClientSize = new System.Drawing.Size(401, 199);
            this.Controls.Add(this.cancelBt);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.usernameTxt);
            this.Controls.Add(this.passwordTxt);
            this.Controls.Add(this.labelS);
            this.Controls.Add(this.labelB);
            this.Controls.Add(this.btnSave);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AccountForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "melreVo Account";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

   }
}
