/*
 * Holds one row of the load schedule report, with name, location, connection text, watts, arc
 * fault, load number, power boost and external relay flags, module ID and channel. A row is built
 * in one of three ways: from explicit values, from a device, or from a provider binding. The
 * device and binding constructors resolve a proxy to its protocol device and call initLoad.
 * initLoad reads load values from the XML info of ID 5555 bindings. When asked, it also builds
 * connection text by following bound 5555 and 5556 bindings to their provider and to that
 * provider's ID 1 binding.
 */
using System.Collections;
using Quasario.Client;
using System.Xml;

namespace Quasario.Reports
{
	class Load
	{
		/// <summary>
		/// Sets fields directly with no lookup, and leaves moduleId_ and channel_ at 0.
		/// </summary>
		public Load(string loadNumber, string name, string location, string connection, int watts, bool arcFault)
		{
			loadNumber_ = loadNumber;
			name_ = name;
			location_ = location;
			connection_ = connection;
			watts_ = watts;
			arcFault_ = arcFault;
		}

		/// <summary>
		/// Sets fields directly with no lookup, and leaves connection_ null.
		/// </summary>
		public Load(int moduleId, string loadNumber, string name, string location, int watts, bool arcFault, int channel)
		{
			moduleId_ = moduleId;
			loadNumber_ = loadNumber;
			name_ = name;
			location_ = location;
			watts_ = watts;
			arcFault_ = arcFault;
			channel_ = channel;
		}

		public Load(Device device)
		{
			int id = 0;
			name_ = device.Name;
			// Location is the names of the device's great-grandparent, grandparent and parent, for
			// example "House > Floor 1 > Kitchen".
			location_ = string.Format("{0} > {1} > {2}",
				device.Parent.Parent.Parent.Name,
				device.Parent.Parent.Name,
				device.Parent.Name);
			// Bindings are looked up by protocol device ID, so a proxy is resolved to its protocol
			// device when it has one. Any other device type leaves the ID at 0.
			if( device is ProxyDevice)
				id = ( device as ProxyDevice).ProtocolDevice != null ? ( device as ProxyDevice).ProtocolDevice.ID : device.ID;
			else if ( device is ProtocolDevice)
				id = (device as ProtocolDevice).ID;
			// Reads load values and builds the connection text from the bindings of the resolved
			// ID.
			initLoad(id, true);
		}

		public Load(int moduleId, Client.Binding moduleBinding, int channel)
		{
			moduleId_ = moduleId;
			channel_ = channel;
			// Name comes from the first consumer's device. Location and load values are filled
			// only when that device is a proxy, and initLoad runs with setConnection false, so
			// connection_ is not set here.
			ProviderBinding procacb = moduleBinding as ProviderBinding;
			if(procacb != null)
			{
				name_ = procacb.Consumers[0].Device.Name;
				int device_id = procacb.Consumers[0].Device.ID;
				if( procacb.Consumers[0].Device is ProxyDevice)
				{
					int id = 0;
					ProxyDevice proxy = procacb.Consumers[0].Device as ProxyDevice;
					if( proxy.ProtocolDevice != null )
					{
						ProtocolDevice pd = proxy.ProtocolDevice;
						id = pd.ID;
						// The location follows the protocol device's ancestors, not the proxy's.
						location_ = string.Format("{0} > {1} > {2}",
							pd.Parent.Parent.Parent.Name,
							pd.Parent.Parent.Name,
							pd.Parent.Name);						
					}
					else
					{
						id = proxy.ID;
						location_ = string.Format("{0} > {1} > {2}",
							proxy.Parent.Parent.Parent.Name,
							proxy.Parent.Parent.Name,
							proxy.Parent.Name);
					}
					initLoad(id, false);
				}
			}
		}

