/*
 * Turns zero, one or several ZigBee server devices into a combo box entry whose ToString gives the
 * shown text: "None" when empty, "All Zigbee Servers" for more than one, otherwise the single
 * device's name, with its room name in front when it has a room.
 */
using System;
using System.Collections.Generic;
using Quasario.Client;

namespace Quasario.Designer.Connections
{
    public class ZServerComboBoxItem
    {
        private List<Device> m_devices = new List<Device>();

        public ZServerComboBoxItem()
        {
        }

        public ZServerComboBoxItem(ZServer zserver)
        {
            m_devices.Add(zserver.Device);
        }

        /// <summary>
        /// Each server adds its Device, so an empty list gives a "None" entry.
        /// </summary>
        public ZServerComboBoxItem(List<ZServer> zservers)
        {
            foreach (var z in zservers)
            {
                m_devices.Add(z.Device);
            }
        }

        public List<Device> Devices
        {
            get { return m_devices; }
        }

        public override string ToString()
        {
            try
            {
                if (m_devices == null || m_devices.Count == 0)
                    return "None";
                else if (m_devices.Count > 1)
                    return "All Zigbee Servers";
                else
                {
                    // With a room "Kitchen" and display name "Hub", the text is "Kitchen->Hub".
                    if (m_devices[0].Room == null)
                        return m_devices[0].DisplayItem.Name;
                    else
                        return m_devices[0].Room.Name + "->" + m_devices[0].DisplayItem.Name;
                }
            }
            catch (NullReferenceException)
            {
                return string.Empty;  // Don't know why the null reference exception was happening, so added a try catch.
            }
        }

    }
}
