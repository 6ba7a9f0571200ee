/*
 * Shows the driver's accounts in a one-column list and lets the user add, delete and select them,
 * and toggle a hide flag. Each action builds a DriverCommand, sends its Data through the shared
 * Agent's DataToDriverEx and reads the XML string that comes back. The list is rebuilt from
 * GET_ACCOUNT_LIST on load and after each delete. Every ListViewItem keeps the account name in
 * Text and the id as a boxed int in Tag, which the selection, delete and rename paths read back.
 * Changes go out as Agent events (list changed, selection changed, list empty), and renames come
 * back in through OnAccountPropertyChanged.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Threading;

using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Client;
using Quasario.Designer.Controls;

namespace selnevex_rhapsody
{
	/// <summary>
	/// User control built around one Agent, which carries all driver traffic and all notifications
	/// to other controls.
	/// </summary>
	public class NavigationControl : System.Windows.Forms.UserControl
	{

        /// <summary>
        /// Holds designer-created components so Dispose can release them with the control.
        /// </summary>
        private System.ComponentModel.Container components = null;

		private Quasario.Designer.Controls.GradientPanel m_subHeader;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Button btnAdd;
		/// <summary>
		/// Each item's Tag must hold a boxed int account id, because the rename handler unboxes it
		/// with a direct (int) cast that fails on any other type.
		/// </summary>
		private System.Windows.Forms.ListView lstAccounts;
		private System.Windows.Forms.ColumnHeader columnHeader1;
        private Button buttonUnitTest;
        private CheckBox checkBoxHideFromNavs;

        /// <summary>
        /// Set once in the constructor and used for every driver call and event, so the agent
        /// passed in must not be null.
        /// </summary>
        private Agent m_agent = null;
         

		public NavigationControl(Agent agent)
		{
			InitializeComponent();
            this.m_agent = agent;
            // While this handler is subscribed, the agent keeps a reference to this control;
            // Dispose removes it.
            m_agent.OnAccountPropertyChanged += new AccountPropertyChangedHandler(m_agent_OnAccountPropertyChanged);
        }

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
                // A new delegate for the same target and method compares equal, so this removes
                // the handler added in the constructor.
                m_agent.OnAccountPropertyChanged -= new AccountPropertyChangedHandler(m_agent_OnAccountPropertyChanged);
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
            this.m_subHeader = new Quasario.Designer.Controls.GradientPanel();
            this.buttonUnitTest = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.lstAccounts = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.checkBoxHideFromNavs = new System.Windows.Forms.CheckBox();
            this.m_subHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_subHeader
            // 
            this.m_subHeader.Controls.Add(this.buttonUnitTest);
            this.m_subHeader.Controls.Add(this.btnDelete);
            this.m_subHeader.Controls.Add(this.btnAdd);
            this.m_subHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_subHeader.HasBottomBorder = true;
            this.m_subHeader.HasTopBorder = false;
            this.m_subHeader.Location = new System.Drawing.Point(0, 0);
            this.m_subHeader.Name = "m_subHeader";
            this.m_subHeader.PanelType = Quasario.Designer.Controls.GradientPanelType.HeaderPanel;
            this.m_subHeader.Size = new System.Drawing.Size(320, 23);
            this.m_subHeader.TabIndex = 21;
            // 
            // buttonUnitTest
            // 
            this.buttonUnitTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonUnitTest.BackColor = System.Drawing.Color.White;
            this.buttonUnitTest.Enabled = false;
            this.buttonUnitTest.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonUnitTest.Location = new System.Drawing.Point(6, 1);
            this.buttonUnitTest.Name = "buttonUnitTest";
            this.buttonUnitTest.Size = new System.Drawing.Size(88, 21);
            this.buttonUnitTest.TabIndex = 2;
            this.buttonUnitTest.Text = "UnitTest...";
            this.buttonUnitTest.UseVisualStyleBackColor = false;
            this.buttonUnitTest.Visible = false;
            this.buttonUnitTest.Click += new System.EventHandler(this.buttonUnitTest_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete.BackColor = System.Drawing.Color.White;
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDelete.Location = new System.Drawing.Point(258, 1);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(48, 21);
            this.btnDelete.TabIndex = 1;
            this.btnDelete.Text = "Delete...";
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd.BackColor = System.Drawing.Color.White;
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAdd.Location = new System.Drawing.Point(202, 1);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(48, 21);
            this.btnAdd.TabIndex = 0;
            this.btnAdd.Text = "Add...";
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // lstAccounts
            // 
            this.lstAccounts.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstAccounts.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.lstAccounts.FullRowSelect = true;
            this.lstAccounts.HideSelection = false;
            this.lstAccounts.Location = new System.Drawing.Point(0, 52);
            this.lstAccounts.MultiSelect = false;
            this.lstAccounts.Name = "lstAccounts";
            this.lstAccounts.Size = new System.Drawing.Size(320, 372);
            this.lstAccounts.TabIndex = 0;
            this.lstAccounts.UseCompatibleStateImageBehavior = false;
            this.lstAccounts.View = System.Windows.Forms.View.Details;
            this.lstAccounts.SelectedIndexChanged += new System.EventHandler(this.lstAccounts_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Account Name";
            this.columnHeader1.Width = 228;
            // 
            // checkBoxHideFromNavs
            // 
            this.checkBoxHideFromNavs.AutoSize = true;
            this.checkBoxHideFromNavs.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxHideFromNavs.Location = new System.Drawing.Point(16, 29);
            this.checkBoxHideFromNavs.Name = "checkBoxHideFromNavs";
            this.checkBoxHideFromNavs.Size = new System.Drawing.Size(112, 17);
            this.checkBoxHideFromNavs.TabIndex = 3;
            this.checkBoxHideFromNavs.Text = "Disable Rhapsody";
            this.checkBoxHideFromNavs.UseVisualStyleBackColor = false;
            this.checkBoxHideFromNavs.CheckedChanged += new System.EventHandler(this.checkBoxHideFromNavs_CheckedChanged);
            // 
            // NavigationControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.checkBoxHideFromNavs);
            this.Controls.Add(this.lstAccounts);
            this.Controls.Add(this.m_subHeader);
            this.Name = "NavigationControl";
            this.Size = new System.Drawing.Size(320, 424);
            this.Load += new System.EventHandler(this.NavigationControl_Load);
            this.m_subHeader.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Events
        private void m_devicesTree_SelectedItemChanged(Quasario.Client.SystemItem item)
        {
        }


        #endregion

        /// <summary>
        /// Shows NewAccountForm modally and asks the driver to add the entered name, reopening the
        /// same form only when the reply marks a duplicate. A reply such as
        /// "&lt;AccountId&gt;7&lt;/AccountId&gt;" for name "Home" adds a row "Home" with Tag 7. An
        /// empty reply adds nothing, and Cancel ends the loop on the first pass.
        /// </summary>
        private void btnAdd_Click(object sender, System.EventArgs e)
        {

            NewAccountForm frmAdd = new NewAccountForm(m_agent);
            frmAdd.Location = new Point(250, 150);
            //set the window title
            frmAdd.Text = "Name";
            // Enter presses Create, whose DialogResult is OK, so the dialog returns OK after the
            // form has stored the name.
            frmAdd.AcceptButton = frmAdd.buttonCreate;

            bool fRetry = false;
            do
            {
                DialogResult result = frmAdd.ShowDialog();
                fRetry = false;

                // if result is "OK" create add new account
                if (result == DialogResult.OK)
                {
                    string tmpmeg = AddAccount(frmAdd.AccountName);

                    // A reply whose AccountId is exactly 0 is taken as a duplicate name. The
                    // following '<' keeps ids such as 01 from matching.
                    if (tmpmeg.StartsWith("<AccountId>0<"))
                    {
                        System.Windows.Forms.MessageBox.Show("Account '" + frmAdd.AccountName + "' already exists!", "Duplicate Account", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
 
                        // show the form again
                        fRetry = true;
                    }
                    else if (!tmpmeg.Equals(""))
                    {
                        XmlDocument xmlInfo = new XmlDocument();
                        xmlInfo.LoadXml(tmpmeg);
                        // The leading "//" searches the whole document, so AccountId is found
                        // whether it is the root or nested.
                        string newAccountId = xmlInfo.SelectSingleNode("//AccountId").InnerText;

                        // Convert.ToInt32 throws FormatException if the id text is not an integer.
                        NavListItem listitem = new NavListItem(frmAdd.AccountName, Convert.ToInt32(newAccountId));
                        ListViewItem newitem = new ListViewItem(listitem.AccountName);
                        newitem.Tag = listitem.AccountId;
                        lstAccounts.Items.Add(newitem);
                        
                    }
                }
                
                // Runs after every pass, Cancel included, so the last row is selected whenever
                // rows exist. That raises SelectedIndexChanged and an account selection event.
                if (lstAccounts.Items.Count > 0)
                {
                    lstAccounts.Items[lstAccounts.Items.Count - 1].Selected = true;
                }
 
            }
            while (fRetry);

            // Fired once after the loop, whatever the dialog outcome.
            m_agent.FireAccountListChanged();

            // A form shown with ShowDialog is not disposed when it closes, so it is released here
            // after the last pass.
            frmAdd.Dispose();

        }

        /// <summary>
        /// Sends ADD_ACCOUNT with the display name as a STRING parameter and returns the driver's
        /// reply unparsed. The caller decides whether it means duplicate, success or nothing.
        /// </summary>
        private string AddAccount(string displayName)
        {
            // send initial command to driver
            DriverCommand cmd = new DriverCommand(0, "ADD_ACCOUNT", "");
            cmd.AddStaticParameter("DisplayName", "STRING", displayName);
            System.String driverCmdRet;
            driverCmdRet = m_agent.DataToDriverEx(cmd.Data);

            return driverCmdRet;
        }

        /// <summary>
        /// Raises one account selection event for each selected row. MultiSelect is false, so there
        /// is at most one. A change that leaves no row selected raises nothing, so listeners keep
        /// the last selection.
        /// </summary>
        private void lstAccounts_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            foreach (ListViewItem listItem in lstAccounts.SelectedItems)
            {
                // Tag holds the account id as a boxed int.
                NavListItem navItem = new NavListItem(listItem.Text, Convert.ToInt32(listItem.Tag));
                m_agent.FireAccountSelectionChanged(navItem); 
            }
        }

        /// <summary>
        /// Asks for confirmation for each selected row, then deletes it through the driver. Instead
        /// of removing the row locally, it rebuilds the whole list from a fresh GET_ACCOUNT_LIST so
        /// the view matches the driver. The list-changed event fires even when the user answers No.
        /// </summary>
        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            foreach (ListViewItem listItem in lstAccounts.SelectedItems)
            {
                NavListItem navItem = new NavListItem(listItem.Text, Convert.ToInt32(listItem.Tag));
                string deleteConfirmation = "Delete Account? : '" + navItem.AccountName + "'";

                DialogResult result = System.Windows.Forms.MessageBox.Show(this, deleteConfirmation, "Delete Account?",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (result == DialogResult.Yes)
                {
                    // The id goes out as text here, and DeleteAccount sends it as an INT
                    // parameter.
                    DeleteAccount(navItem.AccountId.ToString());
                    DriverCommand accountCommand = new DriverCommand("GET_ACCOUNT_LIST");
                    string accountListValue = m_agent.DataToDriverEx(accountCommand.Data);
                    PopulateAccountList(accountListValue);
                    
                }
            }
            m_agent.FireAccountListChanged();
        }

        /// <summary>
        /// Sends DELETE_ACCOUNT with the id as an INT parameter. The reply is not inspected, so the
        /// result only shows in the list refresh that follows.
        /// </summary>
        private void DeleteAccount(string tempID)
        {
            DriverCommand cmd = new DriverCommand(0, "DELETE_ACCOUNT", "");
            cmd.AddStaticParameter("AccountId", "INT", tempID.ToString());
            System.String driverCmdRet;
            driverCmdRet = m_agent.DataToDriverEx(cmd.Data);
        }

        /// <summary>
        /// Clears the list and refills it from GET_ACCOUNT_LIST XML: an Accounts root holding
        /// RAAccount elements, each with AccountId and DisplayName. For example,
        /// "&lt;Accounts&gt;&lt;RAAccount&gt;&lt;AccountId&gt;3&lt;/AccountId&gt;&lt;DisplayName&gt;Home&lt;/DisplayName&gt;&lt;/RAAccount&gt;&lt;/Accounts&gt;"
        /// gives one row "Home" with Tag 3. An empty reply, or a root with no rows, ends in
        /// FireListisEmpty. Otherwise the first row is selected.
        /// </summary>
        private void PopulateAccountList(string templist)
        {
            // Created for the agent here and used only to call ViewDisplayEnable when rows exist.
            ViewControl newControl = new ViewControl(m_agent);

            lstAccounts.Items.Clear();

            if (!templist.Equals(""))   
            {
                // parse out data of every account
                XmlDocument xmlInfo = new XmlDocument();
                xmlInfo.LoadXml(templist);

                // With no leading slashes this matches only a root element named Accounts; any
                // other root gives null.
                XmlNode accountInfo = xmlInfo.SelectSingleNode("Accounts");

                if (!accountInfo.InnerXml.Equals("") && !xmlInfo.SelectSingleNode("Accounts").InnerXml.Equals(""))
                {
                    // The descendant search collects RAAccount elements at any depth under the
                    // root.
                    XmlNodeList accountNodes = xmlInfo.SelectNodes("//RAAccount");

                    foreach (XmlNode childSingleNode in accountNodes)
                    {
                        int accountID = Convert.ToInt32(childSingleNode.SelectSingleNode("AccountId").InnerText);
                        string accountName = childSingleNode.SelectSingleNode("DisplayName").InnerText;

                        ListViewItem item = new ListViewItem(accountName);
                        // Stored as a boxed int, which the rename handler's (int) cast requires.
                        item.Tag = accountID;

                        lstAccounts.Items.Add(item);
                    }

                    if (lstAccounts.Items.Count > 0)
                        lstAccounts.Items[0].Selected = true;
                }

                // Checked outside the inner block so that an Accounts root with no children also
                // reaches FireListisEmpty.
                if (lstAccounts.Items.Count > 0)
                {
                    newControl.ViewDisplayEnable();
                    lstAccounts.Items[0].Selected = true;
                }
                else
                {
                    m_agent.FireListisEmpty();
                }
            }
            else  // templist.Equals("")
            {
                m_agent.FireListisEmpty();
            }
        }
        /// <summary>
        /// Keeps the shown name in step when an account changes elsewhere. It finds the first row
        /// whose Tag equals the changed AccountId and copies DisplayName into it. If no row
        /// matches, the list is unchanged.
        /// </summary>
        private void m_agent_OnAccountPropertyChanged(object item)
        {
            // The agent is expected to pass an AccountTemplate as the changed item.
            AccountTemplate changedAccount = item as AccountTemplate;
            foreach (ListViewItem acctItem in lstAccounts.Items)
            {
                if ((int)acctItem.Tag == changedAccount.AccountId)
                {
                    acctItem.Text = changedAccount.DisplayName;
                    break;
                }
            }
        }

        /// <summary>
        /// Public entry point, also run on Load, that reloads the account list and then sets the
        /// checkbox from GET_HIDE_FROM_NAV. The reply is matched by substring: anything containing
        /// "&gt;True&lt;" checks the box, and anything else, empty included, clears it.
        /// </summary>
        public void NavigationControlPopulate(System.Object sender, System.EventArgs e)
        {
            DriverCommand accountCommand = new DriverCommand("GET_ACCOUNT_LIST");
            string accountListValue = m_agent.DataToDriverEx(accountCommand.Data);
            PopulateAccountList(accountListValue);

            accountCommand = new DriverCommand("GET_HIDE_FROM_NAV");
            string gotHideFromNav = m_agent.DataToDriverEx(accountCommand.Data);
            if (gotHideFromNav.Contains(">True<"))
            {
                // Changing Checked raises CheckedChanged, which writes the value back with
                // SET_HIDE_FROM_NAV and reads it again. Assigning the value the box already has
                // raises nothing.
                checkBoxHideFromNavs.Checked = true;
            }
            else
            {
                checkBoxHideFromNavs.Checked = false;
            }
        }    

        /// <summary>
        /// Pairs an account name with its id for selection events. ToString returns the name so it
        /// displays as plain text.
        /// </summary>
        public class NavListItem
        {
            private string m_accountName;
            private int m_accountId;

            public NavListItem(string name, int id)
            {
                m_accountName = name;
                m_accountId = id;
            }

            public override string ToString()
            {
                return m_accountName;
            }

            public string AccountName
            {
                get
                {
                    return m_accountName;
                }
            }
            public int AccountId
            {
                get
                {
                    return m_accountId;
                }
            }
        }

        /// <summary>
        /// The first population happens when the control loads; the constructor does not query the
        /// driver.
        /// </summary>
        private void NavigationControl_Load(object sender, EventArgs e)
        {
            NavigationControlPopulate(sender, e);
        }

        /// <summary>
        /// Conditional("DEBUG") drops calls to this method from builds without DEBUG defined, so in
        /// those builds the test button stays hidden and disabled.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        private void EnableUnitTest()
        {
            buttonUnitTest.Visible = true;
            buttonUnitTest.Enabled = true;
        }

        private void buttonUnitTest_Click(object sender, EventArgs e)
        {
        } 

        /// <summary>
        /// Also Conditional("DEBUG"). Runs a round trip of driver commands: it records the starting
        /// account list, adds three accounts, changes one and reads it back, then deletes them and
        /// compares the list with the start. Each failed check shows a message box and adds one to
        /// fail, and the total is shown at the end.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        private void ProcessUnitTestButtonClick(object sender, System.EventArgs e)
        {
            int fail = 0;
            // The starting reply is kept as-is; the later equality check and the final delete pass
            // both use it.
            DriverCommand accountCommand = new DriverCommand("GET_ACCOUNT_LIST");
            string accountListValue = m_agent.DataToDriverEx(accountCommand.Data);

            string account1 = "UnitTestAccount1";
            string account2 = "UnitTestAccount2";
            string account3 = "UnitTestAccount3";

            accountCommand = new DriverCommand(0, "SET_TRIAL_SCREEN_DATA", "");
            // Writes 33 as a DWORD and then expects this exact XML echo. Any difference in text
            // counts as a failure.
            accountCommand.AddStaticParameter("Data", "DWORD", "33");
            string driverCmdRet = this.m_agent.DataToDriverEx(accountCommand.Data);

            accountCommand = new DriverCommand(0, "GET_TRIAL_SCREEN_DATA", "");
            driverCmdRet = this.m_agent.DataToDriverEx(accountCommand.Data);
            if (driverCmdRet != "<GET_TRIAL_SCREEN_DATA><Data>33</Data></GET_TRIAL_SCREEN_DATA>")
            {
                System.Windows.Forms.MessageBox.Show("Error - not all accounts present");
                ++fail;
            } 
            // hopefully no one is holding an account?
            accountCommand = new DriverCommand(0, "GET_ACTIVE_ACCOUNT", "");
            driverCmdRet = this.m_agent.DataToDriverEx(accountCommand.Data);

            // add three accounts
            accountCommand = new DriverCommand(0, "ADD_ACCOUNT", "");
            accountCommand.AddStaticParameter("DisplayName", "STRING", account1);
            driverCmdRet = this.m_agent.DataToDriverEx(accountCommand.Data);

            accountCommand = new DriverCommand(0, "ADD_ACCOUNT", "");
            accountCommand.AddStaticParameter("DisplayName", "STRING", account2);
            driverCmdRet = this.m_agent.DataToDriverEx(accountCommand.Data);

            accountCommand = new DriverCommand(0, "ADD_ACCOUNT", "");
            accountCommand.AddStaticParameter("DisplayName", "STRING", account3);
            driverCmdRet = this.m_agent.DataToDriverEx(accountCommand.Data);

            // mod in the 0x00000001 mask
            int BEEN_LICENSED = 0x00000001;

            // Set flag
            accountCommand = new DriverCommand(0, "SET_ACCOUNT_FLAGS", "");
            accountCommand.AddStaticParameter("ACCOUNT_FLAGS", "DWORD", BEEN_LICENSED.ToString());
            // Sets the flag value 1 and then writes 0 back. Neither reply is checked.
            driverCmdRet = this.m_agent.DataToDriverEx(accountCommand.Data);

            // Reset flag
            BEEN_LICENSED = 0x00000000;
            accountCommand = new DriverCommand(0, "SET_ACCOUNT_FLAGS", "");
            accountCommand.AddStaticParameter("ACCOUNT_FLAGS", "DWORD", BEEN_LICENSED.ToString());
            driverCmdRet = this.m_agent.DataToDriverEx(accountCommand.Data);

            // hopefully the accounts are now in the list
            accountCommand = new DriverCommand("GET_ACCOUNT_LIST");
            string accountsList = m_agent.DataToDriverEx(accountCommand.Data);

            // parse out the list
            XmlDocument xmlInfo = new XmlDocument();
            xmlInfo.LoadXml(accountsList);

            XmlNode accountInfo = xmlInfo.SelectSingleNode("Accounts");

            ArrayList testAccounts = new ArrayList(3);
            if (!accountInfo.InnerXml.Equals("") && !xmlInfo.SelectSingleNode("Accounts").InnerXml.Equals(""))
            {
                XmlNodeList accountNodes = xmlInfo.SelectNodes("//RAAccount");

                foreach (XmlNode childSingleNode in accountNodes)
                {
                    int accountID = Convert.ToInt32(childSingleNode.SelectSingleNode("AccountId").InnerText);
                    string accountName = childSingleNode.SelectSingleNode("DisplayName").InnerText;
                    // Only names containing "UnitTestAccount" are collected, so existing accounts
                    // do not count toward the expected 3.
                    if (accountName.Contains("UnitTestAccount"))
                    {
                        AccountTemplate newaccount = new AccountTemplate(m_agent);
                        newaccount.AccountId = accountID;
                        newaccount.DisplayName = accountName;
                        testAccounts.Add(newaccount);
                    }
                } 
            }
            if (testAccounts.Count != 3)
            {
                System.Windows.Forms.MessageBox.Show("Error - not all accounts present");
                ++fail;
            }
            // Ok they are present - this test the driver code to modify the data
            //  then get the data - mod the 2nd account
        
            AccountTemplate account = (AccountTemplate)testAccounts[1];
            // The second collected account is changed locally and sent with MODIFY_ACCOUNT, with
            // its AddToCmd filling in the parameters.
            account.AccountName = "testing an account@mail.example";
            account.AccountPassword = "some super secret password";
            accountCommand = new DriverCommand("MODIFY_ACCOUNT");
            account.AddToCmd(accountCommand);
            driverCmdRet = this.m_agent.DataToDriverEx(accountCommand.Data);

            account.AccountPassword = "HHHHOOOO";
            // jiggle the device driver - should onlty respond to real password
            accountCommand = new DriverCommand("SET_ACTIVE_ACCOUNT");
            account.AddToCmd(accountCommand);
            driverCmdRet = this.m_agent.DataToDriverEx(accountCommand.Data);

            // Reads the account back by id. Each returned field must equal the local template's
            // current value, or the check fails.
            accountCommand = new DriverCommand("GET_ACCOUNT");
            accountCommand.AddStaticParameter("AccountId", "STRING", account.AccountId.ToString());

            driverCmdRet = this.m_agent.DataToDriverEx(accountCommand.Data);
            xmlInfo = new XmlDocument();
            xmlInfo.LoadXml(driverCmdRet);
            XmlNode accountNode = xmlInfo.SelectSingleNode("//RAAccount");
            if (accountNode != null)
            {
                if ((account.DisplayName != accountNode.SelectSingleNode("DisplayName").InnerText) ||
                    (account.AccountName != accountNode.SelectSingleNode("AccountName").InnerText) ||
                    (account.AccountPassword != accountNode.SelectSingleNode("AccountPassword").InnerText) ||
                    (account.AccountId != Convert.ToInt32(accountNode.SelectSingleNode("AccountId").InnerText)))
                {
                    // we have an error!
                    System.Windows.Forms.MessageBox.Show("Error - account not modified");
                    ++fail;
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Unable to parse returned data for modify/get account");
                ++fail;
            }
            // attempt to confuse the issue by creating a trial account
            accountCommand = new DriverCommand("CREATE_TRIAL_ACCOUNT");
            driverCmdRet = this.m_agent.DataToDriverEx(accountCommand.Data);
            // The trial-creation reply is judged by whether it contains "Error". A success only
            // shows a message and does not add to fail.
            if (!driverCmdRet.Contains("Error"))
            {
                // not OK - the create command should fail
                System.Windows.Forms.MessageBox.Show("Creation of trial account succeeded with other accounts active.");
            }
            // remove all test accounts
            foreach (AccountTemplate accountTemp in testAccounts)
            {
                // forming the command maually - no accoutn template methodhere
                accountCommand = new DriverCommand(0, "DELETE_ACCOUNT", "");
                // Deletes each collected test account by its id.
                accountCommand.AddStaticParameter("AccountId", "INT", accountTemp.AccountId.ToString());
                string drivertmp = m_agent.DataToDriverEx(accountCommand.Data);
            }

            // pause for some time like 5 seconds - it takes that long for the timer to check trial account data
            Thread.Sleep(5000);

            // After the wait, the list reply must equal the starting reply string exactly.
            accountCommand = new DriverCommand("GET_ACCOUNT_LIST");
            string accountsList2 = m_agent.DataToDriverEx(accountCommand.Data);
            if (accountsList2 != accountListValue)
            {
                System.Windows.Forms.MessageBox.Show("Ending state != starting state");
                ++fail;
            }

            // if that worked what remains to the list?
            xmlInfo = new XmlDocument();
            // Parses the starting snapshot again, not the current list, and deletes every account
            // it names.
            xmlInfo.LoadXml(accountListValue);

            accountInfo = xmlInfo.SelectSingleNode("Accounts");

            if (!accountInfo.InnerXml.Equals("") && !xmlInfo.SelectSingleNode("Accounts").InnerXml.Equals(""))
            {
                XmlNodeList accountNodes = xmlInfo.SelectNodes("//RAAccount");

                foreach (XmlNode childSingleNode in accountNodes)
                {
                    int accountID = Convert.ToInt32(childSingleNode.SelectSingleNode("AccountId").InnerText);
                    string accountName = childSingleNode.SelectSingleNode("DisplayName").InnerText;

                    accountCommand = new DriverCommand(0, "DELETE_ACCOUNT", "");
                    accountCommand.AddStaticParameter("AccountId", "INT", accountID.ToString());
                    string drivertmp = m_agent.DataToDriverEx(accountCommand.Data);
                }
            }
            // issue a create trial command to try to reset things

            accountCommand = new DriverCommand("CREATE_TRIAL_ACCOUNT");
            // Then issues CREATE_TRIAL_ACCOUNT and turns the agent's activate-account timer back
            // on.
            driverCmdRet = this.m_agent.DataToDriverEx(accountCommand.Data);

            m_agent.timer_ActivateAccountTimeout.Enabled = true;
            // should be back to where we started.
            System.Windows.Forms.MessageBox.Show("Unit test finished with " + fail);

        } 

        /// <summary>
        /// Disables add, delete and the list while checked. It sends the state as "True" or "False"
        /// (bool.ToString) with SET_HIDE_FROM_NAV, then reads GET_HIDE_FROM_NAV and sets the box
        /// from the reply. If the reply disagrees, that assignment raises this handler again with
        /// the new value. The recursion stops once the driver reports the value already shown.
        /// </summary>
        private void checkBoxHideFromNavs_CheckedChanged(object sender, EventArgs e)
        {
            DriverCommand driverCommand = new DriverCommand("SET_HIDE_FROM_NAV");
            btnAdd.Enabled = !checkBoxHideFromNavs.Checked;
            btnDelete.Enabled = !checkBoxHideFromNavs.Checked;
            lstAccounts.Enabled = !checkBoxHideFromNavs.Checked;
            driverCommand.AddStaticParameter("IsHidden", "STRING", checkBoxHideFromNavs.Checked.ToString());
            // works with true/false - not actually need to check the state from the driver - but to be consistent with 
            // other UI code - we'll let the driver do the work on the value...translated
            // and then we do the read to set the checkbox
            m_agent.DataToDriverEx(driverCommand.Data);
            driverCommand = new DriverCommand("GET_HIDE_FROM_NAV");
            string gotHideFromNav = m_agent.DataToDriverEx(driverCommand.Data);
            if (gotHideFromNav.Contains(">True<"))
            {
                checkBoxHideFromNavs.Checked = true;
            }
            else
            {
                checkBoxHideFromNavs.Checked = false;
            }
        }


	} 
}