		/// <summary>
		/// Makes two passes over the same bindings. The first only records whether an ID 5556
		/// binding exists, so the second can format the 5555 connection correctly wherever 5556
		/// sits in the list.
		/// </summary>
		private void initLoad(int deviceID, bool setConnection)
		{
			ArrayList bindings = C4System.Instance.BindingManager.GetVisibleDeviceBindingsById(deviceID);
			bool externalRelayEnabled = false;
			foreach (Binding b in bindings)
			{
				if (b.ID == 5556)
				{
					externalRelayEnabled = true;
					break;
				}
			}
			foreach (Binding b in bindings)
			{
				// if the bindingID is 5555, we want to grab the binding info so we can get the load
				// data that we need. Set the value for watts, arc fault and load number if it is present.
				if (b.ID == 5555 && b.BindingInfo.Length > 0 )
				{
					// Each element found under the first node overwrites its field, and a missing
					// one leaves it unchanged; for example, <load><watts>60</watts></load> sets
					// only watts_ to 60.
					XmlDocument xd = new XmlDocument();
					xd.LoadXml(b.BindingInfo);
					XmlNode xn = xd.FirstChild;
					XmlNode xnn = xn.SelectSingleNode("watts");
					if (xnn != null)
						watts_ = int.Parse(xnn.InnerXml);
					xnn = xn.SelectSingleNode("arc_fault");
					if (xnn != null)
						arcFault_ = bool.Parse(xnn.InnerXml);
                    xnn = xn.SelectSingleNode("load_number");
                    if (xnn != null)
                        loadNumber_ = xnn.InnerXml;
					xnn = xn.SelectSingleNode("power_boost");
					if (xnn != null)
						powerBoost_ = bool.Parse(xnn.InnerXml);
					xnn = xn.SelectSingleNode("external_relay");
					if (xnn != null)
						externalRelay_ = bool.Parse(xnn.InnerXml);
				}
				// if it is bindingID  is 5555 or 5556, and we are told to set the connnection, traverse
				// down the list of bindings to get the items to the right to report the connection 
				if (b.ID == 5555 || b.ID == 5556)
				{
					if (setConnection)
					{
						if (b.Bound)
						{
							ConsumerBinding cb = b as ConsumerBinding;
							if (cb != null)
							{
								string room = "";
								string floor = "";
								string panel = "";
								string panelItem = "";
								// The provider's device and connector end the path. The loop below
								// looks on that device for a bound ID 1 consumer binding, whose
								// provider device gives room, floor, panel and panel item, and the
								// last such match wins.
								string deviceName = cb.Provider.Device.Name;
								string connectorName = cb.Provider.Name;
								int dID = cb.Provider.Device.ID;
								foreach (Binding b2 in C4System.Instance.BindingManager.GetVisibleDeviceBindingsById(dID))
								{
									if (b2.ID == 1 && b2.Bound)
									{
										ConsumerBinding cb2 = b2 as ConsumerBinding;
										if (cb2 != null)
										{
											room = cb2.Provider.Device.Parent.Parent.Parent.Name;
											floor = cb2.Provider.Device.Parent.Parent.Name;
											panel = cb2.Provider.Device.Parent.Name;
											panelItem = cb2.Provider.Device.Name;
										}
									}
								}
								// With no ID 1 match, the connection is just "device > connector".
								if (panelItem.Length > 0)
								{
									if (externalRelayEnabled)
									{
										// The 5555 case assigns a line ending in a newline and the
										// 5556 case appends, so both lines appear only when the
										// 5555 binding comes first, giving "0-10V: R > F > P > I >
										// D > C" followed by an "On/Off: ..." line.
										if (b.ID == 5555)
											connection_ = string.Format(
												@"0-10V: {0} > {1} > {2} > {3} > {4} > {5}" + "\n",
												room, floor, panel, panelItem, deviceName, connectorName);
										else if(b.ID == 5556)
											connection_ += string.Format(
												@"On/Off: {0} > {1} > {2} > {3} > {4} > {5}",
												room, floor, panel, panelItem, deviceName, connectorName);

									}
									else
									{
										connection_ = string.Format(
											@"{0} > {1} > {2} > {3} > {4} > {5}",
											room, floor, panel, panelItem, deviceName, connectorName);
									}
								}
								else
								{
									connection_ = string.Format(@"{0} > {1}", deviceName, connectorName);
								}
							}
						}
						else if (externalRelayEnabled)
						{
							// An unbound binding still gives a placeholder line. Its On/Off text
							// depends on ExternalRelay, which only the external_relay element of a
							// 5555 binding handled earlier in the list can set.
							if(b.ID == 5555)
								connection_ = "0-10V:\n";
							else if (b.ID == 5556)
							{
								if (ExternalRelay)
								{
									connection_ += "On/Off: External Relay";
								}
								else
								{
									connection_ += "On/Off: None";
								}
							}
								
						}
					}
				}
			}
		}

		/// <summary>
		/// LoadScheduleReportForm binds Load through a BindingSource, which exposes these public
		/// properties as the report's fields.
		/// </summary>
		public int ModuleId
		{
			get { return moduleId_; }
			set { this.moduleId_ = value; }
		}

		public string Name
		{
			get { return name_; }
			set { name_ = value; }
		}

		public string LoadNumber
		{
			get { return loadNumber_; }
			set { loadNumber_ = value; }
		}

		public bool PowerBoost
		{
			get { return powerBoost_; }
			set { powerBoost_ = value; }
		}

		public bool ExternalRelay
		{
			get { return externalRelay_; }
			set { externalRelay_ = value; }
		}

		public string Location
		{
			get { return location_; }
			set { this.location_ = value; }
		}

		public string Connection
		{
			get { return connection_; }
			set { this.connection_ = value; }
		}

		public int Watts
		{
			get { return watts_; }
			set { this.watts_ = value; }
		}

		public bool ArcFault
		{
			get { return arcFault_; }
			set { this.arcFault_ = value; }
		}

		public int Channel
		{
			get { return channel_; }
			set { this.channel_ = value; }
		}

		/// <summary>
		/// Fields keep their defaults (null, 0, false) when nothing sets them; for example,
		/// Load(Device) never sets moduleId_ or channel_.
		/// </summary>
		private int moduleId_;
		private string loadNumber_;
		private string name_;
		private string location_;
		private string connection_;
		private int watts_;
		private bool arcFault_;
		private int channel_;
		private bool powerBoost_;
		private bool externalRelay_;
	}
}
