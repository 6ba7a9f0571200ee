/*
 * Shows the properties of the account chosen in the agent and lets the user save or activate it.
 * When the agent reports a new selection, m_agent_OnAccountChanged takes the account id from the
 * navigation item and reveals the editor. It then fetches the account XML through et and fills the
 * boxes with PopulateAccount; a zero id or an empty result clears them instead. Save and Activate
 * first copy the boxes into et with InitializeTemplate and reject any empty field, then call et
 * and notify the agent. The agent's empty-list event hides every editing control again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;
using Quasario.Common;
using System.Xml;
using Quasario.Client;

namespace selnevex_rhapsody
{
	/// <summary>
	/// View for displaying and editing the properties of the selected account.
	/// </summary>
	public class ViewControl : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        private Quasario.Designer.Controls.GradientPanel m_headerPanel;
        private Quasario.Designer.Controls.GradientPanel m_subHeader;
		private Agent m_agent;
		private System.Windows.Forms.Button btnReset;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.TextBox txtAccountPassword;
		private System.Windows.Forms.TextBox txtAccountName;
		private System.Windows.Forms.TextBox txtDisplayName;
		private Panel panelEmail;
		/// <summary>
		/// Zero means no account is selected. Only the selection handler writes this, and
		/// InitializeTemplate copies it into et, so Save and Activate act on the last selected id.
		/// </summary>
		private int m_currentAccountID = 0;
		private Panel panelBack;
		private Label lblEmailstatus;
		private GradientPanel gradientPanel2;
		private GroupBox groupBoxAccount;
		private GradientPanel gradientPanel1;
		private GradientPanel gradientPanel3;
		private Label labelB;
		private Label labelS;
		private Label labelT;
		private Label label1;
		private Button buttonUse;
		private TextBox textBoxCobrand;
		private Label label2;
		private AccountTemplate et;

	    public ViewControl( Agent agent )
		{
			InitializeComponent();
			m_agent = agent;
			// These subscriptions keep the control reachable from the agent until Dispose removes
			// them.
			m_agent.OnAccountChanged += new AccountSelectionChangedHandler(m_agent_OnAccountChanged);
			m_agent.OnListEmpty += new AccountListChangedHandler(ViewDisplayDisable);
			m_currentAccountID = 0;
			// Created after m_agent is set because the agent is passed to it.
			et = new AccountTemplate(m_agent);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				// Removal works with a new delegate because delegates to the same method and
				// target compare equal; this stops the agent calling into a disposed control.
				m_agent.OnAccountChanged -= new AccountSelectionChangedHandler(m_agent_OnAccountChanged);
				m_agent.OnListEmpty -= new AccountListChangedHandler(ViewDisplayDisable);
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            this.m_headerPanel = new Quasario.Designer.Controls.GradientPanel();
            this.m_subHeader = new Quasario.Designer.Controls.GradientPanel();
            this.btnReset = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.txtAccountPassword = new System.Windows.Forms.TextBox();
            this.txtAccountName = new System.Windows.Forms.TextBox();
            this.txtDisplayName = new System.Windows.Forms.TextBox();
            this.labelB = new System.Windows.Forms.Label();
            this.labelS = new System.Windows.Forms.Label();
            this.labelT = new System.Windows.Forms.Label();
            this.panelEmail = new System.Windows.Forms.Panel();
            this.lblEmailstatus = new System.Windows.Forms.Label();
            this.panelBack = new System.Windows.Forms.Panel();
            this.gradientPanel1 = new Quasario.Designer.Controls.GradientPanel();
            this.gradientPanel3 = new Quasario.Designer.Controls.GradientPanel();
            this.groupBoxAccount = new System.Windows.Forms.GroupBox();
            this.textBoxCobrand = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonUse = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.gradientPanel2 = new Quasario.Designer.Controls.GradientPanel();
            this.panelEmail.SuspendLayout();
            this.panelBack.SuspendLayout();
            this.groupBoxAccount.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_headerPanel
            // 
            this.m_headerPanel.HasBottomBorder = true;
            this.m_headerPanel.HasTopBorder = false;
            this.m_headerPanel.Location = new System.Drawing.Point(0, 0);
            this.m_headerPanel.Name = "m_headerPanel";
            this.m_headerPanel.PanelType = Quasario.Designer.Controls.GradientPanelType.Header;
            this.m_headerPanel.Size = new System.Drawing.Size(200, 23);
            this.m_headerPanel.TabIndex = 25;
            // 
            // m_subHeader
            // 
            this.m_subHeader.HasBottomBorder = true;
            this.m_subHeader.HasTopBorder = false;
            this.m_subHeader.Location = new System.Drawing.Point(0, 0);
            this.m_subHeader.Name = "m_subHeader";
            this.m_subHeader.PanelType = Quasario.Designer.Controls.GradientPanelType.Header;
            this.m_subHeader.Size = new System.Drawing.Size(200, 23);
            this.m_subHeader.TabIndex = 24;
            // 
            // btnReset
            // 
            this.btnReset.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnReset.BackColor = System.Drawing.Color.White;
            this.btnReset.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnReset.Location = new System.Drawing.Point(187, 198);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(75, 23);
            this.btnReset.TabIndex = 12;
            this.btnReset.Text = "Reset";
            this.btnReset.UseVisualStyleBackColor = false;
            this.btnReset.Visible = false;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnSave.BackColor = System.Drawing.Color.White;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSave.Location = new System.Drawing.Point(87, 198);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 11;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Visible = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // txtAccountPassword
            // 
            this.txtAccountPassword.Location = new System.Drawing.Point(144, 108);
            this.txtAccountPassword.Name = "txtAccountPassword";
            this.txtAccountPassword.PasswordChar = '*';
            this.txtAccountPassword.Size = new System.Drawing.Size(232, 20);
            this.txtAccountPassword.TabIndex = 8;
            this.txtAccountPassword.UseSystemPasswordChar = true;
            this.txtAccountPassword.Visible = false;
            // 
            // txtAccountName
            // 
            this.txtAccountName.Location = new System.Drawing.Point(144, 84);
            this.txtAccountName.Name = "txtAccountName";
            this.txtAccountName.Size = new System.Drawing.Size(232, 20);
            this.txtAccountName.TabIndex = 7;
            this.txtAccountName.Visible = false;
            // 
            // txtDisplayName
            // 
            this.txtDisplayName.Location = new System.Drawing.Point(144, 60);
            this.txtDisplayName.MaxLength = 64;
            this.txtDisplayName.Name = "txtDisplayName";
            this.txtDisplayName.Size = new System.Drawing.Size(232, 20);
            this.txtDisplayName.TabIndex = 6;
            this.txtDisplayName.Visible = false;
            // 
            // labelB
            // 
            this.labelB.BackColor = System.Drawing.Color.White;
            this.labelB.Location = new System.Drawing.Point(6, 104);
            this.labelB.Name = "labelB";
            this.labelB.Size = new System.Drawing.Size(131, 23);
            this.labelB.TabIndex = 5;
            this.labelB.Text = "Account Password";
            this.labelB.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelB.Visible = false;
            // 
            // labelS
            // 
            this.labelS.BackColor = System.Drawing.Color.White;
            this.labelS.Location = new System.Drawing.Point(6, 82);
            this.labelS.Name = "labelS";
            this.labelS.Size = new System.Drawing.Size(131, 20);
            this.labelS.TabIndex = 4;
            this.labelS.Text = "Account Name";
            this.labelS.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelS.Visible = false;
            // 
            // labelT
            // 
            this.labelT.BackColor = System.Drawing.Color.White;
            this.labelT.Location = new System.Drawing.Point(5, 60);
            this.labelT.Name = "labelT";
            this.labelT.Size = new System.Drawing.Size(132, 20);
            this.labelT.TabIndex = 3;
            this.labelT.Text = "Display Name";
            this.labelT.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelT.Visible = false;
            // 
            // panelEmail
            // 
            this.panelEmail.BackColor = System.Drawing.Color.White;
            this.panelEmail.Controls.Add(this.lblEmailstatus);
            this.panelEmail.Controls.Add(this.panelBack);
            this.panelEmail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEmail.Location = new System.Drawing.Point(0, 0);
            this.panelEmail.Name = "panelEmail";
            this.panelEmail.Size = new System.Drawing.Size(664, 528);
            this.panelEmail.TabIndex = 23;
            // 
            // lblEmailstatus
            // 
            this.lblEmailstatus.BackColor = System.Drawing.Color.White;
            this.lblEmailstatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEmailstatus.Location = new System.Drawing.Point(16, 72);
            this.lblEmailstatus.Name = "lblEmailstatus";
            this.lblEmailstatus.Size = new System.Drawing.Size(632, 40);
            this.lblEmailstatus.TabIndex = 13;
            this.lblEmailstatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelBack
            // 
            this.panelBack.Controls.Add(this.gradientPanel1);
            this.panelBack.Controls.Add(this.gradientPanel3);
            this.panelBack.Controls.Add(this.groupBoxAccount);
            this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBack.Location = new System.Drawing.Point(0, 0);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(664, 528);
            this.panelBack.TabIndex = 14;
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.gradientPanel1.HasBottomBorder = true;
            this.gradientPanel1.HasTopBorder = false;
            this.gradientPanel1.Location = new System.Drawing.Point(0, 23);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.PanelType = Quasario.Designer.Controls.GradientPanelType.SubHeader;
            this.gradientPanel1.Size = new System.Drawing.Size(664, 23);
            this.gradientPanel1.TabIndex = 24;
            // 
            // gradientPanel3
            // 
            this.gradientPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.gradientPanel3.HasBottomBorder = true;
            this.gradientPanel3.HasTopBorder = false;
            this.gradientPanel3.Location = new System.Drawing.Point(0, 0);
            this.gradientPanel3.Name = "gradientPanel3";
            this.gradientPanel3.PanelType = Quasario.Designer.Controls.GradientPanelType.Header;
            this.gradientPanel3.Size = new System.Drawing.Size(664, 23);
            this.gradientPanel3.TabIndex = 23;
            this.gradientPanel3.Text = "Accounts";
            // 
            // groupBoxAccount
            // 
            this.groupBoxAccount.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.groupBoxAccount.Controls.Add(this.textBoxCobrand);
            this.groupBoxAccount.Controls.Add(this.label2);
            this.groupBoxAccount.Controls.Add(this.buttonUse);
            this.groupBoxAccount.Controls.Add(this.label1);
            this.groupBoxAccount.Controls.Add(this.txtDisplayName);
            this.groupBoxAccount.Controls.Add(this.txtAccountName);
            this.groupBoxAccount.Controls.Add(this.txtAccountPassword);
            this.groupBoxAccount.Controls.Add(this.labelT);
            this.groupBoxAccount.Controls.Add(this.labelS);
            this.groupBoxAccount.Controls.Add(this.labelB);
            this.groupBoxAccount.Controls.Add(this.btnReset);
            this.groupBoxAccount.Controls.Add(this.btnSave);
            this.groupBoxAccount.Location = new System.Drawing.Point(63, 152);
            this.groupBoxAccount.Name = "groupBoxAccount";
            this.groupBoxAccount.Size = new System.Drawing.Size(449, 238);
            this.groupBoxAccount.TabIndex = 22;
            this.groupBoxAccount.TabStop = false;
            // 
            // textBoxCobrand
            // 
            this.textBoxCobrand.Location = new System.Drawing.Point(144, 132);
            this.textBoxCobrand.Name = "textBoxCobrand";
            this.textBoxCobrand.ReadOnly = true;
            this.textBoxCobrand.Size = new System.Drawing.Size(232, 20);
            this.textBoxCobrand.TabIndex = 9;
            this.textBoxCobrand.Visible = false;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(6, 129);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(131, 23);
            this.label2.TabIndex = 14;
            this.label2.Text = "Cobrand";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label2.Visible = false;
            // 
            // buttonUse
            // 
            this.buttonUse.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.buttonUse.BackColor = System.Drawing.Color.White;
            this.buttonUse.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonUse.Location = new System.Drawing.Point(287, 198);
            this.buttonUse.Name = "buttonUse";
            this.buttonUse.Size = new System.Drawing.Size(75, 23);
            this.buttonUse.TabIndex = 13;
            this.buttonUse.Text = "Activate";
            this.buttonUse.UseVisualStyleBackColor = false;
            this.buttonUse.Visible = false;
            this.buttonUse.Click += new System.EventHandler(this.buttonUse_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(126, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(196, 26);
            this.label1.TabIndex = 11;
            this.label1.Text = "Account Properties";
            // 
            // gradientPanel2
            // 
            this.gradientPanel2.HasBottomBorder = true;
            this.gradientPanel2.HasTopBorder = false;
            this.gradientPanel2.Location = new System.Drawing.Point(0, 0);
            this.gradientPanel2.Name = "gradientPanel2";
            this.gradientPanel2.PanelType = Quasario.Designer.Controls.GradientPanelType.Header;
            this.gradientPanel2.Size = new System.Drawing.Size(200, 23);
            this.gradientPanel2.TabIndex = 0;
            // 
            // ViewControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelEmail);
            this.Controls.Add(this.m_subHeader);
            this.Controls.Add(this.m_headerPanel);
            this.Name = "ViewControl";
            this.Size = new System.Drawing.Size(664, 528);
            this.panelEmail.ResumeLayout(false);
            this.panelBack.ResumeLayout(false);
            this.groupBoxAccount.ResumeLayout(false);
            this.groupBoxAccount.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion

		private void PopulateAccount(string notifyXml)
		{
			XmlDocument notifyDoc = new XmlDocument();
			// Malformed XML makes LoadXml throw an XmlException, and this method does not catch
			// it, so it propagates to the caller.
			notifyDoc.LoadXml(notifyXml);
			
			// The "//" path matches the first RAAccount element at any depth. If there is none,
			// the boxes are cleared.
			XmlNode n = notifyDoc.SelectSingleNode("//RAAccount");
			if (n != null)
			{
				// If a child element is missing, SelectSingleNode returns null and reading
				// InnerText throws a NullReferenceException.
				string accountType = n.SelectSingleNode("AccountType").InnerText;
				// Type "1" makes the fields read-only and disables Save and Reset; any other
				// value, even an empty one, makes them editable. Activate stays enabled in both
				// cases.
				if (accountType == "1")
				{
					this.txtDisplayName.ReadOnly = true;
					
					this.txtAccountName.ReadOnly = true;
					this.txtAccountPassword.ReadOnly = true;
					this.btnSave.Enabled = false;
					this.btnReset.Enabled = false;
				}
				else
				{
					this.txtDisplayName.ReadOnly = false;
					this.txtAccountName.ReadOnly = false;
					this.txtAccountPassword.ReadOnly = false;
					this.btnSave.Enabled = true;
					this.btnReset.Enabled = true;	
				}
				
				this.txtDisplayName.Text = n.SelectSingleNode("DisplayName").InnerText;
				this.txtAccountName.Text = n.SelectSingleNode("AccountName").InnerText;
				this.txtAccountPassword.Text = n.SelectSingleNode("AccountPassword").InnerText;
	
				try
				{
					int intAccountFlag = int.Parse(n.SelectSingleNode("AccountFlags").InnerText);
				}
				catch (Exception)
				{
				}
			}
			else
			{
				ClearAccount();
			}
		}

		private void m_agent_OnAccountChanged (object item)
		{
			NavigationControl.NavListItem s = item as NavigationControl.NavListItem;
			// Any item that is not a NavListItem, including null, gives id 0.
			m_currentAccountID = (s != null) ? s.AccountId : 0;

			// With id 0 the boxes are emptied, but what is visible is left unchanged.
			if (m_currentAccountID == 0)
			{
				this.ClearAccount();
				return;
			}

			if (item != null) 
			{
				// put this view in charge for display
				ViewDisplayEnable();	
			}

			string ret = et.GetAccount(m_currentAccountID);
			// An empty string from GetAccount counts as failure.
			if (!ret.Equals(""))
			{
				//service returned a good value
				PopulateAccount(ret);
			}
			else
			{
				//service did not return a good value
				ClearAccount();
			}
		}

		/// <summary>
		/// This shows the group box, the three text boxes with their labels, and the three buttons.
		/// The cobrand box and its label stay hidden.
		/// </summary>
		public void ViewDisplayEnable()
        {
            txtAccountPassword.Visible = true;
            labelB.Visible = true;
            txtAccountName.Visible = true;
            labelS.Visible = true;
            txtDisplayName.Visible = true;
            labelT.Visible = true;
            lblEmailstatus.Text = "Accounts - fix here";

			//The following is to clear off any text from prev version
			lblEmailstatus.Text = "";

			groupBoxAccount.Visible = true;
			btnReset.Visible = true;
			btnSave.Visible = true;
			buttonUse.Visible = true;

            return; 
		}

		/// <summary>
		/// This reverses ViewDisplayEnable and also blanks gradientPanel1's text; the text boxes
		/// keep their contents.
		/// </summary>
		public void ViewDisplayDisable()
        {
            gradientPanel1.Text = "";
			btnReset.Visible = false;
			btnSave.Visible = false;

            txtAccountPassword.Visible = false;
            labelB.Visible = false;
            txtAccountName.Visible = false;
            labelS.Visible = false;
            txtDisplayName.Visible = false;
            labelT.Visible = false;
            lblEmailstatus.Text = "";
			groupBoxAccount.Visible = false;
			buttonUse.Visible = false;
            return;
		}

		private void btnSave_Click(object sender, System.EventArgs e)
        {
			this.InitializeTemplate();
			// The fields are checked in this order: display name, account name, password. Only the
			// first empty one is reported. Text made only of whitespace passes.
			if (et.DisplayName.Equals(""))
			{
				MessageBox.Show(this, "Please enter a valid Display Name.", "Invalid Display Name",  MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			if (et.AccountName.Equals(""))
			{
				MessageBox.Show(this, "Please enter a valid Account Name.", "Invalid Account Name",  MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			if (et.AccountPassword.Equals(""))
			{
				MessageBox.Show(this, "Please enter a valid Account Password.", "Invalid Account Password",  MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			string retString = et.SaveAccount();
			// Only a reply beginning "<AccountId>0<" counts as failure. For example,
			// "<AccountId>0</AccountId>" fails, while "<AccountId>12</AccountId>" or an empty
			// reply counts as saved.
			if (retString.StartsWith("<AccountId>0<"))
			{
				MessageBox.Show(this, "Unable to save account.", "Error",  MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else
			{
				MessageBox.Show(this, "The account has been saved.", "Account Saved",  MessageBoxButtons.OK, MessageBoxIcon.Information);
			}

			// The agent is notified whether the save succeeded or failed.
			m_agent.FireAccountPropertyChanged(et);

		}

		private void InitializeTemplate()
        {
			et.DisplayName		 = this.txtDisplayName.Text;
			et.AccountName		 = this.txtAccountName.Text;
            et.AccountPassword   = this.txtAccountPassword.Text;
			// The id comes from the current selection, not from any box.
			et.AccountId		 = m_currentAccountID;
		}

		private void ClearAccount()
		{
			// Only the group box's direct children are visited, so the read-only cobrand box is
			// cleared too. The designer adds no CheckBox to this group.
			foreach (Control ctrl in this.groupBoxAccount.Controls) 
			{
				if (ctrl is TextBox) 
				{
					TextBox txt = (TextBox) ctrl;
					txt.Text = "";
					continue;
				}
				if (ctrl is CheckBox) {
					CheckBox ck = (CheckBox) ctrl;
					ck.Checked = true;
					continue;
				}
				
			}
		}

		private void btnReset_Click(object sender, System.EventArgs e)
		{
			// Reset only blanks the boxes; it neither reloads the account nor saves it.
			this.ClearAccount();
		}

		private void buttonUse_Click(object sender, System.EventArgs e)
		{
			this.InitializeTemplate();
			if (et.DisplayName.Equals(""))
			{
				MessageBox.Show(this, "Please enter a valid Display Name.", "Invalid Display Name",  MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			if (et.AccountName.Equals(""))
			{
				MessageBox.Show(this, "Please enter a valid Account Name.", "Invalid Account Name",  MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			if (et.AccountPassword.Equals(""))
			{
				MessageBox.Show(this, "Please enter a valid Account Password.", "Invalid Account Password",  MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// Starting with an empty string means that when Save is disabled (account type "1"),
			// the failure check below passes. Activation then goes ahead without saving.
			string retString = "";
			
			this.textBoxCobrand.Text = "";
			
			// optionally save the updates to the template
			if (this.btnSave.Enabled)
			{
				retString = et.SaveAccount();
			}

			if (retString.StartsWith("<AccountId>0<"))
			{
				MessageBox.Show(this, "Unable to save account.", "Error",  MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else
			{
				// activate the account
				retString = et.SetActiveAccount();
				if(retString.StartsWith("<AccountId>0<"))
				{
					MessageBox.Show(this, "Unable to activate account. The rhapsody driver returned an error from this call.", "Error",  MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					// The agent's timer is started only after activation succeeds.
					m_agent.timer_ActivateAccountTimeout.Enabled = true;
				}

				
			}

			// Once validation has passed, the agent is notified on every path, whether saving or
			// activation failed or not.
			m_agent.FireAccountPropertyChanged(et);
		}

		private void checkBoxRememberPassword_CheckedChanged(object sender, System.EventArgs e)
		{
			
		}

	}
}
