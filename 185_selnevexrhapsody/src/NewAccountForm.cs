/*
 * A small modal dialog that collects a new account name for its caller. Typing is limited to
 * letters, digits, space, tab and backspace, up to 30 characters. Create is enabled only while the
 * trimmed text is non-empty. Create stores the text for AccountName and closes with OK; Cancel
 * closes with Cancel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Quasario.Common;
using Quasario.Common.Driver;

namespace selnevex_rhapsody
{
	public class NewAccountForm : System.Windows.Forms.Form
	{
        private readonly Agent m_agent;
		private System.Windows.Forms.TextBox txtName;
		/// <summary>
		/// Public so NavigationControl can make it the AcceptButton.
		/// </summary>
		public System.Windows.Forms.Button buttonCreate;
		private System.Windows.Forms.Button buttonCancel;
        public System.Windows.Forms.Label labelRead;

        private System.ComponentModel.Container components = null;

		// Contains the account name that the user enters
		// the main window class can read this member for the value
		private string m_name;

		/// <summary>
		/// Stays null until Create is clicked; the caller reads it after ShowDialog returns OK.
		/// </summary>
		public string AccountName
		{
			get
			{
				return m_name;
			}
		}

		public NewAccountForm(Agent agent)
		{
			InitializeComponent();
			m_agent = agent;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewAccountForm));
            this.txtName = new System.Windows.Forms.TextBox();
            this.buttonCreate = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelRead = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(72, 24);
            this.txtName.MaxLength = 30;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(160, 20);
            this.txtName.TabIndex = 0;
            this.txtName.TextChanged += new System.EventHandler(this.textBoxScName_TextChanged);
            this.txtName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxScName_KeyPress);
            // 
            // buttonCreate
            // 
            this.buttonCreate.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonCreate.Enabled = false;
            this.buttonCreate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonCreate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCreate.Location = new System.Drawing.Point(112, 56);
            this.buttonCreate.Name = "buttonCreate";
            this.buttonCreate.Size = new System.Drawing.Size(56, 23);
            this.buttonCreate.TabIndex = 1;
            this.buttonCreate.Text = "Create";
            this.buttonCreate.Click += new System.EventHandler(this.buttonCreate_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCancel.Location = new System.Drawing.Point(176, 56);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(56, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // labelRead
            // 
            this.labelRead.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRead.Location = new System.Drawing.Point(16, 24);
            this.labelRead.Name = "labelRead";
            this.labelRead.Size = new System.Drawing.Size(48, 16);
            this.labelRead.TabIndex = 3;
            this.labelRead.Text = "Name";
            // 
            // NewAccountForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(242, 104);
            this.Controls.Add(this.labelRead);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonCreate);
            this.Controls.Add(this.txtName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewAccountForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "New Account Form";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Events
        private void buttonCreate_Click(object sender, System.EventArgs e)
		{
			m_name = this.txtName.Text;
		}
		
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			this.Dispose(false);
			this.Close();
		}

        /// <summary>
        /// Handled starts as true, which swallows the key. Only the listed characters set it back
        /// to false, so only they reach the box. Char 8 is backspace.
        /// </summary>
        private void textBoxScName_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            //Only allow alphanumeric, backspace, tab and spaces.
            e.Handled = true;
            if (Char.IsLetterOrDigit(e.KeyChar)
                || (e.KeyChar == (char)8)
                || (e.KeyChar == '\t')
                || (e.KeyChar == ' '))
                e.Handled = false;
        }

        /// <summary>
        /// For example, "   " trims to empty, so Create stays disabled.
        /// </summary>
        private void textBoxScName_TextChanged(object sender, System.EventArgs e)
        {
            //Only allow if there is an account name
            this.buttonCreate.Enabled = !this.txtName.Text.Trim().Equals("");
        }

        #endregion
    }
}
