/*
 * Edits one "send push notification" code item. The user picks a template from a list fetched from
 * the agent. The control then shows that template's subject, message, category and severity, and
 * reports through CodeItemChanged a SEND_NOTIFICATION command that carries only the template id.
 * The template, category and severity lists come back from the agent's DataToDriverEx as XML, and
 * each is reloaded when the agent raises its change event. The shared NotificationTemplate nt
 * holds the selected template, and its Category and Severity choose the combo entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Quasario.Client;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;
using Quasario.Designer.Controls;

namespace galberex
{
    public class CommandsControl : System.Windows.Forms.UserControl, Quasario.Designer.Interfaces.ICodeItemControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox txtSubject;
        private System.Windows.Forms.Label labelSubject;
        private System.Windows.Forms.TextBox txtMessage;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbTemplates;
        private System.Windows.Forms.ComboBox comboBoxSeverity;
        private System.Windows.Forms.ComboBox comboBoxCategory;
        private System.Windows.Forms.Label labelSeverity;
		private System.Windows.Forms.Label labelCategory;

        public event Quasario.Designer.Interfaces.CodeItemChangedEventHandler CodeItemChanged;
        
        private Agent m_agent;
        
        /// <summary>
        /// Category id to display name, rebuilt by PopulateCategories. The combo holds only the
        /// names, so SelectedCategory maps a name back to its id through this table.
        /// </summary>
        private Dictionary<int,string> m_Categories;
        /// <summary>
        /// Severity id to display name, kept the same way as m_Categories.
        /// </summary>
        private Dictionary<int,string> m_Severities;

        /// <summary>
        /// One template object, reused for every selection; PopulateTemplate resets it before each
        /// load.
        /// </summary>
        private NotificationTemplate nt;
        private System.Windows.Forms.ErrorProvider errorProvider;
        /// <summary>
        /// Id of the template picked in cmbTemplates, set in cmbTemplates_SelectedIndexChanged and
        /// written into each command CreateCommand builds.
        /// </summary>
        private int tempID;

		private static readonly IConfiguredLogger log = C4SystemHelper.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
		
		public CommandsControl(Agent agent)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            m_agent = agent;
            // The agent holds these handlers until Dispose removes them, which keeps this control
            // reachable from the agent until then.
            m_agent.OnTemplateListChanged += new TemplateListChangedHandler(OnTemplateListChanged);
            m_agent.OnCategoriesChanged   += new CategoriesChangedHandler(OnCategoriesChanged);
            m_agent.OnSeveritiesChanged   += new SeveritiesChangedHandler(OnSeveritiesChanged);
            m_Categories = new Dictionary<int, string>();
            m_Severities = new Dictionary<int, string>();
            nt = new NotificationTemplate(m_agent);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // A new delegate instance unsubscribes correctly because delegate equality
                // compares target and method, not instance.
                m_agent.OnTemplateListChanged -= new TemplateListChangedHandler(OnTemplateListChanged);
                m_agent.OnCategoriesChanged   -= new CategoriesChangedHandler(OnCategoriesChanged);
                m_agent.OnSeveritiesChanged   -= new SeveritiesChangedHandler(OnSeveritiesChanged);
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        private void OnTemplateListChanged()
        {
            // Agent events may arrive off the UI thread; controls may only be touched on their
            // creating thread, so the call is queued back onto it and re-enters this method there.
            if (InvokeRequired)
            {
                BeginInvoke(new TemplateListChangedHandler(OnTemplateListChanged));
            }
            else
            {
                PopulateTempList(GetTemplateList());
            }
        }

        private void OnCategoriesChanged()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new CategoriesChangedHandler(OnCategoriesChanged));
            }
            else
            {
                GetCategories();
            }
        }

        private void OnSeveritiesChanged()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new SeveritiesChangedHandler(OnSeveritiesChanged));
            }
            else
            {
                GetSeverities();
            }
        }
        
        /// <summary>
        /// Publishes the current command to the host. If either subject or message has text, it
        /// sends a label and the command data. Otherwise it sends nulls, which clears the item. Any
        /// combo or text change, and each template selection, lands here.
        /// </summary>
        private void CommandChanged()
        {
            // if nothing is set, clear the label.
			if (!string.IsNullOrEmpty(txtSubject.Text) || !String.IsNullOrEmpty(txtMessage.Text))
            {
                DriverCommand newCmd = CreateCommand();
                // For example, a template named "Alarm" gives the label Send Push Notification
                // "Alarm".
                string label = string.Format("Send Push Notification \"{0}\"", nt.TemplateName);

                // we're done using all the member variables, so we can call CodeItemChanged now
                if (this.CodeItemChanged != null)
                {
                    this.CodeItemChanged.Invoke(CodeItemType.Code, label, newCmd.Data);
                }
            }
            else
            {
                if (this.CodeItemChanged != null)
                {
                    this.CodeItemChanged.Invoke(CodeItemType.Code, null, null);
                }
            }
        }

        /// <summary>
        /// Maps the selected name back to its id by a linear search of m_Categories; returns 0 when
        /// nothing is selected or no name matches, and the first matching key wins if two ids share
        /// a name.
        /// </summary>
        private int SelectedCategory()
        {
            if (comboBoxCategory.SelectedItem == null)
            {
                return 0;
            }
            string name = comboBoxCategory.SelectedItem.ToString();

            foreach (int id in m_Categories.Keys)
            {
                if (m_Categories[id] == name)
                {
                    return id;
                }
            }

            return 0;
        }

        private int SelectedSeverity()
        {
            if (comboBoxSeverity.SelectedItem == null)
            {
                return 0;
            }
            string name = comboBoxSeverity.SelectedItem.ToString();

            foreach (int id in m_Severities.Keys)
            {
                if (m_Severities[id] == name)
                {
                    return id;
                }
            }

            return 0;
        }

        /// <summary>
        /// The command carries only TEMPLATE_ID, so the subject and message shown here are not part
        /// of it. OwnerId is set to the same template id.
        /// </summary>
        public DriverCommand CreateCommand()
        {
            DriverCommand driverCommand = new DriverCommand(0, "SEND_NOTIFICATION", "");
            driverCommand.OwnerId = tempID;
            driverCommand.OwnerType = "agent";
            driverCommand.AddStaticParameter("TEMPLATE_ID", this.tempID);
            return driverCommand;
        }

        /// <summary>
        /// Subject, message, category and severity start disabled, so they only display what the
        /// selected template supplies; the template combo is the only editable input.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txtSubject = new System.Windows.Forms.TextBox();
            this.labelSubject = new System.Windows.Forms.Label();
            this.txtMessage = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbTemplates = new System.Windows.Forms.ComboBox();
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
            this.txtSubject.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtSubject.Enabled = false;
            this.txtSubject.Location = new System.Drawing.Point(97, 80);
            this.txtSubject.Name = "txtSubject";
            this.txtSubject.Size = new System.Drawing.Size(203, 20);
            this.txtSubject.TabIndex = 3;
            this.txtSubject.TextChanged += new System.EventHandler(this.txtSubject_TextChanged);
            // 
            // labelSubject
            // 
            this.labelSubject.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSubject.Location = new System.Drawing.Point(8, 80);
            this.labelSubject.Name = "labelSubject";
            this.labelSubject.Size = new System.Drawing.Size(83, 20);
            this.labelSubject.TabIndex = 2;
            this.labelSubject.Text = "Subject";
            this.labelSubject.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtMessage
            // 
            this.txtMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMessage.Enabled = false;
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
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(1, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(90, 20);
            this.label3.TabIndex = 7;
            this.label3.Text = "Push Notification";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbTemplates
            // 
            this.cmbTemplates.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cmbTemplates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTemplates.Location = new System.Drawing.Point(97, 8);
            this.cmbTemplates.Name = "cmbTemplates";
            this.cmbTemplates.Size = new System.Drawing.Size(203, 21);
            this.cmbTemplates.TabIndex = 8;
            this.cmbTemplates.SelectedIndexChanged += new System.EventHandler(this.cmbTemplates_SelectedIndexChanged);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // comboBoxSeverity
            // 
            this.comboBoxSeverity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSeverity.Enabled = false;
            this.comboBoxSeverity.FormattingEnabled = true;
            this.comboBoxSeverity.Location = new System.Drawing.Point(97, 56);
            this.comboBoxSeverity.Name = "comboBoxSeverity";
            this.comboBoxSeverity.Size = new System.Drawing.Size(140, 21);
            this.comboBoxSeverity.TabIndex = 30;
            this.comboBoxSeverity.SelectedIndexChanged += new System.EventHandler(this.comboBoxSeverity_SelectedIndexChanged);
            // 
            // comboBoxCategory
            // 
            this.comboBoxCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCategory.Enabled = false;
            this.comboBoxCategory.FormattingEnabled = true;
            this.comboBoxCategory.Location = new System.Drawing.Point(97, 32);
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
            this.labelSeverity.Size = new System.Drawing.Size(83, 20);
            this.labelSeverity.TabIndex = 32;
            this.labelSeverity.Text = "Severity";
            this.labelSeverity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCategory
            // 
            this.labelCategory.BackColor = System.Drawing.Color.White;
            this.labelCategory.Location = new System.Drawing.Point(8, 32);
            this.labelCategory.Name = "labelCategory";
            this.labelCategory.Size = new System.Drawing.Size(83, 20);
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
            this.Controls.Add(this.cmbTemplates);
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

        /// <summary>
        /// The load order matters. Setting the template index fires
        /// cmbTemplates_SelectedIndexChanged while m_Categories is still empty, so SelectCategory
        /// finds no key and no item and does nothing. PopulateCategories and PopulateSeverities
        /// then call SelectCategory and SelectSeverity again, once their tables are filled.
        /// </summary>
        private void CommandsControl_Load(object sender, System.EventArgs e)
        {
            Dock = DockStyle.Fill;
            PopulateTempList(GetTemplateList());
            GetCategories();
            GetSeverities();
        }

        private string GetTemplateList()
        {
            DriverCommand driverCommand = new DriverCommand("GET_TEMPLATE_LIST");
            return m_agent.DataToDriverEx(driverCommand.Data);
        }

        /// <summary>
        /// Rebuilds the template combo from a reply shaped as templates/template with templateid
        /// and name children. Only XmlException is caught, so a non-numeric templateid
        /// (FormatException) or a missing templates root propagates to the caller.
        /// </summary>
        private void PopulateTempList(string templist)
        {
            cmbTemplates.Items.Clear();
            try
            {
                if (!String.IsNullOrEmpty(templist))
                {
                    XmlDocument TemplateDoc = new XmlDocument();
                    TemplateDoc.LoadXml(templist);
                
                    if (!TemplateDoc.SelectSingleNode("templates").InnerXml.Equals(""))
                    {
                        foreach (XmlNode tempnode in TemplateDoc.SelectNodes("//template"))
                        {
                            // This local shadows the tempID field, so filling the list leaves the
                            // field unchanged.
                            int tempID = Convert.ToInt32(tempnode.SelectSingleNode("templateid").InnerText);
                            NavigationControl.NavListItem ni = new NavigationControl.NavListItem(tempnode.SelectSingleNode("name").InnerText, tempID);
                            cmbTemplates.Items.Add(ni);
                        }
                    }
                    // Selecting the first entry raises SelectedIndexChanged, which loads that
                    // template. An empty or failed reply leaves the combo empty and raises
                    // nothing.
                    if (cmbTemplates.Items.Count > 0)
                    {
                        cmbTemplates.SelectedIndex = 0;
                    }
                }
            }

            catch (XmlException e)
            {
                log.Error("Error in PopulateTempList", e);
            }
        }

        private void GetCategories()
        {
            DriverCommand driverCommand = new DriverCommand("GET_CATEGORY_LIST");
            string categories = m_agent.DataToDriverEx(driverCommand.Data);
            PopulateCategories(categories);
        }

        private void GetSeverities()
        {
            DriverCommand driverCommand = new DriverCommand("GET_SEVERITY_LIST");
            string severities = m_agent.DataToDriverEx(driverCommand.Data);
            PopulateSeverities(severities);

        }

        /// <summary>
        /// Clears the table and combo before parsing, so a failed or empty reply leaves both empty
        /// rather than stale.
        /// </summary>
        private void PopulateCategories(string categories)
        {
            m_Categories.Clear();
            comboBoxCategory.Items.Clear();

            if (!String.IsNullOrEmpty(categories))
            {
                try
                {
                    XmlDocument TemplateDoc = new XmlDocument();
                    TemplateDoc.LoadXml(categories);

                    if (!TemplateDoc.SelectSingleNode("categories").InnerXml.Equals(""))
                    {
                        foreach (XmlNode categoryNode in TemplateDoc.SelectNodes("//category"))
                        {
                            int id = Convert.ToInt32(categoryNode.SelectSingleNode("id").InnerText);
                            string name = categoryNode.SelectSingleNode("name").InnerText;
                            // The indexer overwrites a repeated id, but the combo still gets a
                            // second entry for it.
                            m_Categories[id] = name;
                            comboBoxCategory.Items.Add(name);
                        }
                    }
                    // The id-to-name table must be filled before this call, because SelectCategory
                    // looks up nt.Category in it.
                    SelectCategory();
                }
                catch (XmlException e)
                {
                    log.Error("Error in PopulateCategories", e);
                }
            }
            else
            {
                log.Warn("The controller did not respond to the GET_CATEGORY_LIST command.");
            }
        }

        /// <summary>
        /// Same shape and rules as PopulateCategories, for severities/severity nodes.
        /// </summary>
        private void PopulateSeverities(string severities)
        {
            m_Severities.Clear();
            comboBoxSeverity.Items.Clear();

            if (!String.IsNullOrEmpty(severities))
            {
                try
                {
                    XmlDocument TemplateDoc = new XmlDocument();
                    TemplateDoc.LoadXml(severities);

                    if (!TemplateDoc.SelectSingleNode("severities").InnerXml.Equals(""))
                    {
                        foreach (XmlNode severityNode in TemplateDoc.SelectNodes("//severity"))
                        {
                            int id = Convert.ToInt32(severityNode.SelectSingleNode("id").InnerText);
                            string name = severityNode.SelectSingleNode("name").InnerText;
                            m_Severities[id] = name;
                            comboBoxSeverity.Items.Add(name);
                        }
                    }
                    SelectSeverity();
                }
                catch (XmlException e)
                {
                    log.Error("XML parse error in PopulateSeverities", e);
                }
            }
            else
            {
                log.Warn("The controller did not respond to the GET_SEVERITY_LIST command.");
            }
        }

        /// <summary>
        /// Selects the combo entry whose text equals the name of nt.Category. If that id is not in
        /// the table, it falls back to the first entry, or to nothing when the combo is empty. A
        /// name found in the table but absent from the combo leaves the selection unchanged.
        /// </summary>
        private void SelectCategory()
        {
            string selected = "";
            
            try
            {
                selected = this.m_Categories[this.nt.Category];
            }
            catch (KeyNotFoundException)
            {
                if (comboBoxCategory.Items.Count > 0)
                {
                    comboBoxCategory.SelectedIndex = 0;
                }
                return;
            }
            
            for (int j = 0; j < comboBoxCategory.Items.Count; j++)
            {
                if (comboBoxCategory.Items[j].ToString() == selected)
                {
                    comboBoxCategory.SelectedIndex = j;
                    return;
                }
            }
        }

        /// <summary>
        /// Same rule as SelectCategory, applied to nt.Severity and the severity combo.
        /// </summary>
        private void SelectSeverity()
        {
            string selected = "";

            try
            {
                selected = this.m_Severities[this.nt.Severity];
            }
            catch (KeyNotFoundException)
            {
                if (comboBoxSeverity.Items.Count > 0)
                {
                    comboBoxSeverity.SelectedIndex = 0;
                }
                return;
            }

            for(int j = 0; j < comboBoxSeverity.Items.Count; j++ )
            {
                if (comboBoxSeverity.Items[j].ToString() == selected)
                {
                    comboBoxSeverity.SelectedIndex = j;
                    return;
                }
            }
        }
        
        /// <summary>
        /// Reacts to a template being picked. It records the id, fetches and parses that template
        /// into nt, copies subject and message into the text boxes, then aligns both combos with
        /// nt. Each text assignment already raises TextChanged and so CommandChanged, so the host
        /// may be notified several times; the last call reports the final state.
        /// </summary>
        private void cmbTemplates_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Every item added by PopulateTempList is a NavListItem, which this cast relies on.
            NavigationControl.NavListItem tempitem = cmbTemplates.SelectedItem as NavigationControl.NavListItem;
            tempID = tempitem.TemplateID;
            nt.PopulateTemplate(nt.GetTemplate(tempID));
            txtMessage.Text = nt.Message;
            txtSubject.Text = nt.Subject;
			SelectCategory();
			SelectSeverity();
            CreateCommand();
            CommandChanged();
        }

        private void chkTim_CheckedChanged(object sender, System.EventArgs e)
        {
            CommandChanged();
        }
    }
}
