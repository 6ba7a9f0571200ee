/*
 * Shows a Windows Forms panel for an agent, with its storage devices, the selected account's
 * credentials, the login state and a sortable list of apps with their sizes. The constructor
 * subscribes handlers to the agent's events and fills the device box, login label, app list and
 * used-space label. Only after that does it set m_UpdateAgent. Handlers that may run off the UI
 * thread re-enter themselves through Invoke before touching controls. Buttons push edits back to
 * the agent: saving or logging in the account, starting an update whose progress and completion
 * come back as events, and setting or clearing the storage device.
 */
using System;
using System.IO;
using System.Text;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Quasario;
using Quasario.Client;
using Quasario.Common;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;
using System.ComponentModel;

namespace selnevex_melrevo
{
    /// <summary>
    /// Handler signatures for the agent's events; the constructor attaches one handler of each
    /// kind, and ViewControl_VisibleChanged detaches or reattaches them.
    /// </summary>
    delegate void AccountHandler(Account account);
	public delegate void ProgressHandler(Agent.ProgressInfo info);
	public delegate void LoggedInHandler(Agent.LoginItem item);
	public delegate void GeneralFailureHandler(string message);
	public delegate void VoidHandler();

	public class ViewControl : System.Windows.Forms.UserControl
	{
		#region Fields
		Agent				m_agent;
		/// <summary>
		/// Stays false while the constructor assigns the device list and its selection, and turns
		/// true at the end; m_locationBox_SelectedIndexChanged checks it.
		/// </summary>
		bool				m_UpdateAgent;
		/// <summary>
		/// The account last passed by AccountSelectionChanged, or null; saving and login do nothing
		/// while it is null.
		/// </summary>
		Account				account;
		#endregion
		/// <summary>
		/// Put in the password box when an account remembers a password but exposes it as empty;
		/// saveAccount and buttonUse_Click compare against it so this text is never stored or sent
		/// as a password.
		/// </summary>
		const string 		HIDDEN_PASS = "fHkL8391mcnda#";

		#region Constructors
		public ViewControl(Agent agent)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			
			this.groupBoxAccount.Visible = false;
			this.selectAcctLbl.Visible = true;
			// appListView_ColumnClick casts ListViewItemSorter to ListViewColumnSorter, so this
			// must be set before any column can be clicked.
			this.appListView.ListViewItemSorter = new ListViewColumnSorter();

			m_agent = agent;
			m_agent.AccountSelectionChanged += new AccountHandler(m_agent_AccountSelectionChanged);
			m_agent.LoginEvent += new LoggedInHandler(m_agent_LoginEvent);
			m_agent.LogoutEvent += new VoidHandler(m_agent_LogoutEvent);
			m_agent.UpdateEvent += new VoidHandler(m_agent_UpdateEvent);
			m_agent.ProgressEvent += new ProgressHandler(m_agent_ProgressEvent);
			m_agent.GeneralFailureEvent += new GeneralFailureHandler(m_agent_GeneralFailureEvent);

			m_UpdateAgent = false;
			// The list is bound first so that the agent's current device can then be matched and
			// selected in it.
			m_locationBox.DataSource = m_agent.GetStorageDevices();
			m_locationBox.SelectedItem = m_agent.StorageDevice;

			Agent.LoginItem login = m_agent.GetLoginStatus();
			// When not logged in, the label keeps its designer text.
			if (login.loggedIn)
			{
				UpdateLoginStatus(login);
			}

			PopulateAppList();
			ShowUsedSpace();

			m_UpdateAgent = true;
		}

        private void m_agent_GeneralFailureEvent(string message)
        {
            // Invoke runs this same method on the UI thread, and the return stops the off-thread
            // call from touching the form.
            if (this.InvokeRequired)
            {
                this.Invoke(new GeneralFailureHandler(m_agent_GeneralFailureEvent), message);
                return; 
            }

            MessageBox.Show(
                      this,
                      message,
                      "Error",
                      MessageBoxButtons.OK,
                      MessageBoxIcon.Error);
        }

