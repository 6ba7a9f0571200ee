/*
 * Keeps a local copy of one light load's properties and exchanges them with the device driver as
 * XML. Property setters and SetProperties send values out through the Send*ToDriver helpers, which
 * name each command after a DinRailProperties member. Replies arrive in OnDataFromDriver, and
 * processNode applies them to the cached fields and raises integerChanged, propertyChanged or
 * energyDataChanged. GetProperties writes the cached fields as a properties element, which
 * SetProperties on another instance can apply. A DIMMING_MODE_CONFLICT reply opens a modal
 * ModeConflictForm, and any result other than OK unbinds the load from its module.
 */
using System;
using System.Xml;
using System.Reflection;
using System.Windows.Forms;

using Quasario;
using Quasario.Client;
using Quasario.Client.Settings;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Lighting;
using Quasario.Designer;
using Quasario.Designer.Interfaces;
using Quasario.Designer.Controls;

namespace meltavia
{
	public class Driver : Quasario.Common.Driver.ProtocolBase, Quasario.Designer.Interfaces.IDriverProperties, Quasario.Designer.Interfaces.ILightProperties
	{
		private static readonly IConfiguredLogger log = C4SystemHelper.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// processNode fills these counters from driver replies; an element whose text is not an
		/// integer stores 0.
		/// </summary>
		private int minutesOn_;
		private int minutesOnToday_;
		private int minutesOff_;
		private int watts_;
		private int moduleOverrideLvl_;
		private int currentPower_;
		private int energyUsed_;
		private int energyUsedToday_;
		private bool powerBoost;
		private DimmingModes dimMode_;
		private LoadTypes loadType;

		/// <summary>
		/// Becomes true once a WATTS or LOAD_NUMBER element has been processed, and this class
		/// never sets it back to false.
		/// </summary>
		private bool validProps;
		private bool Is0_10V;
		private bool externalRelay;
		private bool arcFault;
		private string loadNumber_;
		/// <summary>
		/// Non-null only while the conflict dialog is open, so conflict messages that arrive during
		/// that time are ignored.
		/// </summary>
		private ModeConflictForm conflictForm;

		public event IntegerDelegate integerChanged;
		public event PropertyDelegate propertyChanged;
		public event EnergyDelegate energyDataChanged;

		public Driver()
			: base("l2739shf0f143-4810-6syk-fu19efjs293l", "meltavia", "light_v2")
		{
			// The dimming mode starts as AUTO_DETECT, and the properties count as invalid until
			// the driver reports a wattage or load number.
			this.dimMode_ = DimmingModes.AUTO_DETECT;
			this.validProps = false;
		}

		public bool Dimmable
		{
			get
			{
				// Boolean.Parse accepts only "true" or "false" in any case, so any other
				// capability text throws instead of returning false.
				return HasCapability("dimmer") && Boolean.Parse(GetCapability("dimmer"));
			}
		}

		public string ModuleName
		{
			get
			{
				// Reads binding 5555 of this device and returns the text of the device that
				// provides it; a binding of another type fails the cast.
				return ((ConsumerBinding)C4System.Instance.BindingManager.GetBinding(DeviceID, 5555)).Provider.Device.ToString();
			}
		}

		public bool ArcFault
		{
			get { return arcFault; }
			set
			{
				// Only a real change sends ARC_FAULT, so assigning the same value sends nothing;
				// unlike LoadNumber, no propertyChanged is raised here.
				if (arcFault != value)
				{
					arcFault = value;
					SendBoolToDriver(DinRailProperties.ARC_FAULT, "ARC_FAULT", arcFault);
				}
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
				if (loadNumber_ != value)
				{
					loadNumber_ = value;
					SendStringToDriver(DinRailProperties.LOAD_NUMBER, "LOAD_NUMBER", loadNumber_);
					if (propertyChanged != null) propertyChanged(DinRailProperties.LOAD_NUMBER, loadNumber_);
				}
			}
		}

