/*
 * Holds a thermostat's settings and capabilities, turns property changes into driver commands, and
 * applies XML reports from the driver back onto the same properties. Reports arrive through
 * OnDataFromDriver, which raises m_UpdatingFromDevice so that the setters store values without
 * sending them back, and then raises UpdateDisplay once. QuerySettings must run after
 * construction: it requests a settings report and reads the capability flags that CanHeat,
 * CanCool, the fan-speed getters and the stage names depend on. Stages are kept both in named
 * fields and in m_AllStages, indexed from 1 to match the stage_index numbers in reports. The
 * control properties build new UI controls bound to this instance.
 */
using System;
using System.Xml;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

using Quasario.Designer.Interfaces;
using Quasario.Common.Driver.Temperature;
using Quasario.Common.Driver;
using TemperatureInterval = Quasario.Common.Driver.Temperature.TemperatureInterval;

namespace thermostat_gen
{
    /// <summary>
    /// IDriverProperties is implemented explicitly. GetProperties is answered by whatever handler
    /// subscribes to OnGetProperties, and SetProperties sends commands straight to the driver.
    /// </summary>
    public class Driver : ProtocolBase, IDriverProperties
    {
        // Backlight modes
        public enum BacklightModes : int
        {
            /// <summary>
            /// Report text is read with Enum.Parse, which accepts either the name or the number, so
            /// "ALWAYS_ON" and "1" both give ALWAYS_ON. The setters send the name through ToString,
            /// and the explicit 0 keeps the numbers fixed.
            /// </summary>
            ON_BUTTON_PRESS = 0,
            ALWAYS_ON
        };

        // Date formats
        public enum DateDisplayModes : int
        {
            MONTH_DAY_YEAR = 0,
            DAY_MONTH_YEAR
        };

        // Time formats
        public enum TimeDisplayModes : int
        {
            HOUR_12 = 0,
            HOUR_24
        };

        /// <summary>
        /// All stages share these three commands, and the STAGE parameter tells them apart. The
        /// minimum-time command also carries the off time, with STAGE set to "OFF".
        /// </summary>
        private const string c_SetStageDeltaCmd = "SET_STAGE_DELTA";
        private const string c_SetStageMinimumTimeCmd = "SET_STAGE_MINIMUM_TIME";
        private const string c_SetStageMaximumTimeCmd = "SET_STAGE_MAXIMUM_TIME";
        /// <summary>
        /// The fan-speed setters reject any value outside c_FanSpeedsMin to c_FanSpeedsMax, so 0 or
        /// 4 leaves the stored count as it was.
        /// </summary>
        private const uint c_FanSpeedsMax = 3;
        private const uint c_FanSpeedsMin = 1;
        private const uint c_FanSpeedsDefault = 3;
        private const AllowedModes c_AllowedModesDefault = AllowedModes.HEAT_COOL;
        
        /// <summary>
        /// These starting counts hold until a report or a setter changes them. The getters return 0
        /// in their place when the matching mode is not allowed.
        /// </summary>
        private uint m_HeatingFanSpeeds = 3;             
        private uint m_CoolingFanSpeeds = 2;
		
        /// <summary>
        /// CanHeat and CanCool read this, so changing it also changes what the fan-speed getters
        /// and SystemFanSpeeds return.
        /// </summary>
        private AllowedModes m_CurrentAllowedModes = AllowedModes.HEAT_COOL;
        /// <summary>
        /// "-" is shown until a report supplies firmware_version or mac_address.
        /// </summary>
        private string m_FirmwareVersion = "-";
        private string m_MacAddress = "-";

        /// <summary>
        /// This is true only while OnDataFromDriver applies a report. Every setter that sends a
        /// command checks it, so values received from the device are not sent back as new commands.
        /// </summary>
        private bool m_UpdatingFromDevice = false;
        private bool m_ButtonsLocked = false;
        private BacklightModes m_CurBacklightMode = BacklightModes.ON_BUTTON_PRESS;
        private DateDisplayModes m_CurDateDisplayMode = DateDisplayModes.MONTH_DAY_YEAR;
        private TimeDisplayModes m_CurTimeDisplayMode = TimeDisplayModes.HOUR_12;
        /// <summary>
        /// QuerySettings sends its request and reads capabilities only while this is false. Only
        /// the FirmwareVersion and MacAddress setters set it.
        /// </summary>
        private bool m_HasBeenInitialized = false;
        /// <summary>
        /// These starting capability flags are replaced in QuerySettings by GetCapability, which is
        /// given the same defaults as text.
        /// </summary>
        private bool m_CanHeat = true;
        private bool m_CanCool = true;
        private bool m_CanLockButtons = false;
        private bool m_CanSetBacklight = false;
        private bool m_HasTimeSettings = false;
        private bool m_CanChangeFanCount = false;
        private bool m_CanChangeHvacModes = false;
        private bool m_CanSetHeatPumpVirtualSwitch = false;
        private int m_BatteryLevel = 0xff; //0-100, or 0xff if being powered externally
        private uint m_AuxStageDelay = 4; //default from driver = 4 minute
        private uint m_AuxStageCutoffDelay = 60; //default from driver = 60 minute

