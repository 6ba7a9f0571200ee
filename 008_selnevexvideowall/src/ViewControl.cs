// The video wall agent's view page: shows the scene picked in the navigation page, clears it and
// saves it.
namespace selnevex_videowall
{
    using System;
    using System.Windows.Forms;
    using Quasario.Designer.Controls;

    public class ViewControl : UserControl
    {
        private GradientPanel headingPanel;
        private Label replayLabel;
        private NumericUpDown replayPulse;
        private Label channelsLabel;
        private ListBox channelsList;
        private Label itemsLabel;
        private ListBox itemsList;
        private Button clearButton;
        private Button saveButton;

        private readonly Agent m_Agent;

        public ViewControl(Agent agent)
        {
            this.InitializeComponent();
            m_Agent = agent;
            // Removed in Dispose: the agent outlives its pages.
            m_Agent.SelectedItemChanged += new NavSelectionChangedHandler(this.OnSelectedItemChanged);
            this.ShowScene();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_Agent.SelectedItemChanged -= new NavSelectionChangedHandler(this.OnSelectedItemChanged);
            }
            base.Dispose(disposing);
        }

        private void OnSelectedItemChanged(object item)
        {
            this.ShowScene();
        }

        /// <summary>
        /// Fills the page from the agent's current scene; with none, empties it and disables it.
        /// </summary>
        private void ShowScene()
        {
            Agent.Scene scene = m_Agent.CurScene;
            this.channelsList.Items.Clear();
            this.itemsList.Items.Clear();
            this.headingPanel.Text = scene != null ? scene.Name : "No scene selected";
            this.replayPulse.Enabled = this.clearButton.Enabled = this.saveButton.Enabled = scene != null;
            if (scene == null)
            {
                return;
            }

            this.replayPulse.Value = Math.Min(scene.ReplayPulseCount, (uint)this.replayPulse.Maximum);
            foreach (int channel in scene.Channels)
            {
                this.channelsList.Items.Add(channel);
            }
            foreach (Agent.SceneItem item in scene.Items)
            {
                this.itemsList.Items.Add(String.Format("Room {0}: source {1}, media {2}", item.RoomID, item.StartSourceID, item.StartMediaID));
            }
        }

        private void clearButton_Click(object sender, EventArgs e)
        {
            m_Agent.ClearCurScene();
            this.ShowScene();
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            m_Agent.CurScene.ReplayPulseCount = (uint)this.replayPulse.Value;
            m_Agent.SaveCurScene();
        }

        private void InitializeComponent()
        {
            this.headingPanel = new Quasario.Designer.Controls.GradientPanel();
            this.replayLabel = new System.Windows.Forms.Label();
            this.replayPulse = new System.Windows.Forms.NumericUpDown();
            this.channelsLabel = new System.Windows.Forms.Label();
            this.channelsList = new System.Windows.Forms.ListBox();
            this.itemsLabel = new System.Windows.Forms.Label();
            this.itemsList = new System.Windows.Forms.ListBox();
            this.clearButton = new System.Windows.Forms.Button();
            this.saveButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.replayPulse)).BeginInit();
            this.SuspendLayout();
            // 
            // headingPanel
            // 
            this.headingPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.headingPanel.HasBottomBorder = true;
            this.headingPanel.HasTopBorder = false;
            this.headingPanel.Name = "headingPanel";
            this.headingPanel.PanelType = Quasario.Designer.Controls.GradientPanelType.Scene;
            this.headingPanel.Size = new System.Drawing.Size(400, 23);
            this.headingPanel.TabIndex = 0;
            // 
            // replayLabel
            // 
            this.replayLabel.AutoSize = true;
            this.replayLabel.Location = new System.Drawing.Point(8, 36);
            this.replayLabel.Name = "replayLabel";
            this.replayLabel.Text = "Replay pulse count:";
            // 
            // replayPulse
            // 
            this.replayPulse.Location = new System.Drawing.Point(120, 33);
            this.replayPulse.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.replayPulse.Name = "replayPulse";
            this.replayPulse.Size = new System.Drawing.Size(60, 20);
            this.replayPulse.TabIndex = 1;
            // 
            // channelsLabel
            // 
            this.channelsLabel.AutoSize = true;
            this.channelsLabel.Location = new System.Drawing.Point(8, 64);
            this.channelsLabel.Name = "channelsLabel";
            this.channelsLabel.Text = "Channels:";
            // 
            // channelsList
            // 
            this.channelsList.Location = new System.Drawing.Point(8, 82);
            this.channelsList.Name = "channelsList";
            this.channelsList.Size = new System.Drawing.Size(120, 160);
            this.channelsList.TabIndex = 2;
            // 
            // itemsLabel
            // 
            this.itemsLabel.AutoSize = true;
            this.itemsLabel.Location = new System.Drawing.Point(140, 64);
            this.itemsLabel.Name = "itemsLabel";
            this.itemsLabel.Text = "Rooms:";
            // 
            // itemsList
            // 
            this.itemsList.Location = new System.Drawing.Point(140, 82);
            this.itemsList.Name = "itemsList";
            this.itemsList.Size = new System.Drawing.Size(250, 160);
            this.itemsList.TabIndex = 3;
            // 
            // clearButton
            // 
            this.clearButton.Location = new System.Drawing.Point(8, 252);
            this.clearButton.Name = "clearButton";
            this.clearButton.Size = new System.Drawing.Size(75, 23);
            this.clearButton.TabIndex = 4;
            this.clearButton.Text = "Clear";
            this.clearButton.Click += new System.EventHandler(this.clearButton_Click);
            // 
            // saveButton
            // 
            this.saveButton.Location = new System.Drawing.Point(89, 252);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(75, 23);
            this.saveButton.TabIndex = 5;
            this.saveButton.Text = "Save";
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // ViewControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.clearButton);
            this.Controls.Add(this.itemsList);
            this.Controls.Add(this.itemsLabel);
            this.Controls.Add(this.channelsList);
            this.Controls.Add(this.channelsLabel);
            this.Controls.Add(this.replayPulse);
            this.Controls.Add(this.replayLabel);
            this.Controls.Add(this.headingPanel);
            this.Name = "ViewControl";
            this.Size = new System.Drawing.Size(400, 290);
            ((System.ComponentModel.ISupportInitialize)(this.replayPulse)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
