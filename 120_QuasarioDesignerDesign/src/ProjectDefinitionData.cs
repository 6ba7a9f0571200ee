/*
 * XML-serializable classes describing a project tree. ItemData holds a name, a filename and two
 * image paths, and loads each image lazily from its path. ItemFolder keeps a mixed list whose
 * element names pick the subclass. ProxyData adds a device list. DeviceData turns its configFile
 * attribute into driver data inside the setter, so deserializing a device can search local
 * configs, query the online catalogue and show a download dialog. Images may therefore arrive
 * either by path or preloaded from a driver package.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml;
using System.Xml.Serialization;
using System.Drawing;

using Quasario.Client;

namespace Quasario.Designer.Design
{
	#region ItemData
	
	/// <summary>
	/// Represents the XML data for any item in a project
	/// </summary>
	public class ItemData
	{
		#region Member Variables

		private string m_name;
		private string m_filename;
		
		/// <summary>
		/// The paths only are serialized; the Image fields stay null until the first read of
		/// SmallImage or LargeImage, unless DeviceData fills them from a package.
		/// </summary>
		private string m_smallImagePath;
		private string m_largeImagePath;
		/// <summary> The small 16x16 image for this item (null until the image path is set) </summary>
		internal Image m_smallImage;
		/// <summary> The large 32x32 image for this item (null until the image path is set) </summary>
		internal Image m_largeImage;
		
		#endregion

		//================
		// Constructor
		
		/// <summary>
		/// Declare our constructor so it's provided and no constructor attributes are serialized.
		/// </summary>
		public ItemData()
		{
		}

		//================
		// Properties
		
		[XmlAttribute("name")]
		public string Name
		{
			get { return m_name; }
			set { m_name = value; }
		}

		[XmlAttribute("filename")]
		public string Filename
		{
			get { return m_filename; }
			set { m_filename = value; }
		}

		[XmlAttribute("smallImage")]
		public string SmallImagePath
		{
			get { return m_smallImagePath; }
			set { m_smallImagePath = value; }
		}

		public Image SmallImage
		{
			get
			{
				// Loaded once and cached, so changing SmallImagePath later does not reload the
				// image while the cached one is non-null.
				if (m_smallImage == null)
				{
					m_smallImage = C4System.Instance.FileManager.LoadImage(m_smallImagePath, false, "");
				}
				
				return m_smallImage;
			}
		}

		[XmlAttribute("largeImage")]
		public string LargeImagePath
		{
			get { return m_largeImagePath; }
			set { m_largeImagePath = value; }
		}

		public Image LargeImage
		{
			get
			{
				if (m_largeImage == null)
				{
					// Same caching as SmallImage; an image preloaded from a package skips this
					// load entirely.
					m_largeImage = C4System.Instance.FileManager.LoadImage(m_largeImagePath, false, "");
				}
				
				return m_largeImage;
			}
		}
	}
	
	#endregion

	#region ItemFolder

	/// <summary>
	/// Represents a folder of items in the project
	/// </summary>
	[XmlRoot("items")]
	public class ItemFolder : ItemData
	{
		//================
		// Member Variables
		
		private ArrayList m_children = new ArrayList();

		//================
		// Constructor
		
		/// <summary>
		/// Declare our constructor so it's provided and no constructor attributes are serialized.
		/// </summary>
		public ItemFolder()
		{
		}

		//================
		// Properties
		
		[
		XmlElement("version", typeof(VersionData)),
		XmlElement("site", typeof(SiteData)),
		XmlElement("building", typeof(BuildingData)),
		XmlElement("floor", typeof(FloorData)),
		XmlElement("room", typeof(RoomData)),
		XmlElement("proxy", typeof(ProxyData)),
		XmlElement("folder", typeof(ItemFolder))
		]
		public ArrayList Children
		{
			// The element name picks the type on reading, so a "room" element becomes a RoomData
			// and a nested "folder" becomes another ItemFolder; document order is kept in the
			// list.
			get { return m_children; }
			set { m_children = value; }
		}
	}
	
	#endregion
	
	#region VersionData
	
	public class VersionData : ItemData
	{
		//================
		// Member Variables
		
		string m_value;
		
		//================
		// Properties
		
		[XmlAttribute("value")]
		public string Value
		{
			get { return m_value; }
			set
			{
				m_value = value;
				// Each assignment of Value also sets Name to "Version", overwriting any name read
				// before it.
				Name = "Version";
			}
		}
	}
	
	#endregion
	
	#region SiteData
	/// <summary>
	/// Site, building, floor and room carry no extra data; they exist so each element name maps to
	/// its own type.
	/// </summary>
	public class SiteData : ItemData
	{
	}
	#endregion
	
	#region BuildingData
	public class BuildingData : ItemData
	{
	}
	#endregion
	
	#region FloorData
	public class FloorData : ItemData
	{
	}
	#endregion
	
	#region RoomData
	public class RoomData : ItemData
	{
	}
	#endregion
	
	#region DeviceData
	
	/// <summary>
	/// Represents the XML data for a device in a project
	/// </summary>
	public class DeviceData : ItemData
	{
		//================
		// Member Variables
		
		private string m_appversion = "0.0.0.0";
		/// <summary>
		/// Null when no config was resolved; ConfigFile then falls back to m_requestedConfigFile.
		/// </summary>
		private ConfigInfo m_configInfo;
		/// <summary>
		/// True when the driver came from the online catalogue rather than a local config;
		/// m_fileMissing is true when neither source knew the file.
		/// </summary>
		private bool m_online;
		private bool m_fileMissing;
		private string m_manufacturer;
		private string m_model;
		private int m_version;
		/// <summary>
		/// Set only on the not-found path, so the reference survives a save.
		/// </summary>
		private string m_requestedConfigFile;

		private static readonly Quasario.Designer.Interfaces.IConfiguredLogger log = Quasario.Client.Logger.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
		
		//================
		// Constructor
		
		/// <summary>
		/// Declare our constructor so it's provided and no constructor attributes are serialized.
		/// </summary>
		public DeviceData()
		{
		}

		//================
		// Accessors
		
		public ControllerVersion ControllerVersion
		{
			get
			{
				return new ControllerVersion(this.m_appversion);
			}
		}

		public bool Online
		{
			get { return this.m_online; }
		}

		public bool FileMissing
		{
			get { return this.m_fileMissing; }
		}

		public string Manufacturer
		{
			get { return this.m_manufacturer; }
		}

		public string Model
		{
			get { return this.m_model; }
		}

		public int Version
		{
			get { return this.m_version; }
		}
		
		//================
		// Properties
		
		[XmlAttribute("appversion")]
		public string AppVersion
		{
			set { this.m_appversion = value; }
			get { return this.m_appversion; }
		}

		[XmlIgnore]
		public ConfigInfo ConfigInfo
		{
			get { return m_configInfo; }
			set { m_configInfo = value; }
		}

		[XmlAttribute("configFile")]
		public string ConfigFile
		{
			get
			{
				// Saving writes the resolved config path when known, otherwise the name originally
				// asked for.
				if (ConfigInfo != null)
					return ConfigInfo.Path;
				return m_requestedConfigFile;
			}
			set
			{
				// Null or empty leaves every field as it was.
				if (value == null || value == "")
					return;

                try 
                {
                    // First step: a local config with this filename.
                    m_configInfo = C4System.Instance.ConfigDataManager.GetConfigInfoByFilename(value);
                    if (m_configInfo != null)
                    {
                        Name = ConfigInfo.Name;
                        // Package-held images are read from the archive's "www/" folder, so a
                        // LargeImagePath of "img/a.png" looks for the entry "www/img/a.png". The
                        // path is still stored for saving, and the filled field stops the lazy
                        // load.
                        if (ConfigInfo.LargeImageFromC4z)
                        {
                            using (Ionic.Zip.ZipFile zip = new Ionic.Zip.ZipFile(ConfigInfo.Path))
                            {
                                String path = "www/" + ConfigInfo.LargeImagePath;
                                if (zip[path] != null)
                                {
                                    m_largeImage = ImageFrom(zip[path]);
                                }
                            }
                        }
                        LargeImagePath = ConfigInfo.LargeImagePath;
                        if (ConfigInfo.SmallImageFromC4z)
                        {
                            using (Ionic.Zip.ZipFile zip = new Ionic.Zip.ZipFile(ConfigInfo.Path))
                            {
                                String path = "www/" + ConfigInfo.SmallImagePath;
                                if (zip[path] != null)
                                {
                                    m_smallImage = ImageFrom(zip[path]);
                                }
                            }
                        }
                        SmallImagePath = ConfigInfo.SmallImagePath;

                        // Found locally, so it is neither online nor missing.
                        m_online = false;
                        m_fileMissing = false;
                    }
                    else
                    {
                        int count = 0;

                        // The catalogue query matches on filename; for a value of abc it reads
                        // filename:"abc".
                        String clause = "filename:\"" + value + "\"";
                        List<DriverItem> items = C4System.Instance.ConfigDataManager.GetDriverInfo(clause, "name,small,large,filename,manufacturer,model,version",
                            "", "", false, C4DriverType.Driver, ref count);
                        // The count arrives through the ref argument; only the first match is
                        // used.
                        if (count > 0)
                        {
                            Name = items[0].Name;
                            Filename = items[0].Filename;
                            m_manufacturer = items[0].Manufacturer;
                            m_model = items[0].Model;
                            m_version = items[0].Version;
                            m_online = true;
                            m_fileMissing = false;
                
                            DriverItem item = items[0];
                            // Do the download
                            Quasario.Designer.Controls.DownloadDriversForm download = new Quasario.Designer.Controls.DownloadDriversForm(new List<DriverItem>() { item }, C4DriverType.Driver);
                            // Modal, so reading a project blocks here until the user closes the
                            // download dialog.
                            download.ShowDialog();
                            if (download.Drivers != null)
                            {
                                // When several configs come back, the last one wins.
                                foreach (ConfigInfo ci in download.Drivers)
                                {
                                    m_configInfo = ci;
                                }
                            }
                            // These checks need the null guard because the download may produce no
                            // config, leaving ConfigInfo null and the images unset.
                            if (ConfigInfo != null && ConfigInfo.SmallImageFromC4z)
                            {
                                using (Ionic.Zip.ZipFile zip = new Ionic.Zip.ZipFile(ConfigInfo.Path))
                                {
                                    String path = "www/" + ConfigInfo.SmallImagePath;
                                    if (zip[path] != null)
                                    {
                                        m_smallImage = ImageFrom(zip[path]);
                                    }
                                }
                            }

                            if (ConfigInfo != null && ConfigInfo.LargeImageFromC4z)
                            {
                                using (Ionic.Zip.ZipFile zip = new Ionic.Zip.ZipFile(ConfigInfo.Path))
                                {
                                    String path = "www/" + ConfigInfo.LargeImagePath;
                                    if (zip[path] != null)
                                    {
                                        m_largeImage = ImageFrom(zip[path]);
                                    }
                                }
                            }

                            // Paths are updated only when the download gave a config; otherwise
                            // they keep their earlier values.
                            if (ConfigInfo != null)
                            {
                                LargeImagePath = ConfigInfo.LargeImagePath;
                                SmallImagePath = ConfigInfo.SmallImagePath;
                            }

                            download.Dispose();
                        }
                        else
                        {
                            // Known nowhere: the requested name stands in as name and filename,
                            // and the missing-device icons are shown.
                            Name = value;
                            Filename = value;
                            m_requestedConfigFile = value;
                            LargeImagePath = "devices_lg\\cmp_ico32_missing.gif";
                            SmallImagePath = "devices_sm\\cmp_ico16_missing.gif";
                            m_online = false;
                            m_fileMissing = true;
                        }
                    }
                }
                catch (NullReferenceException ex)
                {
                    // A NullReferenceException anywhere above is sent as a telemetry event with
                    // the device name and then swallowed, leaving the fields set before the
                    // failure. Other exceptions pass to the caller.
                    Dictionary<string, string> data = new Dictionary<string, string>()
                    {
                        { "message", ex.Message },
                        { "stack_trace", ex.StackTrace },
                        { "device_name", Name }
                    };
                    Quasario.Telemetry.Collector.RecordEvent("crash_log", data);
                }
            }
		}

		/// <summary>
		/// The image of a package entry, read into memory so that it stays usable once the package
		/// is closed.
		/// </summary>
		private static Bitmap ImageFrom(Ionic.Zip.ZipEntry entry)
		{
			System.IO.MemoryStream s = new System.IO.MemoryStream();
			entry.Extract(s);
			// Extract leaves the stream at its end, so it must be rewound before the Bitmap reads
			// it. The stream stays open because the Bitmap keeps reading from it.
			s.Position = 0;
			return new Bitmap(s);
		}
	}
	
	#endregion

	#region ProxyData

	/// <summary>
	/// Represents a device in the project that has binding info
	/// </summary>
	public class ProxyData : DeviceData
	{
		//================
		// Member Variables
		
		private ArrayList m_children = new ArrayList();

		//================
		// Properties

		[XmlElement("device", typeof(DeviceData))]
		public ArrayList Devices
		{
			// Devices and Children return the same list. The serializer reads and writes "device"
			// elements through this getter and fills the existing list, since there is no setter.
			get { return m_children; }
		}

		[XmlIgnore]
		public ArrayList Children
		{
			get { return m_children; }
			// Replacing the list here also changes what Devices serializes.
			set { m_children = value; }
		}
	}
	
	#endregion
}
