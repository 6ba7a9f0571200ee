/*
 * Holds a full guest service: name, description, icon, reset delay and the operarequest value. It
 * converts the service to and from the guest_service element used in driver messages, with each
 * field stored as an attribute.
 */
using System.Text;
using System.Xml;

namespace evberia {

    public class GuestService : GuestServiceBase {

        public string Description = "";
        public ServiceIcon Icon;
        public int ResetDelay = 1;
        public string OperaRequest = "";

        /// <summary>
        /// The combo boxes display this Name.
        /// </summary>
        public override string ToString() {
            return Name;
        }

        /// <summary>
        /// An argument of any other type is ignored, leaving this instance unchanged.
        /// </summary>
        public override void Modify(GuestServiceBase baseService) {
            GuestService service = baseService as GuestService;
            if (service == null)
                return;

            // update our self with the new values
            Id = service.Id;
            Name = service.Name;
            Description = service.Description;
            ResetDelay = service.ResetDelay;
            Icon = service.Icon;
            OperaRequest = service.OperaRequest;
        }


        public override void FromXml(XmlNode node) {
            // read the basic XML first
            Id = NodeToInt(node.SelectSingleNode("@id"));
            Name = NodeToText(node.SelectSingleNode("@name"));
            Description = NodeToText(node.SelectSingleNode("@description"));
            // A missing delay attribute reads as 0, not the field's default of 1. A missing icon
            // gives the enum's zero value.
            ResetDelay = NodeToInt(node.SelectSingleNode("@delay"));
            OperaRequest = NodeToText(node.SelectSingleNode("@operarequest"));
            Icon = NodeToEnum<ServiceIcon>(node.SelectSingleNode("@icon"));
        }
        /// <summary>
        /// The output has no XML declaration, so it can be placed as a parameter inside a driver
        /// command. The icon is written as its integer, which FromXml parses back through
        /// Enum.Parse.
        /// </summary>
        public override string ToXml() {
            StringBuilder result = new StringBuilder();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.OmitXmlDeclaration = true;

            using (XmlWriter writer = XmlWriter.Create(result, settings)) {
                writer.WriteStartElement("guest_service");
                writer.WriteAttributeString("id", Id.ToString());
                writer.WriteAttributeString("name", Name);
                writer.WriteAttributeString("description", Description);
                writer.WriteAttributeString("delay", ResetDelay.ToString());
                writer.WriteAttributeString("operarequest", OperaRequest.ToString());
                writer.WriteAttributeString("icon", ((int)Icon).ToString());
                writer.WriteEndElement();
            }

            return result.ToString();
        }
    }
}