        private void m_agent_ProgressEvent(Agent.ProgressInfo info)
		{
			if(this.InvokeRequired)
			{
				this.Invoke(new ProgressHandler(m_agent_ProgressEvent), info);
				return;   
			}            
			updateProgressBar.Minimum = 0;
			// Byte counts are cast to int for the bar, while the label uses the full values: 1536
			// of 3072 bytes reads "1.5 KB / 3 KB".
			updateProgressBar.Maximum = (int)info.totalBytes;
			updateProgressBar.Value = (int)info.progressBytes;
            string progressText = String.Format("{0} / {1}",bytesToHumanString(info.progressBytes), bytesToHumanString(info.totalBytes));
            // Sets the same range again and also updates the label and makes both controls
            // visible.
            UpdateProgress(0, (int)info.totalBytes, (int)info.progressBytes, progressText);
		}

		private void m_agent_LogoutEvent()
		{
			if(this.InvokeRequired)
			{
				this.Invoke(new VoidHandler(m_agent_LogoutEvent));
				return;   
			}
			loggedInUserLbl.Text = "Not logged in";
		}

		private void m_agent_UpdateEvent()
		{
			if(this.InvokeRequired)
			{
                this.Invoke(new VoidHandler(m_agent_UpdateEvent));
				return;   
			}
			// Fills the bar (1 of 1); MessageBox.Show blocks until dismissed, and only then does
			// the list refresh, Update become clickable again and the progress disappear.
			UpdateProgress(0, 1, 1, "Update Complete");
			MessageBox.Show(this, "Update Complete", "Update");
			PopulateAppList();
			updateBt.Enabled = true;
			HideProgress();
		}

		private void m_agent_LoginEvent(Agent.LoginItem login)
		{
			if(login.loggedIn)
			{
				MessageBox.Show(
					String.Format("User {0} logged in successfully\n{1}", login.username, login.message),
					"Login Successful",
					MessageBoxButtons.OK,
					MessageBoxIcon.None);
				PopulateAppList();
			}
			else
			{
				MessageBox.Show(
					String.Format("User {0} login failed\n\n{1}\n\n{2}", login.username, login.error, login.message),
					"Login Failed",
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
			}
			// Runs on both outcomes; UpdateLoginStatus changes the label only on success and
			// marshals to the UI thread itself.
			UpdateLoginStatus(login);
		}

		private void m_agent_AccountSelectionChanged(Account account)
		{
			this.account = account;
			if(account != null)
			{
				usernameTxt.Text = account.Username;
				passwordTxt.Text = account.Password;
				rememberPasswordChk.Checked = account.HasPassword;
				// A remembered password exposed as empty shows the placeholder, so the box is not
				// left blank.
				if(account.HasPassword && account.Password == String.Empty)
				{
					passwordTxt.Text = ViewControl.HIDDEN_PASS;
				}
				groupBoxAccount.Visible = true;
				this.selectAcctLbl.Visible = false;
			}
			else
			{
				groupBoxAccount.Visible = false;
				this.selectAcctLbl.Visible = true;
			}
		}

		private void OnSelectedItemChanged()
		{
			if (InvokeRequired)
			{
			}
			else
			{
			}
		}

		private void m_locationBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(m_UpdateAgent)
			{
			}
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			saveAccount();
		}

		private void saveAccount()
		{
			if(account != null)
			{
				account.HasPassword = rememberPasswordChk.Checked;
				// The typed password is kept only if Remember is checked and the box does not
				// still hold the placeholder; otherwise it is cleared. For example, saving an
				// untouched placeholder stores an empty Password with HasPassword true, which the
				// selection handler shows as the placeholder again.
				if (account.HasPassword && passwordTxt.Text != ViewControl.HIDDEN_PASS)
				{
					account.Password = this.passwordTxt.Text;
				}
				else
				{
					account.Password = string.Empty;
				}
				m_agent.SaveAccount(account);
			}
		}

		private void buttonUse_Click(object sender, System.EventArgs e)
		{
            if (account != null)
            {
                // With the placeholder still in the box, account.Password is left as it was before
                // logging in.
                if (passwordTxt.Text != ViewControl.HIDDEN_PASS)
                {
                    account.Password = passwordTxt.Text;
                }
                m_agent.Login(account);
            }
		}

		private void updateBt_Click(object sender, System.EventArgs e)
		{
			// Shows 0 of 100 until the first ProgressEvent; the button stays disabled until
			// UpdateEvent re-enables it.
			UpdateProgress(0,100,0,"Contacting melrevo.com");
			updateBt.Enabled = false;
			m_agent.UpdateApps(false);
		}

