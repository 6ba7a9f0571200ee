/*
 * Implements IXmlProvider on System.Xml without keeping state. Both public selectors share one
 * private lookup, and XmlNodeValue parses a fragment and converts its text to a type.
 */
using System;
using System.Xml;

namespace minolin
{
    public class XmlProvider : IXmlProvider
    {
        /// <summary>
        /// Creates an instance of an XmlDocument with a Xml string
        /// </summary>
        public XmlDocument CreateDocument(string xml)
        {
            // Null or empty input yields null rather than an empty document, so callers must check
            // before querying.
            if (string.IsNullOrEmpty(xml)) return null;

            var document = new XmlDocument();
            try
            {
                document.LoadXml(xml);
                return document;
            }
            catch (XmlException x)
            {
                // Wraps the parse failure with the full XML text appended and keeps the
                // XmlException as the inner exception.
                throw new Exception("XML Parsing Error. XML follows:" + "\r\n" + xml, x);
            }
        }

        /// <summary>
        /// Queries a document for a node value by tag
        /// </summary>
        public string SelectNodeValueForTag(XmlDocument document, string tag)
        {
            return SelectNodeValue(document, tag: tag);
        }

        /// <summary>
        /// Queries a document for a node value by name
        /// </summary>
        public string SelectNodeValueForName(XmlDocument document, string name)
        {
            return SelectNodeValue(document, name: name);
        }

        private string SelectNodeValue(XmlDocument document, string name = null, string tag = null)
        {
            XmlNode node = null;
            // A name is used as a raw XPath expression and takes precedence if both arguments are
            // given.
            if (name != null)
            {
                node = document.SelectSingleNode(name);
            }
            else if (tag != null)
            {
                // Prefixing // finds the first element with this tag at any depth, in document
                // order.
                node = document.SelectSingleNode("//" + tag);
            }

            // A missing node, or neither argument given, yields an empty string rather than null.
            if (node == null) return "";

            return node.InnerText;
        }

        public T XmlNodeValue<T>(string forValue)
        {
            var xmlDocument = new XmlDocument();
            xmlDocument.LoadXml(forValue);

            // Converts all text in the document, so "<v>42</v>" read as int gives 42, and text
            // that cannot be converted makes ChangeType throw.
            return (T)Convert.ChangeType(xmlDocument.InnerText, typeof(T));
        }
    }
}
