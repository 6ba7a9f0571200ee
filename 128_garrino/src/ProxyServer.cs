using System;
using System.IO;
using System.Xml;

namespace garrino
{
	/// <summary>
	/// Summary description for ProxyServer.
	/// </summary>
	public class ProxyServer
	{
		private int type_;
		private int proxy_id_;
		private int device_id_;
		private string controller_;

		public ProxyServer()
		{
			// These defaults match the fallbacks from_xml uses when a child element is missing.
			type_ = 0;
			proxy_id_ = 0;
			device_id_ = 0;
			controller_ = "NA";
		}

       public ProxyServer(int type, int proxy_id, int device_id, string controller)
		{
			type_ = type;
			proxy_id_ = proxy_id;
			device_id_ = device_id;
			controller_ = controller;
		}

        public enum ProxyType
        {
            SipProxy = 0,
            FreeSwitch = 1
        }
		/// <summary>
		/// Returns or set the property Type of this instance of 'ProxyServer'
		/// </summary>
        public int Type
        {
            get { return type_; }
            set { type_ = value; }
        }
		/// <summary>
		/// Returns the property Type of this instance of 'ProxyServer' as a string
		/// </summary>
        public string TypeString
        {
            // A stored value outside ProxyType prints as its number, so a type of 2 gives "2".
            get { return ((ProxyType)type_).ToString(); }
        }
		/// <summary>
		/// Returns or set the property Type of this instance of 'ProxyServer' as a ProxyType
		/// </summary>
        public ProxyType TypeEnum
        {
            get { return (ProxyType)type_; }
            set { type_ = (int)value; }
        }
		/// <summary>
		/// Returns or set the property ProxyId of this instance of 'ProxyServer'
		/// </summary>
		public int ProxyId
		{
			get { return proxy_id_; }
			set	{ proxy_id_ = value; }
		}
		/// <summary>
		/// Returns or set the property DeviceId of this instance of 'ProxyServer'
		/// </summary>
		public int DeviceId
		{
			get { return device_id_; }
			set	{ device_id_ = value; }
		}
		/// <summary>
		/// Returns or set the property ProtocolId of this instance of 'ProxyServer'
		/// </summary>
		public int ProtocolId
		{
			get { return device_id_; }
			set	{ device_id_ = value; }
		}
		/// <summary>
		/// Returns or set the property Controller of this instance of 'ProxyServer'
		/// </summary>
		public string Controller
		{
			get	{ return controller_; }
			set	{controller_ = value; }
		}

		/// <summary>
		/// Convert this ProxyServer to XML string representation.  
		/// </summary>
		/// <returns>String object containing XML representation.</returns>
		public string to_xml()
		{
			// Use the XMLTextWriter with the StringWriter to build the 
			// XML string.
			StringWriter sw = new StringWriter();
			XmlTextWriter writer = new XmlTextWriter(sw);
			
			// Start the ProxyServer element and serialize the parts of it.

            writer.WriteStartElement("proxyServer");
			// The type is written as its number, not its name, so from_xml can read it back with
			// int.Parse.
			writer.WriteElementString("proxyType", type_.ToString());
			writer.WriteElementString("proxyId", proxy_id_.ToString());
			writer.WriteElementString("deviceId", device_id_.ToString());
			// Controller must be non-null here, or ToString throws.
			writer.WriteElementString("deviceName", controller_.ToString());
			
			// End the ProxyServer serializing.
			writer.WriteEndElement();

			// Retrieve the XML string version and load it into an 
			// XML Document.
			XmlDocument doc = new XmlDocument();
			// The written text is parsed back into a document, and OuterXml returns just the
			// proxyServer element.
			doc.LoadXml(sw.ToString());
			
			// Get the full ProxyServer node and return it as a 
			// string.
			return doc.OuterXml;
		}
		/// <summary>
		/// Initialize this ProxyServer from an XML string
		/// representation.
		/// </summary>
		/// <param name="xml">String containing XML representation.</param>
		public void from_xml(string xml)
		{
			// A null string leaves every field unchanged, and malformed XML makes LoadXml throw.
			if(xml != null)
			{
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(xml);

				XmlNode node;
				XmlNode ProxyNode = doc.SelectSingleNode("//proxyServer");

				// Without a proxyServer element, no field is touched.
				if (ProxyNode != null)
				{
					node = ProxyNode.SelectSingleNode("//proxyType");
                    // A missing element falls back to 0 or "NA", but non-numeric text makes
                    // int.Parse throw.
                    type_ = node != null ? int.Parse(node.InnerText) : 0;

					node = ProxyNode.SelectSingleNode("//proxyId");
                    proxy_id_ = node != null ? int.Parse(node.InnerText) : 0;

					node = ProxyNode.SelectSingleNode("//deviceId");
                    device_id_ = node != null ? int.Parse(node.InnerText) : 0;

					node = ProxyNode.SelectSingleNode("//deviceName");

                    controller_ = node != null ? node.InnerText.ToString() : "NA";
				}
			}
		}
		/// <summary>
		/// Initialize this ProxyServer from an XML node
		/// representation.
		/// </summary>
		/// <param name="node">Node containing XML representation.</param>
		public void from_xml(System.Xml.XmlNode node)
		{
			// Only a node named exactly proxyServer is read, and child lookups stay relative to
			// that node.
			if(node != null && node.Name == "proxyServer")
			{
				XmlNode child = null;

				child = node.SelectSingleNode("proxyType");
                // A missing child falls back to the constructor default, and non-numeric text
                // makes int.Parse throw.
                type_ = child != null ? int.Parse(child.InnerText) : 0;

				child = node.SelectSingleNode("proxyId");
                proxy_id_ = child != null ? int.Parse(child.InnerText) : 0;

				child = node.SelectSingleNode("deviceId");
                device_id_ = child != null ? int.Parse(child.InnerText) : 0;

				child = node.SelectSingleNode("deviceName");

                controller_ = child != null ? child.InnerText.ToString() : "NA";

			}
		}
		}
}
