/*
 * Describes one routing rule, made of a matching pattern, method, event, destination and order,
 * and converts it to and from a <route> element. The XML names differ from the members:
 * matchingPattern holds URI and rewriteExp holds Destination. ToString builds the id attribute
 * from method, event and pattern, so destination and order are not part of a route's identity.
 * MaxRoutes is a static limit shared by the whole process.
 */
using System;

using System.Xml;

using Quasario.Client;

namespace calvilio
{
    /// <summary>
    /// Summary description for ReproRoute
    /// </summary>
    public class ReproRoute
    {
        /// <summary>
        /// The static constructor replaces this 1 with 50 before first access.
        /// </summary>
        private static int maxRoutes_ = 1;
        private readonly string m_uri;
        private readonly string m_method;
        private readonly string m_event;
        private readonly string m_destination;
        private readonly int m_order;

        static ReproRoute()
        {
            MaxRoutes = 50;
        }

        public static int MaxRoutes
        {
            get
            {
                return maxRoutes_;
            }
            set
            {
                maxRoutes_ = value;
            }
        }

        public ReproRoute()
        {
        }
        public ReproRoute(string routeURI,
                          string routeMethod,
                          string routeEvent,
                          string routeDestination,
                          int routeOrder)
        {
            m_uri = routeURI;
            m_method = routeMethod;
            m_event = routeEvent;
            m_destination = routeDestination;
            m_order = routeOrder;
        }
        /// <summary>
        /// Absent elements become "" and order 0, and a non-numeric order throws FormatException.
        /// With a null node the strings stay null.
        /// </summary>
        public ReproRoute(XmlNode node)
        {
            if (node != null)
            {
                XmlNode value;
                value = node.SelectSingleNode("matchingPattern");
                m_uri = value != null ? value.InnerText : "";
                value = node.SelectSingleNode("method");
                m_method = value != null ? value.InnerText : "";
                value = node.SelectSingleNode("event");
                m_event = value != null ? value.InnerText : "";
                value = node.SelectSingleNode("rewriteExp");
                m_destination = value != null ? value.InnerText : "";
                value = node.SelectSingleNode("order");
                m_order = value != null ? Convert.ToInt32(value.InnerText) : 0;

            }
        }

        /// <summary>
        /// Writes the same five elements the XML constructor reads, so a route's values survive a
        /// round trip.
        /// </summary>
        public string ToXml()
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<route></route>");
            XmlElement elem = doc.DocumentElement;

            XmlAttribute attr = doc.CreateAttribute("id");
            attr.InnerText = ToString(); 
            elem.Attributes.Append(attr);

            XmlNode node;
            node = doc.CreateNode(XmlNodeType.Element, "matchingPattern", "");
            node.InnerText = m_uri;
            elem.AppendChild(node);

            node = doc.CreateNode(XmlNodeType.Element, "method", "");
            node.InnerText = m_method;
            elem.AppendChild(node);

            node = doc.CreateNode(XmlNodeType.Element, "event", "");
            node.InnerText = m_event;
            elem.AppendChild(node);

            node = doc.CreateNode(XmlNodeType.Element, "rewriteExp", "");
            node.InnerText = m_destination;
            elem.AppendChild(node);

            node = doc.CreateNode(XmlNodeType.Element, "order", "");
            node.InnerText = m_order.ToString();
            elem.AppendChild(node);

            return doc.OuterXml;
        }

        /// <summary>
        /// Method INVITE, an empty event and pattern sip:100@.* give "INVITE::sip:100@.*". Routes
        /// that differ only in destination or order share this id.
        /// </summary>
        public override string ToString()
        {
            return m_method + ":" + m_event + ":" + m_uri;
        }

        public string URI
        {
            get
            {
                return m_uri;
            }
        }
        public string Method
        {
            get
            {
                return m_method;
            }
        }
        public string Event
        {
            get
            {
                return m_event;
            }
        }
        public string Destination
        {
            get
            {
                return m_destination;
            }
        }
        /// <summary>
        /// Not part of the id, so changing a route's order keeps its id.
        /// </summary>
        public int Order
        {
            get
            {
                return m_order;
            }
        }
    }
}
