// The agent's navigation page (Agent.CreateControl(Navigation)). Lists the wakeup/goodnight scenes
// (GetScenes) by room and makes the picked one the agent's CurrentScene, which ViewControl edits;
// adds a scene for a room that has none (AddScene) and deletes the picked one (DeleteScene). The
// list follows the driver's scene notifications.
using System;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Designer.Controls;

namespace lanveren
{
    public class NavigationControl : UserControl
    {
        private readonly Agent m_agent;
        private GradientPanel m_header;
        private ListBox m_sceneList;
        private ComboBox m_roomCombo;
        private Button m_addButton;
        private Button m_deleteButton;

        public NavigationControl(Agent agent)
        {
            InitializeComponent();
            m_agent = agent;
            m_agent.SceneAdded += OnScenesChanged;
            m_agent.SceneDeleted += OnScenesChanged;
            m_agent.SceneModified += OnScenesChanged;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            m_agent.SceneAdded -= OnScenesChanged;
            m_agent.SceneDeleted -= OnScenesChanged;
            m_agent.SceneModified -= OnScenesChanged;
        }

        private void OnLoad(object sender, EventArgs e)
        {
            BuildList();
        }

        private void BuildList()
        {
            Scene current = m_agent.CurrentScene;
            m_sceneList.Items.Clear();
            m_roomCombo.Items.Clear();
            foreach (Scene scene in m_agent.GetScenes())
            {
                m_sceneList.Items.Add(scene);
            }
            foreach (SystemItem item in C4System.Instance.ItemManager.GetAllItems())
            {
                Room room = item as Room;
                if (room != null && m_agent.GetScenes().Find(s => s.RoomId == room.ID) == null)
                {
                    m_roomCombo.Items.Add(room);
                }
            }
            if (m_roomCombo.Items.Count > 0)
            {
                m_roomCombo.SelectedIndex = 0;
            }
            int index = current != null ? m_sceneList.Items.IndexOf(current) : -1;
            m_sceneList.SelectedIndex = index >= 0 ? index : (m_sceneList.Items.Count > 0 ? 0 : -1);
            OnSelectionChanged(this, EventArgs.Empty);
        }

        private void OnScenesChanged(Scene scene)
        {
            // Scene notifications come from OnDataFromDriver, possibly off the UI thread.
            if (InvokeRequired)
            {
                BeginInvoke(new SceneModifiedEventHandler(OnScenesChanged), new object[] { scene });
                return;
            }
            BuildList();
        }

        private void OnSelectionChanged(object sender, EventArgs e)
        {
            m_agent.CurrentScene = m_sceneList.SelectedItem as Scene;
            m_deleteButton.Enabled = m_sceneList.SelectedIndex >= 0;
            m_addButton.Enabled = m_roomCombo.SelectedItem != null;
        }

        private void OnAddClick(object sender, EventArgs e)
        {
            Room room = m_roomCombo.SelectedItem as Room;
            if (room != null)
            {
                m_agent.AddScene(new Scene { RoomId = room.ID });
            }
        }

        private void OnDeleteClick(object sender, EventArgs e)
        {
            Scene scene = m_sceneList.SelectedItem as Scene;
            if (scene != null && MessageBox.Show(this, "Delete the wakeup and goodnight settings of " + scene.RoomName + "?",
                "Delete Scene", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                m_agent.DeleteScene(scene);
            }
        }

        private void InitializeComponent()
        {
            m_header = new GradientPanel();
            m_sceneList = new ListBox();
            m_roomCombo = new ComboBox();
            m_addButton = new Button();
            m_deleteButton = new Button();
            SuspendLayout();
            m_header.Dock = DockStyle.Top;
            m_header.HasBottomBorder = true;
            m_header.HasTopBorder = false;
            m_header.Name = "m_header";
            m_header.PanelType = GradientPanelType.Discovery;
            m_header.Size = new System.Drawing.Size(256, 23);
            m_header.Text = "Wakeup/Goodnight Rooms";
            m_sceneList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            m_sceneList.IntegralHeight = false;
            m_sceneList.Location = new System.Drawing.Point(8, 31);
            m_sceneList.Name = "m_sceneList";
            m_sceneList.Size = new System.Drawing.Size(240, 150);
            m_sceneList.TabIndex = 0;
            m_sceneList.SelectedIndexChanged += OnSelectionChanged;
            m_deleteButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            m_deleteButton.Location = new System.Drawing.Point(173, 187);
            m_deleteButton.Name = "m_deleteButton";
            m_deleteButton.Size = new System.Drawing.Size(75, 23);
            m_deleteButton.TabIndex = 1;
            m_deleteButton.Text = "Delete";
            m_deleteButton.Click += OnDeleteClick;
            m_roomCombo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            m_roomCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            m_roomCombo.Location = new System.Drawing.Point(8, 222);
            m_roomCombo.Name = "m_roomCombo";
            m_roomCombo.Size = new System.Drawing.Size(159, 21);
            m_roomCombo.TabIndex = 2;
            m_roomCombo.SelectedIndexChanged += OnSelectionChanged;
            m_addButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            m_addButton.Location = new System.Drawing.Point(173, 221);
            m_addButton.Name = "m_addButton";
            m_addButton.Size = new System.Drawing.Size(75, 23);
            m_addButton.TabIndex = 3;
            m_addButton.Text = "Add";
            m_addButton.Click += OnAddClick;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            Controls.Add(m_sceneList);
            Controls.Add(m_deleteButton);
            Controls.Add(m_roomCombo);
            Controls.Add(m_addButton);
            Controls.Add(m_header);
            Name = "NavigationControl";
            Size = new System.Drawing.Size(256, 256);
            Load += OnLoad;
            ResumeLayout(false);
        }
    }
}