		public string LoadName
		{
			get
			{
				// Uses the device's first proxy, giving text such as "<floor>-><proxy>".
				var proxy = (ProxyDevice)((ProtocolDevice)(C4System.Instance.ItemManager.ItemFromID(DeviceID) as Device)).Proxies[0];
				return proxy.Room.Floor + "->" + proxy;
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
				// RATE is sent only when the value differs, but the field is stored either way.
				if (watts_ != value) SendNumberToDriver(DinRailProperties.WATTS, "RATE", value);
				watts_ = value;
			}
		}

		public bool ValidProperties
		{
			get
			{
				return validProps;
			}
		}

		private void dummyEnergyHandler(EnergyData data, int value)
		{
		}

		private string propToString(DinRailProperties prop)
		{
			// Returns the member's name, for example WATTS gives "WATTS", which serves as both the
			// XML element name and the command name.
			return System.Enum.GetName(typeof(DinRailProperties), prop);
		}

		public void LoadProperties()
		{
			// Only sends the request; any reply is handled in OnDataFromDriver.
			DriverCommand cmd = new DriverCommand("GET_PROPERTIES");
			DataToDriver(cmd.Data);
		}

		public string GetProperties()
		{
			DriverCommand cmd = new DriverCommand("GET_PROPERTIES");
			DataToDriver(cmd.Data);

			// The XML is built from the fields as they are cached now.
			System.IO.StringWriter writer = new System.IO.StringWriter();
			XmlTextWriter textWriter = new XmlTextWriter(writer as System.IO.TextWriter);

			textWriter.WriteStartElement("properties");
			textWriter.WriteElementString(propToString(DinRailProperties.LOAD_NUMBER), loadNumber_);
			textWriter.WriteElementString(propToString(DinRailProperties.MODULE_OVERRIDE_LEVEL), moduleOverrideLvl_.ToString());
			textWriter.WriteElementString(propToString(DinRailProperties.WATTS), watts_.ToString());
			textWriter.WriteElementString(propToString(DinRailProperties.DIMMING_MODE), dimMode_.ToString());
			// Enum values are written as member names, which processNode turns back into values
			// with Enum.Parse.
			textWriter.WriteElementString(propToString(DinRailProperties.SET_LOAD_TYPE), loadType.ToString());

			textWriter.WriteEndElement();

			return writer.ToString();
		}

		public string[] GetDeviceTypes()
		{
			return null;
		}

		public void SetProperties(string properties)
		{
			// Applies the XML to the cached fields, then sends the fields; values missing from the
			// XML are sent again with their old contents.
			if (properties == null)
			{
				return;
			}
			ApplyFromOtherLight(properties);
			SendStringToDriver(DinRailProperties.LOAD_NUMBER, "LOAD_NUMBER", loadNumber_);
			SendNumberToDriver(DinRailProperties.MODULE_OVERRIDE_LEVEL, "LEVEL", moduleOverrideLvl_);
			SendNumberToDriver(DinRailProperties.WATTS, "RATE", watts_);
			// 0-10V loads send the load type, dimmable loads send the dimming mode
			if (Is0_10V)
			{
				SendNumberToDriver(DinRailProperties.SET_LOAD_TYPE, "MODE", (int)loadType);
			}
			else
			{
				if (Dimmable) SendNumberToDriver(DinRailProperties.DIMMING_MODE, "MODE", (int)dimMode_);
			}
		}

		private void ApplyFromOtherLight(String xml)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(xml);
			// LoadXml throws on malformed text and nothing here catches it; if an XML declaration
			// comes first, FirstChild is that declaration and nothing is applied.
			XmlNode root = doc.FirstChild;
			if (root.Name == "properties")
			{
				foreach (XmlNode node in root.ChildNodes)
				{
					// Each element gets its own try, so one bad element is logged and the rest are
					// still applied.
					try
					{
						processNode(node);
					}
					catch (Exception e)
					{
						log.Error("Error parsing xml from another light ", e);
					}
				}
			}
		}

