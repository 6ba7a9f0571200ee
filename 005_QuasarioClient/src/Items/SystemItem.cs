using System;
using System.Drawing;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml;

using Quasario.Client.Logger;
using Quasario.Designer.Interfaces;

namespace Quasario.Client
{
	/// <summary>
	/// One item of the project tree as the Director keeps it (PROTOCOL.md, "The item tree"):
	/// the root, sites, buildings, floors, rooms, devices and agents. Items are made and kept in
	/// step by the ItemManager from the Director's replies and events; change them through the
	/// ItemManager (RenameItem, MoveItem, RemoveItem, ...), which asks the Director.
	/// An item with a driver file (ConfigDataFile, name.c4i) gets its driver on first use of Driver.
	/// </summary>
	public partial class SystemItem
	{
		private static readonly IConfiguredLogger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		private readonly ItemManager m_manager;
		private readonly ItemList m_children = new ItemList();
		private readonly object m_driverLock = new object();
		private int m_id;
		private int m_type;
		private string m_name = "";
		private SystemItem m_parent;
		private string m_configDataFile = "";
		private string m_model = "";
		private string m_manufacturer = "";
		private string m_deviceType = "";
		private XmlElement m_itemData;
		private XmlElement m_state;
		private IDriver m_driver;
		private bool m_driverTried;
		private Image m_smallImage;
		private Image m_largeImage;

		internal SystemItem(ItemManager manager, int type)
		{
			m_manager = manager;
			m_type = type;
		}

		internal ItemManager Manager
		{
			get { return m_manager; }
		}

		/// <summary>
		/// Reads the item's own fields from an &lt;item&gt; element (not its subitems).
		/// </summary>
		internal virtual void Update(XmlElement node)
		{
			m_id = XmlConvert.ToInt(node["id"]);
			m_name = XmlConvert.ToText(node["name"]);
			m_type = XmlConvert.ToInt(node["type"]);
			if (node["c4i"] != null)
			{
				m_configDataFile = XmlConvert.ToText(node["c4i"]).Trim();
			}
			m_model = XmlConvert.ToText(node["model"]);
			m_manufacturer = XmlConvert.ToText(node["manufacturer"]);
			m_deviceType = XmlConvert.ToText(node["devicetype"]);
			m_itemData = Copy(node["itemdata"], "itemdata");
			m_state = Copy(node["state"], "state");
			m_smallImage = null;
			m_largeImage = null;
		}

		private static XmlElement Copy(XmlElement element, string name)
		{
			XmlDocument doc = new XmlDocument();
			if (element == null)
			{
				return (XmlElement)doc.AppendChild(doc.CreateElement(name));
			}
			return (XmlElement)doc.AppendChild(doc.ImportNode(element, true));
		}

		#region Tree

		public int ID
		{
			get { return m_id; }
		}

		/// <summary>
		/// The id the Director sends device traffic to; the item's ID.
		/// </summary>
		public int DeviceID
		{
			get { return m_id; }
		}

		/// <summary>
		/// The Director's item type: 1 root, 2 site, 3 building, 4 floor, 5 protocol device,
		/// 6 device, 7 proxy device, 8 room, 9 agent, 10 controller.
		/// </summary>
		public int Type
		{
			get { return m_type; }
		}

		public string Name
		{
			get { return m_name; }
		}

		public SystemItem Parent
		{
			get { return m_parent; }
			internal set { m_parent = value; }
		}

		/// <summary>
		/// The items right under this one, in the Director's order.
		/// </summary>
		public ItemList Children
		{
			get { return m_children; }
		}

		/// <summary>
		/// The item shown for this one in lists and trees; the item itself, or for a protocol
		/// device its primary proxy.
		/// </summary>
		public virtual SystemItem DisplayItem
		{
			get { return this; }
		}

		/// <summary>
		/// The kind of item as shown to the user: "Project", "Site", "Room", "Device", ...
		/// </summary>
		public virtual string GetDeviceTypeString()
		{
			return "Item";
		}

		public override string ToString()
		{
			return m_name;
		}

		#endregion

		#region Data

		/// <summary>
		/// The driver file of the item (name.c4i), or "" when it has none.
		/// </summary>
		public string ConfigDataFile
		{
			get { return m_configDataFile; }
		}

		/// <summary>
		/// What the Director's project says about the driver file; null when the item has none or
		/// the file is not installed.
		/// </summary>
		public ConfigInfo ConfigInfo
		{
			get
			{
				if (string.IsNullOrEmpty(m_configDataFile))
				{
					return null;
				}
				return m_manager.System.ConfigDataManager.GetConfigInfoByFilename(m_configDataFile);
			}
		}

