// The driver update agent's settings page (the Auto Update tab of 158 ManageDriversForm), written
// from its caller (Agent.CreateControl) and the agent's internal members: turns automatic updates
// on or off, picks the drivers they include, and starts an update now.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace selnevex_driverupdate
{
    public class ManageDriversControl : UserControl
    {
        private CheckBox enabledCheckBox;
        private Label driversLabel;
        private CheckedListBox driversList;
        private Button applyButton;
        private Button updateNowButton;

        private readonly Agent m_agent;

        public ManageDriversControl(Agent agent)
        {
            InitializeComponent();
            m_agent = agent;
            // Removed in Dispose: the agent outlives its pages.
            m_agent.OnDatachanged += new EventHandlerDataChanged(OnDataChanged);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_agent.OnDatachanged -= new EventHandlerDataChanged(OnDataChanged);
            }
            base.Dispose(disposing);
        }

        private void ManageDriversControl_Load(object sender, EventArgs e)
        {
            enabledCheckBox.Checked = m_agent.GetState();
            ShowDrivers(m_agent.GetSetup());
        }

        /// <summary>
        /// A list the driver pushes may arrive off the UI thread.
        /// </summary>
        private void OnDataChanged(List<AutoUpdateDriver> drivers)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandlerDataChanged(OnDataChanged), drivers);
                return;
            }
            ShowDrivers(drivers);
        }

        private void ShowDrivers(List<AutoUpdateDriver> drivers)
        {
            driversList.Items.Clear();
            foreach (AutoUpdateDriver driver in drivers)
            {
                driversList.Items.Add(driver, driver.Include);
            }
        }

        /// <summary>
        /// Sends the state, then the file names of the drivers left out, comma separated.
        /// </summary>
        private void applyButton_Click(object sender, EventArgs e)
        {
            m_agent.SetState(enabledCheckBox.Checked);
            IEnumerable<AutoUpdateDriver> excluded = driversList.Items.Cast<AutoUpdateDriver>()
                .Where(driver => !driversList.CheckedItems.Contains(driver));
            m_agent.SetExclude(string.Join(",", excluded.Select(driver => driver.Filename).ToArray()));
        }

        private void updateNowButton_Click(object sender, EventArgs e)
        {
            m_agent.Execute();
        }

        private void InitializeComponent()
        {
            this.enabledCheckBox = new System.Windows.Forms.CheckBox();
            this.driversLabel = new System.Windows.Forms.Label();
            this.driversList = new System.Windows.Forms.CheckedListBox();
            this.applyButton = new System.Windows.Forms.Button();
            this.updateNowButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // enabledCheckBox
            // 
            this.enabledCheckBox.AutoSize = true;
            this.enabledCheckBox.Location = new System.Drawing.Point(8, 8);
            this.enabledCheckBox.Name = "enabledCheckBox";
            this.enabledCheckBox.TabIndex = 0;
            this.enabledCheckBox.Text = "Update drivers automatically";
            // 
            // driversLabel
            // 
            this.driversLabel.AutoSize = true;
            this.driversLabel.Location = new System.Drawing.Point(8, 36);
            this.driversLabel.Name = "driversLabel";
            this.driversLabel.Text = "Drivers included in automatic updates:";
            // 
            // driversList
            // 
            this.driversList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.driversList.CheckOnClick = true;
            this.driversList.Location = new System.Drawing.Point(8, 54);
            this.driversList.Name = "driversList";
            this.driversList.Size = new System.Drawing.Size(384, 184);
            this.driversList.TabIndex = 1;
            // 
            // applyButton
            // 
            this.applyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.applyButton.Location = new System.Drawing.Point(8, 246);
            this.applyButton.Name = "applyButton";
            this.applyButton.Size = new System.Drawing.Size(90, 23);
            this.applyButton.TabIndex = 2;
            this.applyButton.Text = "Apply";
            this.applyButton.Click += new System.EventHandler(this.applyButton_Click);
            // 
            // updateNowButton
            // 
            this.updateNowButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.updateNowButton.Location = new System.Drawing.Point(104, 246);
            this.updateNowButton.Name = "updateNowButton";
            this.updateNowButton.Size = new System.Drawing.Size(90, 23);
            this.updateNowButton.TabIndex = 3;
            this.updateNowButton.Text = "Update Now";
            this.updateNowButton.Click += new System.EventHandler(this.updateNowButton_Click);
            // 
            // ManageDriversControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.updateNowButton);
            this.Controls.Add(this.applyButton);
            this.Controls.Add(this.driversList);
            this.Controls.Add(this.driversLabel);
            this.Controls.Add(this.enabledCheckBox);
            this.Name = "ManageDriversControl";
            this.Size = new System.Drawing.Size(400, 280);
            this.Load += new System.EventHandler(this.ManageDriversControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
