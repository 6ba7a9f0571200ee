/*
 * Wraps a Device as a combo box entry and looks up its ZServer once, at construction, to cache the
 * node count. ToString then shows the parent and device names, plus a mesh-limit warning chosen by
 * comparing that count against NodeCountThreshold. The parameterless constructor leaves the device
 * null, which shows as the "Select" placeholder.
 */
using System.Windows.Forms;
using Quasario.Designer.Interfaces;
using Quasario.Client;

namespace Quasario.Designer.Connections
{
    internal class ZigbeeComboBoxItem
    {
        private Device m_device;
        private ZServer m_zserver;
        private int m_nodeCount;

        public ZigbeeComboBoxItem() {}
        public ZigbeeComboBoxItem(Device device)
        {
            m_device = device;
            m_zserver = C4System.Instance.ZigBeeManager.FindZServer(m_device.DeviceID);
            m_nodeCount = m_zserver.Nodes.Count;
        }

        public Device Device { get {return m_device;} }
        public int NodeCount
        {
            get
            {
                // With no ZServer the count reads as zero, so no warning suffix is appended.
                if (m_zserver == null) {return 0;}
                return m_nodeCount;
            }
            set {m_nodeCount = value;}
        }

        public override string ToString()
        {
            if (m_device == null) {return "Select";}
            string name = string.Format("{0} -> {1} ", m_device.DisplayItem.Parent.Name, m_device.DisplayItem.Name);
            // Thresholds are tested from highest to lowest, so only one suffix applies; for
            // example, 80 nodes fails the test against 100, passes the one against 70 and gets
            // "(over mesh limit)".
            if (NodeCount > (int) NodeCountThreshold.WayOverSuggestedLimit) {name += "(way over mesh limit, don't say we didn't warn you...)";}
            else if (NodeCount > (int) NodeCountThreshold.SuggestedLimit) {name += "(over mesh limit)";}
            else if (NodeCount > (int) NodeCountThreshold.ApproachingSuggestedLimit) {name += "(approaching mesh limit)";}
            return name;
        }
    }
}
