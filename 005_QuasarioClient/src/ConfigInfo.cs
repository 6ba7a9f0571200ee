// The driver file (name.c4i) format this program reads. A driver file is plain XML:
//
//   <devicedata>
//     <name>TV</name>                        shown name; a new device gets it as its name
//     <type>device</type>                    device (default), proxy, protocol, combo or controller;
//                                            a device's or controller's driver is protocol and
//                                            proxy in one, so they are read as combo files (a
//                                            controller's keeping IsController)
//     <manufacturer>Generic</manufacturer>   optional
//     <model>TV</model>                      optional
//     <devicetype>c4:tv</devicetype>         optional: the device type name
//     <small>devices_sm/tv.gif</small>       optional: small image, relative to the images folders
//     <large>devices_lg/tv.gif</large>       optional: large image
//     <categories><category>Audio/Video</category></categories>     optional
//     <driver>
//       <assembly>tv.dll</assembly>          the driver's assembly, in the program folder
//                                            (or the drivers folder, or beside the c4i)
//       <class>Quasario.Drivers.Tv.Driver</class>   optional: the IDriver class; without it the
//                                            first public IDriver class of the assembly
//     </driver>
//     <proxies><proxy>tv.c4i</proxy></proxies>      protocol drivers: the driver files of the
//                                            proxies added with it; the first is the primary one
//     <rfnetworks><rfnetwork>zigbee</rfnetwork></rfnetworks>   optional
//     <dependencies><dependency>name</dependency></dependencies>   optional
//     <obsolete>false</obsolete>             optional
//     <connections>                          optional: the device's connections (its bindings,
//       <connection>                         see Bindings/BindingManager.cs), as the drivers'
//         <id>2000</id>                        DriverConnection writes them:
//         <type>5</type>                       1 control, 2 proxy, 3 audio/video, 4 network,
//                                              5 video, 6 audio, 7 room, ...
//         <connectionname>HDMI IN 1</connectionname>
//         <consumer>True</consumer>            True for an input (consumer), False for an output
//         <hidden>False</hidden>               optional
//         <classes><class><classname>HDMI</classname></class>...</classes>
//       </connection> ...
//     </connections>
//     <config>...</config>                   optional: the driver configuration a new device
//                                            starts with (the content of its item data)
//   </devicedata>
//
// Driver files are looked for in FileManager.UserConfigDataLocation, then
// FileManager.ConfigDataLocation (the "drivers" folder of the program folder), then the program
// folder itself.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Quasario.Client
{
	/// <summary>
	/// What a driver file (name.c4i) says; see the top of this file for the format.
	/// </summary>
	public partial class ConfigInfo
	{
		private string m_filename = "";
		private string m_path = "";
		private string m_name = "";
		private string m_manufacturer = "";
		private string m_model = "";
		private string m_deviceType = "";
		private string m_smallImagePath = "";
		private string m_largeImagePath = "";
		private string m_assemblyName = "";
		private string m_driverClass = "";
		private string m_xml = "";
		private bool m_obsolete;
		private bool m_controller;
		private List<string> m_categories = new List<string>();
		private List<string> m_rfNetworks = new List<string>();
		private XmlElement m_defaultConfig;
		private readonly List<ConnectionDefinition> m_connections = new List<ConnectionDefinition>();

		/// <summary>
		/// The driver file's name, "tv.c4i".
		/// </summary>
		public string Filename { get { return m_filename; } }

		/// <summary>
		/// The driver file's full path.
		/// </summary>
		public string Path { get { return m_path; } }

		public string Name { get { return m_name; } }
		public string Manufacturer { get { return m_manufacturer; } }
		public string Model { get { return m_model; } }
		public string DeviceType { get { return m_deviceType; } }
		public string SmallImagePath { get { return m_smallImagePath; } }
		public string LargeImagePath { get { return m_largeImagePath; } }
		public List<string> Categories { get { return m_categories; } }
		public List<string> RFNetworks { get { return m_rfNetworks; } }
		public bool IsObsolete { get { return m_obsolete; } }

		/// <summary>
		/// True when a device made from this file is a controller (type "controller").
		/// </summary>
		public bool IsController { get { return m_controller; } }

		/// <summary>
		/// The driver's assembly file name ("tv.dll"); "" when the file names none.
		/// </summary>
		public string AssemblyName { get { return m_assemblyName; } }

		/// <summary>
		/// The driver class's full name; "" to take the assembly's first IDriver class.
		/// </summary>
		public string DriverClass { get { return m_driverClass; } }

		/// <summary>
		/// The whole driver file.
		/// </summary>
		public string Xml { get { return m_xml; } }

		/// <summary>
		/// The &lt;config&gt; element: the configuration a new device starts with; null when none.
		/// </summary>
		public XmlElement DefaultConfig { get { return m_defaultConfig; } }

		/// <summary>
		/// The connections the file lists (&lt;connections&gt;), in the file's order.
		/// </summary>
		internal List<ConnectionDefinition> Connections { get { return m_connections; } }

		public override string ToString()
		{
			return m_name;
		}

		/// <summary>
		/// Reads a driver file; throws when it cannot be read or is not a driver file.
		/// </summary>
		internal static ConfigInfo Load(string path)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(path);
			XmlElement root = doc.DocumentElement;
			if (root == null || root.Name != "devicedata")
			{
				throw new InvalidDataException(path + " is not a driver file: its root element is not devicedata");
			}

			ConfigInfo info;
			string type = XmlConvert.ToText(root["type"]).Trim().ToLowerInvariant();
			switch (type)
			{
				case "proxy":
					info = new ProxyConfigInfo();
					break;
				case "protocol":
					ProtocolConfigInfo protocol = new ProtocolConfigInfo();
					foreach (XmlNode proxy in root.SelectNodes("proxies/proxy"))
					{
						if (proxy.InnerText.Trim().Length > 0)
						{
							protocol.Proxies.Add(new ProxyRef(proxy.InnerText.Trim()));
						}
					}
					info = protocol;
					break;
				case "combo":
				case "device":
				case "":
					info = new ComboConfigInfo();
					break;
				case "controller":
					info = new ComboConfigInfo();
					info.m_controller = true;
					break;
				default:
					info = new ConfigInfo();
					break;
			}

			info.m_path = System.IO.Path.GetFullPath(path);
			info.m_filename = System.IO.Path.GetFileName(path);
			info.m_name = XmlConvert.ToText(root["name"]).Trim();
			if (info.m_name.Length == 0)
			{
				info.m_name = System.IO.Path.GetFileNameWithoutExtension(path);
			}
			info.m_manufacturer = XmlConvert.ToText(root["manufacturer"]).Trim();
			info.m_model = XmlConvert.ToText(root["model"]).Trim();
			info.m_deviceType = XmlConvert.ToText(root["devicetype"]).Trim();
			info.m_smallImagePath = XmlConvert.ToText(root["small"]).Trim();
			info.m_largeImagePath = XmlConvert.ToText(root["large"]).Trim();
			info.m_obsolete = XmlConvert.ToBoolean(root["obsolete"]);
			foreach (XmlNode category in root.SelectNodes("categories/category"))
			{
				info.m_categories.Add(category.InnerText.Trim());
			}
			foreach (XmlNode network in root.SelectNodes("rfnetworks/rfnetwork"))
			{
				info.m_rfNetworks.Add(network.InnerText.Trim());
			}
			XmlElement driver = root["driver"];
			if (driver != null)
			{
				info.m_assemblyName = XmlConvert.ToText(driver["assembly"]).Trim();
				info.m_driverClass = XmlConvert.ToText(driver["class"]).Trim();
			}
			info.m_defaultConfig = root["config"];
			foreach (XmlNode connection in root.SelectNodes("connections/connection"))
			{
				ConnectionDefinition definition = ConnectionDefinition.FromXml((XmlElement)connection);
				if (definition != null)
				{
					info.m_connections.Add(definition);
				}
			}
			info.m_xml = root.OuterXml;
			return info;
		}
	}

	/// <summary>
	/// A proxy's driver file (type "proxy").
	/// </summary>
	public class ProxyConfigInfo : ConfigInfo
	{
	}

	/// <summary>
	/// A protocol driver's file (type "protocol"); adding it adds its proxies too.
	/// </summary>
	public class ProtocolConfigInfo : ConfigInfo
	{
		private readonly List<ProxyRef> m_proxies = new List<ProxyRef>();

		public List<ProxyRef> Proxies
		{
			get { return m_proxies; }
		}
	}

	/// <summary>
	/// A driver file that is protocol and proxy in one (type "combo", "device" or "controller"):
	/// adding it adds a protocol device and one proxy, both with this file and one driver.
	/// </summary>
	public class ComboConfigInfo : ConfigInfo
	{
	}

	/// <summary>
	/// A proxy named by a protocol driver file: the proxy's driver file name.
	/// </summary>
	public class ProxyRef
	{
		public ProxyRef(string proxyName)
		{
			ProxyName = proxyName;
		}

		public string ProxyName { get; private set; }
	}
}
