/*
 * Wraps zero, one or several ZServer devices as one combo box entry, whose ToString gives the text
 * shown for it.
 */
using System.Collections.Generic;
using Quasario.Client;
using Aga.Controls.Tree;

namespace Quasario.NetworkTools
{
    class ZServerComboBoxItem
    {
        List<Device> m_devices = new List<Device>();

        public ZServerComboBoxItem()
        {

        }

        public ZServerComboBoxItem(ZServer zserver)
        {
            m_devices.Add(zserver.Device);
        }

        public ZServerComboBoxItem(List<ZServer> zservers)
        {
            foreach (ZServer zserver in zservers)
            {
                m_devices.Add(zserver.Device);
            }
        }

        public List<Device> Devices
        {
            get { return m_devices; }
        }

        public override string ToString()
        {
            // No devices reads as None and two or more as a fixed all-servers label; exactly one
            // shows its room name, an arrow and its own name, such as Kitchen->Hub.
            if (m_devices.Count == 0) return "None";
            else if (m_devices.Count > 1) return "All ZigBee Servers";
            else return ((SystemItem)m_devices[0].Room).Name + "->" + ((SystemItem)m_devices[0]).Name;
        }
    }
}
