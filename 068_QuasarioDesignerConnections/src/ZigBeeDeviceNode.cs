using System;
using System.Collections.Generic;
using System.ComponentModel;
using Quasario.Client;
using System.Drawing;

namespace Quasario.Designer.Connections
{
    /// <summary>
    /// Represents a single node in the tree.
    /// </summary>
    public class ZigBeeDeviceNode : ZigBeeNetworkNode
    {
        private bool m_includeRoom = false;
        private DateTime m_lastUpdated = DateTime.Now;

        // Holds the associated node
        private ZigBeeNode m_node = null;
        public ZigBeeNode Node
        {
            get { return m_node; }
        }

        /// <summary>
        /// Gets or sets the last updated time.
        /// </summary>
        public DateTime LastUpdated
        {
            get { return m_lastUpdated; }
            set { m_lastUpdated = value; }
        }

        /// <summary>
        /// Gets the logical address assigned by the coordinating zap.
        /// </summary>
        public int LogicalAddress
        {
            // The short network ID is taken straight from the current node snapshot.
            get { return m_node.ShortId; }
        }

        /// <summary>
        /// Unlike ChildNodes in ZapDeviceNode, this list is read with no lock.
        /// </summary>
        public List<ZigBeeDeviceNode> Devices = new List<ZigBeeDeviceNode>();

        public ZigBeeDeviceNode(ZigBeeNode node)
        {
            this.m_node = node;
        }

        public ZigBeeDeviceNode(ZigBeeNode node, bool includeRoom)
        {
            this.m_node = node;
            this.m_includeRoom = includeRoom;
        }


        /// <summary>
        /// Replaces the snapshot and stamps the time, so the properties below read the new node's
        /// values.
        /// </summary>
        public void UpdateNode(ZigBeeNode node)
        {
            m_node = node;
            m_lastUpdated = System.DateTime.Now;
        }

        /// <summary>
        /// Recursive count of this node's devices plus all their descendants; a leaf gives 0.
        /// </summary>
        public int TotalChildren
        {
            get
            {
                int childCount = Devices.Count;
                foreach (ZigBeeDeviceNode z in Devices)
                {
                    childCount += z.TotalChildren;
                }

                return childCount;
            }
        }

        /// <summary>
        /// Gets the device's small icon.
        /// </summary>
        public Image Icon
        {
            get
            {
                if (m_node.Device == null)
                    return null;

                return m_node.Device.SmallImage;
            }
        }

        /// <summary>
        /// Gets the display name of the device.
        /// </summary>
        public string Name
        {
            get
            {
                // With a room, Device.ToString() gives the name, so this label format comes from
                // Device, not from this class.
                if (m_includeRoom && m_node.Device != null && m_node.Device.Room != null)
                    return m_node.Device.ToString();
                if (m_node.Device != null)
                    return m_node.Device.DisplayItem.Name;

                return "Unknown Node";
            }
        }

        /// <summary>
        /// Gets the extended address of the ZigBee node.
        /// </summary>
        public string Address 
        {
            get
            {
                return m_node.Euid.Address;
            }
        }

        /// <summary>
        /// Gets the version of the radio on the device.
        /// </summary>
        public string Version
        {
            get
            {
                return m_node.FirmwareVersion;
            }
        }
        
        /// <summary>
        /// Signal strength of the radio on the device.
        /// </summary>
        public int Signal
        {
            get
            {
                return m_node.Signal;
            }
        }

        /// <summary>
        /// Gets the connection status icon.
        /// </summary>
        public Image StatusIcon
        {
            get
            {
                return (m_node.IsOnline) ? Properties.Resources.led_green.ToBitmap() : Properties.Resources.led_yellow.ToBitmap();
            }
        }

        /// <summary>
        /// Gets the connection status.
        /// </summary>
        public string StatusText
        {
            get
            {
                if (m_node.IsOnline)
                {
                    // An online node in the middle of an update shows progress, for example
                    // "Progress: 40%", before any failed state.
                    if (m_node.IsUpdating)
                        return "Progress: " + m_node.UpdatePercentage + "%";
                    else if (m_node.UpdateFailed)
                       return "Update Failed";
                    return "Online";
                }
                return "Offline";
            }
        }

        /// <summary>
        /// Gets the icon representing the signal strength.
        /// </summary>
        public Image SignalIcon
        {
            get
            {
                // Signal runs from 0 to 4; any other value gets no icon.
                switch(m_node.Signal)
                {
                    case 0:
                        return Properties.Resources.Signal_0.ToBitmap();
                    case 1:
                        return Properties.Resources.Signal_1.ToBitmap();
                    case 2:
                        return Properties.Resources.Signal_2.ToBitmap();
                    case 3:
                        return Properties.Resources.Signal_3.ToBitmap();
                    case 4:
                        return Properties.Resources.Signal_4.ToBitmap();
                    default:
                        return null;
                }

            }
        }

        /// <summary>
        /// Gets or sets the device update download percentage.
        /// </summary>
        public int UpdatePercentage
        {
            get { return m_node.UpdatePercentage;}
            // Writes through to the shared ZigBeeNode, so every view that holds that node sees the
            // change.
            set { m_node.UpdatePercentage = value; }
        }

    }
}
