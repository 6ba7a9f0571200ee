// The agent's Conditionals page (Agent.CreateControl(Conditionals)): whether all wakeups, or the
// wakeup of one room's scene, are enabled or disabled, built by Agent.BuildConditionalForState.
using System;
using System.Windows.Forms;
using Quasario.Designer.Interfaces;

namespace lanveren
{
    public class ConditionalsControl : UserControl, ICodeItemControl
    {
        private readonly Agent m_agent;
        private readonly CodeItemType m_type;
        private RadioButton m_allEnabledButton;
        private RadioButton m_allDisabledButton;
        private RadioButton m_enabledButton;
        private RadioButton m_disabledButton;
        private ComboBox m_sceneCombo;

        public event CodeItemChangedEventHandler CodeItemChanged;

        public ConditionalsControl(Agent agent, CodeItemType type)
        {
            InitializeComponent();
            m_agent = agent;
            m_type = type;
        }

        private void OnLoad(object sender, EventArgs e)
        {
            m_sceneCombo.DataSource = m_agent.GetScenes().ToArray();
            m_allEnabledButton.Checked = true;
        }

        private void OnChanged(object sender, EventArgs e)
        {
            if (CodeItemChanged == null)
            {
                return;
            }
            Scene scene = m_sceneCombo.SelectedItem as Scene;
            if (m_allEnabledButton.Checked || m_allDisabledButton.Checked)
            {
                bool enabled = m_allEnabledButton.Checked;
                string description = enabled ? "If all Wakeups are enabled" : "If all Wakeups are disabled";
                CodeItemChanged(m_type, description, m_agent.BuildConditionalForState(
                    enabled ? Agent.ConditionalState.ALL_WAKEUPS_ENABLED : Agent.ConditionalState.ALL_WAKEUPS_DISABLED, description));
            }
            else if ((m_enabledButton.Checked || m_disabledButton.Checked) && scene != null)
            {
                bool enabled = m_enabledButton.Checked;
                string description = string.Format("If Wakeup in {0} is {1}", scene.RoomName, enabled ? "enabled" : "disabled");
                CodeItemChanged(m_type, description, m_agent.BuildConditionalForState(
                    enabled ? Agent.ConditionalState.WAKEUP_ENABLED : Agent.ConditionalState.WAKEUP_DISABLED, description, scene.Id, scene.RoomId));
            }
        }

        private static RadioButton NewButton(string text, int top, EventHandler changed)
        {
            RadioButton button = new RadioButton { FlatStyle = FlatStyle.System, Location = new System.Drawing.Point(13, top), Size = new System.Drawing.Size(160, 20), Text = text };
            button.CheckedChanged += changed;
            return button;
        }

        private void InitializeComponent()
        {
            m_allEnabledButton = NewButton("All Wakeups enabled", 14, OnChanged);
            m_allDisabledButton = NewButton("All Wakeups disabled", 40, OnChanged);
            m_enabledButton = NewButton("Wakeup enabled in ", 76, OnChanged);
            m_disabledButton = NewButton("Wakeup disabled in ", 102, OnChanged);
            m_allEnabledButton.Name = "m_allEnabledButton";
            m_enabledButton.Name = "m_enabledButton";
            m_sceneCombo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new System.Drawing.Point(176, 88), Size = new System.Drawing.Size(150, 21), Name = "m_sceneCombo" };
            m_sceneCombo.SelectedIndexChanged += OnChanged;
            SuspendLayout();
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            Controls.Add(m_allEnabledButton);
            Controls.Add(m_allDisabledButton);
            Controls.Add(m_enabledButton);
            Controls.Add(m_disabledButton);
            Controls.Add(m_sceneCombo);
            Name = "ConditionalsControl";
            Size = new System.Drawing.Size(338, 134);
            Load += OnLoad;
            ResumeLayout(false);
        }
    }
}
