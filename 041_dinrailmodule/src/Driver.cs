/*
 * Connects a DIN-rail module device to its configuration pages. Incoming XML goes through
 * OnDataFromDriver: the root element name is parsed into a DinRailProperties value, which picks
 * how the module object or the network properties get updated and which event fires for the UI
 * controls to re-read. Outgoing requests build a DriverCommand and pass its data to DataToDriver.
 * module_ is null until Initialize runs, so the module-backed getters and most message handling
 * depend on that call coming first.
 */
using Quasario.Common.Driver;
using System;
using System.Windows.Forms;
using System.Xml;
using System.Drawing;

namespace din_rail_module
{
	/// <summary>
	/// Capability lookups, DataToDriver and log are inherited from ProtocolBase; this class adds
	/// device-specific parsing, commands and UI pages on top.
	/// </summary>
	public class Driver : ProtocolBase
	{

		//property variables
		private Module module_;
		/// <summary>
		/// Last value from an ONLINE message; Initialize resets it to false.
		/// </summary>
		private bool online;

		/// <summary>
		/// Only passes fixed identifying strings to the base; all other setup waits for Initialize.
		/// </summary>
		public Driver()
			: base("a13741b2-e148-11df-9188-0026b9e1941c", "din_rail_module", "module")
		{
		}

		//delegate for sending data back to the Driver Inspector
		public delegate void ChannelDelegate(int index, string name, Fault newFaultShortCircuit, Fault newFaultOverWattage, Fault newFaultOverTemperature, Fault newFaultGeneral, Fault newFaultMosfet, Fault newFaultRelayMosfet, Fault newFaultOverVoltage, bool bound, bool arcFault, float voltage, float frequency, float temperature);
		/// <summary>
		/// Carries only index, amps and arc; the allowed-watts values in a CIRCUIT_INFO message are
		/// stored in the module but not passed to handlers.
		/// </summary>
		public delegate void CircuitDelegate(int index, int amps, bool arc);
		public delegate void IntegerDelegate(DinRailProperties name, int value);
		public delegate void BooleanDelegate(DinRailProperties name, bool value);
		public delegate void StringDelegate(DinRailProperties name, string value);

		//events for setting the interface when a property variable is changed
		public event ChannelDelegate channelChanged;
		public event IntegerDelegate integerChanged;
		public event BooleanDelegate booleanChanged;
		public event StringDelegate stringChanged;
		public event CircuitDelegate circuitChanged;

		/// <summary>
		/// Raised with no arguments for each of the five network messages, so handlers must re-read
		/// UseDHCP, ClientName, ModuleIP, RouterIP and Netmask themselves.
		/// </summary>
		public event NetworkSettingsChanged networkChanged;

		/// <summary>
		/// Handlers read the new list from NominalVoltages.
		/// </summary>
		public event NominalVoltagesChanged nominalVoltagesChanged;

		public override void Initialize()
		{
			base.Initialize();

			bool dimmer = false;
			online = false;
            // DHCP is assumed until a USE_DHCP message reports otherwise.
            UseDHCP = true;

			// Without the capability the module is treated as non-dimming; with it, bool.Parse
			// accepts only true or false (any case) and throws on other text.
			if(HasCapability("dimmer"))
			{
				dimmer = bool.Parse(GetCapability("dimmer"));
			}
			module_ = new Module(dimmer);
			// Copies the proxy light count from the capabilities; 0 when the capability is absent.
			module_.NumberLights = NumberLights;
		}

		//property getters
		public bool Online
		{
			get { return online; }
		}

		public Fault OverTempFault
		{
			get { return module_.OverTemperature; }
		}

		public int MaxModuleWatts
		{
			get { return module_.MaxModuleWatts; }
		}

		public bool Is0To10Volt
		{
			// The && short-circuits, so GetCapability is called only when the capability exists; a
			// missing capability means false.
			get { return HasCapability("zero_ten_volt") && bool.Parse(GetCapability("zero_ten_volt")); }
		}
		public bool DimmingModule
		{
			get { return module_.DimmingModule; }
		}

