using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml;

using Quasario.Client.Logger;
using Quasario.Designer.Interfaces;

namespace Quasario.Client
{
	/// <summary>
	/// The project's item tree, kept in step with the Director: read whole with GetItems (on
	/// connecting and Refresh), then changed by the Director's events (ItemAdded, ItemChanged,
	/// ItemMoved, ItemRemoved), which C4System passes on as its own events. Changes asked for
	/// here go to the Director; each returns once the Director's events for it are in the tree.
	/// </summary>
	public partial class ItemManager
	{
		private static readonly IConfiguredLogger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		internal const int TYPE_ROOT = 1;
		internal const int TYPE_SITE = 2;
		internal const int TYPE_BUILDING = 3;
		internal const int TYPE_FLOOR = 4;
		internal const int TYPE_PROTOCOL = 5;
		internal const int TYPE_DEVICE = 6;
		internal const int TYPE_PROXY = 7;
		internal const int TYPE_ROOM = 8;
		internal const int TYPE_AGENT = 9;
		internal const int TYPE_CONTROLLER = 10;

		private readonly C4System m_system;
		private readonly object m_lock = new object();
		private readonly Dictionary<int, SystemItem> m_items = new Dictionary<int, SystemItem>();
		private SystemRoot m_root;

		internal ItemManager(C4System system)
		{
			m_system = system;
		}

		internal C4System System
		{
			get { return m_system; }
		}

		/// <summary>
		/// Held while the tree changes; lock it to read several items consistently.
		/// </summary>
		public object SyncRoot
		{
			get { return m_lock; }
		}

		internal SystemRoot Root
		{
			get { return m_root; }
		}

		/// <summary>
		/// Set while a wizard adds items, for views that hold back their updates meanwhile.
		/// </summary>
		public bool WizardRunning { get; set; }

		#region Keeping in step with the Director

		private SystemItem CreateItem(int type)
		{
			switch (type)
			{
				case TYPE_ROOT: return new SystemRoot(this);
				case TYPE_SITE: return new Site(this);
				case TYPE_BUILDING: return new Building(this);
				case TYPE_FLOOR: return new Floor(this);
				case TYPE_ROOM: return new Room(this);
				case TYPE_PROTOCOL: return new ProtocolDevice(this);
				case TYPE_PROXY: return new ProxyDevice(this);
				case TYPE_AGENT: return new SystemAgent(this);
				case TYPE_CONTROLLER: return new ControllerDevice(this);
				case TYPE_DEVICE: return new Device(this, TYPE_DEVICE);
				default: return new SystemItem(this, type);
			}
		}

		/// <summary>
		/// Takes the whole tree from a GetItems reply (&lt;systemitems&gt;). Items that still exist
		/// keep their objects (and drivers); the others are dropped.
		/// </summary>
		internal void Load(XmlElement systemItems)
		{
			lock (m_lock)
			{
				Dictionary<int, SystemItem> old = new Dictionary<int, SystemItem>(m_items);
				m_items.Clear();
				m_root = null;
				XmlElement rootNode = systemItems != null ? systemItems["item"] : null;
				if (rootNode != null)
				{
					m_root = Build(rootNode, null, old) as SystemRoot;
					if (m_root == null)
					{
						log.Error("The Director's item tree does not start with the project item");
					}
				}
				Monitor.PulseAll(m_lock);
			}
		}

		private SystemItem Build(XmlElement node, SystemItem parent, Dictionary<int, SystemItem> old)
		{
			int id = XmlConvert.ToInt(node["id"]);
			int type = XmlConvert.ToInt(node["type"]);
			SystemItem item;
			if (!old.TryGetValue(id, out item) || item.Type != type)
			{
				item = CreateItem(type);
			}
			item.Update(node);
			item.Parent = parent;
			item.Children.Clear();
			m_items[id] = item;
			XmlElement subItems = node["subitems"];
			if (subItems != null)
			{
				foreach (XmlNode child in subItems.ChildNodes)
				{
					XmlElement childNode = child as XmlElement;
					if (childNode != null && childNode.Name == "item")
					{
						item.Children.Add(Build(childNode, item, old));
					}
				}
			}
			return item;
		}

		private void Forget(SystemItem item)
		{
			m_items.Remove(item.ID);
			foreach (SystemItem child in item.Children)
			{
				Forget(child);
			}
		}

