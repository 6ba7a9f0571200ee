/*
 * Provides the designer-side configuration for a din rail or panel light and relays its settings
 * to the light's driver. Property setters turn edits into driver commands through the
 * SendNumberToDriver, SendBoolToDriver and SendStringToDriver helpers. Replies from the driver
 * reach OnDataFromDriver, which either opens a ModeConflictForm or passes the reply to
 * processNode. processNode updates cached fields and raises integerChanged, propertyChanged or
 * miscChanged. GetProperties writes the cache as a properties XML document, and SetProperties
 * reads that same format back, so settings can be copied between lights. The fromDirector flag
 * stops values that came from the driver from being sent back to it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using Quasario.Designer.Connections;
using Quasario.Designer.Controls;
using Quasario.Common.Driver;
using Quasario.Common;
using Quasario.Client;
using Quasario.Designer.Interfaces;

//
// Watts          - How many watts the light is estimated to consume. Used only to tally energy usage.
// DIMMING_MODE   - How to dim the light's load attached to the module. Only supported by Din Rail modules,
//                  but there is no harm in specifying dimming methods to be used for regular driver modules.
//                  Auto-Detect          = Auto detect dimming mode (default)
//                  Forward Phase        = Forward Phase
//                  Reverse Phase        = Reverse Phase
//                  SSLA                 = SSL-7A Dimming
// RESTART_AUTO_OFF - Send this command to the light to restart its auto off timer.  
//

namespace panel_light
{
	public class Driver : Quasario.Common.Driver.ProtocolBase, IDriverProperties, ILightProperties
	{
		/// <summary>
		/// The logger is keyed to the declaring type, Driver.
		/// </summary>
		static readonly IConfiguredLogger log = C4SystemHelper.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);
		/// <summary>
		/// Each read builds a new control bound to this driver, so callers own the instance they
		/// get.
		/// </summary>
		public override System.Windows.Forms.Control PropertiesControl
		{
			get
			{
				return new PropertiesControl(this);
			}
		}
		public override System.Windows.Forms.Control ConnectionsControl
		{
			get
			{
				GetProperties(); // So we know what type of module we're dealing with
				
				return new ConnectionsControl(this); ;
			}
		}

		/// <summary>
		/// integerChanged carries the parsed number of any integer-valued property, and
		/// propertyChanged carries the typed value of a single property.
		/// </summary>
		public delegate void IntegerDelegate(DinRailProperties name, int value);
		public event IntegerDelegate integerChanged;
		public delegate void PropertyDelegate(DinRailProperties name, object value);
		public event PropertyDelegate propertyChanged;
		public event MiscDelegate miscChanged;

		/// <summary>
		/// Maps phase names to numbers parsed from a PHASES reply, for example "A=1,B=2" becomes
		/// A→1 and B→2; GetPhases returns this same instance.
		/// </summary>
		public Dictionary<string, int> phases = new Dictionary<string, int>();

		public Driver() : base("c53050d6-e148-11df-ba5d-0026b9e1941c", "din_rail_light", "light_v2")
		{
			// A no-op subscriber keeps miscChanged non-null, so the auto-off and previous-on-level
			// setters can raise it without a null check.
			miscChanged += new MiscDelegate(dummyMiscHandler);
			watts_ = 0;
			dimMode_ = DimmingModes.AUTO_DETECT;
			dimMode_ = DimmingModes.DIM_UNKNOWN;
			loadType = LoadTypes.REGULAR_0_10V;
			moduleOverrideLvl_ = 100;
			loadNumber_ = "";
			validProps = false;
			autoOffTime = 0;
			autoOffEnabled = false;
			previousOnLevelEnabled = false;
		}

		private void dummyMiscHandler() { }

		/// <summary>
		/// A 0-10V load is always dimmable; otherwise the "dimmer" capability must exist and parse
		/// as true.
		/// </summary>
		public bool Dimmable
		{
			get 
			{
				if (Is0_10V)
					return true;
				return HasCapability("dimmer") 
					&& bool.Parse(GetCapability("dimmer"));
			}
		}

		public bool Is0_10V
		{
			get 
			{
				return HasCapability("zero_ten_volt")
					&& bool.Parse(GetCapability("zero_ten_volt"));
			}
		}

		public string LoadNumber
		{
			get
			{
				return loadNumber_;
			}
			set
			{
				// The command and the event fire only on a real change, so assigning the same
				// number again sends nothing.
				if (loadNumber_ != value)
				{
					loadNumber_ = value;
					SendStringToDriver(DinRailProperties.LOAD_NUMBER, "LOAD_NUMBER", loadNumber_);
					if (propertyChanged != null)
						propertyChanged(DinRailProperties.LOAD_NUMBER, loadNumber_);
				}
			}
		}

		public int Watts
		{
			get
			{
				return watts_;
			}
			set
			{
				// The RATE command is sent only when the value differs, but the cache is written
				// either way.
				if (watts_ != value)
					SendNumberToDriver(DinRailProperties.WATTS, "RATE", value);
				watts_ = value;
			}
		}

		public bool PowerBoost
		{
			get
			{
				return powerBoost;
			}
			set
			{
				// Unlike ArcFault, this sends the command on every assignment, even when the value
				// is unchanged.
				powerBoost = value;
				SendBoolToDriver(DinRailProperties.POWER_BOOST, "POWER_BOOST", powerBoost);
			}
		}

		public bool ExternalRelay
		{
			get
			{
				return externalRelay;
			}
			set
			{
				externalRelay = value;
				SendBoolToDriver(DinRailProperties.EXTERNAL_RELAY, "EXTERNAL_RELAY", externalRelay);
			}
		}

		public bool ArcFault
		{
			get
			{
				return arcFault;
			}
			set
			{
				if (arcFault != value)
				{
					arcFault = value; 
					SendBoolToDriver(DinRailProperties.ARC_FAULT, "ARC_FAULT", arcFault);
				}
			}
		}

		public string LoadName
		{
			get
			{
				// Takes the first proxy of this device and returns text of the form
				// "<floor>-><proxy>".
				Quasario.Client.Device d = ((Device)C4System.Instance.ItemManager.ItemFromID(DeviceID) as Device);
				ProxyDevice proxy = (ProxyDevice)((ProtocolDevice)d).Proxies[0];

				return ((Device)proxy).Room.Floor.ToString() + "->" + proxy.ToString();
			}
		}

		public string ModuleName
		{
			get
			{
				// Returns an empty string when there is no binding or the binding has no provider.
				Quasario.Client.ConsumerBinding consumerBinding = (Quasario.Client.ConsumerBinding)C4System.Instance.BindingManager.GetBinding(DeviceID, 5555);
				string moduleName = "";
				if (consumerBinding != null && consumerBinding.Provider != null)
					moduleName = consumerBinding.Provider.Device.ToString();
				return moduleName;
			}
		}

		/// <summary>
		/// Set to true once a WATTS or LOAD_NUMBER node has been processed, and never reset
		/// afterwards.
		/// </summary>
		bool validProps;

		public bool ValidProperties
		{
			get 
			{
				return validProps;
			}
		}

		private string propToString(DinRailProperties prop)
		{
			// Command names and XML element names are the enum member names, for example WATTS
			// becomes "WATTS".
			return Enum.GetName(typeof(DinRailProperties), prop);
		}

		public void LoadProperties()
		{
			DriverCommand command = new DriverCommand("GET_PROPERTIES");
			DataToDriver(command.Data);
		}

		/// <summary>
		/// Sends a GET_PROPERTIES request, then serializes the values cached at that moment. The
		/// result looks like
		/// &lt;properties&gt;&lt;LOAD_NUMBER&gt;…&lt;/LOAD_NUMBER&gt;…&lt;/properties&gt;, which is
		/// the format SetProperties accepts.
		/// </summary>
		public string GetProperties()
		{
			DriverCommand command = new DriverCommand("GET_PROPERTIES");
			DataToDriver(command.Data);

			StringWriter outputXml = new StringWriter();
			
			XmlTextWriter outputXmlWriter = new XmlTextWriter(outputXml);
			outputXmlWriter.WriteStartElement("properties");
			outputXmlWriter.WriteElementString(propToString(DinRailProperties.LOAD_NUMBER), loadNumber_);
			outputXmlWriter.WriteElementString(propToString(DinRailProperties.MODULE_OVERRIDE_LEVEL), moduleOverrideLvl_.ToString());
			outputXmlWriter.WriteElementString(propToString(DinRailProperties.WATTS), watts_.ToString());
			outputXmlWriter.WriteElementString(propToString(DinRailProperties.DIMMING_MODE), dimMode_.ToString());
			outputXmlWriter.WriteElementString(propToString(DinRailProperties.SET_LOAD_TYPE), loadType.ToString());
			outputXmlWriter.WriteElementString(propToString(DinRailProperties.AUTO_OFF_TIME), autoOffTime.ToString());
			outputXmlWriter.WriteElementString(propToString(DinRailProperties.PREVIOUS_ON_LEVEL_ENABLED), previousOnLevelEnabled.ToString());
			outputXmlWriter.WriteEndElement();
			return outputXml.ToString();
		}

		public string[] GetDeviceTypes()
		{
			return null;
		}

		/// <summary>
		/// Applies the copied XML locally, then pushes load number, override level and watts. The
		/// mode is sent as the load type for 0-10V loads, as the dimming mode for other dimmable
		/// loads, and not at all otherwise.
		/// </summary>
		public void SetProperties(string properties)
		{
			if (properties == null) 
				return;

			ApplyFromOtherLight(properties);

			SendStringToDriver(DinRailProperties.LOAD_NUMBER, "LOAD_NUMBER", loadNumber_);
            SendNumberToDriver(DinRailProperties.MODULE_OVERRIDE_LEVEL, "LEVEL", moduleOverrideLvl_);
            SendNumberToDriver(DinRailProperties.WATTS, "RATE", watts_);

			if (Is0_10V)
				SendNumberToDriver(DinRailProperties.SET_LOAD_TYPE, "MODE", (int)loadType);
			else if (Dimmable)
				SendNumberToDriver(DinRailProperties.DIMMING_MODE, "MODE", (int)dimMode_);
		}

		/// <summary>
		/// The root element must be named "properties", or nothing is applied. Each child is parsed
		/// in its own try block, so one bad element is logged and the rest still apply.
		/// </summary>
		private void ApplyFromOtherLight(string xml)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(xml);
			XmlNode topLevel = doc.FirstChild;

			if (topLevel.Name == "properties")
			{
				foreach (XmlNode node in topLevel.ChildNodes)
				{
					try { processNode(node); }
					catch (Exception e) { log.Error("Error parsing xml from another light ", e); }
				}
			}
		}

		/// <summary>
		/// Dispatches one XML element by its name. Enum.Parse throws for names that are not
		/// DinRailProperties members, and callers catch and log that exception.
		/// </summary>
		private void processNode(System.Xml.XmlNode node)
		{
			int intData = 0;
			var index = (DinRailProperties)System.Enum.Parse(typeof(DinRailProperties), node.Name);

			// Members declared before POWER_BOOST, except PHASES, are treated as integers.
			// TryParse runs even without subscribers, so intData holds the parsed value for the
			// cases below, or 0 when parsing fails.
			if (index != DinRailProperties.PHASES && index < DinRailProperties.POWER_BOOST)
			{
				if (int.TryParse(node.InnerXml, out intData) && integerChanged != null)
					integerChanged(index, intData);
			}
				
			switch (index)
			{
				case DinRailProperties.PHASES:
					// Existing phases are cleared first. Items without "=" are skipped. A repeated
					// name makes Dictionary.Add throw, which abandons the rest of the list.
					phases.Clear();
					string[] phaseStrings = node.InnerXml.Split(',');
					foreach (string phaseParts in phaseStrings)
					{
						string[] parts = phaseParts.Split('=');
						if (parts.Length > 1)
							phases.Add(parts[0], int.Parse(parts[1]));
					}
					if (propertyChanged != null)
						propertyChanged(DinRailProperties.PHASES, intData);
					break;
				case DinRailProperties.DIMMING_MODE:
					dimMode_ = (DimmingModes)System.Enum.Parse(typeof(DimmingModes), node.InnerXml);
					propertyChanged(DinRailProperties.DIMMING_MODE, dimMode_);
					break;
				case DinRailProperties.STATUS:
					status_ = node.InnerXml;
					propertyChanged(DinRailProperties.STATUS, status_);
					break;
				case DinRailProperties.MODULE_OVERRIDE_LEVEL:
					moduleOverrideLvl_ = intData;
					propertyChanged(DinRailProperties.MODULE_OVERRIDE_LEVEL, moduleOverrideLvl_);
					break;
				case DinRailProperties.WATTS:
					validProps = true;
					watts_ = intData;
					propertyChanged(DinRailProperties.WATTS, watts_);
					break;
				case DinRailProperties.LOAD_NUMBER:
					validProps = true;
					loadNumber_ = node.InnerXml;
					if (propertyChanged != null)
						propertyChanged(DinRailProperties.LOAD_NUMBER, loadNumber_);
					break;
				case DinRailProperties.MINUTES_ON:
					minutesOn_ = intData;
					propertyChanged(DinRailProperties.MINUTES_ON, minutesOn_);
					break;
				case DinRailProperties.MINUTES_ON_TODAY:
					minutesOnToday_ = intData;
					propertyChanged(DinRailProperties.MINUTES_ON_TODAY, minutesOnToday_);
					break;
				case DinRailProperties.MINUTES_OFF:
					minutesOff_ = intData;
					propertyChanged(DinRailProperties.MINUTES_OFF, minutesOff_);
					break;
				case DinRailProperties.CURRENT_POWER:
					currentPower_ = intData;
					propertyChanged(DinRailProperties.CURRENT_POWER, currentPower_);
					break;
				case DinRailProperties.ENERGY_USED:
					energyUsed_ = intData;
					propertyChanged(DinRailProperties.ENERGY_USED, energyUsed_);
					break;
				case DinRailProperties.ENERGY_USED_TODAY:
					energyUsedToday_ = intData;
					propertyChanged(DinRailProperties.ENERGY_USED_TODAY, energyUsedToday_);
					break;
				case DinRailProperties.POWER_BOOST:
					powerBoost = bool.Parse(node.InnerXml);
					if (propertyChanged != null)
						propertyChanged(DinRailProperties.POWER_BOOST, powerBoost);
					break;
				case DinRailProperties.EXTERNAL_RELAY:
					externalRelay = bool.Parse(node.InnerXml);
					if (propertyChanged != null)
						propertyChanged(DinRailProperties.EXTERNAL_RELAY, externalRelay);
					break;
				case DinRailProperties.ARC_FAULT:
					arcFault = bool.Parse(node.InnerXml);
					if (propertyChanged != null)
						propertyChanged(DinRailProperties.ARC_FAULT, arcFault);
					break;
				case DinRailProperties.AUTO_OFF_TIME:
					// Unlike the cases above, this one uses int.Parse, so non-numeric text throws
					// instead of becoming 0.
					autoOffTime = int.Parse(node.InnerXml);
					if (propertyChanged != null)
						propertyChanged(DinRailProperties.AUTO_OFF_TIME, autoOffTime);
					break;
				case DinRailProperties.PREVIOUS_ON_LEVEL_ENABLED:
					previousOnLevelEnabled = bool.Parse(node.InnerXml);
					if (propertyChanged != null)
						propertyChanged(DinRailProperties.PREVIOUS_ON_LEVEL_ENABLED, previousOnLevelEnabled);
					break;
				case DinRailProperties.MODULE_DIMMING_MODE:
					moduleDimMode_ = (DimmingModes)System.Enum.Parse(typeof(DimmingModes), node.InnerXml);
					propertyChanged(DinRailProperties.MODULE_DIMMING_MODE, moduleDimMode_);
					break;
				case DinRailProperties.SET_LOAD_TYPE:
					loadType = (LoadTypes)System.Enum.Parse(typeof(LoadTypes), node.InnerXml);
					propertyChanged(DinRailProperties.SET_LOAD_TYPE, loadType);
					break;
				case DinRailProperties.ERROR_MESSAGE:
					MessageBox.Show(node.InnerXml, "Unbinding Relay", MessageBoxButtons.OK, MessageBoxIcon.Error);
					break;
				default:
					MessageBox.Show(node.InnerXml, "Unknown property attempted to be copied: " + index, MessageBoxButtons.OK, MessageBoxIcon.Error);
					break;
			}
		}
		
		/// <summary>
		/// Sets fromDirector for the duration of the call so that setters reached during processing
		/// do not echo SET_ commands back. It is cleared after the catch, so a parse error cannot
		/// leave it set.
		/// </summary>
		public override void OnDataFromDriver(string xml)
		{
			fromDirector = true;

			try
			{
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(xml);

				// The conflict element is searched for anywhere in the reply, not only at its
				// root.
				XmlNode modeChangeBtn = doc.SelectSingleNode("//DIMMING_MODE_CONFLICT");

				// Only one conflict dialog can be open at a time. A conflict that arrives while
				// one is open matches neither branch and is dropped.
				if (modeChangeBtn != null && conflictForm == null)
				{
					conflictForm = new ModeConflictForm(this, modeChangeBtn);
					// Accept closes with OK. Unbind, Escape or closing the window gives another
					// result, which unbinds the light from its module.
					if (conflictForm.ShowDialog() != DialogResult.OK)
						UnbindFromModule();
					conflictForm.Dispose();
					conflictForm = null;
				}
				else if (modeChangeBtn == null)
				{
					// Only the root element is processed, so a reply carries one property at a
					// time.
					XmlNode topLevel = doc.FirstChild;
					processNode(topLevel);
				}
			}
			catch (Exception e) { log.Error("Error parsing xml from driver ", e); }
			fromDirector = false;
		}

		private bool powerBoost;
		private bool externalRelay;
		private bool arcFault;

		public void SendNumberToDriver(DinRailProperties name, string label, decimal data)
		{
			DriverCommand command = new DriverCommand(propToString(name));
			// Casting the decimal truncates toward zero, for example 12.7 is sent as 12.
			command.AddStaticParameter(label, (int)data);
			DataToDriver(command.Data);
		}

		public void SendBoolToDriver(DinRailProperties name, string label, bool data)
		{
			DriverCommand command = new DriverCommand(propToString(name));
			command.AddStaticParameter(label, "BOOL", data.ToString());
			DataToDriver(command.Data);
		}

		public void SendStringToDriver(DinRailProperties name, string label, string data)
		{
			DriverCommand command = new DriverCommand(propToString(name));
			command.AddStaticParameter(label, "STRING", data);
			DataToDriver(command.Data);
		}

		public void UnbindFromModule()
		{
			DriverCommand command = new DriverCommand("UNBIND_FROM_MODULE");
			DataToDriver(command.Data);
		}

		private int watts_;
		private int moduleOverrideLvl_;
		private int minutesOn_;
		private int minutesOnToday_;
		private int minutesOff_;
		private int currentPower_;
		private int energyUsed_;
		private int energyUsedToday_;
		private string loadNumber_;
		private string status_;
		private DimmingModes dimMode_;
		private DimmingModes moduleDimMode_;
		private LoadTypes loadType;
		/// <summary>
		/// Non-null only while a conflict dialog is showing, which is how reentry is blocked.
		/// </summary>
		private ModeConflictForm conflictForm;
		private bool fromDirector;

		private int autoOffTime;
		private bool autoOffEnabled;
		private bool previousOnLevelEnabled;
		
		public bool AutoOffEnabled
		{
			get { return autoOffEnabled; }
			set
			{
				if (value != autoOffEnabled)
				{
					// Need to relay command to driver because the director doesn't do it for us?
					//  IF it is from the TE (not fromDirector) and disabled, save the value to the driver
					//  If enabled, send the stored value to the director
					if (!fromDirector)
					{
						// This tests the new state. When turning on, it sends the stored time,
						// and when turning off, it sends "0".
						if(value)
							SendCommandToDriver("SET_AUTO_OFF", "TIME", autoOffTime.ToString());
						else
							SendCommandToDriver("SET_AUTO_OFF", "TIME", "0");
					}
					// The cached state and miscChanged are updated whether or not the change came
					// from the driver.
					autoOffEnabled = value;
					miscChanged();
				}
			}
		}


		public int AutoOffTime
		{
			get { return autoOffTime; }
			set
			{
				// Zero disables auto-off and any other value enables it. The flag is written
				// directly, so the AutoOffEnabled setter and its commands are bypassed.
				if (value == 0)
					autoOffEnabled = false;
				else
					autoOffEnabled = true;

				if (!fromDirector)
					SendCommandToDriver("SET_AUTO_OFF", "TIME", value.ToString());
				
				// The driver receives the value before it is raised to at least 30. For example,
				// 10 sends "10" but caches 30, and 0 sends "0", disables auto-off and caches 30.
				if (value < 30)
					value = 30;
				
				autoOffTime = value;
				miscChanged();
			}
		}

		/// <summary>
		/// Sends a bare RESTART_AUTO_OFF command with no parameters.
		/// </summary>
		internal void RestartAutoOffTimer()
		{
			SendCommandToDriver("RESTART_AUTO_OFF");
		}

		public bool PreviousOnLevelEnabled
		{
			get { return previousOnLevelEnabled; }
			set
			{
				// Need to relay command to driver because the director doesn't do it for us
				previousOnLevelEnabled = value;
				// The cache is written and miscChanged is raised on every assignment; only the
				// command depends on the origin.
				if (!fromDirector)
					SendCommandToDriver("SET_PREVIOUS_ON_LEVEL", "ENABLED", previousOnLevelEnabled.ToString());
				miscChanged();
			}
		}

		/// <summary>
		/// Returns the live dictionary, so callers see later PHASES updates and any change they
		/// make affects the driver's copy.
		/// </summary>
		public Dictionary<string, int> GetPhases
		{
			get
			{
				return phases;
			}
		}
	}
}
