/*
 * Edits the modulator channel through a text box. On load the control queries the driver,
 * subscribes to its UpdateDisplay event and shows the cached channel. Set writes the typed text to
 * the driver, and Restore copies the cached value back. The Restore button stays enabled only
 * while the text differs from the driver's cached channel, and Dispose removes the event
 * subscription.
 */
namespace quasario_modulator
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class PropertiesControl : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.GroupBox groupRampRate;
        private System.Windows.Forms.Label lb_Channel;
        private System.ComponentModel.Container components;
        private System.Windows.Forms.Button bt_Set;
        private System.Windows.Forms.Button bt_Restore;
        private System.Windows.Forms.TextBox tx_Channel;
        private readonly quasario_modulator.Driver m_driver;

        public PropertiesControl()
        {
            InitializeComponent();
        }

        public PropertiesControl(quasario_modulator.Driver driver)
        {
            InitializeComponent();
            m_driver = driver;
        }

        private void PropertiesControl_Load(object sender, System.EventArgs e)
        {
            // Querying first makes the initial display show the channel read from the driver
            // rather than the empty starting value.
            m_driver.QueryCurrentSettings();
            m_driver.UpdateDisplay += UpdatePropertiesControlDisplay;
            UpdatePropertiesControlDisplay();
        }

        private void UpdatePropertiesControlDisplay()
        {
            // UpdateDisplay may be raised on another thread; BeginInvoke queues this same method
            // on the control's thread and returns without waiting.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Quasario.Common.Driver.UpdateDisplayHandler(UpdatePropertiesControlDisplay));
                return;
            }

            tx_Channel.Text = m_driver.CurrentChannel;
            // The text now equals the cached channel, so Restore ends up disabled.
            MonitorRestoreButton();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // Unsubscribing stops the driver from calling into a disposed control.
                m_driver.UpdateDisplay -= UpdatePropertiesControlDisplay;

                if( components != null )
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupRampRate = new System.Windows.Forms.GroupBox();
            this.bt_Restore = new System.Windows.Forms.Button();
            this.tx_Channel = new System.Windows.Forms.TextBox();
            this.bt_Set = new System.Windows.Forms.Button();
            this.lb_Channel = new System.Windows.Forms.Label();
            this.groupRampRate.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupRampRate
            // 
            this.groupRampRate.Controls.Add(this.bt_Restore);
            this.groupRampRate.Controls.Add(this.tx_Channel);
            this.groupRampRate.Controls.Add(this.bt_Set);
            this.groupRampRate.Controls.Add(this.lb_Channel);
            this.groupRampRate.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupRampRate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupRampRate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.groupRampRate.Location = new System.Drawing.Point(0, 0);
            this.groupRampRate.Name = "groupRampRate";
            this.groupRampRate.Size = new System.Drawing.Size(340, 56);
            this.groupRampRate.TabIndex = 31;
            this.groupRampRate.TabStop = false;
            this.groupRampRate.Text = "Set Channel";
            // 
            // bt_Restore
            // 
            this.bt_Restore.Location = new System.Drawing.Point(262, 20);
            this.bt_Restore.Name = "bt_Restore";
            this.bt_Restore.Size = new System.Drawing.Size(75, 23);
            this.bt_Restore.TabIndex = 36;
            this.bt_Restore.Text = "Restore";
            this.bt_Restore.UseVisualStyleBackColor = true;
            this.bt_Restore.Click += bt_Restore_Click;
            // 
            // tx_Channel
            // 
            this.tx_Channel.Location = new System.Drawing.Point(80, 21);
            this.tx_Channel.Name = "tx_Channel";
            this.tx_Channel.Size = new System.Drawing.Size(88, 20);
            this.tx_Channel.TabIndex = 35;
            this.tx_Channel.TextChanged += tx_Channel_TextChanged;
            // 
            // bt_Set
            // 
            this.bt_Set.BackColor = System.Drawing.SystemColors.Control;
            this.bt_Set.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bt_Set.Location = new System.Drawing.Point(180, 21);
            this.bt_Set.Name = "bt_Set";
            this.bt_Set.Size = new System.Drawing.Size(75, 23);
            this.bt_Set.TabIndex = 34;
            this.bt_Set.Text = "Set";
            this.bt_Set.UseVisualStyleBackColor = false;
            this.bt_Set.Click += bt_Set_Click;
            // 
            // lb_Channel
            // 
            this.lb_Channel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lb_Channel.Location = new System.Drawing.Point(16, 24);
            this.lb_Channel.Name = "lb_Channel";
            this.lb_Channel.Size = new System.Drawing.Size(77, 18);
            this.lb_Channel.TabIndex = 32;
            this.lb_Channel.Text = "Channel";
            // 
            // PropertiesControl
            // 
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(340, 480);
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.groupRampRate);
            this.Name = "PropertiesControl";
            this.Size = new System.Drawing.Size(340, 480);
            this.Load += PropertiesControl_Load;
            this.groupRampRate.ResumeLayout(false);
            this.groupRampRate.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        private void bt_Set_Click(object sender, System.EventArgs e)
        {
            // The setter sends nothing when the text already equals the cached channel; either way
            // they match afterwards, so Restore is disabled.
            m_driver.CurrentChannel = tx_Channel.Text;
            MonitorRestoreButton();
        }

        private void bt_Restore_Click(object sender, System.EventArgs e)
        {
            // Reuses the display refresh, copying the cached channel back over whatever was typed.
            UpdatePropertiesControlDisplay();
        }

        private void tx_Channel_TextChanged(object sender, System.EventArgs e)
        {
            MonitorRestoreButton();
        }

        private void MonitorRestoreButton()
        {
            // With the cache at "5", typing "7" enables Restore and typing "5" again disables it.
            bt_Restore.Enabled = (tx_Channel.Text != m_driver.CurrentChannel);
        }
    }
}
