// One intercom group as GET_GROUP_LIST lists it. The group with id 0 is the "All" group, as in the
// intercom agent's own group (128 garrino).
using System.Xml;

namespace intercom
{
	public class IntercomGroup
	{
		public string Name { get; private set; }
		public int Group_ID { get; private set; }
		public IntercomCollection Devices { get; private set; }
		public bool Is_All { get { return Group_ID == 0; } }

		public IntercomGroup(string name, int id, XmlNode devices)
		{
			Name = name;
			Group_ID = id;
			Devices = new IntercomCollection();
			Devices.from_xml(devices);
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
