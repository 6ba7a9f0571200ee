/*
 * Account list pane that shows the agent's cached accounts in a ListBox and lets the user add,
 * delete and select them. Adds and deletes go through the agent, which updates both the driver and
 * its cached list, and the ListBox is then rebound to show the change. Selecting an account is
 * passed to the agent, which raises AccountSelectionChanged for other controls.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Quasario;

namespace selnevex_melrevo
{
    public class NavigationControl : System.Windows.Forms.UserControl
    {
        protected Agent agent;
        private System.ComponentModel.IContainer components;
        private Quasario.Designer.Controls.GradientPanel header;
        private Button deleteBt;
        private Button addBt;
        private ListBox accountList;
        private Quasario.Designer.Controls.GradientPanel gradientPanel1;

        public NavigationControl(Agent agent)
        {
            InitializeComponent();
            this.agent = agent;

            // Binds to the agent's own list instance; this first read makes the agent load the
            // accounts from the driver.
            this.accountList.DataSource = agent.AccountList;
            this.accountList.DisplayMember = "Username";
            // Starts with nothing selected, so no account change is reported until the user picks
            // one.
            this.accountList.SelectedItem = null;
        }

        private void DeleteBt_Click(object sender, EventArgs e)
        {
           if (this.accountList.SelectedItems.Count > 0)
           {
               if (MessageBox.Show(this, "Are you sure you want to delete the account?", "Confirm Delete",
                       MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
               {
                   Account acct = accountList.SelectedItem as Account;
                   if (acct != null)
                       agent.DeleteAccount(acct);
               }
           }
           updateListBox();
        }

        private void addBt_Click(object sender, EventArgs e)
        {
            AccountForm accountForm = new AccountForm();
            DialogResult result = accountForm.ShowDialog(this);
            Account account = accountForm.Account;
            // Only Save returns Yes; Cancel, Escape or closing the window discards the entered
            // account.
            if (result == DialogResult.Yes)
            {
                agent.SaveAccount(account);
            }
            updateListBox();
        }

        private void accountList_SelectedIndexChanged(object sender, EventArgs e)
        {
            Account account = accountList.SelectedItem as Account;
            if(account != null)
                agent.FireAccountChangeEvent(account);
        }

        private void accountList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete) 
            {
                // The click handlers are reused for the keyboard with null EventArgs, which they
                // never read.
                DeleteBt_Click(sender, null);
            }
            if (e.KeyCode == Keys.Insert)
            {
                addBt_Click(sender, null);
            }
        }
        private void updateListBox()
        {
            // List<T> raises no change notifications, so the source is cleared and set again to
            // make the ListBox re-read the edited list.
            accountList.DataSource = null;
            accountList.DataSource = this.agent.AccountList;
        }

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
            this.accountList = new System.Windows.Forms.ListBox();
            this.gradientPanel1 = new Quasario.Designer.Controls.GradientPanel();
            this.header = new Quasario.Designer.Controls.GradientPanel();
            this.deleteBt = new System.Windows.Forms.Button();
            this.addBt = new System.Windows.Forms.Button();
            this.header.SuspendLayout();
            this.SuspendLayout();
            // 
            // accountList
            // 
            this.accountList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.accountList.FormattingEnabled = true;
            this.accountList.Location = new System.Drawing.Point(0, 46);
            this.accountList.Name = "accountList";
            this.accountList.Size = new System.Drawing.Size(355, 381);
            this.accountList.TabIndex = 1;
            this.accountList.SelectedIndexChanged += new System.EventHandler(this.accountList_SelectedIndexChanged);
            this.accountList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.accountList_KeyDown);
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gradientPanel1.HasBottomBorder = true;
            this.gradientPanel1.HasTopBorder = true;
            this.gradientPanel1.Location = new System.Drawing.Point(0, 23);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.PanelType = Quasario.Designer.Controls.GradientPanelType.Horizontal;
            this.gradientPanel1.Size = new System.Drawing.Size(356, 23);
            this.gradientPanel1.TabIndex = 2;
            this.gradientPanel1.Text = "Accounts";
            // 
            // header
            // 
            this.header.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.header.Controls.Add(this.deleteBt);
            this.header.Controls.Add(this.addBt);
            this.header.HasBottomBorder = true;
            this.header.HasTopBorder = false;
            this.header.Location = new System.Drawing.Point(0, 0);
            this.header.Name = "header";
            this.header.PanelType = Quasario.Designer.Controls.GradientPanelType.Normal;
            this.header.Size = new System.Drawing.Size(356, 23);
            this.header.TabIndex = 0;
            this.header.Text = "melreVo";
            // 
            // deleteBt
            // 
            this.deleteBt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.deleteBt.BackColor = System.Drawing.Color.White;
            this.deleteBt.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.deleteBt.Location = new System.Drawing.Point(305, 1);
            this.deleteBt.Name = "deleteBt";
            this.deleteBt.Size = new System.Drawing.Size(48, 21);
            this.deleteBt.TabIndex = 3;
            this.deleteBt.Text = "Delete...";
            this.deleteBt.UseVisualStyleBackColor = false;
            this.deleteBt.Click += new System.EventHandler(this.DeleteBt_Click);
            // 
            // addBt
            // 
            this.addBt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.addBt.BackColor = System.Drawing.Color.White;
            this.addBt.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.addBt.Location = new System.Drawing.Point(249, 1);
            this.addBt.Name = "addBt";
            this.addBt.Size = new System.Drawing.Size(48, 21);
            this.addBt.TabIndex = 2;
            this.addBt.Text = "Add...";
            this.addBt.UseVisualStyleBackColor = false;
            this.addBt.Click += new System.EventHandler(this.addBt_Click);
            // 
            // NavigationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Controls.Add(this.gradientPanel1);
            this.Controls.Add(this.accountList);
            this.Controls.Add(this.header);
            this.Name = "NavigationControl";
            this.Size = new System.Drawing.Size(356, 452);
            this.header.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
        #endregion

    }
}
