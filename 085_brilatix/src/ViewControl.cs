// The navigation agent's view page (its Install page): names what the agent offers, the Jump to
// Camera command in Programming.
using System.Windows.Forms;
using Quasario.Designer.Controls;

namespace brilatix
{
    public class ViewControl : System.Windows.Forms.UserControl
    {
        private GradientPanel headingPanel;
        private Label descriptionLabel;
        private Agent agent;

        public ViewControl(Agent agent)
        {
            this.agent = agent;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.headingPanel = new Quasario.Designer.Controls.GradientPanel();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // headingPanel
            // 
            this.headingPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.headingPanel.HasBottomBorder = true;
            this.headingPanel.HasTopBorder = false;
            this.headingPanel.Name = "headingPanel";
            this.headingPanel.PanelType = Quasario.Designer.Controls.GradientPanelType.Control_Tab_ActiveBackground;
            this.headingPanel.Size = new System.Drawing.Size(400, 23);
            this.headingPanel.TabIndex = 0;
            this.headingPanel.Text = agent.Name;
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Padding = new System.Windows.Forms.Padding(8);
            this.descriptionLabel.TabIndex = 1;
            this.descriptionLabel.Text = "Jump to a device screen in Navigator: add the agent's Jump to Camera command to an event in Programming.";
            // 
            // ViewControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.descriptionLabel);
            this.Controls.Add(this.headingPanel);
            this.Name = "ViewControl";
            this.Size = new System.Drawing.Size(400, 200);
            this.ResumeLayout(false);
        }
    }
}
