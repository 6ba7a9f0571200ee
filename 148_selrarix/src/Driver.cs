/*
 * Commands go out through the base class helpers, and XML replies or property strings come back
 * through OnDataFromDriver. That method updates cached state and fires events for the property and
 * command pages. The fromDirector flag decides whether setters reached during parsing also send
 * commands back: a driver reply suppresses them, while a string passed to SetProperties lets them
 * send. GetProperties queries the device, parses the reply, then returns it with some child nodes
 * removed.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Diagnostics;
using Quasario.Client;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Lighting;
using Quasario.Designer.Interfaces;

namespace selrarix 
{
	// These delegates are declared again, the same, in PropertiesControl.cs; that copy is built.
	//public delegate void EnergyDelegate(EnergyData data, int value);
	//public delegate void PropertiesDelegate();
	//public delegate void MiscDelegate();
	//public delegate void SwitchLegModeDelegate(SwitchLegModes mode);
	
	public class Driver : ProtocolBase, IDriverProperties
	{
		private const string GUID		= "d36edc4d-5129-4708-80d3-58de3081a36c";
		private const string SPECIFIC	= "selrarix";
		private const string TYPE		= "light_v2";

		public event EnergyDelegate energyDataChanged;
		public event PropertiesDelegate propertiesChanged;
		public event MiscDelegate miscChanged;
		public event SwitchLegModeDelegate switchLegModeChanged;
		/// <summary>
		/// Toggled by OnDataFromDriver; while true, the AutoOffEnabled, AutoOffTime and DimmingMode
		/// setters skip sending commands.
		/// </summary>
		private bool fromDirector = false;
		private bool isDimmer = false;
		private DimmingModes dimMode          = DimmingModes.Trailing;
		private SwitchLegModes switchLegMode  = SwitchLegModes.None;
		private int autoOffTime               = 0;
		private bool autoOffEnabled			  = false;

		/// <summary>
		/// Last reported state of each switch-leg warning; a message box is shown only when a
		/// report turns one from false to true.
		/// </summary>
		public bool load1warning = false;
		public bool load2warning = false;
        
		public Driver() : base(GUID, SPECIFIC, TYPE)
		{
			// Empty handlers keep these events non-null, since OnDataFromDriver invokes them
			// without a null check.
			energyDataChanged		+= new EnergyDelegate(dummyEnergyHandler);
			propertiesChanged       += new PropertiesDelegate(dummyPropertiesHandler);
			miscChanged				+= new MiscDelegate(dummyMiscHandler);
			switchLegModeChanged    += new SwitchLegModeDelegate(dummySwitchLegModeHandler);
		}

		private void dummyEnergyHandler(EnergyData data, int value){}
		private void dummyPropertiesHandler(){}
		private void dummyMiscHandler(){}
		private void dummySwitchLegModeHandler(SwitchLegModes mode){}

		#region IDriverProperties
		public string GetProperties()
		{
			DriverCommand command = new DriverCommand("GET_PROPERTIES");
			XmlNode driverProperties = DataToDriverEx(command);

			if (driverProperties == null)
				return "";

			// Parsed before stripping, so the removed nodes still update state and fire events.
			OnDataFromDriver(driverProperties.OuterXml);
            
			// Strip out extraneous data...
			String[] strippedProps = { "ENERGY_DATA", 
										"DIMMING_MODE",
										"SWITCH_LEG_MODE_WARNING",
										"SWITCH_ON_SWITCH_LEG_WARNING",
										"SWITCH_LEG_MODE" };

			foreach (String strippedProp in strippedProps)
			{
				// A bare name matches only the first direct child of that name, so a nested or
				// repeated node stays in the result.
				XmlNode baddie = driverProperties.SelectSingleNode(strippedProp);
				if (baddie != null)
					driverProperties.RemoveChild(baddie);
			}
			return driverProperties.OuterXml;
		}

		public string[] GetDeviceTypes()
		{
			return null;
		}

		public void SetProperties(string properties)
		{
			if ((properties == null) || (properties.Length == 0))
				return;

			lock(this)
			{
				// Set to true so the toggle in OnDataFromDriver flips it to false, letting setters
				// reached from this XML send commands to the device.
				fromDirector = true;
				OnDataFromDriver(properties);
			}
		}
		#endregion

		public override void OnDataFromDriver(string xml)
		{
			lock(this)
			{
				// A driver reply arrives with the flag false and parses with it true; a
				// SetProperties call arrives true and parses false.
				fromDirector = !fromDirector;
				try
				{
					Console.WriteLine(xml);
					XmlDocument doc = new XmlDocument();
					// Malformed XML or a value that fails to parse throws here or below; the catch
					// logs it, and nodes handled before the failure stay applied.
					doc.LoadXml(xml);

                    // Each // path finds the first element of that name anywhere in the document;
                    // absent elements are skipped.
                    XmlNode temp = doc.SelectSingleNode("//dimmer");
					if (temp != null)
					{
						isDimmer = Boolean.Parse(temp.InnerXml);
						propertiesChanged();
					}

					temp = doc.SelectSingleNode("//DIMMING_MODE"); 
					if (temp != null)
					{
						dimMode = (DimmingModes)Int32.Parse(temp.InnerXml);
						propertiesChanged();
					}

					temp = doc.SelectSingleNode("//SWITCH_LEG_MODE"); 
					if (temp != null)
					{
						switchLegMode = (SwitchLegModes)Int32.Parse(temp.InnerXml);
						switchLegModeChanged((SwitchLegModes)Int32.Parse(temp.InnerXml));
					}

					// Custom warning to users if they are in switch-leg mode and have incorrect loads connected as switch or dimmer
					temp = doc.SelectSingleNode("//DIMMING_ON_SWITCH_LEG_WARNING"); 
					if (temp != null)
					{
						if (load1warning == false && Boolean.Parse(temp.InnerXml) == true)
						{
                            String message = this.Name + " is currently wired in Switch-Leg mode which only supports a Switch on the Load 1 and only supports a Dimmer on the Load 2.  " +
                                            "\n\nPlease disconnect the Load 1 connection and only connect a Switch to the Load 1 connection or wire a Neutral wire to the " + this.Name + ".  ";
							AutoClosingMessageBox.Show(message, "Incorrect Binding Match", 30000, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
						}
						load1warning = Boolean.Parse(temp.InnerXml);
						propertiesChanged();
					}

					temp = doc.SelectSingleNode("//SWITCH_ON_SWITCH_LEG_WARNING"); 
					if (temp != null)
					{
						if (load2warning == false && Boolean.Parse(temp.InnerXml) == true)
						{
                            String message = this.Name + " is currently wired in Switch-Leg mode which only supports a Dimmer on the Load 1 and only supports a Switch on the Load 2.  " +
                                            "\n\nPlease disconnect the Load 2 connection and only connect a Dimmer to the Load 2 connection or wire a Neutral wire to the " + this.Name + ".  ";
							AutoClosingMessageBox.Show(message, "Incorrect Binding Match", 30000, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
						}
						load2warning = Boolean.Parse(temp.InnerXml);
						propertiesChanged();
					}

					temp = doc.SelectSingleNode("//MINUTES_ON");
					if (temp != null)
					{
                        // Energy readings are not cached; each is forwarded once with its
                        // EnergyData tag.
                        energyDataChanged(EnergyData.MinutesOn,
							Int32.Parse(temp.InnerXml));
					}

					temp = doc.SelectSingleNode("//MINUTES_ON_TODAY");
					if (temp != null)
					{
						energyDataChanged(EnergyData.MinutesOnToday,
							Int32.Parse(temp.InnerXml));
					}

					temp = doc.SelectSingleNode("//MINUTES_OFF");
					if (temp != null)
					{
						energyDataChanged(EnergyData.MinutesOff,
							Int32.Parse(temp.InnerXml));
					}

					temp = doc.SelectSingleNode("//CURRENT_POWER");
					if (temp != null)
					{
						energyDataChanged(EnergyData.CurrentPower,
							Int32.Parse(temp.InnerXml));
					}

					temp = doc.SelectSingleNode("//ENERGY_USED");
					if (temp != null)
					{
						energyDataChanged(EnergyData.EnergyUsed,
							Int32.Parse(temp.InnerXml));
					}

					temp = doc.SelectSingleNode("//ENERGY_USED_TODAY");
					if (temp != null)
					{
						energyDataChanged(EnergyData.EnergyUsedToday,
							Int32.Parse(temp.InnerXml));
					}

					temp = doc.SelectSingleNode("//AUTO_OFF_TIME");
					if (temp != null)
					{
						// Assigned through the property, so its setter clamps the value and
						// updates autoOffEnabled.
						AutoOffTime = Convert.ToInt32(temp.InnerText);
					}
				}
				catch(Exception ex)
				{
					DriverBase.log.Error("Error parsing xml from driver ", ex);
				}
			}
			// Cleared after each parse so the next call starts from false whichever way this one
			// came in.
			fromDirector = false;
		}

		public override System.Windows.Forms.Control PropertiesControl
		{
			// Each access builds a new control; a CommandsControl also triggers a GET_PROPERTIES
			// round trip from its constructor.
			get { return new PropertiesControl(this); }
		}

		public override System.Windows.Forms.Control CommandsControl
		{
			get { return new CommandsControl(this); }
		}

		public bool IsDimmer
		{
			get { return isDimmer; }
		}

		public DimmingModes DimmingMode
		{
			get { return dimMode; }
			set 
			{
				// Only sends the command; dimMode changes when the device reports DIMMING_MODE
				// back. None is sent even when already current.
				if (!fromDirector && (dimMode != value || value == DimmingModes.None))
					SendCommandToDriver("DIMMING_MODE", "MODE", ((Int32)value).ToString());
			}
		}

		public SwitchLegModes SwitchLegMode
		{
			get { return switchLegMode; }
			set { switchLegMode = value; }
		}

		public bool AutoOffEnabled
		{
			get { return autoOffEnabled; }
			set 
			{
				// Setting the current value does nothing; enabling sends the cached time,
				// disabling sends 0.
				if (value != autoOffEnabled)
				{
					if (!fromDirector)
					{
						if (value == true)
							SendCommandToDriver("SET_AUTO_OFF", "TIME", Convert.ToString(autoOffTime));
						else
							SendCommandToDriver("SET_AUTO_OFF", "TIME", "0");
					}
					autoOffEnabled = value;
					miscChanged();
				}
			}
		}

		public int AutoOffTime
		{
			get
			{
				return autoOffTime;
			}
			set
			{
				// Writes the field directly rather than AutoOffEnabled, so no second command is
				// sent.
				if (value == 0)
					autoOffEnabled = false;
				else
					autoOffEnabled = true;

				if (!fromDirector)
					SendCommandToDriver("SET_AUTO_OFF", "TIME", Convert.ToString(value));

				// Clamping happens after the send, so the device gets the raw value while the
				// cache holds at least 30. A value of 10 sends TIME 10, stores 30 and enables
				// auto-off; 0 sends TIME 0, stores 30 and disables it.
				if (value < 30)
					value = 30;

				autoOffTime = value;
				miscChanged();
			}
		}

		internal void RestartAutoOffTimer()
		{
			SendCommandToDriver("RESTART_AUTO_OFF");
		}

	}
}