		private void processNode(XmlNode node)
		{
			int temp = 0;
			// An element name that is not a DinRailProperties member throws here, and the caller
			// catches it.
			DinRailProperties property = (DinRailProperties)System.Enum.Parse(typeof(DinRailProperties), node.Name);

			// Depends on the declaration order of DinRailProperties: integerChanged fires only for
			// members at or before DIMMING_MODE, except LOAD_NUMBER, whose text parses as an
			// integer.
			if (property != DinRailProperties.LOAD_NUMBER && property <= DinRailProperties.DIMMING_MODE && Int32.TryParse(node.InnerXml, out temp))
			{
				if (integerChanged != null) integerChanged(property, temp);
			}

			switch (property)
			{
			case DinRailProperties.DIMMING_MODE:
				// Enum.Parse accepts either a member name or a numeric string such as "2".
				this.dimMode_ = (DimmingModes)System.Enum.Parse(typeof(DimmingModes), node.InnerXml);
				break;
			case DinRailProperties.SET_LOAD_TYPE:
				this.loadType = (LoadTypes)System.Enum.Parse(typeof(LoadTypes), node.InnerXml);
				break;
			case DinRailProperties.MODULE_OVERRIDE_LEVEL:
				moduleOverrideLvl_ = temp;
				break;
			case DinRailProperties.WATTS:
				validProps = true;
				watts_ = temp;
				break;
			case DinRailProperties.LOAD_NUMBER:
				validProps = true;
				loadNumber_ = node.InnerXml;
				if (propertyChanged != null) propertyChanged(DinRailProperties.LOAD_NUMBER, loadNumber_);
				break;
			case DinRailProperties.MINUTES_ON:
				minutesOn_ = temp;
				break;
			case DinRailProperties.MINUTES_ON_TODAY:
				minutesOnToday_ = temp;
				break;
			case DinRailProperties.MINUTES_OFF:
				minutesOff_ = temp;
				break;
			case DinRailProperties.CURRENT_POWER:
				currentPower_ = temp;
				break;
			case DinRailProperties.ENERGY_USED:
				energyUsed_ = temp;
				break;
			case DinRailProperties.ENERGY_USED_TODAY:
				energyUsedToday_ = temp;
				break;
			case DinRailProperties.POWER_BOOST:
				powerBoost = Boolean.Parse(node.InnerXml);
				if (propertyChanged != null) propertyChanged(DinRailProperties.POWER_BOOST, powerBoost);
				break;
			case DinRailProperties.EXTERNAL_RELAY:
				externalRelay = Boolean.Parse(node.InnerXml);
				if (propertyChanged != null) propertyChanged(DinRailProperties.EXTERNAL_RELAY, externalRelay);
				break;
			case DinRailProperties.ARC_FAULT:
				arcFault = Boolean.Parse(node.InnerXml);
				if (propertyChanged != null) propertyChanged(DinRailProperties.ARC_FAULT, arcFault);
				break;
			case DinRailProperties.ERROR_MESSAGE:
				// Shows a modal error box with the driver's message text and stores nothing.
				MessageBox.Show(node.InnerXml, "Unbinding Relay", MessageBoxButtons.OK, MessageBoxIcon.Error);
				break;
			default:
				// Any member not handled above is reported to the user rather than stored.
				MessageBox.Show(node.InnerXml, "Unknown property attempted to be copied: " + property, MessageBoxButtons.OK, MessageBoxIcon.Error);
				break;
			}
		}