		public int NumberLights
		{
			get 
			{ 
				// int.Parse throws a FormatException if the capability text is not a whole number.
				return HasCapability("number_of_proxy_lights") ? int.Parse(GetCapability("number_of_proxy_lights")) : 0; 
			}
		}

		public int Frequency
		{
			get { return module_.Frequency; }
		}

		public int NominalVoltage
		{
			get { return module_.NominalVoltage; }
			set { module_.NominalVoltage = value; }
		}

		public string[] NominalVoltages
		{
			get { return module_.NominalVoltages; }
			set { module_.NominalVoltages = value; }
		}

		public int Temperature
		{
			get { return module_.Temperature; }
		}

		public int MeasureVolts
		{
			get { return module_.MeasuredVolts; }
		}

		public bool ArcFaultCircuit1
		{
			// Circuit 1 reads index 0 and circuit 2 reads index 1 of the module's arc-fault array.
			get { return module_.CircuitArcFaults[0]; }
		}

		public bool ArcFaultCircuit2
		{
			get { return module_.CircuitArcFaults[1]; }
		}

		public int NumberCircuits
		{
			get { return module_.NumberCircuits; }
			set { module_.NumberCircuits = value; }
		}
		public int[] AllowedWatts
		{
			get { return module_.AllowedWatts; }
		}

		public int[] UsedWatts
		{
			get { return module_.UsedWatts; }
		}

		public int[] AllowedDimmingWatts
		{
			get { return module_.AllowedDimmingWatts; }
		}

		public int[] UsedDimmingWatts
		{
			get { return module_.UsedDimmingWatts; }
		}

		/// <summary>
		/// These five have private setters and change only when matching messages arrive (UseDHCP
		/// also in Initialize); useDHCP and useStaticIP do not update them.
		/// </summary>
		public bool UseDHCP { get; private set; }

		public string ClientName { get; private set; }

		public string ModuleIP { get; private set; }

		public string RouterIP { get; private set; }

		public string Netmask { get; private set; }


		/// <summary>
		/// Sends the request and returns at once; any replies are handled by OnDataFromDriver, not
		/// returned here.
		/// </summary>
		public void GetProperties()
		{
			DriverCommand cmd = new DriverCommand("GET_PROPERTIES");
			DataToDriver(cmd.Data);
		}


