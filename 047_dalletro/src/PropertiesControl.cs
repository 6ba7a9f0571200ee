/*
 * Binds the agent's upper volume threshold to a NumericUpDown in both directions. User edits call
 * SetUpperVolumeThreshold, and the agent's UpperVolumeThresholdChanged event updates the control
 * on the UI thread. m_ignoreValueChanged suppresses the write-back during the initial load, and
 * the event subscription is removed when the control is disposed.
 */
using System;
using System.Windows.Forms;

namespace dalletro
{
    public partial class PropertiesControl : UserControl
    {
        #region Members

        private Agent m_agent = null;
        private bool m_ignoreValueChanged;

        #endregion Members

        #region Constructors, Initializers

        public PropertiesControl()
        {
            InitializeComponent();
        }

        public PropertiesControl(Agent agent)
        {
            InitializeComponent();

            m_agent = agent;

            // Without this flag, loading the initial value would raise ValueChanged and write that
            // value straight back to the agent.
            m_ignoreValueChanged = true;
            m_volumeUpperThreshold.Value = m_agent.UpperVolumeThreshold;
            m_ignoreValueChanged = false;

            // The allowed range comes from the agent and is applied after the initial value.
            m_volumeUpperThreshold.Minimum = m_agent.MinUpperVolumeThreshold;
            m_volumeUpperThreshold.Maximum = m_agent.MaxUpperVolumeThreshold;

            // Also update the UI if the property is changed by source/driver
            m_agent.UpperVolumeThresholdChanged += UpperVolumeThresholdChanged;
            // Unsubscribing on Disposed stops the agent from calling the handler on a disposed
            // control.
            this.Disposed += (s, e) => { m_agent.UpperVolumeThresholdChanged -= UpperVolumeThresholdChanged; };
        }

        #endregion Constructors, Initializers

        #region UI Events

        private void m_volumeUpperThreshold_ValueChanged(object sender, EventArgs e)
        {
            if (!m_ignoreValueChanged)
            {
                m_agent.SetUpperVolumeThreshold((int)m_volumeUpperThreshold.Value);
            }
        }

        /// <summary>
        /// Queues itself on the UI thread when raised from another thread.
        /// </summary>
        void UpperVolumeThresholdChanged(int threshold)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => { UpperVolumeThresholdChanged(threshold); }));
                return;
            }

            // Avoid updating the control if it already has this value.
            if (threshold != (int)m_volumeUpperThreshold.Value)
            {
                // OK, it's a foreign invokation, so do the thing.
                if (!m_volumeUpperThreshold.Capture)
                {
                    // Skipped while the control holds mouse capture, so a value the user is in the
                    // middle of changing is not overwritten.
                    m_volumeUpperThreshold.Value = threshold;
                }
            }
        }

        #endregion UI Events

    }
}
