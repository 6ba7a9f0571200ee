/*
 * Declares helpers that parse an XML string, read one node's text, and convert a fragment's text
 * to a type.
 */
using System.Xml;

namespace minolin
{
    /// <summary>
    /// Model XML data
    /// </summary>
    public interface IXmlProvider
    {
        XmlDocument CreateDocument(string xml);
        T XmlNodeValue<T>(string forValue);
        string SelectNodeValueForTag(XmlDocument document, string tag);
        string SelectNodeValueForName(XmlDocument document, string name);
    }
}