		/// <summary>
		/// ItemAdded: &lt;item&gt;; returns the new item, or null when its parent is unknown.
		/// </summary>
		internal SystemItem ApplyAdded(XmlElement node)
		{
			lock (m_lock)
			{
				SystemItem parent;
				if (node == null || !m_items.TryGetValue(XmlConvert.ToInt(node["parentid"]), out parent))
				{
					return null;
				}
				SystemItem existing;
				if (m_items.TryGetValue(XmlConvert.ToInt(node["id"]), out existing))
				{
					return null;
				}
				SystemItem item = Build(node, parent, new Dictionary<int, SystemItem>());
				parent.Children.Add(item);
				Monitor.PulseAll(m_lock);
				return item;
			}
		}

		/// <summary>
		/// ItemChanged: &lt;item&gt;; returns the changed item, or null when it is unknown.
		/// </summary>
		internal SystemItem ApplyChanged(XmlElement node)
		{
			lock (m_lock)
			{
				SystemItem item;
				if (node == null || !m_items.TryGetValue(XmlConvert.ToInt(node["id"]), out item))
				{
					return null;
				}
				item.Update(node);
				Monitor.PulseAll(m_lock);
				return item;
			}
		}

		/// <summary>
		/// ItemMoved: the item goes last under its new parent.
		/// </summary>
		internal SystemItem ApplyMoved(int id, int parentId, out SystemItem oldParent)
		{
			lock (m_lock)
			{
				oldParent = null;
				SystemItem item, parent;
				if (!m_items.TryGetValue(id, out item) || !m_items.TryGetValue(parentId, out parent))
				{
					return null;
				}
				oldParent = item.Parent;
				if (oldParent != null)
				{
					oldParent.Children.Remove(item);
				}
				parent.Children.Add(item);
				item.Parent = parent;
				Monitor.PulseAll(m_lock);
				return item;
			}
		}

		/// <summary>
		/// ItemRemoved: the item and everything under it leave the tree.
		/// </summary>
		internal SystemItem ApplyRemoved(int id)
		{
			lock (m_lock)
			{
				SystemItem item;
				if (!m_items.TryGetValue(id, out item))
				{
					return null;
				}
				if (item.Parent != null)
				{
					item.Parent.Children.Remove(item);
				}
				Forget(item);
				Monitor.PulseAll(m_lock);
				return item;
			}
		}

		#endregion

		#region Finding items

		public SystemItem ItemFromID(int id)
		{
			lock (m_lock)
			{
				SystemItem item;
				return m_items.TryGetValue(id, out item) ? item : null;
			}
		}

		public Device DeviceFromID(int id)
		{
			return ItemFromID(id) as Device;
		}

		public Room RoomFromID(int id)
		{
			return ItemFromID(id) as Room;
		}

		public SystemAgent AgentFromID(int id)
		{
			return ItemFromID(id) as SystemAgent;
		}

		/// <summary>
		/// The first item with that name, in tree order; null when there is none.
		/// </summary>
		public SystemItem ItemFromName(string name)
		{
			foreach (SystemItem item in GetAllItems())
			{
				if (item.Name == name)
				{
					return item;
				}
			}
			return null;
		}

