/*
 * Lists email notification templates and lets the user add or delete them, forwarding each change
 * to the driver through the agent. On load, and after each delete, the control asks the driver for
 * GET_TEMPLATE_LIST and rebuilds the list from the XML reply. Adding shows a NewTemplateForm,
 * sends ADD_TEMPLATE and appends the returned id as a new row. Each row keeps its template name as
 * text and its id as an int in Tag, and every handler converts that Tag back into a NavListItem.
 * Selection changes and list changes are reported through events fired on the agent.
 */
namespace zendatro
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Reflection;
	using System.Xml;

	using Quasario;
	using Quasario.Common;
	using Quasario.Common.Driver;
	using Quasario.Client;
	using Quasario.Designer.Controls;
	using Quasario.Designer.Interfaces;
	using Quasario.Client.Settings;



	public class NavigationControl : System.Windows.Forms.UserControl
	{
		static readonly IConfiguredLogger log = C4SystemHelper.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
							
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;
		private Quasario.Designer.Controls.GradientPanel m_subHeader;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.ListView lstEmailTemplates;
		private System.Windows.Forms.ColumnHeader columnHeader1;

		/// <summary>
		/// Shared by every handler: it carries driver commands and fires the template list and
		/// selection events.
		/// </summary>
		private Agent m_agent;

		public NavigationControl(Agent agent)
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
			m_agent = agent;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnAdd = new System.Windows.Forms.Button();
			this.lstEmailTemplates = new System.Windows.Forms.ListView();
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
			this.m_subHeader.PanelType = Quasario.Designer.Controls.GradientPanelType.ControlBox;
			this.m_subHeader.Size = new System.Drawing.Size(320, 23);
			this.m_subHeader.TabIndex = 21;
			// 
			// btnDelete
			// 
			this.btnDelete.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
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
			this.btnAdd.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btnAdd.BackColor = System.Drawing.Color.White;
			this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnAdd.Location = new System.Drawing.Point(202, 1);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(48, 21);
			this.btnAdd.TabIndex = 0;
			this.btnAdd.Text = "Add...";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// lstEmailTemplates
			// 
			this.lstEmailTemplates.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lstEmailTemplates.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																								this.columnHeader1});
			this.lstEmailTemplates.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstEmailTemplates.FullRowSelect = true;
			this.lstEmailTemplates.HideSelection = false;
			this.lstEmailTemplates.LabelEdit = false;
			this.lstEmailTemplates.Location = new System.Drawing.Point(0, 23);
			this.lstEmailTemplates.MultiSelect = false;
			this.lstEmailTemplates.Name = "lstEmailTemplates";
			this.lstEmailTemplates.Size = new System.Drawing.Size(320, 401);
			this.lstEmailTemplates.TabIndex = 0;
			this.lstEmailTemplates.View = System.Windows.Forms.View.Details;
			this.lstEmailTemplates.SelectedIndexChanged += new System.EventHandler(this.lstEmailTemplates_SelectedIndexChanged);
			this.lstEmailTemplates.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstEmailTemplates_KeyDown);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Email Notification Template Name";
			this.columnHeader1.Width = 247;
			// 
			// NavigationControl
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.lstEmailTemplates);
			this.Controls.Add(this.m_subHeader);
			this.Name = "NavigationControl";
			this.Size = new System.Drawing.Size(320, 424);
			this.Load += new System.EventHandler(this.NavigationControl_Load);
			this.m_subHeader.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Delete and Insert keys run the same paths as the buttons; null is passed as the event
		/// args because neither handler reads them.
		/// </summary>
		private void lstEmailTemplates_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
			{
				btnDelete_Click(sender, null);
			}
			if (e.KeyCode == Keys.Insert)
			{
				btnAdd_Click(sender, null);
			}
		}

		private void m_devicesTree_SelectedItemChanged(Quasario.Client.SystemItem item)
		{
		}

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			//Initialize the window
			NewTemplateForm scForm = new NewTemplateForm(m_agent);
			scForm.Location = new Point(250, 150);
			scForm.Text = "New Template Name";
			scForm.AcceptButton = scForm.buttonCreate;

			bool needsToCreateAnotherTemplate;
			// The dialog is shown again for as long as the driver reports the entered name as a
			// duplicate.
			do
			{
				DialogResult result = scForm.ShowDialog();
				needsToCreateAnotherTemplate = false;

				if (result == DialogResult.OK)
				{
					// create the new template
					EmailTemplate newTemplate = new EmailTemplate(m_agent); ;
					newTemplate.TemplateName = scForm.TemplateName;

					// add the new template to the datasource.
					String xmlReturn = AddTemplate(newTemplate.TemplateToXml());

					// Read the return from the driver
					if(!string.IsNullOrEmpty(xmlReturn))
					{
						// A reply of exactly this text means the driver refused the name as a
						// duplicate; any other non-empty reply is parsed for the new id.
						if(xmlReturn.Equals("<templateid>0</templateid>"))
						{
                            MessageBox.Show("Template '" +		//RmsDisplay
                                scForm.TemplateName + "' already exists!" , "Duplicate Template", 
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
							needsToCreateAnotherTemplate = true;
						}
						else
						{
							try
							{
								XmlDocument xmlDoc = new XmlDocument();
								xmlDoc.LoadXml(xmlReturn);
								
								// For example, a reply of <templateid>42</templateid> yields "42",
								// which becomes 42 in the row's Tag.
								XmlNode templateNode = xmlDoc.SelectSingleNode("//templateid");
									
								String stid = templateNode.InnerText;

								NavListItem nli = new NavListItem(scForm.TemplateName, Convert.ToInt32(stid));
								ListViewItem item = new ListViewItem(nli.TemplateName);
								item.Tag = nli.TemplateID;
								lstEmailTemplates.Items.Add(item);
							}
							catch(XmlException ex)
							{
								log.Error("XML error parsing result from ADD_TEMPLATE.", ex);
							}
						}
					}
					else
					{
						log.Warn("The controller did not respond to the ADD_TEMPLATE command.");
					}	
				}

				// We need to always force the selection to allow us to fire the selection changed event
				if(lstEmailTemplates.Items.Count > 0)
				{
					// New rows are appended at the end, so the last item is the one just created.
					lstEmailTemplates.Items[lstEmailTemplates.Items.Count-1].Selected = true;
				}
			}
			while (needsToCreateAnotherTemplate);

            // Fired once, after the loop ends, whether or not a template was added.
            m_agent.FireTemplateListChanged();

			((System.ComponentModel.Component)scForm).Dispose();
		}

		/// <summary>
		/// Wraps the template XML as a TEMPLATE_XML parameter and returns the driver's reply, which
		/// btnAdd_Click checks for a duplicate or a new id.
		/// </summary>
		private string AddTemplate(string xmlTemplate)
		{
			//Send add node message to driver
			Quasario.Common.Driver.DriverCommand dc = new Quasario.Common.Driver.DriverCommand(0, "ADD_TEMPLATE", "");
			dc.AddStaticParameter("TEMPLATE_XML", "XML", xmlTemplate);
			return m_agent.DataToDriverEx(dc.Data);
		}

		/// <summary>
		/// The list is single-select, so each change reports at most one template to the agent.
		/// </summary>
		private void lstEmailTemplates_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			foreach(ListViewItem item in lstEmailTemplates.SelectedItems)
			{
				// Tag holds the template id as an int, as add and delete read it.
				NavListItem nli = new NavListItem(item.Text, Convert.ToInt32(item.Tag));
				m_agent.FireTemplateSelectionChanged(nli);
			}
		}

		/// <summary>
		/// Each confirmed delete is followed by a full reload of the list from the driver rather
		/// than removing the row locally.
		/// </summary>
		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			foreach(ListViewItem item in lstEmailTemplates.SelectedItems)
			{
				NavListItem nli = new NavListItem(item.Text, Convert.ToInt32(item.Tag));
				String message ="Delete Email Template? : '" + //RmsDisplay
					nli.TemplateName + "'";
                if (MessageBox.Show(this, message, "Delete Email Template?", //RmsDisplay
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                    == DialogResult.Yes)
				{
					// DataToDriver returns nothing here, so success is only shown by the
					// template's absence from the reloaded list.
					DeleteTemplate(nli.TemplateID.ToString());
                    // Populate the NavListIput with the data from current template list
                    Quasario.Common.Driver.DriverCommand dc = new Quasario.Common.Driver.DriverCommand("GET_TEMPLATE_LIST");
                    // Get Templates from the Database.
                    string xmlTemplates = m_agent.DataToDriverEx(dc.Data);
                    PopulateTempList(xmlTemplates);
				}
			}

			// Update selection
            m_agent.FireTemplateListChanged();
		}


        // To delete the selected Template from the Script page
		private void DeleteTemplate(string tempID)
		{
			//Send delete template message to driver
			Quasario.Common.Driver.DriverCommand dc = new Quasario.Common.Driver.DriverCommand(0, "DELETE_TEMPLATE", "");
			// The id is sent as an INT-typed static parameter, in string form.
			dc.AddStaticParameter("TEMPLATE_ID", "INT", tempID.ToString());
			m_agent.DataToDriver(dc.Data);
		}

        //Called to populate the List from the GET_TEMPLATE_LIST DATA_TO_AGENT
        private void PopulateTempList(string templist)
        {
            // Expected reply shape: a templates root whose template elements each hold templateid
            // and name children. The list is cleared first, so the reply fully replaces the rows.
            // An empty reply, an XML parse error or zero rows all end in FireListisEmpty;
            // otherwise the first row is selected and the view display is enabled.
            ViewControl ctrl_d = new ViewControl(m_agent);
            // Clear ListView for the next round!
            lstEmailTemplates.Items.Clear();
            if (!string.IsNullOrEmpty(templist))
            {
                try
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.LoadXml(templist);
                    if (!xmlDoc.SelectSingleNode("templates").InnerXml.Equals("") && 
                        !xmlDoc.SelectSingleNode("templates").InnerXml.Equals(""))
                    {
                        foreach (XmlNode templateNode in xmlDoc.SelectNodes("//template"))
                        {
                            // The id goes into Tag as an int so Convert.ToInt32 in the other
                            // handlers reads it back.
                            int templateid = Convert.ToInt32(templateNode.SelectSingleNode("templateid").InnerText);
                            ListViewItem tempItem = new ListViewItem(templateNode.SelectSingleNode("name").InnerText);
                            tempItem.Tag = templateid;
                            lstEmailTemplates.Items.Add(tempItem);
                        }
                        if (lstEmailTemplates.Items.Count > 0)
                            lstEmailTemplates.Items[0].Selected = true;
                    }
                    if (lstEmailTemplates.Items.Count > 0)
                    {
                        ctrl_d.ViewDisplayEnable();
                        lstEmailTemplates.Items[0].Selected = true;
                    }
                    else
                    {
                        m_agent.FireListisEmpty();
                    }
                }
                catch(XmlException ex)
                {
                    log.Error("XML error parsing result from GET_TEMPLATE_LIST.", ex);
                    m_agent.FireListisEmpty();
                }
            }
            else
            {
                m_agent.FireListisEmpty();
            }
        }

		/// <summary>
		/// Load and delete share PopulateTempList, so both handle empty replies in the same way.
		/// </summary>
		private void NavigationControl_Load(object sender, System.EventArgs e)
		{
			// This is not done in the constructor so that the controls are fully created
			// before the template list is loaded and an item is selected.
			Quasario.Common.Driver.DriverCommand dc = new Quasario.Common.Driver.DriverCommand("GET_TEMPLATE_LIST");
			string devices = m_agent.DataToDriverEx(dc.Data);
			PopulateTempList(devices);
		}

        #region INneer Classes
		/// <summary>
		/// Pairs a template name with its driver id; ToString returns the name so it shows as text
		/// wherever it is displayed.
		/// </summary>
		public class NavListItem
		{
			private string m_templatename;
			private int m_templateid;

			public NavListItem( string name, int id )
			{
				m_templatename = name;
				m_templateid = id;
			}

			public override string ToString()
			{
				return m_templatename;
			}

			public string TemplateName { get { return m_templatename; } }
            public int TemplateID { get { return m_templateid; } }
		}
		#endregion
	}
}
