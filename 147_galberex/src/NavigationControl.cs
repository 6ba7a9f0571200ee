/*
 * A WinForms user control lists push-notification templates that it gets from a driver through the
 * shared Agent, and it has Add and Delete buttons. On load it sends GET_TEMPLATE_LIST, parses the
 * XML reply into list rows whose Tag holds the template id, and selects the first row. Add and
 * Delete send ADD_TEMPLATE and DELETE_TEMPLATE commands but leave the list itself alone. The list
 * changes only when the Agent raises its added event, which appends a row, or its deleted event,
 * which reloads the whole list. Agent events are moved onto the UI thread with BeginInvoke before
 * any control is touched.
 */
namespace galberex {
    using Quasario.Client;
    using Quasario.Client.Settings;
    using Quasario.Common;
    using Quasario.Common.Driver;
    using Quasario.Designer.Controls;
    using Quasario.Designer.Interfaces;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;
    using System.Xml;

    public class NavigationControl : UserControl {
        /// <summary>
        /// Used only to record XML parse failures while filling the list.
        /// </summary>
        private static readonly IConfiguredLogger log = C4SystemHelper.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private Container components;
        private GradientPanel m_subHeader;
        private Button btnDelete;
        private Button btnAdd;
        private ListView lstNotificationTemplates;
        private ColumnHeader columnHeader1;
        /// <summary>
        /// This Agent both carries driver commands and raises the events this control reacts to.
        /// </summary>
        private Agent m_agent;

        /// <summary>
        /// An immutable name and id pair that is handed to the agent when a row becomes selected;
        /// ToString returns the name.
        /// </summary>
        public class NavListItem {
            private string m_templatename;
            private int m_templateid;

            public NavListItem(string name, int id) {
                this.m_templatename = name;
                this.m_templateid = id;
            }
            public override string ToString() {
                return this.m_templatename;
            }
            public string TemplateName {
                get {
                    return this.m_templatename;
                }
            }
            public int TemplateID {
                get {
                    return this.m_templateid;
                }
            }
        }

        // Initialize the UI
        public NavigationControl(Agent agent) {
            this.InitializeComponent();
            this.m_agent = agent;
            // These subscriptions let the agent hold a reference to this control, so Dispose must
            // remove each one.
            this.m_agent.OnTemplateAdded += new TemplateAddedHandler(this.OnTemplateAdded);
            this.m_agent.OnTemplateDeleted += new TemplateDeletedHandler(this.OnTemplateDeleted);
            this.m_agent.OnError += new ErrorHandler(this.OnError);
            this.m_agent.OnNotificationSent += new NotificationSentHandler(this.OnNotificationSent);
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                // Removing a freshly built delegate works because delegate equality compares
                // target and method. Without this the agent would keep calling handlers on a
                // disposed control.
                this.m_agent.OnTemplateAdded -= new TemplateAddedHandler(this.OnTemplateAdded);
                this.m_agent.OnTemplateDeleted -= new TemplateDeletedHandler(this.OnTemplateDeleted);
                this.m_agent.OnError -= new ErrorHandler(this.OnError);
                this.m_agent.OnNotificationSent -= new NotificationSentHandler(this.OnNotificationSent);

                if (this.components != null) {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.m_subHeader = new GradientPanel();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.lstNotificationTemplates = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.m_subHeader.SuspendLayout();
            this.SuspendLayout();
            //
            // m_subHeader
            //
            this.m_subHeader.Controls.Add(this.btnDelete);
            this.m_subHeader.Controls.Add(this.btnAdd);
            this.m_subHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_subHeader.HasBottomBorder = true;
            this.m_subHeader.HasTopBorder = false;
            this.m_subHeader.Location = new System.Drawing.Point(0, 0);
            this.m_subHeader.Name = "m_subHeader";
            this.m_subHeader.PanelType = GradientPanelType.LightSideBar;
            this.m_subHeader.Size = new System.Drawing.Size(320, 23);
            this.m_subHeader.TabIndex = 21;
            //
            // btnDelete
            //
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete.BackColor = System.Drawing.Color.White;
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDelete.Location = new System.Drawing.Point(258, 2);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(48, 21);
            this.btnDelete.TabIndex = 1;
            this.btnDelete.Text = "Delete...";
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
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            //
            // lstNotificationTemplates
            //
            this.lstNotificationTemplates.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lstNotificationTemplates.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.lstNotificationTemplates.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstNotificationTemplates.FullRowSelect = true;
            this.lstNotificationTemplates.HideSelection = false;
            this.lstNotificationTemplates.LabelEdit = false;
            this.lstNotificationTemplates.Location = new System.Drawing.Point(0, 23);
            this.lstNotificationTemplates.MultiSelect = false;
            this.lstNotificationTemplates.Name = "lstNotificationTemplates";
            this.lstNotificationTemplates.Size = new System.Drawing.Size(320, 401);
            this.lstNotificationTemplates.TabIndex = 0;
            this.lstNotificationTemplates.View = System.Windows.Forms.View.Details;
            this.lstNotificationTemplates.SelectedIndexChanged += new System.EventHandler(this.lstNotificationTemplates_SelectedIndexChanged);
            //
            // columnHeader1
            //
            this.columnHeader1.Text = "Push Notifications";
            this.columnHeader1.Width = 247;
            //
            // NavigationControl
            //
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lstNotificationTemplates);
            this.Controls.Add(this.m_subHeader);
            this.Name = "NavigationControl";
            this.Size = new System.Drawing.Size(320, 424);
            this.Load += new System.EventHandler(this.NavigationControl_Load);
            this.m_subHeader.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private void m_devicesTree_SelectedItemChanged(SystemItem item) {
        }

        /// <summary>
        /// If the dialog returns OK, the entered name is put on a new NotificationTemplate and sent
        /// as XML. Cancel sends nothing, and the dialog is disposed in both cases.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e) {
            NewTemplateForm newConfig = new NewTemplateForm(this.m_agent);
            newConfig.Location = new Point(250, 150);
            newConfig.Text = "New Push Notification";
            // Makes Enter act as Create, whose DialogResult of OK ends ShowDialog.
            newConfig.AcceptButton = newConfig.buttonCreate;

            if (newConfig.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                NotificationTemplate nt = new NotificationTemplate(this.m_agent);
                nt.TemplateName = newConfig.TemplateName;
                // The reply string is not used here; the new row appears later, when the agent
                // raises OnTemplateAdded.
                this.AddTemplate(nt.TemplateToXml());
            }
            newConfig.Dispose();
        }

