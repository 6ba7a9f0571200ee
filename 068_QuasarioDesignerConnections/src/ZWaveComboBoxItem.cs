/*
 * Holds none, one or several Z-Wave devices as a combo-box entry, whose ToString gives the text
 * shown.
 */
using Quasario.Client;
using System.Collections.Generic;

namespace Quasario.Designer.Connections
{
    internal class ZWaveComboBoxItem
    {
        private List<Device> m_devices = new List<Device>();

        public ZWaveComboBoxItem()
        {
        }
        public ZWaveComboBoxItem(Device device)
        {
            this.m_devices.Add(device);
        }
        public ZWaveComboBoxItem(List<Device> devices)
        {
            this.m_devices = devices;
        }
        public List<Device> Devices => this.m_devices;

        public override string ToString()
        {
            if (this.m_devices.Count == 0)
            {
                return "None";
            }
            else if (this.m_devices.Count > 1)
            {
                return "All Z-Wave Controllers";
            }
            // A single device is shown as "Room->Device", e.g. "Kitchen->Controller".
            return ((Client.SystemItem)this.m_devices[0].Room).Name + "->" + ((Client.SystemItem)this.m_devices[0]).Name;
        }
    }
}
