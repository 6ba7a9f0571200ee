using System;
using System.Collections.Generic;
using Quasario.Client;
using System.ComponentModel;
using System.Drawing;

namespace Quasario.Designer.Connections
{
    /// <summary>
    /// Represents a node in the zigbee tree view.
    /// </summary>
    public class ZServerNode : ZigBeeNetworkNode
    {
        /// <summary>
        /// Identity comes from this device alone, so Equals and GetHashCode stay stable while the
        /// info and mesh fields are replaced.
        /// </summary>
        private Device m_device = null;
        private ZServerInfo m_info = null;
        private ZigBeeMeshInfo m_meshInfo = null;
        private ZServer m_zserver;

        /// <summary>
        /// The device is captured once here; a later change to zServer.Device is not seen by this
        /// node.
        /// </summary>
        public ZServerNode(ZServer zServer)
        {
            m_zserver = zServer;
            m_device = zServer.Device;
        }

        #region Overrides

        /// <summary>
        /// Returns true if the objects are the same.
        /// </summary>
        public override bool Equals(object obj)
        {
            // An exact type test, not "is", so a subclass instance never equals a ZServerNode and
            // the comparison stays symmetric.
            if (obj == null || obj.GetType() != typeof(ZServerNode))
                return false;
            return (m_device.ID.Equals(((ZServerNode)obj).Device.ID));
        }

        /// <summary>
        /// Returns the string representation of this object.
        /// </summary>
        public override string ToString()
        {
            return m_device.DisplayItem.Name;
        }

        /// <summary>
        /// Gets the hash code.
        /// </summary>
        public override int GetHashCode()
        {
            // Hashes the same device ID that Equals compares, so equal nodes always share a hash
            // code.
            return Device.ID.GetHashCode();
        }

        #endregion
 
        /// <summary>
        /// Updates the infomation for the ZServer details.
        /// </summary>
        public void UpdateZServerInfo(ZServer zServer, ZServerInfo info)
        {
            // The zServer argument is not used; only the info is stored, and passing null resets
            // the properties to their placeholders.
            m_info = info;
        }

        /// <summary>
        /// Updates the infomation for the ZigBee mesh details.
        /// </summary>
        public void UpdateMeshInfo(ZServer zServer, ZigBeeMeshInfo info)
        {
            // The zServer argument is not used; passing null brings back the "0x0000", -1 and
            // empty-string defaults.
            m_meshInfo = info;
        }

        /// <summary>
        /// Gets the ZigBee server instance.
        /// </summary>
        [Browsable(false)]
        public ZServer ZServer
        {
            get { return m_zserver; }
        }

        /// <summary>
        /// Gets the device instance of this ZServer.
        /// </summary>
        [Browsable(false)]
        public Device Device
        {
            get { return m_device; }
        }

        /// <summary>
        /// Date/time that the ZServer was started.
        /// </summary>
        [Browsable(true)]
        [Category("Zigbee Server")]
        [DisplayName("Time Started")]
        [Description("")]
        public DateTime ZServerTimeStarted
        {
            get
            {
                // DateTime.MinValue marks that no server info has arrived yet.
                if (m_info == null)
                    return DateTime.MinValue;
                return m_info.TimeStarted;
            }
        }

        /// <summary>
        /// Gets the short PAN ID from the mesh info.
        /// </summary>
        [Browsable(true)]
        [Category("Zigbee Mesh")]
        [DisplayName("Short PAN ID")]
        [Description("The short PAN identifier for the mesh.")]
        public string PanId
        {
            get
            {
                // Placeholder shown in the property grid until mesh info arrives.
                if (m_meshInfo == null)
                    return "0x0000";
                return m_meshInfo.PanId;
            }
        }

        /// <summary>
        /// Gets the channel from the mesh info.
        /// </summary>
        [Browsable(true)]
        [Category("Zigbee Mesh")]
        [DisplayName("Channel")]
        [Description("The Zigbee channel that the mesh is operating on.")]
        public int Channel
        {
            get
            {
                // -1 means no mesh info yet, since it is never a real channel.
                if (m_meshInfo == null)
                    return -1;
                return m_meshInfo.Channel;
            }
        }

        /// <summary>
        /// Gets the device's small icon.
        /// </summary>
        [Browsable(false)]
        public Image Icon
        {
            get
            {
                // The server's own Device is not used here, so the icon stays null until info with
                // a device arrives.
                if (m_info == null || m_info.Device == null)
                    return null;
                return m_info.Device.SmallImage;
            }
        }

        /// <summary>
        /// Name of the ZServer device.
        /// </summary>
        [Browsable(false)]
        public string Name
        {
            get
            {
                if (m_info == null || m_info.Device == null)
                    return "Unknown Zigbee Server";
                return m_info.Device.Name;
            }
        }

        /// <summary>
        /// Gets the extended PAN ID.
        /// </summary>
        [Browsable(true)]
        [Category("Zigbee Mesh")]
        [DisplayName("Extended PAN ID")]
        [Description("The extended PAN identifier for the mesh.")]
        public string Address
        {
            get
            {
                if (m_meshInfo == null)
                    return string.Empty;
                return m_meshInfo.XPanId.Address;
            }
        }

        /// <summary>
        /// Version of the ZServer running the Zigbee mesh.
        /// </summary>
        [Browsable(true)]
        [Category("Zigbee Server")]
        [DisplayName("Version")]
        [Description("ZServer's software version.")]
        public string Version
        {
            get
            {
                if (m_info == null)
                    return string.Empty;
                return m_info.Version;
            }
        }

        /// <summary>
        /// Gets the connection status icon.
        /// </summary>
        [Browsable(false)]
        public Image StatusIcon
        {
            get
            {
                // Status 0 is offline and shows yellow; any other value shows green. Without mesh
                // info there is no icon.
                if (m_meshInfo != null)
                    return (m_meshInfo.Status == 0) ? Properties.Resources.led_yellow.ToBitmap() : Properties.Resources.led_green.ToBitmap();

                return null;
            }
        }

        /// <summary>
        /// Gets the connection status.
        /// </summary>
        [Browsable(true)]
        [Category("Zigbee Mesh")]
        [DisplayName("Status")]
        [Description("Whether or not the mesh is online.")]
        public string StatusText
        {
            get
            {
                // Same rule as StatusIcon: 0 reads "Offline", anything else "Online".
                if (m_meshInfo != null)
                    return (m_meshInfo.Status == 0) ? "Offline" : "Online";

                return string.Empty;
            }
        }

        /// <summary>
        /// A server has no signal level of its own; these members only fill the common node shape.
        /// </summary>
        [Browsable(false)]
        public int Signal
        {
            get { return 0; }
        }

        [Browsable(false)]
        public Image SignalIcon
        {
            get { return null; }
        }

        /// <summary>
        /// Holds a list of attached ZAP nodes.
        /// </summary>
        [Browsable(false)]
        public List<ZapDeviceNode> Zaps = new List<ZapDeviceNode>();
        
    }
}
