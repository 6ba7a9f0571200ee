/*
 * Provides the command editor for sending an email. On load it asks the driver for the template
 * list and fills the combo box, then selects the first entry. Selecting a template fetches its
 * XML, loads it into a shared EmailTemplate, and copies To, Subject and Body into the text boxes.
 * Every text change rebuilds a SEND_EMAIL command and reports it through CodeItemChanged, or
 * reports nulls while the To address fails validation. The control stays subscribed to the agent's
 * template-list event until disposed, so the combo box refills whenever the list changes.
 */
using System;
using System.Windows.Forms;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;
using System.Xml;
using System.Reflection;


namespace zendatro
{
    public class CommandsControl : System.Windows.Forms.UserControl, ICodeItemControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtSubject;
        private System.Windows.Forms.Label lblSubject;
        private System.Windows.Forms.TextBox txtBody;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbTemplates;
        private System.Windows.Forms.TextBox txtTo;

        Agent m_agent;
        /// <summary>
        /// This instance is reused for loading selected templates; CreateCommand builds its own
        /// separate instance.
        /// </summary>
        EmailTemplate et;
        private static readonly IConfiguredLogger log = C4SystemHelper.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private System.Windows.Forms.ErrorProvider errorProvider;
        /// <summary>
        /// Holds the id of the selected template, which CreateCommand writes into the command XML;
        /// it stays 0 until a template is selected.
        /// </summary>
        private int tempID;
        public CommandsControl(Agent agent)
        {
            InitializeComponent();

            m_agent = agent;
            // Keeps the combo box current when another panel changes the template list; Dispose
            // removes this handler.
            m_agent.OnTemplateListChanged += new TemplateChangedHandler(OnTemplateListChanged);
            et = new EmailTemplate(m_agent);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // An equal delegate on the same method removes the handler, so the agent no longer
                // refers to a disposed control.
                if (m_agent != null) m_agent.OnTemplateListChanged -= new TemplateChangedHandler(OnTemplateListChanged);
                if (components != null) components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void OnTemplateListChanged()
        {
            this.PopulateTempList(GetTemplateList());
        }

        /// <summary>
        /// Runs on every edit, so the command shown in the designer always matches the current
        /// fields.
        /// </summary>
        private void CommandChanged()
        {

            if (Agent.ValidateEmailAddress(txtTo.Text) == true) // ensure valid email id
            {
                DriverCommand driverCommand = CreateCommand();

                string emailid = driverCommand.GetParameter("TO").Value;
                string subject = driverCommand.GetParameter("SUBJECT").Value;

                string displayString = "";
                if (emailid.Equals("") != true)
                {
                    displayString = string.Format("Email Notification to {0} with subject as : {1}", "'" + emailid + "'", "'" + subject + "'");
                }
                else
                {
                    displayString = string.Format("Email notification ");
                }

                if (this.CodeItemChanged != null)
                {
                    this.CodeItemChanged(CodeItemType.Command, displayString, driverCommand.Data);
                }
            }
            else
            {
                if (this.CodeItemChanged != null)
                {
                    // Reporting nulls signals that no valid command exists while the address is
                    // invalid.
                    this.CodeItemChanged(CodeItemType.Command, null, null);
                }
            }

        }

        public DriverCommand CreateCommand()
        {

            // Builds a static SEND_EMAIL command owned by the agent.
            DriverCommand driverCommand = new DriverCommand(CommandType.Static, "SEND_EMAIL", "") { OwnerId = 1, OwnerType = "agent" };

            // The body is trimmed, but the subject and To address are not, and the timestamp flag
            // is always set.
            EmailTemplate t = new EmailTemplate(m_agent);

            t.To = txtTo.Text;
            t.TimeStamp = true;
            t.Body = txtBody.Text.Trim();
            t.Subject = txtSubject.Text;
            t.TemplateID = this.tempID;

            string xml = t.TemplateToXml();

            driverCommand.AddStaticParameter("EMAIL_XML", "XML", xml);
            // TO and SUBJECT are also sent as separate parameters so that CommandChanged can read
            // them back to build the display text.
            driverCommand.AddStaticParameter("TO", "STRING", txtTo.Text);
            driverCommand.AddStaticParameter("SUBJECT", "STRING", txtSubject.Text);

            return driverCommand;
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.txtTo = new System.Windows.Forms.TextBox();
            this.txtSubject = new System.Windows.Forms.TextBox();
            this.lblSubject = new System.Windows.Forms.Label();
            this.txtBody = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbTemplates = new System.Windows.Forms.ComboBox();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label1.Location = new System.Drawing.Point(8, 41);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(32, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "To:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtTo
            // 
            this.txtTo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTo.Location = new System.Drawing.Point(72, 43);
            this.txtTo.Name = "txtTo";
            this.txtTo.Size = new System.Drawing.Size(228, 20);
            this.txtTo.TabIndex = 1;
            this.txtTo.TextChanged += new System.EventHandler(this.txtTo_TextChanged);
            // 
            // txtSubject
            // 
            this.txtSubject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSubject.Location = new System.Drawing.Point(72, 69);
            this.txtSubject.Name = "txtSubject";
            this.txtSubject.Size = new System.Drawing.Size(228, 20);
            this.txtSubject.TabIndex = 3;
            this.txtSubject.TextChanged += new System.EventHandler(this.txtSubject_TextChanged);
            // 
            // lblSubject
            // 
            this.lblSubject.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblSubject.Location = new System.Drawing.Point(8, 67);
            this.lblSubject.Name = "lblSubject";
            this.lblSubject.Size = new System.Drawing.Size(56, 23);
            this.lblSubject.TabIndex = 2;
            this.lblSubject.Text = "Subject :";
            this.lblSubject.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtBody
            // 
            this.txtBody.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBody.Location = new System.Drawing.Point(11, 95);
            this.txtBody.Multiline = true;
            this.txtBody.Name = "txtBody";
            this.txtBody.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtBody.Size = new System.Drawing.Size(289, 196);
            this.txtBody.TabIndex = 5;
            this.txtBody.TextChanged += new System.EventHandler(this.txtBody_TextChanged);
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label3.Location = new System.Drawing.Point(8, 14);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(64, 23);
            this.label3.TabIndex = 7;
            this.label3.Text = "Template:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbTemplates
            // 
            this.cmbTemplates.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbTemplates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTemplates.Location = new System.Drawing.Point(72, 16);
            this.cmbTemplates.Name = "cmbTemplates";
            this.cmbTemplates.Size = new System.Drawing.Size(228, 21);
            this.cmbTemplates.TabIndex = 8;
            this.cmbTemplates.SelectedIndexChanged += new System.EventHandler(this.cmbTemplates_SelectedIndexChanged);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // CommandsControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.cmbTemplates);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtBody);
            this.Controls.Add(this.txtSubject);
            this.Controls.Add(this.lblSubject);
            this.Controls.Add(this.txtTo);
            this.Controls.Add(this.label1);
            this.Name = "CommandsControl";
            this.Size = new System.Drawing.Size(336, 304);
            this.Load += new System.EventHandler(this.CommandsControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        public event CodeItemChangedEventHandler CodeItemChanged;

        private void txtTo_TextChanged(object sender, System.EventArgs e)
        {
            CommandChanged();
        }

        private void txtSubject_TextChanged(object sender, System.EventArgs e)
        {
            CommandChanged();
        }

        private void txtBody_TextChanged(object sender, System.EventArgs e)
        {
            CommandChanged();
        }

        private void CommandsControl_Load(object sender, System.EventArgs e)
        {
            this.Dock = DockStyle.Fill;
            this.PopulateTempList(GetTemplateList());

        }

        /// <summary>
        /// Sends GET_TEMPLATE_LIST and returns the driver's reply string as the template list XML.
        /// </summary>
        private string GetTemplateList()
        {
            DriverCommand driverCommand = new DriverCommand("GET_TEMPLATE_LIST");

            return m_agent.DataToDriverEx(driverCommand.Data);
        }

        /// <summary>
        /// Expects a "templates" root holding template elements, each with templateid and name; an
        /// empty root leaves the list empty.
        /// </summary>
        private void PopulateTempList(string templist)
        {
            this.cmbTemplates.Items.Clear();

            // Only XmlException is caught and logged, which leaves the combo box holding whatever
            // was added before the error.
            try
            {
                if (string.IsNullOrEmpty(templist) != true)
                {

                    XmlDocument doc = new XmlDocument();

                    doc.LoadXml(templist);

                    XmlNode templates = doc.SelectSingleNode("templates");

                    if (templates.InnerXml.Equals("") != true)
                    {

                        XmlNodeList templateList = doc.SelectNodes("//template");

                        foreach (XmlNode node in templateList)
                        {
                            int templateid = System.Convert.ToInt32(node.SelectSingleNode("templateid").InnerText);

                            NavigationControl.NavListItem item = new NavigationControl.NavListItem(node.SelectSingleNode("name").InnerText, templateid);

                            this.cmbTemplates.Items.Add(item);
                        }
                    }
                    
                    if (cmbTemplates.Items.Count > 0)
                    {
                        // Selecting the first entry raises SelectedIndexChanged, which loads that
                        // template into the fields.
                        this.cmbTemplates.SelectedIndex = 0;
                    }


                }
            }
            catch (XmlException e)
            {
                log.Error("Error in PopulateTempList", e);
            }
        }

        private void cmbTemplates_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            NavigationControl.NavListItem item = this.cmbTemplates.SelectedItem as NavigationControl.NavListItem;
            // Saves the id before loading so that later commands refer to the chosen template.
            this.tempID = item.TemplateID;
            this.et.PopulateTemplate(this.et.GetTemplate(this.tempID));
            // Each assignment raises TextChanged, so CommandChanged runs once per field, followed
            // by the explicit call below.
            this.txtBody.Text = this.et.Body;
            this.txtSubject.Text = this.et.Subject;
            this.txtTo.Text = this.et.To;

            this.CreateCommand();

            CommandChanged();
        }

        private void chkTim_CheckedChanged(object sender, System.EventArgs e)
        {
            CommandChanged();
        }
    }
}
