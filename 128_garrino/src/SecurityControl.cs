/*
 * Ties checkboxes to the agent's gateway TLS, gateway SRTP and strict-security flags, and ties a
 * hidden checkbox to the alt-camera mode. Init loads each flag into its box while that box's
 * handler is detached, so loading does not write back to the agent, and then reattaches the
 * handler. OverideInitialize then forces both gateway boxes checked and disabled. Because their
 * handlers are attached again by then, this also sets the agent's gateway flags to true whenever
 * they were false.
 */
using System;
using System.Windows.Forms;

namespace garrino
{
    public partial class SecurityControl : UserControl
    {
        public Agent CommunicationAgent { get; set; }

        /// <summary>
        /// The agent is stored only on the first Init; later calls reload the boxes from that first
        /// agent and ignore their argument.
        /// </summary>
        private bool initialized;

        public SecurityControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Overrides initialize settings
        /// </summary>
        public void OverideInitialize()
        {
            // This runs with the handlers attached, so if the box was unchecked, setting Checked
            // fires the handler and writes true to the agent.
            gatewayTlsCheckBox.Checked = true;
            gatewayTlsCheckBox.Enabled = false;
            gatewaySrtpCheckBox.Checked = true;
            gatewaySrtpCheckBox.Enabled = false;
        }

        public void Init(Agent agent)
        {
            if (!initialized)
            {
                this.CommunicationAgent = agent;
                initialized = true;
            }
            
            // The handler is detached before the value is set, so this change is not written back
            // to the agent. Pairing -= with += leaves exactly one subscription however many times
            // Init runs.
            gatewayTlsCheckBox.CheckedChanged -= gatewayTlsCheckBox_CheckedChanged;
            try
            {
                // If the getter throws, or the agent is null, the box shows unchecked instead of
                // failing Init.
                gatewayTlsCheckBox.Checked = this.CommunicationAgent.GatewayTlsEnabled;
            }
            catch
            {
                gatewayTlsCheckBox.Checked = false;
            }
            gatewayTlsCheckBox.CheckedChanged += gatewayTlsCheckBox_CheckedChanged;

            gatewaySrtpCheckBox.CheckedChanged -= gatewaySrtpCheckBox_CheckedChanged;
            try
            {
                gatewaySrtpCheckBox.Checked = this.CommunicationAgent.GatewaySrtpEnabled;
            }
            catch
            {
                gatewaySrtpCheckBox.Checked = false;
            }
            gatewaySrtpCheckBox.CheckedChanged += gatewaySrtpCheckBox_CheckedChanged;

            useStrictSecurity.CheckedChanged -= useStrictSecurity_CheckedChanged;
            try
            {
                useStrictSecurity.Checked = this.CommunicationAgent.UseStrictSecurity;
            }
            catch
            {
                useStrictSecurity.Checked = false;
            }
            useStrictSecurity.CheckedChanged += useStrictSecurity_CheckedChanged;

            // Perform overrides
            OverideInitialize();
        }

        private void gatewayTlsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Each user toggle is written straight to the agent; this assumes Init has set
            // CommunicationAgent.
            CommunicationAgent.GatewayTlsEnabled = gatewayTlsCheckBox.Checked;
        }

        private void gatewaySrtpCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            CommunicationAgent.GatewaySrtpEnabled = gatewaySrtpCheckBox.Checked;
        }

        private void useStrictSecurity_CheckedChanged(object sender, EventArgs e)
        {
            CommunicationAgent.UseStrictSecurity = useStrictSecurity.Checked;
        }

        private void useNewAltCamera_CheckedChanged(object sender, EventArgs e)
        {
            // Mirrors the box into NewAltCameraMode. This box starts hidden and is not loaded from
            // the agent in Init.
            if (useNewAltCamera.Checked)
            {
                this.CommunicationAgent.NewAltCameraMode = true;
            } else
            {
                this.CommunicationAgent.NewAltCameraMode = false;
            }
        }
    }
}
