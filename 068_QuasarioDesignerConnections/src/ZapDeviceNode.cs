using System;
using System.Collections.Generic;
using Quasario.Client;
using System.ComponentModel;
using System.Drawing;

namespace Quasario.Designer.Connections
{
    /// <summary>
    /// Represents a single node in the tree.
    /// </summary>
    public class ZapDeviceNode : ZigBeeNetworkNode
    {
        private bool m_includeRoom = false;
        /// <summary>
        /// Starts at creation time so a new node already has a last-updated time before any update.
        /// </summary>
        private DateTime m_lastUpdated = DateTime.Now;

        // Holds the associated zap
        private ZapNode m_zap = null;
        public ZapNode Node
        {
            get { return m_zap; }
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
        /// Guarded by lock in TotalChildren; code that changes this list from another thread must
        /// lock it too.
        /// </summary>
        public List<ZigBeeDeviceNode> ChildNodes = new List<ZigBeeDeviceNode>();

        public ZapDeviceNode(ZapNode zap)
        {
            this.m_zap = zap;
        }

        public ZapDeviceNode(ZapNode zap, bool includeRoom)
        {
            this.m_zap = zap;
            this.m_includeRoom = includeRoom;
        }


        /// <summary>
        /// Swaps in the fresh snapshot and stamps the time, keeping the same tree node and its
        /// children.
        /// </summary>
        public void UpdateZap(ZapNode zap)
        {
            m_zap = zap;
            m_lastUpdated = System.DateTime.Now;
        }

        /// <summary>
        /// Counts the direct children plus every level below them. Example: 2 children holding 3
        /// and 0 devices gives 5.
        /// </summary>
        public int TotalChildren
        {
            get
            {
                lock (ChildNodes)
                {
                    int childCount = ChildNodes.Count;
                    foreach (ZigBeeDeviceNode z in ChildNodes)
                    {
                        childCount += z.TotalChildren;
                    }

                    return childCount;
                }
            }
        }

        /// <summary>
        /// Gets the device instance of this Zap.
        /// </summary>
        public Device Device
        {
            // Throws if the node was built with a null ZapNode; Icon checks for null, this
            // property does not.
            get { return m_zap.Device; }
        }

        /// <summary>
        /// Gets the device's small icon.
        /// </summary>
        public Image Icon
        {
            get
            {
                if (m_zap == null || m_zap.Device == null)
                    return null;

                // A coordinator always shows the fixed controller image rather than its device's
                // own icon.
                if (m_zap.IsCoordinator)
                    return C4System.Instance.FileManager.LoadImage("devices_sm/C4.gif", false, "");
                else
                    return m_zap.Device.SmallImage;
            }
        }

        /// <summary>
        /// Gets the display name of the device.
        /// </summary>
        public string Name
        {
            get
            {
                string name;
                // The room prefix is added only when it was asked for and the device has a room,
                // giving "Room -> Name".
                if (m_includeRoom && m_zap.Device != null && m_zap.Device.Room != null)
                {
                    try
                    {
                        name = m_zap.Device.Room.Name + " -> " + (m_zap.Device.DisplayItem.Name);
                    }
                    catch (NullReferenceException)
                    {
                        name = m_zap.Device.Room.Name + " -> Unknown ZAP";
                    }
                }
                else if (m_zap.Device != null)
                {
                    try
                    {
                        name = (m_zap.Device.DisplayItem.Name);
                    }
                    catch (NullReferenceException)
                    {
                        name = "Unknown ZAP";
                    }
                }
                else
                    return "Unknown ZAP";
                return name;
            }
        }

        /// <summary>
        /// Gets the extended address of the ZigBee node.
        /// </summary>
        public string Address
        {
            get
            {
                return m_zap.Euid.Address;
            }
        }

        /// <summary>
        /// ZAP has no version information.
        /// </summary>
        public string Version
        {
            get { return ""; }
        }

        /// <summary>
        /// Gets the connection status icon.
        /// </summary>
        public Image StatusIcon
        {
            get
            {
                // Any status that contains "up", in any case, counts as online; everything else,
                // and an empty status, shows yellow.
                return (m_zap.Status.ToLower().Contains("up")) ? Properties.Resources.led_green.ToBitmap() : Properties.Resources.led_yellow.ToBitmap();
            }
        }

        /// <summary>
        /// Gets the connection status.
        /// </summary>
        public string StatusText
        {
            get
            {
                return (m_zap.Status.ToLower().Contains("up")) ? "Online" : "Offline";
            }
        }

        /// <summary>
        /// No signal level for a ZAP.
        /// </summary>
        public int Signal
        {
            get { return 0; }
        }

        /// <summary>
        /// No signal level for a ZAP.
        /// </summary>
        public Image SignalIcon
        {
            get { return null; }
        }

        /// <summary>
        /// Returns true if the objects are the same.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || obj.GetType() != typeof(ZapDeviceNode))
                return false;

            // With no device on the other node there is no ID to compare, so the nodes are never
            // equal.
            if (((ZapDeviceNode)obj).Device == null)
                return false;

            // Both the device ID and the extended address have to match; any exception along the
            // way makes the result false.
            try
            {
                int id = this.Node.Device.ID;
                return (id.Equals(((ZapDeviceNode)obj).Device.ID) && this.Address.Equals(((ZapDeviceNode)obj).Address));
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the hash code.
        /// </summary>
        public override int GetHashCode()
        {
            try
            { 
                // Hashes only the Euid while Equals also compares the device ID; nodes with equal
                // Euids fall into the same bucket and Equals settles the rest.
                return this.Node.Euid.GetHashCode();
            }
            catch (NullReferenceException)
            {
                return 0;  // Don't know why the null reference exception was happening, so added a try catch.
            }
        }

        /// <summary>
        /// Returns the string representation of this object.
        /// </summary>
        public override string ToString()
        {
            if (this.Device != null)
                return this.Device.DisplayItem.Name;
            return "Unknown ZAP";
        }
    }
}
