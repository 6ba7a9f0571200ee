/*
 * Builds a backup command for the designer and reports it through CodeItemChanged. On load, and
 * again whenever the agent raises OnBackupListChanged, it asks the agent for the backup list with
 * GET_BACKUP_LIST and fills a drop-down from the XML reply, selecting the first entry. Each change
 * to the category, severity, subject or message fields, or to the chosen backup, runs
 * CommandChanged. CommandChanged puts together a readable description from those fields and raises
 * CodeItemChanged with the data from CreateCommand, or with nulls once subject and message are
 * both empty. Agent events can arrive on another thread, so they are sent back to the UI thread
 * before the drop-down is touched.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Quasario.Common.Driver;
using Quasario.Common;
using Quasario.Designer.Interfaces;


namespace lorretia
{
    /// <summary>
    /// Summary description for CommandsControl.
    /// </summary>
    public class CommandsControl : System.Windows.Forms.UserControl, ICodeItemControl
    {
        /// <summary>
        /// Shared by every instance; PopulateTempList writes a warning for an empty reply and an
        /// error for XML that does not parse.
        /// </summary>
        private static readonly IConfiguredLogger log = C4SystemHelper.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox txtSubject;
        private System.Windows.Forms.Label labelSubject;
        private System.Windows.Forms.TextBox txtMessage;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Holds NavigationControl.NavListItem entries, which show their backup name through
        /// ToString. DropDownList style means only listed entries can be chosen.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbBackups;
        private Agent m_agent;
        private System.Windows.Forms.ErrorProvider errorProvider;
        /// <summary>
        /// Id of the backup last chosen in cmbBackups. If the new selection is not a NavListItem,
        /// it keeps its previous value.
        /// </summary>
        private int tempID;

        /// <summary>
        /// Raised with the item type, a description and the command data, or with null description
        /// and data when the command has been cleared.
        /// </summary>
        public event CodeItemChangedEventHandler CodeItemChanged;
        private System.Windows.Forms.ComboBox comboBoxSeverity;
        private System.Windows.Forms.ComboBox comboBoxCategory;
        private System.Windows.Forms.Label labelSeverity;
        private System.Windows.Forms.Label labelCategory;

        /// <summary>
        /// The agent must not be null, since the subscription below dereferences it straight away.
        /// </summary>
        public CommandsControl(Agent agent)
        {
            InitializeComponent();

            m_agent = agent;
            // The matching unsubscribe is in Dispose, so the agent stops reaching this control
            // through this handler once it is disposed.
            m_agent.OnBackupListChanged +=new BackupListChangedHandler(OnBackupListChanged);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if (disposing)
            {
                // Unsubscribes with a new delegate for the same method, which removes the delegate
                // added in the constructor.
                if (m_agent != null)
                    m_agent.OnBackupListChanged -= new BackupListChangedHandler(OnBackupListChanged);
                if(components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The agent may raise this off the UI thread. BeginInvoke queues the same method on the UI
        /// thread, and the return stops this call from also touching the combo box from the wrong
        /// thread.
        /// </summary>
        private void OnBackupListChanged()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new BackupListChangedHandler(OnBackupListChanged));
                return;
            }
            PopulateTempList(GetBackupList());
        }
        
        private void CommandChanged()
        {
            // Either field is enough to count as a command. Message text alone still raises a full
            // command, although the message does not appear in the description.
            if (txtSubject.Text != "" || txtMessage.Text != "")
            {
                DriverCommand command = CreateCommand();

                // Example: category "Disk", severity "High" and subject "Nightly" give `Backup of
                // category "Disk" and severity "High" with subject "Nightly"`. With no category
                // the result is `Backup of severity "High"`, and with no category or severity it
                // is just `Backup with subject "Nightly"`.
                string nav = "Backup";

                // Records whether a category clause was written, so that the severity clause is
                // joined with " and" rather than starting a new " of".
                bool bNeedCatAnd = false;
                if (comboBoxCategory.SelectedItem != null &&
                    comboBoxCategory.SelectedItem.ToString() != "")
                {
                   bNeedCatAnd = true;
                   nav += string.Format(" of category \"{0}\"", comboBoxCategory.SelectedItem.ToString());
                }
                if (comboBoxSeverity.SelectedItem != null &&
                    comboBoxSeverity.SelectedItem.ToString() != "")
                {
                    if(bNeedCatAnd == true)
                        nav += " and";
                    else
                        nav += " of";
                    nav += string.Format(" severity \"{0}\"", comboBoxSeverity.SelectedItem.ToString());
                }                
                if (txtSubject.Text.Equals("") == false)
                {
                    nav += string.Format(" with subject \"{0}\"", txtSubject.Text);
                }

                // Nothing is raised while no handler is attached, so field changes made before the
                // host subscribes are not reported.
                if (CodeItemChanged != null)
                {
                    CodeItemChanged(CodeItemType.Script, nav, command.Data);
                }
                
            }
            else
            {
                // Both fields are empty, so listeners get nulls. This tells them that there is no
                // command now, rather than leaving them with an old one.
                if (CodeItemChanged != null)
                {
                    CodeItemChanged(CodeItemType.Script, null, null);
                }
            }

        }

        /// <summary>
        /// Makes a new command object on each call, with owner id 1, owner type "agent" and a
        /// single static parameter BACKUP_XML whose XML type value is an empty backup element.
        /// </summary>
        public DriverCommand CreateCommand()
        {
            DriverCommand cmd = new DriverCommand(0, "CREATE_AND_UPLOAD_BACKUP", "");
            cmd.OwnerId = 1;
            cmd.OwnerType = "agent";

            string xmlData = @"<backup/>";

            // These go in to the backup package XML
            cmd.AddStaticParameter("BACKUP_XML", "XML", xmlData);
                       
            return cmd;
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txtSubject = new System.Windows.Forms.TextBox();
            this.labelSubject = new System.Windows.Forms.Label();
            this.txtMessage = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbBackups = new System.Windows.Forms.ComboBox();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.comboBoxSeverity = new System.Windows.Forms.ComboBox();
            this.comboBoxCategory = new System.Windows.Forms.ComboBox();
            this.labelSeverity = new System.Windows.Forms.Label();
            this.labelCategory = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // txtSubject
            // 
            this.txtSubject.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.txtSubject.Location = new System.Drawing.Point(72, 80);
            this.txtSubject.Name = "txtSubject";
            this.txtSubject.Size = new System.Drawing.Size(228, 20);
            this.txtSubject.TabIndex = 3;
            this.txtSubject.TextChanged += new System.EventHandler(this.txtSubject_TextChanged);
            // 
            // labelSubject
            // 
            this.labelSubject.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelSubject.Location = new System.Drawing.Point(8, 80);
            this.labelSubject.Name = "labelSubject";
            this.labelSubject.Size = new System.Drawing.Size(58, 20);
            this.labelSubject.TabIndex = 2;
            this.labelSubject.Text = "Subject";
            this.labelSubject.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtMessage
            // 
            this.txtMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMessage.Location = new System.Drawing.Point(11, 104);
            this.txtMessage.Multiline = true;
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtMessage.Size = new System.Drawing.Size(289, 187);
            this.txtMessage.TabIndex = 5;
            this.txtMessage.TextChanged += new System.EventHandler(this.txtMessage_TextChanged);
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label3.Location = new System.Drawing.Point(8, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(58, 20);
            this.label3.TabIndex = 7;
            this.label3.Text = "Backup";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbBackups
            // 
            this.cmbBackups.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbBackups.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBackups.Location = new System.Drawing.Point(72, 8);
            this.cmbBackups.Name = "cmbBackups";
            this.cmbBackups.Size = new System.Drawing.Size(228, 21);
            this.cmbBackups.TabIndex = 8;
            this.cmbBackups.SelectedIndexChanged += new System.EventHandler(this.cmbBackups_SelectedIndexChanged);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // comboBoxSeverity
            // 
            this.comboBoxSeverity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSeverity.FormattingEnabled = true;
            this.comboBoxSeverity.Location = new System.Drawing.Point(72, 56);
            this.comboBoxSeverity.Name = "comboBoxSeverity";
            this.comboBoxSeverity.Size = new System.Drawing.Size(140, 21);
            this.comboBoxSeverity.TabIndex = 30;
            this.comboBoxSeverity.SelectedIndexChanged += new System.EventHandler(this.comboBoxSeverity_SelectedIndexChanged);
            // 
            // comboBoxCategory
            // 
            this.comboBoxCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCategory.FormattingEnabled = true;
            this.comboBoxCategory.Location = new System.Drawing.Point(72, 32);
            this.comboBoxCategory.Name = "comboBoxCategory";
            this.comboBoxCategory.Size = new System.Drawing.Size(140, 21);
            this.comboBoxCategory.TabIndex = 29;
            this.comboBoxCategory.SelectedIndexChanged += new System.EventHandler(this.comboBoxCategory_SelectedIndexChanged);
            // 
            // labelSeverity
            // 
            this.labelSeverity.BackColor = System.Drawing.Color.White;
            this.labelSeverity.Location = new System.Drawing.Point(8, 56);
            this.labelSeverity.Name = "labelSeverity";
            this.labelSeverity.Size = new System.Drawing.Size(58, 20);
            this.labelSeverity.TabIndex = 32;
            this.labelSeverity.Text = "Severity";
            this.labelSeverity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCategory
            // 
            this.labelCategory.BackColor = System.Drawing.Color.White;
            this.labelCategory.Location = new System.Drawing.Point(8, 32);
            this.labelCategory.Name = "labelCategory";
            this.labelCategory.Size = new System.Drawing.Size(58, 20);
            this.labelCategory.TabIndex = 31;
            this.labelCategory.Text = "Category";
            this.labelCategory.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // CommandsControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.labelSeverity);
            this.Controls.Add(this.labelCategory);
            this.Controls.Add(this.comboBoxSeverity);
            this.Controls.Add(this.comboBoxCategory);
            this.Controls.Add(this.cmbBackups);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtMessage);
            this.Controls.Add(this.txtSubject);
            this.Controls.Add(this.labelSubject);
            this.Name = "CommandsControl";
            this.Size = new System.Drawing.Size(336, 304);
            this.Load += new System.EventHandler(this.CommandsControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private void comboBoxCategory_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            CommandChanged();
        }

        private void comboBoxSeverity_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            CommandChanged();
        }

        private void txtSubject_TextChanged(object sender, System.EventArgs e)
        {
            CommandChanged();
        }

        private void txtMessage_TextChanged(object sender, System.EventArgs e)
        {
            CommandChanged();
        }

        private void CommandsControl_Load(object sender, System.EventArgs e)
        {
            Dock = DockStyle.Fill;

            //We need to force getting the data here because we need to make the GetBackupList call before the controller is fully loaded
            //and able to respond (with an error).  So that if the user brings up the GUI, we have data and don't generate errors
            PopulateTempList( GetBackupList() );
        }

        /// <summary>
        /// A round trip through the agent that runs on the calling thread and hands back the raw
        /// reply string, which may be null or empty.
        /// </summary>
        private string GetBackupList()
        {
            DriverCommand cmd = new DriverCommand ("GET_BACKUP_LIST");
            string result = m_agent.DataToDriverEx (cmd.Data);
            return result;
        }

        /// <summary>
        /// The list is cleared first, so an empty reply or XML that fails to parse leaves it empty.
        /// The expected reply has the shape
        /// `&lt;backups&gt;&lt;backup&gt;&lt;backupid&gt;7&lt;/backupid&gt;&lt;name&gt;Weekly&lt;/name&gt;&lt;/backup&gt;&lt;/backups&gt;`,
        /// which yields one entry "Weekly" with id 7. Only XmlException is caught and logged; other
        /// exceptions reach the caller.
        /// </summary>
        private void PopulateTempList(string templist)
        {
            cmbBackups.Items.Clear();
            
            try
            {
                if (String.IsNullOrEmpty(templist) == false)
                {
                    // The result is XML, refresh the list
                    XmlDocument document = new XmlDocument();
                    document.LoadXml (templist);
                    // The path is relative to the document node, so this matches only when the
                    // root element is named backups.
                    XmlNode backupsnode = document.SelectSingleNode("backups");

                    // A backups element with no content is treated as an empty list, and the
                    // parsing below is skipped.
                    if (backupsnode != null && (backupsnode.InnerXml).Equals("") == false)
                    {
                        // Add the records to the list
                        XmlNodeList backups = document.SelectNodes("//backup");
                        foreach (XmlNode backup in backups)
                        {
                            // Every backup element needs backupid and name children, and backupid
                            // must hold an integer for Convert.ToInt32.
                            int backupid = Convert.ToInt32(backup.SelectSingleNode("backupid").InnerText);
                            NavigationControl.NavListItem aBackup = new NavigationControl.NavListItem(backup.SelectSingleNode("name").InnerText, backupid);
                        
                            cmbBackups.Items.Add(aBackup);
                        }
                    
                    }
                    // Setting the index raises SelectedIndexChanged, which stores tempID and runs
                    // CommandChanged. So a refreshed list that has entries always reports a
                    // command update if subject or message text is present.
                    if (cmbBackups.Items.Count > 0)
                    {
                        cmbBackups.SelectedIndex = 0;
                    }
                }
                else
                {
                    // A null or empty reply is logged and no exception is raised, so the control
                    // still loads with an empty list.
                    log.Warn("The controller did not respond to the GET_BACKUP_LIST command.");
                }
            }
            catch (XmlException xe)
            {
                
                log.Error("Error in PopulateTempList", xe);
            }      

        }

        /// <summary>
        /// Runs on user picks and also when PopulateTempList selects the first entry.
        /// </summary>
        private void cmbBackups_SelectedIndexChanged(object sender, EventArgs e)
        {
            NavigationControl.NavListItem item = cmbBackups.SelectedItem as NavigationControl.NavListItem;
            if (item != null)
                tempID = item.BackupID;
            CreateCommand();
            CommandChanged();
        }



        private void chkTim_CheckedChanged(object sender, System.EventArgs e)
        {
            CommandChanged();
        }
    }
}
