/*
 * Acts as the driver proxy for an XM satellite tuner. The constructor registers the tuner's
 * commands, conditionals and ON/OFF states. OnDataFromDriver parses each current_state XML packet
 * into cached fields: power, channel, SDARS id, signal strength, channel list, song info and power
 * control method. It raises the matching event so the UI controls built by the Control properties
 * can refresh. CheckInitialization rebuilds the input list and sends GET_PROPERTIES once per
 * instance. The capability properties read string capabilities from the base class and parse them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using Quasario.Common.Driver;
using Quasario.Common;
using System.Text.RegularExpressions;
using Quasario.Designer.Interfaces;

namespace tunerXM
{
	public partial class Driver : ProxyBase
	{

		#region variables
		// The user driver's constructor
		public Driver() : base("29", "TunerXM", "tunerXM")
		{
			// Each command is keyed by its enum name. The two trap commands carry empty
			// descriptions.
			Commands.Add(new DriverCommand(Command.XM_SELECT_CHANNEL.ToString(),      "Set Station on NAME to"));
			Commands.Add(new DriverCommand(Command.ENABLE_TRAPS.ToString(),      ""));
			Commands.Add(new DriverCommand(Command.DISABLE_TRAPS.ToString(),      ""));

			// The conditionals and states mirror the two values of m_on. State ids are the integer
			// values of Driver.State, so SetState calls here and in PowerState use the same
			// numbering.
			Conditionals.Add(new DriverConditional(Conditional.IS_ON.ToString(),     "NAME is on"));
			Conditionals.Add(new DriverConditional(Conditional.IS_OFF.ToString(),     "NAME is off"));
			States.Add(new DriverState((int)Driver.State.ON,  "ON"   ));
			States.Add(new DriverState((int)Driver.State.OFF, "OFF"  ));

			// m_Inputs must exist before CheckInitialization runs, because that method clears it.
			m_Inputs = new Hashtable();

			// Initialize the driver state to on
			// passing id of 1 because this driver has predefined states
			SetState((int)Driver.State.ON);
		}

		// Channel info
		public const decimal c_XMChannelMin = 0;
		/// <summary>
		/// The channel range is 0 to 255 in steps of 1, with default 1. The CurrentChannel setter
		/// does not check values against these bounds.
		/// </summary>
		public const decimal c_XMChannelMax = 255;
		public const decimal c_XMChannelInc = 1;
		public const decimal c_XMChannelDef = 1;

		// Inputs
		public Hashtable m_Inputs;

		// Property handlers
		private bool m_on = true;
		/// <summary>
		/// Holds the power control mode reported by the device. It stays at the enum's default of 0
		/// until a power_control_method node arrives, and EventsControl treats 0 like always-on.
		/// </summary>
		private PowerControlMethods m_powerControlMethods;
		private decimal m_CurrentChannel = 1;
		/// <summary>
		/// Stays empty until a packet reports an SDARSId while SDARSidChanged has a subscriber.
		/// </summary>
		private string m_SDARS_id = "";
		/// <summary>
		/// Holds ChannelData objects. The list is cleared and refilled in place, so the reference
		/// returned by GetStations or passed with AvailableStationsChanged reflects later packets.
		/// </summary>
		private ArrayList m_channelData = new ArrayList();
		/// <summary>
		/// Holds a value from 0 to 3, which SignalStrengthString turns into text.
		/// </summary>
		private int m_SignalStrengthIndex = 0;
		#endregion

		#region Events
		// events (necessary for notifying UI controls)
		public event EventHandlerPowerChanged PowerChanged;
		/// <summary>
		/// Each event is raised from OnDataFromDriver or a property setter, and only when it has a
		/// subscriber.
		/// </summary>
		public event EventHandlerSDARSidChanged SDARSidChanged;
		public event EventHandlerSignalStrengthChanged SignalStrengthChanged;
		public event EventHandlerCurrentStationChanged CurrentStationChanged;
		public event EventHandlerAvailableStationsChanged AvailableStationsChanged;
		public event EventHandlerCurrentSongInfoChanged CurrentSongInfoChanged;

		// local variables for last data received
		private bool m_HasBeenInitialized = false;
		/// <summary>
		/// Remains null until the first xm_song_info packet with at least one child.
		/// </summary>
		private SongInfo m_currentSongInfo = null;

        #endregion
        #region Properties

        public bool HasBeenInitialized
        {
            get
            {
                return m_HasBeenInitialized;
            }
        }

        /// <summary>
        /// The body runs at most once per instance, because the flag is set after GET_PROPERTIES is
        /// sent and later calls skip everything.
        /// </summary>
        public void CheckInitialization()
        {
            if (!HasBeenInitialized)
            {
                //make sure it clears the structure so the driver can actually have a chance of succeeding
                // this will assure the driver clears out its list of inputs, then re populates it.
                m_Inputs.Clear();
                // Appends the AUDIO connection inputs to the list returned for AUDIO_OUT.
                GetInputs(ConnectionType.AUDIO_OUT).AddRange(GetInputs(ConnectionType.AUDIO));

                // The request is sent with DataToDriver, and this method does not read the reply.
                DriverCommand getProperties = new DriverCommand((int)Command.GET_PROPERTIES, Command.GET_PROPERTIES.ToString(), "Get Properties", true);
                DataToDriver(getProperties.Data);

                m_HasBeenInitialized = true;
            }
        }

        public bool PowerState
		{
			// return current on/off state of the driver
			get { return m_on; }
			// Only an actual change updates the base state and raises PowerChanged. Repeated
			// packets with the same power value therefore cause no repaint.
			set { if(value!=m_on) { m_on = value;
					SetState((int)(m_on ? State.ON : State.OFF));
					if(PowerChanged != null)
						PowerChanged();
}; }
		}

		public PowerControlMethods GetPowerControlMethods()
		{
			return m_powerControlMethods;
		}

		public decimal CurrentChannel
		{
			// return current channel of the driver
			get { return m_CurrentChannel; }
			// Unlike PowerState, this setter raises CurrentStationChanged even when the value is
			// unchanged. The value is passed as text, so 12 becomes "12".
			set
			{
				m_CurrentChannel = value;
				if(CurrentStationChanged != null)
					CurrentStationChanged(m_CurrentChannel.ToString());
			}
		}

		public bool CanTuneUpDown
		{
			get { return GetBoolCap("has_tune_up_down"); }
		}
		public bool CanSearchUpDown
		{
			get { return GetBoolCap("has_search_up_down"); }
		}
		public int PresetCount
		{
			get { return GetIntCap("preset_count"); }
		}
		public bool CanSelectPreset
		{
			// Both conditions must hold. For example, has_discrete_preset "true" with preset_count
			// "0" gives false.
			get { return GetBoolCap("has_discrete_preset") && (PresetCount > 0); }
		}
		public bool CanPresetUpDown
		{
			get { return GetBoolCap("has_preset_up_down"); }
		}
		public bool DiscreteInputSelect
		{
			get { return GetBoolCap("has_discrete_input_select"); }
		}
		public bool ToadInputSelect
		{
			get { return GetBoolCap("has_toad_input_select"); }
		}
		public bool DiscreteChannelSelect
		{
			get { return GetBoolCap("has_discrete_channel_select"); }
		}

		/// <summary>
		/// Returns false when the capability is absent. A present value must satisfy Boolean.Parse
		/// ("true" or "false", case-insensitive), otherwise FormatException reaches the caller.
		/// </summary>
		private bool GetBoolCap(string CapName)
		{
			if (HasCapability(CapName)) {
				return System.Boolean.Parse(GetCapability(CapName));
			}
			return false;
		}

		/// <summary>
		/// Returns 0 when the capability is absent. A non-numeric value makes int.Parse throw.
		/// </summary>
		private int GetIntCap(string CapName)
		{
			if (HasCapability(CapName)) {
				return int.Parse(GetCapability(CapName));
			}
			return 0;
		}
		#endregion

		#region methods
		/// <summary>
		/// Converts the five predefined XML entities back to characters. None of the patterns
		/// contain regex metacharacters, so each replace matches the text literally.
		/// </summary>
		private string UnescapeXmlString(string valueData)
		{
			if (valueData == null) return "";
			valueData = Regex.Replace(valueData, @"&apos;", @"'");
			valueData = Regex.Replace(valueData, @"&quot;", @"""");
			valueData = Regex.Replace(valueData, @"&gt;", @">");
			valueData = Regex.Replace(valueData, @"&lt;", @"<");
			// &amp; is replaced last so that "&amp;lt;" ends as the text "&lt;" and is not turned
			// into "<".
			valueData = Regex.Replace(valueData, @"&amp;", @"&");
			return valueData;
		}

		// called when an xml packet is received from the driver
		public override void OnDataFromDriver(string xml)
		{
			try {
				xml = UnescapeXmlString(xml);
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(xml);

				// Only a root element named current_state is handled. Any other packet is ignored.
				XmlNode xmlRootNode = doc.SelectSingleNode("current_state");

				if(xmlRootNode != null)
				{
					XmlNode xmlPowerStateNode = xmlRootNode.SelectSingleNode("power_state");
					XmlNode xmlLastChanNode = xmlRootNode.SelectSingleNode("last_channel");
					XmlNode xmlSDARSidNode = xmlRootNode.SelectSingleNode("SDARSId");
					XmlNode xmlSignalStrengthNode = xmlRootNode.SelectSingleNode("signal_strength");
					XmlNode xmlChannelData = xmlRootNode.SelectSingleNode("xmchannels");
					XmlNode xmlSongInfo = xmlRootNode.SelectSingleNode("xm_song_info");
					XmlNode xmlPowerControlMethods = xmlRootNode.SelectSingleNode("power_control_method");
					// Each child node is optional and handled independently. A parse error in one
					// child jumps to the catch, which skips every node after it in this order:
					// power, channel, SDARS id, signal, channels, song info, power method.
					if ( xmlPowerStateNode != null )
					{
						// power
						bool power = System.Boolean.Parse(xmlPowerStateNode.InnerXml);
						// Setting the property rather than m_on keeps the base state and
						// PowerChanged in step.
						this.PowerState = power;
					}

					if ( xmlLastChanNode != null )
					{
						// current channel
						decimal channel = decimal.Parse(xmlLastChanNode.InnerXml);
						this.CurrentChannel = channel;
					}

					// With no SDARSidChanged subscriber, the id is not stored and m_SDARS_id keeps
					// its previous value.
					if ( xmlSDARSidNode != null && SDARSidChanged != null )
					{
						// SDARS id
						m_SDARS_id = xmlSDARSidNode.InnerXml;

						SDARSidChanged(m_SDARS_id);
					}

					if ( xmlSignalStrengthNode != null )
					{
						// signal strength
						m_SignalStrengthIndex = Int32.Parse(xmlSignalStrengthNode.InnerXml);

						if(SignalStrengthChanged != null)
							SignalStrengthChanged(m_SignalStrengthIndex);
					}
					// The expected shape is xmchannels, then channels, then one element per
					// station. The list is cleared first, so xmchannels without a channels child
					// empties the list and still raises the event.
					if ( xmlChannelData != null )
					{
						XmlNodeList stations = xmlChannelData.ChildNodes;
						m_channelData.Clear();
						foreach(XmlNode node in stations)
						{
							if(node.Name == "channels")
							{
								XmlNodeList channels = node.ChildNodes;
								foreach(XmlNode channelNode in channels)
								{
									// A station element missing its channel, category or name
									// child makes this constructor throw, which ends processing of
									// the packet.
									ChannelData chanData = new ChannelData(channelNode);
                                    if (chanData != null)
                                    {
                                        m_channelData.Add(chanData);
                                    }
								}
							}
						}
						if(AvailableStationsChanged != null)
							AvailableStationsChanged(m_channelData);

					}
					// Every child of xm_song_info becomes a SongInfo and raises the event. When
					// there are several children, the last one stays in m_currentSongInfo.
					if ( xmlSongInfo != null)
					{
						XmlNodeList info = xmlSongInfo.ChildNodes;
						foreach(XmlNode node in info)
						{
							m_currentSongInfo = new SongInfo(node);
							if(CurrentSongInfoChanged != null)
								CurrentSongInfoChanged(m_currentSongInfo);
						}

					}
					if ( xmlPowerControlMethods != null )
					{
						// The number is cast straight to the enum, so a value outside its defined
						// members is kept as is.
						m_powerControlMethods = (PowerControlMethods)int.Parse(xmlPowerControlMethods.InnerXml);
					}
				}

			}
			catch(Exception e)
			{
				// A parse or format error ends handling of this packet without a report. Fields
				// updated before the failure keep their new values.
				string lmao = e.Message;
			}
		} // OnDataFromDriver

		// Control panel to invoke:
		public override Control ControlControl
		{
			get
			{
				// Each read builds a new control bound to this driver, so callers get a fresh
				// instance every time.
				return new ControlControl(this);
			}
		}

		public override Control CommandsControl
		{
			get
			{
				return (new CommandsControl(this));
			}
		}

		public override Control ConditionalsControl
		{
			get
			{
				// One class serves both condition editing and loop editing (below), selected by
				// CodeItemType.
				return (new ConditionalsControl(this, CodeItemType.Condition));
			}
		}

		public override Control LoopsControl
		{
			get
			{
				return (new ConditionalsControl(this, CodeItemType.LoopCondition));
			}
		}

		public override Control IconControl
		{
			get
			{
				return(new IconControl(this));
			}
		}

		public override Control EventsControl
		{
			get
			{
				return(new EventsControl(this));
			}
		}
		public string SDARS_id
		{
			get { return m_SDARS_id; }
			set{m_SDARS_id = value;}
		}

		/// <summary>
		/// Index 0 to 3 maps to None, Weak, Fair or Good. Any other index gives an empty string, so
		/// 5 yields "".
		/// </summary>
		public string SignalStrengthString
		{
			get
			{
				string sSignalStrength = "";
				switch(m_SignalStrengthIndex)
				{
					case 0 : 
						sSignalStrength = "None";
						break;
					case 1 : 
						sSignalStrength = "Weak";
						break;
					case 2 :
						sSignalStrength = "Fair";
						break;
					case 3 :
						sSignalStrength = "Good";
						break;
				}
				return sSignalStrength;
			}
		}

		/// <summary>
		/// Returns the live list, not a copy. The next xmchannels packet clears and refills it.
		/// </summary>
		public ArrayList GetStations()
		{
			return m_channelData;
		}

		public SongInfo GetCurrentSongInfo()
		{
			return m_currentSongInfo;
		}

		public override Control PropertiesControl
		{
			get
			{
				return new PropertiesControl(this);
			}

		} // PropertiesControl

		#endregion
	}
}
