using System;
using System.Xml;

namespace Quasario.Client
{
	/// <summary>
	/// What the Director says about itself (GetDirectorInfo):
	/// &lt;directorinfo&gt;&lt;name/&gt;&lt;version/&gt;&lt;hostname/&gt;&lt;uuid/&gt;&lt;/directorinfo&gt;, with
	/// optional &lt;devid/&gt; (the item id of the controller the Director runs on), &lt;devicetype/&gt;
	/// and &lt;mac/&gt;. Without devid, DevId is the id of the first controller item of the project.
	/// </summary>
	public class DirectorInfo
	{
		public string Name { get; private set; }
		public string Version { get; private set; }
		public string Hostname { get; private set; }
		public string Uuid { get; private set; }
		public int DevId { get; internal set; }
		public string DeviceType { get; private set; }

		private string m_mac;

		internal DirectorInfo()
		{
			Name = Version = Hostname = Uuid = DeviceType = m_mac = "";
		}

		internal static DirectorInfo FromXml(XmlNode node)
		{
			DirectorInfo info = new DirectorInfo();
			if (node == null)
			{
				return info;
			}
			info.Name = XmlConvert.ToText(node["name"]);
			info.Version = XmlConvert.ToText(node["version"]);
			info.Hostname = XmlConvert.ToText(node["hostname"]);
			info.Uuid = XmlConvert.ToText(node["uuid"]);
			info.DevId = XmlConvert.ToInt(node["devid"]);
			info.DeviceType = XmlConvert.ToText(node["devicetype"]);
			info.m_mac = XmlConvert.ToText(node["mac"]);
			return info;
		}

		/// <summary>
		/// The MAC address of the Director's controller; "" when the Director does not say.
		/// </summary>
		public string GetDirectorMac()
		{
			return m_mac;
		}
	}
}
