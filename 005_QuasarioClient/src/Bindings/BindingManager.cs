using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;

using Quasario.Client.Logger;
using Quasario.Designer.Interfaces;

namespace Quasario.Client
{
	/// <summary>
	/// The project's bindings (connections between devices) and network bindings (how the
	/// Director reaches a device), kept in step with the Director. C4System.Instance.BindingManager.
	///
	/// A device's bindings are the connections its driver file lists (ConfigInfo, &lt;connections&gt;)
	/// together with the bindings the Director holds (GetBindings: links, and bindings no driver
	/// file lists); a room has six room bindings of its own (1 video selection, 2 audio selection,
	/// 3 video audio selection, 4 video audio volume, 5 audio volume, 6 on-screen selection).
	/// Connections of type 4 (network) are network bindings, whose addresses the Director holds
	/// (GetNetworkBindings).
	///
	/// Each change (Bind, UnBind, AddNetworkBinding, ...) is a request to the Director; the
	/// Director's events (BindingChanged, NetworkBindingChanged) update the model, which then
	/// raises C4System's events of the same names. A change returns once its events are in the
	/// model. Binding objects are snapshots: after a change, ask again or take the one passed
	/// with the event.
	/// </summary>
	public class BindingManager
	{
		private static readonly IConfiguredLogger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		private const int TYPE_NETWORK = 4;
		private const int TYPE_PROXY = (int)BindingType.Protocol;

		/// <summary>
		/// The first proxy binding: a protocol device provides one to each of its proxies (5001,
		/// 5002, ...), and a proxy is bound to its protocol device by its own 5001.
		/// </summary>
		internal const int PROXY_BINDING = 5001;

		/// <summary>
		/// One binding as the Director holds it.
		/// </summary>
		private class BindingRecord
		{
			internal int DeviceID;
			internal int BindingID;
			internal int Type;
			internal bool Provider;
			internal string Class = "";
			internal string Name = "";
			internal string Info = "";
			internal int Flags;
			internal readonly List<LinkRecord> Links = new List<LinkRecord>();
		}

		private class LinkRecord
		{
			internal int DeviceID;
			internal int BindingID;
			internal string Class = "";
		}

		/// <summary>
		/// The address the Director holds for a network binding.
		/// </summary>
		private class AddressRecord
		{
			internal int DeviceID;
			internal int BindingID;
			internal AddressType AddressType;
			internal string Address = "";
		}

		private static readonly ConnectionDefinition[] s_roomConnections = new ConnectionDefinition[]
		{
			RoomConnection(1, "Video Selection", "VIDEO_SELECTION"),
			RoomConnection(2, "Audio Selection", "AUDIO_SELECTION"),
			RoomConnection(3, "Video Audio Selection", "AUDIO_SELECTION"),
			RoomConnection(4, "Video Audio Volume", "AUDIO_VOLUME"),
			RoomConnection(5, "Audio Volume", "AUDIO_VOLUME"),
			RoomConnection(6, "On Screen Selection", "ONSCREEN_SELECTION")
		};

		private readonly C4System m_system;
		private readonly object m_lock = new object();
		private readonly Dictionary<long, BindingRecord> m_records = new Dictionary<long, BindingRecord>();
		private readonly Dictionary<long, AddressRecord> m_addresses = new Dictionary<long, AddressRecord>();
		// The bindings built so far, by device id; emptied by every change.
		private readonly Dictionary<int, List<Binding>> m_cache = new Dictionary<int, List<Binding>>();

		internal BindingManager(C4System system)
		{
			m_system = system;
		}

		private static ConnectionDefinition RoomConnection(int id, string name, string bindingClass)
		{
			ConnectionDefinition definition = new ConnectionDefinition();
			definition.ID = id;
			definition.Type = (int)BindingType.Room;
			definition.Name = name;
			definition.Consumer = true;
			definition.Classes.Add(bindingClass);
			return definition;
		}

		private static long Key(int deviceId, int bindingId)
		{
			return ((long)deviceId << 32) | (uint)bindingId;
		}

		#region Keeping in step with the Director

		/// <summary>
		/// Reads the bindings and network bindings again (after connecting or Refresh); empties
		/// them when not connected. A Director that cannot answer leaves them empty (logged).
		/// </summary>
		internal void Load()
		{
			XmlElement bindings = null;
			XmlElement networkBindings = null;
			if (m_system.Connected)
			{
				try
				{
					bindings = m_system.Controller.Request("GetBindings")["bindings"];
				}
				catch (C4SoapException ex)
				{
					log.Error("Unable to read the bindings", ex);
				}
				try
				{
					networkBindings = m_system.Controller.Request("GetNetworkBindings")["networkbindings"];
				}
				catch (C4SoapException ex)
				{
					log.Error("Unable to read the network bindings", ex);
				}
			}
			lock (m_lock)
			{
				m_records.Clear();
				m_addresses.Clear();
				m_cache.Clear();
				if (bindings != null)
				{
					foreach (XmlElement node in bindings.GetElementsByTagName("binding"))
					{
						BindingRecord record = ReadRecord(node);
						m_records[Key(record.DeviceID, record.BindingID)] = record;
					}
				}
				if (networkBindings != null)
				{
					foreach (XmlElement node in networkBindings.GetElementsByTagName("networkbinding"))
					{
						AddressRecord record = ReadAddress(node);
						if (record.Address.Length > 0)
						{
							m_addresses[Key(record.DeviceID, record.BindingID)] = record;
						}
					}
				}
			}
		}

