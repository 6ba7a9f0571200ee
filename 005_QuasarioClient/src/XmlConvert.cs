using System;
using System.Xml;

namespace Quasario.Client
{
	/// <summary>
	/// Reads values from XML nodes, taking a missing node as the type's empty value.
	/// </summary>
	public static partial class XmlConvert
	{
		/// <summary>
		/// The node's text; "" for a null node.
		/// </summary>
		public static string ToText(XmlNode node)
		{
			return node == null ? "" : node.InnerText;
		}

		/// <summary>
		/// The node's text as a number; 0 for a null node or text that is not a number.
		/// </summary>
		public static int ToInt(XmlNode node)
		{
			int value;
			return node != null && int.TryParse(node.InnerText.Trim(), out value) ? value : 0;
		}

		public static uint ToUInt(XmlNode node)
		{
			uint value;
			return node != null && uint.TryParse(node.InnerText.Trim(), out value) ? value : 0;
		}

		/// <summary>
		/// True for "true" (any case) and for a non-zero number; false otherwise and for a null node.
		/// </summary>
		public static bool ToBoolean(XmlNode node)
		{
			return node != null && ToBoolean(node.InnerText);
		}

		public static bool ToBoolean(string text)
		{
			if (text == null)
			{
				return false;
			}
			text = text.Trim();
			int number;
			if (int.TryParse(text, out number))
			{
				return number != 0;
			}
			return string.Equals(text, "true", StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Parses the text into a document; null for null or empty text. Malformed XML throws an
		/// XmlException.
		/// </summary>
		public static XmlDocument CreateDocument(string xml)
		{
			if (string.IsNullOrEmpty(xml))
			{
				return null;
			}
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(xml);
			return doc;
		}
	}
}
