// More of the driver file (name.c4i) format, besides the elements ConfigInfo.cs lists; all
// optional:
//     <version>12</version>                  the driver file's version, a whole number (0 when missing)
//     <minimum_os_version>2.9.0</minimum_os_version>   the oldest controller version it runs on
//     <creator>Quasario</creator>            who wrote it
//     <created>01/02/2020 10:00</created>    when it was made (any date format .NET reads)
//     <modified>01/02/2021 10:00</modified>  when it was changed last
//     <control>ir</control>                  how it controls the device (ir, serial, ip, ...)
//     <certified>true</certified>
//     <replaces><replace>old.c4i</replace></replaces>   the driver files it replaces
// A driver file of type "agent" describes an agent (DriverType agent); any other a driver.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Quasario.Client
{
	/// <summary>
	/// Whether a driver file describes a driver or an agent.
	/// </summary>
	public enum C4DriverType
	{
		driver = 0,
		Driver = driver,
		agent = 1,
		Agent = agent
	}

	/// <summary>
	/// Where a driver shown in a driver list comes from.
	/// </summary>
	public enum DriverView
	{
		/// <summary>Installed with the program.</summary>
		local_drivers,
		/// <summary>Added by the user (or downloaded).</summary>
		my_drivers,
		/// <summary>Offered by the online driver service.</summary>
		online_drivers
	}

	public partial class ConfigInfo
	{
		private int m_version;
		private string m_minimumOSVersion = "";
		private string m_creator = "";
		private string m_controlMethod = "";
		private bool m_certified;
		private DateTime m_created;
		private DateTime m_modified;
		private C4DriverType m_driverType = C4DriverType.driver;
		private readonly List<string> m_replaces = new List<string>();
		private bool m_detailsRead;

		private void ReadDetails()
		{
			if (m_detailsRead)
			{
				return;
			}
			m_detailsRead = true;
			if (string.IsNullOrEmpty(m_xml))
			{
				return;
			}
			XmlDocument doc = new XmlDocument();
			try
			{
				doc.LoadXml(m_xml);
			}
			catch (XmlException)
			{
				return;
			}
			XmlElement root = doc.DocumentElement;
			int.TryParse(XmlConvert.ToText(root["version"]).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out m_version);
			m_minimumOSVersion = XmlConvert.ToText(root["minimum_os_version"]).Trim();
			m_creator = XmlConvert.ToText(root["creator"]).Trim();
			m_controlMethod = XmlConvert.ToText(root["control"]).Trim();
			m_certified = XmlConvert.ToBoolean(root["certified"]);
			DateTime.TryParse(XmlConvert.ToText(root["created"]).Trim(), CultureInfo.InvariantCulture, DateTimeStyles.None, out m_created);
			DateTime.TryParse(XmlConvert.ToText(root["modified"]).Trim(), CultureInfo.InvariantCulture, DateTimeStyles.None, out m_modified);
			if (XmlConvert.ToText(root["type"]).Trim().Equals("agent", StringComparison.OrdinalIgnoreCase))
			{
				m_driverType = C4DriverType.agent;
			}
			foreach (XmlNode replace in root.SelectNodes("replaces/replace"))
			{
				if (replace.InnerText.Trim().Length > 0)
				{
					m_replaces.Add(replace.InnerText.Trim());
				}
			}
		}

		/// <summary>
		/// The driver file's version; 0 when it gives none.
		/// </summary>
		public int Version
		{
			get { ReadDetails(); return m_version; }
		}

		/// <summary>
		/// The oldest controller version the driver runs on; "" for any.
		/// </summary>
		public string MinimumOSVersion
		{
			get { ReadDetails(); return m_minimumOSVersion; }
		}

		public string Creator
		{
			get { ReadDetails(); return m_creator; }
		}

		public string ControlMethod
		{
			get { ReadDetails(); return m_controlMethod; }
		}

		public bool Certified
		{
			get { ReadDetails(); return m_certified; }
		}

		/// <summary>
		/// When the driver file was made; its file's time when it does not say.
		/// </summary>
		public DateTime Created
		{
			get
			{
				ReadDetails();
				return m_created != DateTime.MinValue || string.IsNullOrEmpty(m_path) || !System.IO.File.Exists(m_path) ? m_created : System.IO.File.GetCreationTime(m_path);
			}
		}

		/// <summary>
		/// When the driver file was changed last; its file's time when it does not say.
		/// </summary>
		public DateTime Modified
		{
			get
			{
				ReadDetails();
				return m_modified != DateTime.MinValue || string.IsNullOrEmpty(m_path) || !System.IO.File.Exists(m_path) ? m_modified : System.IO.File.GetLastWriteTime(m_path);
			}
		}

		public C4DriverType DriverType
		{
			get { ReadDetails(); return m_driverType; }
		}

		/// <summary>
		/// The driver files this one replaces.
		/// </summary>
		public List<string> Replaces
		{
			get { ReadDetails(); return m_replaces; }
		}

		/// <summary>
		/// Where the driver list shows the driver from; the user's folder or the program's, by
		/// the file's place, unless set.
		/// </summary>
		public DriverView View
		{
			get
			{
				if (m_view.HasValue)
				{
					return m_view.Value;
				}
				return !string.IsNullOrEmpty(m_path) && m_path.StartsWith(System.IO.Path.GetFullPath(FileManager.UserConfigDataLocation), StringComparison.OrdinalIgnoreCase)
					? DriverView.my_drivers : DriverView.local_drivers;
			}
			set { m_view = value; }
		}

		private DriverView? m_view;

		/// <summary>
		/// True when the driver file is in the folder of the drivers installed with the program,
		/// which the user does not change.
		/// </summary>
		public bool ReadOnly
		{
			get { return !string.IsNullOrEmpty(m_path) && m_path.StartsWith(System.IO.Path.GetFullPath(FileManager.ConfigDataLocation), StringComparison.OrdinalIgnoreCase); }
		}

		/// <summary>
		/// True when the large image is read from inside a packed driver (.c4z); driver files
		/// (.c4i) keep their images in the images folders, so false.
		/// </summary>
		public bool LargeImageFromC4z
		{
			get { return IsPacked && !string.IsNullOrEmpty(m_largeImagePath); }
		}

		public bool SmallImageFromC4z
		{
			get { return IsPacked && !string.IsNullOrEmpty(m_smallImagePath); }
		}

		private bool IsPacked
		{
			get { return m_path.EndsWith(".c4z", StringComparison.OrdinalIgnoreCase); }
		}

		/// <summary>
		/// True for a driver file that was read (ReloadConfigInfo's answer tested as a success).
		/// </summary>
		public static implicit operator bool(ConfigInfo info)
		{
			return info != null;
		}
	}

	/// <summary>
	/// A driver as the controller or the online driver service lists it.
	/// </summary>
	public class DriverItem
	{
		public DriverItem()
		{
			Name = Filename = Manufacturer = Model = "";
		}

		/// <summary>
		/// The driver of a driver file, at the given version (0: the file's own).
		/// </summary>
		public DriverItem(ConfigInfo info, int version) : this()
		{
			if (info != null)
			{
				Name = info.Name;
				Filename = info.Filename;
				Manufacturer = info.Manufacturer;
				Model = info.Model;
				DriverType = info.DriverType;
			}
			Version = version != 0 || info == null ? version : info.Version;
		}

		public string Name { get; set; }
		public string Filename { get; set; }
		public string Manufacturer { get; set; }
		public string Model { get; set; }
		public int Version { get; set; }
		public C4DriverType DriverType { get; set; }

		public override string ToString()
		{
			return Name;
		}
	}
}
