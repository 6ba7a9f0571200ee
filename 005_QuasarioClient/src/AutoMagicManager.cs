/*
 * When a proxy device is added, OnDeviceAdded runs a fixed series of automatic setup steps on it.
 * It joins the device to each RF network its config data lists, adding a radio driver when none
 * exists. It sends a default-room command to two driver files, claims rooms for onscreen
 * selection, and fills the room's audio and video selection and volume roles in an order set by
 * config file names. CheckDriverDependencies is called separately: it adds the drivers listed in a
 * driver's XML dependencies, sharing a prevDepends list across nested adds so a name is tried once
 * per chain. All steps reach the managers through the C4System singleton and change Room
 * properties in place.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using log4net;
using System.Xml;

namespace Quasario.Client
{
	class AutoMagicManager
	{
		private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Gives the static methods a short path to the singleton's managers, so
		/// C4System.ItemManager and similar calls resolve through the instance.
		/// </summary>
		static private C4System C4System
		{
			get
			{
				return C4System.Instance;
			}
		}

		/// <summary>
		/// Devices that are not ProxyDevice get no automatic setup; for proxies the five steps run
		/// in this order.
		/// </summary>
		internal static void OnDeviceAdded(Device device)
		{
			if (device is ProxyDevice)
			{
				BindToRFNetwork(device as ProxyDevice);
				BindRemote(device as ProxyDevice);
				Bind10Button(device as ProxyDevice);
				BindOnscreenSelection(device as ProxyDevice);
				DoRoomBindings(device as ProxyDevice);
			}
		}

		/// <summary>
		/// Matches by class name: a network name such as "abc" is looked up as device type "abc",
		/// added from "abc.c4i" if missing, and matched against provider and consumer classes as
		/// "ABC".
		/// </summary>
		internal static void BindToRFNetwork(ProxyDevice device)
		{
			string filename;
			// A proxy with a protocol device takes its RF network list from the protocol device's
			// config file rather than its own.
			if (device.ProtocolDevice != null)
			{
				filename = device.ProtocolDevice.ConfigDataFile;
			}
			else
			{
				filename = device.ConfigDataFile;
			}
			if (filename != null)
			{
				ConfigInfo info = C4System.ConfigDataManager.GetConfigInfoByFilename(filename);
				if (info != null)
				{
					foreach (string rfNetwork in info.RFNetworks)
					{
						// check for the correct radio driver in the system
						string rfNetworkFilter = rfNetwork.ToUpper();
						Device radioDevice = null;
						ArrayList devices = C4System.Instance.ItemManager.GetDevicesOfType(new string[1] { rfNetwork });
						if (devices.Count > 0)
						{
							// When several drivers of this type exist, only the first one returned
							// is used.
							radioDevice = devices[0] as Device;
						}
						else
						{
							// no driver found, we need to add one
							ConfigInfo sourceInfo = C4System.ConfigDataManager.GetConfigInfoByFilename(string.Format("{0}.c4i", rfNetwork));
							if (sourceInfo != null)
							{
								// The new radio driver goes into the same room as the device being
								// bound.
								radioDevice = C4System.ItemManager.AddDevice(device.Room, sourceInfo);
							}
						}
						if (radioDevice != null)
						{ // otherwise something went wrong

							// get the provider bindings on the driver that apply to this rfNetwork
							ArrayList providerBindings = C4System.BindingManager.GetAVProviderBindingsByDevice(radioDevice.ID);
							ProviderBinding matchingAudioProviderBinding = null;
							ProviderBinding matchingVideoProviderBinding = null;
							foreach (ProviderBinding providerBinding in providerBindings)
							{
								foreach (string classname in providerBinding.Classes)
								{
									// The comparison is case-sensitive against the upper-cased
									// name, so only provider classes stored in upper case match.
									if (classname == rfNetworkFilter)
									{
										if (providerBinding.BindingType == BindingType.Audio)
										{
											// If several audio (or video) providers carry the
											// class, the last one in the list is kept.
											matchingAudioProviderBinding = providerBinding;
										}
										else if (providerBinding.BindingType == BindingType.Video)
										{
											matchingVideoProviderBinding = providerBinding;
										}
									}
								}
							}
							if (matchingAudioProviderBinding != null || matchingVideoProviderBinding != null)
							{
								// find the ports that request the binding
								ArrayList consumerBindings = C4System.BindingManager.GetConsumerBindingsByClass(device.ID, rfNetworkFilter);
								foreach (ConsumerBinding consumerBinding in consumerBindings)
								{
									if (consumerBinding.BindingType == BindingType.Audio && matchingAudioProviderBinding != null)
									{
										// connect the audio
										C4System.BindingManager.Bind(matchingAudioProviderBinding.DeviceID, matchingAudioProviderBinding.ID, consumerBinding.DeviceID, consumerBinding.ID, rfNetworkFilter);
									}
									else if (consumerBinding.BindingType == BindingType.Video && matchingVideoProviderBinding != null)
									{
										// connect the video
										C4System.BindingManager.Bind(matchingVideoProviderBinding.DeviceID, matchingVideoProviderBinding.ID, consumerBinding.DeviceID, consumerBinding.ID, rfNetworkFilter);
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Acts only on the exact file name, compared case-sensitively; other devices are left
		/// alone.
		/// </summary>
		internal static void BindRemote(ProxyDevice device)
		{
			if (device.ConfigDataFile == "quasario_remote.c4i")
			{
				// The room ID goes in as a static string value, so a room with ID 12 yields
				// <static>12</static>.
				string paramsXml = string.Format("<devicecommand><command>DEFAULT_ROOM</command><params><param><name>DEFAULT_ROOM</name><value type=\"STRING\"><static>{0}</static></value></param></params></devicecommand>", device.Room.ID);
				C4System.Controller.SendToDevice(device.ID, paramsXml);
			}
		}

		/// <summary>
		/// Same DEFAULT_ROOM command as BindRemote, for the keypad file name.
		/// </summary>
		internal static void Bind10Button(ProxyDevice device)
		{
			if (device.ConfigDataFile == "quasario_10button_keypad.c4i")
			{
				string paramsXml = string.Format("<devicecommand><command>DEFAULT_ROOM</command><params><param><name>DEFAULT_ROOM</name><value type=\"STRING\"><static>{0}</static></value></param></params></devicecommand>", device.Room.ID);
				C4System.Controller.SendToDevice(device.ID, paramsXml);
			}
		}

		/// <summary>
		/// Each room role is filled by file-name priority: receivers replace non-receivers in the
		/// four audio roles, and displays replace non-displays in video selection. For example,
		/// adding a tv then a receiver leaves the receiver in the audio roles and the tv in video
		/// selection. Adding a receiver then a tv gives the same result: the tv finds the audio
		/// roles taken but replaces the receiver in video selection.
		/// </summary>
		internal static void DoRoomBindings(ProxyDevice device)
		{
			// These files, like the dranetec branch, only fill the audio selection and volume
			// roles when they are empty, so they never displace an earlier device.
			if (device.ConfigDataFile == "meldero.c4i" || device.ConfigDataFile == "meldero_v2.c4i" ||
				device.ConfigDataFile == "telsavik.c4i" || device.ConfigDataFile == "telsavikp.c4i") {
				if (device.Room.AudioSelectionDevice == null)
				{
					device.Room.AudioSelectionDevice = device;
				}
				if (device.Room.AudioVolumeDevice == null)
				{
					device.Room.AudioVolumeDevice = device;
				}
			}
			else if (device.ConfigDataFile == "dranetec.c4i")
			{
				if (device.Room.AudioSelectionDevice == null)
				{
					device.Room.AudioSelectionDevice = device;
				}
				if (device.Room.AudioVolumeDevice == null)
				{
					device.Room.AudioVolumeDevice = device;
				}
			}
			// This chain is separate from the one above, but the file names differ, so at most one
			// branch acts on a device.
			if (device.ConfigDataFile == "tv.c4i" || device.ConfigDataFile == "plasma.c4i" || device.ConfigDataFile == "projector.c4i")
			{
				// if there isn't already either an arc or a receiver in this room, make this the a/v device
				if (device.Room.AudioSelectionDevice == null)
				{
					device.Room.AudioSelectionDevice = device;
				}
				if (device.Room.VideoAudioSelectionDevice == null)
				{
					device.Room.VideoAudioSelectionDevice = device;
				}
				if (device.Room.AudioVolumeDevice == null)
				{
					device.Room.AudioVolumeDevice = device;
				}
				if (device.Room.VideoAudioVolumeDevice == null)
				{
					device.Room.VideoAudioVolumeDevice = device;
				}
				// A display already holding video selection keeps it; any other holder is
				// replaced.
				if (device.Room.VideoSelectionDevice != null)
				{
					// if there isn't already a receiver in this room, make this the a/v device
					if (device.Room.VideoSelectionDevice.ConfigDataFile != "tv.c4i" &&
						device.Room.VideoSelectionDevice.ConfigDataFile != "plasma.c4i" &&
						device.Room.VideoSelectionDevice.ConfigDataFile != "projector.c4i")
					{
						device.Room.VideoSelectionDevice = device;
					}
				}
				else
				{
					device.Room.VideoSelectionDevice = device;
				}
			}
			else if (device.ConfigDataFile == "receiver.c4i")
			{
				if (device.Room.AudioSelectionDevice != null)
				{
					// if there isn't an arc in this room or the audio device isn't already a recever, make this the audio device
					if (device.Room.AudioSelectionDevice.ConfigDataFile != "receiver.c4i")
					{
						device.Room.AudioSelectionDevice = device;
					}
				}
				else
				{
					device.Room.AudioSelectionDevice = device;
				}

				if (device.Room.VideoAudioSelectionDevice != null)
				{
					// if there isn't an arc in this room or the audio device isn't already a recever, make this the va device
					if (device.Room.VideoAudioSelectionDevice.ConfigDataFile != "receiver.c4i")
					{
						device.Room.VideoAudioSelectionDevice = device;
					}
				}
				else
				{
					device.Room.VideoAudioSelectionDevice = device;
				}

				if (device.Room.AudioVolumeDevice != null)
				{
					// if there isn't an arc in this room or the audio device isn't already a recever, make this the audio device
					if (device.Room.AudioVolumeDevice.ConfigDataFile != "receiver.c4i")
					{
						device.Room.AudioVolumeDevice = device;
					}
				}
				else
				{
					device.Room.AudioVolumeDevice = device;
				}

				if (device.Room.VideoAudioVolumeDevice != null)
				{
					// if there isn't an arc in this room or the audio device isn't already a recever, make this the va device
					if (device.Room.VideoAudioVolumeDevice.ConfigDataFile != "receiver.c4i")
					{
						device.Room.VideoAudioVolumeDevice = device;
					}
				}
				else
				{
					device.Room.VideoAudioVolumeDevice = device;
				}

				// A receiver takes video selection only when the role is empty, so it never
				// displaces a display.
				if (device.Room.VideoSelectionDevice == null)
				{
					device.Room.VideoSelectionDevice = device;
				}

			}
		}

		/// <summary>
		/// prevDepends holds the names already tried in this chain and is passed into nested
		/// AddDevice calls, so cycles and repeats are skipped. A null depBindings gets a local
		/// list, so collected connections reach the caller only when it passes its own list.
		/// Returns every device added, including those added by nested dependencies.
		/// </summary>
		internal static List<Device> CheckDriverDependencies(SystemItem parent, string name, string deviceXml, ArrayList prevDepends, List<DependencyBinding> depBindings)
		{
			List<Device> addedDevices = new List<Device>();

			if (prevDepends == null)
			{
				prevDepends = new ArrayList();
			}
			if (depBindings == null)
			{
				depBindings = new List<DependencyBinding>();
			}
			// For these three names the XML is not read: the one dependency is a single "fenvotor"
			// device, added from "fenvotor.c4i" only when none exists.
			if (name == "Speaker Point" || name == "Mini Touch Screen" || name == "Mini Touch Screen V2")
			{
				ArrayList das = C4System.ItemManager.GetDevicesOfType(new string[] { "fenvotor" });
				if (das.Count == 0)
				{
					ConfigInfo das_info = C4System.ConfigDataManager.GetConfigInfoByFilename("fenvotor.c4i");
					if (das_info != null)
					{
						C4System.ItemManager.AddDevice(parent as Room, das_info, prevDepends);
					}
				}
			}
			else
			{
				// The wrapper root lets a fragment with several top-level elements parse;
				// XmlDocument.LoadXml throws XmlException on malformed input.
				string fullxml = string.Format("<dummy>{0}</dummy>", deviceXml);
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(fullxml);
				foreach (XmlNode dependency in doc.SelectNodes("/dummy/devicedata/dependencies/dependency"))
				{
					string depname;
					// A dependency with more than one child node takes its <name> child; otherwise
					// its whole text is the name, so <dependency>x</dependency> gives "x".
					if (dependency.ChildNodes.Count > 1)
					{
						depname = dependency["name"].InnerText;
					}
					else
					{
						depname = dependency.InnerText;
					}
					bool skip = false;
					bool alwaysAdd = false;
					// The alwaysAdd attribute is read case-insensitively; any value other than
					// "true" leaves it false.
					XmlAttribute unsafe_node = dependency.Attributes.GetNamedItem("alwaysAdd") as XmlAttribute;
					if (unsafe_node != null)
					{
						if (unsafe_node.Value.ToLower() == "true")
						{
							alwaysAdd = true;
						}
					}
					ArrayList devices = C4System.ItemManager.GetDevicesOfType(new string[] { depname });
					// A dependency is added only when no device of that type exists, unless
					// alwaysAdd is set.
					if (devices.Count == 0 || alwaysAdd)
					{
						string filename = depname;
						foreach (string prevfile in prevDepends)
						{
							if (filename == prevfile || depname == prevfile)
							{
								skip = true;
								break;
							}
						}
						if (!skip)
						{
							// The name is recorded before AddDevice so nested dependency checks on
							// the new driver skip it.
							prevDepends.Add(filename);
							// The dependency name is used as the config file name with no
							// extension added.
							ConfigInfo info = C4System.ConfigDataManager.GetConfigInfoByFilename(filename);
							Device addedDevice = null;
							if (info != null)
							{
								List<Device> tempAddedDevices;
								C4System.ItemManager.AddDevice(parent as Room, info, prevDepends, out tempAddedDevices);
								foreach (Device d in tempAddedDevices)
								{
									// AddDevice may also add the dependency's own dependencies, so
									// the first added device whose file starts with the name is
									// taken as the dependency itself.
									if (d.ConfigDataFile.StartsWith(depname))
									{
										addedDevice = d;
										break;
									}
								}
								addedDevices.AddRange(tempAddedDevices);
								if (addedDevice != null)
								{
									foreach (XmlNode binding_node in dependency.SelectNodes("./connections/connection"))
									{
										DependencyBinding depBinding = new DependencyBinding();
										depBinding.FromXml(binding_node);
										// Each connection node becomes a binding tied to the added
										// device's ID.
										depBinding.DependencyProtocolDeviceID = addedDevice.ID;
										depBindings.Add(depBinding);
									}
								}
								else
								{
									log.Error("Unable to find device to bind up dependency connections");
								}
							}
							else
							{
								// With no config info, the name is tried as an agent assembly; on
								// a match the method returns at once, so any later dependency
								// nodes are not processed.
								foreach (SystemAgent agent in C4System.Instance.ItemManager.Agents)
								{
									if (agent.AssemblyName == filename)
									{
										if (!agent.Loaded)
										{
											C4System.Instance.ItemManager.LoadAgent(agent);
										}
										return addedDevices;
									}
								}
								log.Error(string.Format("I tried to automatically load {0}, but could not find it.", filename));
							}
						}
					}
				}
			}
			return addedDevices;
		}

		internal static void BindOnscreenSelection(ProxyDevice device)
		{
			// Runs before the capability check, so it happens on every device add.
			C4System.DiscoveryManager.GetPhysicalDevices();  // ensures this is always done on a device add
			if (device.HasCapability("auto_bind_onscreen_selection"))
			{
				string value = device.GetCapability("auto_bind_onscreen_selection");
				// Convert.ToBoolean accepts "true" or "false" in any case, gives false for null
				// and throws FormatException for other text.
				if (Convert.ToBoolean(value))
				{
					ArrayList rooms = C4System.Instance.ItemManager.GetRoomsInItem(C4System.Instance.SystemRoot);
					foreach (Room room in rooms)
					{
						// The device claims its own room even if another device holds it, and
						// every other room that has no onscreen selection device.
						if (room.OnScreenSelectionDevice == null || device.Room == room)
						{
							room.OnScreenSelectionDevice = device;
						}
					}
				}

			}
		}

	}
}