		public override void OnDataFromDriver(string xml)
		{
			// process input from driver
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(xml);
				// The conflict element is searched for anywhere in the reply.
				XmlNode conflictNode = doc.SelectSingleNode("//DIMMING_MODE_CONFLICT");
				if (conflictNode != null)
				{
					if (this.conflictForm == null)
					{
						this.conflictForm = new ModeConflictForm(this, conflictNode);
						// ShowDialog blocks until the form closes; Accept returns OK, while Unbind
						// or closing the window returns Cancel and leads to unbinding.
						if (this.conflictForm.ShowDialog() != DialogResult.OK)
						{
							this.UnbindFromModule();
						}
						this.conflictForm.Dispose();
						this.conflictForm = null;
					}
				}
				else
				{
					// Any other reply is treated as a single property element; if processNode
					// throws, the outer catch logs it and the energy lookups below are skipped.
					XmlNode root = doc.FirstChild;
					processNode(root);
				}

				// Each energy element present is parsed with int.Parse; text that is not an
				// integer throws to the catch and skips the remaining lookups.
				XmlNode node = doc.SelectSingleNode("//MINUTES_ON");
				if (node != null) energyDataChanged(EnergyData.MINUTES_ON, int.Parse(node.InnerXml));

				node = doc.SelectSingleNode("//MINUTES_ON_TODAY");
				if (node != null) energyDataChanged(EnergyData.MINUTES_ON_TODAY, int.Parse(node.InnerXml));

				node = doc.SelectSingleNode("//MINUTES_OFF");
				if (node != null) energyDataChanged(EnergyData.MINUTES_OFF, int.Parse(node.InnerXml));

				node = doc.SelectSingleNode("//CURRENT_POWER");
				if (node != null) energyDataChanged(EnergyData.CURRENT_POWER, int.Parse(node.InnerXml));

				node = doc.SelectSingleNode("//ENERGY_USED");
				if (node != null) energyDataChanged(EnergyData.ENERGY_USED, int.Parse(node.InnerXml));

				node = doc.SelectSingleNode("//ENERGY_USED_TODAY");
				if (node != null) energyDataChanged(EnergyData.ENERGY_USED_TODAY, int.Parse(node.InnerXml));
			}
			catch (Exception e)
			{
				log.Error("Error parsing xml from driver ", e);
			}
		}

		public void SendNumberToDriver(DinRailProperties name, string label, decimal data)
		{
			DriverCommand cmd = new DriverCommand(this.propToString(name));
			// The decimal-to-int cast truncates toward zero (42.9 sends 42) and throws
			// OverflowException for values outside the int range.
			cmd.AddStaticParameter(label, (int)data);

			DataToDriver(cmd.Data);
		}

		public void SendBoolToDriver(DinRailProperties name, String label, bool data)
		{
			DriverCommand cmd = new DriverCommand(this.propToString(name));
			// bool.ToString gives "True" or "False".
			cmd.AddStaticParameter(label, "BOOL", data.ToString());

			DataToDriver(cmd.Data);
		}

		public void SendStringToDriver(DinRailProperties name, string label, string data)
		{
			DriverCommand cmd = new DriverCommand(this.propToString(name));
			cmd.AddStaticParameter(label, "STRING", data);

			DataToDriver(cmd.Data);
		}

		public void UnbindFromModule()
		{
			DriverCommand cmd = new DriverCommand("UNBIND_FROM_MODULE");
			DataToDriver(cmd.Data);
		}

		public override Control PropertiesControl
		{
			get
			{
				// Each read builds a new control bound to this driver.
				PropertiesControl propertiesControl = new PropertiesControl(this);
				return propertiesControl;
			}
		}

		public override Control ConnectionsControl
		{
			get
			{
				// Called to send the GET_PROPERTIES request; the returned XML is discarded.
				GetProperties();

				ConnectionsControl connectionsControl = new ConnectionsControl(this);
				return connectionsControl;
			}
		}

		#region Driver Callbacks
		public delegate void IntegerDelegate(DinRailProperties name, int value);
		public delegate void PropertyDelegate(DinRailProperties name, object value);
		#endregion
	}
}
