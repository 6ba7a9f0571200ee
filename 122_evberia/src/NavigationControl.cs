// The agent's navigation page (Agent.CreateControl(Navigation)). Lists the driver's services
// (GetAllServices) and makes the picked one the agent's SelectedService, which ViewControl edits;
// adds a guest service by name, removes the picked one and moves it up or down (AddService,
// RemoveGuestService, ReorderList); follows the driver's service_added/removed/changed
// notifications.
using System;
using System.Windows.Forms;
using Quasario.Designer.Controls;

namespace evberia
{
    public class NavigationControl : UserControl
    {
        private readonly Agent m_agent;
        private GradientPanel m_header;
        private ListBox m_list;
        private TextBox m_nameBox;
        private Button m_addButton;
        private Button m_removeButton;
        private Button m_upButton;
        private Button m_downButton;

        public NavigationControl(Agent agent)
        {
            InitializeComponent();
            m_agent = agent;
            m_agent.ServiceAgentAdded += OnServicesChanged;
            m_agent.ServiceAgentRemoved += OnServicesChanged;
            m_agent.ServiceAgentChanged += OnServicesChanged;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            m_agent.ServiceAgentAdded -= OnServicesChanged;
            m_agent.ServiceAgentRemoved -= OnServicesChanged;
            m_agent.ServiceAgentChanged -= OnServicesChanged;
        }

        private void OnLoad(object sender, EventArgs e)
        {
            m_header.Text = string.Format("Guest Services: ID = {0}", m_agent.get_item_id());
            BuildList();
        }

        private void BuildList()
        {
            GuestServiceBase selected = m_agent.SelectedService;
            m_list.Items.Clear();
            m_list.Items.AddRange(m_agent.GetAllServices());
            int index = selected != null ? m_list.Items.IndexOf(selected) : -1;
            m_list.SelectedIndex = index >= 0 ? index : (m_list.Items.Count > 0 ? 0 : -1);
            OnSelectionChanged(this, EventArgs.Empty);
        }

        private void OnServicesChanged(GuestServiceBase service)
        {
            // Agent events come from OnDataFromDriver, possibly off the UI thread.
            if (InvokeRequired)
            {
                BeginInvoke(new ServiceChangedEventHandler(OnServicesChanged), new object[] { service });
                return;
            }
            BuildList();
        }

        private void OnSelectionChanged(object sender, EventArgs e)
        {
            int index = m_list.SelectedIndex;
            m_agent.SelectedService = m_list.SelectedItem as GuestServiceBase;
            m_removeButton.Enabled = index >= 0;
            m_upButton.Enabled = index > 0;
            m_downButton.Enabled = index >= 0 && index < m_list.Items.Count - 1;
        }

        private void OnNameChanged(object sender, EventArgs e)
        {
            m_addButton.Enabled = m_nameBox.Text.Trim().Length > 0;
        }

        private void OnAddClick(object sender, EventArgs e)
        {
            GuestService service = new GuestService();
            service.Name = m_nameBox.Text.Trim();
            m_agent.AddService(service);
            m_nameBox.Text = "";
        }

        private void OnRemoveClick(object sender, EventArgs e)
        {
            m_agent.RemoveGuestService(m_list.SelectedItem as GuestServiceBase);
        }

        private void OnUpClick(object sender, EventArgs e)
        {
            Move(-1);
        }

        private void OnDownClick(object sender, EventArgs e)
        {
            Move(1);
        }

        private void Move(int by)
        {
            int index = m_list.SelectedIndex;
            m_agent.ReorderList(index, index + by);
            BuildList();
        }

        private void InitializeComponent()
        {
            m_header = new GradientPanel();
            m_list = new ListBox();
            m_nameBox = new TextBox();
            m_addButton = new Button();
            m_removeButton = new Button();
            m_upButton = new Button();
            m_downButton = new Button();
            SuspendLayout();
            m_header.Dock = DockStyle.Top;
            m_header.HasBottomBorder = true;
            m_header.HasTopBorder = false;
            m_header.Name = "m_header";
            m_header.PanelType = GradientPanelType.Discovery;
            m_header.Size = new System.Drawing.Size(256, 23);
            m_header.Text = "Guest Services";
            m_list.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            m_list.IntegralHeight = false;
            m_list.Location = new System.Drawing.Point(8, 31);
            m_list.Name = "m_list";
            m_list.Size = new System.Drawing.Size(240, 150);
            m_list.TabIndex = 0;
            m_list.SelectedIndexChanged += OnSelectionChanged;
            m_upButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            m_upButton.Location = new System.Drawing.Point(8, 187);
            m_upButton.Name = "m_upButton";
            m_upButton.Size = new System.Drawing.Size(75, 23);
            m_upButton.TabIndex = 1;
            m_upButton.Text = "Move Up";
            m_upButton.Click += OnUpClick;
            m_downButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            m_downButton.Location = new System.Drawing.Point(89, 187);
            m_downButton.Name = "m_downButton";
            m_downButton.Size = new System.Drawing.Size(75, 23);
            m_downButton.TabIndex = 2;
            m_downButton.Text = "Move Down";
            m_downButton.Click += OnDownClick;
            m_removeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            m_removeButton.Location = new System.Drawing.Point(170, 187);
            m_removeButton.Name = "m_removeButton";
            m_removeButton.Size = new System.Drawing.Size(75, 23);
            m_removeButton.TabIndex = 3;
            m_removeButton.Text = "Remove";
            m_removeButton.Click += OnRemoveClick;
            m_nameBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            m_nameBox.Location = new System.Drawing.Point(8, 222);
            m_nameBox.Name = "m_nameBox";
            m_nameBox.Size = new System.Drawing.Size(156, 20);
            m_nameBox.TabIndex = 4;
            m_nameBox.TextChanged += OnNameChanged;
            m_addButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            m_addButton.Enabled = false;
            m_addButton.Location = new System.Drawing.Point(170, 220);
            m_addButton.Name = "m_addButton";
            m_addButton.Size = new System.Drawing.Size(75, 23);
            m_addButton.TabIndex = 5;
            m_addButton.Text = "Add";
            m_addButton.Click += OnAddClick;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            Controls.Add(m_list);
            Controls.Add(m_upButton);
            Controls.Add(m_downButton);
            Controls.Add(m_removeButton);
            Controls.Add(m_nameBox);
            Controls.Add(m_addButton);
            Controls.Add(m_header);
            Name = "NavigationControl";
            Size = new System.Drawing.Size(256, 256);
            Load += OnLoad;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
