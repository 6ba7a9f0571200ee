// The history agent's Commands page: the agent offers no commands to programming, so the page only
// says so and never makes a code item.
namespace cysaren
{
    using System.Windows.Forms;
    using Quasario.Designer.Interfaces;

    public class CommandsControl : UserControl, ICodeItemControl
    {
        private Label infoLabel;

        private readonly Agent agent_;

        public event CodeItemChangedEventHandler CodeItemChanged;

        public CommandsControl(Agent agent)
        {
            this.InitializeComponent();
            agent_ = agent;
        }

        private void InitializeComponent()
        {
            this.infoLabel = new Label();
            this.SuspendLayout();
            this.infoLabel.Dock = DockStyle.Top;
            this.infoLabel.Height = 40;
            this.infoLabel.Text = "The History agent has no commands.";
            this.Controls.Add(this.infoLabel);
            this.Name = "CommandsControl";
            this.Size = new System.Drawing.Size(400, 300);
            this.ResumeLayout(false);
        }
    }
}
