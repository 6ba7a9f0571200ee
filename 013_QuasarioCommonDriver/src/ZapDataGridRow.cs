/*
 * Represents one zap-capable controller as a grid row. It snapshots the controller's ZServer id
 * and enabled flag at construction, and caches its name and room for display. Setting Enabled
 * raises Changed. CommitSettings then sends only the difference from that snapshot to the
 * controller.
 */
using Quasario.Designer.Interfaces;
using Quasario.Client;
using System.ComponentModel;

namespace Quasario.Common.Driver
{
    class ZapDataGridRow
    {
        public delegate void ZapChangedHandler(ZapDataGridRow row);
        public event ZapChangedHandler Changed;

        int m_originalZServerId;
        bool m_originallyEnabled;

        IZServerDriver m_controller;
        string m_name = "Unknown Controller";
        string m_room = "Unknown Room";
        bool m_enabled;

        public ZapDataGridRow(IZServerDriver controller)
        {
            m_controller = controller;
            m_originalZServerId = controller.ZServerId;
            m_enabled = m_originallyEnabled = controller.ZapEnabled;
            m_name = controller.Name;

            Device device = C4System.Instance.ItemManager.DeviceFromID(m_controller.DeviceID);

            // If the device lookup returns null, the room keeps its "Unknown Room" default.
            if (device != null)
                m_room = device.Room.Name;
        }

        /// <summary>
        /// Hidden from property-driven grids, so only Name, Room and Enabled show as columns.
        /// </summary>
        [Browsable(false)]
        public IZServerDriver Controller
        {
            get { return m_controller; }
        }

        public string Name
        {
            get { return m_name; }
        }

        public string Room
        {
            get { return m_room; }
        }

        public bool Enabled
        {
            get { return m_enabled; }
            set
            {
                m_enabled = value;
                if (Changed != null)
                    Changed(this);
            }
        }

        public void CommitSettings(int zServerId)
        {
            // Enable is sent when turning on, or when the target id differs: originally enabled on
            // 5 and committed with 7 gives EnableZap(7, false). Unchanged state makes no call.
            if (m_enabled && (!m_originallyEnabled || zServerId != m_originalZServerId))
                m_controller.EnableZap(zServerId, false);
            else if (!m_enabled && m_originallyEnabled)
                m_controller.DisableZap();

            // Subscribers are dropped after commit, so the row raises no further notifications.
            Changed = null;
        }
    }
}
