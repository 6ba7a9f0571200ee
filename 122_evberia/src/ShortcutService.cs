/*
 * Represents a service that points at another device through shortcutId and takes its display name
 * from that device. It reads and writes a shortcut element that carries only id and shortcut_id.
 */
using System.Text;
using System.Xml;

using Quasario.Client;

namespace evberia {

    public class ShortcutService : GuestServiceBase {

        public int shortcutId;

        /// <summary>
        /// The name is looked up from the device on first read and cached in _name. If no device
        /// has that ID, an empty name is returned, and the lookup runs again on the next read.
        /// </summary>
        public override string Name {
            get {
                if (_name != null && _name.Length > 0)
                    return _name;

                Device device = C4System.Instance.ItemManager.DeviceFromID(shortcutId);
                if (device != null)
                    _name = device.Name;
                return _name;
            }
        }

        public override string ToString() {
            return Name;
        }

        /// <summary>
        /// Unlike GuestService, an argument of the wrong type throws ArgumentException. The cached
        /// _name is not cleared here.
        /// </summary>
        public override void Modify(GuestServiceBase service) {
            ShortcutService shortcut = service as ShortcutService;
            if (shortcut == null) {
                throw new System.ArgumentException("Expected a shortcut service");
            }

            // update our self with the new values
            Id = shortcut.Id;
            shortcutId = shortcut.shortcutId;
        }


        public override void FromXml(XmlNode node) {
            // read the basic XML first
            Id = NodeToInt(node.SelectSingleNode("@id"));
            // Missing or non-numeric attributes read as 0.
            shortcutId = NodeToInt(node.SelectSingleNode("@shortcut_id"));
        }

        public override string ToXml() {
            StringBuilder result = new StringBuilder();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.OmitXmlDeclaration = true;

            using (XmlWriter writer = XmlWriter.Create(result, settings)) {
                writer.WriteStartElement("shortcut");
                writer.WriteAttributeString("id", Id.ToString());
                writer.WriteAttributeString("shortcut_id", shortcutId.ToString());
                writer.WriteEndElement();
            }

            return result.ToString();
        }

    }

}