        // Calibration Interval
        private TemperatureScale m_Scale = null;
        /// <summary>
        /// Calibration and the cutoffs are TemperatureInterval objects, so the properties expose
        /// CurValue on the current scale while commands carry CurValueRaw. The range constants are
        /// raw bounds, turned into display limits through ScaleIntervalValue.
        /// </summary>
        private TemperatureInterval m_Calibration = null;
        const int s_DefaultCalibration = 0;
        const int s_CalibrationRange = 100;

        // StageMinimumOffTime
        private uint m_StageMinimumOffTime = 0;

        //Heat Pump Virtual Switch
        private bool m_HeatPumpVirtualSwitch = false;
        
        // Cutoff intervals
        private TemperatureInterval m_HeatCutoff = null;
        private TemperatureInterval m_CoolCutoff = null;
        /// <summary>
        /// Both cutoffs start at this raw value until a report supplies heat_cutoff or cool_cutoff.
        /// </summary>
        const int s_DefaultCutoff = 10;
        const int s_CutoffMax = 100;

        //Stages
        private TStatStage m_HeatStage1;
        private TStatStage m_HeatStage2;
        private TStatStage m_HeatStage3;
        private TStatStage m_CoolStage1;
        private TStatStage m_CoolStage2;
        private TStatStage m_CoolStage3;

        //For simplified access to all of them
        private TStatStage[] m_AllStages;
        /// <summary>
        /// There are seven slots: index 0 stays empty and indices 1 to 6 hold the stages, so a
        /// stage_index from a report indexes the array directly.
        /// </summary>
        private const int s_AllStageCount = 7;

        /// <summary>
        /// Raised after state changes so listeners can refresh. The constructor subscribes a no-op
        /// handler, so the event can be invoked without a null check.
        /// </summary>
        public event UpdateDisplayHandler UpdateDisplay;

        /// <summary>
        /// Passes fixed identifiers to ProtocolBase, then builds the intervals and stages. Each of
        /// them is constructed with the one m_Scale instance that CurrentScale changes.
        /// </summary>
        public Driver() : base("100025", "thermostat_gen", "thermostat")
        {
            // Calibration and cut off intervals
            m_Scale = new TemperatureScale();
            m_Calibration = new TemperatureInterval(m_Scale);
            m_Calibration.CurValueRaw = s_DefaultCalibration;

            m_HeatCutoff = new TemperatureInterval(m_Scale);
            m_HeatCutoff.CurValueRaw = s_DefaultCutoff;
            m_CoolCutoff = new TemperatureInterval(m_Scale);
            m_CoolCutoff.CurValueRaw = s_DefaultCutoff;

            // Create all the stages
            m_HeatStage1 = new TStatStage(m_Scale, "Heat Stage 1", "HEAT1" , true );
            // QuerySettings replaces these stage names with fan names when the fan count can be
            // changed.
            m_HeatStage2 = new TStatStage(m_Scale, "Heat Stage 2", "HEAT2" , false);
            m_HeatStage3 = new TStatStage(m_Scale, "Auxiliary Heat", "HEAT3", true );
            m_CoolStage1 = new TStatStage(m_Scale, "Cool Stage 1", "COOL1" , true );
            m_CoolStage2 = new TStatStage(m_Scale, "Cool Stage 2", "COOL2" , false);
            m_CoolStage3 = new TStatStage(m_Scale, "Emergency Heat", "COOL3",true);
    
            // Only the first heating and cooling stages get this DeltaMax here; the other stages
            // keep whatever TStatStage gives them.
            m_HeatStage1.DeltaMax = 33.3m;
            m_CoolStage1.DeltaMax = 33.3m;

            // Slot 0 is never assigned and stays null, and SendAllStageInfoToDriver skips null
            // slots.
            m_AllStages = new TStatStage[s_AllStageCount];

            // Stage indices start with stage 1
            m_AllStages[1] = m_HeatStage1;
            m_AllStages[2] = m_HeatStage2;
            m_AllStages[3] = m_HeatStage3;
            m_AllStages[4] = m_CoolStage1;
            m_AllStages[5] = m_CoolStage2;
            m_AllStages[6] = m_CoolStage3;
            
            // Initialize UpdateDisplay to a dummy so that we don't have to check for null everywhere
            this.UpdateDisplay += new UpdateDisplayHandler(this.UpdateDisplayDummy);
        }