		private static BindingRecord ReadRecord(XmlElement node)
		{
			BindingRecord record = new BindingRecord();
			record.DeviceID = XmlConvert.ToInt(node["deviceid"]);
			record.BindingID = XmlConvert.ToInt(node["bindingid"]);
			record.Type = XmlConvert.ToInt(node["type"]);
			record.Provider = XmlConvert.ToBoolean(node["provider"]);
			record.Class = XmlConvert.ToText(node["class"]).Trim();
			record.Name = XmlConvert.ToText(node["name"]).Trim();
			record.Flags = XmlConvert.ToInt(node["flags"]);
			record.Info = node["bindinginfo"] != null ? node["bindinginfo"].InnerXml : "";
			foreach (XmlNode child in node.ChildNodes)
			{
				XmlElement link = child as XmlElement;
				if (link != null && link.Name == "boundto")
				{
					LinkRecord linkRecord = new LinkRecord();
					linkRecord.DeviceID = XmlConvert.ToInt(link["deviceid"]);
					linkRecord.BindingID = XmlConvert.ToInt(link["bindingid"]);
					linkRecord.Class = XmlConvert.ToText(link["class"]).Trim();
					record.Links.Add(linkRecord);
				}
			}
			return record;
		}

		private static AddressRecord ReadAddress(XmlElement node)
		{
			AddressRecord record = new AddressRecord();
			record.DeviceID = XmlConvert.ToInt(node["deviceid"]);
			record.BindingID = XmlConvert.ToInt(node["bindingid"]);
			record.AddressType = ParseAddressType(XmlConvert.ToText(node["addresstype"]));
			record.Address = XmlConvert.ToText(node["address"]).Trim();
			return record;
		}

		/// <summary>
		/// A Director event, on the reader thread: takes it into the model and raises C4System's
		/// event on the UI thread.
		/// </summary>
		internal void OnDirectorEvent(XmlElement message)
		{
			switch (message.GetAttribute("name"))
			{
				case "BindingChanged":
				{
					List<long> changed = new List<long>();
					lock (m_lock)
					{
						foreach (XmlNode child in message.ChildNodes)
						{
							XmlElement node = child as XmlElement;
							if (node != null && node.Name == "binding")
							{
								BindingRecord record = ReadRecord(node);
								long key = Key(record.DeviceID, record.BindingID);
								m_records[key] = record;
								changed.Add(key);
							}
						}
						m_cache.Clear();
					}
					foreach (long key in changed)
					{
						Binding binding = GetBinding((int)(key >> 32), (int)key);
						if (binding != null)
						{
							m_system.Raise(delegate() { m_system.OnBindingChanged(binding); });
						}
					}
					break;
				}
				case "NetworkBindingChanged":
				case "DeviceUserInitiatedRemove":
				{
					XmlElement node = message["networkbinding"];
					if (node == null)
					{
						break;
					}
					AddressRecord record = ReadAddress(node);
					lock (m_lock)
					{
						long key = Key(record.DeviceID, record.BindingID);
						if (record.Address.Length > 0)
						{
							m_addresses[key] = record;
						}
						else
						{
							m_addresses.Remove(key);
						}
					}
					NetworkBinding binding = GetNetworkBinding(record.DeviceID, record.BindingID);
					if (binding == null)
					{
						binding = new NetworkBinding(record.DeviceID, record.BindingID, "", record.AddressType, record.Address, false, null);
					}
					if (message.GetAttribute("name") == "DeviceUserInitiatedRemove")
					{
						m_system.Raise(delegate() { m_system.OnDeviceUserInitiatedRemove(binding); });
					}
					m_system.Raise(delegate() { m_system.OnNetworkBindingChanged(binding); });
					break;
				}
				case "DeviceAlreadyIdentified":
				{
					int deviceId = XmlConvert.ToInt(message["deviceid"]);
					m_system.Raise(delegate() { m_system.OnDeviceAlreadyIdentified(deviceId); });
					break;
				}
			}
		}

		/// <summary>
		/// A device joined the project: its bindings come from its driver file, so the lists are
		/// made again and BindingsUpdated tells about the new ones.
		/// </summary>
		internal void OnItemAdded(SystemItem item)
		{
			lock (m_lock)
			{
				m_cache.Clear();
			}
			List<Binding> bindings = DeviceBindings(item);
			if (bindings.Count > 0)
			{
				m_system.OnBindingsUpdated(bindings.ToArray());
			}
		}

		/// <summary>
		/// An item changed: its bindings are made again on next use.
		/// </summary>
		internal void OnItemChanged(SystemItem item)
		{
			lock (m_lock)
			{
				m_cache.Clear();
			}
		}

