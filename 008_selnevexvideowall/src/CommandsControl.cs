// The video wall agent's Commands page: picks one of the agent's scenes and makes the code item that
// activates it (ACTIVATE_SCENE, SCENE_ID).
namespace selnevex_videowall
{
    using System;
    using System.Windows.Forms;
    using Quasario.Common.Driver;
    using Quasario.Designer.Interfaces;

    public class CommandsControl : UserControl, ICodeItemControl
    {
        private Label sceneLabel;
        private ComboBox sceneCombo;

        private readonly Agent m_Agent;

        public event CodeItemChangedEventHandler CodeItemChanged;

        public CommandsControl(Agent agent)
        {
            this.InitializeComponent();
            m_Agent = agent;
        }

        private void CommandsControl_Load(object sender, EventArgs e)
        {
            m_Agent.UpdateSceneList();
            this.sceneCombo.Items.Clear();
            foreach (Agent.Scene scene in m_Agent.Scenes)
            {
                this.sceneCombo.Items.Add(scene);
            }
            // Setting the index raises SelectedIndexChanged, which reports the first scene.
            if (this.sceneCombo.Items.Count > 0)
            {
                this.sceneCombo.SelectedIndex = 0;
            }
        }

        private void sceneCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            Agent.Scene scene = this.sceneCombo.SelectedItem as Agent.Scene;
            if (scene != null && this.CodeItemChanged != null)
            {
                DriverCommand cmd = new DriverCommand(0, "ACTIVATE_SCENE", "");
                cmd.AddStaticParameter("SCENE_ID", "STRING", Convert.ToString(scene.SceneID));
                this.CodeItemChanged(CodeItemType.Command, String.Format("Activate video wall scene '{0}'", scene), cmd.Data);
            }
        }

        private void InitializeComponent()
        {
            this.sceneLabel = new System.Windows.Forms.Label();
            this.sceneCombo = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // sceneLabel
            // 
            this.sceneLabel.AutoSize = true;
            this.sceneLabel.Location = new System.Drawing.Point(8, 8);
            this.sceneLabel.Name = "sceneLabel";
            this.sceneLabel.Text = "Activate scene:";
            // 
            // sceneCombo
            // 
            this.sceneCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sceneCombo.Location = new System.Drawing.Point(8, 26);
            this.sceneCombo.Name = "sceneCombo";
            this.sceneCombo.Size = new System.Drawing.Size(160, 21);
            this.sceneCombo.TabIndex = 0;
            this.sceneCombo.SelectedIndexChanged += new System.EventHandler(this.sceneCombo_SelectedIndexChanged);
            // 
            // CommandsControl
            // 
            this.Controls.Add(this.sceneCombo);
            this.Controls.Add(this.sceneLabel);
            this.Name = "CommandsControl";
            this.Size = new System.Drawing.Size(180, 60);
            this.Load += new System.EventHandler(this.CommandsControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
