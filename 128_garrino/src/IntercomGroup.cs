/*
 * Describes an intercom group by ID, name, ring type and member devices. It is filled either from
 * a name and ID plus devices given as an XML string or node, or entirely from a group XML element.
 * Constructors without a ring type use RING_ALL. Ring-type text passes through StringToRingType
 * and RingTypeToString, so only the spelling HUNT selects hunting. The group with ID 0 is the
 * all-stations group reported by Is_All.
 */
using System;
using System.IO;
using System.Xml;

namespace garrino
{
  //---------------------------------------------------------------------------------
  public class IntercomGroup
  {
    public int ID { get; private set; }
    public string Name { get; private set; }
    public GroupRingType RingType { get; private set; }
    public IntercomCollection Devices { get; private set; }
    /// <summary>
    /// GroupsControl treats this group as fixed: add, remove and the ring-type selector are
    /// disabled for it.
    /// </summary>
    public bool Is_All { get { return ID == 0; } }
    //---------------------------------------------------------------
    public IntercomGroup(string name, int id, String xml_devices)
    {
      this.Name = name;
      this.ID = id;
      this.RingType = GroupRingType.RING_ALL;
      this.Devices = new IntercomCollection();
      // A null string leaves the list empty. Otherwise the text must parse as XML, and the devices
      // element is found anywhere in it.
      this.Devices.from_xml(xml_devices);
    }
    //---------------------------------------------------------------
    public IntercomGroup(string name, int id, string ringType, String xml_devices)
    {
      this.Name = name;
      this.ID = id;
      this.RingType = StringToRingType(ringType);
      this.Devices = new IntercomCollection();
      this.Devices.from_xml(xml_devices);
    }
    //---------------------------------------------------------------
    public IntercomGroup(string name, int id, GroupRingType ringType, String xml_devices)
    {
      this.Name = name;
      this.ID = id;
      this.RingType = ringType;
      this.Devices = new IntercomCollection();
      this.Devices.from_xml(xml_devices);
    }
    //---------------------------------------------------------------
    public IntercomGroup(string name, int id, XmlNode xml_node)
    {
      this.Name = name;
      this.ID = id;
      this.RingType = GroupRingType.RING_ALL;
      this.Devices = new IntercomCollection();
      // The node form keeps devices only when the node itself is named devices; any other node
      // yields an empty list.
      this.Devices.from_xml(xml_node);
    }
    //---------------------------------------------------------------
    public IntercomGroup(string name, int id, string ringType, XmlNode xml_node)
    {
      this.Name = name;
      this.ID = id;
      this.RingType = StringToRingType(ringType);
      this.Devices = new IntercomCollection();
      this.Devices.from_xml(xml_node);
    }
    //---------------------------------------------------------------
    public IntercomGroup(string name, int id, GroupRingType ringType, XmlNode xml_node)
    {
      this.Name = name;
      this.ID = id;
      this.RingType = ringType;
      this.Devices = new IntercomCollection();
      this.Devices.from_xml(xml_node);
    }
    //---------------------------------------------------------------
    public IntercomGroup(XmlNode node)
    {
      // Missing elements leave these values in place, so a group element without groupId gets ID
      // -1 and an empty name, and a missing devices element leaves the list empty.
      this.Name = "";
      this.ID = -1;
      this.RingType = GroupRingType.RING_ALL;
      this.Devices = new IntercomCollection();

      XmlNode xml_node = node.SelectSingleNode("groupId");
      if (xml_node != null)
        this.ID = Convert.ToInt32(xml_node.InnerText);

      xml_node = node.SelectSingleNode("name");
      if (xml_node != null)
        this.Name = xml_node.InnerText;

      xml_node = node.SelectSingleNode("ringType");
      if (xml_node != null)
        this.RingType = StringToRingType(xml_node.InnerText);

      xml_node = node.SelectSingleNode("devices");
      if (xml_node != null)
        this.Devices.from_xml(xml_node);
    }
    //---------------------------------------------------------------
    public string to_xml()
    {
      StringWriter xml_buffer = new StringWriter();
      XmlTextWriter xml_writer = new XmlTextWriter(xml_buffer);

      // Uses the element names the XmlNode constructor reads, with the ring type written as HUNT
      // or RING_ALL.
      xml_writer.WriteStartElement("group");

      xml_writer.WriteElementString("groupId", this.ID.ToString());
      xml_writer.WriteElementString("name", this.Name);
      xml_writer.WriteElementString("ringType", RingTypeToString(RingType));
      xml_writer.WriteElementString("devices", this.Devices.to_xml());

      xml_writer.WriteEndElement();

      return xml_buffer.ToString();
    }

    //-----------------------------------------------------------------
    static public string RingTypeToString(GroupRingType ringType)
    {
      if (ringType == GroupRingType.HUNT)
      {
        return "HUNT";
      }

      return "RING_ALL";
    }

    //-----------------------------------------------------------------
    static public GroupRingType StringToRingType(string ringType)
    {
      // Only the exact, case-sensitive text HUNT maps to HUNT; null, "hunt" or any other text
      // falls back to RING_ALL.
      if (ringType == "HUNT")
      {
        return GroupRingType.HUNT;
      }

      return GroupRingType.RING_ALL;
    }

    //-----------------------------------------------------------------
    public override bool Equals(System.Object obj)
    {
      IntercomGroup cmp2 = (IntercomGroup)obj;
      // Groups are equal by ID alone, so two groups with the same ID but different names or
      // members compare equal.
      return cmp2.ID == ID;
    }

    //-----------------------------------------------------------------
    public override string ToString()
    {
      // Returns the name, which is the text a list or combo box shows for the group.
      return Name;
    }
  } // class IntercomGroup
} // namespace garrino