        /// <summary>
        /// The template XML goes to the driver as a static parameter named TEMPLATE_XML of type XML
        /// on an ExecuteLUA command. The driver's reply is returned as a string.
        /// </summary>
        private string AddTemplate(string xmlTemplate) {
            DriverCommand driverCommand = new DriverCommand(Commands.ExecuteLUA, "ADD_TEMPLATE", "");
            driverCommand.AddStaticParameter("TEMPLATE_XML", "XML", xmlTemplate);

            string result = this.m_agent.DataToDriverEx(driverCommand.Data);
            return result;
        }

        private void lstNotificationTemplates_SelectedIndexChanged(object sender, EventArgs e) {
            // MultiSelect is off, so at most one row is reported. When the selection is cleared
            // this loop does not run and nothing is sent to the agent.
            foreach (ListViewItem item in this.lstNotificationTemplates.SelectedItems) {
                NavListItem navItem = new NavListItem(item.Text, System.Convert.ToInt32(item.Tag));
                this.m_agent.FireTemplateSelectionChanged(navItem);
            }
        }

        /// <summary>
        /// Each selected row asks for its own confirmation, and only Yes sends the delete. The list
        /// is refreshed afterwards by OnTemplateDeleted.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e) {
            foreach (ListViewItem item in this.lstNotificationTemplates.SelectedItems) {
                NavListItem navItem = new NavListItem(item.Text, System.Convert.ToInt32(item.Tag));
                string title = "Delete Push Notification \"" + navItem.TemplateName + "\"?";
                if (MessageBox.Show(
                    this,
                    title,
                    "Delete Push Notification?",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.Yes) {
                    this.DeleteTemplate(navItem.TemplateID.ToString());
                }
            }
        }

        private void DeleteTemplate(string tempID) {
            DriverCommand driverCommand = new DriverCommand(Commands.ExecuteLUA, "DELETE_TEMPLATE", "");
            driverCommand.AddStaticParameter("TEMPLATE_ID", "INT", tempID.ToString());

            // Unlike AddTemplate, this sends without reading a reply.
            this.m_agent.DataToDriver(driverCommand.Data);
        }

