/*
 * Holds the volume threshold values, the device ID and the UI controls, and keeps the upper
 * threshold in step with a system variable. OnVariableModified, subscribed in Initialize, reacts
 * only to variable 1000 of the device whose ID Initialize found for the "Media Sessions" agent.
 */
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;
using System;
using System.Windows.Forms;

using Quasario.Client;

namespace dalletro
{
    public partial class Agent : AgentBase
    {
        private int m_upperVolumeThreshold;
        private int m_minUpperVolumeThreshold;
        private int m_maxUpperVolumeThreshold;

        private int m_deviceID;

        private NavigationControl m_navCtrl;
        private AgentViewControl m_viewCtrl;

        private void OnVariableModified(Variable v)
        {
            if (v.DeviceID == m_deviceID && v.VariableID == 1000)
            {
                int newVol = -1;
                if (Int32.TryParse(v.Value, out newVol))
                {
                    // The event fires only when the parsed value differs from the stored one, so
                    // an unchanged or non-numeric value raises nothing.
                    if( newVol != m_upperVolumeThreshold)
                    {
                        m_upperVolumeThreshold = newVol;

                        if (UpperVolumeThresholdChanged != null)
                        {
                            UpperVolumeThresholdChanged(m_upperVolumeThreshold);
                        }
                    }
                }
            }
        }
    }
}
