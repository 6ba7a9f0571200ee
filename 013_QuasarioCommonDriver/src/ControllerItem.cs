/*
 * Holds one controller's pending edits until CommitSettings applies them: its channel, the zap
 * rows tied to it and an optional coordinator kept for display. The channel is read from the
 * controller at construction and written back only if it was changed. On commit, each zap row
 * applies its own settings against this controller's device ID.
 */
using Quasario.Client;
using Quasario.Designer.Interfaces;
using System.Collections.Generic;

namespace Quasario.Common.Driver
{
    class ControllerItem
    {
        IZServerDriver m_controller;
        IZServerDriver m_coordinator;
        List<int> m_originalZaps = new List<int>();
        List<ZapDataGridRow> m_zaps = new List<ZapDataGridRow>();
        int m_originalChannel;
        int m_channel;


        public ControllerItem(IZServerDriver controller)
        {
            m_controller = controller;
            // Both fields start from the same value so that CommitSettings can tell whether the
            // channel was edited.
            m_originalChannel = m_channel = controller.ZServerChannel;
        }

        public override string ToString()
        {
            // The label takes the form "Room->Device", looked up through the item manager by
            // device ID.
            Device device = C4System.Instance.ItemManager.DeviceFromID(m_controller.DeviceID);
            return device.Room.Name + "->" + device.Name;
        }

        public IZServerDriver Controller
        {
            get { return m_controller; }
        }

        public IZServerDriver Coordinator
        {
            get { return m_coordinator; }
            set { m_coordinator = value; }
        }

        public string CoordinatorName
        {
            get
            {
                // With no coordinator assigned, the label is an empty string and no device lookup
                // is made.
                if (m_coordinator == null)
                    return "";

                Device device = C4System.Instance.ItemManager.DeviceFromID(m_coordinator.DeviceID);
                return device.Room.Name + "->" + device.Name;
            }
        }

        public int Channel
        {
            get { return m_channel; }
            set { m_channel = value; }
        }

        public void AddOriginalZap(ZapDataGridRow zap)
        {
            m_originalZaps.Add(zap.Controller.DeviceID);
            m_zaps.Add(zap);
        }

        public List<ZapDataGridRow> Zaps
        {
            get { return m_zaps; }
            set { m_zaps = value; }
        }

        public void CommitSettings()
        {
            foreach (ZapDataGridRow r in m_zaps)
            {
                // Each row is given this controller's device ID as the ZServer id to enable its
                // zap against.
                r.CommitSettings(m_controller.DeviceID);
            }
            // An unchanged channel is not written, e.g. start 3, edited to 3, makes no call;
            // edited to 4 sets 4.
            if (m_channel != m_originalChannel)
                m_controller.ZServerChannel = m_channel;
        }
    }
}
