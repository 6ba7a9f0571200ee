/*
 * Acts as the designer-side proxy for a thermostat driver: it keeps a local copy of the device's
 * state, fed by named data messages, and turns user edits back into driver commands. The
 * constructor registers one handler per incoming message tag, and each handler parses the message
 * text and stores it, often through a public property, before refreshing the display. Temperatures
 * are held as separate Fahrenheit and Celsius fields, and the public getters choose between them
 * with the master scale's IsFahrenheit. Property setters send a command when GettingFromDevice is
 * false and otherwise only refresh the display. Request methods pass each reply back through
 * OnDataFromDriver so the same handlers apply it. The weekly schedule has to be built through
 * ScheduleEntriesPerDay before any schedule entry data is handled.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Temperature;
using Quasario.Designer.Interfaces;
using System.IO;

namespace thermostatV2
{
	// The main driver object.  Proxies need to derive from ProxyBase,
	// and also need to implement any interfaces they need to support
	public class Driver : ProxyBase, IDriverProperties
    {
        #region constants
        // defines for data sent from driver to us
        private const double c_DefaultCurrentTemperatureMax_F = 120.0;
        /// <summary>
        /// Each default comes as a separate Fahrenheit and Celsius constant, and nothing here
        /// converts one into the other. The member fields below start from these values, and the
        /// getters later pick the _F or _C copy by the master scale.
        /// </summary>
        private const double c_DefaultCurrentTemperatureMax_C = 50.0; 
        private const double c_DefaultCurrentTemperatureMin_F = -40.0; 
        private const double c_DefaultCurrentTemperatureMin_C = -40.0; 
        private const double c_DefaultCurrentTemperatureResolution_F = 1.0; 
        private const double c_DefaultCurrentTemperatureResolution_C = 1.0; 
        private const double c_DefaultOutdoorTemperatureMax_F = 120.0;
        private const double c_DefaultOutdoorTemperatureMax_C = 50.0; 
        private const double c_DefaultOutdoorTemperatureMin_F = -40.0; 
        private const double c_DefaultOutdoorTemperatureMin_C = -40.0; 
        private const double c_DefaultOutdoorTemperatureResolution_F = 1.0; 
        private const double c_DefaultOutdoorTemperatureResolution_C = 1.0; 
        /// <summary>
        /// Heat setpoint range defaults run from 38 to 88 in Fahrenheit and from 4 to 38 in
        /// Celsius. The constructor also uses the Fahrenheit pair to bound the vacation heat
        /// setpoint.
        /// </summary>
        private const double c_DefaultHeatSetpointMax_F = 88.0;
        private const double c_DefaultHeatSetpointMax_C = 38.0;
        private const double c_DefaultHeatSetpointMin_F = 38.0;
        private const double c_DefaultHeatSetpointMin_C = 4.0;
        private const double c_DefaultHeatSetpointResolution_F = 1.0;
        private const double c_DefaultHeatSetpointResolution_C = 1.0;
        /// <summary>
        /// HeatCoolSetpointDeadband returns this value until setpoint_heatcool_deadband_f or _c
        /// arrives. This class only stores and exposes the deadband; it does not apply it when a
        /// heat or cool setpoint is set.
        /// </summary>
        private const double c_DefaultHeatCoolSetpointDeadband_F = 1.0;
        private const double c_DefaultHeatCoolSetpointDeadband_C = 1.0;
        /// <summary>
        /// The Fahrenheit value here, 70, becomes the vacation heat setpoint's starting CurValue in
        /// the constructor.
        /// </summary>
        private const double c_DefaultHeatSetpoint_F = 70.0;
        private const double c_DefaultHeatSetpoint_C = 32.0;
        /// <summary>
        /// Cool setpoint range defaults run from 40 to 90 in Fahrenheit and from 4 to 40 in
        /// Celsius. The Fahrenheit pair also bounds the vacation cool setpoint in the constructor.
        /// </summary>
        private const double c_DefaultCoolSetpointMax_F = 90.0;
        private const double c_DefaultCoolSetpointMax_C = 40.0;
        private const double c_DefaultCoolSetpointMin_F = 40.0;
        private const double c_DefaultCoolSetpointMin_C = 4.0;
        private const double c_DefaultCoolSetpointResolution_F = 1.0;
        private const double c_DefaultCoolSetpointResolution_C = 1.0;
        /// <summary>
        /// The Fahrenheit value here, 80, becomes the vacation cool setpoint's starting CurValue in
        /// the constructor.
        /// </summary>
        private const double c_DefaultCoolSetpoint_F = 80.0;
        private const double c_DefaultCoolSetpoint_C = 27.0;
        /// <summary>
        /// Single-setpoint range defaults use the same per-scale split as the heat and cool ranges.
        /// They stay in effect until the setpoint_single_min and setpoint_single_max messages
        /// arrive.
        /// </summary>
        private const double c_DefaultSingleSetpointMax_F = 90.0;
        private const double c_DefaultSingleSetpointMax_C = 40.0;
        private const double c_DefaultSingleSetpointMin_F = 38.0;
        private const double c_DefaultSingleSetpointMin_C = 4.0;
        private const double c_DefaultSingleSetpointResolution_F = 1.0;
        private const double c_DefaultSingleSetpointResolution_C = 1.0;
        /// <summary>
        /// Humidity values are whole-number percentages rather than doubles and have no scale
        /// split. The humidify default is 20, within a 0 to 100 range and a step of 1.
        /// </summary>
        private const int c_DefaultHumidifySetpoint = 20;
        private const int c_DefaultHumidifySetpointMin = 0;
        private const int c_DefaultHumidifySetpointMax = 100;
        private const int c_DefaultHumidifySetpointResolution = 1;
        /// <summary>
        /// This is the starting value for m_HumiditySetpointDeadband, which the
        /// setpoint_humidity_deadband message replaces.
        /// </summary>
        private const int c_DefaultHumiditySetpointDeadband = 10;
        /// <summary>
        /// The dehumidify default of 80 is the value the constructor assigns. The field initializer
        /// below uses the maximum of 100 instead.
        /// </summary>
        private const int c_DefaultDehumidifySetpoint = 80;
        private const int c_DefaultDehumidifySetpointMin = 0;
        private const int c_DefaultDehumidifySetpointMax = 100;
        private const int c_DefaultDehumidifySetpointResolution = 1;

        // vac modes
        private const string c_VacModeOn = "On";
        private const string c_VacModeOff = "Off";
        /// <summary>
        /// This joins the two mode names with a comma at compile time, giving "Off,On". The
        /// constructor hands that string to FlexMode, the same form the driver's mode lists take,
        /// and InVacationMode compares against c_VacModeOn.
        /// </summary>
        private const string c_VacModes = c_VacModeOff + "," +c_VacModeOn;
        #endregion

        #region members
        // TemperatureValues for display in designer
        private double m_CurrentTemperature_F = c_DefaultCurrentTemperatureMax_F;
        /// <summary>
        /// These hold the range and step of the indoor reading per scale, and
        /// CurrentTemperatureMin, CurrentTemperatureMax and CurrentTemperatureRes pick one set by
        /// IsFahrenheit. No handler is registered for the indoor min and max, so they keep these
        /// defaults, while the value and resolution are updated from driver messages.
        /// </summary>
        private double m_CurrentTemperatureMin_F = c_DefaultCurrentTemperatureMin_F;
        private double m_CurrentTemperatureMax_F = c_DefaultCurrentTemperatureMax_F;
        private double m_CurrentTemperatureResolution_F = c_DefaultCurrentTemperatureResolution_F;
        private double m_CurrentTemperature_C = c_DefaultCurrentTemperatureMax_C;
        private double m_CurrentTemperatureMin_C = c_DefaultCurrentTemperatureMin_C;
        private double m_CurrentTemperatureMax_C = c_DefaultCurrentTemperatureMax_C;
        private double m_CurrentTemperatureResolution_C = c_DefaultCurrentTemperatureResolution_C;
        /// <summary>
        /// The outdoor reading follows the same pattern as the indoor one. Only the value and the
        /// resolution have registered handlers, so the outdoor min and max stay at their defaults.
        /// </summary>
        private double m_OutdoorTemperature_F = c_DefaultOutdoorTemperatureMax_F;
        private double m_OutdoorTemperatureMin_F = c_DefaultOutdoorTemperatureMin_F;
        private double m_OutdoorTemperatureMax_F = c_DefaultOutdoorTemperatureMax_F;
        private double m_OutdoorTemperatureResolution_F = c_DefaultOutdoorTemperatureResolution_F;
        private double m_OutdoorTemperature_C = c_DefaultOutdoorTemperatureMax_C;
        private double m_OutdoorTemperatureMin_C = c_DefaultOutdoorTemperatureMin_C;
        private double m_OutdoorTemperatureMax_C = c_DefaultOutdoorTemperatureMax_C;
        private double m_OutdoorTemperatureResolution_C = c_DefaultOutdoorTemperatureResolution_C;
        /// <summary>
        /// The heat setpoint fields start at the range maximum, 88 F or 38 C, until setpoint_heat_f
        /// or setpoint_heat_c arrives. Every field in this group has its own handler.
        /// </summary>
        private double m_HeatSetpoint_F = c_DefaultHeatSetpointMax_F;
        private double m_HeatSetpointMin_F = c_DefaultHeatSetpointMin_F;
        private double m_HeatSetpointMax_F = c_DefaultHeatSetpointMax_F;
        private double m_HeatSetpointResolution_F = c_DefaultHeatSetpointResolution_F;
        private double m_HeatSetpoint_C = c_DefaultHeatSetpointMax_C;
        private double m_HeatSetpointMin_C = c_DefaultHeatSetpointMin_C;
        private double m_HeatSetpointMax_C = c_DefaultHeatSetpointMax_C;
        private double m_HeatSetpointResolution_C = c_DefaultHeatSetpointResolution_C;
        /// <summary>
        /// These deadband fields are written only by the two deadband handlers and read only by
        /// HeatCoolSetpointDeadband.
        /// </summary>
        private double m_HeatCoolSetpointDeadband_F = c_DefaultHeatCoolSetpointDeadband_F;
        private double m_HeatCoolSetpointDeadband_C = c_DefaultHeatCoolSetpointDeadband_C;
        /// <summary>
        /// The cool setpoint fields follow the heat group. The current value starts at the maximum,
        /// 90 F or 40 C, and the range and step come from their own per-scale messages.
        /// </summary>
        private double m_CoolSetpoint_F = c_DefaultCoolSetpointMax_F;
        private double m_CoolSetpointMin_F = c_DefaultCoolSetpointMin_F;
        private double m_CoolSetpointMax_F = c_DefaultCoolSetpointMax_F;
        private double m_CoolSetpointResolution_F = c_DefaultCoolSetpointResolution_F;
        private double m_CoolSetpoint_C = c_DefaultCoolSetpointMax_C;
        private double m_CoolSetpointMin_C = c_DefaultCoolSetpointMin_C;
        private double m_CoolSetpointMax_C = c_DefaultCoolSetpointMax_C;
        private double m_CoolSetpointResolution_C = c_DefaultCoolSetpointResolution_C;
        /// <summary>
        /// The single setpoint value also starts at its maximum. This value, its range and its step
        /// are read through the SingleSetpoint, MinSingleSetpoint, MaxSingleSetpoint and
        /// ResSingleSetpoint properties.
        /// </summary>
        private double m_SingleSetpoint_F = c_DefaultSingleSetpointMax_F;
        private double m_SingleSetpointMin_F = c_DefaultSingleSetpointMin_F;
        private double m_SingleSetpointMax_F = c_DefaultSingleSetpointMax_F;
        private double m_SingleSetpointResolution_F = c_DefaultSingleSetpointResolution_F;
        private double m_SingleSetpoint_C = c_DefaultSingleSetpointMax_C;
        private double m_SingleSetpointMin_C = c_DefaultSingleSetpointMin_C;
        private double m_SingleSetpointMax_C = c_DefaultSingleSetpointMax_C;
        private double m_SingleSetpointResolution_C = c_DefaultSingleSetpointResolution_C;
        /// <summary>
        /// These stay empty until the presets or events message arrives. After that they hold that
        /// message wrapped in a &lt;presets&gt; or &lt;events&gt; root element.
        /// </summary>
        private string m_PSchedPresets = "";
        private string m_PSchedEvents = "";

        // Flag values for display in designer
        private Boolean m_CanIncDecSetpoint = true;
        /// <summary>
        /// This holds the message text after ParseAsXML has removed markup and decoded entities.
        /// </summary>
        private string m_Message = "";
        private Boolean m_CanChangeScale = true;

        // master scale
        private TemperatureScale m_MasterScale;

        // vacation mode points
        public TemperatureValue m_VacationHeatSetpoint;
        /// <summary>
        /// Both vacation setpoints are created once in the constructor against m_MasterScale and
        /// are not replaced anywhere in this class. Objects returned by VacationHeatPoint and
        /// VacationCoolPoint therefore keep referring to the live values.
        /// </summary>
        public TemperatureValue m_VacationCoolSetpoint;

        // connection status
        private bool m_IsConnected = false;

        // FlexMode objects for HVAC modes
        private FlexMode m_HVacMode;
        /// <summary>
        /// Each of these stays null until its list message arrives, and the matching Count, Array
        /// and Current members test for null. m_VacationMode is the exception: it is built in the
        /// constructor, which is why CurrentVacationMode has no null check.
        /// </summary>
        private FlexMode m_FanMode;
        private FlexMode m_HoldMode;
        private FlexMode m_HVACState;
        private FlexMode m_FanState;
        private FlexMode m_VacationMode;

        // humidity mode objects 
        private FlexMode m_HumidityMode;
        /// <summary>
        /// The humidity mode and humidity state lists follow the same null-until-received rule as
        /// the HVAC and fan lists above.
        /// </summary>
        private FlexMode m_HumidityState;

        // can heat and cool
        private bool m_CanHeat = false;
        /// <summary>
        /// The heat and cool capability flags stay false until can_heat or can_cool arrives. They
        /// are exposed read-only through CanHeat and CanCool.
        /// </summary>
        private bool m_CanCool = false;
        
        // can lock buttons
        private bool m_CanLockButtons = false;

        // locked up indicator
        private bool m_ButtonsLocked = false;

        // has remote sensor?
        private bool m_HasRemoteSensor = false;

        // using remote sensor?
        private bool m_UsingRemoteSensor = false;

        // drlc active
        private bool m_InDRLCEvent = false;

        // initialized
        private bool m_HaveBeenInitialized = false;

        // schedule entry count
        private Int32 m_ScheduleEntriesPerDay = 0;
        
        // weekly schedule
        private WeeklySchedule m_WeeklySchedule = null;

        // has vacation
        private bool m_HasVacationMode = false;

        // has humidity
        private bool m_HasHumidity = false;

        // can humidify/dehumidify
        private bool m_CanHumidify = false;
        /// <summary>
        /// Like the other capability flags, these are written only by their driver handlers and
        /// start false.
        /// </summary>
        private bool m_CanDehumidify = false;

        // has outdoor temp sensor
        private bool m_HasOutdoorTemperature = false;

        // can preset
        private bool m_CanPreset = false;

        // can preset schedule
        private bool m_CanPresetSchedule = false;

        // presets array
        private FlexMode m_Preset = null;

        // has scingle setpoint
        private bool m_HasSingleSetpoint = false;

        // current humidify setpoint
        public Int32 m_HumidifySetpoint = c_DefaultHumidifySetpoint;
        /// <summary>
        /// The humidify range and step start at 0 to 100 in steps of 1. The constructor assigns the
        /// same values again, and the driver's setpoint_humidify_min, _max and _resolution messages
        /// replace them.
        /// </summary>
        private Int32 m_HumidifySetpointMin = c_DefaultHumidifySetpointMin;
        private Int32 m_HumidifySetpointMax = c_DefaultHumidifySetpointMax;
        private Int32 m_HumidifySetpointResolution = c_DefaultHumidifySetpointResolution;

        // current humdidity
        private Int32 m_Humidity = 100;

        // current humidity setpoint deadband
        private Int32 m_HumiditySetpointDeadband = c_DefaultHumiditySetpointDeadband;

        // our current dehumidify setpoint
        public Int32 m_DehumidifySetpoint = c_DefaultDehumidifySetpointMax;
        /// <summary>
        /// The dehumidify range and step start at 0 to 100 in steps of 1. The setpoint itself is
        /// initialized here to the maximum, but the constructor then sets it to
        /// c_DefaultDehumidifySetpoint.
        /// </summary>
        private Int32 m_DehumidifySetpointMin = c_DefaultDehumidifySetpointMin;
        private Int32 m_DehumidifySetpointMax = c_DefaultDehumidifySetpointMax;
        private Int32 m_DehumidifySetpointResolution = c_DefaultDehumidifySetpointResolution;

        #endregion

        #region constructors
		/// <summary>
		/// The scale and the vacation objects are built before anything else, because the vacation
		/// setpoints take m_MasterScale as an argument. After that the constructor registers one
		/// handler per incoming tag and adds the driver events.
		/// </summary>
		public Driver() : base( "20091123", "thermostatV2", "thermostatV2" )
		{
			// create the base master scale
			m_MasterScale = new TemperatureScale();

            // create the vacation setpoint objects
            m_VacationHeatSetpoint = new TemperatureValue( m_MasterScale, m_MasterScale.NormalizeValue(c_DefaultHeatSetpointMin_F) , m_MasterScale.NormalizeValue(c_DefaultHeatSetpointMax_F)  );
            m_VacationCoolSetpoint = new TemperatureValue( m_MasterScale, m_MasterScale.NormalizeValue(c_DefaultCoolSetpointMin_F) , m_MasterScale.NormalizeValue(c_DefaultCoolSetpointMax_F)  );
        
            //force initial vals
            m_VacationHeatSetpoint.CurValue = c_DefaultHeatSetpoint_F;
            m_VacationCoolSetpoint.CurValue = c_DefaultCoolSetpoint_F;

            // vacation mode
            m_VacationMode = new FlexMode(c_VacModes);

            // initial humidity modes
            m_HumidifySetpoint = c_DefaultHumidifySetpoint;
            m_HumidifySetpointMin = c_DefaultHumidifySetpointMin;
            m_HumidifySetpointMax = c_DefaultHumidifySetpointMax;
            m_HumidifySetpointResolution = c_DefaultHumidifySetpointResolution;
            // This overrides the field initializer, which used the dehumidify maximum, so a new
            // driver starts at 80 rather than 100. The other assignments in this block repeat
            // their initializers.
            m_DehumidifySetpoint = c_DefaultDehumidifySetpoint;
            m_DehumidifySetpointMin = c_DefaultDehumidifySetpointMin;
            m_DehumidifySetpointMax = c_DefaultDehumidifySetpointMax;
            m_DehumidifySetpointResolution = c_DefaultDehumidifySetpointResolution;

			// register data events
			RegisterDeviceDataHandler( "is_connected", new DataFromUIHandler( OnDriverData_IsConnected ) );
			RegisterDeviceDataHandler( "scale", new DataFromUIHandler( OnDriverData_scale ) );
			RegisterDeviceDataHandler( "hvac_modes", new DataFromUIHandler( OnDriverData_HVACModes ) );
			RegisterDeviceDataHandler( "fan_modes", new DataFromUIHandler( OnDriverData_FanModes ) );
            RegisterDeviceDataHandler( "hold_modes", new DataFromUIHandler(OnDriverData_HoldModes));
            RegisterDeviceDataHandler( "hvac_states", new DataFromUIHandler(OnDriverData_HVACStates));
			RegisterDeviceDataHandler( "fan_states", new DataFromUIHandler( OnDriverData_FanStates ) );
			RegisterDeviceDataHandler( "hvac_mode", new DataFromUIHandler( OnDriverData_HVACMode ) );
			RegisterDeviceDataHandler( "fan_mode", new DataFromUIHandler( OnDriverData_FanMode ) );
			RegisterDeviceDataHandler( "hold_mode", new DataFromUIHandler( OnDriverData_HoldMode ) );
			RegisterDeviceDataHandler( "hvac_state", new DataFromUIHandler( OnDriverData_HVACState ) );
			RegisterDeviceDataHandler( "fan_state", new DataFromUIHandler( OnDriverData_FanState ) );
            // The current temperature arrives once per scale under separate tags. Each tag writes
            // only its own field, so a reading in one scale does not update the other.
            RegisterDeviceDataHandler( "current_temperature_f", new DataFromUIHandler( OnDriverData_CurrentTemperatureF));
            RegisterDeviceDataHandler( "current_temperature_c", new DataFromUIHandler( OnDriverData_CurrentTemperatureC));
            RegisterDeviceDataHandler( "current_temperature_resolution_f", new DataFromUIHandler( OnDriverData_CurrentTemperatureResF));
            RegisterDeviceDataHandler( "current_temperature_resolution_c", new DataFromUIHandler( OnDriverData_CurrentTemperatureResC));
            RegisterDeviceDataHandler( "outdoor_temperature_f", new DataFromUIHandler( OnDriverData_OutdoorTemperatureF));
            RegisterDeviceDataHandler( "outdoor_temperature_c", new DataFromUIHandler( OnDriverData_OutdoorTemperatureC));
            RegisterDeviceDataHandler( "outdoor_temperature_resolution_f", new DataFromUIHandler(OnDriverData_OutdoorTemperatureResF));
            RegisterDeviceDataHandler( "outdoor_temperature_resolution_c", new DataFromUIHandler(OnDriverData_OutdoorTemperatureResC));

            // The heat setpoint value, range, step and deadband each have one tag per scale, ten
            // tags in all for this group.
            RegisterDeviceDataHandler( "setpoint_heat_f", new DataFromUIHandler(OnDriverData_HeatSetpointF));
            RegisterDeviceDataHandler( "setpoint_heat_c", new DataFromUIHandler(OnDriverData_HeatSetpointC));
            RegisterDeviceDataHandler( "setpoint_heat_min_f", new DataFromUIHandler(OnDriverData_HeatSetpointMinF));
            RegisterDeviceDataHandler( "setpoint_heat_min_c", new DataFromUIHandler(OnDriverData_HeatSetpointMinC));
            RegisterDeviceDataHandler( "setpoint_heat_max_f", new DataFromUIHandler(OnDriverData_HeatSetpointMaxF));
            RegisterDeviceDataHandler( "setpoint_heat_max_c", new DataFromUIHandler(OnDriverData_HeatSetpointMaxC));
            RegisterDeviceDataHandler( "setpoint_heat_resolution_f", new DataFromUIHandler(OnDriverData_HeatSetpointResolutionF));
            RegisterDeviceDataHandler( "setpoint_heat_resolution_c", new DataFromUIHandler(OnDriverData_HeatSetpointResolutionC));
            RegisterDeviceDataHandler( "setpoint_heatcool_deadband_f", new DataFromUIHandler(OnDriverData_HeatCoolSetpointDeadbandF));
            RegisterDeviceDataHandler( "setpoint_heatcool_deadband_c", new DataFromUIHandler(OnDriverData_HeatCoolSetpointDeadbandC));

            // The cool setpoint group mirrors the heat group, without a deadband tag.
            RegisterDeviceDataHandler( "setpoint_cool_f", new DataFromUIHandler(OnDriverData_CoolSetpointF));
            RegisterDeviceDataHandler( "setpoint_cool_c", new DataFromUIHandler(OnDriverData_CoolSetpointC));
            RegisterDeviceDataHandler( "setpoint_cool_min_f", new DataFromUIHandler(OnDriverData_CoolSetpointMinF));
            RegisterDeviceDataHandler( "setpoint_cool_min_c", new DataFromUIHandler(OnDriverData_CoolSetpointMinC));
            RegisterDeviceDataHandler( "setpoint_cool_max_f", new DataFromUIHandler(OnDriverData_CoolSetpointMaxF));
            RegisterDeviceDataHandler( "setpoint_cool_max_c", new DataFromUIHandler(OnDriverData_CoolSetpointMaxC));
            RegisterDeviceDataHandler( "setpoint_cool_resolution_f", new DataFromUIHandler(OnDriverData_CoolSetpointResolutionF));
            RegisterDeviceDataHandler( "setpoint_cool_resolution_c", new DataFromUIHandler(OnDriverData_CoolSetpointResolutionC));

            // The single setpoint group has the same eight per-scale tags as the cool group.
            RegisterDeviceDataHandler( "setpoint_single_f", new DataFromUIHandler(OnDriverData_SingleSetpointF));
            RegisterDeviceDataHandler( "setpoint_single_c", new DataFromUIHandler(OnDriverData_SingleSetpointC));
            RegisterDeviceDataHandler( "setpoint_single_min_f", new DataFromUIHandler(OnDriverData_SingleSetpointMinF));
            RegisterDeviceDataHandler( "setpoint_single_min_c", new DataFromUIHandler(OnDriverData_SingleSetpointMinC));
            RegisterDeviceDataHandler( "setpoint_single_max_f", new DataFromUIHandler(OnDriverData_SingleSetpointMaxF));
            RegisterDeviceDataHandler( "setpoint_single_max_c", new DataFromUIHandler(OnDriverData_SingleSetpointMaxC));
            RegisterDeviceDataHandler( "setpoint_single_resolution_f", new DataFromUIHandler(OnDriverData_SingleSetpointResolutionF));
            RegisterDeviceDataHandler( "setpoint_single_resolution_c", new DataFromUIHandler(OnDriverData_SingleSetpointResolutionC));

			RegisterDeviceDataHandler( "can_heat", new DataFromUIHandler( OnDriverData_CanHeat ) );
			RegisterDeviceDataHandler( "can_cool", new DataFromUIHandler( OnDriverData_CanCool ) );
			RegisterDeviceDataHandler( "has_single_setpoint", new DataFromUIHandler( OnDriverData_HasSingleSetpoint ) );
			RegisterDeviceDataHandler( "can_inc_dec_setpoints", new DataFromUIHandler( OnDriverData_CanIncDecSetpoint ) );
			RegisterDeviceDataHandler( "can_lock_buttons", new DataFromUIHandler( OnDriverData_CanLockButtons ) );
			RegisterDeviceDataHandler( "buttons_locked", new DataFromUIHandler( OnDriverData_ButtonsLocked ) );
			RegisterDeviceDataHandler( "has_remote_sensor", new DataFromUIHandler( OnDriverData_HasRemoteSensor ) );
			RegisterDeviceDataHandler( "using_remote_sensor", new DataFromUIHandler( OnDriverData_UsingRemoteSensor ) );
			RegisterDeviceDataHandler( "in_drlc_event", new DataFromUIHandler( OnDriverData_InDRLCEvent ) );
			// The schedule_entry and schedule_entry_defaults handlers index m_WeeklySchedule.
			// Registration order does not matter, but schedule_entries_per_day has to have
			// produced a schedule before either of those messages is handled.
			RegisterDeviceDataHandler( "schedule_entry", new DataFromUIHandler( OnDriverData_ScheduleEntry ) );
			RegisterDeviceDataHandler( "schedule_entries_per_day", new DataFromUIHandler( OnDriverData_ScheduleEntriesPerDay ) );
			RegisterDeviceDataHandler( "schedule_entry_defaults", new DataFromUIHandler( OnDriverData_ScheduleEntryDefaults ) );
			RegisterDeviceDataHandler( "has_vacation_mode", new DataFromUIHandler( OnDriverData_HasVacationMode ) );
            // The vacation_mode text reaches CurrentVacationMode without passing through
            // ParseAsXML, unlike the other mode tags.
            RegisterDeviceDataHandler( "vacation_mode", new DataFromUIHandler( OnDriverData_VacationMode ) );
			RegisterDeviceDataHandler( "vacation_heat_setpoint", new DataFromUIHandler( OnDriverData_VacationHeatSetpoint ) );
			RegisterDeviceDataHandler( "vacation_cool_setpoint", new DataFromUIHandler( OnDriverData_VacationCoolSetpoint ) );
		    RegisterDeviceDataHandler( "has_outdoor_temperature", new DataFromUIHandler( OnDriverData_HasOutdoorTemperature ) );

            RegisterDeviceDataHandler( "has_humidity", new DataFromUIHandler( OnDriverData_HasHumidity ) );
            RegisterDeviceDataHandler( "humidity", new DataFromUIHandler( OnDriverData_Humidity ) );
            RegisterDeviceDataHandler( "can_humidify", new DataFromUIHandler( OnDriverData_CanHumidify ) );
            RegisterDeviceDataHandler( "can_dehumidify", new DataFromUIHandler( OnDriverData_CanDehumidify ) );
            RegisterDeviceDataHandler( "humidity_modes", new DataFromUIHandler( OnDriverData_HumidityModes ) );
            RegisterDeviceDataHandler( "humidity_states", new DataFromUIHandler( OnDriverData_HumidityStates ) );
            RegisterDeviceDataHandler( "humidity_mode", new DataFromUIHandler( OnDriverData_HumidityMode ) );
            RegisterDeviceDataHandler( "humidity_state", new DataFromUIHandler( OnDriverData_HumidityState ) );

            // The humidify and dehumidify setpoints are plain integers with no per-scale split.
            // Each limit arrives under its own tag, and setpoint_dehumidify_resolution is
            // registered at the end of the group.
            RegisterDeviceDataHandler( "setpoint_humidify", new DataFromUIHandler( OnDriverData_HumidifySetpoint ) );
            RegisterDeviceDataHandler( "setpoint_dehumidify", new DataFromUIHandler( OnDriverData_DehumidifySetpoint ) );
            RegisterDeviceDataHandler( "setpoint_humidify_min", new DataFromUIHandler( OnDriverData_HumidifySetpointMin ) );
            RegisterDeviceDataHandler( "setpoint_humidify_max", new DataFromUIHandler( OnDriverData_HumidifySetpointMax ) );
            RegisterDeviceDataHandler( "setpoint_humidify_resolution", new DataFromUIHandler( OnDriverData_HumidifySetpointResolution ) );
            RegisterDeviceDataHandler( "setpoint_humidity_deadband", new DataFromUIHandler( OnDriverData_HumiditySetpointDeadband ) );
            RegisterDeviceDataHandler( "setpoint_dehumidify_min", new DataFromUIHandler( OnDriverData_DehumidifySetpointMin ) );
            RegisterDeviceDataHandler( "setpoint_dehumidify_max", new DataFromUIHandler( OnDriverData_DehumidifySetpointMax ) );
            RegisterDeviceDataHandler( "setpoint_dehumidify_resolution", new DataFromUIHandler( OnDriverData_DehumidifySetpointResolution ) );  

            RegisterDeviceDataHandler( "can_preset", new DataFromUIHandler( OnDriverData_CanPreset ) );
            RegisterDeviceDataHandler( "can_preset_schedule", new DataFromUIHandler( OnDriverData_CanPresetSchedule ) );
            // Three related tags are registered here. "preset" carries the current preset name,
            // "preset_names" carries the list it is chosen from, and "presets" carries the full
            // preset XML kept for the preset schedule.
            RegisterDeviceDataHandler( "preset", new DataFromUIHandler( OnDriverData_Preset ) );
            RegisterDeviceDataHandler( "preset_names", new DataFromUIHandler( OnDriverData_PresetNames ) );
            RegisterDeviceDataHandler( "presets", new DataFromUIHandler( OnDriverData_Presets ) );
            RegisterDeviceDataHandler( "events", new DataFromUIHandler( OnDriverData_Events ) );

            // The message text is decoded with ParseAsXML before it is stored.
            RegisterDeviceDataHandler( "message", new DataFromUIHandler( OnDriverData_Message ) );
            RegisterDeviceDataHandler( "can_change_scale", new DataFromUIHandler( OnDriverData_CanChangeScale ) );

			// register events
			Events.Add( new DriverEvent( 100, "Temperature Changed", "When NAME changes temperature" ) );
			Events.Add( new DriverEvent( 101, "Heat Setpoint Changed", "When the heat setpoint changes on NAME" ) );
			Events.Add( new DriverEvent( 102, "Cool Setpoint Changed", "When the cool setpoint changes on NAME" ) );
            Events.Add( new DriverEvent( 117, "Single Setpoint Changed", "When the single setpoint changes on NAME" ) );
			Events.Add( new DriverEvent( 103, "HVAC Mode Changed", "When the HVAC mode changes on NAME" ) );
			Events.Add( new DriverEvent( 104, "Fan Mode Changed", "When the fan mode changes on NAME" ) );
			Events.Add( new DriverEvent( 105, "Hold Mode Changed", "When the hold mode changes on NAME" ) );
			Events.Add( new DriverEvent( 106, "HVAC State Changed", "When the HVAC state changes on NAME" ) );
			Events.Add( new DriverEvent( 107, "Fan State Changed", "When the fan state changes on NAME" ) );
			Events.Add( new DriverEvent( 108, "Vacation Mode Changed", "When the vacation mode changes on NAME" ) );
			Events.Add( new DriverEvent( 109, "Outdoor temperature Changed", "When NAME changes outdoor temperature" ) );
			Events.Add( new DriverEvent( 110, "Humidity Changed", "When NAME changes humidity" ) );
			Events.Add( new DriverEvent( 111, "Humidity Mode Changed", "When NAME changes humidity mode" ) );
			Events.Add( new DriverEvent( 112, "Humidity State Changed", "When NAME changes humidity state" ) );
			Events.Add( new DriverEvent( 113, "Humidify Setpoint Changed", "When the humidify setpoint changes on NAME" ) );
			Events.Add( new DriverEvent( 114, "Dehumidify Setpoint Changed", "When the dehumidifiy setpoint changes on NAME" ) );
			Events.Add( new DriverEvent( 115, "Message Changed", "When the message changes on NAME" ) );
			Events.Add( new DriverEvent( 116, "Current Preset Changed", "When the current preset changes on NAME" ) );
		}
        #endregion

        #region Driver Properties
		// saved and restored properties
		internal event GetPropertiesEventHandler OnGetProperties;
		
		/// <summary>
		/// The properties string comes from the OnGetProperties event, and the method returns null
		/// when nothing is subscribed. With several subscribers, a multicast delegate returns the
		/// result of the last one called.
		/// </summary>
		string IDriverProperties.GetProperties()
		{
			if( OnGetProperties != null )
				return( OnGetProperties() );
			return( null );
		}
		
		/// <summary>
		/// No device types are offered; callers always receive null.
		/// </summary>
		string[] IDriverProperties.GetDeviceTypes()
		{
        	return( null );
        }
        
        /// <summary>
        /// Restores saved properties by pushing each one back to the driver as a command.
        /// GetThermostatSetup(false) runs first, so the device setup is fetched at most once before
        /// any restored value is sent. A null or empty string skips decoding, but that setup
        /// request still happens.
        /// </summary>
        public void SetProperties( string properties )
        {
            // wait for connect properties
            GetThermostatSetup( false );

            // decode the properties
            if( properties != null && properties.Length > 0 )
            {
                XmlDocument prDoc = new XmlDocument();
                // Properties that are not well-formed XML make LoadXml throw an XmlException. That
                // exception leaves SetProperties before any command is sent.
                prDoc.LoadXml( properties );
                // The "//" XPath form finds the first matching element at any depth, so the saved
                // document may nest these elements anywhere. If a name appears twice, only its
                // first occurrence is used.
                XmlNode xn = prDoc.SelectSingleNode( "//scale" );
                if( xn != null )
                {
                    string val = xn.InnerText;
                    DriverCommand dcmd = new DriverCommand( TStatCommand.SET_SCALE.ToString() );
                    dcmd.AddStaticParameter( "SCALE", val );
                    // Saved properties are sent with DataToDriverEx and a built DriverCommand,
                    // whereas the property setters below use SendCommandToDriver.
                    DataToDriverEx( dcmd.Data );
                }
                xn = prDoc.SelectSingleNode( "//using_remote_sensor" );
                if( xn != null )
                {
                    string val = xn.InnerText;
                    DriverCommand dcmd = new DriverCommand( TStatCommand.SET_REMOTE_SENSOR.ToString() );
                    dcmd.AddStaticParameter( "IN_USE", val );
                    DataToDriverEx( dcmd.Data );
                }
                xn = prDoc.SelectSingleNode( "//buttonlock" );
                if( xn != null )
                {
                    string val = xn.InnerText;
                    DriverCommand dcmd = new DriverCommand( TStatCommand.SET_BUTTONS_LOCK.ToString() );
                    dcmd.AddStaticParameter( "LOCK", val );
                    DataToDriverEx( dcmd.Data );
                }
                xn = prDoc.SelectSingleNode( "//vac_heat_setpoint" );
                if( xn != null )
                {
                    string val = xn.InnerText;
                    DriverCommand dcmd = new DriverCommand( TStatCommand.SET_VAC_SETPOINT_HEAT.ToString() );
                    dcmd.AddStaticParameter( "KELVIN", val );
                    // The stored value is treated as the raw form and sent under KELVIN. IToF and
                    // IToC add Fahrenheit and Celsius copies, the same three-part payload that
                    // VacationHeatSetpointToDriver builds from CurRawValue.
                    dcmd.AddStaticParameter( "FAHRENHEIT", TemperatureScale.IToF( double.Parse( val ) ).ToString() );
                    dcmd.AddStaticParameter( "CELSIUS", TemperatureScale.IToC( double.Parse( val ) ).ToString() );
                    DataToDriverEx( dcmd.Data );
                }
                xn = prDoc.SelectSingleNode( "//vac_cool_setpoint" );
                if( xn != null )
                {
                    string val = xn.InnerText;
                    DriverCommand dcmd = new DriverCommand( TStatCommand.SET_VAC_SETPOINT_COOL.ToString() );
                    dcmd.AddStaticParameter( "KELVIN", val );
                    dcmd.AddStaticParameter( "FAHRENHEIT", TemperatureScale.IToF( double.Parse( val ) ).ToString() );
                    dcmd.AddStaticParameter( "CELSIUS", TemperatureScale.IToC( double.Parse( val ) ).ToString() );
                    DataToDriverEx( dcmd.Data );
                }
                xn = prDoc.SelectSingleNode( "//vac_mode" );
                if( xn != null )
                {
                    string val = xn.InnerText;
                    DriverCommand dcmd = new DriverCommand( TStatCommand.SET_VACATION_MODE.ToString() );
                    dcmd.AddStaticParameter( "MODE", val );
                    DataToDriverEx( dcmd.Data );
                }
                xn = prDoc.SelectSingleNode( "//schedule_update" );
                if( xn != null )
                {
                    // InnerXml is used here where the other properties use InnerText, so the child
                    // elements' markup is kept. The ENTRIES parameter carries XML, as the one sent
                    // by ScheduleUpdatesToDriver does, but without the outer schedule_update
                    // element.
                    string val = xn.InnerXml;
                    DriverCommand dcmd = new DriverCommand( "UPDATE_SCHEDULE_ENTRIES" );
                    dcmd.AddStaticParameter( "ENTRIES", val );
                    DataToDriverEx( dcmd.Data );
                }
            }
        }
        #endregion

        #region helpers
        // removes the <customxml> and </customxml> that is sent with strings
        private string ParseAsXML( string xml )
        {
            // An empty string returns at once. A null argument skips this test, but string
            // concatenation turns null into nothing, so it also comes back as an empty string.
            if( xml == "" )
                return "";

            // A fragment that is not well-formed, such as an unmatched "<", makes LoadXml throw an
            // XmlException. That exception passes up to the handler that called ParseAsXML.
            XmlDocument doc = new XmlDocument();
            // The root wrapper lets fragments with several elements, or plain text with entities,
            // parse as one document. For example, "Heat &amp; Cool" comes back as "Heat & Cool",
            // and "<b>x</b>" comes back as "x".
            doc.LoadXml( "<customxml>" + xml + "</customxml>" );
            // InnerText joins the text of every descendant in document order. For example,
            // "<a>1</a><b>2</b>" becomes "12".
            return doc.SelectSingleNode( "/customxml" ).InnerText;
        }
        #endregion

        #region Data from Driver

		// handlers for data sent to us from the driver

		// connection status
		void OnDriverData_IsConnected( string xml, XmlAttributeCollection Attributes )
		{
			// bool.Parse accepts "True" or "False" in any letter case, and any other text throws a
			// FormatException. Most handlers below follow the same parse, store and refresh
			// pattern.
			m_IsConnected = bool.Parse( xml );
			DoUpdateDisplay();
		}
		// scale
		void OnDriverData_scale( string xml, XmlAttributeCollection Attributes )
		{
			// Enum.Parse matches the member name case-sensitively and throws on an unknown name.
			// The value is assigned through the Scale property, so its GettingFromDevice test
			// decides whether SET_SCALE goes back out.
			Scale = (TemperatureScale.Type) Enum.Parse( typeof( TemperatureScale.Type ), xml );
			DoUpdateDisplay();
		}
		// hvac modes
		void OnDriverData_HVACModes( string xml, XmlAttributeCollection Attributes )
		{
			// A new FlexMode replaces the old one, so any current mode held by the previous list
			// is gone until hvac_mode arrives again. SetAllowUnlisted(true) is applied to each
			// mode and state list received from the driver.
			m_HVacMode = new FlexMode( ParseAsXML(xml) );
            m_HVacMode.SetAllowUnlisted( true );
			DoUpdateDisplay();
		}
		// fan modes
		void OnDriverData_FanModes( string xml, XmlAttributeCollection Attributes )
		{
			m_FanMode = new FlexMode( ParseAsXML(xml) );
            m_FanMode.SetAllowUnlisted( true );
			DoUpdateDisplay();
		}
        // hold modes
        void OnDriverData_HoldModes( string xml, XmlAttributeCollection Attributes )
        {
			m_HoldMode = new FlexMode( ParseAsXML(xml) );
            m_HoldMode.SetAllowUnlisted( true );
            DoUpdateDisplay();
        }
		// hvac states
		void OnDriverData_HVACStates( string xml, XmlAttributeCollection Attributes )
		{
			m_HVACState = new FlexMode( ParseAsXML(xml) );
            m_HVACState.SetAllowUnlisted( true );
			DoUpdateDisplay();
		}
        // fan states
        void OnDriverData_FanStates( string xml, XmlAttributeCollection Attributes )
        {
			m_FanState = new FlexMode( ParseAsXML(xml) );
            m_FanState.SetAllowUnlisted( true );
            DoUpdateDisplay();
        }
		// hvac mode
		void OnDriverData_HVACMode( string xml, XmlAttributeCollection Attributes )
		{
			// This assignment goes through CurrentHVACMode, which ignores the value while
			// m_HVacMode is null. An hvac_mode message that arrives before hvac_modes is therefore
			// dropped.
			CurrentHVACMode = ParseAsXML(xml);
			DoUpdateDisplay();
		}
		// fan mode
		void OnDriverData_FanMode( string xml, XmlAttributeCollection Attributes )
		{
			CurrentFanMode = ParseAsXML(xml);
			DoUpdateDisplay();
		}
		// hold mode
		void OnDriverData_HoldMode( string xml, XmlAttributeCollection Attributes )
		{
			// The hold mode follows the same rule: a value received before hold_modes is discarded
			// by the null test in CurrentHoldMode.
			CurrentHoldMode = ParseAsXML(xml);
			DoUpdateDisplay();
		}
		// hvac state
		void OnDriverData_HVACState( string xml, XmlAttributeCollection Attributes )
		{
			// The CurrentHVACState setter has no command branch, so this only stores the state and
			// refreshes.
			CurrentHVACState = ParseAsXML(xml);
			DoUpdateDisplay();
		}
		// fan state
		void OnDriverData_FanState( string xml, XmlAttributeCollection Attributes )
		{
			CurrentFanState = ParseAsXML(xml);
			DoUpdateDisplay();
		}
		// can heat
		void OnDriverData_CanHeat( string xml, XmlAttributeCollection Attributes )
		{
            m_CanHeat = bool.Parse( xml );
			DoUpdateDisplay();
		}
		// can cool
		void OnDriverData_CanCool( string xml, XmlAttributeCollection Attributes )
		{
            m_CanCool = bool.Parse( xml );
			DoUpdateDisplay();
		}
		// can lock buttons
		void OnDriverData_CanLockButtons( string xml, XmlAttributeCollection Attributes )
		{
			// This flag is stored without calling DoUpdateDisplay. CanLockButtons reads it
			// directly.
			m_CanLockButtons = bool.Parse( xml );
		}
		// buttons locked
		void OnDriverData_ButtonsLocked( string xml, XmlAttributeCollection Attributes )
		{
			// The assignment goes through ButtonsLocked, which does nothing, including no refresh,
			// when the value matches the current one.
			ButtonsLocked = bool.Parse( xml );
		}
		// has remote sensor
		void OnDriverData_HasRemoteSensor( string xml, XmlAttributeCollection Attributes )
		{
			m_HasRemoteSensor = bool.Parse( xml );
		}
		// using remote sensor
		void OnDriverData_UsingRemoteSensor( string xml, XmlAttributeCollection Attributes )
		{
			m_UsingRemoteSensor = bool.Parse( xml );
			DoUpdateDisplay();
		}
        // in drlc event
        void OnDriverData_InDRLCEvent( string xml, XmlAttributeCollection Attributes )
        {
            // The InDRLCEvent setter refreshes the display itself and never sends anything to the
            // driver.
            InDRLCEvent = bool.Parse( xml );
        }
		// schedule entries per day
		void OnDriverData_ScheduleEntriesPerDay( string xml, XmlAttributeCollection Attributes )
		{
			// This assignment goes through ScheduleEntriesPerDay. A new count builds a fresh
			// WeeklySchedule and requests the schedule defaults, while the same count leaves the
			// current schedule and its edits alone.
			ScheduleEntriesPerDay = Int32.Parse( xml );
		}
        // has vacation mode
		void OnDriverData_HasVacationMode( string xml, XmlAttributeCollection Attributes )
		{
			m_HasVacationMode = bool.Parse( xml );
		}
		// vacation mode
		void OnDriverData_VacationMode( string xml, XmlAttributeCollection Attributes )
		{
			// The text is assigned as received, without markup removal, so InVacationMode matches
			// it against "On" exactly as the driver sent it.
			CurrentVacationMode = xml;
			DoUpdateDisplay();
		}
		// vacation heat setpoint
		void OnDriverData_VacationHeatSetpoint( string xml, XmlAttributeCollection Attributes )
		{
			// CurRawValue is the same form that VacationHeatSetpointToDriver sends under KELVIN.
			// Non-numeric text makes double.Parse throw before anything is stored.
			m_VacationHeatSetpoint.CurRawValue = double.Parse( xml );
		}
		// vacation cool setpoint
		void OnDriverData_VacationCoolSetpoint( string xml, XmlAttributeCollection Attributes )
		{
			m_VacationCoolSetpoint.CurRawValue = double.Parse( xml );
		}
		// has outdoor temp
		void OnDriverData_HasOutdoorTemperature( string xml, XmlAttributeCollection Attributes )
		{
			m_HasOutdoorTemperature = bool.Parse( xml );
			DoUpdateDisplay();
		}
		// has humidity 
		void OnDriverData_HasHumidity( string xml, XmlAttributeCollection Attributes )
		{
			m_HasHumidity = bool.Parse( xml );
			DoUpdateDisplay();
		}

        // humidity
        void OnDriverData_Humidity( string xml, XmlAttributeCollection Attributes )
        {
            // Int32.Parse accepts only whole numbers, so text such as "45.5" throws a
            // FormatException and m_Humidity keeps its previous value.
            m_Humidity = Int32.Parse( xml );
            DoUpdateDisplay();
        }
        // can humidify
        void OnDriverData_CanHumidify( string xml, XmlAttributeCollection Attributes )
        {
            m_CanHumidify = bool.Parse( xml );
            DoUpdateDisplay();
        }
        // can dehumidify
        void OnDriverData_CanDehumidify( string xml, XmlAttributeCollection Attributes )
        {
            m_CanDehumidify = bool.Parse( xml );
            DoUpdateDisplay();
        }
        // humidity modes
        void OnDriverData_HumidityModes( string xml, XmlAttributeCollection Attributes )
        {
            // The humidity mode list is rebuilt like the HVAC lists, and the current humidity mode
            // is lost until humidity_mode arrives again.
            m_HumidityMode = new FlexMode( ParseAsXML(xml) );
            m_HumidityMode.SetAllowUnlisted( true );
            DoUpdateDisplay();
        }
        // humidity states
        void OnDriverData_HumidityStates( string xml, XmlAttributeCollection Attributes )
        {
            m_HumidityState = new FlexMode( ParseAsXML(xml) );
            m_HumidityState.SetAllowUnlisted( true );
            DoUpdateDisplay();
        }
        // humidity mode
        void OnDriverData_HumidityMode( string xml, XmlAttributeCollection Attributes )
        {
            // The HumidityMode setter ignores the value while the list is null, and it sends
            // SET_MODE_HUMIDITY only when GettingFromDevice is false.
            HumidityMode = ParseAsXML(xml);
            DoUpdateDisplay();
        }
        // humidity state
        void OnDriverData_HumidityState( string xml, XmlAttributeCollection Attributes )
        {
            HumidityState = ParseAsXML(xml);
            DoUpdateDisplay();
        }

        // humidify setpoint
        void OnDriverData_HumidifySetpoint( string xml, XmlAttributeCollection Attributes )
        {
            // The field is written directly, bypassing HumidifySetpoint, so no command can be sent
            // from here.
            m_HumidifySetpoint = Int32.Parse( xml );
            DoUpdateDisplay();
        }
        // humidify setpoint min
        void OnDriverData_HumidifySetpointMin( string xml, XmlAttributeCollection Attributes )
        {
            m_HumidifySetpointMin = Int32.Parse( xml );
            DoUpdateDisplay();
        }
        // humidify setpoint max
        void OnDriverData_HumidifySetpointMax( string xml, XmlAttributeCollection Attributes )
        {
            m_HumidifySetpointMax = Int32.Parse( xml );
            DoUpdateDisplay();
        }
        // humidify setpoint resolution
        void OnDriverData_HumidifySetpointResolution( string xml, XmlAttributeCollection Attributes )
        {
            m_HumidifySetpointResolution = Int32.Parse( xml );
            DoUpdateDisplay();
        }
        // humidity setpoint deadband
        void OnDriverData_HumiditySetpointDeadband( string xml, XmlAttributeCollection Attributes )
        {
            m_HumiditySetpointDeadband = Int32.Parse( xml );
            DoUpdateDisplay();
        }
        // dehumidify setpoint
        void OnDriverData_DehumidifySetpoint( string xml, XmlAttributeCollection Attributes )
        {
            m_DehumidifySetpoint = Int32.Parse( xml );
            DoUpdateDisplay();
        }
        // dehumidify setpoint min
        void OnDriverData_DehumidifySetpointMin( string xml, XmlAttributeCollection Attributes )
        {
            m_DehumidifySetpointMin = Int32.Parse( xml );
            DoUpdateDisplay();
        }
        // dehumidify setpoint max
        void OnDriverData_DehumidifySetpointMax( string xml, XmlAttributeCollection Attributes )
        {
            m_DehumidifySetpointMax = Int32.Parse( xml );
            DoUpdateDisplay();
        }
        // can Preset
        void OnDriverData_CanPreset( string xml, XmlAttributeCollection Attributes )
        {
            // The flag is stored before GetPresets runs, because GetPresets reads m_CanPreset.
            // When the flag is true, the GET_PRESETS reply is applied through OnDataFromDriver
            // before this handler refreshes the display.
            m_CanPreset = bool.Parse( xml );
            
            // need to ask for presets
            GetPresets();

            DoUpdateDisplay();
        }
        // can presetSchedule
        void OnDriverData_CanPresetSchedule( string xml, XmlAttributeCollection Attributes )
        {
            // Storing the flag first matters for the same reason as in the preset handler:
            // GetPresetEvents sends GET_PRESET_EVENTS only when m_CanPresetSchedule is true.
            m_CanPresetSchedule = bool.Parse( xml );

            // need to ask for events
            GetPresetEvents();

            DoUpdateDisplay();
        }
        // preset names
        void OnDriverData_PresetNames( string xml, XmlAttributeCollection Attributes )
        {
          	// The preset name list gets the same SetAllowUnlisted(true) call as the mode lists.
          	// Any previously selected preset is dropped along with the old list.
          	m_Preset = new FlexMode( ParseAsXML(xml) );
            m_Preset.SetAllowUnlisted( true );
            DoUpdateDisplay();
        }
        // preset state
        void OnDriverData_Preset( string xml, XmlAttributeCollection Attributes )
        {
            // CurrentPreset ignores this value while m_Preset is null, so the preset message needs
            // preset_names to have arrived first.
            CurrentPreset = ParseAsXML(xml);
            DoUpdateDisplay();
        }
        // get preset state
        void OnDriverData_Presets( string xml, XmlAttributeCollection Attributes )
        {
            // The text is stored raw inside a <presets> root. For example, two elements "<p/><p/>"
            // become "<presets><p/><p/></presets>", a document with a single root.
            m_PSchedPresets = "<presets>" + xml + "</presets>";
            DoUpdateDisplay();
        }
        // get preset event state
        void OnDriverData_Events( string xml, XmlAttributeCollection Attributes )
        {
            // Events are wrapped the same way under an <events> root.
            m_PSchedEvents = "<events>" + xml + "</events>";
            DoUpdateDisplay();
        }

        // dehumidify setpoint resolution
        void OnDriverData_DehumidifySetpointResolution( string xml, XmlAttributeCollection Attributes )
        {
            m_DehumidifySetpointResolution = Int32.Parse( xml );
            DoUpdateDisplay();
        }
        // has single setpoint
        void OnDriverData_HasSingleSetpoint( string xml, XmlAttributeCollection Attributes )
        {
            m_HasSingleSetpoint = bool.Parse( xml );
            DoUpdateDisplay();
        }
        // can iincriment/decriment setpoints
        void OnDriverData_CanIncDecSetpoint( string xml, XmlAttributeCollection Attributes )
        {
            m_CanIncDecSetpoint = bool.Parse( xml );
            DoUpdateDisplay();
        }
        // message
        void OnDriverData_Message( string xml, XmlAttributeCollection Attributes )
        {
            // Markup and entities are removed, so the stored message is plain text.
            m_Message = ParseAsXML(xml);
            DoUpdateDisplay();
        }
        // can change scale
         void OnDriverData_CanChangeScale( string xml, XmlAttributeCollection Attributes )
        {
            // This flag is exposed read-only through CanChangeScale. The Scale setter does not
            // check it.
            m_CanChangeScale = bool.Parse( xml );
            DoUpdateDisplay();
        }

        // set current temperature
        void OnDriverData_CurrentTemperatureF( string xml, XmlAttributeCollection Attributes )
        {
            // Only the Fahrenheit copy changes here. The Celsius reading updates only when
            // current_temperature_c arrives on its own.
            m_CurrentTemperature_F = double.Parse( xml );
            DoUpdateDisplay();
        }
        void OnDriverData_CurrentTemperatureC( string xml, XmlAttributeCollection Attributes )
        {
            m_CurrentTemperature_C = double.Parse( xml );
            DoUpdateDisplay();
        }
        void OnDriverData_CurrentTemperatureResF( string xml, XmlAttributeCollection Attributes )
        {
            m_CurrentTemperatureResolution_F = double.Parse( xml );
            DoUpdateDisplay();
        }
        void OnDriverData_CurrentTemperatureResC( string xml, XmlAttributeCollection Attributes )
        {
            m_CurrentTemperatureResolution_C = double.Parse( xml );
            DoUpdateDisplay();
        }
        // set outdoor temperature
        void OnDriverData_OutdoorTemperatureF( string xml, XmlAttributeCollection Attributes )
        {
            // The outdoor readings are kept per scale in the same way as the indoor readings.
            m_OutdoorTemperature_F = double.Parse( xml );
            DoUpdateDisplay();
        }
        void OnDriverData_OutdoorTemperatureC( string xml, XmlAttributeCollection Attributes )
        {
            m_OutdoorTemperature_C = double.Parse( xml );
            DoUpdateDisplay();
        }
        void OnDriverData_OutdoorTemperatureResF( string xml, XmlAttributeCollection Attributes )
        {
            m_OutdoorTemperatureResolution_F = double.Parse( xml );
            DoUpdateDisplay();
        }
        void OnDriverData_OutdoorTemperatureResC( string xml, XmlAttributeCollection Attributes )
        {
            m_OutdoorTemperatureResolution_C = double.Parse( xml );
            DoUpdateDisplay();
        }
        
        //heat setpoints
        void OnDriverData_HeatSetpointF( string xml, XmlAttributeCollection Attributes )
        {
            // This writes the field directly, not the HeatSetpoint property, so a driver update
            // never produces a SET_SETPOINT_HEAT command.
            m_HeatSetpoint_F = double.Parse( xml );
            DoUpdateDisplay();
        }
        void OnDriverData_HeatSetpointC( string xml, XmlAttributeCollection Attributes )
        {
            m_HeatSetpoint_C = double.Parse( xml );
            DoUpdateDisplay();
        }
        void OnDriverData_HeatSetpointMinF( string xml, XmlAttributeCollection Attributes )
        {
            m_HeatSetpointMin_F = double.Parse( xml );
            DoUpdateDisplay();
        }
        void OnDriverData_HeatSetpointMinC( string xml, XmlAttributeCollection Attributes )
        {
            m_HeatSetpointMin_C = double.Parse( xml );
            DoUpdateDisplay();
        }
        void OnDriverData_HeatSetpointMaxF( string xml, XmlAttributeCollection Attributes )
        {
            m_HeatSetpointMax_F = double.Parse( xml );
            DoUpdateDisplay();
        }
        void OnDriverData_HeatSetpointMaxC( string xml, XmlAttributeCollection Attributes )
        {
            m_HeatSetpointMax_C = double.Parse( xml );
            DoUpdateDisplay();
        }
        void OnDriverData_HeatSetpointResolutionF( string xml, XmlAttributeCollection Attributes )
        {
            m_HeatSetpointResolution_F = double.Parse( xml );
            DoUpdateDisplay();
        }
        void OnDriverData_HeatSetpointResolutionC( string xml, XmlAttributeCollection Attributes )
        {
            m_HeatSetpointResolution_C = double.Parse( xml );
            DoUpdateDisplay();
        }
		// heat cool deadband
        void OnDriverData_HeatCoolSetpointDeadbandF( string xml, XmlAttributeCollection Attributes )
        {
            m_HeatCoolSetpointDeadband_F = double.Parse( xml );
            DoUpdateDisplay();
        }
        void OnDriverData_HeatCoolSetpointDeadbandC( string xml, XmlAttributeCollection Attributes )
        {
            m_HeatCoolSetpointDeadband_C = double.Parse( xml );
            DoUpdateDisplay();
        }
        // cool setpoints
        void OnDriverData_CoolSetpointF( string xml, XmlAttributeCollection Attributes )
        {
            // The cool setpoint handlers mirror the heat handlers, one field per tag and per
            // scale.
            m_CoolSetpoint_F = double.Parse( xml );
            DoUpdateDisplay();
        }
        void OnDriverData_CoolSetpointC( string xml, XmlAttributeCollection Attributes )
        {
            m_CoolSetpoint_C = double.Parse( xml );
            DoUpdateDisplay();
        }
        void OnDriverData_CoolSetpointMinF( string xml, XmlAttributeCollection Attributes )
        {
            m_CoolSetpointMin_F = double.Parse( xml );
            DoUpdateDisplay();
        }
        void OnDriverData_CoolSetpointMinC( string xml, XmlAttributeCollection Attributes )
        {
            m_CoolSetpointMin_C = double.Parse( xml );
            DoUpdateDisplay();
        }
        void OnDriverData_CoolSetpointMaxF( string xml, XmlAttributeCollection Attributes )
        {
            m_CoolSetpointMax_F = double.Parse( xml );
            DoUpdateDisplay();
        }
        void OnDriverData_CoolSetpointMaxC( string xml, XmlAttributeCollection Attributes )
        {
            m_CoolSetpointMax_C = double.Parse( xml );
            DoUpdateDisplay();
        }
        void OnDriverData_CoolSetpointResolutionF( string xml, XmlAttributeCollection Attributes )
        {
            m_CoolSetpointResolution_F = double.Parse( xml );
            DoUpdateDisplay();
        }
        void OnDriverData_CoolSetpointResolutionC( string xml, XmlAttributeCollection Attributes )
        {
            m_CoolSetpointResolution_C = double.Parse( xml );
            DoUpdateDisplay();
        }
        // single setpoints
        void OnDriverData_SingleSetpointF( string xml, XmlAttributeCollection Attributes )
        {
            // The single setpoint handlers follow the same per-scale, direct-write pattern.
            m_SingleSetpoint_F = double.Parse( xml );
            DoUpdateDisplay();
        }
        void OnDriverData_SingleSetpointC( string xml, XmlAttributeCollection Attributes )
        {
            m_SingleSetpoint_C = double.Parse( xml );
            DoUpdateDisplay();
        }
        void OnDriverData_SingleSetpointMinF( string xml, XmlAttributeCollection Attributes )
        {
            m_SingleSetpointMin_F = double.Parse( xml );
            DoUpdateDisplay();
        }
        void OnDriverData_SingleSetpointMinC( string xml, XmlAttributeCollection Attributes )
        {
            m_SingleSetpointMin_C = double.Parse( xml );
            DoUpdateDisplay();
        }
        void OnDriverData_SingleSetpointMaxF( string xml, XmlAttributeCollection Attributes )
        {
            m_SingleSetpointMax_F = double.Parse( xml );
            DoUpdateDisplay();
        }
        void OnDriverData_SingleSetpointMaxC( string xml, XmlAttributeCollection Attributes )
        {
            m_SingleSetpointMax_C = double.Parse( xml );
            DoUpdateDisplay();
        }
        void OnDriverData_SingleSetpointResolutionF( string xml, XmlAttributeCollection Attributes )
        {
            m_SingleSetpointResolution_F = double.Parse( xml );
            DoUpdateDisplay();
        }
        void OnDriverData_SingleSetpointResolutionC( string xml, XmlAttributeCollection Attributes )
        {
            m_SingleSetpointResolution_C = double.Parse( xml );
            DoUpdateDisplay();
        }
		// schedule entry
		void OnDriverData_ScheduleEntry( string xml, XmlAttributeCollection Attributes )
		{
			// Each attribute that is missing keeps its default of zero, empty or false. A message
			// without DayOfWeek or EntryIndex therefore updates day 0, entry 0.
			Int32 DayOfWeek = 0;
			Int32 EntryIndex = 0;
			string EntryName = "";
			Int32 EntryTime = 0;
			bool IsEnabled = false;
			Int32 HeatSetpoint = 0;
			Int32 CoolSetpoint = 0;

			// Attribute names not listed in the switch are ignored, and the order of the
			// attributes does not matter.
			foreach( XmlAttribute attr in Attributes )
			{
				switch( attr.Name )
				{
					case "DayOfWeek":
						// A non-numeric value throws a FormatException here, before any entry
						// field has changed.
						DayOfWeek = Int32.Parse( attr.Value );
						break;
					case "EntryIndex":
						EntryIndex = Int32.Parse( attr.Value );
						break;
					case "EntryName":
						EntryName = attr.Value;
						break;
					case "EntryTime":
						EntryTime = Int32.Parse( attr.Value );
						break;
					case "IsEnabled":
						IsEnabled = bool.Parse( attr.Value );
						break;
					case "HeatSetpoint":
						// The setpoints are parsed as whole numbers, so a value with a decimal
						// point throws rather than being rounded.
						HeatSetpoint = Int32.Parse( attr.Value );
						break;
					case "CoolSetpoint":
						CoolSetpoint = Int32.Parse( attr.Value );
						break;
				}
			}

			// update the information
			ScheduleEntry Entry = m_WeeklySchedule[DayOfWeek, EntryIndex];
			// This needs m_WeeklySchedule to have been built by ScheduleEntriesPerDay. DayOfWeek
			// and EntryIndex reach the indexer exactly as sent, with no range check in this
			// method.
			Entry.EntryName = EntryName;
			Entry.EntryTime = EntryTime;
			Entry.IsEnabled = IsEnabled;
			Entry.HeatSetpointValue = HeatSetpoint;
			// The entry name is also passed to SetEntryLabel by index alone, so the label for an
			// index comes from whichever day's entry at that index was handled last.
			Entry.CoolSetpointValue = CoolSetpoint;

			// do time dependent labels
			MasterSchedule.SetEntryLabel( EntryIndex, EntryName );

			// update
			DoUpdateDisplay();
		}
		// schedule entry default
		void OnDriverData_ScheduleEntryDefaults( string xml, XmlAttributeCollection Attributes )
		{
			// Missing attributes here also default to zero or false. Like ScheduleEntry, this
			// handler reads only the attribute collection and ignores the message text.
			Int32 DayOfWeek = 0;
			Int32 EntryIndex = 0;
			Int32 DefaultEntryTime = 0;
			bool DefaultIsEnabled = false;
			Int32 DefaultHeatSetpoint = 0;
			Int32 DefaultCoolSetpoint = 0;

			foreach( XmlAttribute attr in Attributes )
			{
				switch( attr.Name )
				{
					case "DayOfWeek":
						DayOfWeek = Int32.Parse( attr.Value );
						break;
					case "EntryIndex":
						EntryIndex = Int32.Parse( attr.Value );
						break;
					case "DefaultEntryTime":
						DefaultEntryTime = Int32.Parse( attr.Value );
						break;
					case "DefaultIsEnabled":
						DefaultIsEnabled = bool.Parse( attr.Value );
						break;
					case "DefaultHeatSetpoint":
						DefaultHeatSetpoint = Int32.Parse( attr.Value );
						break;
					case "DefaultCoolSetpoint":
						DefaultCoolSetpoint = Int32.Parse( attr.Value );
						break;
				}
			}

			// update the information
			ScheduleEntry Entry = m_WeeklySchedule[DayOfWeek, EntryIndex];
			// Only the stored defaults on the entry change here; nothing is sent to the driver.
			// The surrounding comments describe these defaults as used at the next schedule send.
			Entry.DefaultEntryTime = DefaultEntryTime;
			Entry.DefaultEnableFlag = DefaultIsEnabled;
			Entry.DefaultHeatValue = DefaultHeatSetpoint;
			Entry.DefaultCoolValue = DefaultCoolSetpoint;

			// update
			DoUpdateDisplay();
		}

		#endregion

		#region Temperature Scale functions
		/// <summary>
		/// This is the same TemperatureScale instance the vacation setpoints and the schedule
		/// ranges were built with, so changing its ScaleType affects all of them.
		/// </summary>
		public TemperatureScale MasterScale
		{
			get { return m_MasterScale; }
		}
		
		public TemperatureScale.Type Scale
		{
			get { return m_MasterScale.ScaleType; }
			set
			{
                // The scale type changes before the branch, so m_MasterScale.ToString() in the
                // command already reflects the new scale.
                m_MasterScale.ScaleType = value;

				// inform the driver if we're talking to the user - not if talking to the auto-update from the driver
				if( !GettingFromDevice )
					SendCommandToDriver( TStatCommand.SET_SCALE.ToString(), "SCALE", m_MasterScale.ToString() );
                else
                    DoUpdateDisplay();
			}
		}
        #endregion

		#region Public Properties for Designer

		// outdoor temp sensor 
		public bool HasOutdoorTemperature
		{
			// The capability getters from here on return fields written only by driver handlers,
			// and none of them have setters.
			get { return m_HasOutdoorTemperature; }
		}
		       
        // can heat
        public bool CanHeat
        {
            get { return m_CanHeat; }
        }

        // can cool
        public bool CanCool
        {
            get { return m_CanCool; }
        }

        // has humidity
        public bool HasHumidity
        {
            get { return m_HasHumidity; }
        }
        // can humidify
        public bool CanHumidify
        {
            get { return m_CanHumidify; }
        }
        // can dehumidify
        public bool CanDehumidify
        {
            get { return m_CanDehumidify; }
        }
        // preset
        public bool CanPreset
        {
            get { return m_CanPreset; }
        }
        // presetchedule
        public bool CanPresetSchedule
        {
            get { return m_CanPresetSchedule; }
        }

        // scale abbreviation - ***NOTE*** not really used since we now have _F, and _C
        public string ScaleAbbreviation
        {
            // The text comes from the master scale and changes when Scale changes.
            get  {return m_MasterScale.UnitsAbbreviation; }
        }

        // return current temperature in human terms
        public double CurrentTemperaturePoint
        {
            get
            {
                // Any scale type other than Fahrenheit reads the Celsius field. Every
                // scale-dependent getter below uses the same two-way choice.
                if (!m_MasterScale.IsFahrenheit)
                    return (m_CurrentTemperature_C );
                else
                    return (m_CurrentTemperature_F );
            }
        }
        // round temperature to suit device UI using old way
        double RoundToResOLD( double value, double res )
        {
            // Starts at the floor of value and adds res while n is still within value + res/2. For
            // example, 72.3 with res 1 gives a bound of 72.8, so n goes 72 then 73 and 73 is
            // returned. res must be above zero, or n never passes the bound.
            double n = Math.Floor(value);
            for( ; n <= value+res/2; n+=res ) {}
            return( n );
        }
        // return current temperature in human terms based on scale 
        public double CurrentTemperature
        {
            get
            {
                // CurrentTemperaturePoint above returns exactly the same value as this property.
                if (!m_MasterScale.IsFahrenheit)
                    return (m_CurrentTemperature_C );
                else
                    return (m_CurrentTemperature_F );
            }
        }
        // double CurrentTemperature_F,_C two getter/setter functions
        public double CurrentTemperature_F
        {
            get { return (m_CurrentTemperature_F ); }
            // These setters only write the field. They neither refresh the display nor send a
            // command.
            set { m_CurrentTemperature_F = (double)value; }
        }
        public double CurrentTemperature_C
        {
            get { return (m_CurrentTemperature_C ); }
            set { m_CurrentTemperature_C = (double)value; }
        }
        // get double min, max and res based on current scale
        public double CurrentTemperatureMin
        {
            get
            {
                // The returned value depends on scale: 50 F as a minimum would become the Celsius
                // field's value once the scale switches.
                if (!m_MasterScale.IsFahrenheit)
                    return (m_CurrentTemperatureMin_C );
                else
                    return (m_CurrentTemperatureMin_F ); 
                    
            }
        }
        public double CurrentTemperatureMax
        {
            get
            {
                if (!m_MasterScale.IsFahrenheit)
                    return (m_CurrentTemperatureMax_C );
                else
                    return (m_CurrentTemperatureMax_F ); 

            }
        }
        public double CurrentTemperatureRes
        {
            get
            {
                if (!m_MasterScale.IsFahrenheit)
                        return (m_CurrentTemperatureResolution_C );
                    else
                        return (m_CurrentTemperatureResolution_F ); 
            }
        }

        // return current temperature in human terms
        public string CurrentTemperatureStr
        {
            get
            {
                // The string is the number as formatted by ToString, then a space, then
                // UnitsAbbreviation. There is no rounding to the resolution.
                return ( CurrentTemperature.ToString() +" " + m_MasterScale.UnitsAbbreviation );
            }
        }

        // return outdoor temperature in human terms
        public double OutdoorTemperature
        {
            get
            {
                if (!m_MasterScale.IsFahrenheit)
                    return (m_OutdoorTemperature_C );
                else
                    return (m_OutdoorTemperature_F );
            }
        }
        // double OutdoorTemperature_F,_C two getter/setter functions
        public double OutdoorTemperature_F
        {
            get { return (m_OutdoorTemperature_F ); }
            set { m_OutdoorTemperature_F = (double)value; }
        }
        public double OutdoorTemperature_C
        {
            get { return (m_OutdoorTemperature_C ); }
            set { m_OutdoorTemperature_C = (double)value; }
        }

        // get double max and res based on current scale
        public double OutdoorTemperatureMax
        {
            get
            {
                if (!m_MasterScale.IsFahrenheit)
                    return (m_OutdoorTemperatureMax_C );
                else
                    return (m_OutdoorTemperatureMax_F ); 

            }
        }
        public double OutdoorTemperatureMin
        {
            get
            {
                if (!m_MasterScale.IsFahrenheit)
                    return (m_OutdoorTemperatureMin_C );
                else
                    return (m_OutdoorTemperatureMin_F ); 

            }
        }
        public double OutdoorTemperatureRes
        {
            get
            {
                if (!m_MasterScale.IsFahrenheit)
                        return (m_OutdoorTemperatureResolution_C );
                    else
                        return (m_OutdoorTemperatureResolution_F ); 
            }
        }

        // return outdoor temperature in human terms
        public string OutdoorTemperatureStr
        {
            get
            {
                // The outdoor string is built the same way from OutdoorTemperature.
                return ( OutdoorTemperature.ToString() +" " + m_MasterScale.UnitsAbbreviation );
            }
        }

        // return fahrenheit bool
        public bool IsFahrenheit
        {
            // This compares ScaleType directly, whereas the getters use
            // m_MasterScale.IsFahrenheit.
            get { return (m_MasterScale.ScaleType == TemperatureScale.Type.Fahrenheit ); }
        }

        // return heat setpoint value
        public double MaxHeatSetpoint
        {
            get
            {
                if (!m_MasterScale.IsFahrenheit)
                    return (m_HeatSetpointMax_C );
                else
                    return (m_HeatSetpointMax_F ); 

            }
        }
        public double MinHeatSetpoint
        {
            get
            {
                if (!m_MasterScale.IsFahrenheit)
                    return (m_HeatSetpointMin_C );
                else
                    return (m_HeatSetpointMin_F );

            }
        }
        public double ResHeatSetpoint
        {
            get
            {
                if (!m_MasterScale.IsFahrenheit)
                    return (m_HeatSetpointResolution_C );
                else
                    return (m_HeatSetpointResolution_F );

            }
        }
        // Heat Setpoint
        public double HeatSetpoint
        {
            get
            {
                if (!m_MasterScale.IsFahrenheit)
                    return (m_HeatSetpoint_C );
                else
                    return (m_HeatSetpoint_F );
            }
            set
            {
                // Only the current scale's field is written. For example, on Fahrenheit, setting
                // 68 changes m_HeatSetpoint_F while m_HeatSetpoint_C stays as it was until the
                // driver reports it.
                if (m_MasterScale.IsFahrenheit)
                    m_HeatSetpoint_F = (double)value; 
                else
                    m_HeatSetpoint_C = (double)value; 

                // inform the driver if we're talking to the user
                if( !GettingFromDevice )
                    HeatSetpointToDriver();
                else
                    DoUpdateDisplay();
            }
        }
        
        // heat setpoint to driver
        public void HeatSetpointToDriver()
        {
            // The parameter name is m_MasterScale.UnitsName and the value is the field for that
            // scale. On Fahrenheit with 68 stored, the driver receives SET_SETPOINT_HEAT with the
            // value "68".
            SendCommandToDriver( TStatCommand.SET_SETPOINT_HEAT.ToString(), m_MasterScale.UnitsName, m_MasterScale.IsFahrenheit ? m_HeatSetpoint_F.ToString() : m_HeatSetpoint_C.ToString() );
        }

        // heat cool deadband
        public double HeatCoolSetpointDeadband
        {
            // Returns the stored deadband for the current scale without checking it against the
            // heat and cool setpoints.
            get
            {
                if (!m_MasterScale.IsFahrenheit)
                    return (m_HeatCoolSetpointDeadband_C );
                else
                    return (m_HeatCoolSetpointDeadband_F );

            }
        }

        // return cool setpoint value
        public double MaxCoolSetpoint
        {
            get
            {
                if (!m_MasterScale.IsFahrenheit)
                    return (m_CoolSetpointMax_C );
                else
                    return (m_CoolSetpointMax_F ); 

            }
        }
        public double MinCoolSetpoint
        {
            get
            {
                if (!m_MasterScale.IsFahrenheit)
                    return (m_CoolSetpointMin_C );
                else
                    return (m_CoolSetpointMin_F );

            }
        }
        public double ResCoolSetpoint
        {
            get
            {
                if (!m_MasterScale.IsFahrenheit)
                    return (m_CoolSetpointResolution_C );
                else
                    return (m_CoolSetpointResolution_F );

            }
        }
        // Cool Setpoint
        public double CoolSetpoint
        {
            get
            {
                if (!m_MasterScale.IsFahrenheit)
                    return (m_CoolSetpoint_C );
                else
                    return (m_CoolSetpoint_F );
            }
            set
            {
                // The cool setter follows the heat setter: it writes the current scale's field and
                // then sends a command or refreshes.
                if (m_MasterScale.IsFahrenheit)
                    m_CoolSetpoint_F = (double)value; 
                else
                    m_CoolSetpoint_C = (double)value; 

                // inform the driver if we're talking to the user
                if( !GettingFromDevice )
                    CoolSetpointToDriver();
                else
                    DoUpdateDisplay();
 
            }
        }
        
        // cool setpoint to driver
        public void CoolSetpointToDriver()
        {
            // The same UnitsName and value pairing as HeatSetpointToDriver, sent under
            // SET_SETPOINT_COOL.
            SendCommandToDriver( TStatCommand.SET_SETPOINT_COOL.ToString(), m_MasterScale.UnitsName, m_MasterScale.IsFahrenheit ? m_CoolSetpoint_F.ToString() : m_CoolSetpoint_C.ToString() );
        }
        
        // has single setpoint
        public bool HasSingleSetpoint
        {
            get { return m_HasSingleSetpoint; }
        }

         // can increment or decrement setpoints
        public bool CanIncDecSetpoint
        {
            get { return m_CanIncDecSetpoint; }
        }

        // can lock buttons
        public bool CanLockButtons
        {
            get { return m_CanLockButtons; }
        }
        // buttons locked
        public bool ButtonsLocked
        {
            get { return m_ButtonsLocked; }
            set
            {
                // An unchanged value is ignored completely. This stops a repeated buttons_locked
                // message from refreshing the display and stops a repeated user setting from
                // resending SET_BUTTONS_LOCK.
                if( m_ButtonsLocked != value )
                {
                    m_ButtonsLocked = value;

					// inform the driver if we're talking to the user - not if talking to the auto-update from the driver
                    if( !GettingFromDevice )
                        SendCommandToDriver( TStatCommand.SET_BUTTONS_LOCK.ToString(), "LOCK", m_ButtonsLocked.ToString() );

                    // Unlike the other setters, this one refreshes on both paths after a change,
                    // including when a command was just sent.
                    DoUpdateDisplay();
                }
            }
        }

         // return single setpoint value
        public double MaxSingleSetpoint
        {
            get
            {
                if (!m_MasterScale.IsFahrenheit)
                    return (m_SingleSetpointMax_C );
                else
                    return (m_SingleSetpointMax_F ); 

            }
        }
        public double MinSingleSetpoint
        {
            get
            {
                if (!m_MasterScale.IsFahrenheit)
                    return (m_SingleSetpointMin_C );
                else
                    return (m_SingleSetpointMin_F );

            }
        }
        public double ResSingleSetpoint
        {
            get
            {
                if (!m_MasterScale.IsFahrenheit)
                    return (m_SingleSetpointResolution_C );
                else
                    return (m_SingleSetpointResolution_F );

            }
        }
        // Single Setpoint
        public double SingleSetpoint
        {
            get
            {
                if (!m_MasterScale.IsFahrenheit)
                    return (m_SingleSetpoint_C );
                else
                    return (m_SingleSetpoint_F );
            }
            set
            {
                // The single setpoint setter uses the same pattern as the heat and cool setters.
                if (m_MasterScale.IsFahrenheit)
                    m_SingleSetpoint_F = (double)value; 
                else
                    m_SingleSetpoint_C = (double)value; 

                // inform the driver if we're talking to the user
                if( !GettingFromDevice )
                    SingleSetpointToDriver();
                else
                    DoUpdateDisplay();
            }
        }

        // single setpoint to driver
        public void SingleSetpointToDriver()
        {
            // This sends the current scale's single setpoint under that scale's UnitsName with
            // SET_SETPOINT_SINGLE.
            SendCommandToDriver( TStatCommand.SET_SETPOINT_SINGLE.ToString(), m_MasterScale.UnitsName, m_MasterScale.IsFahrenheit ? m_SingleSetpoint_F.ToString() : m_SingleSetpoint_C.ToString() );
        }
 
        // has remote sensor?
        public bool HasRemoteSensor
        {
            get { return m_HasRemoteSensor; }
        }

        // using remote sensor?
        public bool UsingRemoteSensor
        {
            get { return m_UsingRemoteSensor; }
            set
            {
                // There is no change check here, so each user assignment sends SET_REMOTE_SENSOR,
                // even when the value is unchanged.
                m_UsingRemoteSensor = value;
				// inform the driver if we're talking to the user - not if talking to the auto-update from the driver
				if( !GettingFromDevice )
					SendCommandToDriver( TStatCommand.SET_REMOTE_SENSOR.ToString(), "IN_USE", m_UsingRemoteSensor.ToString() );
				else
					DoUpdateDisplay();
            }
        }

        // drlc active
        public bool InDRLCEvent
        {
            get { return m_InDRLCEvent; }
            set
            {
                // The flag is stored and the display refreshed whichever side sets it.
                m_InDRLCEvent = value;
                DoUpdateDisplay();
            }
        }

        // has vacation mode
        public bool HasVacationMode
        {
            get { return m_HasVacationMode; }
        }
        // vacation array
        public string[] VacationModeArray
        {
            get { return m_VacationMode == null ? null : m_VacationMode.ModeArray; }
        }
        // vacation current
        public string CurrentVacationMode
        {
            get { return m_VacationMode.CurrentMode; }
            set
            {
                // The command sends m_VacationMode.CurrentMode read back after the assignment, so
                // it carries whatever FlexMode kept rather than the raw value.
                m_VacationMode.CurrentMode = value;
				// inform the driver if we're talking to the user - not if talking to the auto-update from the driver
				if( !GettingFromDevice )
					SendCommandToDriver( TStatCommand.SET_VACATION_MODE.ToString(), "MODE", m_VacationMode.CurrentMode );
				else
					DoUpdateDisplay();
            }
        }
        // in vacation mode?
        public bool InVacationMode
        {
            // The getter returns true only when the current mode equals "On" exactly. The setter
            // maps true and false to "On" and "Off" and goes through CurrentVacationMode, so it
            // also sends SET_VACATION_MODE when the user sets it.
            get { return CurrentVacationMode == c_VacModeOn; }
            set { CurrentVacationMode = value ? c_VacModeOn : c_VacModeOff; }
        }
        // vacation heat temperature point
        public TemperatureValue VacationHeatPoint
        {
            get { return m_VacationHeatSetpoint; }
        }
        public double VacationHeatSetpoint
        {
            get { return m_VacationHeatSetpoint.CurValue; }
            set
            {
                // The value goes into CurValue, but VacationHeatSetpointToDriver sends
                // CurRawValue, leaving the conversion between the two to TemperatureValue.
                m_VacationHeatSetpoint.CurValue = value;
				// inform the driver if we're talking to the user - not if talking to the auto-update from the driver
				if( !GettingFromDevice )
					VacationHeatSetpointToDriver();
                else
                    DoUpdateDisplay();
			}
        }
        // vacation cool temperature point
        public TemperatureValue VacationCoolPoint
        {
            get { return m_VacationCoolSetpoint; }
        }
        public double VacationCoolSetpoint
        {
            get { return m_VacationCoolSetpoint.CurValue; }
            set
            {
                m_VacationCoolSetpoint.CurValue = value;
				// inform the driver if we're talking to the user - not if talking to the auto-update from the driver
				if( !GettingFromDevice )
					VacationCoolSetpointToDriver();
                else
                    DoUpdateDisplay();
			}
        }
        // the different setpoint object to driver
        public void VacationHeatSetpointToDriver()
        {
            // The command carries three parameters: the raw value under KELVIN, plus Fahrenheit
            // and Celsius values computed from it with IToF and IToC.
            SendCommandToDriver( TStatCommand.SET_VAC_SETPOINT_HEAT.ToString(), "KELVIN", m_VacationHeatSetpoint.CurRawValue.ToString(), "FAHRENHEIT", TemperatureScale.IToF(m_VacationHeatSetpoint.CurRawValue).ToString(), "CELSIUS", TemperatureScale.IToC(m_VacationHeatSetpoint.CurRawValue).ToString() );
        }
        public void VacationCoolSetpointToDriver()
        {
            SendCommandToDriver( TStatCommand.SET_VAC_SETPOINT_COOL.ToString(), "KELVIN", m_VacationCoolSetpoint.CurRawValue.ToString(), "FAHRENHEIT", TemperatureScale.IToF(m_VacationCoolSetpoint.CurRawValue).ToString(), "CELSIUS", TemperatureScale.IToC(m_VacationCoolSetpoint.CurRawValue).ToString() );
        }

        // connection status
        public bool IsConnected
        {
            get { return m_IsConnected; }
        }

        // hvac modes
        public uint HVacModeCount
        {
            // A null list counts as zero modes, so HasHVACModes is false until hvac_modes arrives.
            get { return m_HVacMode == null ? 0 : m_HVacMode.ModeCount; }
        }
        public bool HasHVACModes
        {
            get { return HVacModeCount > 0; }
        }
        public string[] HVACModeArray
        {
            get { return m_HVacMode == null ? null : m_HVacMode.ModeArray; }
        }
        public string CurrentHVACMode
        {
            get { return m_HVacMode == null ? "" :m_HVacMode.CurrentMode; }
            set
            {
                if( m_HVacMode == null ) return;
                // The command sends the mode FlexMode kept after the assignment. While the list is
                // null, the early return drops the value, and nothing is sent or refreshed.
                m_HVacMode.CurrentMode = value;
				// inform the driver if we're talking to the user - not if talking to the auto-update from the driver
				if( !GettingFromDevice )
					SendCommandToDriver( TStatCommand.SET_MODE_HVAC.ToString(), "MODE", m_HVacMode.CurrentMode );
				else
					DoUpdateDisplay();
            }
        }

        // fan modes
        public uint FanModeCount
        {
            get { return m_FanMode == null ? 0 : m_FanMode.ModeCount; }
        }
        public bool HasFanModes
        {
            get { return FanModeCount > 0; }
        }
        public string[] FanModeArray
        {
            get { return m_FanMode == null ? null : m_FanMode.ModeArray; }
        }
        public string CurrentFanMode
        {
            get { return m_FanMode == null ? "" : m_FanMode.CurrentMode; }
            set
            {
                if( m_FanMode == null ) return;
                // The fan mode setter follows the HVAC mode setter, with the same null guard and
                // SET_MODE_FAN command.
                m_FanMode.CurrentMode = value;
				// inform the driver if we're talking to the user - not if talking to the auto-update from the driver
				if( !GettingFromDevice )
					SendCommandToDriver( TStatCommand.SET_MODE_FAN.ToString(), "MODE", m_FanMode.CurrentMode );
				else
					DoUpdateDisplay();
            }
        }

        // hold modes
        public uint HoldModeCount
        {
            get { return m_HoldMode == null ? 0 : m_HoldMode.ModeCount; }
        }
        public bool HasHoldModes
        {
            get { return HoldModeCount > 0; }
        }
        public string[] HoldModeArray
        {
            get { return m_HoldMode == null ? null : m_HoldMode.ModeArray; }
        }
        public string CurrentHoldMode
        {
            get { return m_HoldMode == null ? "" : m_HoldMode.CurrentMode; }
            set
            {
                if( m_HoldMode == null ) return;
                // The hold mode setter follows the same pattern, sending SET_MODE_HOLD.
                m_HoldMode.CurrentMode = value;
				// inform the driver if we're talking to the user - not if talking to the auto-update from the driver
				if( !GettingFromDevice )
					SendCommandToDriver( TStatCommand.SET_MODE_HOLD.ToString(), "MODE", m_HoldMode.CurrentMode );
				else
					DoUpdateDisplay();
            }
        }

		// hvac state 
		public uint HVacStateCount
		{
			get { return m_HVACState == null ? 0 : m_HVACState.ModeCount;  }
		}
		public bool HasHVACStates
		{
			get { return HVacStateCount > 0; }
		}
		public string[] HVacStateArray
		{
			get { return m_HVACState == null ? null : m_HVACState.ModeArray; }
		}
		public string CurrentHVACState
		{
			get { return m_HVACState == null ? "" : m_HVACState.CurrentMode; }
			set 
			{
				if( m_HVACState == null ) return;
				// States are reported by the device and have no command, so this setter only
				// stores and refreshes.
				m_HVACState.CurrentMode = value;
				// no one can change this so no need to check if talking to driver
				DoUpdateDisplay();
			}
		}

        // fan state 
        public uint FanStateCount
        {
            get { return m_FanState == null ? 0: m_FanState.ModeCount;  }
        }
        public bool HasFanStates
        {
            get { return FanStateCount > 0; }
        }
        public string[] FanStateArray
        {
            get { return m_FanState == null ? null : m_FanState.ModeArray; }
        }
        public string CurrentFanState
        {
            get { return m_FanState == null ? "" : m_FanState.CurrentMode; }
            set 
            {
                if( m_FanState == null ) return;
                // The fan state setter is store-and-refresh only, like the HVAC state setter.
                m_FanState.CurrentMode = value;
                // no one can change this so no need to check if talking to driver
                DoUpdateDisplay();
            }
        }

        // has scheduling at all 
        public bool HasScheduling
        {
            // Scheduling counts as present only when the driver has reported a positive entry
            // count. Zero, the starting value, means no schedule.
            get { return ScheduleEntriesPerDay > 0; }
        }
        // schedule entries per day
        public Int32 ScheduleEntriesPerDay
        {
            get { return m_ScheduleEntriesPerDay; }
            set
            {
                // only if it has changed
                if( m_ScheduleEntriesPerDay != value )
                {
                    // A changed count replaces the whole schedule, so entries and dirty flags held
                    // by the previous WeeklySchedule are lost.
                    m_ScheduleEntriesPerDay = value;

                    // create a new schedule
                    m_WeeklySchedule = new WeeklySchedule( m_ScheduleEntriesPerDay );
                    
                    // MinHeat and MinCool each hold a full minimum-to-maximum range taken from the
                    // current scale's setpoint limits. For example, on Fahrenheit with the
                    // defaults, the heat range spans NormalizeValue(38) to NormalizeValue(88).
                    TemperatureValue MinHeat = new TemperatureValue( m_MasterScale, m_MasterScale.NormalizeValue( m_MasterScale.IsFahrenheit ? m_HeatSetpointMin_F: m_HeatSetpointMin_C ), m_MasterScale.NormalizeValue( m_MasterScale.IsFahrenheit ? m_HeatSetpointMax_F: m_HeatSetpointMax_C )  );
                    TemperatureValue MinCool = new TemperatureValue( m_MasterScale, m_MasterScale.NormalizeValue( m_MasterScale.IsFahrenheit ? m_CoolSetpointMin_F: m_CoolSetpointMin_C ), m_MasterScale.NormalizeValue( m_MasterScale.IsFahrenheit ? m_CoolSetpointMax_F: m_CoolSetpointMax_C )  );
                    m_WeeklySchedule.InitialHeatSetpoint = MinHeat;
                    m_WeeklySchedule.InitialCoolSetpoint = MinCool;
                    
                    // ask for the schedule defaults from the driver for use at next schedule send
                    string Res = SendRequestToDriver( "GET_SCHEDULE_DEFAULTS" );
					// The reply is applied only after the new schedule exists, because the
					// schedule_entry_defaults handler indexes m_WeeklySchedule.
					OnDataFromDriver( Res );
                }
            }
        }

        // return vaild weekly schedule object
        public WeeklySchedule MasterSchedule
        {
            get { return m_WeeklySchedule; }
        }

        // force a check to see if we got our schedule back
        public void GetThermostatSetup( bool ForceIt )
        {
            // Without ForceIt, the GET_SETUP request goes out only the first time. SetProperties
            // relies on this to fetch setup once.
            if( ForceIt || !m_HaveBeenInitialized )
            {
                // sync to the device
                string setup = SendRequestToDriver("GET_SETUP");
                this.OnDataFromDriver(setup);
                // The flag is set after the reply is applied. If OnDataFromDriver throws, the flag
                // stays false and the next call asks again.
                m_HaveBeenInitialized = true;
            }
        }
        // force a request - and get - an update from device schedule information
        public void EnsureScheduleValid()
        {
            // The schedule reply goes through the normal handlers, which need m_WeeklySchedule to
            // have been built already.
            string res = SendRequestToDriver( "GET_SCHEDULE" );
            this.OnDataFromDriver( res );
        }
        // get the latest thermostat state
        public void GetThermostatState()
        {
            // get it from device
            string res = SendRequestToDriver( "GET_STATE" );
            // The GET_STATE reply is applied through the same handlers as unsolicited driver data.
            this.OnDataFromDriver( res );
        }
        // get the latest presets
        public void GetPresets()
        {
            // GET_PRESETS is sent only when m_CanPreset is true, so nothing happens before
            // can_preset has arrived as true.
            if( m_CanPreset )
            {
                // get it from device
                string res = SendRequestToDriver( "GET_PRESETS" );
                this.OnDataFromDriver( res );
            }
        }
        // get the latest preset schedule events
        public void GetPresetEvents()
        {
            // GET_PRESET_EVENTS is likewise sent only after can_preset_schedule has arrived as
            // true.
            if( m_CanPresetSchedule )
            {
                // get it from device
                string res = SendRequestToDriver( "GET_PRESET_EVENTS" );
                this.OnDataFromDriver( res );
            }
        }
        // take the XML from the schedule and send it to the device
        public void ScheduleUpdatesToDriver()
		{
			// check to see if anything is dirty
			bool bAnythingDirty = false;
			// The update document is written into a string. It takes the form of a ScheduleUpdate
			// element holding the XML added by each dirty entry.
			System.IO.StringWriter sw = new StringWriter();
			XmlTextWriter xmlWriter = new XmlTextWriter( sw );
			xmlWriter.WriteStartElement( "ScheduleUpdate" );
			// This walks all seven days and every entry per day. For example, with 4 entries per
			// day it checks 28 entries.
			for( Int32 DayOfWeek = 0; DayOfWeek < 7; DayOfWeek++ )
			{
				for( Int32 EntryIndex = 0; EntryIndex < ScheduleEntriesPerDay; EntryIndex++ )
				{
					ScheduleEntry Entry = m_WeeklySchedule[DayOfWeek, EntryIndex];
					if( Entry.IsDirty )
					{
						bAnythingDirty = true;
						Entry.AddUpdateDocumentXml( xmlWriter );
						// The dirty flag is cleared as each entry is written, so calling this
						// again with no new edits sends nothing.
						Entry.IsDirty = false;
					}
				}
			}

			// The outer element is closed whether or not anything was dirty, but the document is
			// sent only when at least one entry was written.
			xmlWriter.WriteEndElement();

			// only send if we have to
			if( bAnythingDirty )
				SendCommandToDriver( "UPDATE_SCHEDULE_ENTRIES", "ENTRIES", sw.ToString() );
        }

        // The Control Control
		public override Control ControlControl
		{
			// Each read creates a new control bound to this driver, so callers get a separate
			// instance every time.
			get { return( new ControlControl(this) ); }
		}

        // The conditionals Control
		public override Control ConditionalsControl
		{
			// The conditionals and loops tabs share ConditionalsControl and differ only by the
			// CodeItemType passed in.
			get { return( new ConditionalsControl(this, CodeItemType.Conditional) ); }
		}

        // The loops Control
		public override Control LoopsControl
		{
			get { return( new ConditionalsControl(this, CodeItemType.Loop) ); }
		}

        // The events tab control
		public override Control EventsControl
		{
			get { return( new EventsControl(this) ); }
		}

        // The commands Control
        public override Control CommandsControl
        {
            get { return( new CommandsControl(this) ); }
        }

        // The properties Control
		public override Control PropertiesControl
		{
			get { return( new PropertiesControl(this) ); }
		}

        // The icon tab control
		public override Control IconControl
		{
			get { return( new IconControl(this) ); }
		}

		// disable tab Control
		public override Control IdentifyControl
		{
			// Returning null gives no control for this tab.
			get { return( null ); }
		}
        #endregion

        #region Humidity Properties for Designer

        // current humidity 
        public Int32 Humidity
        {
            get { return m_Humidity; }
        }
        public string HumidityStr
        {
            get { 
                // The humidity string is the bare number, with no unit or percent sign added.
                return Humidity.ToString( );
            }
        }
        // humidity modes
        public uint HumidityModeCount
        {
            // The humidity mode members follow the same null-means-empty rules as the HVAC mode
            // members.
            get { return m_HumidityMode == null ? 0 : m_HumidityMode.ModeCount; }
        }
        public bool HasHumidityModes
        {
            get { return HumidityModeCount > 0; }
        }
        public string[] HumidityModeArray
        {
            get { return m_HumidityMode == null ? null : m_HumidityMode.ModeArray; }
        }
        public string HumidityMode
        {
            get { return m_HumidityMode == null ? "" :m_HumidityMode.CurrentMode; }
            set
            {
                if( m_HumidityMode == null ) return;
                // The command sends the mode FlexMode kept, with SET_MODE_HUMIDITY, and a value
                // set before the list arrives is dropped.
                m_HumidityMode.CurrentMode = value;
				// inform the driver if we're talking to the user - not if talking to the auto-update from the driver
				if( !GettingFromDevice )
					SendCommandToDriver( TStatCommand.SET_MODE_HUMIDITY.ToString(), "MODE", m_HumidityMode.CurrentMode );
				else
					DoUpdateDisplay();
            }
        }

        // humidity state  
        public uint HumidityStateCount
        {
            get { return m_HumidityState == null ? 0: m_HumidityState.ModeCount;  }
        }
        public bool HasHumidityStates
        {
            get { return HumidityStateCount > 0; }
        }
        public string[] HumidityStateArray
        {
            get { return m_HumidityState == null ? null : m_HumidityState.ModeArray; }
        }
        public string HumidityState
        {
            get { return m_HumidityState == null ? "" : m_HumidityState.CurrentMode; }
            set 
            {
                if( m_HumidityState == null ) return;
                // The humidity state is store-and-refresh only, like the other state setters.
                m_HumidityState.CurrentMode = value;
                // no one can change this so no need to check if talking to driver
                DoUpdateDisplay();
            }
        }

         // return current humidify setpoint
        public Int32 HumidifyPoint
        {
            // This returns the same field as the HumidifySetpoint getter, without the setter's
            // side effects.
            get { return m_HumidifySetpoint; }
        }
        public Int32 HumidifySetpointMin
        {
            get { return m_HumidifySetpointMin; }
        }
        public Int32 HumidifySetpointMax
        {
            get { return m_HumidifySetpointMax; }
        }
        public Int32 HumidifySetpointResolution
        {
            get { return m_HumidifySetpointResolution; }
        }
        public Int32 HumidifySetpoint
        {
            get { return m_HumidifySetpoint; }
            set
            {
                // The value is stored without checking it against the humidify min, max or
                // resolution.
                m_HumidifySetpoint = value;
				// inform the driver if we're talking to the user - not if talking to the auto-update from the driver
				if( !GettingFromDevice )
					HumidifySetpointToDriver();
                else
                    DoUpdateDisplay();
			}
        }
        
        // humidify setpoint to driver
        public void HumidifySetpointToDriver()
        {
            // The setpoint is sent as an integer string under SETPOINT, with no scale parameter.
            SendCommandToDriver( TStatCommand.SET_SETPOINT_HUMIDIFY.ToString(), "SETPOINT", m_HumidifySetpoint.ToString() );
        }

        // return dehumidify setpoint
        public Int32 DehumidifyPoint
        {
            get { return m_DehumidifySetpoint; }
        }
        public Int32 DehumidifySetpointMin
        {
            get { return m_DehumidifySetpointMin; }
        }
        public Int32 DehumidifySetpointMax
        {
            get { return m_DehumidifySetpointMax; }
        }
        public Int32 DehumidifySetpointResolution
        {
            get { return m_DehumidifySetpointResolution; }
        }
        public Int32 DehumidifySetpoint
        {
            get { return m_DehumidifySetpoint; }
            set
            {
                // The dehumidify setter mirrors the humidify setter, also without a range check.
                m_DehumidifySetpoint = value;
				// inform the driver if we're talking to the user - not if talking to the auto-update from the driver
				if( !GettingFromDevice )
					DehumidifySetpointToDriver();
                else
                    DoUpdateDisplay();
 			}
        }
        // dehumidify setpoint to driver
        public void DehumidifySetpointToDriver()
        {
            // Sends SET_SETPOINT_DEHUMIDIFY with the same SETPOINT parameter form as the humidify
            // command.
            SendCommandToDriver( TStatCommand.SET_SETPOINT_DEHUMIDIFY.ToString(), "SETPOINT", m_DehumidifySetpoint.ToString() );
        }

        // presets for presetschedule
        public string PresetSchedulePresets
        {
            // This is empty until the presets message arrives, and afterwards a single-root
            // <presets> document.
            get { return m_PSchedPresets; }
        }
        // events for presetschedule
        public string PresetScheduleEvents
        {
            get { return m_PSchedEvents; }
        }

        // preset names
        public uint PresetNamesCount
        {
            // A null preset list counts as zero names, so HasPresetNames is false until
            // preset_names arrives.
            get { return m_Preset == null ? 0 : m_Preset.ModeCount; }
        }
        public bool HasPresetNames
        {
            get { return PresetNamesCount > 0; }
        }
        public string[] PresetNamesArray
        {
            get { return m_Preset == null ? null : m_Preset.ModeArray; }
        }
        public string CurrentPreset
        {
            get { return m_Preset == null ? "" :m_Preset.CurrentMode; }
            set
            {
                if( m_Preset == null ) return;
                // The command sends the name FlexMode kept after the assignment with SET_PRESET.
                // While the list is null, the early return drops the value.
                m_Preset.CurrentMode = value;
				// inform the driver if we're talking to the user - not if talking to the auto-update from the driver
				if( !GettingFromDevice )
					SendCommandToDriver( TStatCommand.SET_PRESET.ToString(), "NAME", m_Preset.CurrentMode );
				else
					DoUpdateDisplay();
            }
        }

        // current message
        public string Message
        {
            // This returns the plain text produced by ParseAsXML, or an empty string before any
            // message arrives.
            get { return m_Message; }
        }

        // can Change sclae
        public Boolean CanChangeScale
        {
            // This flag comes from can_change_scale and starts true.
            get { return m_CanChangeScale; }
        }
  
        #endregion
    }
}
