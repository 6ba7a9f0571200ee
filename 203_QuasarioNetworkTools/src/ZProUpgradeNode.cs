/*
 * Holds one network node's upgrade state, read from the attributes of an XML element, then
 * resolves a display name and room by looking up the device id in the system's item manager.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using Quasario.Client;
using Quasario.Designer.Controls;
using XmlConvert = Quasario.Client.XmlConvert;

namespace Quasario.NetworkTools
{
    public class ZProUpgradeNode {
        public int      m_deviceId;
        public String   m_euid;
        public bool     m_online;
        public ZProStatus m_status;
        public int      m_percent;
        public int      m_failureCount;
        public int      m_hopCount;
        public String   m_name;
        public String   m_roomName;
        public String   m_channel;

        /// <summary>
        /// Defaults before parsing: device id -1, status Unknown, counts zero, empty strings.
        /// </summary>
        public ZProUpgradeNode() {
            m_deviceId = -1;
            m_euid = "";
            m_online = false;
            m_status = ZProStatus.Unknown;
            m_percent = 0;
            m_failureCount = 0;
            m_hopCount = 0;
            m_name = "";
            m_roomName = "";
            m_channel = "";
        }

        public void fromXml(XmlNode node) {
            m_deviceId = XmlConvert.ToInt32(node.Attributes["deviceid"]); 
            m_euid = XmlConvert.ToText(node.Attributes["euid"]);
            m_online = XmlConvert.ToBoolean(node.Attributes["online"]);
            // The status attribute is parsed as an integer and cast directly to ZProStatus.
            m_status = (ZProStatus) XmlConvert.ToInt32(node.Attributes["status"]);
            m_percent = XmlConvert.ToInt32(node.Attributes["percent"]);
            m_failureCount = XmlConvert.ToInt32(node.Attributes["failurecount"]);
            m_hopCount = XmlConvert.ToInt32(node.Attributes["hopcount"]);
            m_channel = XmlConvert.ToText(node.Attributes["channel"]);

            // When the device is found, a ProtocolDevice with at least one proxy shows its first
            // proxy's name, and any other device shows its own name.
            Device device = C4System.Instance.ItemManager.DeviceFromID(m_deviceId);
            if(device != null) {
                ProtocolDevice pd = device as ProtocolDevice;
                if(pd != null && pd.Proxies.Count > 0) {
                    m_name = pd.Proxies[0].Name;
                } else {
                    m_name = device.Name;
                }
                m_roomName = device.Room.Name;
            } else {
                m_name = "EmberNet Device";
                m_roomName = "";
            }
        }
    }
}