        //React to driver notification
        public override void OnDataFromDriver(string xml)
        {
            // Applies one XML report. Each setting is found anywhere in the document through a
            // "//" path and applied only if present, so a report may carry any subset of settings.
            XmlDocument doc = new XmlDocument();

            doc.LoadXml(xml);
            // Set before any setter runs, so setters store values without echoing commands. It is
            // cleared only after the final UpdateDisplay.
            m_UpdatingFromDevice = true;

            XmlNode node = null;

            // Settings that have setters are assigned through them, so the change checks apply and
            // no command goes out while the flag is set.
            node = doc.SelectSingleNode("//backlightmode");
            if (node != null)
                this.CurBacklightMode = (BacklightModes)Enum.Parse(typeof(BacklightModes), node.InnerXml);

            node = doc.SelectSingleNode("//hourmode");
            if (node != null)
                this.CurTimeDisplayMode = (TimeDisplayModes)Enum.Parse(typeof(TimeDisplayModes), node.InnerXml);

            node = doc.SelectSingleNode("//datemode");
            if (node != null)
                this.CurDateDisplayMode = (DateDisplayModes)Enum.Parse(typeof(DateDisplayModes), node.InnerXml);

            // The scale goes through the private CurrentScale setter. That setter changes the
            // shared m_Scale, and with it the units of every interval and stage built on it.
            node = doc.SelectSingleNode("//scale");
            if (node != null)
                this.CurrentScale = (TemperatureScale.Type)Enum.Parse(typeof(TemperatureScale.Type), node.InnerXml);

            node = doc.SelectSingleNode("//buttonlock");
            if (node != null)
                this.ButtonsLocked = Boolean.Parse(node.InnerXml);

            // Calibration and the cutoffs are written as raw values directly onto the intervals,
            // bypassing the property setters. No command or UpdateDisplay fires here, and the
            // final UpdateDisplay covers them.
            node = doc.SelectSingleNode("//calibration");
            if (node != null)
                m_Calibration.CurValueRaw = Int32.Parse(node.InnerXml);

            node = doc.SelectSingleNode("//heat_cutoff");
            if (node != null)
                m_HeatCutoff.CurValueRaw = Int32.Parse(node.InnerXml);

            node = doc.SelectSingleNode("//cool_cutoff");
            if (node != null)
                m_CoolCutoff.CurValueRaw = Int32.Parse(node.InnerXml);

            // Fan counts go through the setters, so a reported count outside 1 to 3, or one equal
            // to the stored count, changes nothing.
            node = doc.SelectSingleNode("//heating_fan_speed_count");
            if (node != null)
                this.HeatingFanSpeeds = UInt32.Parse(node.InnerXml);

            node = doc.SelectSingleNode("//cooling_fan_speed_count");
            if (node != null)
                this.CoolingFanSpeeds = UInt32.Parse(node.InnerXml);

            node = doc.SelectSingleNode("//stage_info");
            if (node != null)
            {
                // nStage starts at -1, so a stage_info block without stage_index is ignored.
                // Missing delta or run-time children default to 0.
                int nStage          = -1;
                int nDelta          = 0;
                int nMinRunTime     = 0;
                int nMaxRunTime     = 0;

                // Child names not in the switch have no effect, and a repeated child keeps its
                // last value.
                foreach (XmlNode child in node.ChildNodes)
                {
                    switch (child.Name)
                    {
                        case "stage_index":
                            nStage = Int32.Parse(child.InnerXml);
                            break;

                        case "delta_temperature":
                            nDelta = Int32.Parse(child.InnerXml);
                            break;

                        case "min_run_time":
                            nMinRunTime = Int32.Parse(child.InnerXml);
                            break;

                        case "max_run_time":
                            nMaxRunTime = Int32.Parse(child.InnerXml);
                            break;
                    }
                }
                if(nStage != -1)
                {
                    // Index 0 carries the minimum off time, the same value the driver sends with
                    // STAGE "OFF". Only nMinRunTime is used in that case.
                    if (nStage == 0)
                    {
                        this.StageMinimumOffTime = (uint)nMinRunTime;
                    }
                    else
                    {
                        // For example, stage_index 4 selects m_CoolStage1 and replaces its
                        // DeltaRaw and run times. The stage object is written directly, so no
                        // stage command is sent back.
                        TStatStage target = m_AllStages[nStage];
                        target.DeltaRaw = nDelta;
                        target.MinimumRunTime = nMinRunTime;
                        target.MaximumRunTime = nMaxRunTime;
                    }
                }
            }
             
            // The aux delays go through setters that skip sending while m_UpdatingFromDevice is
            // true and do not raise UpdateDisplay themselves.
            node = doc.SelectSingleNode("//aux_stage_delay");
            if (node != null)
                this.AuxStageDelay = UInt32.Parse(node.InnerXml);

            node = doc.SelectSingleNode("//aux_stage_cutoff_delay");
            if (node != null)
                this.AuxStageCutoffDelay = UInt32.Parse(node.InnerXml);

            node = doc.SelectSingleNode("//allowed_hvac_modes");//Strings like "allowed_hvac_modes>HEAT_COOL"
            if (node != null)
                CurrentAllowedModes = (AllowedModes)Enum.Parse(typeof(AllowedModes), node.InnerXml);

            // Firmware version, MAC address and battery level are written straight to fields, so a
            // report does not set m_HasBeenInitialized.
            node = doc.SelectSingleNode("//firmware_version");
            if (node != null)
                m_FirmwareVersion = node.InnerXml;

            node = doc.SelectSingleNode("//mac_address");
            if (node != null)
                m_MacAddress = node.InnerXml;

            // A value above 100, such as the 0xff default, makes BatteryLevelString report
            // external power.
            node = doc.SelectSingleNode("//battery_level");
            if(node != null)
                m_BatteryLevel = Int32.Parse(node.InnerXml);
            
            node = doc.SelectSingleNode("//heat_pump_virtual_switch");
            if(node != null)
                HeatPumpVirtualSwitch = Boolean.Parse(node.InnerXml);

            // One refresh covers the whole report, after all values are in place.
            UpdateDisplay();
            m_UpdatingFromDevice = false;
        }

