/*
 * A WinForms user control that shows three tabs of child controls and gives each child the shared
 * Agent through Init when its tab is loaded or selected. Each tab change first turns off the retry
 * timer and then sets up the chosen tab. On the Communication Server tab, a NotSet mode shows a
 * wait message and starts a 5-second timer that runs the tab setup again. Choosing an entry in the
 * mode combo box writes Disabled, Client or Server to the agent, and an exception during setup
 * puts it back to Disabled. The client and server panels are then shown or hidden to match the
 * resulting mode.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace garrino
{
    public class ViewControl : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Stores the agent for later Init calls, since the designer sets every child's
        /// CommunicationAgent to null. The style flags turn on double-buffered user painting that
        /// repaints on resize.
        /// </summary>
        public ViewControl(Agent agent)
        {
            m_agent = agent;
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// One agent shared by every child control; children receive it only through their Init
        /// methods.
        /// </summary>
        private readonly Agent m_agent;
        private TabControl tabCtrl;
        private TabPage tabLocalDevices;
        private TabPage tabAdvanced;
        private TabPage tabCommunicationServer;
        private Label modeLabel;
        private ComboBox comboBox_commServerMode;
        private ConnectToCommServerControl connectToCommServerControl1;
        private GroupBox groupBox1;
        private BecomeACommServerControl becomeACommServerControl1;
        private ExternalDevicesControl externalDevicesControl1;
        private GroupsControl groupsControl1;
        private GatewayStatusControl gatewayStatusControl1;
        private ProxyStatusControl proxyStatusControl1;
        private LocalDevicesControl localDevicesControl1;
        /// <summary>
        /// Fires every 5000 ms while enabled and reruns the Communication Server tab setup; any tab
        /// change disables it.
        /// </summary>
        private System.Windows.Forms.Timer CommServerInitializeTimer;
        private SecurityControl securityControl;

        #region Windows Form Designer
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabCtrl = new System.Windows.Forms.TabControl();
            this.tabLocalDevices = new System.Windows.Forms.TabPage();
            this.localDevicesControl1 = new garrino.LocalDevicesControl();
            this.groupsControl1 = new garrino.GroupsControl();
            this.tabCommunicationServer = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.becomeACommServerControl1 = new garrino.BecomeACommServerControl();
            this.connectToCommServerControl1 = new garrino.ConnectToCommServerControl();
            this.modeLabel = new System.Windows.Forms.Label();
            this.comboBox_commServerMode = new System.Windows.Forms.ComboBox();
            this.tabAdvanced = new System.Windows.Forms.TabPage();
            this.proxyStatusControl1 = new garrino.ProxyStatusControl();
            this.securityControl = new garrino.SecurityControl();
            this.gatewayStatusControl1 = new garrino.GatewayStatusControl();
            this.externalDevicesControl1 = new garrino.ExternalDevicesControl();
            this.CommServerInitializeTimer = new System.Windows.Forms.Timer(this.components);
            this.tabCtrl.SuspendLayout();
            this.tabLocalDevices.SuspendLayout();
            this.tabCommunicationServer.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabAdvanced.SuspendLayout();
            this.SuspendLayout();
// 
// tabCtrl
// 
            this.tabCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabCtrl.Controls.Add(this.tabLocalDevices);
            this.tabCtrl.Controls.Add(this.tabCommunicationServer);
            this.tabCtrl.Controls.Add(this.tabAdvanced);
            this.tabCtrl.Location = new System.Drawing.Point(0, 0);
            this.tabCtrl.Name = "tabCtrl";
            this.tabCtrl.SelectedIndex = 0;
            this.tabCtrl.Size = new System.Drawing.Size(846, 627);
            this.tabCtrl.TabIndex = 0;
            this.tabCtrl.SelectedIndexChanged += new System.EventHandler(this.tabCtrl_SelectedIndexChanged);
// 
// tabLocalDevices
// 
            this.tabLocalDevices.Controls.Add(this.localDevicesControl1);
            this.tabLocalDevices.Controls.Add(this.groupsControl1);
            this.tabLocalDevices.Location = new System.Drawing.Point(4, 22);
            this.tabLocalDevices.Name = "tabLocalDevices";
            this.tabLocalDevices.Padding = new System.Windows.Forms.Padding(3);
            this.tabLocalDevices.Size = new System.Drawing.Size(838, 601);
            this.tabLocalDevices.TabIndex = 0;
            this.tabLocalDevices.Text = "Local Devices";
            this.tabLocalDevices.UseVisualStyleBackColor = true;
// 
// localDevicesControl1
// 
            this.localDevicesControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.localDevicesControl1.CommunicationAgent = null;
            this.localDevicesControl1.Location = new System.Drawing.Point(33, 287);
            this.localDevicesControl1.Name = "localDevicesControl1";
            this.localDevicesControl1.Size = new System.Drawing.Size(567, 308);
            this.localDevicesControl1.TabIndex = 55;
// 
// groupsControl1
// 
            this.groupsControl1.CommunicationAgent = null;
            this.groupsControl1.Location = new System.Drawing.Point(20, 17);
            this.groupsControl1.Name = "groupsControl1";
            this.groupsControl1.Size = new System.Drawing.Size(646, 245);
            this.groupsControl1.TabIndex = 54;
// 
// tabCommunicationServer
// 
            this.tabCommunicationServer.Controls.Add(this.groupBox1);
            this.tabCommunicationServer.Controls.Add(this.modeLabel);
            this.tabCommunicationServer.Controls.Add(this.comboBox_commServerMode);
            this.tabCommunicationServer.Location = new System.Drawing.Point(4, 22);
            this.tabCommunicationServer.Name = "tabCommunicationServer";
            this.tabCommunicationServer.Size = new System.Drawing.Size(838, 601);
            this.tabCommunicationServer.TabIndex = 3;
            this.tabCommunicationServer.Text = "Communication Server";
            this.tabCommunicationServer.UseVisualStyleBackColor = true;
// 
// groupBox1
// 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.becomeACommServerControl1);
            this.groupBox1.Controls.Add(this.connectToCommServerControl1);
            this.groupBox1.Location = new System.Drawing.Point(3, 41);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(832, 557);
            this.groupBox1.TabIndex = 77;
            this.groupBox1.TabStop = false;
// 
// becomeACommServerControl1
// 
            this.becomeACommServerControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.becomeACommServerControl1.CommunicationAgent = null;
            this.becomeACommServerControl1.Location = new System.Drawing.Point(10, 19);
            this.becomeACommServerControl1.Name = "becomeACommServerControl1";
            this.becomeACommServerControl1.Size = new System.Drawing.Size(816, 532);
            this.becomeACommServerControl1.TabIndex = 77;
            this.becomeACommServerControl1.Visible = false;
// 
// connectToCommServerControl1
// 
            this.connectToCommServerControl1.CommunicationAgent = null;
            this.connectToCommServerControl1.Location = new System.Drawing.Point(6, 19);
            this.connectToCommServerControl1.Name = "connectToCommServerControl1";
            this.connectToCommServerControl1.Size = new System.Drawing.Size(820, 581);
            this.connectToCommServerControl1.TabIndex = 76;
            this.connectToCommServerControl1.Visible = false;
// 
// modeLabel
// 
            this.modeLabel.AutoSize = true;
            this.modeLabel.Location = new System.Drawing.Point(10, 15);
            this.modeLabel.Name = "modeLabel";
            this.modeLabel.Size = new System.Drawing.Size(34, 13);
            this.modeLabel.TabIndex = 74;
            this.modeLabel.Text = "Mode";
// 
// comboBox_commServerMode
// 
            this.comboBox_commServerMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_commServerMode.FormattingEnabled = true;
            this.comboBox_commServerMode.Items.AddRange(new object[] {
            "Disabled",
            "Connect to a Communication Server",
            "This controller is a Communication Server"});
            this.comboBox_commServerMode.Location = new System.Drawing.Point(50, 12);
            this.comboBox_commServerMode.Name = "comboBox_commServerMode";
            this.comboBox_commServerMode.Size = new System.Drawing.Size(271, 21);
            this.comboBox_commServerMode.TabIndex = 73;
            this.comboBox_commServerMode.SelectedIndexChanged += new System.EventHandler(this.comboBox_commServerMode_SelectedIndexChanged);
// 
// tabAdvanced
// 
            this.tabAdvanced.Controls.Add(this.proxyStatusControl1);
            this.tabAdvanced.Controls.Add(this.securityControl);
            this.tabAdvanced.Controls.Add(this.gatewayStatusControl1);
            this.tabAdvanced.Controls.Add(this.externalDevicesControl1);
            this.tabAdvanced.Location = new System.Drawing.Point(4, 22);
            this.tabAdvanced.Name = "tabAdvanced";
            this.tabAdvanced.Padding = new System.Windows.Forms.Padding(3);
            this.tabAdvanced.Size = new System.Drawing.Size(838, 601);
            this.tabAdvanced.TabIndex = 2;
            this.tabAdvanced.Text = "Advanced";
            this.tabAdvanced.UseVisualStyleBackColor = true;
// 
// proxyStatusControl1
// 
            this.proxyStatusControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.proxyStatusControl1.CommunicationAgent = null;
            this.proxyStatusControl1.Location = new System.Drawing.Point(17, 6);
            this.proxyStatusControl1.Name = "proxyStatusControl1";
            this.proxyStatusControl1.Size = new System.Drawing.Size(811, 90);
            this.proxyStatusControl1.TabIndex = 76;
// 
// securityControl
// 
            this.securityControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.securityControl.CommunicationAgent = null;
            this.securityControl.Location = new System.Drawing.Point(17, 197);
            this.securityControl.Name = "securityControl";
            this.securityControl.Size = new System.Drawing.Size(811, 70);
            this.securityControl.TabIndex = 77;
// 
// gatewayStatusControl1
// 
            this.gatewayStatusControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gatewayStatusControl1.CommunicationAgent = null;
            this.gatewayStatusControl1.Location = new System.Drawing.Point(17, 102);
            this.gatewayStatusControl1.Name = "gatewayStatusControl1";
            this.gatewayStatusControl1.Size = new System.Drawing.Size(811, 89);
            this.gatewayStatusControl1.TabIndex = 75;
// 
// externalDevicesControl1
// 
            this.externalDevicesControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.externalDevicesControl1.CommunicationAgent = null;
            this.externalDevicesControl1.Location = new System.Drawing.Point(17, 273);
            this.externalDevicesControl1.Name = "externalDevicesControl1";
            this.externalDevicesControl1.Size = new System.Drawing.Size(811, 348);
            this.externalDevicesControl1.TabIndex = 74;
// 
// CommServerInitializeTimer
// 
            this.CommServerInitializeTimer.Interval = 5000;
            this.CommServerInitializeTimer.Tick += new System.EventHandler(this.CommServerInitializeTimer_Tick);
// 
// ViewControl
// 
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(700, 540);
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tabCtrl);
            this.Name = "ViewControl";
            this.Size = new System.Drawing.Size(850, 649);
            this.Load += new System.EventHandler(this.ViewControl_Load);
            this.tabCtrl.ResumeLayout(false);
            this.tabLocalDevices.ResumeLayout(false);
            this.tabCommunicationServer.ResumeLayout(false);
            this.tabCommunicationServer.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.tabAdvanced.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Only the Local Devices tab's controls are set up here because that tab (index 0) is
        /// selected at start. The other tabs are set up when they are selected.
        /// </summary>
        private void ViewControl_Load(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            groupsControl1.Init(m_agent);
            localDevicesControl1.Init(m_agent);

            Cursor.Current = Cursors.Default;
        }

        public void update_group_data(IntercomGroup group)
        {
            groupsControl1.update_group_form_data(group);
        }

        /// <summary>
        /// Combo indexes follow the Items order: 0 Disabled, 1 Client, 2 Server. The mode is
        /// written before the panel's Init, so if either step throws, the agent falls back to
        /// Disabled. Visibility is then read back from the agent, so a failure hides both panels.
        /// </summary>
        private void comboBox_commServerMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Disabled
            if (comboBox_commServerMode.SelectedIndex == 0)
            {
                m_agent.CommServerMode = CommServerMode.Disabled;
            }
            else if (comboBox_commServerMode.SelectedIndex == 1)
            {
                try
                {
                    m_agent.CommServerMode = CommServerMode.Client;
                    connectToCommServerControl1.Init(m_agent);
                }
                catch (Exception)
                {
                    m_agent.CommServerMode = CommServerMode.Disabled;
                }
            }
            else if (comboBox_commServerMode.SelectedIndex == 2)
            {
                try
                {
                    m_agent.CommServerMode = CommServerMode.Server;
                    becomeACommServerControl1.Init(m_agent);
                }
                catch (Exception)
                {
                    m_agent.CommServerMode = CommServerMode.Disabled;  
                }
            }

            SetCommServerVisibility(m_agent.CommServerMode);
        }

        private void tabCtrl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stops a pending retry from rerunning Communication Server setup after the user has
            // left that tab.
            CommServerInitializeTimer.Enabled = false;
            Cursor.Current = Cursors.WaitCursor;

            if (tabCtrl.SelectedIndex == 0) // Local Devices tab
            {
                groupsControl1.Init(m_agent);
                localDevicesControl1.Init(m_agent);
            }
            else if (tabCtrl.SelectedIndex == 1) // Communication Server tab
            {
                handleCommserverTabSelected();
            }
            else if (tabCtrl.SelectedIndex == 2) // Advanced tab
            {
                securityControl.Init(m_agent);
                externalDevicesControl1.Init(m_agent);
                gatewayStatusControl1.Init(m_agent);
                proxyStatusControl1.Init(m_agent);

                m_agent.AgentProxyServer();
            }
            Cursor.Current = Cursors.Default;
        }

        private void handleCommserverTabSelected()
        {
            try
            {
                CommServerMode mode = m_agent.CommServerMode;
                // NotSet means the agent's mode is not yet known, so the combo is hidden and setup
                // is retried on each timer tick.
                if (mode == CommServerMode.NotSet)
                {
                    modeLabel.Text = "Please wait while Communication Server settings are initialized";
                    comboBox_commServerMode.Visible = false;
                    CommServerInitializeTimer.Enabled = true;
                    CommServerInitializeTimer.Start();
                    return;
                }

                bool supportServerMode = true;
                // Server mode is offered only for the two listed controller strings. For any other
                // controller the third combo item is removed, and the Count check stops a later
                // call from calling RemoveAt(2) on a two-item list.
                if (m_agent.ProxyServer.Controller != "Quasario CA-10" && m_agent.ProxyServer.Controller != "Quasario EA-5")
                {
                    supportServerMode = false;
                    if (comboBox_commServerMode.Items.Count > 2)
                    {
                        comboBox_commServerMode.Items.RemoveAt(2);
                    }
                }

                modeLabel.Text = "Mode";
                comboBox_commServerMode.Visible = true;

                // Assigning SelectedIndex raises comboBox_commServerMode_SelectedIndexChanged when
                // the index changes, which writes the mode back to the agent and runs the matching
                // panel's Init.
                if (mode == CommServerMode.Client)
                {
                    comboBox_commServerMode.SelectedIndex = 1;
                }
                else if (mode == CommServerMode.Server && supportServerMode)
                {
                    comboBox_commServerMode.SelectedIndex = 2;
                }
                else
                {
                    comboBox_commServerMode.SelectedIndex = 0;
                }

                // An unsupported Server mode is shown as Disabled. For example, a Server mode on
                // another controller selects index 0 and hides both panels.
                SetCommServerVisibility(mode == CommServerMode.Server && !supportServerMode ? CommServerMode.Disabled : mode);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Disabled and NotSet, along with any other value, hide both panels; only Client or Server
        /// shows one.
        /// </summary>
        private void SetCommServerVisibility(CommServerMode mode)
        {
            if (mode == CommServerMode.Client)
            {
                connectToCommServerControl1.Visible = true;
                becomeACommServerControl1.Visible = false;
            }
            else if (mode == CommServerMode.Server)
            {
                connectToCommServerControl1.Visible = false;
                becomeACommServerControl1.Visible = true;
            }
            else if (mode == CommServerMode.Disabled)
            {
                connectToCommServerControl1.Visible = false;
                becomeACommServerControl1.Visible = false;
            }
            else
            {
                connectToCommServerControl1.Visible = false;
                becomeACommServerControl1.Visible = false;
            }
        }

        /// <summary>
        /// Reruns the whole Communication Server tab setup. After the mode is known, each tick sets
        /// the combo and visibility again.
        /// </summary>
        private void CommServerInitializeTimer_Tick(object sender, EventArgs e)
        {
            handleCommserverTabSelected();
        }
    }

    public enum GatewayState
    {
        Offline,
        FailWait,
        Registered,
    };
    /// <summary>
    /// NotSet is the value the Communication Server tab treats as not yet initialized and keeps
    /// retrying on.
    /// </summary>
    public enum CommServerMode
    {
        Disabled,
        Client,
        Server,
        NotSet
    };
    public enum GroupRingType
    {
        RING_ALL,
        HUNT
    };

    public delegate void DeviceChanged();
    public delegate void GroupChanged();
    public delegate void ViewSceneSaveHandler();
    public delegate void CommServerModeChanged(); 
    public delegate void GWStatusChanged();
    public delegate void ExDeviceChanged();
}