		private void clearStorageBt_Click(object sender, System.EventArgs e)
		{
			m_locationBox.SelectedItem = null;
			m_agent.StorageDevice = null;
			ShowUsedSpace();
		}

		private void setBt_Click(object sender, System.EventArgs e)
		{
			// The as cast yields null for a non-Device item, which sets the storage device to null
			// just as Clear does.
			Device device = m_locationBox.SelectedItem as Device;
			m_agent.StorageDevice = device;
			ShowUsedSpace();
		}

		private void ViewControl_VisibleChanged(object sender, System.EventArgs e)
		{
			if(!this.Visible)
			{
				// Removing a new delegate instance works because delegates compare equal by target
				// and method.
				m_agent.AccountSelectionChanged -= new AccountHandler(m_agent_AccountSelectionChanged);
				m_agent.LoginEvent -= new LoggedInHandler(m_agent_LoginEvent);
				m_agent.UpdateEvent -= new VoidHandler(m_agent_UpdateEvent);
				m_agent.ProgressEvent -= new ProgressHandler(m_agent_ProgressEvent);
				m_agent.LogoutEvent -= new VoidHandler(m_agent_LogoutEvent);
				m_agent.GeneralFailureEvent -= new GeneralFailureHandler(m_agent_GeneralFailureEvent);
			}
			else
			{
				// Only the logout and failure handlers come back on show; removing first keeps
				// repeated shows from stacking duplicate subscriptions.
				m_agent.LogoutEvent -= new VoidHandler(m_agent_LogoutEvent);
				m_agent.LogoutEvent += new VoidHandler(m_agent_LogoutEvent);
				m_agent.GeneralFailureEvent -= new GeneralFailureHandler(m_agent_GeneralFailureEvent);
				m_agent.GeneralFailureEvent += new GeneralFailureHandler(m_agent_GeneralFailureEvent);
			}
		}
		
		/// <summary>
		/// Keeps the App it was built from, with the name as the first column and the formatted
		/// size as the second.
		/// </summary>
		internal class AppListItem : ListViewItem 
		{
			public Agent.App app;
			
			public AppListItem(Agent.App app)
			{
				this.app = app;
				this.Text = app.name;
				this.SubItems.Add(bytesToHumanString(app.fileSize));
			}
		}
		
		private void appListView_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			ListViewColumnSorter sorter = (ListViewColumnSorter)this.appListView.ListViewItemSorter;
			// Clicking the sorted column twice toggles Ascending, Descending, Ascending; clicking
			// another column restarts at Ascending.
			if(e.Column == sorter.SortColumn)
			{
				// Reverse the current sort direction for this column.
				if (sorter.Order == SortOrder.Ascending)
				{
					sorter.Order = SortOrder.Descending;
				}
				else
				{
					sorter.Order = SortOrder.Ascending;
				}
			}
			else
			{
				// Set the column number that is to be sorted; default to ascending.
				sorter.SortColumn = e.Column;
				sorter.Order = SortOrder.Ascending;
			}