        #region Properties Functions. These functions control the behavior of the Properties subitems in DD.

        /// <summary>
        /// Returns the OnGetProperties subscriber's text, or null when no handler is attached.
        /// </summary>
        string IDriverProperties.GetProperties()
        {
            if (OnGetProperties != null)
                return OnGetProperties();
            else
                return null;
        }

        /// <summary>
        /// No device types are offered.
        /// </summary>
        string[] IDriverProperties.GetDeviceTypes()
        {
            return null;
        }

        /// <summary>
        /// Turns a properties XML into one driver command per setting present; null or empty input
        /// sends nothing. Local fields are not updated here, and unlike the setters this path sends
        /// through DataToDriverEx without checking m_UpdatingFromDevice.
        /// </summary>
        void IDriverProperties.SetProperties(string properties)
        {
            if (properties != null && properties.Length > 0)
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(properties);
                XmlNode node = null;

                node = doc.SelectSingleNode("//backlightmode");
                if (node != null)
                {
                    // InnerText is passed on without parsing, so the MODE value reaches the driver
                    // exactly as written in the XML.
                    string val = node.InnerText;
                    DriverCommand cmd = new DriverCommand("SET_BACKLIGHT_MODE");
                    cmd.AddStaticParameter("MODE", val);
                    DataToDriverEx(cmd.Data);

                }

                node = doc.SelectSingleNode("//hourmode");
                if (node != null)
                {
                    string val = node.InnerText;
                    DriverCommand cmd = new DriverCommand("SET_TIME_MODE");
                    cmd.AddStaticParameter("MODE", val);
                    DataToDriverEx(cmd.Data);

                }

                node = doc.SelectSingleNode("//datemode");
                if (node != null)
                {
                    string val = node.InnerText;
                    DriverCommand cmd = new DriverCommand("SET_DATE_MODE");
                    cmd.AddStaticParameter("MODE", val);
                    DataToDriverEx(cmd.Data);

                }

                node = doc.SelectSingleNode("//buttonlock");
                if (node != null)
                {
                    string val = node.InnerText;
                    DriverCommand cmd = new DriverCommand("SET_BUTTONS_LOCK");
                    cmd.AddStaticParameter("LOCK", val);
                    DataToDriverEx(cmd.Data);
                }
            }
        }
        #endregion
        
