/*
 * Holds the settings of one connection port, built either from explicit arguments or from a "port"
 * XML element, and writes them back as XML. Fields are set only in the constructors and are read
 * through the properties. ToXml produces the element form that the XML constructor reads, writing
 * the individual flags rather than the keepalive shorthand.
 */
using System.Xml;
namespace Quasario.Common.Driver
{

    public class ConnectionPort
    {
        private readonly string port;        
        private readonly bool auto_connect;
        private readonly bool keep_connection;
        private readonly bool monitor_connection;
        private readonly string delimiter;
        private readonly string grow;

        /// <summary>
        /// keepalive sets both auto_connect and monitor_connection, and keep_connection is always
        /// true. An empty delimiter and grow mean ToXml leaves them out.
        /// </summary>
        public ConnectionPort(string port, bool keepalive)
        {
            this.port = port;
            this.auto_connect = keepalive;
            this.keep_connection = true;
            this.monitor_connection = keepalive;
            this.delimiter = "";
            this.grow = "";
        }


        public ConnectionPort(string port, bool keepalive, string delimiter, string grow)
        {
            this.port = port;
            this.auto_connect = keepalive;
            this.keep_connection = true;
            this.monitor_connection = keepalive;
            this.delimiter = delimiter;
            this.grow = grow;
        }

        /// <summary>
        /// If the node is not named "port", or a child element is missing, the matching field keeps
        /// its default: null for strings and false for flags. So keep_connection is false unless
        /// keepalive or keep_connection is present. bool.Parse throws a FormatException for text
        /// other than true or false.
        /// </summary>
        public ConnectionPort(XmlNode Node)
        {
            if (Node.Name == "port")
            {
                XmlNode number = Node.SelectSingleNode("number");
                if (number != null)
                {
                    this.port = number.InnerText.Trim();
                }

                number = Node.SelectSingleNode("keepalive");
                if (number != null)
                {
                    // keepalive is an allias for both "auto_connect" and "monitor_connection"
                    bool keep = bool.Parse(number.InnerText);
                    this.auto_connect = keep;
                    this.keep_connection = true;
                    this.monitor_connection = keep;
                }

                //  Allow overrides for specific features
                number = Node.SelectSingleNode("auto_connect");
                if (number != null)
                {
                    this.auto_connect = bool.Parse(number.InnerText);
                }
                number = Node.SelectSingleNode("monitor_connection");
                if (number != null)
                {
                    this.monitor_connection = bool.Parse(number.InnerText);
                }
                number = Node.SelectSingleNode("keep_connection");
                if (number != null)
                {
                    this.keep_connection = bool.Parse(number.InnerText);
                }
                number = Node.SelectSingleNode("delimiter");
                if (number != null)
                {
                    this.delimiter = number.InnerText.Trim();
                }
                number = Node.SelectSingleNode("grow");
                if (number != null)
                {
                    this.grow = number.InnerText.Trim();
                }
            }
        }

        public string Delimiter
        {
            get
            {
                return this.delimiter;
            }
        }

        public string Grow 
        { 
            get 
            {
                return this.grow;
            } 
        }

        public string Port
        {
            get
            {
                return this.port;
            }
        }

        public bool AutoConnect 
        {
            get
            {
                return this.auto_connect;
            }
        }

        public bool KeepConnection
        {
            get
            {
                return this.keep_connection;
            }
        }

        public bool MonitorConnection
        {
            get
            {
                return this.monitor_connection;
            }
        }

        public void ToXml(XmlWriter writer)
        {
            writer.WriteStartElement("port");  // not "ports"
            /* number */
            writer.WriteElementString("number", this.port);
            /* keepalive */
            writer.WriteElementString("auto_connect", this.auto_connect.ToString());
            writer.WriteElementString("monitor_connection", this.monitor_connection.ToString());
            writer.WriteElementString("keep_connection", this.keep_connection.ToString());
            // Grow and delimiter are written only when not empty. Reading the output back
            // therefore leaves those fields unset rather than empty.
            if (this.Grow != "")
            {
                // growing: amount that a buffer should grow
                writer.WriteElementString("grow", this.grow);
            }
            if (this.Delimiter != "")
            {
                /* delimiter */
                writer.WriteElementString("delimiter", this.delimiter);
            }
            writer.WriteEndElement();
        }

		/// <summary>
		/// Returns only the port text, which is null when the XML constructor found no number
		/// element.
		/// </summary>
		public override string ToString()
		{
            return this.port;
        }
    }
}
