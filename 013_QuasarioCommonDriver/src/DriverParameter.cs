// DriverParameter and DriverParameterList, the parameters of a DriverCommand or DriverConditional.
using System.Collections.Specialized;
using System.Security;
using System.Xml;

namespace Quasario.Common.Driver
{
	/// <summary>
	/// One parameter of a device command or conditional: a fixed value ("static") or a reference
	/// to a variable of a device. In the command XML it reads
	/// &lt;param&gt;&lt;name&gt;N&lt;/name&gt;&lt;value type="T"&gt;&lt;static&gt;V&lt;/static&gt;&lt;/value&gt;&lt;/param&gt;
	/// or, for a variable, &lt;value type="T"&gt;&lt;variable&gt;&lt;deviceid&gt;D&lt;/deviceid&gt;&lt;variableid&gt;V&lt;/variableid&gt;&lt;/variable&gt;&lt;/value&gt;.
	/// </summary>
	public class DriverParameter
	{
		private string m_name = "";
		private string m_type = "STRING";
		private string m_value = "";
		private string m_devId;
		private string m_varId;

		public DriverParameter(string name, string type, string thevalue)
		{
			m_name = name;
			m_type = type;
			m_value = thevalue ?? "";
		}

		public DriverParameter(string name, string type, string deviceid, string varid)
		{
			m_name = name;
			m_type = type;
			m_devId = deviceid;
			m_varId = varid;
		}

		/// <summary>
		/// Reads a param element as ToCommandXml writes it. A value element holding neither a
		/// static nor a variable element gives its own text as the value; a value of type XML
		/// is its markup.
		/// </summary>
		public DriverParameter(XmlNode node)
		{
			XmlNode name = node.SelectSingleNode("name");
			if (name != null)
				m_name = name.InnerText.Trim();
			XmlNode value = node.SelectSingleNode("value");
			if (value == null)
				return;
			XmlAttribute type = value.Attributes == null ? null : value.Attributes["type"];
			if (type != null)
				m_type = type.Value;
			XmlNode variable = value.SelectSingleNode("variable");
			if (variable != null)
			{
				XmlNode dev = variable.SelectSingleNode("deviceid");
				XmlNode var = variable.SelectSingleNode("variableid");
				m_devId = dev == null ? "" : dev.InnerText.Trim();
				m_varId = var == null ? "" : var.InnerText.Trim();
				return;
			}
			XmlNode stat = value.SelectSingleNode("static") ?? value;
			m_value = m_type == "XML" ? stat.InnerXml : stat.InnerText;
		}

		public string Name
		{
			get { return m_name; }
		}

		public string Type
		{
			get { return m_type; }
			set { m_type = value; }
		}

		/// <summary>
		/// Setting a value makes the parameter static.
		/// </summary>
		public string Value
		{
			get { return m_value; }
			set
			{
				m_value = value ?? "";
				m_devId = null;
				m_varId = null;
			}
		}

		public string DevId
		{
			get { return m_devId; }
			set { m_devId = value; }
		}

		public string VarId
		{
			get { return m_varId; }
			set { m_varId = value; }
		}

		public bool IsVariable
		{
			get { return m_varId != null; }
		}

		/// <summary>
		/// A value of type XML goes as XML (the device reads it as markup), any other as text.
		/// </summary>
		public string ToCommandXml()
		{
			string xml = "<param><name>" + SecurityElement.Escape(m_name) + "</name><value type=\"" + SecurityElement.Escape(m_type) + "\">";
			if (IsVariable)
				xml += "<variable><deviceid>" + SecurityElement.Escape(m_devId) + "</deviceid><variableid>" + SecurityElement.Escape(m_varId) + "</variableid></variable>";
			else
				xml += "<static>" + (m_type == "XML" ? m_value : SecurityElement.Escape(m_value)) + "</static>";
			return xml + "</value></param>";
		}
	}

	/// <summary>
	/// Parameters by name, enumerated in the order they were added.
	/// </summary>
	public class DriverParameterList : OrderedDictionary
	{
		public DriverParameter this[string name]
		{
			get { return (DriverParameter)base[name]; }
			set { base[name] = value; }
		}
	}
}