        /// <summary>
        /// This no-op handler keeps UpdateDisplay non-null.
        /// </summary>
        private void UpdateDisplayDummy()
        {
        }

        // Must call this fcn after creating new driver instance, because Capabilities are read from the driver xml only after the new instance is created.
        public void QuerySettings()
        {
            // Must run after construction. Once FirmwareVersion or MacAddress has been set through
            // its setter, later calls do nothing.
            if (!m_HasBeenInitialized)
            {
                //request sync of details
                SendCommandToDriver("QUERY_C4THERMOSTAT_SETTINGS");

                // Capability text goes through Boolean.Parse, so it must read True or False in any
                // letter case. The second argument is the default text handed to GetCapability.
                m_CanHeat = Boolean.Parse(GetCapability("can_heat", "True"));
                m_CanCool = Boolean.Parse(GetCapability("can_cool", "True"));
                m_CanLockButtons = Boolean.Parse(GetCapability("can_lock_buttons", "False"));
                m_CanSetBacklight = Boolean.Parse(GetCapability("can_set_backlight", "False"));
                m_HasTimeSettings = Boolean.Parse(GetCapability("has_time_settings", "False"));
                m_CanChangeFanCount = Boolean.Parse(GetCapability("can_change_fan_count", "False"));
                m_CanChangeHvacModes = Boolean.Parse(GetCapability("can_change_hvac_modes", "True"));
                m_CanSetHeatPumpVirtualSwitch = Boolean.Parse(GetCapability("can_set_heatpump_virtual_switch", "False"));
                
                // Stages are renamed only here, so their names depend on the capability read just
                // above.
                if (this.CanChangeFanCount)
                {
                    // If we can change the fan count, modify the stage text to be more fan-centric
                    m_HeatStage1.Name = "Heating Fan 1";
                    m_HeatStage2.Name = "Heating Fan 2";
                    m_HeatStage3.Name = "Heating Fan 3";
                    m_CoolStage1.Name = "Cooling Fan 1";
                    m_CoolStage2.Name = "Cooling Fan 2";
                    m_CoolStage3.Name = "Cooling Fan 3";
                }
            }
        }

        #region Public Properties
        /// <summary>
        /// Combines the capability with the allowed modes. With m_CanHeat true and modes set to
        /// COOL, CanHeat is false.
        /// </summary>
        public bool CanHeat
        {
            get
            {
                return m_CanHeat && CurrentAllowedModes != AllowedModes.COOL; //false if mode is COOL
            }
        }

        public bool CanCool
        {
            get
            {
                return m_CanCool && CurrentAllowedModes != AllowedModes.HEAT; //false if mode is HEAT
            }
        }

        public bool CanLockButtons
        {
            get
            {
                return m_CanLockButtons;
            }
        }

        public bool CanSetBacklight
        {
            get
            {
                return m_CanSetBacklight;
            }
        }
        public bool HasTimeSettings
        {
            get
            {
                return m_HasTimeSettings;
            }
        }
        
        public bool CanChangeFanCount
        {
            get
            {
                return m_CanChangeFanCount;
            }
        }
        
        public bool CanChangeHvacModes
        {
            get
            {
                return m_CanChangeHvacModes;
            }
        }

        /// <summary>
        /// True when either general setting, button lock or backlight, is supported.
        /// </summary>
        public bool HasGeneralSetup
        {
            get
            {
                return this.CanLockButtons || this.CanSetBacklight;
            }
        }
        
        public bool CanSetHeatPumpVirtualSwitch
        {
            get
            {
                return m_CanSetHeatPumpVirtualSwitch;
            }
        }
		
        //This is used by stage control item to enable/disable specific stages
        public uint SystemFanSpeeds
        {
            // Returns the larger count: heating 3 and cooling 2 give 3. If the modes are COOL, the
            // heating getter returns 0 and the result is 2.
            get
            {
                return (HeatingFanSpeeds > CoolingFanSpeeds ? HeatingFanSpeeds : CoolingFanSpeeds);
            }
        }