        /// <summary>
        /// The reply is expected as a templates root holding template elements, each with
        /// templateid and name. For example, a reply of templates/template/templateid 7 with name
        /// Alarm gives one row, Alarm, with Tag 7. A null or empty reply raises the
        /// template-list-empty event. Malformed XML is only logged, leaving the list cleared and
        /// raising no event.
        /// </summary>
        private void PopulateTempList(string templist) {
            ViewControl viewControl = new ViewControl(this.m_agent);
            // The list is cleared first so that a reload after a delete does not duplicate rows.
            this.lstNotificationTemplates.Items.Clear();

            if (!string.IsNullOrEmpty(templist)) {
                try {
                    XmlDocument tlist = new XmlDocument();
                    tlist.LoadXml(templist);

                    if (!tlist.SelectSingleNode("templates").InnerXml.Equals("") && !tlist.SelectSingleNode("templates").InnerXml.Equals("")) {
                        // The //template path matches template elements at any depth.
                        foreach (XmlNode template in tlist.SelectNodes("//template")) {
                            int id = System.Convert.ToInt32(template.SelectSingleNode("templateid").InnerText);
                            ListViewItem item = new ListViewItem(template.SelectSingleNode("name").InnerText);
                            // Storing the id as the Tag is what later lets selection and delete
                            // recover it with Convert.ToInt32.
                            item.Tag = id;

                            this.lstNotificationTemplates.Items.Add(item);
                        }
                        if (this.lstNotificationTemplates.Items.Count > 0)
                            this.lstNotificationTemplates.Items[0].Selected = true;
                    }

                    // Selecting the first row raises SelectedIndexChanged, which reports that
                    // template to the agent.
                    if (this.lstNotificationTemplates.Items.Count > 0) {
                        viewControl.ViewDisplayEnable();
                        this.lstNotificationTemplates.Items[0].Selected = true;
                    } else {
                        // A parsed list with no rows is reported the same way as an empty reply.
                        this.m_agent.FireTemplateListEmpty();
                    }
                } catch (XmlException xe) {
                    log.Error("XML parse error in PopulateTempList", xe);
                }
            } else {
                this.m_agent.FireTemplateListEmpty();
            }
        }

        private void GetTemplateList() {
            // The reply to this call is passed straight to PopulateTempList.
            DriverCommand command = new DriverCommand("GET_TEMPLATE_LIST");
            string returnValue = this.m_agent.DataToDriverEx(command.Data);

            this.PopulateTempList(returnValue);
        }

        private void NavigationControl_Load(object sender, EventArgs e) {
            // The first fetch happens on Load, after the child controls exist.
            this.GetTemplateList();
        }

        private void OnTemplateAdded(NotificationTemplate nt) {
            // Agent events may arrive on another thread. BeginInvoke queues the same handler on
            // the UI thread, and the return keeps this call from touching the list.
            if (this.InvokeRequired) {
                this.BeginInvoke(new TemplateAddedHandler(OnTemplateAdded), new object[] { nt });
                return;
            }

            // Add new template to the list and select it
            NavListItem navItem = new NavListItem(
                nt.TemplateName,
                nt.TemplateID
                );
            ListViewItem item = new ListViewItem(navItem.TemplateName);
            item.Tag = navItem.TemplateID;

            this.lstNotificationTemplates.Items.Add(item);
            // Count - 1 is the row just appended; with three existing rows the new one is index 3.
            this.lstNotificationTemplates.Items[this.lstNotificationTemplates.Items.Count - 1].Selected = true;
            // The agent is told directly as well as through any SelectedIndexChanged, so it learns
            // of the new template as soon as it is selected.
            this.m_agent.FireTemplateSelectionChanged(navItem);
        }

        private void OnTemplateDeleted(int id) {
            if (this.InvokeRequired) {
                this.BeginInvoke(new TemplateDeletedHandler(this.OnTemplateDeleted), new object[] { id });
                return;
            }
            // The whole list is fetched again rather than removing one row by id.
            this.GetTemplateList();
        }

        private void OnError(string error) {
            if (this.InvokeRequired) {
                this.BeginInvoke(new ErrorHandler(OnError), new object[] { error });
                return;
            }

            // While the control is hidden the error is dropped without showing anything.
            if (this.Visible)
                MessageBox.Show(
                    this,
                    error,
                    "Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation
                    );
        }

        private void OnNotificationSent(bool success, string message) {
            if (this.InvokeRequired) {
                this.BeginInvoke(new NotificationSentHandler(OnNotificationSent), new object[] { success, message });
                return;
            }

            // A success shows a plain box; a failure adds an exclamation icon. Nothing is shown
            // while the control is hidden.
            if (this.Visible)
                if (success) {
                    MessageBox.Show(
                        this,
                        message,
                        "Push Notification Sent",
                        MessageBoxButtons.OK
                        );
                } else {
                    MessageBox.Show(
                        this,
                        message,
                        "Push Notification Failed",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation
                        );
                }
        }

    }
}
