/*
 * A user control that shows and edits one push-notification template at a time, for the agent
 * passed to its constructor. On load, and whenever the agent raises a category or severity change
 * event, it sends a driver command through the agent and parses the XML reply into id-to-name
 * dictionaries that back the two combo boxes. When the agent reports a selected template, the
 * template's XML is loaded into the shared nt object, which then fills the fields and the
 * attachment display; template ID 0 or an empty reply clears the fields instead. Save and Send
 * first copy the fields back into nt, and only proceed if validation passes. Agent events may
 * arrive off the UI thread, so those handlers re-post themselves with BeginInvoke.
 */
using System;
using System.Text;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using Quasario.Common;
using Quasario.Common.Driver;
using System.Reflection;
using Quasario.Designer.Controls;
using Quasario.Client;
using System.Xml;

namespace galberex
{
    /// <summary>
    /// Editing view for a single notification template. The Agent constructor is the one that wires
    /// it to a data source; the parameterless one only builds the designer layout.
    /// </summary>
    public class ViewControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// One static logger for the class, keyed by the declaring type found through reflection.
        /// </summary>
        private static readonly Quasario.Designer.Interfaces.IConfiguredLogger log = C4SystemHelper.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Designer container that owns the ErrorProvider; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private Quasario.Designer.Controls.GradientPanel m_headerPanel;
        private Quasario.Designer.Controls.GradientPanel m_subHeader;

        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.TextBox txtMessage;
        private System.Windows.Forms.TextBox txtSubject;
        private System.Windows.Forms.Panel panelNotification;
        private System.Windows.Forms.Panel panelBack;
        private System.Windows.Forms.Label lblNotificationStatus;
        private Quasario.Designer.Controls.GradientPanel gradientPanel2;

        private System.Windows.Forms.GroupBox groupBoxNotification;
        private Quasario.Designer.Controls.GradientPanel gradientPanel1;
        private Quasario.Designer.Controls.GradientPanel gradientPanel3;
        private System.Windows.Forms.Label labelCategory;
        private System.Windows.Forms.ComboBox comboBoxCategory;
        private System.Windows.Forms.Label labelSeverity;
        private System.Windows.Forms.ComboBox comboBoxSeverity;
        private System.Windows.Forms.Label labelMessage;
        private System.Windows.Forms.Label labelSubject;
        private System.Windows.Forms.Button btnSendNotification;
        private System.Windows.Forms.ErrorProvider NotificationError;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnAddVariable;

        /// <summary>
        /// Source of the template, category and severity events, and the channel for every driver
        /// command this control sends. Only the Agent constructor assigns it.
        /// </summary>
        private Agent m_agent;
        /// <summary>
        /// ID of the template being shown; 0 means none, and OnTemplateSelectionChanged then clears
        /// the fields instead of loading.
        /// </summary>
        private int m_currentTemplateID;
        private string m_currentName;
        /// <summary>
        /// Maps category ID to display name. The combo box holds only names, so SelectedCategory
        /// maps back by searching values; if two IDs share a name, the first key found in
        /// enumeration order wins.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, string> m_Categories;
        private System.Collections.Generic.Dictionary<int, string> m_Severities;
        private System.Windows.Forms.Button buttonAddRemoveAttachment;
        private System.Windows.Forms.TextBox textBoxAttached;
        private System.Windows.Forms.Label labelAttached;
        /// <summary>
        /// The one template object shared by loading, saving, sending and attachment editing. It
        /// holds the state that Save and Send act on, refreshed from the fields by
        /// InitializeTemplate.
        /// </summary>
        private NotificationTemplate nt;
        /// <summary>
        /// AttachmentType entries, rebuilt from the driver each time GetAttachmentTypes runs.
        /// </summary>
        private ArrayList m_AttachmentTypes;

        /// <summary>
        /// One attachment type parsed from the provider list. owner is the provider's id and ID is
        /// the type's id; UpdateControls needs both to match an attachment.
        /// </summary>
        public class AttachmentType
        {
            public int owner;
            public int ID;
            public string type;
            public string description;
            public string custom_description;
            public string source;
        }


        #region Construction
        /// <summary>
        /// Constructs new instance of this control.
        /// </summary>
		public ViewControl()
        {
			//
            // The InitializeComponent() call is required for Windows Forms designer support.
			//
            InitializeComponent();
		}

