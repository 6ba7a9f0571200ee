/*
 * Shows the list of backups that the agent returns for GET_BACKUP_LIST and acts on the user's
 * choice. Each list row keeps its backup id in Tag. Selecting a row passes a NavListItem to the
 * agent, and Delete asks for confirmation before sending DELETE_BACKUP. The list is reloaded on
 * load and whenever the agent reports a deletion. Agent errors and backup-created results are
 * shown in message boxes only while the control is visible. Agent callbacks are queued onto the UI
 * thread with BeginInvoke before they touch controls. The nested NavListItem pairs a backup name
 * with its id and is also used to fill the CommandsControl drop-down.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Quasario.Designer.Controls;
using Quasario.Common.Driver;
using Quasario.Common;
using Quasario.Designer;
using Quasario.Designer.Interfaces;
using Quasario.Client;

namespace lorretia
{
    /// <summary>
    /// Summary description for NavigationControl.
    /// </summary>
    public class NavigationControl : UserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;
        private GradientPanel m_subHeader;
        private Button btnDelete;
        private ListView lstBackups;
        private ColumnHeader columnHeader1;

        /// <summary>
        /// Must not be null: both the constructor and Dispose dereference it without checking.
        /// </summary>
        private Agent m_agent;

        public NavigationControl(Agent agent)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            m_agent = agent;
            // Three subscriptions. Each one is matched by a removal in Dispose, so the agent stops
            // calling into this control once it is disposed.
            m_agent.OnBackupDeleted += new BackupDeletedHandler(OnBackupDeleted);
            m_agent.OnError += new ErrorHandler(OnError);
            m_agent.OnBackupCreated += new BackupCreatedHandler(OnBackupCreated);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_agent.OnBackupDeleted -= new BackupDeletedHandler(OnBackupDeleted);
                m_agent.OnError -= new ErrorHandler(OnError);
                m_agent.OnBackupCreated -= new BackupCreatedHandler(OnBackupCreated);

                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_subHeader = new Quasario.Designer.Controls.GradientPanel();
            this.btnDelete = new System.Windows.Forms.Button();
            this.lstBackups = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.m_subHeader.SuspendLayout();
            this.SuspendLayout();
            //
            // m_subHeader
            //
            this.m_subHeader.Controls.Add(this.btnDelete);
            this.m_subHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_subHeader.HasBottomBorder = true;
            this.m_subHeader.HasTopBorder = false;
            this.m_subHeader.Location = new System.Drawing.Point(0, 0);
            this.m_subHeader.Name = "m_subHeader";
            this.m_subHeader.PanelType = Quasario.Designer.Controls.GradientPanelType.ControlDefault;
            this.m_subHeader.Size = new System.Drawing.Size(320, 23);
            this.m_subHeader.TabIndex = 21;
            //
            // btnDelete
            //
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))); this.btnDelete.BackColor = System.Drawing.Color.White;
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDelete.Location = new System.Drawing.Point(258, 2);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(48, 21);
            this.btnDelete.TabIndex = 1;
            this.btnDelete.Text = "Delete...";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            //
            // lstBackups
            //
            this.lstBackups.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lstBackups.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.lstBackups.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstBackups.FullRowSelect = true;
            this.lstBackups.HideSelection = false;
            this.lstBackups.LabelEdit = false;
            this.lstBackups.Location = new System.Drawing.Point(0, 23);
            this.lstBackups.MultiSelect = false;
            this.lstBackups.Name = "lstBackups";
            this.lstBackups.Size = new System.Drawing.Size(320, 401);
            this.lstBackups.TabIndex = 0;
            this.lstBackups.View = System.Windows.Forms.View.Details;
            this.lstBackups.SelectedIndexChanged += new System.EventHandler(this.lstBackups_SelectedIndexChanged);
            //
            // columnHeader1
            //
            this.columnHeader1.Text = "Backup Name";
            this.columnHeader1.Width = 247;
            //
            // NavigationControl
            //
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lstBackups);
            this.Controls.Add(this.m_subHeader);
            this.Name = "NavigationControl";
            this.Size = new System.Drawing.Size(320, 424);
            this.Load += new System.EventHandler(this.NavigationControl_Load);
            this.m_subHeader.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private void m_devicesTree_SelectedItemChanged(SystemItem item)
        {
        }

        /// <summary>
        /// MultiSelect is off, so the loop runs at most once. When a row is deselected,
        /// SelectedItems is empty and the agent is not told. Tag holds the int stored by
        /// PopulateTempList.
        /// </summary>
        private void lstBackups_SelectedIndexChanged(object sender, EventArgs e)
        {
            foreach (ListViewItem item in lstBackups.SelectedItems)
            {
                NavListItem aBackup = new NavListItem(item.Text, Convert.ToInt32(item.Tag));
                m_agent.FireBackupSelectionChanged(aBackup);
            }           
        }

        /// <summary>
        /// Asks once for each selected row and sends a delete only after Yes. With no row selected,
        /// nothing happens.
        /// </summary>
        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            foreach (ListViewItem item in lstBackups.SelectedItems)
            {
                NavListItem aBackup = new NavListItem(item.Text, Convert.ToInt32(item.Tag));
                string title = "Delete backup? : '" + aBackup.BackupName + "'";
            
                if (MessageBox.Show(this, title, "Delete backup?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    DeleteBackup(aBackup.BackupID.ToString());
                }
            }
        }
        
        /// <summary>
        /// Sends the command and does not refresh the list. The refresh follows when the agent
        /// raises OnBackupDeleted.
        /// </summary>
        private void DeleteBackup(string tempID)
        {
            DriverCommand cmd = new DriverCommand(0, "DELETE_BACKUP", "");
            cmd.AddStaticParameter("BACKUP_ID", "INT", tempID.ToString() );
        
            m_agent.DataToDriver( cmd.Data );
        }
        
        /// <summary>
        /// Expects the same
        /// `&lt;backups&gt;&lt;backup&gt;&lt;backupid/&gt;&lt;name/&gt;&lt;/backup&gt;&lt;/backups&gt;`
        /// shape as the command control. Nothing here catches parse errors, so malformed XML
        /// propagates to the Load or OnBackupDeleted caller.
        /// </summary>
        private void PopulateTempList(string templist)
        {
            ViewControl view = new ViewControl(m_agent);
            lstBackups.Items.Clear();
        
            if (String.IsNullOrEmpty(templist) == false)
            {
                // The result is XML, refresh the list
                XmlDocument document = new XmlDocument();
                document.LoadXml (templist);
                XmlNode backupsnode = document.SelectSingleNode("backups");

                // A backups element with no content skips the parsing, and the count check below
                // then reports an empty list.
                if (backupsnode != null &&  (backupsnode.InnerXml).Equals("") == false)
                {
                    // Add the records to the list
                    XmlNodeList backups = document.SelectNodes("//backup");
                    foreach (XmlNode backup in backups)
                    {
                        int backupid = Convert.ToInt32(backup.SelectSingleNode("backupid").InnerText);
                        ListViewItem listItem = new System.Windows.Forms.ListViewItem(backup.SelectSingleNode("name").InnerText);
                        listItem.Tag = backupid;
                        lstBackups.Items.Add(listItem);
                    }
                    // Selecting the first row raises SelectedIndexChanged, which passes that
                    // backup to the agent as the current selection.
                    lstBackups.Items[0].Selected = true;
                }
                if (lstBackups.Items.Count > 0)
                {
                    // Called on a ViewControl created inside this method, before the first row is
                    // selected.
                    view.ViewDisplayEnable( );
                    lstBackups.Items[0].Selected = true;
                }
                else
                {
                    // We have zero backups! Make sure we don't have invalid driver variables
                    m_agent.FireBackupListEmpty();
                }
            }
            else
            {
                // An empty reply is handled the same way as a list with no backups.
                m_agent.FireBackupListEmpty();
            }
        }
        
        /// <summary>
        /// The request runs on the calling thread, and its reply goes straight into
        /// PopulateTempList.
        /// </summary>
        private void GetBackupList()
        {
            DriverCommand cmd = new DriverCommand ("GET_BACKUP_LIST");
            string result = m_agent.DataToDriverEx (cmd.Data);
            PopulateTempList( result );
        }
        
        private void NavigationControl_Load(object sender, System.EventArgs e)
        {
            this.GetBackupList();
        }
        
        /// <summary>
        /// The id is not used; the whole list is fetched again, so the deleted row disappears along
        /// with any other changes.
        /// </summary>
        private void OnBackupDeleted(int id)
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new BackupDeletedHandler(OnBackupDeleted), new Object[] { id });
            }
            else
            {
                GetBackupList();
            }
        }

        /// <summary>
        /// Errors that arrive while the control is hidden are dropped and not queued for later.
        /// </summary>
        private void OnError(string error)
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new ErrorHandler(OnError), new Object[] { error });
            }
            else
            {
                if (Visible)
                    MessageBox.Show(this, error, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        
        /// <summary>
        /// Success and failure differ only in the caption and the warning icon. Nothing is shown
        /// while the control is hidden.
        /// </summary>
        private void OnBackupCreated(bool success, string message)
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new BackupCreatedHandler(OnBackupCreated), new Object[] { success, message });
            }
            else
            {
                if (Visible)
                {
                    if (success)
                    {
                        MessageBox.Show(this, message, "Backup Created", MessageBoxButtons.OK);
                    }
                    else
                    {
                        MessageBox.Show(this, message, "Backup Failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
        }
        

        /// <summary>
        /// Immutable after construction except for the shared static field, which is common to all
        /// instances.
        /// </summary>
        public class NavListItem
        {
            private string m_backupname;
            private int m_backupid;
            // The selected backup's details as the view checks them; empty while none are loaded.
            public static string BackupJSON = string.Empty;


            public NavListItem(string name, int id)
            {
                m_backupname = name;
                m_backupid = id;
            }

            /// <summary>
            /// Returning the name lets ComboBox and other list controls show the backup by name
            /// without a display member.
            /// </summary>
            public override string ToString()
            {
                return m_backupname; 
            }
            
            public string BackupName
            {
                get
                {
                    return m_backupname;
                }
            }

            public int BackupID
            {
                get
                {
                    return m_backupid;
                }
            }
        }     
    }
}
