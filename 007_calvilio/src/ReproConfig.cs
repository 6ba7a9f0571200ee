/*
 * Holds one domain with its TLS port and converts it to and from a <config> element. The XML
 * constructor reads the same domain and port elements that ToXml writes. The domain alone serves
 * as ToString and as the id attribute. MaxDomains is a static limit shared by the whole process,
 * and the static constructor raises it from 1 to 5 before first use.
 */
using System;

using System.Xml;

using Quasario.Client;

namespace calvilio
{
    /// <summary>
    /// Summary description for ReproConfig.
    /// </summary>
    public class ReproConfig
    {
        private static int maxDomains_ = 1;
        private readonly string m_domain;
        private readonly int m_tlsPort;

        public static int MaxDomains
        {
            get
            {
                return maxDomains_;
            }
            set
            {
                maxDomains_ = value;
            }
        }

        static ReproConfig()
        {
            MaxDomains = 5;
        }

        public ReproConfig()
        {
        }
        public ReproConfig(string domain, 
                           int tlsPort)
        {
            m_domain = domain;
            m_tlsPort = tlsPort;
        }
        /// <summary>
        /// Missing elements give "" and 0, and a non-numeric port throws FormatException. A null
        /// node leaves the domain null and the port 0.
        /// </summary>
        public ReproConfig(XmlNode node)
        {
            if (node != null)
            {
                XmlNode value;
                value = node.SelectSingleNode("domain");
                m_domain = value != null ? value.InnerText : "";
                value = node.SelectSingleNode("port");
                m_tlsPort = value != null ? Convert.ToInt32(value.InnerText) : 0;
            }
        }

        /// <summary>
        /// The "port" element carries the TLS port, so it reads back into TLSPort through the XML
        /// constructor.
        /// </summary>
        public string ToXml()
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<config></config>");
            XmlElement elem = doc.DocumentElement;

            XmlAttribute attr = doc.CreateAttribute("id");
            attr.InnerText = ToString(); 
            elem.Attributes.Append(attr);

            XmlNode node;
            node = doc.CreateNode(XmlNodeType.Element, "domain", "");
            node.InnerText = m_domain;
            elem.AppendChild(node);

            node = doc.CreateNode(XmlNodeType.Element, "port", "");
            node.InnerText = m_tlsPort.ToString();
            elem.AppendChild(node);

            return doc.OuterXml;
        }

        public override string ToString()
        {
            return m_domain;
        }

        public string Domain
        {
            get
            {
                return m_domain;
            }
        }
        public int TLSPort
        {
            get
            {
                return m_tlsPort;
            }
        }

    }
}
