/*
 * Represents one access-control entry made of host, port and transport, and converts it to and
 * from an <acl> XML element. The XML constructor and ToXml share the element names host, port and
 * type, and the transport text passes through StringToTransportType and TransportTypeToString.
 * ToString builds the entry's key, which ToXml writes as the id attribute: an address-style key
 * when the host parses as an IP address, otherwise a peer-name key. MaxAcls is a limit shared by
 * all instances in the process.
 */
using System;

using System.Xml;

using Quasario.Client;
using System.Net;

namespace calvilio
{
    /// <summary>
    /// Summary description for REpro ACL.
    /// </summary>
    public class ReproAcl 
    {
        /// <summary>
        /// The transport
        /// </summary>
        public enum TransportType
        {
            /// <summary>
            /// These numbers appear in the address key, so changing them changes the ids of stored
            /// entries.
            /// </summary>
            UNKNOWN_TRANSPORT = 0,
            TLS	  = 1,
            TCP	  = 2,
            UDP   = 3,
            SCTP  = 4,
            DCCP	= 5,
            DTLS  = 6,
            MAX_TRANSPORT = 7
        };

        /// <summary>
        /// Starts at 1, but the static constructor sets it to 5 before any access, so 5 is the
        /// effective default.
        /// </summary>
        private static int maxAcls_ = 1;
        private readonly string m_host;
        private readonly int m_port;
        private readonly TransportType m_type;

        /// <summary>
        /// Only TCP and UDP get their own text. Every other value, including UNKNOWN_TRANSPORT,
        /// SCTP and DTLS, is written as "TLS auth" and therefore reads back as TLS.
        /// </summary>
        public static string TransportTypeToString(TransportType type)
        {
            string ret = "";

            switch (type)
            {
                case TransportType.TCP:
                    ret = "TCP";
                    break;
                case TransportType.UDP:
                    ret = "UDP";
                    break;
                default:
                    ret = "TLS auth";
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Unrecognised text comes back as UNKNOWN_TRANSPORT. "TLS auth" comes back as TLS, so a
        /// TLS entry round-trips through XML as TLS.
        /// </summary>
        public static TransportType StringToTransportType(string type)
        {
            TransportType ret = TransportType.UNKNOWN_TRANSPORT;

            if (type == "TCP")
            {
                ret = TransportType.TCP;
            }
            else if (type == "UDP")
            {
                ret = TransportType.UDP;
            }
            else if (type == "TLS auth")
            {
                ret = TransportType.TLS;
            }

            return ret;
        }

        static ReproAcl()
        {
            MaxAcls = 5;
        }

        public static int MaxAcls
        {
            get
            {
                return maxAcls_;
            }
            set
            {
                maxAcls_ = value;
            }
        }

        public ReproAcl()
        {
        }
        public ReproAcl(string aclHost, 
                        int aclPort,
                        TransportType aclType)
        {
            m_host = aclHost;
            m_port = aclPort;
            m_type = aclType;
        }
        public ReproAcl(XmlNode node)
        {
            if (node != null)
            {
                XmlNode value = node.SelectSingleNode("host");
                string[] parts = value != null ? value.InnerText.Split('/') : null;
                m_host = value != null ? parts[0] : "";
                value = node.SelectSingleNode("port");
                m_port = value != null ? Convert.ToInt32(value.InnerText) : 0;
                value = node.SelectSingleNode("type");
                m_type = value != null ? StringToTransportType(value.InnerText) : 0;
            }
        }

        /// <summary>
        /// Produces &lt;acl id="key"&gt; with host, port and type children. The id comes from
        /// ToString, so its form depends on whether the host is an IP address.
        /// </summary>
        public string ToXml()
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<acl></acl>");
            XmlElement elem = doc.DocumentElement;

            if (elem != null)
            {
                XmlAttribute attr = doc.CreateAttribute("id");
                attr.InnerText = ToString();
                elem.Attributes.Append(attr);

                XmlNode node = doc.CreateNode(XmlNodeType.Element, "host", "");
                node.InnerText = m_host;
                elem.AppendChild(node);

                node = doc.CreateNode(XmlNodeType.Element, "port", "");
                node.InnerText = m_port.ToString();
                elem.AppendChild(node);

                node = doc.CreateNode(XmlNodeType.Element, "type", "");
                node.InnerText = TransportTypeToString(m_type);
                elem.AppendChild(node);
            }

            return doc.OuterXml;
        }

        public override string ToString()
        {
            // act like a Set<> by using the ips as primary keys and only falling back
            // to the peer name if the host string is not an ip.
            return IsIPAddress(m_host) ? AddressKey() : PeerNameKey(); 
        }

        public string Host
        {
            get
            {
                return m_host;
            }
        }
        public int Port
        {
            get
            {
                return m_port;
            }
        }
        /// <summary>
        /// Empty for peer-name hosts, matching PeerNameKey, which also leaves the port out.
        /// </summary>
        public string PortString
        {
            get
            {
                return IsIPAddress(m_host) ? m_port.ToString() : "";
            }
        }
        public string TransportTypeString
        {
            get
            {
                return TransportTypeToString(m_type);
            }
        }
        public TransportType Type
        {
            get
            {
                return m_type;
            }
        }

        /// <summary>
        /// Accepts both IPv4 and IPv6 text. Only FormatException is caught, so a null host lets
        /// ArgumentNullException escape.
        /// </summary>
        public static bool IsIPAddress(string host)
        {
            bool ret = true;
            try
            {
                IPAddress.Parse(host);
            }
            catch (FormatException)
            {
                ret = false;
            }
            return ret;
        }

        private string AddressKey()
        {
            string key;
            key = ":" + m_host + "/32:" + m_port + ":0:";
            key += ((int)m_type).ToString();
            return key;
        }

        /// <summary>
        /// Host "proxy" gives "proxy:/0:0:0:0". Port and transport do not enter this key, so
        /// entries for the same name share one id.
        /// </summary>
        private string PeerNameKey()
        {
            string key;
            key = m_host + ":/0:0:0:0";
            return key;
        }
    }
}