			// Perform the sort with these new sort options.
			this.appListView.Sort();			
		}
		
		protected void PopulateAppList()
		{	
			if(this.InvokeRequired)
			{
				this.Invoke(new VoidDelegate(this.PopulateAppList));
				return;   
			}
			
			// The list is rebuilt from scratch, so repeated calls do not duplicate rows.
			this.appListView.Items.Clear();
			
			// ToArray copies the apps before the loop, so the loop walks that copy.
			Agent.App[] apps = m_agent.GetApps().ToArray();
			foreach(Agent.App app in apps)
			{
				this.appListView.Items.Add(new AppListItem(app));   
			}
		}
		protected delegate void VoidDelegate();
		
		public void UpdateLoginStatus(Agent.LoginItem login)
		{
			if(this.InvokeRequired)
			{
				this.Invoke(new LoginDelegate(this.UpdateLoginStatus), login);
				return;
			}	
			if (login.loggedIn)
			{
				loggedInUserLbl.Text = login.username;
			}
		}
		protected delegate void LoginDelegate(Agent.LoginItem login);
		
		/// <summary>
		/// Divides by 1024 while the value is at least 1024 and a larger suffix remains, stopping
		/// at GB. For example, 1023 gives "1023 B", 1536 gives "1.5 KB", 1,000,000 gives "976.56
		/// KB", and 5 * 1024^4 gives "5120 GB".
		/// </summary>
		public static String bytesToHumanString(ulong fileSize)
		{
			string[] suffix = { "B", "KB", "MB", "GB"};
			double storageNum = (double)fileSize;
			int i = 0;
			while (storageNum >= 1024 && i+1 < suffix.Length)
			{
				storageNum /= 1024.0;
				i++;
			}
			
			return String.Format("{0:0.##} {1}", storageNum, suffix[i]);
		}
		
		private void ShowUsedSpace()
		{		
			Agent.Space space = m_agent.GetSpace();
			string usedSpace = bytesToHumanString(space.used);
			// Without a limit the remaining part reads "NA", as in "2 MB / NA".
			string remainingSpace = space.hasLimit ? bytesToHumanString(space.remaining) : "NA";
			usedSpaceLbl.Text = String.Format("{0} / {1}",usedSpace, remainingSpace);				
		}

        /// <summary>
        /// Value is set after the range so it is checked against the new bounds; a value outside
        /// min..max makes ProgressBar throw ArgumentOutOfRangeException.
        /// </summary>
        protected void UpdateProgress(int min, int max, int value, string txt)
		{
			updateProgressBar.Minimum = min;
			updateProgressBar.Maximum = max;
			updateProgressBar.Value = value;
			updateProgressLbl.Text = txt;
			this.updateProgressBar.Visible = true;
			this.updateProgressLbl.Visible = true;
		}

		protected void HideProgress()
		{
			this.updateProgressBar.Visible = false;
			this.updateProgressLbl.Visible = false;
		}
		#endregion
		#region Windows.Forms Designer components

		/// <summary>
		/// Child controls built and laid out by InitializeComponent; the handlers above use these
		/// names.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupBoxAccount;
		private System.Windows.Forms.CheckBox rememberPasswordChk;
		private System.Windows.Forms.Button buttonUse;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox usernameTxt;
		private System.Windows.Forms.TextBox passwordTxt;
		private System.Windows.Forms.Label labelS;
		private System.Windows.Forms.Label labelB;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox m_locationBox;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private GradientPanel m_header;
        private GradientPanel m_subHeader;
		private System.Windows.Forms.Panel m_clientPanel;
		private System.Windows.Forms.Button updateBt;
        private System.Windows.Forms.Button clearStorageBt;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label usedSpaceLbl;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button setBt;
        private System.Windows.Forms.ListView appListView;
        private System.Windows.Forms.ColumnHeader nameColumn;
        private System.Windows.Forms.ColumnHeader sizeColumn;
        private Label loggedInUserLbl;
        private Label label5;
        private Label updateProgressLbl;
        private ProgressBar updateProgressBar;
        private Label selectAcctLbl;

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewControl));
            this.m_clientPanel = new System.Windows.Forms.Panel();
            this.updateProgressLbl = new System.Windows.Forms.Label();
            this.updateProgressBar = new System.Windows.Forms.ProgressBar();
            this.loggedInUserLbl = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.appListView = new System.Windows.Forms.ListView();
            this.nameColumn = new System.Windows.Forms.ColumnHeader();
            this.sizeColumn = new System.Windows.Forms.ColumnHeader();
            this.setBt = new System.Windows.Forms.Button();
            this.usedSpaceLbl = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.clearStorageBt = new System.Windows.Forms.Button();
            this.updateBt = new System.Windows.Forms.Button();
            this.groupBoxAccount = new System.Windows.Forms.GroupBox();
            this.rememberPasswordChk = new System.Windows.Forms.CheckBox();
            this.buttonUse = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.usernameTxt = new System.Windows.Forms.TextBox();
            this.passwordTxt = new System.Windows.Forms.TextBox();
            this.labelS = new System.Windows.Forms.Label();
            this.labelB = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.m_locationBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.selectAcctLbl = new System.Windows.Forms.Label();
            this.m_subHeader = new GradientPanel();
            this.m_header = new GradientPanel();
            this.m_clientPanel.SuspendLayout();
            this.groupBoxAccount.SuspendLayout();
            this.SuspendLayout();

            // 
            // m_subHeader
            // 
            this.m_subHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_subHeader.HasBottomBorder = true;
            this.m_subHeader.HasTopBorder = false;
            this.m_subHeader.Location = new System.Drawing.Point(0, 0 + 23);
            this.m_subHeader.Name = "m_subHeader";
            this.m_subHeader.PanelType = Quasario.Designer.Controls.GradientPanelType.LightPanel;
            this.m_subHeader.Size = new System.Drawing.Size(627, 23);
            this.m_subHeader.TabIndex = 1;
            // 
            // m_header
            // 
            this.m_header.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_header.HasBottomBorder = true;
            this.m_header.HasTopBorder = false;
            this.m_header.Location = new System.Drawing.Point(0, 0);
            this.m_header.Name = "m_header";
            this.m_header.PanelType = Quasario.Designer.Controls.GradientPanelType.Panel;
            this.m_header.Size = new System.Drawing.Size(627, 23);
            this.m_header.TabIndex = 0;
            this.m_header.Text = "melreVo";


            // 
            // m_clientPanel
            // 
            this.m_clientPanel.AutoScroll = true;
            this.m_clientPanel.Controls.Add(this.updateProgressLbl);
            this.m_clientPanel.Controls.Add(this.updateProgressBar);
            this.m_clientPanel.Controls.Add(this.loggedInUserLbl);
            this.m_clientPanel.Controls.Add(this.label5);
            this.m_clientPanel.Controls.Add(this.appListView);
            this.m_clientPanel.Controls.Add(this.setBt);
            this.m_clientPanel.Controls.Add(this.usedSpaceLbl);
            this.m_clientPanel.Controls.Add(this.label4);
            this.m_clientPanel.Controls.Add(this.selectAcctLbl);
            this.m_clientPanel.Controls.Add(this.clearStorageBt);
            this.m_clientPanel.Controls.Add(this.updateBt);
            this.m_clientPanel.Controls.Add(this.groupBoxAccount);
            this.m_clientPanel.Controls.Add(this.richTextBox1);
            this.m_clientPanel.Controls.Add(this.m_locationBox);
            this.m_clientPanel.Controls.Add(this.label1);
            this.m_clientPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_clientPanel.Location = new System.Drawing.Point(0, 46);
            this.m_clientPanel.Name = "m_clientPanel";
            this.m_clientPanel.Size = new System.Drawing.Size(627, 621);
            this.m_clientPanel.TabIndex = 6;
            // 
            // updateProgressLbl
            // 
            this.updateProgressLbl.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.updateProgressLbl.AutoSize = true;
            this.updateProgressLbl.Location = new System.Drawing.Point(300, 582);
            this.updateProgressLbl.Name = "updateProgressLbl";
            this.updateProgressLbl.Size = new System.Drawing.Size(35, 13);
            this.updateProgressLbl.TabIndex = 36;
            this.updateProgressLbl.Text = "label2";
            this.updateProgressLbl.Visible = false;
            // 
            // updateProgressBar
            // 
            this.updateProgressBar.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.updateProgressBar.Location = new System.Drawing.Point(105, 577);
            this.updateProgressBar.Name = "updateProgressBar";
            this.updateProgressBar.Size = new System.Drawing.Size(189, 23);
            this.updateProgressBar.TabIndex = 35;
            this.updateProgressBar.Visible = false;
            // 
            // loggedInUserLbl
            // 
            this.loggedInUserLbl.AutoSize = true;
            this.loggedInUserLbl.Location = new System.Drawing.Point(105, 160);
            this.loggedInUserLbl.Name = "loggedInUserLbl";
            this.loggedInUserLbl.Size = new System.Drawing.Size(75, 13);
            this.loggedInUserLbl.TabIndex = 34;
            this.loggedInUserLbl.Text = "Not Logged In";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(21, 160);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(83, 13);
            this.label5.TabIndex = 33;
            this.label5.Text = "Logged In User:";
            // 
            // appListView
            // 
            this.appListView.AllowColumnReorder = true;
            this.appListView.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left)));
            this.appListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.nameColumn,
            this.sizeColumn});
            this.appListView.Location = new System.Drawing.Point(24, 400);
            this.appListView.Name = "appListView";
            this.appListView.Size = new System.Drawing.Size(414, 171);
            this.appListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.appListView.TabIndex = 32;
            this.appListView.UseCompatibleStateImageBehavior = false;
            this.appListView.View = System.Windows.Forms.View.Details;
            this.appListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.appListView_ColumnClick);
            // 
            // nameColumn
            // 
            this.nameColumn.Text = "Name";
            this.nameColumn.Width = 296;
            // 
            // sizeColumn
            // 
            this.sizeColumn.Text = "Size";
            this.sizeColumn.Width = 111;
            // 
            // setBt
            // 
            this.setBt.Location = new System.Drawing.Point(329, 36);
            this.setBt.Name = "setBt";
            this.setBt.Size = new System.Drawing.Size(46, 23);
            this.setBt.TabIndex = 31;
            this.setBt.Text = "Set";
            this.toolTip1.SetToolTip(this.setBt, "Sets the device as the current storage location");
            this.setBt.UseVisualStyleBackColor = true;
            this.setBt.Click += new System.EventHandler(this.setBt_Click);
            // 
            // usedSpaceLbl
            // 
            this.usedSpaceLbl.AutoSize = true;
            this.usedSpaceLbl.Location = new System.Drawing.Point(152, 371);
            this.usedSpaceLbl.Name = "usedSpaceLbl";
            this.usedSpaceLbl.Size = new System.Drawing.Size(35, 13);
            this.usedSpaceLbl.TabIndex = 30;
            this.usedSpaceLbl.Text = "label5";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(21, 371);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(133, 13);
            this.label4.TabIndex = 29;
            this.label4.Text = "Used Space / Remaining: ";
            // 
            // clearStorageBt
            // 
            this.clearStorageBt.Location = new System.Drawing.Point(381, 36);
            this.clearStorageBt.Name = "clearStorageBt";
            this.clearStorageBt.Size = new System.Drawing.Size(57, 23);
            this.clearStorageBt.TabIndex = 28;
            this.clearStorageBt.Text = "Clear";
            this.toolTip1.SetToolTip(this.clearStorageBt, "Clears storage location. Note all Apps / Themes / Wallpapers will be cleared.");
            this.clearStorageBt.UseVisualStyleBackColor = true;
            this.clearStorageBt.Click += new System.EventHandler(this.clearStorageBt_Click);
            // 
            // updateBt
            // 
            this.updateBt.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.updateBt.Location = new System.Drawing.Point(24, 577);
            this.updateBt.Name = "updateBt";
            this.updateBt.Size = new System.Drawing.Size(75, 23);
            this.updateBt.TabIndex = 24;
            this.updateBt.Text = "Update";
            this.updateBt.UseVisualStyleBackColor = true;
            this.updateBt.Click += new System.EventHandler(this.updateBt_Click);
            // 
            // groupBoxAccount
            // 
            this.groupBoxAccount.Controls.Add(this.rememberPasswordChk);
            this.groupBoxAccount.Controls.Add(this.buttonUse);
            this.groupBoxAccount.Controls.Add(this.label3);
            this.groupBoxAccount.Controls.Add(this.usernameTxt);
            this.groupBoxAccount.Controls.Add(this.passwordTxt);
            this.groupBoxAccount.Controls.Add(this.labelS);
            this.groupBoxAccount.Controls.Add(this.labelB);
            this.groupBoxAccount.Controls.Add(this.btnSave);
            this.groupBoxAccount.Location = new System.Drawing.Point(24, 196);
            this.groupBoxAccount.Name = "groupBoxAccount";
            this.groupBoxAccount.Size = new System.Drawing.Size(414, 172);
            this.groupBoxAccount.TabIndex = 23;
            this.groupBoxAccount.TabStop = false;
            // 
            // rememberPasswordChk
            // 
            this.rememberPasswordChk.AutoSize = true;
            this.rememberPasswordChk.Location = new System.Drawing.Point(144, 114);
            this.rememberPasswordChk.Name = "rememberPasswordChk";
            this.rememberPasswordChk.Size = new System.Drawing.Size(126, 17);
            this.rememberPasswordChk.TabIndex = 10;
            this.rememberPasswordChk.Text = "Remember Password";
            this.rememberPasswordChk.UseVisualStyleBackColor = true;
            // 
            // buttonUse
            // 
            this.buttonUse.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.buttonUse.BackColor = System.Drawing.Color.White;
            this.buttonUse.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonUse.Location = new System.Drawing.Point(245, 147);
            this.buttonUse.Name = "buttonUse";
            this.buttonUse.Size = new System.Drawing.Size(75, 23);
            this.buttonUse.TabIndex = 13;
            this.buttonUse.Text = "Activate";
            this.buttonUse.UseVisualStyleBackColor = false;
            this.buttonUse.Click += new System.EventHandler(this.buttonUse_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(126, 12);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(196, 26);
            this.label3.TabIndex = 11;
            this.label3.Text = "Account Properties";
            // 
            // usernameTxt
            // 
            this.usernameTxt.Location = new System.Drawing.Point(144, 64);
            this.usernameTxt.Name = "usernameTxt";
            this.usernameTxt.ReadOnly = true;
            this.usernameTxt.Size = new System.Drawing.Size(232, 20);
            this.usernameTxt.TabIndex = 7;
            // 
            // passwordTxt
            // 
            this.passwordTxt.Location = new System.Drawing.Point(144, 88);
            this.passwordTxt.Name = "passwordTxt";
            this.passwordTxt.PasswordChar = '*';
            this.passwordTxt.Size = new System.Drawing.Size(232, 20);
            this.passwordTxt.TabIndex = 8;
            this.passwordTxt.UseSystemPasswordChar = true;
            // 
            // labelS
            // 
            this.labelS.BackColor = System.Drawing.Color.White;
            this.labelS.Location = new System.Drawing.Point(6, 62);
            this.labelS.Name = "labelS";
            this.labelS.Size = new System.Drawing.Size(131, 20);
            this.labelS.TabIndex = 4;
            this.labelS.Text = "Account Name";
            this.labelS.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelB
            // 
            this.labelB.BackColor = System.Drawing.Color.White;
            this.labelB.Location = new System.Drawing.Point(6, 84);
            this.labelB.Name = "labelB";
            this.labelB.Size = new System.Drawing.Size(131, 23);
            this.labelB.TabIndex = 5;
            this.labelB.Text = "Account Password";
            this.labelB.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnSave.BackColor = System.Drawing.Color.White;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSave.Location = new System.Drawing.Point(113, 147);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 11;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // richTextBox1
            // 
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox1.Enabled = false;
            this.richTextBox1.Location = new System.Drawing.Point(24, 66);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.richTextBox1.Size = new System.Drawing.Size(414, 71);
            this.richTextBox1.TabIndex = 3;
            this.richTextBox1.TabStop = false;
            this.richTextBox1.Text = resources.GetString("richTextBox1.Text");
            // 
            // m_locationBox
            // 
            this.m_locationBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_locationBox.DropDownWidth = 256;
            this.m_locationBox.Location = new System.Drawing.Point(24, 37);
            this.m_locationBox.MaxDropDownItems = 20;
            this.m_locationBox.Name = "m_locationBox";
            this.m_locationBox.Size = new System.Drawing.Size(296, 21);
            this.m_locationBox.TabIndex = 1;
            this.m_locationBox.SelectedIndexChanged += new System.EventHandler(this.m_locationBox_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(24, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(296, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Please select from the configured File Storage Locations:";
            // 
            // selectAcctLbl
            // 
            this.selectAcctLbl.AutoSize = true;
            this.selectAcctLbl.BackColor = System.Drawing.SystemColors.Control;
            this.selectAcctLbl.Location = new System.Drawing.Point(21, 180);
            this.selectAcctLbl.Name = "selectAcctLbl";
            this.selectAcctLbl.Size = new System.Drawing.Size(340, 13);
            this.selectAcctLbl.TabIndex = 37;
            this.selectAcctLbl.Text = "Please select an account to the left in order to login \\ edit the account.";
        
            // 
            // ViewControl
            // 
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.m_clientPanel);
            this.Controls.Add(this.m_subHeader);
            this.Controls.Add(this.m_header);
            this.Name = "ViewControl";
            this.Size = new System.Drawing.Size(627, 667);
            this.VisibleChanged += new System.EventHandler(this.ViewControl_VisibleChanged);
            this.m_clientPanel.ResumeLayout(false);
            this.m_clientPanel.PerformLayout();
            this.groupBoxAccount.ResumeLayout(false);
            this.groupBoxAccount.PerformLayout();
            this.ResumeLayout(false);
		}
		#endregion

	}
}