		/// <summary>
		/// lock(this) serializes parsing and module updates, and events fire while the lock is
		/// held, so handlers run inside it.
		/// </summary>
		public override void OnDataFromDriver(String xml)
		{
			//synchronize memory access
			lock (this)
			{
				try
				{
					//load in xml string
					XmlDocument doc = new XmlDocument();
					doc.LoadXml(xml);

					XmlNode xmlRoot = doc.FirstChild;
					// Enum.Parse is case-sensitive and throws for names outside DinRailProperties,
					// which ends in the catch below; names that parse but have no case here are
					// ignored.
					DinRailProperties name = (DinRailProperties)Enum.Parse(typeof(DinRailProperties), xmlRoot.Name);
					switch (name)
					{
						case DinRailProperties.IP_ADDRESS:
						case DinRailProperties.mac_address:
						case DinRailProperties.firmware_version:
							{
								if (stringChanged != null)
								{
									// InnerXml is the raw inner markup, so escaped text such as
									// &amp; reaches handlers still escaped.
									stringChanged(name, xmlRoot.InnerXml);
								}
								break;
							}
						case DinRailProperties.ONLINE:
							{
								online = bool.Parse(xmlRoot.InnerXml);
								if (booleanChanged != null)
								{
									booleanChanged(name, online);
								}
								break;
							}
						case DinRailProperties.OVER_FAULT_TEMP:
							{
								// The integer is cast to Fault without a range check, and handlers
								// receive the raw integer rather than the Fault value.
								module_.OverTemperature = (Fault)int.Parse(xmlRoot.InnerXml);
								if (integerChanged != null)
								{
									integerChanged(name, int.Parse(xmlRoot.InnerXml));
								}
								break;
							}
						case DinRailProperties.NUM_CIRCUITS:
							{
								// Goes through the NumberCircuits setter, so the value lands in
								// the module before the event reads it back.
								NumberCircuits = int.Parse(xmlRoot.InnerXml);
								if (integerChanged != null)
								{
									integerChanged(name, NumberCircuits);
								}
								break;
							}
						case DinRailProperties.NOMINAL_VOLTAGE:
							{
								NominalVoltage = int.Parse(xmlRoot.InnerXml);
								if (integerChanged != null)
								{
									integerChanged(name, NominalVoltage);
								}
								break;
							}
						case DinRailProperties.NOMINAL_VOLTAGES:
							{
								// Split on commas: "120,230" gives two entries, while an empty
								// message gives a single empty string.
								NominalVoltages = xmlRoot.InnerXml.Split(',');
								if (nominalVoltagesChanged != null)
								{
									this.nominalVoltagesChanged();
								}
								break;
							}
						case DinRailProperties.FREQUENCY:
							{
								module_.Frequency = int.Parse(xmlRoot.InnerXml);
								if (integerChanged != null)
								{
									integerChanged(name, Frequency);
								}

								break;
							}
						case DinRailProperties.VOLTAGE:
							{
								module_.MeasuredVolts = int.Parse(xmlRoot.InnerXml);
								if (integerChanged != null)
								{
									integerChanged(name, MeasureVolts);
								}
								break;
							}
						case DinRailProperties.TEMPERATURE:
							{
								module_.Temperature = int.Parse(xmlRoot.InnerXml);
								if (integerChanged != null)
								{
									integerChanged(name, Temperature);
								}
								break;
							}
						case DinRailProperties.OVER_WATTAGE:
							{
								// MessageBox.Show blocks until dismissed, and since the lock is
								// held, other incoming messages wait too.
								MessageBox.Show(xmlRoot.InnerXml, "Module Over Wattage", MessageBoxButtons.OK, MessageBoxIcon.Hand);
								break;
							}
						case DinRailProperties.ARC_FAULT_VIOLATION:
							{
								MessageBox.Show(xmlRoot.InnerXml, "Module Arc-Fault Mismatch", MessageBoxButtons.OK, MessageBoxIcon.Hand);
								break;
							}
						case DinRailProperties.CHANNEL_INFO:
							{
								//parse the xml inside CHANNEL_INFO field
								int index = int.Parse(xmlRoot.SelectSingleNode("INDEX").InnerXml);
								string channelName = xmlRoot.SelectSingleNode("NAME").InnerXml;
								Fault shortCircuit = (Fault)int.Parse(xmlRoot.SelectSingleNode("FAULT_SHORT_CIRCUIT").InnerXml);
								Fault overWattage = (Fault)int.Parse(xmlRoot.SelectSingleNode("FAULT_OVER_WATTAGE").InnerXml);
								Fault overTemperature = (Fault)int.Parse(xmlRoot.SelectSingleNode("FAULT_OVER_TEMPERATURE").InnerXml);
								Fault general = (Fault)int.Parse(xmlRoot.SelectSingleNode("FAULT_GENERAL").InnerXml);
								Fault mosfet = (Fault)int.Parse(xmlRoot.SelectSingleNode("FAULT_MOSFET").InnerXml);
								Fault relayMosfet = (Fault)int.Parse(xmlRoot.SelectSingleNode("FAULT_RELAY_MOSFET").InnerXml);
								Fault overVoltage = (Fault)int.Parse(xmlRoot.SelectSingleNode("FAULT_OVER_VOLTAGE").InnerXml);
								// Watts and dimmable are stored in the module but are not passed
								// to channelChanged handlers.
								int watts = int.Parse(xmlRoot.SelectSingleNode("WATTS").InnerXml);
								bool bound = bool.Parse(xmlRoot.SelectSingleNode("BOUND").InnerXml);
								bool dimmable = bool.Parse(xmlRoot.SelectSingleNode("DIMMABLE").InnerXml);
								bool arcFault = bool.Parse(xmlRoot.SelectSingleNode("ARC_FAULT").InnerXml);
								// float.Parse uses the current culture, so the device's decimal
								// separator must match it.
								float voltage = float.Parse(xmlRoot.SelectSingleNode("VOLTAGE").InnerXml);
								float frequency = float.Parse(xmlRoot.SelectSingleNode("FREQUENCY").InnerXml);
								float temperature = float.Parse(xmlRoot.SelectSingleNode("TEMPERATURE").InnerXml);
								module_.updateChannel(index, channelName, shortCircuit, overWattage, overTemperature, general, mosfet, relayMosfet, overVoltage, watts, bound, dimmable, arcFault, voltage, frequency, temperature);

								if (channelChanged != null)
								{
									channelChanged(index, channelName, shortCircuit, overWattage, overTemperature, general, mosfet, relayMosfet, overVoltage, bound, arcFault, voltage, frequency, temperature);
								}
								break;
							}
						case DinRailProperties.CIRCUIT_INFO:
							{
								//parse the xml inside CIRCUIT_INFO field
								int index = int.Parse(xmlRoot.SelectSingleNode("INDEX").InnerXml);
								int amp = int.Parse(xmlRoot.SelectSingleNode("AMPS").InnerXml);
								bool arc = bool.Parse(xmlRoot.SelectSingleNode("ARC_FAULT").InnerXml);
								int a = int.Parse(xmlRoot.SelectSingleNode("ALLOWED_REG").InnerXml);
								// ALLOWED_DIMMABLE is read only for dimming modules; otherwise 0
								// is stored and the element may be absent.
								int d = DimmingModule ? int.Parse(xmlRoot.SelectSingleNode("ALLOWED_DIMMABLE").InnerXml) : 0;
							
								module_.updateCircuit(index, amp, arc, a, d);

								if (circuitChanged != null)
								{
									circuitChanged(index, amp, arc);
								}
								break;
							}
						case DinRailProperties.PANEL_TYPE:
							{
								module_.InC4Panel = bool.Parse(xmlRoot.InnerXml);
								if (booleanChanged != null)
								{
									booleanChanged(name, module_.InC4Panel);
								}
								break;
							}
						case DinRailProperties.MAX_MODULE_WATTS:
							{
								module_.MaxModuleWatts = int.Parse(xmlRoot.InnerXml);
								if (integerChanged != null)
								{
									integerChanged(name, MaxModuleWatts);
								}
								break;
							}
						case DinRailProperties.AUX_LOCATION:
	                    {
		                    module_.AuxSwitchLocation = xmlRoot.InnerXml;
		                    if (stringChanged != null)
			                {
				                 stringChanged( name, xmlRoot.InnerXml );
			                }

		                    break;
	                    }

                        case DinRailProperties.USE_DHCP:
	                        UseDHCP = bool.Parse(xmlRoot.InnerXml);
                            if (this.networkChanged != null)
                            {
                                this.networkChanged();
                            }
                            break;

                        case DinRailProperties.CLIENT_NAME:
                            ClientName = xmlRoot.InnerXml;
                            if (this.networkChanged != null)
                            {
                                this.networkChanged();
                            }
                            break;

                        case DinRailProperties.USER_MODULEIP:
                            ModuleIP = xmlRoot.InnerXml;
                            if (this.networkChanged != null)
                            {
                                this.networkChanged();
                            }
                            break;

                        case DinRailProperties.USER_NETMASK:
                            Netmask = xmlRoot.InnerXml;
                            if (this.networkChanged != null)
                            {
                                this.networkChanged();
                            }
                            break;

                        case DinRailProperties.USER_ROUTERIP:
                            RouterIP = xmlRoot.InnerXml;
                            if (this.networkChanged != null)
                            {
                                this.networkChanged();
                            }
                            break;
                    }
				}
				catch (Exception e)
				{
					// Any exception is logged and swallowed; updates made before the failure, such
					// as a field set just before a throwing handler, stay in place.
					log.Error("Error parsing xml from driver ", e);
				}
			}
		}