        public uint HeatingFanSpeeds
        {
            get
            {
                // Returns 0 instead of the stored count while heating is not allowed;
                // m_HeatingFanSpeeds keeps its value for when the mode allows heating again.
                if (!CanHeat)
                    return 0; // means Cool-only
                else
                    return m_HeatingFanSpeeds;
            }
            set
            {
                // Only a changed value within 1 to 3 is stored and sent. A rejected value raises
                // no UpdateDisplay.
                if (m_HeatingFanSpeeds != value && value >= c_FanSpeedsMin && value <= c_FanSpeedsMax)
                {
                    m_HeatingFanSpeeds = value;

                    if (!m_UpdatingFromDevice)
                        SendCommandToDriver("SET_HEATING_FAN_SPEEDS", "COUNT", m_HeatingFanSpeeds.ToString());
                    UpdateDisplay();
                }
            }
        }

        public uint CoolingFanSpeeds
        {
            get
            {
                if (!CanCool) 
                    return 0; // means Heat-only
                else 
                    return m_CoolingFanSpeeds;
            }
            set
            {
                if (m_CoolingFanSpeeds != value && value >= c_FanSpeedsMin && value <= c_FanSpeedsMax)
                {
                    m_CoolingFanSpeeds = value;

                    if (!m_UpdatingFromDevice)
                        SendCommandToDriver("SET_COOLING_FAN_SPEEDS", "COUNT", m_CoolingFanSpeeds.ToString());
                    UpdateDisplay();
                }
            }
        }

        public AllowedModes CurrentAllowedModes
        {
            get
            {
                return m_CurrentAllowedModes;
            }
            set
            {
                // A change here also changes CanHeat, CanCool and the fan-speed getters, and
                // UpdateDisplay lets listeners redraw them.
                if (m_CurrentAllowedModes != value)
                {
                    m_CurrentAllowedModes = value;

                    if (!m_UpdatingFromDevice)
                        SendCommandToDriver("SET_SYSTEM_MODES", "MODES", m_CurrentAllowedModes.ToString());

                    UpdateDisplay();
                }
            }
        }

        public string FirmwareVersion
        {
            get
            {
                return m_FirmwareVersion;
            }
            // Setting either identity value marks the driver as initialized, which turns later
            // QuerySettings calls into no-ops.
            set
            {
                m_FirmwareVersion = value;
                m_HasBeenInitialized = true;
            }
        }

        public string MacAddress
        {
            get
            {
                return m_MacAddress;
            }
            set
            {
                m_MacAddress = value;
                m_HasBeenInitialized = true;
            }
        }

        public bool HeatPumpVirtualSwitch
        {
            get
            {
                return m_HeatPumpVirtualSwitch;
            }
            // Unlike the fan-count setters, this raises UpdateDisplay even when the value is
            // unchanged. ButtonsLocked, Calibration and the display-mode setters do the same.
            set
            {
                if (m_HeatPumpVirtualSwitch != value)
                {
                    m_HeatPumpVirtualSwitch = value;
                    if (!m_UpdatingFromDevice)
                        SendCommandToDriver("SET_HEAT_PUMP_VIRTUAL_SWITCH", "VALUE", m_HeatPumpVirtualSwitch.ToString());
                }
                UpdateDisplay();
            }
        }

        public string BatteryLevelString
        {
            get
            {
                // For example, 57 gives "57%" and 0xff (255) gives "Externally Powered".
                if( m_BatteryLevel <= 100) 
                    return m_BatteryLevel.ToString() + "%";
                else
                    return "Externally Powered";
            }
        }

        public bool ButtonsLocked
        {
            get
            {
                return m_ButtonsLocked;
            }
            set
            {
                if (m_ButtonsLocked != value)
                {
                    m_ButtonsLocked = value;
                    if (!m_UpdatingFromDevice)
                        SendCommandToDriver("SET_BUTTONS_LOCK", "LOCK", m_ButtonsLocked.ToString());
                }
                UpdateDisplay();
            }
        }

        public BacklightModes CurBacklightMode
        {
            get
            {
                return m_CurBacklightMode;
            }
            set
            {
                if (m_CurBacklightMode != value)
                {
                    m_CurBacklightMode = value;
                    if (!m_UpdatingFromDevice)
                        SendCommandToDriver("SET_BACKLIGHT_MODE", "MODE", m_CurBacklightMode.ToString());
                }
                UpdateDisplay();
            }
        }
        
        public DateDisplayModes CurDateDisplayMode
        {
            get
            {
                return m_CurDateDisplayMode;
            }
            set
            {
                if (m_CurDateDisplayMode != value)
                {
                    m_CurDateDisplayMode = value;
                    if (!m_UpdatingFromDevice)
                        SendCommandToDriver("SET_DATE_MODE", "MODE", m_CurDateDisplayMode.ToString());
                }
                UpdateDisplay();
            }
        }