		/// <summary>
		/// The item and everything under it that is a T, in tree order.
		/// </summary>
		private ItemList<T> Collect<T>(SystemItem top, Predicate<T> match) where T : SystemItem
		{
			ItemList<T> list = new ItemList<T>();
			if (top == null)
			{
				return list;
			}
			lock (m_lock)
			{
				Stack<SystemItem> stack = new Stack<SystemItem>();
				stack.Push(top);
				while (stack.Count > 0)
				{
					SystemItem item = stack.Pop();
					T typed = item as T;
					if (typed != null && (match == null || match(typed)))
					{
						list.Add(typed);
					}
					for (int i = item.Children.Count - 1; i >= 0; i--)
					{
						stack.Push((SystemItem)item.Children[i]);
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Every item of the project, the root first, in tree order.
		/// </summary>
		public ItemList<SystemItem> GetAllItems()
		{
			return Collect<SystemItem>(m_root, null);
		}

		/// <summary>
		/// Every device of the project (protocol devices, devices, proxies and controllers), a
		/// combo once: its proxy, in its room, stands for its protocol device (StandingForThemselves).
		/// </summary>
		public ItemList<Device> GetAllDevices()
		{
			return StandingForThemselves(Collect<Device>(m_root, null));
		}

		/// <summary>
		/// The devices at any depth under the item.
		/// </summary>
		public ItemList<Device> GetDevicesInItem(SystemItem item)
		{
			return Collect<Device>(item, null);
		}

		/// <summary>
		/// The rooms at any depth under the item, the item itself when it is a room.
		/// </summary>
		public ItemList<Room> GetRoomsInItem(SystemItem item)
		{
			return Collect<Room>(item, null);
		}

		/// <summary>
		/// The devices without the protocol devices that share their proxies' driver files and
		/// drivers (combos'): the proxy stands for it where devices are looked for (all, or by driver
		/// file, type or category). Not called under the tree's lock, as it reads the bindings.
		/// </summary>
		private static ItemList<Device> StandingForThemselves(ItemList<Device> devices)
		{
			ItemList<Device> result = new ItemList<Device>();
			foreach (Device device in devices)
			{
				ProtocolDevice protocol = device as ProtocolDevice;
				if (protocol == null || !protocol.SharesProxyDriver)
				{
					result.Add(device);
				}
			}
			return result;
		}

		private static string TypeOf(Device device)
		{
			string file = device.ConfigDataFile;
			if (file.EndsWith(".c4i", StringComparison.OrdinalIgnoreCase))
			{
				file = file.Substring(0, file.Length - 4);
			}
			return file;
		}

		/// <summary>
		/// The devices of a type: the driver file name without ".c4i" ("tv" for tv.c4i) or the
		/// device type name, either in any letter case.
		/// </summary>
		public DeviceList GetDevicesOfType(string type)
		{
			return GetDevicesOfType(new string[] { type });
		}

		public DeviceList GetDevicesOfType(string[] types)
		{
			return new DeviceList(StandingForThemselves(Collect<Device>(m_root, delegate(Device device)
			{
				string type = TypeOf(device);
				foreach (string wanted in types)
				{
					if (string.Equals(type, wanted, StringComparison.OrdinalIgnoreCase) ||
						(wanted.Length > 0 && string.Equals(device.DeviceTypeName, wanted, StringComparison.OrdinalIgnoreCase)))
					{
						return true;
					}
				}
				return false;
			})));
		}

		/// <summary>
		/// The devices whose driver file is the one named ("tv.c4i"), in any letter case.
		/// </summary>
		public List<Device> GetDevicesByFilename(string filename)
		{
			return GetDevicesByFilenames(new string[] { filename });
		}

		public List<Device> GetDevicesByFilenames(IEnumerable<string> filenames)
		{
			List<string> names = new List<string>(filenames);
			return new List<Device>(StandingForThemselves(Collect<Device>(m_root, delegate(Device device)
			{
				foreach (string name in names)
				{
					if (string.Equals(device.ConfigDataFile, name, StringComparison.OrdinalIgnoreCase))
					{
						return true;
					}
				}
				return false;
			})));
		}

		/// <summary>
		/// The devices whose driver file lists the category ("Lighting", "Controllers", ...).
		/// Controllers are always in "Controllers".
		/// </summary>
		public ItemList<Device> GetDevicesFromCategory(string category)
		{
			return StandingForThemselves(Collect<Device>(m_root, delegate(Device device)
			{
				if (device is ControllerDevice && string.Equals(category, "Controllers", StringComparison.OrdinalIgnoreCase))
				{
					return true;
				}
				ConfigInfo info = device.ConfigInfo;
				if (info != null)
				{
					foreach (string one in info.Categories)
					{
						if (string.Equals(one, category, StringComparison.OrdinalIgnoreCase))
						{
							return true;
						}
					}
				}
				return false;
			}));
		}

		/// <summary>
		/// The project's controllers (type 10, or devices whose driver file says controller).
		/// </summary>
		public List<Device> GetAllControllerDevices()
		{
			return new List<Device>(StandingForThemselves(Collect<Device>(m_root, delegate(Device device)
			{
				return device is ControllerDevice || (device.ConfigInfo != null && device.ConfigInfo.IsController);
			})));
		}

		/// <summary>
		/// The text with each word NAME replaced by the name of the item with that id; the text
		/// unchanged when there is no such item.
		/// </summary>
		public string ReplaceText(int deviceId, string text)
		{
			if (string.IsNullOrEmpty(text))
			{
				return text;
			}
			SystemItem item = ItemFromID(deviceId);
			return item != null ? item.ReplaceName(text) : text;
		}

		#endregion

		#region Agents

		/// <summary>
		/// The project's agents, loaded or not.
		/// </summary>
		public SystemAgentList Agents
		{
			get { return new SystemAgentList(Collect<SystemAgent>(m_root, null)); }
		}

		/// <summary>
		/// The project's agents that are loaded.
		/// </summary>
		public List<SystemAgent> LoadedAgents
		{
			get { return new List<SystemAgent>(Collect<SystemAgent>(m_root, delegate(SystemAgent agent) { return agent.Loaded; })); }
		}

		/// <summary>
		/// The agent with that name (the item's name, or its loaded agent's name); null when none.
		/// </summary>
		public SystemAgent GetAgentByName(string name)
		{
			foreach (SystemAgent agent in Agents)
			{
				if (agent.Name == name || (agent.Agent != null && agent.Agent.Name == name))
				{
					return agent;
				}
			}
			return null;
		}

		/// <summary>
		/// The agents whose assembly is the one named ("cylazo" or "cylazo.dll"), in any letter case.
		/// </summary>
		public IEnumerable<SystemAgent> GetAgentsByFilename(string filename)
		{
			if (filename.EndsWith(".dll", StringComparison.OrdinalIgnoreCase))
			{
				filename = filename.Substring(0, filename.Length - 4);
			}
			List<SystemAgent> found = new List<SystemAgent>();
			foreach (SystemAgent agent in Agents)
			{
				if (string.Equals(agent.AssemblyName, filename, StringComparison.OrdinalIgnoreCase))
				{
					found.Add(agent);
				}
			}
			return found;
		}

		/// <summary>
		/// Loads the agent's assembly and makes its IAgent (see ConfigDataManager); true when the
		/// agent is loaded afterwards.
		/// </summary>
		public bool LoadAgent(SystemAgent agent)
		{
			if (agent == null)
			{
				return false;
			}
			if (!agent.Loaded)
			{
				IAgent made = m_system.ConfigDataManager.CreateAgent(agent);
				if (made != null)
				{
					agent.SetAgent(made);
					m_system.OnItemChanged(agent);
				}
			}
			return agent.Loaded;
		}

		#endregion

		#region Changing the project

		/// <summary>
		/// Asks the Director to add an item and returns it once it is in the tree.
		/// </summary>
		private SystemItem AddItem(SystemItem parent, int type, string name, string c4i)
		{
			if (parent == null)
			{
				throw new ArgumentNullException("parent");
			}
			XmlElement reply = m_system.Controller.Request("AddItem",
				C4SoapParam.Int("parentid", parent.ID),
				C4SoapParam.Int("type", type),
				C4SoapParam.String("name", name),
				C4SoapParam.String("c4i", c4i ?? ""));
			int id = XmlConvert.ToInt(reply["id"]);
			m_system.Controller.Sync();
			SystemItem item = ItemFromID(id);
			if (item == null)
			{
				throw new C4SoapException(string.Format("The Director added item {0} but did not report it", id));
			}
			return item;
		}

		/// <summary>
		/// Stores a location's images in its item data (&lt;smallimage&gt;, &lt;largeimage&gt;).
		/// </summary>
		private void SetImages(SystemItem item, string largeImage, string smallImage)
		{
			if (string.IsNullOrEmpty(largeImage) && string.IsNullOrEmpty(smallImage))
			{
				return;
			}
			StringBuilder data = new StringBuilder();
			using (XmlWriter writer = XmlWriter.Create(data, FragmentSettings))
			{
				if (!string.IsNullOrEmpty(smallImage))
				{
					writer.WriteElementString("smallimage", smallImage);
				}
				if (!string.IsNullOrEmpty(largeImage))
				{
					writer.WriteElementString("largeimage", largeImage);
				}
			}
			m_system.Controller.Request("SetItemData", C4SoapParam.Int("id", item.ID), C4SoapParam.Xml("data", data.ToString()));
			m_system.Controller.Sync();
		}

		private static XmlWriterSettings FragmentSettings
		{
			get
			{
				XmlWriterSettings settings = new XmlWriterSettings();
				settings.OmitXmlDeclaration = true;
				settings.ConformanceLevel = ConformanceLevel.Fragment;
				return settings;
			}
		}

		public Site AddSite()
		{
			return AddSite("Site", null, null);
		}

		public Site AddSite(string name, string largeImage, string smallImage)
		{
			Site site = (Site)AddItem(m_root, TYPE_SITE, name, "");
			SetImages(site, largeImage, smallImage);
			return site;
		}

		public Building AddBuilding(Site site)
		{
			return AddBuilding(site, "Building", null, null);
		}

		public Building AddBuilding(Site site, string name, string largeImage, string smallImage)
		{
			Building building = (Building)AddItem(site, TYPE_BUILDING, name, "");
			SetImages(building, largeImage, smallImage);
			return building;
		}

		public Floor AddFloor(Building building)
		{
			return AddFloor(building, "Floor", null, null);
		}

		public Floor AddFloor(Building building, string name, string largeImage, string smallImage)
		{
			Floor floor = (Floor)AddItem(building, TYPE_FLOOR, name, "");
			SetImages(floor, largeImage, smallImage);
			return floor;
		}

		public Room AddRoom(Floor floor)
		{
			return AddRoom(floor, "Room", null, null);
		}

		public Room AddRoom(Floor floor, string name, string largeImage, string smallImage)
		{
			Room room = (Room)AddItem(floor, TYPE_ROOM, name, "");
			SetImages(room, largeImage, smallImage);
			return room;
		}

		/// <summary>
		/// Adds a device made from a driver file to the room and returns it. A protocol driver
		/// file adds a protocol device with a proxy for each proxy it names; a combo file a
		/// protocol device and one proxy; both return the protocol device. The protocol device
		/// stands under the project, outside the rooms; its proxies go in the room, each bound to
		/// it (BindingManager.BindProxy). A proxy file adds a proxy alone.
		/// </summary>
		public Device AddDevice(Room room, ConfigInfo info)
		{
			List<Device> added;
			return AddDevice(room, info, null, out added);
		}

		public Device AddDevice(Room room, ConfigInfo info, ArrayList prevDepends)
		{
			List<Device> added;
			return AddDevice(room, info, prevDepends, out added);
		}

		/// <summary>
		/// As AddDevice(room, info), adding every device made to the list.
		/// </summary>
		public Device AddDevice(Room room, ConfigInfo info, ref List<Device> devices)
		{
			List<Device> added;
			Device device = AddDevice(room, info, null, out added);
			if (devices == null)
			{
				devices = new List<Device>();
			}
			devices.AddRange(added);
			return device;
		}

		/// <summary>
		/// As AddDevice(room, info); addedDevices gets every device made. prevDepends holds the
		/// driver files already added in this chain; this file is put in it.
		/// </summary>
		public Device AddDevice(Room room, ConfigInfo info, ArrayList prevDepends, out List<Device> addedDevices)
		{
			if (room == null)
			{
				throw new ArgumentNullException("room");
			}
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}
			addedDevices = new List<Device>();
			if (prevDepends != null && !prevDepends.Contains(info.Filename))
			{
				prevDepends.Add(info.Filename);
			}

			Device device;
			if (info is ProtocolConfigInfo || info is ComboConfigInfo)
			{
				device = (Device)AddItem(m_root, TYPE_PROTOCOL, info.Name, info.Filename);
				addedDevices.Add(device);
				List<string[]> proxies = new List<string[]>();
				if (info is ComboConfigInfo)
				{
					proxies.Add(new string[] { info.Name, info.Filename });
				}
				else
				{
					foreach (ProxyRef proxy in ((ProtocolConfigInfo)info).Proxies)
					{
						ConfigInfo proxyInfo = m_system.ConfigDataManager.GetConfigInfoByFilename(proxy.ProxyName);
						proxies.Add(new string[] { proxyInfo != null ? proxyInfo.Name : info.Name, proxyInfo != null ? proxyInfo.Filename : proxy.ProxyName });
					}
				}
				int bindingId = BindingManager.PROXY_BINDING;
				foreach (string[] proxy in proxies)
				{
					Device added = (Device)AddItem(room, TYPE_PROXY, proxy[0], proxy[1]);
					m_system.BindingManager.BindProxy(device.ID, bindingId++, added.ID, global::System.IO.Path.GetFileNameWithoutExtension(proxy[1]).ToUpperInvariant());
					addedDevices.Add(added);
				}
			}
			else
			{
				int type = info is ProxyConfigInfo ? TYPE_PROXY : (info.IsController ? TYPE_CONTROLLER : TYPE_DEVICE);
				device = (Device)AddItem(room, type, info.Name, info.Filename);
				addedDevices.Add(device);
			}
			return device;
		}

		public void RenameItem(SystemItem item, string name)
		{
			m_system.Controller.Request("RenameItem", C4SoapParam.Int("id", item.ID), C4SoapParam.String("name", name));
			m_system.Controller.Sync();
		}

		/// <summary>
		/// Removes the item and everything under it from the project.
		/// </summary>
		public void RemoveItem(SystemItem item)
		{
			m_system.Controller.Request("RemoveItem", C4SoapParam.Int("id", item.ID));
			m_system.Controller.Sync();
		}

		/// <summary>
		/// Moves the item under a new parent. The Director puts it last among the parent's
		/// items; before is not used.
		/// </summary>
		public void MoveItem(SystemItem item, SystemItem newParent, SystemItem before)
		{
			m_system.Controller.Request("MoveItem", C4SoapParam.Int("id", item.ID), C4SoapParam.Int("parentid", newParent.ID));
			m_system.Controller.Sync();
		}

		#endregion
	}
}