		public string Model
		{
			get { return m_model.Length > 0 || ConfigInfo == null ? m_model : ConfigInfo.Model; }
		}

		public string Manufacturer
		{
			get { return m_manufacturer.Length > 0 || ConfigInfo == null ? m_manufacturer : ConfigInfo.Manufacturer; }
		}

		/// <summary>
		/// The device type name ("c4:tv"), from the project or else from the driver file.
		/// </summary>
		public string DeviceTypeName
		{
			get { return m_deviceType.Length > 0 || ConfigInfo == null ? m_deviceType : ConfigInfo.DeviceType; }
		}

		/// <summary>
		/// The item's data as the Director keeps it: the &lt;itemdata&gt; element, whose content
		/// is the driver's configuration (what IDriver.GetConfigData writes).
		/// </summary>
		public XmlElement ItemData
		{
			get { return m_itemData; }
		}

		/// <summary>
		/// The last data of the device as the Director keeps it: the &lt;state&gt; element.
		/// </summary>
		public XmlElement State
		{
			get { return m_state; }
		}

		#endregion

		#region Images

		/// <summary>
		/// The path of the small image, relative to the images folders: for a location the one
		/// stored in its item data (&lt;smallimage&gt;), for a device the one its driver file names.
		/// </summary>
		public virtual string SmallImagePath
		{
			get
			{
				string path = XmlConvert.ToText(m_itemData["smallimage"]);
				if (path.Length == 0 && ConfigInfo != null)
				{
					path = ConfigInfo.SmallImagePath;
				}
				return path.Length > 0 ? path : DefaultSmallImagePath;
			}
		}

		public virtual string LargeImagePath
		{
			get
			{
				string path = XmlConvert.ToText(m_itemData["largeimage"]);
				if (path.Length == 0 && ConfigInfo != null)
				{
					path = ConfigInfo.LargeImagePath;
				}
				return path.Length > 0 ? path : DefaultLargeImagePath;
			}
		}

		protected virtual string DefaultSmallImagePath
		{
			get { return "devices_sm/device.gif"; }
		}

		protected virtual string DefaultLargeImagePath
		{
			get { return "devices_lg/device.gif"; }
		}

		public Image SmallImage
		{
			get
			{
				if (m_smallImage == null)
				{
					m_smallImage = m_manager.System.FileManager.LoadImage(SmallImagePath);
				}
				return m_smallImage;
			}
		}

		public Image LargeImage
		{
			get
			{
				if (m_largeImage == null)
				{
					m_largeImage = m_manager.System.FileManager.LoadImage(LargeImagePath);
				}
				return m_largeImage;
			}
		}

		#endregion

		#region Driver

		/// <summary>
		/// The item's driver, made from its driver file on first use (see ConfigDataManager for
		/// how); null when the item has no driver file or the driver cannot be made (logged).
		/// </summary>
		public virtual IDriver Driver
		{
			get
			{
				lock (m_driverLock)
				{
					if (m_driver == null && !m_driverTried)
					{
						m_driverTried = true;
						m_driver = m_manager.System.ConfigDataManager.CreateDriver(this);
					}
					return m_driver;
				}
			}
		}

		/// <summary>
		/// Sends a command (XML) to the device through the Director without waiting for its answer.
		/// </summary>
		public void SendToDevice(string data)
		{
			m_manager.System.Controller.PostToDevice(m_id, data);
		}

		/// <summary>
		/// Sends a command (XML) to the device through the Director and returns its answer.
		/// </summary>
		public string SendToDeviceEx(string data)
		{
			return m_manager.System.Controller.SendToDevice(m_id, data);
		}

		/// <summary>
		/// The same as SendToDeviceEx.
		/// </summary>
		public string SendToDeviceAsync(string data)
		{
			return SendToDeviceEx(data);
		}

		/// <summary>
		/// Data the Director pushed for this item (DataToUI); goes to the driver if it is made.
		/// </summary>
		internal virtual void OnDataToUI(string data)
		{
			IDriver driver = m_driver;
			if (driver != null)
			{
				driver.OnDataToUI(data);
			}
		}

		#endregion

		#region Text

		private static readonly Regex s_nameToken = new Regex(@"\bNAME\b");

		/// <summary>
		/// The text with each word NAME replaced by the item's name.
		/// </summary>
		internal string ReplaceName(string text)
		{
			return s_nameToken.Replace(text, m_name.Replace("$", "$$"));
		}

		#endregion
	}
}