        /// <summary>
        /// Constructs new instance of this control.
        /// </summary>
        public ViewControl(Agent agent)
            : this ()
		{

            // Every later driver call goes through this agent, so it must be set before Load runs.
            m_agent = agent;

            // These four subscriptions are removed one for one in Dispose; a new handler added
            // here needs a matching removal there.
            m_agent.OnTemplateSelectionChanged += new TemplateSelectionChangedHandler(OnTemplateSelectionChanged);
            m_agent.OnTemplateListEmpty += new TemplateListEmptyHandler(ViewDisplayDisable);
            m_agent.OnCategoriesChanged += new CategoriesChangedHandler(OnCategoriesChanged);
            m_agent.OnSeveritiesChanged += new SeveritiesChangedHandler(OnSeveritiesChanged);

            // Start with no template selected, which the selection handler treats as the clear
            // state.
            m_currentTemplateID = 0;
            m_currentName = "";

            m_Categories = new Dictionary<int, string>();
            m_Severities = new Dictionary<int, string>();

            // The template object is created once and reused for every template selected later.
            nt = new NotificationTemplate(m_agent);
            m_AttachmentTypes = new ArrayList();
        }
        #endregion
        #region Destruction
        /// <summary>
        /// Called when this usercontrol is disposed.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Unsubscribing only on an explicit dispose stops the agent from raising events into a
            // disposed control and from keeping it reachable.
            if( disposing )
            {
                // Removing with a freshly built delegate works because delegate equality compares
                // the target object and the method.
                m_agent.OnTemplateSelectionChanged -= new TemplateSelectionChangedHandler(OnTemplateSelectionChanged); 
                m_agent.OnTemplateListEmpty -= new TemplateListEmptyHandler(ViewDisplayDisable);
                m_agent.OnCategoriesChanged -= new CategoriesChangedHandler(OnCategoriesChanged);
                m_agent.OnSeveritiesChanged -= new SeveritiesChangedHandler(OnSeveritiesChanged);

                if (components != null) 
                {
                    components.Dispose();
                }
            }

