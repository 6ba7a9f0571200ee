using System;
using System.Xml;
using System.Collections.Generic;

namespace garrino
{
  /// <summary>
  /// An ordered list of devices; node order is the order written out and read back.
  /// </summary>
  public class IntercomCollection : LinkedList<IntercomDevice>
  {
    public string to_xml()
    {
      string xml = "<devices>";
      foreach (IntercomDevice device in this)
      {
        xml += device.to_xml();
      }
      xml += "</devices>";
      // check xml format
      XmlDocument xml_doc = new XmlDocument();
      xml_doc.LoadXml(xml);
      return xml_doc.OuterXml;
    }

    /// <summary>
    /// The list is always emptied first. A null string or a document with no devices element leaves
    /// it empty, while malformed XML throws.
    /// </summary>
    public void from_xml(String xml)
    {
      this.Clear();
      if (xml != null)
      {
        XmlDocument xml_doc = new XmlDocument();
        xml_doc.LoadXml(xml);
        XmlNode xml_node = xml_doc.SelectSingleNode("//devices");
        if (xml_node != null)
        {
          // Every child node becomes a device, including text or comment nodes, which get default
          // values.
          foreach (XmlNode xml_device in xml_node)
          {
            this.AddLast(new IntercomDevice(xml_device));
          }
        }
      }
    }

    public void from_xml(XmlNode xml_node)
    {
      this.Clear();
      // Any node not named devices leaves the list empty.
      if (xml_node != null && xml_node.Name == "devices")
      {
        foreach (XmlNode xml_device in xml_node)
        {
          this.AddLast(new IntercomDevice(xml_device));
        }
      }
    }

    /// <summary>
    /// Returns the first device with the ID, or null if none has it.
    /// </summary>
    public IntercomDevice get_intercom(int id)
    {
      IntercomDevice return_device = null;
      foreach (IntercomDevice device in this)
      {
        if (id == device.ID)
        {
          return_device = device;
          break;
        }
      }
      return return_device;
    }

    /// <summary>
    /// Changes the order of the devices by moving the specified device up one spot in the list.
    /// </summary>
    ///
    /// <param name="device"></param>
    ///
    /// <returns>true if the device was moved or false otherwise</returns>
    public bool move_intercom_up(IntercomDevice device)
    {
      bool moved_device = false;

      // Find uses IntercomDevice.Equals, so it finds the first device with the same ID, name and
      // room. The first node is not moved, and false is returned.
      LinkedListNode<IntercomDevice> deviceNode = this.Find(device);

      if (deviceNode != null)
      {
        LinkedListNode<IntercomDevice> previousNode = deviceNode.Previous;
        if (previousNode != null)
        {
          this.Remove(deviceNode);
          // The original instance is re-added, so a device that was only equal to it is left in
          // place of nothing; the matched node is dropped.
          this.AddBefore(previousNode, device);
          moved_device = true;
        }
      }

      return moved_device;
    }

    /// <summary>
    /// Changes the order of the devices by moving the specified device down one spot in the list.
    /// </summary>
    ///
    /// <param name="device"></param>
    ///
    /// <returns>true if the device was moved or false otherwise</returns>
    public bool move_intercom_down(IntercomDevice device)
    {
      bool moved_device = false;

      LinkedListNode<IntercomDevice> deviceNode = this.Find(device);

      if (deviceNode != null)
      {
        LinkedListNode<IntercomDevice> nextNode = deviceNode.Next;
        if (nextNode != null)
        {
          this.Remove(deviceNode);
          this.AddAfter(nextNode, device);
          moved_device = true;
        }
      }

      return moved_device;
    }

  }  // class IntercomCollection
} // namespace garrino