		/// <summary>
		/// An item left the project: the Director dropped its bindings, network bindings and the
		/// links to them without events, and so does the model.
		/// </summary>
		internal void OnItemRemoved(SystemItem item)
		{
			HashSet<int> gone = C4System.SubtreeIds(item);
			lock (m_lock)
			{
				foreach (KeyValuePair<long, BindingRecord> pair in new List<KeyValuePair<long, BindingRecord>>(m_records))
				{
					if (gone.Contains(pair.Value.DeviceID))
					{
						m_records.Remove(pair.Key);
					}
					else
					{
						pair.Value.Links.RemoveAll(delegate(LinkRecord link) { return gone.Contains(link.DeviceID); });
					}
				}
				foreach (KeyValuePair<long, AddressRecord> pair in new List<KeyValuePair<long, AddressRecord>>(m_addresses))
				{
					if (gone.Contains(pair.Value.DeviceID))
					{
						m_addresses.Remove(pair.Key);
					}
				}
				m_cache.Clear();
			}
		}

		#endregion

		#region Making the bindings

		/// <summary>
		/// The connections an item's driver file lists (a room's own six), network ones included.
		/// </summary>
		private static IList<ConnectionDefinition> DefinitionsOf(SystemItem item)
		{
			if (item is Room)
			{
				return s_roomConnections;
			}
			// A combo's protocol device shares its proxy's driver file: the file's connections are the proxy's.
			ProtocolDevice protocol = item as ProtocolDevice;
			ConfigInfo info = protocol != null && protocol.SharesProxyDriver ? null : item.ConfigInfo;
			return info != null ? (IList<ConnectionDefinition>)info.Connections : new ConnectionDefinition[0];
		}

		/// <summary>
		/// The bindings of one device (not its network bindings), in driver file order, then the
		/// Director's others by id.
		/// </summary>
		private List<Binding> DeviceBindings(SystemItem item)
		{
			lock (m_lock)
			{
				List<Binding> bindings;
				if (m_cache.TryGetValue(item.ID, out bindings))
				{
					return bindings;
				}
				bindings = new List<Binding>();
				HashSet<int> defined = new HashSet<int>();
				foreach (ConnectionDefinition definition in DefinitionsOf(item))
				{
					if (definition.Type == TYPE_NETWORK || !defined.Add(definition.ID))
					{
						continue;
					}
					BindingRecord record;
					m_records.TryGetValue(Key(item.ID, definition.ID), out record);
					bindings.Add(Make(item.ID, definition, record));
				}
				List<BindingRecord> others = new List<BindingRecord>();
				foreach (BindingRecord record in m_records.Values)
				{
					if (record.DeviceID == item.ID && !defined.Contains(record.BindingID) && record.Type != TYPE_NETWORK)
					{
						others.Add(record);
					}
				}
				others.Sort(delegate(BindingRecord a, BindingRecord b) { return a.BindingID.CompareTo(b.BindingID); });
				foreach (BindingRecord record in others)
				{
					bindings.Add(Make(item.ID, null, record));
				}
				m_cache[item.ID] = bindings;
				return bindings;
			}
		}

		/// <summary>
		/// A binding from its driver file connection and the Director's record, either of which
		/// may be missing: the driver file gives kind, name, direction and classes, the Director
		/// the links, the flags and what the driver file does not give.
		/// </summary>
		private Binding Make(int deviceId, ConnectionDefinition definition, BindingRecord record)
		{
			int id = definition != null ? definition.ID : record.BindingID;
			string name = definition != null && definition.Name.Length > 0 ? definition.Name : (record != null ? record.Name : "");
			int type = definition != null && definition.Type != 0 ? definition.Type : (record != null ? record.Type : 0);
			bool consumer = definition != null ? definition.Consumer : !record.Provider;
			bool hidden = definition != null && definition.Hidden;
			BindingAttribFlags flags = record != null ? (BindingAttribFlags)record.Flags : BindingAttribFlags.None;
			List<string> classes = new List<string>();
			if (definition != null)
			{
				classes.AddRange(definition.Classes);
			}
			if (record != null && record.Class.Length > 0 && !Contains(classes, record.Class))
			{
				classes.Add(record.Class);
			}

			List<BoundBinding> links = new List<BoundBinding>();
			if (record != null)
			{
				foreach (LinkRecord link in record.Links)
				{
					links.Add(new BoundBinding(link.DeviceID, link.BindingID, LinkClasses(classes, link)));
				}
			}

			Binding binding;
			if (consumer)
			{
				binding = new ConsumerBinding(deviceId, id, name, (BindingType)type, classes, hidden, flags, links.Count > 0 ? links[0] : null);
			}
			else
			{
				binding = new ProviderBinding(deviceId, id, name, (BindingType)type, classes, hidden, flags, links);
			}
			binding.BindingInfo = record != null ? record.Info : "";
			return binding;
		}

		/// <summary>
		/// The classes two ends are bound with: the one the Director recorded for the link, else
		/// the classes both ends have.
		/// </summary>
		private List<string> LinkClasses(List<string> ownClasses, LinkRecord link)
		{
			List<string> classes = new List<string>();
			if (link.Class.Length > 0)
			{
				classes.Add(link.Class);
				return classes;
			}
			List<string> otherClasses = ClassesOf(link.DeviceID, link.BindingID);
			foreach (string one in ownClasses)
			{
				if (otherClasses.Count == 0 || Contains(otherClasses, one))
				{
					classes.Add(one);
				}
			}
			if (classes.Count == 0)
			{
				classes.AddRange(otherClasses);
			}
			return classes;
		}

