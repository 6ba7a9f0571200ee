// The agent's Events page (Agent.CreateControl(Events)): when the wakeup or the goodnight of a
// room's scene runs. Event ids: the scene's id for its wakeup, plus 10000 for its goodnight (as the
// guest services agent offsets its second event).
using System;
using System.Windows.Forms;
using Quasario.Designer.Interfaces;

namespace lanveren
{
    public class EventsControl : UserControl, IEventControl
    {
        private const int GoodnightOffset = 10000;
        private readonly Agent m_agent;
        private RadioButton m_wakeupButton;
        private RadioButton m_goodnightButton;
        private ComboBox m_sceneCombo;

        public event EventItemChangedEventHandler EventItemChanged;

        public EventsControl(Agent agent)
        {
            InitializeComponent();
            m_agent = agent;
        }

        private void OnLoad(object sender, EventArgs e)
        {
            m_sceneCombo.DataSource = m_agent.GetScenes().ToArray();
            m_wakeupButton.Checked = true;
        }

        private void OnChanged(object sender, EventArgs e)
        {
            Scene scene = m_sceneCombo.SelectedItem as Scene;
            if (EventItemChanged != null && scene != null && (m_wakeupButton.Checked || m_goodnightButton.Checked))
            {
                bool wakeup = m_wakeupButton.Checked;
                EventItemChanged(wakeup ? scene.Id : scene.Id + GoodnightOffset,
                    string.Format("When {0} runs in {1}", wakeup ? "Wakeup" : "Goodnight", scene.RoomName));
            }
        }

        private void InitializeComponent()
        {
            m_wakeupButton = new RadioButton { FlatStyle = FlatStyle.System, Location = new System.Drawing.Point(13, 14), Size = new System.Drawing.Size(117, 20), Text = "Wakeup in ", Name = "m_wakeupButton" };
            m_goodnightButton = new RadioButton { FlatStyle = FlatStyle.System, Location = new System.Drawing.Point(13, 40), Size = new System.Drawing.Size(117, 20), Text = "Goodnight in ", Name = "m_goodnightButton" };
            m_sceneCombo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new System.Drawing.Point(136, 26), Size = new System.Drawing.Size(180, 21), Name = "m_sceneCombo" };
            m_wakeupButton.CheckedChanged += OnChanged;
            m_goodnightButton.CheckedChanged += OnChanged;
            m_sceneCombo.SelectedIndexChanged += OnChanged;
            SuspendLayout();
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            Controls.Add(m_wakeupButton);
            Controls.Add(m_goodnightButton);
            Controls.Add(m_sceneCombo);
            Name = "EventsControl";
            Size = new System.Drawing.Size(338, 74);
            Load += OnLoad;
            ResumeLayout(false);
        }
    }
}
