/*
 * Models one access-control entry (address, mask, port, family and transport) that is built from
 * defaults, from explicit values or from an XML node, and can be written back out as a small XML
 * element. The default and explicit constructors set the fields first and then derive two string
 * keys from them: an address key and a peer-name key. ToString returns the address key when the
 * host parses as an IP address and the peer key otherwise, and ToXml uses that string as the
 * element's id. Transports are stored as ints and only TCP, UDP and TLS map to and from names. A
 * static MaxAcls value is shared by every instance.
 */
using System;
using System.Xml;
using System.Net;

namespace garrino
{
  public delegate void AclChanged();

  public class ReproAcl
  {
    public enum TransportType : int
    {
      UNKNOWN,
      TLS,
      TCP,
      UDP,
      SCTP,
      DCCP,
      DTLS,
      MAX_TRANSPORT
    } // Transport type.

    public const int DEFAULT_ACL_PORT = 5060;
    public const int DEFAULT_ACL_MASK = 32;
    public const int DEFAULT_ACL_FAMILY = 0;
    public const string DEFAULT_ACL_IP = "127.0.0.1";

    /// <summary>
    /// The initializer value is overwritten with 5 by the static constructor before any code can
    /// read MaxAcls.
    /// </summary>
    private static int maxAcls_ = 1;

    private readonly string m_key;
    private readonly string m_peer;
    private readonly string m_address;
    private readonly int m_port;
    private readonly int m_mask;
    private readonly int m_family;
    private readonly int m_transport;

    /// <summary>
    /// Values other than TCP, UDP and TLS, including UNKNOWN, SCTP, DCCP and DTLS, fall through to
    /// "Unknown"; for example 1 gives "TLS" and 4 gives "Unknown".
    /// </summary>
    public static string TransportTypeToString(int type)
    {
      string typeStr = "Unknown";
      switch (type)
      {
        case (int) TransportType.TCP:
          typeStr = "TCP";
          break;
        case (int) TransportType.UDP:
          typeStr = "UDP";
          break;
        case (int) TransportType.TLS:
          typeStr = "TLS";
          break;
      }
      return typeStr;
    }

    /// <summary>
    /// Matching is exact and case-sensitive, so "tcp", "" or null all give UNKNOWN; only the three
    /// names TransportTypeToString produces round-trip.
    /// </summary>
    public static TransportType StringToTransportType(string type)
    {
      TransportType typeVal = TransportType.UNKNOWN;
      if (type=="TCP")
      {
        typeVal = TransportType.TCP;
      }
      else if (type=="UDP")
      {
        typeVal = TransportType.UDP;
      }
      else if (type=="TLS")
      {
        typeVal = TransportType.TLS;
      }
      return typeVal;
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

    static ReproAcl()
    {
      MaxAcls = 5;
    }

    public ReproAcl()
    {
      m_address = DEFAULT_ACL_IP;
      m_port = DEFAULT_ACL_PORT;
      m_transport = 0;

      m_mask = DEFAULT_ACL_MASK;
      m_family = 0;

      m_key = AddressKey();
      m_peer = PeerNameKey();
    }

    /// <summary>
    /// Key and peer are taken as stored text here, not derived from the other fields, so they need
    /// not match AddressKey or PeerNameKey.
    /// </summary>
    public ReproAcl(XmlNode node)
    {
      if (node != null)
      {
        // InnerXml.Contains is a substring test on the whole child markup; port is looked up as an
        // element instead, since "port" also occurs inside "transport".
        // Missing elements leave fields at null or 0.
        if (node.InnerXml.Contains("key"))
        {
          m_key = node.SelectSingleNode("key").InnerText;
        }
        if (node.InnerXml.Contains("peer"))
        {
          m_peer = node.SelectSingleNode("peer").InnerText;
        }
        if (node.InnerXml.Contains("address"))
        {
          m_address = node.SelectSingleNode("address").InnerText;
        }
        if (node.InnerXml.Contains("mask"))
        {
          // Convert.ToInt32 throws FormatException on non-numeric text, and the same applies to
          // port, family and transport.
          m_mask = Convert.ToInt32(node.SelectSingleNode("mask").InnerText);
        }
        if (node.SelectSingleNode("port") != null)
        {
          m_port = Convert.ToInt32(node.SelectSingleNode("port").InnerText);
        }
        if (node.InnerXml.Contains("family"))
        {
          m_family = Convert.ToInt32(node.SelectSingleNode("family").InnerText);
        }
        if (node.InnerXml.Contains("transport"))
        {
          m_transport = Convert.ToInt32(node.SelectSingleNode("transport").InnerText);
        }
      }
    }

    public ReproAcl(string aclAddress, int aclPort, TransportType aclType)
    {
      m_address = aclAddress;
      m_port = aclPort;
      m_transport = (int) aclType;

      m_mask = DEFAULT_ACL_MASK;
      m_family = 0;

      m_key = AddressKey();
      m_peer = PeerNameKey();
    }

    /// <summary>
    /// The children are named host, port and type, and type holds the transport name rather than
    /// its number.
    /// </summary>
    public string ToXml()
    {
      XmlDocument document = new XmlDocument();
      document.LoadXml("<acl></acl>");
      XmlElement element = document.DocumentElement;
      if (element != null)
      {
        XmlAttribute mid = document.CreateAttribute("id");
        mid.InnerText = ToString();
        element.Attributes.Append(mid);

        XmlNode host = document.CreateNode(XmlNodeType.Element, "host", "");
        host.InnerText = m_address;
        element.AppendChild(host);

        host = document.CreateNode(XmlNodeType.Element, "port", "");
        host.InnerText = m_port.ToString();
        element.AppendChild(host);

        host = document.CreateNode(XmlNodeType.Element, "type", "");
        host.InnerText = TransportTypeToString(m_transport);
        element.AppendChild(host);
      }
      return (document.OuterXml);
    }

    public override string ToString()
    {
      return IsIPAddress(m_address) ? m_key : m_peer;
    }

    public string Key
    {
      get
      {
        return m_key;
      }
    }

    public string Peer
    {
      get
      {
        return m_peer;
      }
    }

    public string Host
    {
      get
      {
        return m_address;
      }
    }

    public int Port
    {
      get
      {
        return m_port;
      }
    }

    public int Mask
    {
      get
      {
        return m_mask;
      }
    }

    public int Family
    {
      get
      {
        return m_family;
      }
    }

    public string TransportTypeString
    {
      get
      {
        return TransportTypeToString(m_transport);
      }
    }

    public TransportType Type
    {
      get
      {
        // The stored int is cast unchecked, so a value read from XML outside the enum yields an
        // unnamed TransportType.
        return (TransportType) m_transport;
      }
    }

    /// <summary>
    /// IPv4 and IPv6 text both count. Only FormatException is caught, so null input still throws.
    /// </summary>
    public static bool IsIPAddress(string host)
    {
      bool valid = true;
      try
      {
        IPAddress.Parse(host);
      }
      catch (FormatException)
      {
        valid = false;
      }
      return (valid);
    }

    public string AddressKey()
    {
      return ":" + m_address + "/" + m_mask + ":" + m_port + ":" + m_family + ":" + m_transport;
    }

    public string PeerNameKey()
    {
      // Only the address varies; the mask, port, family and transport slots are fixed.
      return ":" + m_address + ":/0:0:0:0";
    }
  }
}