        public TimeDisplayModes CurTimeDisplayMode
        {
            get
            {
                return m_CurTimeDisplayMode;
            }
            set
            {
                if (m_CurTimeDisplayMode != value)
                {
                    m_CurTimeDisplayMode = value;
                    if (!m_UpdatingFromDevice)
                        SendCommandToDriver("SET_TIME_MODE", "MODE", m_CurTimeDisplayMode.ToString());
                }
                UpdateDisplay();
            }
        }

        /// <summary>
        /// Sends SET_TIME with no parameters, regardless of m_UpdatingFromDevice.
        /// </summary>
        public void SyncTimeAndDate()
        {
            SendCommandToDriver("SET_TIME");
        }

        public int Calibration
        {
            get
            {
                return m_Calibration.CurValue;
            }
            // The comparison and assignment use CurValue on the current scale, while the command
            // carries CurValueRaw.
            set
            {
                if (m_Calibration.CurValue != value)
                {
                    m_Calibration.CurValue = value;
                    if (!m_UpdatingFromDevice)
                        SendCommandToDriver("SET_CALIBRATION", "VALUE", m_Calibration.CurValueRaw.ToString());
                }
                UpdateDisplay();
            }
        }

        /// <summary>
        /// Private, so only reports change the scale, and no command is sent. UpdateDisplay fires
        /// only on an actual change.
        /// </summary>
        private TemperatureScale.Type CurrentScale
        {
            get
            {
                return m_Scale.ScaleType;
            }
            set
            {
                if (m_Scale.ScaleType != value)
                {
                    m_Scale.ScaleType = value;
                    UpdateDisplay();
                }

            }
        }

        public string DisplayUnitsAbbreviation
        {
            get
            {
                return m_Scale.UnitsAbbreviation;
            }
        }

        /// <summary>
        /// Display limit taken from the raw +s_CalibrationRange through the current scale and
        /// truncated by the int cast; CalibrationMin uses the negated range.
        /// </summary>
        public int CalibrationMax
        {
            get
            {
                return (int)m_Scale.ScaleIntervalValue(s_CalibrationRange);
            }
        }

        public int CalibrationMin
        {
            get
            {
                return (int)m_Scale.ScaleIntervalValue(-s_CalibrationRange);
            }
        }

        public int HeatCutoff
        {
            get
            {
                return m_HeatCutoff.CurValue;
            }
            // Sends and refreshes only when the value changes, unlike Calibration, which refreshes
            // on every assignment.
            set
            {
                if (m_HeatCutoff.CurValue != value)
                {
                    m_HeatCutoff.CurValue = value;
                    if (!m_UpdatingFromDevice)
                        SendCommandToDriver("SET_HEAT_CUTOFF", "VALUE", m_HeatCutoff.CurValueRaw.ToString());
                    UpdateDisplay();
                }
            }
        }

        public int CoolCutoff
        {
            get
            {
                return m_CoolCutoff.CurValue;
            }
            set
            {
                if (m_CoolCutoff.CurValue != value)
                {
                    m_CoolCutoff.CurValue = value;
                    if (!m_UpdatingFromDevice)
                        SendCommandToDriver("SET_COOL_CUTOFF", "VALUE", m_CoolCutoff.CurValueRaw.ToString());
                    UpdateDisplay();
                }
            }
        }

        /// <summary>
        /// Upper display limit for both cutoffs, from the raw s_CutoffMax through the current
        /// scale.
        /// </summary>
        public int CutoffMax
        {
            get
            {
                return (int)m_Scale.ScaleIntervalValue(s_CutoffMax);
            }
        }

        /// <summary>
        /// Returns the stage object itself, the same one held in m_AllStages, so edits made through
        /// it are what SendAllStageInfoToDriver later reads.
        /// </summary>
        public TStatStage HeatStage1
        {
            get
            {
                return m_HeatStage1;
            }
        }

        public TStatStage HeatStage2
        {
            get
            {
                return m_HeatStage2;
            }
        }

        public TStatStage HeatStage3
        {
            get
            {
                return m_HeatStage3;
            }
        }

        public TStatStage CoolStage1
        {
            get
            {
                return m_CoolStage1;
            }
        }

        public TStatStage CoolStage2
        {
            get
            {
                return m_CoolStage2;
            }
        }

        public TStatStage CoolStage3
        {
            get
            {
                return m_CoolStage3;
            }
        }
        #endregion
        
