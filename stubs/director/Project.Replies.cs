// Stand-in for the Director: the answer a device gives to a query (GET_X) from the value of the last SET_X (PROTOCOL.md).
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Quasario.DirectorStub
{
  internal sealed partial class Project
  {
    /// <summary>
    /// The answer to a query from the one parameter of the last SET: an XML value as it was sent;
    /// a text value in an element named after the parameter in lower case (PULSE_TYPE_DUAL 1
    /// answers &lt;pulse_type_dual&gt;1&lt;/pulse_type_dual&gt;), as the drivers read their replies.
    /// </summary>
    private static IEnumerable<XNode> Answer(XElement param)
    {
      XElement value = param.Element("value");
      XElement holder = value?.Element("static") ?? value ?? param;
      if (holder.Elements().Any())
      {
        return Copy(holder.Nodes());
      }
      string name = XmlConvert.EncodeLocalName(((string)param.Element("name")).Trim().ToLowerInvariant());
      return new XNode[] { new XElement(name, holder.Value) };
    }
  }
}