		//send data to driver
		public void SendNumberToDriver( DinRailProperties name, String label, decimal data )
		{
			// The command name is the enum member's name, for example NOMINAL_VOLTAGE.
			DriverCommand cmd = new DriverCommand( Enum.GetName( typeof( DinRailProperties ), name ) );
			// Convert.ToInt32 rounds a decimal to the nearest even integer (2.5 gives 2, 3.5 gives
			// 4) and throws OverflowException outside the int range.
			cmd.AddStaticParameter( label, Convert.ToInt32( data ) );
			DataToDriver( cmd.Data );
		}


		public void SendCircuitToDriver(int index, int amp, bool arc )
		{
			DriverCommand cmd = new DriverCommand("CIRCUIT_INFO");
			cmd.AddStaticParameter("INDEX", index);
			cmd.AddStaticParameter("AMPS", amp);
			// The flag travels as 1 for true and 0 for false.
			cmd.AddStaticParameter("ARC_FAULT", Convert.ToInt32(arc) );
			DataToDriver(cmd.Data);
		}

		public void ResetChannelFault(int chan)
		{
			// Only sends the request; local channel fault values stay unchanged until the device
			// reports new ones.
			DriverCommand cmd = new DriverCommand("RESET_CHANNEL");
			cmd.AddStaticParameter("INDEX", chan);
			DataToDriver(cmd.Data);
		}