        /// <summary>
        /// Walks all seven slots, skips the empty slot 0, and sends each stage's pending changes.
        /// </summary>
        public void SendAllStageInfoToDriver()
        {
            for(int i = 0; i < s_AllStageCount; ++i)
            {
                if(m_AllStages[i] != null)
                    SendStageInfoToDriver(m_AllStages[i]);
            }
        }
        /// <summary>
        /// Sends only the parts flagged dirty, each as its own command keyed by ParamStr, then
        /// clears IsDirty. It does not check m_UpdatingFromDevice.
        /// </summary>
        public void SendStageInfoToDriver(TStatStage TargetStage)
        {
            if (TargetStage.IsDeltaDirty)
                SendCommandToDriver(c_SetStageDeltaCmd, "STAGE", TargetStage.ParamStr, "VALUE", TargetStage.DeltaRaw.ToString());

            if (TargetStage.IsMinimumDirty)
                SendCommandToDriver(c_SetStageMinimumTimeCmd, "STAGE", TargetStage.ParamStr, "VALUE", TargetStage.MinimumRunTime.ToString());

            if (TargetStage.IsMaximumDirty)
                SendCommandToDriver(c_SetStageMaximumTimeCmd, "STAGE", TargetStage.ParamStr, "VALUE", TargetStage.MaximumRunTime.ToString());

            TargetStage.IsDirty = false;
        }
        /// <summary>
        /// The off time shares the minimum-time command with STAGE "OFF", matching stage_index 0 in
        /// reports. It raises no UpdateDisplay.
        /// </summary>
        public uint StageMinimumOffTime
        {
            get
            {
                return m_StageMinimumOffTime;
            }
            set
            {
                if(m_StageMinimumOffTime != value)
                {
                    m_StageMinimumOffTime = value;
                    if(!m_UpdatingFromDevice)
                        SendCommandToDriver(c_SetStageMinimumTimeCmd, "STAGE", "OFF", "VALUE", m_StageMinimumOffTime.ToString());
                }
            }
        }
        
        public uint AuxStageDelay
        {
            get
            {
                return m_AuxStageDelay;
            }
            set
            {
                if(m_AuxStageDelay != value)
                {
                    m_AuxStageDelay = value;
                    if(!m_UpdatingFromDevice)
                        SendCommandToDriver("SET_AUXSTAGE_DELAY", "VALUE", m_AuxStageDelay.ToString());
                }
            }
        }
        
        public uint AuxStageCutoffDelay
        {
            get
            {
                return m_AuxStageCutoffDelay;
            }
            set
            {
                if(m_AuxStageCutoffDelay != value)
                {
                    m_AuxStageCutoffDelay = value;
                    if(!m_UpdatingFromDevice)
                        SendCommandToDriver("SET_AUXSTAGE_CUTOFF", "VALUE", m_AuxStageCutoffDelay.ToString());
                }
            }
        }
        
        /// <summary>
        /// No wizard form is offered.
        /// </summary>
        protected override Form OnGetWizardForm()
        {
            return null;
        }
        #region controls

        /// <summary>
        /// Each access creates a new control bound to this driver, so reading it twice gives two
        /// controls.
        /// </summary>
        public override System.Windows.Forms.Control PropertiesControl
        {
            get
            {
                return new PropertiesControl(this);
            }
        }

        public override System.Windows.Forms.Control ConditionalsControl
        {
            get
            {
                // Conditionals and loops use the same control class, told apart by the
                // CodeItemType.
                return new ConditionalsControl(this, CodeItemType.CONDITIONAL);
            }
        }

        public override System.Windows.Forms.Control LoopsControl
        {
            get
            {
                return new ConditionalsControl(this, CodeItemType.WHILE_LOOP);
            }
        }

        public override System.Windows.Forms.Control EventsControl
        {
            get
            {
                return new EventsControl(this);
            }
        }

        public override System.Windows.Forms.Control IdentifyControl
        {
            get
            {
                // The picture comes from an embedded resource. If the resource is not found, the
                // control is built with a null image.
                Stream strm = this.GetType().Assembly.GetManifestResourceStream("thermostat_gen.res.thermostat_gen_identify.gif");
                System.Drawing.Image picClownPic = null;
                if (strm != null)
                    picClownPic = System.Drawing.Image.FromStream(strm);
                string text = "Press the center button on the Thermostat four times, or type the network address below.";
                return new Quasario.Common.Driver.IdentifyControl(picClownPic, text);
            }
        }
        #endregion

        /// <summary>
        /// GetProperties returns what this handler supplies.
        /// </summary>
        internal event GetPropertiesEventHandler OnGetProperties;
    }
}
