using System.Xml;

namespace Quasario.Client
{
	public static partial class XmlConvert
	{
		/// <summary>
		/// The same as ToInt: the node's number, 0 when it is missing or no number.
		/// </summary>
		public static int ToInt32(XmlNode node)
		{
			return ToInt(node);
		}
	}
}
