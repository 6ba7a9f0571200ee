using System.Xml;

namespace dalletro
{
	internal static class Utils
	{

		public static string GetElementValue(XmlNode node, string elementName)
		{
			// An empty string is returned both for a null node and for a missing child element.
			string ret = string.Empty;
			if (node != null)
			{
				XmlElement element = node[elementName];
				if (element != null)
				{
					ret = element.InnerText;
				}
			}

			return ret;
		}

		/// <summary>
		/// A missing or unparsable value gives false. Only "true"/"false" (any case) parse; "1"
		/// gives false here, unlike BoolFromString.
		/// </summary>
		public static bool GetElementBool(XmlNode node, string elementName)
		{			
			bool val = false;
			string valStr = GetElementValue(node, elementName);
			if (!string.IsNullOrEmpty(valStr))
			{
				bool.TryParse(valStr, out val);
			}
			
			return val;
		}

		/// <summary>
		/// A missing, non-numeric or out-of-range value gives 0.
		/// </summary>
		public static int GetElementInt(XmlNode node, string elementName)
		{			
			int val = 0;
			string valStr = GetElementValue(node, elementName);
			if (!string.IsNullOrEmpty(valStr))
			{
				int.TryParse(valStr, out val);
			}
			
			return val;
		}

		/// <summary>
		/// bool is not native to C4 drivers - bool is stored as int. 
		/// Quasario DLLs do return bool for some queries. So this helper function is useful to handle both int and
		/// 'true','false' string tokens. Will return false if conversion is not possible for some unknown reason
		/// </summary>
		public static bool BoolFromString(string s)
		{
			bool val = false;
			if (!bool.TryParse(s, out val)) // some functions in DLL will return type bool.
			{
				// nope, so may be it is (native)int type
				int i = 0;
				if (int.TryParse(s, out i))
				{
					// Any non-zero integer counts as true: "1" or "-5" give true, "0" gives false,
					// and "yes" or null give false.
					val = i != 0;
				}
			}

			return val;
		}
	}
}
