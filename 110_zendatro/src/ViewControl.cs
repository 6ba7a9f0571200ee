/*
 * Edits and test-sends an email notification template that is picked elsewhere in the program. The
 * Agent given to the constructor raises OnTemplateChanged with the selected list item. The handler
 * stores that item's template ID and name, shows the editing controls, and fills them from the
 * template content EmailTemplate returns, or blanks them. Save and Send both copy the trimmed
 * field values into one shared EmailTemplate and check the To address before acting. A successful
 * save tells the agent that the template list changed, and an empty list from the agent hides
 * every editing control.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Text;
using Quasario.Common;
using Quasario.Designer.Controls;

namespace zendatro
{
	public class ViewControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Static logger, used only by the Send Email handler to record an unparsable or missing
		/// reply.
		/// </summary>
		private static readonly Quasario.Designer.Interfaces.IConfiguredLogger log = C4SystemHelper.GetLogger (System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
		private System.ComponentModel.IContainer components;
		private Quasario.Designer.Controls.GradientPanel m_headerPanel;
		private Quasario.Designer.Controls.GradientPanel m_subHeader;
		private System.Windows.Forms.Button btnReset;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.TextBox txtBody;
		private System.Windows.Forms.TextBox txtSubject;
		private System.Windows.Forms.TextBox txtTo;
		private System.Windows.Forms.Panel panelEmail;
		private System.Windows.Forms.Panel panelBack;
		private System.Windows.Forms.Label lblEmailstatus;
		private Quasario.Designer.Controls.GradientPanel gradientPanel2;
        private System.Windows.Forms.GroupBox groupBoxEmail;
        private Quasario.Designer.Controls.GradientPanel gradientPanel1;
        private Quasario.Designer.Controls.GradientPanel gradientPanel3;
        private System.Windows.Forms.Label labelB;
		private System.Windows.Forms.Label labelS;
		private System.Windows.Forms.Label labelT;
        private System.Windows.Forms.Button btnSendMail;
        private System.Windows.Forms.ErrorProvider EmailError;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnAddVariable;
		
		private Agent m_agent;
		/// <summary>
		/// A value of 0 marks a new, unsaved template. It is set from the selected item and copied
		/// into et on every save or send.
		/// </summary>
		private int m_currentTemplateID;
		private string m_currentName;
		/// <summary>
		/// A single EmailTemplate is reused for loading, saving and sending. InitializeTemplate
		/// overwrites its fields before each save or send, so between calls it holds whatever was
		/// last loaded or edited.
		/// </summary>
		private EmailTemplate et;
			
		#region Constructor, Destructors

		/// <summary>
		/// Builds only the designer controls; m_agent and et stay null with this constructor.
		/// </summary>
		public ViewControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Dispose removes the same two handlers that are attached here, so the agent does not keep
		/// the control alive once it is disposed.
		/// </summary>
		public ViewControl (Agent agent) : this()
		{
			this.m_agent = agent;
			// Hookup event listener for template agent to tell us when the currently selected
			// item has been modified.
			m_agent.OnTemplateChanged += new TemplateSelectionChangedHandler(m_agent_OnTemplateChanged);
			m_agent.OnListEmpty += new TemplateListChangedHandler(ViewDisplayDisable);
			m_currentTemplateID = 0;
			m_currentName = "";
			// Created after m_agent is set because the template is constructed from the agent.
			et = new EmailTemplate(m_agent);
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// These are the same handlers added in the constructor. Removing them stops the
				// agent holding on to this control once it is disposed. With the parameterless
				// constructor, m_agent is null and there is nothing to remove.
				if (m_agent != null)
				{
					m_agent.OnTemplateChanged	-= new TemplateSelectionChangedHandler (m_agent_OnTemplateChanged);
					m_agent.OnListEmpty			-= new TemplateListChangedHandler (ViewDisplayDisable);
				}
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewControl));
            this.m_headerPanel = new Quasario.Designer.Controls.GradientPanel();
            this.m_subHeader = new Quasario.Designer.Controls.GradientPanel();
            this.btnReset = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.txtBody = new System.Windows.Forms.TextBox();
            this.txtSubject = new System.Windows.Forms.TextBox();
            this.txtTo = new System.Windows.Forms.TextBox();
            this.labelB = new System.Windows.Forms.Label();
            this.labelS = new System.Windows.Forms.Label();
            this.labelT = new System.Windows.Forms.Label();
            this.panelEmail = new System.Windows.Forms.Panel();
            this.lblEmailstatus = new System.Windows.Forms.Label();
            this.panelBack = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.gradientPanel1 = new Quasario.Designer.Controls.GradientPanel();
            this.btnSendMail = new System.Windows.Forms.Button();
            this.gradientPanel3 = new Quasario.Designer.Controls.GradientPanel();
            this.groupBoxEmail = new System.Windows.Forms.GroupBox();
            this.btnAddVariable = new System.Windows.Forms.Button();
            this.gradientPanel2 = new Quasario.Designer.Controls.GradientPanel();
            this.EmailError = new System.Windows.Forms.ErrorProvider(this.components);
            this.panelEmail.SuspendLayout();
            this.panelBack.SuspendLayout();
            this.gradientPanel1.SuspendLayout();
            this.groupBoxEmail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EmailError)).BeginInit();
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
            this.btnReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReset.BackColor = System.Drawing.Color.White;
            this.btnReset.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnReset.Location = new System.Drawing.Point(360, 254);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(75, 23);
            this.btnReset.TabIndex = 10;
            this.btnReset.Text = "Reset";
            this.btnReset.UseVisualStyleBackColor = false;
            this.btnReset.Visible = false;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.BackColor = System.Drawing.Color.White;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSave.Location = new System.Drawing.Point(279, 254);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 9;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Visible = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // txtBody
            // 
            this.txtBody.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBody.Location = new System.Drawing.Point(56, 80);
            this.txtBody.Multiline = true;
            this.txtBody.Name = "txtBody";
            this.txtBody.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtBody.Size = new System.Drawing.Size(379, 168);
            this.txtBody.TabIndex = 8;
            this.txtBody.Visible = false;
            this.txtBody.WordWrap = false;
            this.txtBody.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBody_KeyDown);
            // 
            // txtSubject
            // 
            this.txtSubject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSubject.Location = new System.Drawing.Point(56, 56);
            this.txtSubject.Name = "txtSubject";
            this.txtSubject.Size = new System.Drawing.Size(379, 20);
            this.txtSubject.TabIndex = 7;
            this.txtSubject.Visible = false;
            // 
            // txtTo
            // 
            this.txtTo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTo.Location = new System.Drawing.Point(56, 32);
            this.txtTo.Name = "txtTo";
            this.txtTo.Size = new System.Drawing.Size(379, 20);
            this.txtTo.TabIndex = 6;
            this.txtTo.Visible = false;
            this.txtTo.TextChanged += new System.EventHandler(this.txtTo_TextChanged);
            // 
            // labelB
            // 
            this.labelB.BackColor = System.Drawing.Color.White;
            this.labelB.Location = new System.Drawing.Point(6, 76);
            this.labelB.Name = "labelB";
            this.labelB.Size = new System.Drawing.Size(48, 23);
            this.labelB.TabIndex = 5;
            this.labelB.Text = "Body";
            this.labelB.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelB.Visible = false;
            // 
            // labelS
            // 
            this.labelS.BackColor = System.Drawing.Color.White;
            this.labelS.Location = new System.Drawing.Point(6, 56);
            this.labelS.Name = "labelS";
            this.labelS.Size = new System.Drawing.Size(48, 20);
            this.labelS.TabIndex = 4;
            this.labelS.Text = "Subject";
            this.labelS.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelS.Visible = false;
            // 
            // labelT
            // 
            this.labelT.BackColor = System.Drawing.Color.White;
            this.labelT.Location = new System.Drawing.Point(5, 32);
            this.labelT.Name = "labelT";
            this.labelT.Size = new System.Drawing.Size(49, 20);
            this.labelT.TabIndex = 3;
            this.labelT.Text = "To";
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
            this.panelEmail.Size = new System.Drawing.Size(664, 490);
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
            this.panelBack.Controls.Add(this.label1);
            this.panelBack.Controls.Add(this.gradientPanel1);
            this.panelBack.Controls.Add(this.gradientPanel3);
            this.panelBack.Controls.Add(this.groupBoxEmail);
            this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBack.Location = new System.Drawing.Point(0, 0);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(664, 490);
            this.panelBack.TabIndex = 14;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Location = new System.Drawing.Point(181, 419);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(320, 70);
            this.label1.TabIndex = 26;
            this.label1.Text = resources.GetString("label1.Text");
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.Controls.Add(this.btnSendMail);
            this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.gradientPanel1.HasBottomBorder = true;
            this.gradientPanel1.HasTopBorder = false;
            this.gradientPanel1.Location = new System.Drawing.Point(0, 23);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.PanelType = Quasario.Designer.Controls.GradientPanelType.SubHeader;
            this.gradientPanel1.Size = new System.Drawing.Size(664, 23);
            this.gradientPanel1.TabIndex = 24;
            // 
            // btnSendMail
            // 
            this.btnSendMail.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnSendMail.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSendMail.Location = new System.Drawing.Point(308, 1);
            this.btnSendMail.Name = "btnSendMail";
            this.btnSendMail.Size = new System.Drawing.Size(75, 20);
            this.btnSendMail.TabIndex = 25;
            this.btnSendMail.Text = "Send Email";
            this.btnSendMail.Click += new System.EventHandler(this.btnSendMail_Click);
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
            this.gradientPanel3.Text = "Email Notification";
            // 
            // groupBoxEmail
            // 
            this.groupBoxEmail.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxEmail.Controls.Add(this.btnAddVariable);
            this.groupBoxEmail.Controls.Add(this.txtTo);
            this.groupBoxEmail.Controls.Add(this.txtSubject);
            this.groupBoxEmail.Controls.Add(this.txtBody);
            this.groupBoxEmail.Controls.Add(this.labelT);
            this.groupBoxEmail.Controls.Add(this.labelS);
            this.groupBoxEmail.Controls.Add(this.labelB);
            this.groupBoxEmail.Controls.Add(this.btnReset);
            this.groupBoxEmail.Controls.Add(this.btnSave);
            this.groupBoxEmail.Location = new System.Drawing.Point(104, 115);
            this.groupBoxEmail.MinimumSize = new System.Drawing.Size(350, 200);
            this.groupBoxEmail.Name = "groupBoxEmail";
            this.groupBoxEmail.Size = new System.Drawing.Size(474, 288);
            this.groupBoxEmail.TabIndex = 22;
            this.groupBoxEmail.TabStop = false;
            // 
            // btnAddVariable
            // 
            this.btnAddVariable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddVariable.BackColor = System.Drawing.Color.White;
            this.btnAddVariable.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAddVariable.Location = new System.Drawing.Point(56, 254);
            this.btnAddVariable.Name = "btnAddVariable";
            this.btnAddVariable.Size = new System.Drawing.Size(83, 23);
            this.btnAddVariable.TabIndex = 11;
            this.btnAddVariable.Text = "Add Variable...";
            this.btnAddVariable.UseVisualStyleBackColor = false;
            this.btnAddVariable.Visible = false;
            this.btnAddVariable.Click += new System.EventHandler(this.btnAddVariable_Click);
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
            // EmailError
            // 
            this.EmailError.ContainerControl = this;
            // 
            // ViewControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelEmail);
            this.Controls.Add(this.m_subHeader);
            this.Controls.Add(this.m_headerPanel);
            this.Name = "ViewControl";
            this.Size = new System.Drawing.Size(664, 490);
            this.panelEmail.ResumeLayout(false);
            this.panelBack.ResumeLayout(false);
            this.gradientPanel1.ResumeLayout(false);
            this.groupBoxEmail.ResumeLayout(false);
            this.groupBoxEmail.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EmailError)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

		#region Agent events

		/*
		 * Fired when the currently selected item has been changed.
		 */
		private void m_agent_OnTemplateChanged (object item)
		{
			// Save current item
			NavigationControl.NavListItem i = item as NavigationControl.NavListItem;
			// item is cast with "as", so a null item or one of another type is ignored.
			if (i == null)
				return;
			m_currentTemplateID = i.TemplateID;
			m_currentName = i.TemplateName;
			// gradientPanel1 is the sub-header that also hosts the Send Email button, so the
			// template name appears beside it.
			this.gradientPanel1.Text = m_currentName;		// Show Template name at top

			// If TemplateID is 0, then this is for adding a new Item, so we will
			// clear the form and return.
			if (m_currentTemplateID == 0)
			{
				// TemplateID 0 marks a new template: the controls are made visible and the fields
				// are blanked.
				ViewDisplayEnable();
				ClearEmail();
				return;
			}

			// Enable controls if we have a currently selected item.
			if (item != null) 
			{				
				ViewDisplayEnable();
			}

			// An empty or null result clears the fields, so text from the previously selected
			// template is not left showing under the new name.
			string content = et.GetTemplate (m_currentTemplateID);
			if (!String.IsNullOrEmpty(content))
			{
				PopulateEmail (content);
			}
			else
			{
				ClearEmail();
			}
		}

		#endregion

		#region Helper functions

		public void ViewDisplayEnable()
		{
			// Make controls visible.
			btnAddVariable.Visible = true;
			btnReset.Visible = true;
			btnSave.Visible = true;
			txtBody.Visible = true;
			labelB.Visible = true;
			txtSubject.Visible = true;
			labelS.Visible = true;
			txtTo.Visible = true;
			labelT.Visible = true;
			lblEmailstatus.Text = "Email Notification is enabled";
			lblEmailstatus.Text = "";
			groupBoxEmail.Visible = true;
			btnSendMail.Visible = true;
		}

		/// <summary>
		/// This is wired to the agent's OnListEmpty. It also blanks the sub-header text, so no
		/// stale template name stays on screen.
		/// </summary>
		public void ViewDisplayDisable()
		{
			// Hide controls.
			this.gradientPanel1.Text = "";
			btnAddVariable.Visible = false;
			btnReset.Visible = false;
			btnSave.Visible = false;
			txtBody.Visible = false;
			labelB.Visible = false;
			txtSubject.Visible = false;
			labelS.Visible = false;
			txtTo.Visible = false;
			labelT.Visible = false;
			lblEmailstatus.Text = "";
			groupBoxEmail.Visible = false;
			btnSendMail.Visible = false;
		}

		/// <summary>
		/// Uses the static Agent.ValidateEmailAddress on the untrimmed To text. On failure it puts
		/// an error icon beside txtTo and moves focus there. On success it clears every error the
		/// provider holds.
		/// </summary>
		private bool ValidateEmail()
		{
			bool valid = Agent.ValidateEmailAddress(this.txtTo.Text);
			if (!valid)
			{
				EmailError.SetError (txtTo, "Please enter a valid email address(es) in the \"To\" field.");
				txtTo.Focus();
			}
			else
			{
				EmailError.Clear();
			}
			return valid;
		}

		#endregion

		#region Control Population/Reset

		//Populate the form from the given email template
		private void PopulateEmail(string notifyXml)
		{
			// et parses the XML string first; only then are its To, Subject and Body copied into
			// the three text boxes.
			et.PopulateTemplate (notifyXml);
			txtTo.Text = et.To;
			txtSubject.Text = et.Subject;
			txtBody.Text = et.Body;
		}

		//Save user inputted email template using agent class
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			// et takes the field values before validation, so it holds them even when validation
			// fails, but in that case nothing is saved.
			InitializeTemplate ();
			if (ValidateEmail())			// Error if 'to' field is empty or invalid
			{								// Save, give message, fire "templateListChanged"
				et.SaveTemplate();
				MessageBox.Show (this, "The email template has been saved. You can now use it for programming.", "Save Template", MessageBoxButtons.OK, MessageBoxIcon.Information);			
				// Notifies the agent's listeners only after a successful save.
				m_agent.FireTemplateListChanged();
			}
		}

		private void InitializeTemplate()
		{
			et.TemplateID = m_currentTemplateID;
			et.TemplateName = m_currentName;
			et.To = txtTo.Text.Trim();
			et.Subject = txtSubject.Text.Trim();
			et.Body = txtBody.Text.Trim();
			et.TimeStamp = true;
		}

		//Clear all controls in the form
		private void ClearEmail()
		{
			// Only the direct children of groupBoxEmail are visited, so the three text boxes are
			// blanked and the labels and buttons are left alone. et itself is not touched.
			foreach (Control c in groupBoxEmail.Controls)
            {
                if (c is TextBox)
				{
					((TextBox)c).Text = "";
                }
                else if (c is CheckBox)
				{
                    ((CheckBox)c).Checked = true;
                }
			}		
		}

		// When reset button is clicked, reset textboxes
		private void btnReset_Click(object sender, System.EventArgs e)
		{
			// Only the on-screen fields are cleared; the stored template stays unchanged until
			// Save is clicked.
			ClearEmail();
		}
		
		#endregion

		#region Send test email

		private void btnSendMail_Click(object sender, System.EventArgs e)
		{
			InitializeTemplate ();
			if (ValidateEmail())
			{
				// The reply is expected to be XML. An empty or null reply is only logged as a
				// warning, with no dialog shown.
				string response = et.SendEmail();
				if (!String.IsNullOrEmpty(response))
				{
					try
					{
						XmlDocument doc = new XmlDocument();
						doc.LoadXml (response);
						// The "//" path matches a success element at any depth. If there is none,
						// a fail element is looked for, and if neither exists a generic error is
						// shown.
						XmlNode n = doc.SelectSingleNode("//success");
						if (n != null)
						{
							MessageBox.Show (this, n.InnerText, "Send Email", MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
						else
						{
							n = doc.SelectSingleNode("//fail");
							if (n != null)
							{
								MessageBox.Show (this, n.InnerText, "Send Email Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
							}
							else
							{
								MessageBox.Show (this, "Error communicating with director.", "Send Email Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
							}				
						}
					}
					catch (XmlException ex)
					{
						// A malformed reply is logged but shows the user no dialog.
						log.Error ("XML error parsing result from SEND_EMAIL.", ex);
					}			
				}
				else
				{
					log.Warn ("The controller did not respond to the SEND_EMAIL command.");
				}
			}
			else
			{
				// ValidateEmail has already set the error icon and focus; this adds a dialog on
				// top of that.
				MessageBox.Show (this, "Please enter a valid email address in the \"To\" field", "Send Email Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}


		#endregion

		#region Text Changes

		//Clear error provider if text is changed
		private void txtTo_TextChanged(object sender, EventArgs e)
		{
			// GetError returns an empty string when no error is set, so Clear runs only once an
			// error exists.
			if (!EmailError.GetError(txtTo).Equals (""))
			{
				EmailError.Clear();
			}
		}

		// Call a browse items form to select a Driver Variable, call function to decode it
		// and insert it to current cursor location
		private void btnAddVariable_Click(object sender, System.EventArgs e)
		{
			// The using block disposes the dialog after its checked items have been read.
			using (Quasario.Designer.Controls.BrowseSystemItemsForm form = new Quasario.Designer.Controls.BrowseSystemItemsForm())
			{
				form.ItemFilter = Quasario.Designer.Controls.ItemFilter.Variable | Quasario.Designer.Controls.ItemFilter.isDriverVariable;
				form.MultiSelect = false;
				form.Description = "Select a variable to be added to the email message.";
				form.Text = "Select a variable...";
				if (form.ShowDialog(this) == DialogResult.OK)
				{
					foreach (object o in form.CheckedItems)
					{
						Quasario.Client.Variable v = o as Quasario.Client.Variable;
						if (v != null)
						{
							// Each checked item that is a Variable is decoded to text and inserted
							// at the caret position of txtBody; other item types are skipped.
							string s = Quasario.Client.C4System.Instance.VariableManager.DecodeVariable(v);
							txtBody.Text = txtBody.Text.Insert (txtBody.SelectionStart, s);
						}						
					}
				}
			}
		}

		//Select all text when Ctrl-A is pressed
		private void txtBody_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Only A with Ctrl held triggers SelectAll; all other keys pass through untouched.
			if (e.KeyCode == Keys.A && e.Control ==true)
			{
				txtBody.SelectAll();
			}	
		}
		#endregion
		}
		#region delegates
		// Repeat: these three delegates stand, with the same signatures, at the top of Agent.cs.
		//internal delegate void TemplateChangedHandler();
		//internal delegate void TemplateListChangedHandler();
		//internal delegate void TemplateSelectionChangedHandler(object item);
		#endregion
}