		/// <summary>
		/// A binding's classes without making it: its driver file's, else the Director's.
		/// </summary>
		private List<string> ClassesOf(int deviceId, int bindingId)
		{
			List<string> classes = new List<string>();
			SystemItem item = m_system.ItemManager.ItemFromID(deviceId);
			if (item != null)
			{
				foreach (ConnectionDefinition definition in DefinitionsOf(item))
				{
					if (definition.ID == bindingId)
					{
						classes.AddRange(definition.Classes);
						break;
					}
				}
			}
			BindingRecord record;
			if (m_records.TryGetValue(Key(deviceId, bindingId), out record) && record.Class.Length > 0 && !Contains(classes, record.Class))
			{
				classes.Add(record.Class);
			}
			return classes;
		}

		private static bool Contains(IEnumerable<string> classes, string bindingClass)
		{
			foreach (string one in classes)
			{
				if (string.Equals(one, bindingClass, StringComparison.OrdinalIgnoreCase))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Every item that may have bindings: the project's items, and devices the Director holds
		/// bindings of.
		/// </summary>
		private List<SystemItem> BindingItems()
		{
			List<SystemItem> items = new List<SystemItem>();
			foreach (SystemItem item in m_system.ItemManager.GetAllItems())
			{
				if (item is Device || item is SystemAgent || item is Room)
				{
					items.Add(item);
				}
			}
			return items;
		}

		/// <summary>
		/// Every binding of the project that matches.
		/// </summary>
		private BindingList Find(Predicate<Binding> match)
		{
			BindingList list = new BindingList();
			foreach (SystemItem item in BindingItems())
			{
				foreach (Binding binding in DeviceBindings(item))
				{
					if (match(binding))
					{
						list.Add(binding);
					}
				}
			}
			return list;
		}

		#endregion

		#region Bindings

		/// <summary>
		/// The binding of a device; null when there is none.
		/// </summary>
		public Binding GetBinding(int deviceId, int bindingId)
		{
			SystemItem item = m_system.ItemManager.ItemFromID(deviceId);
			if (item == null)
			{
				return null;
			}
			foreach (Binding binding in DeviceBindings(item))
			{
				if (binding.ID == bindingId)
				{
					return binding;
				}
			}
			return null;
		}

		/// <summary>
		/// Every binding of the project, hidden ones too.
		/// </summary>
		public BindingList GetAllBindings()
		{
			return Find(delegate(Binding binding) { return true; });
		}

		/// <summary>
		/// The bindings shown for an item: its own, and for the primary proxy of a protocol device
		/// the protocol device's too (the proxy stands for it). Hidden ones only when asked.
		/// </summary>
		public BindingList GetVisibleDeviceBindings(SystemItem item)
		{
			return GetVisibleDeviceBindings(item, false);
		}

		public BindingList GetVisibleDeviceBindings(SystemItem item, bool showHidden)
		{
			BindingList list = new BindingList();
			if (item == null)
			{
				return list;
			}
			List<SystemItem> items = new List<SystemItem>();
			items.Add(item);
			ProxyDevice proxy = item as ProxyDevice;
			// A combo's protocol device has no connections of its own: its one binding is the
			// other end of the proxy's.
			if (proxy != null && proxy.ProtocolDevice != null && proxy.IsPrimaryProxy && !proxy.ProtocolDevice.SharesProxyDriver)
			{
				items.Add(proxy.ProtocolDevice);
			}
			foreach (SystemItem one in items)
			{
				foreach (Binding binding in DeviceBindings(one))
				{
					if (showHidden || !binding.Hidden)
					{
						list.Add(binding);
					}
				}
			}
			return list;
		}

		public BindingList GetVisibleDeviceBindingsById(int deviceId)
		{
			return GetVisibleDeviceBindings(m_system.ItemManager.ItemFromID(deviceId), false);
		}

		/// <summary>
		/// The outputs of the class in the project (not hidden ones unless asked).
		/// </summary>
		public BindingList GetProviderBindingsByClass(string bindingClass)
		{
			return GetProviderBindingsByClass(bindingClass, false);
		}

		public BindingList GetProviderBindingsByClass(string bindingClass, bool showHidden)
		{
			return Find(delegate(Binding binding)
			{
				return binding is ProviderBinding && (showHidden || !binding.Hidden) && Contains(binding.Classes, bindingClass);
			});
		}

		/// <summary>
		/// The outputs of the class of one device, hidden ones too.
		/// </summary>
		public BindingList GetProviderBindingsByClass(int deviceId, string bindingClass)
		{
			return OfDevice(deviceId, delegate(Binding binding) { return binding is ProviderBinding && Contains(binding.Classes, bindingClass); });
		}

		/// <summary>
		/// The inputs of the class in the project (not hidden ones unless asked).
		/// </summary>
		public BindingList GetConsumerBindingsByClass(string bindingClass)
		{
			return GetConsumerBindingsByClass(bindingClass, false);
		}

		public BindingList GetConsumerBindingsByClass(string bindingClass, bool showHidden)
		{
			return Find(delegate(Binding binding)
			{
				return binding is ConsumerBinding && (showHidden || !binding.Hidden) && Contains(binding.Classes, bindingClass);
			});
		}

		/// <summary>
		/// The inputs of the class of one device, hidden ones too.
		/// </summary>
		public BindingList GetConsumerBindingsByClass(int deviceId, string bindingClass)
		{
			return OfDevice(deviceId, delegate(Binding binding) { return binding is ConsumerBinding && Contains(binding.Classes, bindingClass); });
		}

		private BindingList OfDevice(int deviceId, Predicate<Binding> match)
		{
			BindingList list = new BindingList();
			SystemItem item = m_system.ItemManager.ItemFromID(deviceId);
			if (item != null)
			{
				foreach (Binding binding in DeviceBindings(item))
				{
					if (match(binding))
					{
						list.Add(binding);
					}
				}
			}
			return list;
		}

		private static bool IsAV(Binding binding)
		{
			return binding.IsAudio || binding.IsVideo;
		}

		/// <summary>
		/// The audio and video outputs of a device.
		/// </summary>
		public BindingList GetAVProviderBindingsByDevice(int deviceId)
		{
			return OfDevice(deviceId, delegate(Binding binding) { return binding is ProviderBinding && IsAV(binding); });
		}

		/// <summary>
		/// The audio and video inputs of a device.
		/// </summary>
		public BindingList GetAVConsumerBindingsByDevice(int deviceId)
		{
			return OfDevice(deviceId, delegate(Binding binding) { return binding is ConsumerBinding && IsAV(binding); });
		}

		/// <summary>
		/// The devices with an audio or video output, in project order.
		/// </summary>
		public ArrayList GetDevicesWithAVProviderBindings()
		{
			ArrayList devices = new ArrayList();
			foreach (SystemItem item in BindingItems())
			{
				if (item is Device && GetAVProviderBindingsByDevice(item.ID).Count > 0)
				{
					devices.Add(item);
				}
			}
			return devices;
		}

		/// <summary>
		/// The control inputs (IR, serial, relay, ...) of the project, not hidden ones.
		/// </summary>
		public BindingList GetConsumerControlBindings()
		{
			return Find(delegate(Binding binding)
			{
				return binding is ConsumerBinding && !binding.Hidden && binding.BindingType == BindingType.Control && binding.Classes.Count > 0;
			});
		}

		/// <summary>
		/// The items with an output of the class, in project order.
		/// </summary>
		public ArrayList ProvidersFromBindingClass(string bindingClass)
		{
			ArrayList items = new ArrayList();
			foreach (Binding binding in GetProviderBindingsByClass(bindingClass, true))
			{
				SystemItem item = binding.Device;
				if (item != null && !items.Contains(item))
				{
					items.Add(item);
				}
			}
			return items;
		}

		/// <summary>
		/// The protocol device a proxy is bound to: the device its proxy binding (type 2, a
		/// consumer) is bound to; 0 when it has none.
		/// </summary>
		internal int ProtocolIdOf(int proxyId)
		{
			lock (m_lock)
			{
				foreach (BindingRecord record in m_records.Values)
				{
					if (record.DeviceID == proxyId && record.Type == TYPE_PROXY && !record.Provider && record.Links.Count > 0)
					{
						return record.Links[0].DeviceID;
					}
				}
				return 0;
			}
		}

		/// <summary>
		/// The proxies bound to a protocol device's proxy bindings (type 2, providers), in the
		/// order of the bindings' ids.
		/// </summary>
		internal List<int> ProxyIdsOf(int protocolId)
		{
			List<BindingRecord> provided = new List<BindingRecord>();
			lock (m_lock)
			{
				foreach (BindingRecord record in m_records.Values)
				{
					if (record.DeviceID == protocolId && record.Type == TYPE_PROXY && record.Provider)
					{
						provided.Add(record);
					}
				}
			}
			provided.Sort(delegate(BindingRecord a, BindingRecord b) { return a.BindingID.CompareTo(b.BindingID); });
			List<int> ids = new List<int>();
			foreach (BindingRecord record in provided)
			{
				foreach (LinkRecord link in record.Links)
				{
					if (!ids.Contains(link.DeviceID))
					{
						ids.Add(link.DeviceID);
					}
				}
			}
			return ids;
		}

		/// <summary>
		/// Binds a new proxy to its protocol device: the protocol's proxy binding to the proxy's
		/// 5001, both made as proxy bindings (type 2) of the class.
		/// </summary>
		internal void BindProxy(int protocolId, int protocolBindingId, int proxyId, string bindingClass)
		{
			m_system.Controller.Request("Bind",
				C4SoapParam.Int("providerdeviceid", protocolId),
				C4SoapParam.Int("providerbinding", protocolBindingId),
				C4SoapParam.Int("consumerdeviceid", proxyId),
				C4SoapParam.Int("consumerbinding", PROXY_BINDING),
				C4SoapParam.String("class", bindingClass ?? ""),
				C4SoapParam.Int("type", TYPE_PROXY));
			m_system.Controller.Sync();
		}

		/// <summary>
		/// Binds a consumer (input) to a provider (output) with the class; a consumer bound before
		/// loses its old provider. Throws C4SoapException when the Director refuses.
		/// </summary>
		public void Bind(int providerDeviceId, int providerBindingId, int consumerDeviceId, int consumerBindingId, string bindingClass)
		{
			m_system.Controller.Request("Bind",
				C4SoapParam.Int("providerdeviceid", providerDeviceId),
				C4SoapParam.Int("providerbinding", providerBindingId),
				C4SoapParam.Int("consumerdeviceid", consumerDeviceId),
				C4SoapParam.Int("consumerbinding", consumerBindingId),
				C4SoapParam.String("class", bindingClass ?? ""));
			m_system.Controller.Sync();
		}

		/// <summary>
		/// Unbinds a binding from every binding it is bound to (for a consumer: its provider).
		/// The class is the one the caller unbinds; the Director drops the whole link.
		/// </summary>
		public void UnBind(int deviceId, int bindingId, string bindingClass)
		{
			m_system.Controller.Request("Unbind", C4SoapParam.Int("deviceid", deviceId), C4SoapParam.Int("bindingid", bindingId));
			m_system.Controller.Sync();
		}

		/// <summary>
		/// Sets a binding's flags (HDMI audio return channel) on the Director.
		/// </summary>
		public void SetBindingFlag(int deviceId, int bindingId, BindingAttribFlags flags)
		{
			Binding binding = GetBinding(deviceId, bindingId);
			m_system.Controller.Request("SetBindingFlags",
				C4SoapParam.Int("deviceid", deviceId),
				C4SoapParam.Int("bindingid", bindingId),
				C4SoapParam.Int("flags", (int)flags),
				C4SoapParam.String("provider", binding is ProviderBinding ? "True" : "False"));
			m_system.Controller.Sync();
		}

		#endregion

		#region Room bindings

		/// <summary>
		/// The device that feeds a room binding (1 video selection, 2 audio selection, 3 video
		/// audio selection, 4 video audio volume, 5 audio volume, 6 on-screen selection); null
		/// when the room binding is not bound.
		/// </summary>
		public Device GetRoomDeviceBindingByID(int roomId, int bindingId)
		{
			ConsumerBinding binding = GetBinding(roomId, bindingId) as ConsumerBinding;
			if (binding == null || binding.Provider == null)
			{
				return null;
			}
			return binding.Provider.Device as Device;
		}

		/// <summary>
		/// Binds a room binding to the device's first output of the class (one bound to the room
		/// already, else a free one, else the first); a null device unbinds the room binding.
		/// </summary>
		public void SetRoomDeviceBinding(int roomId, int bindingId, Device device, string bindingClass)
		{
			if (device == null)
			{
				ConsumerBinding binding = GetBinding(roomId, bindingId) as ConsumerBinding;
				if (binding != null && binding.Bound)
				{
					UnBind(roomId, bindingId, bindingClass);
				}
				return;
			}
			ProviderBinding chosen = null;
			foreach (ProviderBinding provider in GetProviderBindingsByClass(device.ID, bindingClass))
			{
				if (provider.Consumers != null)
				{
					foreach (BoundBinding consumer in provider.Consumers)
					{
						if (consumer.DeviceID == roomId && consumer.ID == bindingId)
						{
							return;
						}
					}
				}
				if (chosen == null || (chosen.Bound && !provider.Bound))
				{
					chosen = provider;
				}
			}
			if (chosen == null)
			{
				throw new ArgumentException(string.Format("{0} has no {1} output", device.Name, bindingClass));
			}
			SetRoomDeviceBinding(roomId, bindingId, chosen, bindingClass);
		}

		/// <summary>
		/// Binds a room binding to the output.
		/// </summary>
		public void SetRoomDeviceBinding(int roomId, int bindingId, ProviderBinding provider, string bindingClass)
		{
			if (provider == null)
			{
				SetRoomDeviceBinding(roomId, bindingId, (Device)null, bindingClass);
				return;
			}
			Bind(provider.DeviceID, provider.ID, roomId, bindingId, bindingClass);
		}

		#endregion

		#region Network bindings

		/// <summary>
		/// The kind of address a class of a network connection names ("TCP" is an IP address).
		/// </summary>
		private static AddressType AddressTypeOf(List<string> classes)
		{
			foreach (string one in classes)
			{
				string name = one.ToUpperInvariant().Replace(" ", "_");
				switch (name)
				{
					case "TCP":
					case "UDP":
					case "IP":
					case "IPADDRESS":
						return AddressType.IPAddress;
					case "RS_485":
					case "RS485":
						return AddressType.NetworkRS485;
					case "RS_232":
					case "SERIAL":
						return AddressType.Serial;
				}
				AddressType type = ParseAddressType(name);
				if (type != AddressType.Unknown)
				{
					return type;
				}
			}
			return AddressType.Unknown;
		}

		private static AddressType ParseAddressType(string text)
		{
			text = (text ?? "").Trim();
			int number;
			if (int.TryParse(text, out number))
			{
				return (AddressType)number;
			}
			foreach (string name in Enum.GetNames(typeof(AddressType)))
			{
				if (string.Equals(name, text, StringComparison.OrdinalIgnoreCase))
				{
					return (AddressType)Enum.Parse(typeof(AddressType), name);
				}
			}
			return AddressType.Unknown;
		}

		/// <summary>
		/// The network bindings of an item: its driver file's network connections, with the
		/// addresses the Director holds, and addresses the Director holds for others of its ids.
		/// </summary>
		private List<NetworkBinding> DeviceNetworkBindings(SystemItem item)
		{
			List<NetworkBinding> list = new List<NetworkBinding>();
			HashSet<int> defined = new HashSet<int>();
			lock (m_lock)
			{
				foreach (ConnectionDefinition definition in DefinitionsOf(item))
				{
					if (definition.Type != TYPE_NETWORK || !defined.Add(definition.ID))
					{
						continue;
					}
					AddressRecord address;
					m_addresses.TryGetValue(Key(item.ID, definition.ID), out address);
					AddressType type = address != null && address.AddressType != AddressType.Unknown ? address.AddressType : AddressTypeOf(definition.Classes);
					list.Add(new NetworkBinding(item.ID, definition.ID, definition.Name, type, address != null ? address.Address : "", definition.Hidden, new List<string>(definition.Classes)));
				}
				foreach (AddressRecord address in m_addresses.Values)
				{
					if (address.DeviceID == item.ID && !defined.Contains(address.BindingID))
					{
						list.Add(new NetworkBinding(item.ID, address.BindingID, "", address.AddressType, address.Address, false, null));
					}
				}
			}
			return list;
		}

		private NetworkBinding GetNetworkBinding(int deviceId, int bindingId)
		{
			SystemItem item = m_system.ItemManager.ItemFromID(deviceId);
			if (item == null)
			{
				return null;
			}
			foreach (NetworkBinding binding in DeviceNetworkBindings(item))
			{
				if (binding.BindingId == bindingId)
				{
					return binding;
				}
			}
			return null;
		}

		/// <summary>
		/// The network bindings of the project of one kind of address (Unknown: every kind).
		/// </summary>
		public NetworkBindingList GetNetworkBindings(AddressType addressType)
		{
			NetworkBindingList list = new NetworkBindingList();
			foreach (SystemItem item in BindingItems())
			{
				foreach (NetworkBinding binding in DeviceNetworkBindings(item))
				{
					if (addressType == AddressType.Unknown || binding.AddressType == addressType)
					{
						list.Add(binding);
					}
				}
			}
			return list;
		}

		public NetworkBindingList GetNetworkBindingsByDevice(int deviceId)
		{
			return GetNetworkBindingsByDevice(m_system.ItemManager.ItemFromID(deviceId));
		}

		public NetworkBindingList GetNetworkBindingsByDevice(SystemItem item)
		{
			NetworkBindingList list = new NetworkBindingList();
			if (item != null)
			{
				list.AddRange(DeviceNetworkBindings(item));
			}
			return list;
		}

		/// <summary>
		/// Gives a network binding its address (identifies the device by hand).
		/// </summary>
		public void AddNetworkBinding(SystemItem device, int bindingId, AddressType addressType, string address)
		{
			if (device == null)
			{
				throw new ArgumentNullException("device");
			}
			m_system.Controller.Request("AddNetworkBinding",
				C4SoapParam.Int("deviceid", device.ID),
				C4SoapParam.Int("bindingid", bindingId),
				C4SoapParam.String("addresstype", addressType.ToString()),
				C4SoapParam.String("address", address ?? ""));
			m_system.Controller.Sync();
		}

		/// <summary>
		/// Takes a network binding's address away (the device is no longer identified).
		/// </summary>
		public void RemoveNetworkBinding(int deviceId, int bindingId)
		{
			m_system.Controller.Request("RemoveNetworkBinding", C4SoapParam.Int("deviceid", deviceId), C4SoapParam.Int("bindingid", bindingId));
			m_system.Controller.Sync();
		}

		/// <summary>
		/// Puts the Director in identify mode for the network binding: the next device that sends
		/// its identify message gets the binding's address (NetworkBindingChanged), or, when it
		/// is known already, DeviceAlreadyIdentified.
		/// </summary>
		public void IdentifyDevice(SystemItem device, int bindingId)
		{
			if (device == null)
			{
				throw new ArgumentNullException("device");
			}
			m_system.Controller.Request("IdentifyDevice", C4SoapParam.Int("deviceid", device.ID), C4SoapParam.Int("bindingid", bindingId));
		}

		/// <summary>
		/// Ends identify mode for the device.
		/// </summary>
		public void CancelIdentify(int deviceId, string[] deviceTypes, AddressType addressType)
		{
			m_system.Controller.Request("CancelIdentify", C4SoapParam.Int("deviceid", deviceId));
		}

		/// <summary>
		/// Lets ZigBee devices join the mesh of the ZigBee server (a controller) for the default
		/// time; seconds 0 closes the mesh again.
		/// </summary>
		public void AllowZigBeeJoin(int deviceId)
		{
			AllowZigBeeJoin(deviceId, 300);
		}

		public void AllowZigBeeJoin(int deviceId, int seconds)
		{
			m_system.Controller.Request("AllowZigBeeJoin", C4SoapParam.Int("deviceid", deviceId), C4SoapParam.Int("seconds", seconds));
		}

		/// <summary>
		/// The Director's network connections (Connection items) by their ID: the Director's own
		/// and one for each addressed network binding, with whether the device is online. Empty
		/// when not connected or the Director cannot answer (logged).
		/// </summary>
		public Hashtable GetNetworkConnections()
		{
			Hashtable connections = new Hashtable();
			XmlElement reply = null;
			if (m_system.Connected)
			{
				try
				{
					reply = m_system.Controller.Request("GetNetworkConnections")["connections"];
				}
				catch (C4SoapException ex)
				{
					log.Error("Unable to read the network connections", ex);
				}
			}
			if (reply == null)
			{
				return connections;
			}
			foreach (XmlElement node in reply.GetElementsByTagName("connection"))
			{
				Connection connection = new Connection();
				connection.ID = XmlConvert.ToText(node["id"]).Trim();
				connection.Name = XmlConvert.ToText(node["name"]).Trim();
				connection.DeviceID = XmlConvert.ToInt(node["deviceid"]);
				connection.BindingID = XmlConvert.ToInt(node["bindingid"]);
				connection.Type = ParseAddressType(XmlConvert.ToText(node["type"]));
				connection.Address = XmlConvert.ToText(node["address"]).Trim();
				connection.Port = XmlConvert.ToText(node["port"]).Trim();
				connection.Connected = XmlConvert.ToBoolean(node["connected"]);
				connection.Firmware = XmlConvert.ToText(node["firmware"]).Trim();
				connection.Gateway = XmlConvert.ToText(node["gateway"]).Trim();
				XmlElement other = node["otherdata"];
				if (other != null)
				{
					foreach (XmlNode child in other.ChildNodes)
					{
						if (child is XmlElement)
						{
							connection.OtherData[child.Name] = child.InnerText;
						}
					}
				}
				connections[connection.ID] = connection;
			}
			return connections;
		}

		#endregion

		#region Scenes

		/// <summary>
		/// The scenes of the lighting agent, id to name, from its answer to the request (a
		/// GET_SCENE_LIST command): &lt;scene&gt; elements with &lt;id&gt; and &lt;name&gt;.
		/// </summary>
		public Dictionary<int, string> GetAllScenes(int agentId, string request)
		{
			Dictionary<int, string> scenes = new Dictionary<int, string>();
			foreach (XmlElement scene in AskDevice(agentId, request, "scene"))
			{
				int id = XmlConvert.ToInt(scene["id"]);
				if (!scenes.ContainsKey(id))
				{
					scenes.Add(id, XmlConvert.ToText(scene["name"]).Trim());
				}
			}
			return scenes;
		}

		/// <summary>
		/// The devices in one scene of the lighting agent, from its answer to the request (a
		/// GET_SCENE command): the &lt;deviceid&gt; elements it holds.
		/// </summary>
		public List<SystemItem> GetAllScenesDetails(int agentId, string request)
		{
			List<SystemItem> items = new List<SystemItem>();
			foreach (XmlElement node in AskDevice(agentId, request, "deviceid"))
			{
				SystemItem item = m_system.ItemManager.ItemFromID(XmlConvert.ToInt(node));
				if (item != null && !items.Contains(item))
				{
					items.Add(item);
				}
			}
			return items;
		}

		/// <summary>
		/// The names of the scenes seen from a room, from the room's answer to the request (a
		/// GET_LIGHT_SCENES command): the &lt;name&gt; of each &lt;scene&gt;.
		/// </summary>
		public List<string> GetScenesVisibleByRooms(int roomId, string request)
		{
			List<string> names = new List<string>();
			foreach (XmlElement scene in AskDevice(roomId, request, "scene"))
			{
				string name = XmlConvert.ToText(scene["name"]).Trim();
				if (name.Length > 0 && !names.Contains(name))
				{
					names.Add(name);
				}
			}
			return names;
		}

		/// <summary>
		/// Sends the command to the device and returns the answer's elements of the name; none
		/// when the device answers nothing readable or cannot be reached (logged).
		/// </summary>
		private List<XmlElement> AskDevice(int deviceId, string request, string elementName)
		{
			List<XmlElement> found = new List<XmlElement>();
			try
			{
				string answer = m_system.Controller.SendToDevice(deviceId, request);
				XmlDocument doc = new XmlDocument();
				doc.LoadXml("<answer>" + answer + "</answer>");
				foreach (XmlElement element in doc.DocumentElement.GetElementsByTagName(elementName))
				{
					found.Add(element);
				}
			}
			catch (C4SoapException ex)
			{
				log.Error(string.Format("Device {0} did not answer", deviceId), ex);
			}
			catch (XmlException ex)
			{
				log.Error(string.Format("Unreadable answer from device {0}", deviceId), ex);
			}
			return found;
		}

		#endregion
	}
}
