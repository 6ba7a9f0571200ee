// The intercom groups and devices the door station driver reads from the video intercom agent
// (Driver.BuildGroupList / BuildDeviceList) and the Properties page lists and sends (Name,
// Group_ID).
using System.Xml;

namespace ixlarel
{
    public class IntercomGroup
    {
        public IntercomGroup(string name, int groupId, XmlNode devices)
        {
            Name = name;
            Group_ID = groupId;
            Devices = devices;
        }

        public string Name { get; private set; }

        public int Group_ID { get; private set; }

        // The group's devices element as the agent sent it (may be null).
        public XmlNode Devices { get; private set; }

        // The group list shows the name.
        public override string ToString()
        {
            return Name;
        }
    }

    public class IntercomDevice
    {
        private readonly XmlNode m_node;

        // One child of the agent's device_list, kept as sent.
        public IntercomDevice(XmlNode node)
        {
            m_node = node;
        }
    }
}
