using System.Collections.Generic;
using System.Xml;

namespace intercom {
    /// <summary>
    /// An ordered list of intercoms. Both serialisers write devices in list order, and
    /// move_intercom_up/down are the only members here that reorder it.
    /// </summary>
    public class IntercomCollection : LinkedList<IntercomDevice> {

        /// <summary>
        /// Serialize a set of IntercomDevice objects to XML.
        /// </summary>
        /// <returns>The serialized XML string.</returns>
        public string to_xml() {
            // The per-device fragments are concatenated and then re-parsed. If any fragment is not
            // well-formed, LoadXml throws XmlException instead of returning bad text.
            string xml = "<devices>";
            foreach (IntercomDevice intercom in this) {
                xml = xml + intercom.to_xml();
            }
            xml = xml + "</devices>";
            XmlDocument node_doc = new XmlDocument();
            node_doc.LoadXml(xml);
            return node_doc.OuterXml;
        }

        /// <summary>
        /// Same wrapper as to_xml, but each device carries only its deviceId.
        /// </summary>
        public string to_xml2() {
            string xml = "<devices>";
            foreach (IntercomDevice intercom in this) {
                xml = xml + intercom.to_xml2();
            }
            xml = xml + "</devices>";
            XmlDocument node_doc = new XmlDocument();
            node_doc.LoadXml(xml);
            return node_doc.OuterXml;
        }

        /// <summary>
        /// Deserialize a set of IntercomDevice objects from XML.
        /// </summary>
        /// <param name="xml"></param>
        public void from_xml(string xml) {
            // The list is cleared first. A null string, or a document with no device_list,
            // therefore leaves it empty rather than unchanged.
            this.Clear();
            if (xml != null) {
                //Find the "device_list" node, and parse all child elements of it.         
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.LoadXml(xml);
                // The "//" path takes the first device_list in document order at any depth. Every
                // child node of it becomes a device.
                XmlNode deviceList = xmldoc.SelectSingleNode("//device_list");
                if (deviceList != null) {
                    foreach (XmlNode deviceInfo in deviceList) {
                        this.AddLast(new IntercomDevice(deviceInfo));
                    }
                }
            }
        }

        /// <summary>
        /// Deserialize a set of IntercomDevice objects from XML.
        /// </summary>
        /// <param name="xml_node"></param>
        public void from_xml(XmlNode xml_node) {
            this.Clear();
            // Only a node named "devices" is read, which is the root that to_xml writes. Any other
            // node, or null, leaves the list empty.
            if ((xml_node != null) && (xml_node.Name == "devices")) {
                //Parse all "device" nodes under "devices".
                foreach (XmlNode deviceInfo in xml_node) {
                    this.AddLast(new IntercomDevice(deviceInfo));
                }
            }
        }

        /// <summary>
        /// Linear scan that returns the first device with this ID, or null when none matches.
        /// </summary>
        public IntercomDevice get_intercom(int id) {
            IntercomDevice dev = null;
            foreach (IntercomDevice intercom in this) {
                if (id == intercom.ID) {
                    dev = intercom;
                    break;
                }
            }
            return dev;
        }

        public bool move_intercom_up(IntercomDevice device) {
            bool ret = false;
            // Find compares with IntercomDevice.Equals, which checks ID, Name and Room, and takes
            // the first match.
            LinkedListNode<IntercomDevice> node = this.Find(device);
            if (node != null) {
                LinkedListNode<IntercomDevice> prev_node = node.Previous;
                if (prev_node != null) {
                    //Order change by re-position to previous node.
                    this.Remove(node);
                    // Moves the device one place toward the head. The result is false if it is
                    // already first or is not in the list.
                    this.AddBefore(prev_node, device);
                    ret = true;
                }
            }
            return ret;
        }

        public bool move_intercom_down(IntercomDevice device) {
            bool ret = false;
            LinkedListNode<IntercomDevice> node = this.Find(device);
            if (node != null) {
                LinkedListNode<IntercomDevice> next_node = node.Next;
                if (next_node != null) {
                    //Order change by re-position to next node.
                    this.Remove(node);
                    // Moves the device one place toward the tail. The result is false if it is
                    // already last or is not in the list.
                    this.AddAfter(next_node, device);
                    ret = true;
                }
            }
            return ret;
        }
    }
}
