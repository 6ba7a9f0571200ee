// The Lua driver's reading of the XML replies of its synchronous requests (GET_IS_INITED,
// GET_PROPERTIES_SYNC, GET_STATUS).
using System.Xml.Linq;

namespace lua_gen
{
	public partial class Driver
	{
		/// <summary>
		/// The reply's root element.
		/// </summary>
		private static XElement ParseXml(string xml)
		{
			return XElement.Parse(xml);
		}
	}
}