            // The base class releases the child controls and window handle.
            base.Dispose( disposing );
        }
        #endregion
        #region Windows Forms Designer generated code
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
            this.txtMessage = new System.Windows.Forms.TextBox();
            this.txtSubject = new System.Windows.Forms.TextBox();
            this.labelMessage = new System.Windows.Forms.Label();
            this.labelSubject = new System.Windows.Forms.Label();
            this.labelCategory = new System.Windows.Forms.Label();
            this.panelNotification = new System.Windows.Forms.Panel();
            this.panelBack = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.gradientPanel1 = new Quasario.Designer.Controls.GradientPanel();
            this.btnSendNotification = new System.Windows.Forms.Button();
            this.gradientPanel3 = new Quasario.Designer.Controls.GradientPanel();
            this.groupBoxNotification = new System.Windows.Forms.GroupBox();
            this.buttonAddRemoveAttachment = new System.Windows.Forms.Button();
            this.textBoxAttached = new System.Windows.Forms.TextBox();
            this.labelAttached = new System.Windows.Forms.Label();
            this.labelSeverity = new System.Windows.Forms.Label();
            this.comboBoxSeverity = new System.Windows.Forms.ComboBox();
            this.comboBoxCategory = new System.Windows.Forms.ComboBox();
            this.btnAddVariable = new System.Windows.Forms.Button();
            this.lblNotificationStatus = new System.Windows.Forms.Label();
            this.gradientPanel2 = new Quasario.Designer.Controls.GradientPanel();
            this.NotificationError = new System.Windows.Forms.ErrorProvider(this.components);
            this.panelNotification.SuspendLayout();
            this.panelBack.SuspendLayout();
            this.gradientPanel1.SuspendLayout();
            this.groupBoxNotification.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NotificationError)).BeginInit();
            this.SuspendLayout();
            // 
            // m_headerPanel
            // 
            this.m_headerPanel.HasBottomBorder = true;
            this.m_headerPanel.HasTopBorder = false;
            this.m_headerPanel.Location = new System.Drawing.Point(0, 0);
            this.m_headerPanel.Name = "m_headerPanel";
            this.m_headerPanel.PanelType = Quasario.Designer.Controls.GradientPanelType.HEADER;
            this.m_headerPanel.Size = new System.Drawing.Size(200, 23);
            this.m_headerPanel.TabIndex = 25;
            // 
            // m_subHeader
            // 
            this.m_subHeader.HasBottomBorder = true;
            this.m_subHeader.HasTopBorder = false;
            this.m_subHeader.Location = new System.Drawing.Point(0, 0);
            this.m_subHeader.Name = "m_subHeader";
            this.m_subHeader.PanelType = Quasario.Designer.Controls.GradientPanelType.HEADER;
            this.m_subHeader.Size = new System.Drawing.Size(200, 23);
            this.m_subHeader.TabIndex = 24;
            // 
            // btnReset
            // 
            this.btnReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReset.BackColor = System.Drawing.Color.White;
            this.btnReset.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnReset.Location = new System.Drawing.Point(373, 301);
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
            this.btnSave.Location = new System.Drawing.Point(292, 301);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 9;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Visible = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // txtMessage
            // 
            this.txtMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMessage.Location = new System.Drawing.Point(72, 127);
            this.txtMessage.Multiline = true;
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtMessage.Size = new System.Drawing.Size(376, 168);
            this.txtMessage.TabIndex = 8;
            this.txtMessage.Visible = false;
            this.txtMessage.WordWrap = false;
            this.txtMessage.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMessage_KeyDown);
            // 
            // txtSubject
            // 
            this.txtSubject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSubject.Location = new System.Drawing.Point(72, 79);
            this.txtSubject.Name = "txtSubject";
            this.txtSubject.Size = new System.Drawing.Size(376, 20);
            this.txtSubject.TabIndex = 7;
            this.txtSubject.Visible = false;
            // 
            // labelMessage
            // 
            this.labelMessage.BackColor = System.Drawing.Color.White;
            this.labelMessage.Location = new System.Drawing.Point(6, 123);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(60, 23);
            this.labelMessage.TabIndex = 5;
            this.labelMessage.Text = "Message";
            this.labelMessage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelMessage.Visible = false;
            // 
            // labelSubject
            // 
            this.labelSubject.BackColor = System.Drawing.Color.White;
            this.labelSubject.Location = new System.Drawing.Point(6, 79);
            this.labelSubject.Name = "labelSubject";
            this.labelSubject.Size = new System.Drawing.Size(60, 20);
            this.labelSubject.TabIndex = 4;
            this.labelSubject.Text = "Subject";
            this.labelSubject.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelSubject.Visible = false;
            // 
            // labelCategory
            // 
            this.labelCategory.BackColor = System.Drawing.Color.White;
            this.labelCategory.Location = new System.Drawing.Point(5, 31);
            this.labelCategory.Name = "labelCategory";
            this.labelCategory.Size = new System.Drawing.Size(61, 20);
            this.labelCategory.TabIndex = 3;
            this.labelCategory.Text = "Category";
            this.labelCategory.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelCategory.Visible = false;
            // 
            // panelNotification
            // 
            this.panelNotification.BackColor = System.Drawing.Color.White;
            this.panelNotification.Controls.Add(this.panelBack);
            this.panelNotification.Controls.Add(this.lblNotificationStatus);
            this.panelNotification.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelNotification.Location = new System.Drawing.Point(0, 0);
            this.panelNotification.Name = "panelNotification";
            this.panelNotification.Size = new System.Drawing.Size(664, 510);
            this.panelNotification.TabIndex = 23;
            // 
            // panelBack
            // 
            this.panelBack.Controls.Add(this.label1);
            this.panelBack.Controls.Add(this.gradientPanel1);
            this.panelBack.Controls.Add(this.gradientPanel3);
            this.panelBack.Controls.Add(this.groupBoxNotification);
            this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBack.Location = new System.Drawing.Point(0, 0);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(664, 510);
            this.panelBack.TabIndex = 14;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Location = new System.Drawing.Point(181, 439);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(320, 70);
            this.label1.TabIndex = 26;
            this.label1.Text = resources.GetString("label1.Text");
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.Controls.Add(this.btnSendNotification);
            this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.gradientPanel1.HasBottomBorder = true;
            this.gradientPanel1.HasTopBorder = false;
            this.gradientPanel1.Location = new System.Drawing.Point(0, 23);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.PanelType = Quasario.Designer.Controls.GradientPanelType.SUBHEAD;
            this.gradientPanel1.Size = new System.Drawing.Size(664, 23);
            this.gradientPanel1.TabIndex = 24;
            // 
            // btnSendNotification
            // 
            this.btnSendNotification.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnSendNotification.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSendNotification.Location = new System.Drawing.Point(280, 1);
            this.btnSendNotification.Name = "btnSendNotification";
            this.btnSendNotification.Size = new System.Drawing.Size(130, 20);
            this.btnSendNotification.TabIndex = 25;
            this.btnSendNotification.Text = "Send Push Notification";
            this.btnSendNotification.Click += new System.EventHandler(this.btnSendNotification_Click);
            // 
            // gradientPanel3
            // 
            this.gradientPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.gradientPanel3.HasBottomBorder = true;
            this.gradientPanel3.HasTopBorder = false;
            this.gradientPanel3.Location = new System.Drawing.Point(0, 0);
            this.gradientPanel3.Name = "gradientPanel3";
            this.gradientPanel3.PanelType = Quasario.Designer.Controls.GradientPanelType.HEADER;
            this.gradientPanel3.Size = new System.Drawing.Size(664, 23);
            this.gradientPanel3.TabIndex = 23;
            this.gradientPanel3.Text = "Push Notification";
            // 
            // groupBoxNotification
            // 
            this.groupBoxNotification.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxNotification.Controls.Add(this.buttonAddRemoveAttachment);
            this.groupBoxNotification.Controls.Add(this.textBoxAttached);
            this.groupBoxNotification.Controls.Add(this.labelAttached);
            this.groupBoxNotification.Controls.Add(this.labelSeverity);
            this.groupBoxNotification.Controls.Add(this.comboBoxSeverity);
            this.groupBoxNotification.Controls.Add(this.comboBoxCategory);
            this.groupBoxNotification.Controls.Add(this.btnAddVariable);
            this.groupBoxNotification.Controls.Add(this.txtSubject);
            this.groupBoxNotification.Controls.Add(this.txtMessage);
            this.groupBoxNotification.Controls.Add(this.labelCategory);
            this.groupBoxNotification.Controls.Add(this.labelSubject);
            this.groupBoxNotification.Controls.Add(this.labelMessage);
            this.groupBoxNotification.Controls.Add(this.btnReset);
            this.groupBoxNotification.Controls.Add(this.btnSave);
            this.groupBoxNotification.Location = new System.Drawing.Point(91, 88);
            this.groupBoxNotification.MinimumSize = new System.Drawing.Size(350, 200);
            this.groupBoxNotification.Name = "groupBoxNotification";
            this.groupBoxNotification.Size = new System.Drawing.Size(487, 335);
            this.groupBoxNotification.TabIndex = 22;
            this.groupBoxNotification.TabStop = false;
            // 
            // buttonAddRemoveAttachment
            // 
            this.buttonAddRemoveAttachment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAddRemoveAttachment.BackColor = System.Drawing.Color.White;
            this.buttonAddRemoveAttachment.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonAddRemoveAttachment.Location = new System.Drawing.Point(373, 101);
            this.buttonAddRemoveAttachment.Name = "buttonAddRemoveAttachment";
            this.buttonAddRemoveAttachment.Size = new System.Drawing.Size(75, 23);
            this.buttonAddRemoveAttachment.TabIndex = 32;
            this.buttonAddRemoveAttachment.Text = "Add...";
            this.buttonAddRemoveAttachment.UseVisualStyleBackColor = false;
            this.buttonAddRemoveAttachment.Visible = false;
            this.buttonAddRemoveAttachment.Click += new System.EventHandler(this.buttonAddRemoveAttachment_Click);
            // 
            // textBoxAttached
            // 
            this.textBoxAttached.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAttached.Location = new System.Drawing.Point(72, 103);
            this.textBoxAttached.Name = "textBoxAttached";
            this.textBoxAttached.ReadOnly = true;
            this.textBoxAttached.Size = new System.Drawing.Size(295, 20);
            this.textBoxAttached.TabIndex = 31;
            this.textBoxAttached.Visible = false;
            // 
            // labelAttached
            // 
            this.labelAttached.BackColor = System.Drawing.Color.White;
            this.labelAttached.Location = new System.Drawing.Point(1, 103);
            this.labelAttached.Name = "labelAttached";
            this.labelAttached.Size = new System.Drawing.Size(65, 20);
            this.labelAttached.TabIndex = 30;
            this.labelAttached.Text = "Attachment";
            this.labelAttached.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelAttached.Visible = false;
            // 
            // labelSeverity
            // 
            this.labelSeverity.BackColor = System.Drawing.Color.White;
            this.labelSeverity.Location = new System.Drawing.Point(5, 55);
            this.labelSeverity.Name = "labelSeverity";
            this.labelSeverity.Size = new System.Drawing.Size(61, 20);
            this.labelSeverity.TabIndex = 29;
            this.labelSeverity.Text = "Severity";
            this.labelSeverity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelSeverity.Visible = false;
            // 
            // comboBoxSeverity
            // 
            this.comboBoxSeverity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSeverity.FormattingEnabled = true;
            this.comboBoxSeverity.Location = new System.Drawing.Point(72, 55);
            this.comboBoxSeverity.Name = "comboBoxSeverity";
            this.comboBoxSeverity.Size = new System.Drawing.Size(140, 21);
            this.comboBoxSeverity.TabIndex = 28;
            // 
            // comboBoxCategory
            // 
            this.comboBoxCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCategory.FormattingEnabled = true;
            this.comboBoxCategory.Location = new System.Drawing.Point(72, 31);
            this.comboBoxCategory.Name = "comboBoxCategory";
            this.comboBoxCategory.Size = new System.Drawing.Size(140, 21);
            this.comboBoxCategory.TabIndex = 27;
            // 
            // btnAddVariable
            // 
            this.btnAddVariable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddVariable.BackColor = System.Drawing.Color.White;
            this.btnAddVariable.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAddVariable.Location = new System.Drawing.Point(72, 301);
            this.btnAddVariable.Name = "btnAddVariable";
            this.btnAddVariable.Size = new System.Drawing.Size(83, 23);
            this.btnAddVariable.TabIndex = 11;
            this.btnAddVariable.Text = "Add Variable...";
            this.btnAddVariable.UseVisualStyleBackColor = false;
            this.btnAddVariable.Visible = false;
            this.btnAddVariable.Click += new System.EventHandler(this.btnAddVariable_Click);
            // 
            // lblNotificationStatus
            // 
            this.lblNotificationStatus.BackColor = System.Drawing.Color.White;
            this.lblNotificationStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNotificationStatus.Location = new System.Drawing.Point(16, 72);
            this.lblNotificationStatus.Name = "lblNotificationStatus";
            this.lblNotificationStatus.Size = new System.Drawing.Size(632, 40);
            this.lblNotificationStatus.TabIndex = 13;
            this.lblNotificationStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gradientPanel2
            // 
            this.gradientPanel2.HasBottomBorder = true;
            this.gradientPanel2.HasTopBorder = false;
            this.gradientPanel2.Location = new System.Drawing.Point(0, 0);
            this.gradientPanel2.Name = "gradientPanel2";
            this.gradientPanel2.PanelType = Quasario.Designer.Controls.GradientPanelType.HEADER;
            this.gradientPanel2.Size = new System.Drawing.Size(200, 23);
            this.gradientPanel2.TabIndex = 0;
            // 
            // NotificationError
            // 
            this.NotificationError.ContainerControl = this;
            // 
            // ViewControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelNotification);
            this.Controls.Add(this.m_subHeader);
            this.Controls.Add(this.m_headerPanel);
            this.Name = "ViewControl";
            this.Size = new System.Drawing.Size(664, 510);
            this.Load += new System.EventHandler(this.ViewControl_Load);
            this.panelNotification.ResumeLayout(false);
            this.panelBack.ResumeLayout(false);
            this.gradientPanel1.ResumeLayout(false);
            this.groupBoxNotification.ResumeLayout(false);
            this.groupBoxNotification.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NotificationError)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Both lists are fetched once when the control first loads; later changes arrive through
        /// the agent's change events.
        /// </summary>
        private void ViewControl_Load(object sender, EventArgs e)
        {
            GetCategories();
            GetSeverities();
        }

        private void GetCategories()
        {
            // The command data is sent with DataToDriverEx, and the returned string is handed
            // straight to the parser. An empty reply leaves the combo box empty.
            DriverCommand cmdGetCategories = new DriverCommand("GET_CATEGORY_LIST");
            string szData = m_agent.DataToDriverEx(cmdGetCategories.Data);
            PopulateCategories(szData);
        }

        /// <summary>
        /// Same round trip as GetCategories, using the severity list command and parser.
        /// </summary>
        private void GetSeverities()
        {
            DriverCommand cmdGetSeverities = new DriverCommand("GET_SEVERITY_LIST");
            string szData = m_agent.DataToDriverEx(cmdGetSeverities.Data);
            PopulateSeverities(szData);
        }

        /// <summary>
        /// Rebuilds m_AttachmentTypes from the driver. The list is cleared first, so a missing
        /// reply or bad XML leaves it empty, and the attachment button then reports that no drivers
        /// support attachments.
        /// </summary>
        private void GetAttachmentTypes()
        {
            m_AttachmentTypes.Clear();
            DriverCommand cmdGetAttachmentTypes = new DriverCommand("GET_ATTACHMENT_PROVIDER_LIST");
            string attachmentProviders = m_agent.DataToDriverEx(cmdGetAttachmentTypes.Data);
            string strMsg = "";

            XmlDocument doc = new XmlDocument();
            XmlNode providers;

            // A null or empty reply is logged as a warning and ends the call with the list still
            // empty.
            if (String.IsNullOrEmpty(attachmentProviders))
            {
                strMsg = "The controller did not respond to the GET_ATTACHMENT_PROVIDER_LIST command.";
                log.Warn(strMsg);
                return;
            }

            // Malformed XML is logged and ends the call; nothing partial is added because parsing
            // happens before the loop.
            try
            {
                doc.LoadXml(attachmentProviders);
            }
            catch (XmlException ex)
            {
                log.Error("Error parsing incoming xml from controller.", ex);
                return;
            }

            // The expected shape is an attachment_providers root holding attachment_provider
            // elements, each with an id and attachment_type children. Each type needs id, type,
            // description, custom_description and source children, and both ids must be integer
            // text. Only XmlException is caught here, so a missing child or non-numeric id raises
            // out of this method.
            providers = doc.SelectSingleNode("attachment_providers");
            if (null != providers)
            {
                foreach (XmlNode provider in providers.SelectNodes("attachment_provider"))
                {
                    // The provider's id is copied into every type listed under it, so a type's
                    // identity is the pair of owner and ID.
                    int owner = Convert.ToInt32(provider.SelectSingleNode("id").InnerText);
                    foreach (XmlNode type in provider.SelectNodes("attachment_type"))
                    {
                        AttachmentType attachmentType = new AttachmentType();
                        attachmentType.owner = owner;
                        attachmentType.ID = Convert.ToInt32(type.SelectSingleNode("id").InnerText);
                        attachmentType.type = type.SelectSingleNode("type").InnerText;
                        attachmentType.description = type.SelectSingleNode("description").InnerText;
                        attachmentType.custom_description = type.SelectSingleNode("custom_description").InnerText;
                        attachmentType.source = type.SelectSingleNode("source").InnerText;
                        m_AttachmentTypes.Add(attachmentType);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the category dictionary and combo box together so they stay aligned. An empty
        /// string leaves both empty and skips selection. For example,
        /// &lt;categories&gt;&lt;category&gt;&lt;id&gt;3&lt;/id&gt;&lt;name&gt;Alarms&lt;/name&gt;&lt;/category&gt;&lt;/categories&gt;
        /// gives m_Categories[3] = "Alarms" and the single item "Alarms".
        /// </summary>
        private void PopulateCategories(string categories)
        {
            m_Categories.Clear();
            comboBoxCategory.Items.Clear();

            if (!String.IsNullOrEmpty(categories))
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(categories);
                    // The root must be named categories. An empty <categories/> skips the loop,
                    // but SelectCategory still runs.
                    if (!doc.SelectSingleNode("categories").InnerXml.Equals(""))
                    {
                        // The //category path matches at any depth. A repeated ID overwrites the
                        // dictionary entry but adds its name to the combo box a second time.
                        foreach (XmlNode node in doc.SelectNodes("//category"))
                        {
                            int ID = Convert.ToInt32(node.SelectSingleNode("id").InnerText);
                            string Name = node.SelectSingleNode("name").InnerText;

                            m_Categories[ID] = Name;
                            comboBoxCategory.Items.Add(Name);
                        }
                    }
                    // Re-selects the template's current category by name, or falls back to the
                    // first item.
                    SelectCategory();
                }
                catch (System.Xml.XmlException xe)
                {
                    log.Error("XML parse error in PopulateCategories.", xe);
                }
            }
        }

        /// <summary>
        /// Mirror of PopulateCategories for the severities root and severity elements, with the
        /// same clearing, shape and selection rules.
        /// </summary>
        private void PopulateSeverities(string severities)
        {
            m_Severities.Clear();
            comboBoxSeverity.Items.Clear();

            if (!String.IsNullOrEmpty(severities))
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(severities);
                    if (!doc.SelectSingleNode("severities").InnerXml.Equals(""))
                    {
                        foreach (XmlNode node in doc.SelectNodes("//severity"))
                        {
                            int ID = Convert.ToInt32(node.SelectSingleNode("id").InnerText);
                            string Name = node.SelectSingleNode("name").InnerText;

                            m_Severities[ID] = Name;
                            comboBoxSeverity.Items.Add(Name);
                        }
                    }
                    SelectSeverity();
                }
                catch (System.Xml.XmlException xe)
                {
                    log.Error("The controller did not respond to the GET_SEVERITY_LIST command.", xe);
                }
            }
        }

        /// <summary>
        /// Runs when the agent reports a new template selection. A call from another thread is
        /// re-posted to the UI thread with the same argument, and any item that is not a
        /// NavListItem is ignored.
        /// </summary>
        private void OnTemplateSelectionChanged(object item)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new TemplateSelectionChangedHandler(OnTemplateSelectionChanged), new object[] { item });
                return;
            }

            NavigationControl.NavListItem Template = item as NavigationControl.NavListItem;
            if (Template == null)
                return;

            m_currentTemplateID = Template.TemplateID;
            m_currentName = Template.TemplateName;
            gradientPanel1.Text = m_currentName;
            // Old validation marks and the previous template's attachment are dropped before
            // loading. This ensures the attachment display shows only what the new template
            // brings.
            NotificationError.Clear();
            nt.Attachments.Clear();

            // ID 0 clears the field contents but leaves the controls' visibility as it was.
            if (m_currentTemplateID == 0)
            {
                ClearNotification();
            }
            else
            {
                // The editing controls are shown before loading, so they are visible whether
                // loading fills or clears them.
                if (item != null) ViewDisplayEnable();
                // GetTemplate returns the template as an XML string; an empty result clears the
                // fields instead of populating them.
                string szData = nt.GetTemplate(m_currentTemplateID);

                if (!String.IsNullOrEmpty(szData))
                    PopulateNotification(szData);
                else
                    ClearNotification();
            }
        }

        /// <summary>
        /// Shows every editing control and blanks the status label. It is public and does not
        /// marshal, so callers must be on the UI thread.
        /// </summary>
        public void ViewDisplayEnable()
        {
            btnAddVariable.Visible = true;
            btnReset.Visible = true;
            btnSave.Visible = true;
            txtMessage.Visible = true;
            labelMessage.Visible = true;
            txtSubject.Visible = true;
            labelSubject.Visible = true;
            comboBoxCategory.Visible = true;
            comboBoxSeverity.Visible = true;
            labelCategory.Visible = true;
            labelSeverity.Visible = true;
            lblNotificationStatus.Text = "Push Notification is enabled";
            lblNotificationStatus.Text = "";
            groupBoxNotification.Visible = true;
            btnSendNotification.Visible = true;
            labelAttached.Visible = true;
            textBoxAttached.Visible = true;
            buttonAddRemoveAttachment.Visible = true;
        }

        /// <summary>
        /// Handler for the agent's empty-template-list event. It hides the editing controls and
        /// blanks the header text, but leaves the field text and nt as they are.
        /// </summary>
        public void ViewDisplayDisable()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new TemplateListEmptyHandler(ViewDisplayDisable));
                return;
            }

            gradientPanel1.Text = "";
            btnAddVariable.Visible = false;
            btnReset.Visible = false;
            btnSave.Visible = false;
            txtMessage.Visible = false;
            labelMessage.Visible = false;
            txtSubject.Visible = false;
            labelSubject.Visible = false;
            comboBoxCategory.Visible = false;
            comboBoxSeverity.Visible = false;
            labelCategory.Visible = false;
            labelSeverity.Visible = false;
            lblNotificationStatus.Text = "";
            groupBoxNotification.Visible = false;
            btnSendNotification.Visible = false;
            labelAttached.Visible = false;
            textBoxAttached.Visible = false;
            buttonAddRemoveAttachment.Visible = false;
        }

        /// <summary>
        /// Fetches the category list again and rebuilds the combo box on the UI thread, then
        /// re-selects nt's category.
        /// </summary>
        private void OnCategoriesChanged()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new CategoriesChangedHandler(OnCategoriesChanged));
                return;
            }

            GetCategories();
        }

        /// <summary>
        /// Severity counterpart of OnCategoriesChanged.
        /// </summary>
        private void OnSeveritiesChanged()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new SeveritiesChangedHandler(OnSeveritiesChanged));
                return;
            }

            GetSeverities();
        }


        /// <summary>
        /// Passes when either subject or message is non-empty, and then removes any earlier error
        /// mark. It checks the untrimmed text, so a subject of three spaces passes even though
        /// InitializeTemplate stores it as an empty subject.
        /// </summary>
        private bool ValidateNotification()
        {
            if (!String.IsNullOrEmpty(txtSubject.Text) || !String.IsNullOrEmpty(txtMessage.Text))
            {
                NotificationError.Clear();
                return true;
            }
            else
            {
                // On failure the error icon goes on the message box, and focus moves there.
                NotificationError.SetError(txtMessage, "Please enter a valid message in the \"Message\" field.");
                txtMessage.Focus();
                return false;
            }
        }


        /// <summary>
        /// Selects the combo item whose name belongs to nt.Category. For example, with nt.Category
        /// = 3, m_Categories[3] = "Alarms" and items ["Info", "Alarms"], index 1 is chosen. An
        /// unknown ID selects the first item. A known name that is not among the items leaves the
        /// selection unchanged.
        /// </summary>
        private void SelectCategory()
        {
            string category = "";
            try
            {
                category = m_Categories[nt.Category];
            }
            catch (System.Collections.Generic.KeyNotFoundException)
            {
                if (comboBoxCategory.Items.Count > 0)
                      comboBoxCategory.SelectedIndex = 0;
                return;
            }

            for (int i = 0; i < comboBoxCategory.Items.Count; ++i)
            {
                if (comboBoxCategory.Items[i].ToString()==category)
                {
                    comboBoxCategory.SelectedIndex = i;
                    return;
                }
            }
        }

        /// <summary>
        /// Same lookup and fallback as SelectCategory, using nt.Severity and the severity combo
        /// box.
        /// </summary>
        private void SelectSeverity()
        {
            string severity = "";
            try
            {
                severity = m_Severities[nt.Severity];
            }
            catch (System.Collections.Generic.KeyNotFoundException)
            {
                if (comboBoxSeverity.Items.Count > 0)
                    comboBoxSeverity.SelectedIndex = 0;
                return;
            }

            for (int i = 0; i < comboBoxSeverity.Items.Count; ++i)
            {
                if (comboBoxSeverity.Items[i].ToString() == severity)
                {
                    comboBoxSeverity.SelectedIndex = i;
                    return;
                }
            }
        }

        /// <summary>
        /// nt is filled from the XML first, because the selection, text and attachment steps below
        /// all read it.
        /// </summary>
        private void PopulateNotification(string notifyXml)
        {
            nt.PopulateTemplate(notifyXml);
            SelectCategory();
            SelectSeverity();
            txtSubject.Text = nt.Subject;
            txtMessage.Text = nt.Message;
            UpdateControls();
        }


        /// <summary>
        /// The fields are copied into nt before validation, so nt reflects the form even when
        /// validation fails. Saving and the confirmation box happen only when validation passes.
        /// </summary>
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            InitializeTemplate();

            if (ValidateNotification())
            {
                nt.SaveTemplate();

                MessageBox.Show(this, "The push notification has been saved. You can now use it for programming.", "Save Push Notification", MessageBoxButtons.OK, MessageBoxIcon.Information); 
            }
        }

        /// <summary>
        /// Reverse lookup from the selected name to its category ID. It returns 0 when nothing is
        /// selected or no value matches; for example, a selected "Alarms" with m_Categories[3] =
        /// "Alarms" returns 3.
        /// </summary>
        private int SelectedCategory()
        {
            if (comboBoxCategory.SelectedItem == null)
                return 0;

            string category = comboBoxCategory.SelectedItem.ToString();
            foreach (int key in m_Categories.Keys)
            {
                if (m_Categories[key] == category)
                {
                    return key;
                }
            }
            return 0;
        }

        /// <summary>
        /// Severity counterpart of SelectedCategory, with the same 0 fallback.
        /// </summary>
        private int SelectedSeverity()
        {
            if (comboBoxSeverity.SelectedItem == null)
                return 0;

            string severity = comboBoxSeverity.SelectedItem.ToString();
            foreach (int key in m_Severities.Keys)
            {
                if (m_Severities[key] == severity)
                {
                    return key;
                }
            }
            return 0;
        }

        /// <summary>
        /// Copies the current template identity and all field values into nt, trimming the subject
        /// and message. TimeStamp is set to true on every call.
        /// </summary>
        private void InitializeTemplate()
        {
            nt.TemplateID = m_currentTemplateID;
            nt.TemplateName = m_currentName;
            nt.Category = SelectedCategory();
            nt.Severity = SelectedSeverity();
            nt.Subject = txtSubject.Text.Trim();
            nt.Message = txtMessage.Text.Trim();
            nt.TimeStamp = true;
        }

        /// <summary>
        /// Empties every TextBox in the group box, including the read-only attachment box, and sets
        /// any CheckBox there to checked. Combo selections and nt are left untouched.
        /// </summary>
        private void ClearNotification()
        {
            foreach (Control ctl in groupBoxNotification.Controls)
            {
                if (ctl is TextBox)
                {
                    TextBox tb = (TextBox)ctl;
                    tb.Text = "";
                }
                else if (ctl is CheckBox)
                {
                    CheckBox cb = (CheckBox)ctl;
                    cb.Checked = true;
                }
            }
            // UpdateControls then rewrites the attachment box from nt.Attachments, so a template
            // that still holds an attachment shows it again.
            UpdateControls();
        }

        /// <summary>
        /// Reset clears only what is on screen; nt keeps its loaded values until the next Save or
        /// Send copies the fields in.
        /// </summary>
        private void btnReset_Click(object sender, System.EventArgs e)
        {
           ClearNotification();
        }

        /// <summary>
        /// Copies the fields into nt and validates them. If they pass, the agent is told a send is
        /// starting before nt sends the notification.
        /// </summary>
        private void btnSendNotification_Click(object sender, EventArgs e)
        {
            InitializeTemplate();
            if (ValidateNotification())
            {
                m_agent.SendingNotification();
                nt.SendNotification();
            }
        }

        /// <summary>
        /// Opens a picker limited to driver variables. Each Variable chosen is decoded to its text
        /// form and inserted into the message at the caret, which replaces the box's whole Text.
        /// </summary>
        private void btnAddVariable_Click(object sender, EventArgs e)
        {
            using (BrowseSystemItemsForm frm = new BrowseSystemItemsForm())
            {
                frm.ItemFilter = ItemFilter.VAR_DRIVER;
                frm.MultiSelect = false;
                frm.Description = "Select a variable to be added to the message.";
                frm.Text = "Select a variable...";

                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    foreach (object item in frm.CheckedItems)
                    {
                        Variable variable = item as Variable;
                        if (variable != null)
                        {

                            string szDecodedVariable = C4System.Instance.VariableManager.DecodeVariable(variable);

                            txtMessage.Text = txtMessage.Text.Insert(txtMessage.SelectionStart, szDecodedVariable);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Refreshes the attachment button and text from nt. Only the first attachment is shown.
        /// "(unknown attachment)" stays when its owner device is not found or no fetched type
        /// matches. Otherwise the text becomes room, "-&gt;", device, then the type description;
        /// for example, Kitchen, Camera and CURRENT_SNAPSHOT give "Kitchen-&gt;Camera Current
        /// Snapshot".
        /// </summary>
        private void UpdateControls()
        {
            if (nt.Attachments.Count > 0)
            {
                buttonAddRemoveAttachment.Text = "Remove";
                textBoxAttached.Text = "(unknown attachment)";
                NotificationTemplate.Attachment attachedItem = nt.Attachments[0] as NotificationTemplate.Attachment;
                Device attachedDevice = C4System.Instance.ItemManager.DeviceFromID((int)attachedItem.m_nOwner);
                if (null != attachedDevice)
                {
                    textBoxAttached.Text = attachedDevice.Room.Name + "->" + attachedDevice.Name;
                    // The type list is fetched from the driver again on every refresh, so the
                    // description matches what the driver reports now.
                    GetAttachmentTypes();
                    foreach (AttachmentType item in m_AttachmentTypes)
                    {
                        if (item.owner == attachedItem.m_nOwner && item.ID == attachedItem.m_nID)
                        {
                            string desc;
                            // Two description values are mapped: CURRENT_SNAPSHOT to readable
                            // text, and CUSTOM to the type's custom description; any other value
                            // is shown as is.
                            if (item.description == "CURRENT_SNAPSHOT")
                            {
                                desc = "Current Snapshot";
                            }
                            else if (item.description == "CUSTOM")
                            {
                                desc = item.custom_description;
                            }
                            else
                            {
                                desc = item.description;
                            }
                            textBoxAttached.Text += " " + desc;
                            return;
                        }
                    }
                }
            }
            else
            {
                buttonAddRemoveAttachment.Text = "Add...";
                textBoxAttached.Text = "";
            }
        }

        /// <summary>
        /// Toggles between removing and adding. With an attachment present, the user is asked to
        /// confirm before it is cleared. Otherwise the attachment types are fetched and offered in
        /// a browse form, and the chosen item replaces any existing one, so nt holds at most one
        /// attachment.
        /// </summary>
        private void buttonAddRemoveAttachment_Click(object sender, System.EventArgs e)
        {
            if (nt.Attachments.Count > 0)
            {
                if (MessageBox.Show("Are you sure you want to remove the attachment?", "Remove Attachment", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    nt.Attachments.Clear();
                }
            }
            else
            {
                GetAttachmentTypes();
                if (0 == m_AttachmentTypes.Count)
                {
                    MessageBox.Show("There are no drivers in the project that support attachments.", "No Drivers", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    BrowseAttachmentForm form = new BrowseAttachmentForm(m_AttachmentTypes);
                    if (form.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                    {
                        NotificationTemplate.Attachment newItem = form.SelectedAttachment;
                        if (null != newItem)
                        {
                            nt.Attachments.Clear();
                            nt.Attachments.Add(newItem);
                        }
                    }
                }
            }
            // Runs after every branch, including a cancelled dialog, so the button label and text
            // always match nt.Attachments.
            UpdateControls();
        }

        /// <summary>
        /// Gives the multiline message box a Ctrl+A shortcut that selects all of its text.
        /// </summary>
        private void txtMessage_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.A && e.Control == true)
            {
                txtMessage.SelectAll();
            }
        }
    }

}