		public void SetPanelType( bool inC4Panel )
		{
			DriverCommand cmd = new DriverCommand( "PANEL_TYPE" );
			// The panel flag is sent as 1 or 0; module_.InC4Panel is updated only when a
			// PANEL_TYPE message arrives.
			cmd.AddStaticParameter( "TYPE", Convert.ToInt32( inC4Panel ) );
			DataToDriver( cmd.Data );
		}

		public void SetAuxLocation( string location )
		{
			// Skips sending when the location matches the stored one, and stores the new value
			// right after sending, without waiting for an AUX_LOCATION reply.
			if ( location != module_.AuxSwitchLocation )
			{
				DriverCommand cmd = new DriverCommand( "AUX_LOCATION" );
				cmd.AddStaticParameter( "LOCATION", location );
				DataToDriver( cmd.Data );
				module_.AuxSwitchLocation = location;
			}
		}

		//---------------------------UI--------------------------------

		//Properties
		public override Control PropertiesControl
		{
			// A new control is built on every access, each bound to this driver.
			get { return new PropertiesControl(this); }
		}


		//Connections page
		public override Control ConnectionsControl
		{
			get { return new ConnectionsControl(this); }
		}
 
		//Identify tab
		public override Control IdentifyControl
		{
			get
			{
				string txt = "Press the on-board button for channel 1 four times, or enter the IP address below.";
				Image img = null;
				// The 0-10V check comes first, so a module that is both 0-10V and dimming shows
				// the 0-10V image.
				if ( Is0To10Volt )
				{
					img = Bitmap.FromStream( GetType().Assembly.GetManifestResourceStream( "din_rail_module.res.0_10v_identify.gif" ) );
				}
				else if ( DimmingModule )
				{
					img = Bitmap.FromStream( GetType().Assembly.GetManifestResourceStream( "din_rail_module.res.dimmer_identify.gif" ) );
				}
				else
				{
					img = Bitmap.FromStream( GetType().Assembly.GetManifestResourceStream( "din_rail_module.res.relay_identify.gif" ) );
				}
				return new IdentifyControl( img, txt );
			}
		}


        //use send dhcp or static ip info code
        internal void useDHCP(string clientName)
        {
            // Sends only the client name; UseDHCP and ClientName change locally only when USE_DHCP
            // or CLIENT_NAME messages come back.
            DriverCommand command = new DriverCommand("USE_DHCP");
            command.AddStaticParameter("NAME", clientName);
            this.DataToDriver(command.Data);
        }

        internal void useStaticIP(string moduleIP, string routerIP, string netmask)
        {
            // Parameters are added as router, module, netmask, which differs from the method's
            // argument order; the named parameters, not argument position, decide what the device
            // receives.
            DriverCommand command = new DriverCommand("USE_STATIC_IP");
            command.AddStaticParameter("ROUTER_IP", routerIP);
            command.AddStaticParameter("MODULE_IP", moduleIP);
            command.AddStaticParameter("NETMASK", netmask);
            this.DataToDriver(command.Data);
        }
	}
}
