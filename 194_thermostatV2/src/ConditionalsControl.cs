/*
 * Builds the WinForms panel where a thermostat conditional is picked: one radio-button row per
 * condition the driver supports, each with either a comparison drop-down and a numeric box, or a
 * drop-down of named modes or states. The constructor asks the driver for the thermostat setup. On
 * Load the control subscribes to the driver's UpdateDisplay event and runs
 * ConditionalsControl_Commands, which rebuilds one info object per row, registers it under the Tag
 * strings of that row's controls, takes ranges, values and visibility from the driver, fills the
 * drop-downs and packs the visible rows. Every control event is routed to RenewDisplay, which
 * forwards to the base class. The nested TStatConditionalInfoUpDown turns a numeric row's chosen
 * comparison and value into a description and a DriverConditional.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;
using Quasario.Common.Driver.Temperature;

namespace thermostatV2
{
	/// <summary>
	/// Designer-built panel whose rows are laid out again at run time from the driver's capability
	/// flags, so the Location values set in InitializeComponent are only starting points.
	/// </summary>
	public class ConditionalsControl : Quasario.Common.Driver.BaseConditionalsControl
	{
		private System.Windows.Forms.NumericUpDown TemperatureUpDown;
		/// <summary>
		/// Designer container; InitializeComponent never assigns it, so it stays null and the
		/// guarded Dispose call in Dispose is skipped.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Supplies every capability flag, range, resolution and current value read below. The
		/// handler is attached to its UpdateDisplay event in Load and detached in Dispose.
		/// </summary>
		private readonly Driver m_driver;

		private System.Windows.Forms.ComboBox HVACModeDropDown;
		private System.Windows.Forms.ComboBox FanModeDropDown;
		private System.Windows.Forms.NumericUpDown HeatSetpointUpDown;
		private System.Windows.Forms.NumericUpDown CoolSetpointUpDown;
		private System.Windows.Forms.RadioButton rb_HVACMode;
		private System.Windows.Forms.RadioButton rb_FanMode;
		private System.Windows.Forms.RadioButton rb_Temperature;
		private System.Windows.Forms.RadioButton rb_HeatSetpoint;
		private System.Windows.Forms.RadioButton rb_CoolSetpoint;
		private System.Windows.Forms.ComboBox cbTemperatureCondition;
		private System.Windows.Forms.ComboBox cbHeatSetPointCondition;
		private System.Windows.Forms.ComboBox cbCoolSetPointCondition;
		private System.Windows.Forms.RadioButton rb_HoldMode;
		private System.Windows.Forms.ComboBox HoldModeDropDown;
		private System.Windows.Forms.Label lb_TemperatureUnits;
		private System.Windows.Forms.Label lb_CoolSetpointUnits;
		private System.Windows.Forms.Label lb_HeatSetpointUnits;
		private System.Windows.Forms.RadioButton rb_FanState;
		private System.Windows.Forms.RadioButton rb_HVACState;
		private System.Windows.Forms.ComboBox FanStateDropDown;
		private System.Windows.Forms.ComboBox HVACStateDropDown;
		private System.Windows.Forms.RadioButton rb_VacationMode;
		private System.Windows.Forms.RadioButton rb_OutdoorTemperature;
		/// <summary>
		/// The info fields are replaced with new objects on every run of
		/// ConditionalsControl_Commands, not created once.
		/// </summary>
		private TStatConditionalInfoUpDown m_CurrentTemperatureInfo;
		private TStatConditionalInfoUpDown m_HeatSetpointInfo;
		private TStatConditionalInfoUpDown m_CoolSetpointInfo;
		private TStatConditionalInfoUpDown m_SingleSetpointInfo;
		private DropDownConditionalInfo m_HVACModeInfo;
		private DropDownConditionalInfo m_FanModeInfo;
		private DropDownConditionalInfo m_HoldModeInfo;
		private DropDownConditionalInfo m_HVACStateInfo;
		private DropDownConditionalInfo m_FanStateInfo;
		private DropDownConditionalInfo m_VacationModeInfo;
		private DropDownConditionalInfo m_HumidityModeInfo;
		private DropDownConditionalInfo m_HumidityStateInfo;
		private DropDownConditionalInfo m_PresetInfo;
		private TStatConditionalInfoUpDown m_HumidityInfo;
		private TStatConditionalInfoUpDown m_HumidifySetpointInfo;
		private TStatConditionalInfoUpDown m_DehumidifySetpointInfo;
		private TStatConditionalInfoUpDown m_OutdoorTemperatureInfo;
		private System.Windows.Forms.Label lb_OutdoorTemperatureUnits;
		private System.Windows.Forms.ComboBox cbOutdoorTemperatureCondition;
		private System.Windows.Forms.NumericUpDown OutdoorTemperatureUpDown;
		private System.Windows.Forms.ComboBox cbHumidifySetPointCondition;
		private System.Windows.Forms.RadioButton rb_HumidifySetpoint;
		private System.Windows.Forms.NumericUpDown HumidifySetpointUpDown;
		private System.Windows.Forms.ComboBox cbDehumidifySetPointCondition;
		private System.Windows.Forms.RadioButton rb_DehumidifySetpoint;
		private System.Windows.Forms.NumericUpDown DehumidifySetpointUpDown;
		private System.Windows.Forms.RadioButton rb_HumidityMode;
		private System.Windows.Forms.ComboBox HumidityModeDropDown;
		private System.Windows.Forms.ComboBox PresetDropDown;
		private System.Windows.Forms.Label lb_SingleSetpointUnits;
		private System.Windows.Forms.ComboBox cbSingleSetPointCondition;
		private System.Windows.Forms.RadioButton rb_SingleSetpoint;
		private System.Windows.Forms.NumericUpDown SingleSetpointUpDown;
		private System.Windows.Forms.RadioButton rb_HumidityState;
		private System.Windows.Forms.ComboBox HumidityStateDropDown;
		private System.Windows.Forms.ComboBox cbHumidityCondition;
		private System.Windows.Forms.RadioButton rb_Humidity;
		private System.Windows.Forms.NumericUpDown HumidityUpDown;
		private System.Windows.Forms.RadioButton rb_Preset;
		private System.Windows.Forms.ComboBox VacationModeDropDown;

		/// <summary>
		/// InitializeComponent has to run first because the rest of the class reads the controls it
		/// creates. The setup request is made here, before Load, so the driver values read during
		/// Load come after it.
		/// </summary>
		public ConditionalsControl(Driver driver, CodeItemType type) : base(type)
		{
			InitializeComponent();

			m_driver = driver;

			// Get the current settings from the thermostat
			m_driver.GetThermostatSetup(false);

		}

		#region Dispose

		/// <summary>
		/// Detaching with a new delegate instance works because delegate removal matches on target
		/// and method, not on the instance, so the driver stops calling back into a disposed
		/// control.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				m_driver.UpdateDisplay	-= new UpdateDisplayHandler(ConditionalsControl_Commands);
			}
			if (disposing && components != null) 
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion Dispose

		#region Component Designer generated code

		/// <summary>
		/// Each Tag string set here is also used as a key in m_AllConditionsInfo by
		/// ConditionalsControl_Commands. Numeric and combo inputs send value changes and Enter to
		/// RenewDisplay, and radio buttons send Click. The comparison items added here are later
		/// cleared and replaced by the TStatConditionalInfoUpDown constructor.
		/// </summary>
		private void InitializeComponent()
		{
            this.TemperatureUpDown              = new System.Windows.Forms.NumericUpDown();
			this.HVACModeDropDown               = new System.Windows.Forms.ComboBox();
			this.FanModeDropDown                = new System.Windows.Forms.ComboBox();
			this.HeatSetpointUpDown             = new System.Windows.Forms.NumericUpDown();
			this.CoolSetpointUpDown             = new System.Windows.Forms.NumericUpDown();
			this.rb_HVACMode                    = new System.Windows.Forms.RadioButton();
			this.rb_FanMode                     = new System.Windows.Forms.RadioButton();
			this.rb_Temperature                 = new System.Windows.Forms.RadioButton();
			this.rb_HeatSetpoint                = new System.Windows.Forms.RadioButton();
			this.rb_CoolSetpoint                = new System.Windows.Forms.RadioButton();
			this.cbTemperatureCondition         = new System.Windows.Forms.ComboBox();
			this.cbHeatSetPointCondition        = new System.Windows.Forms.ComboBox();
			this.cbCoolSetPointCondition        = new System.Windows.Forms.ComboBox();
			this.rb_HoldMode                    = new System.Windows.Forms.RadioButton();
			this.HoldModeDropDown               = new System.Windows.Forms.ComboBox();
			this.lb_TemperatureUnits            = new System.Windows.Forms.Label();
			this.lb_CoolSetpointUnits           = new System.Windows.Forms.Label();
			this.lb_HeatSetpointUnits           = new System.Windows.Forms.Label();
			this.rb_FanState                    = new System.Windows.Forms.RadioButton();
			this.rb_HVACState                   = new System.Windows.Forms.RadioButton();
			this.FanStateDropDown               = new System.Windows.Forms.ComboBox();
			this.HVACStateDropDown              = new System.Windows.Forms.ComboBox();
			this.rb_VacationMode                = new System.Windows.Forms.RadioButton();
			this.VacationModeDropDown           = new System.Windows.Forms.ComboBox();
			this.rb_OutdoorTemperature          = new System.Windows.Forms.RadioButton();
			this.lb_OutdoorTemperatureUnits     = new System.Windows.Forms.Label();
			this.cbOutdoorTemperatureCondition  = new System.Windows.Forms.ComboBox();
			this.OutdoorTemperatureUpDown       = new System.Windows.Forms.NumericUpDown();
			this.cbHumidifySetPointCondition    = new System.Windows.Forms.ComboBox();
			this.rb_HumidifySetpoint            = new System.Windows.Forms.RadioButton();
			this.HumidifySetpointUpDown         = new System.Windows.Forms.NumericUpDown();
			this.cbDehumidifySetPointCondition  = new System.Windows.Forms.ComboBox();
			this.rb_DehumidifySetpoint          = new System.Windows.Forms.RadioButton();
			this.DehumidifySetpointUpDown       = new System.Windows.Forms.NumericUpDown();
			this.rb_HumidityMode                = new System.Windows.Forms.RadioButton();
			this.HumidityModeDropDown           = new System.Windows.Forms.ComboBox();
			this.PresetDropDown                 = new System.Windows.Forms.ComboBox();
			this.lb_SingleSetpointUnits         = new System.Windows.Forms.Label();
			this.cbSingleSetPointCondition      = new System.Windows.Forms.ComboBox();
			this.rb_SingleSetpoint              = new System.Windows.Forms.RadioButton();
			this.SingleSetpointUpDown           = new System.Windows.Forms.NumericUpDown();
			this.rb_HumidityState               = new System.Windows.Forms.RadioButton();
			this.HumidityStateDropDown          = new System.Windows.Forms.ComboBox();
			this.cbHumidityCondition            = new System.Windows.Forms.ComboBox();
			this.rb_Humidity                    = new System.Windows.Forms.RadioButton();
			this.HumidityUpDown                 = new System.Windows.Forms.NumericUpDown();
			this.rb_Preset                      = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.TemperatureUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeatSetpointUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CoolSetpointUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OutdoorTemperatureUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HumidifySetpointUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DehumidifySetpointUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SingleSetpointUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HumidityUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // TemperatureUpDown
            // 
            this.TemperatureUpDown.Location = new System.Drawing.Point(224, 13);
            this.TemperatureUpDown.Name = "TemperatureUpDown";
            this.TemperatureUpDown.Size = new System.Drawing.Size(48, 20);
            this.TemperatureUpDown.TabIndex = 7;
            this.TemperatureUpDown.Tag = "TEMPERATURE_VALUE";
            this.TemperatureUpDown.ValueChanged += new System.EventHandler(this.RenewDisplay);
            this.TemperatureUpDown.Enter += new System.EventHandler(this.RenewDisplay);
            // 
            // HVACModeDropDown
            // 
            this.HVACModeDropDown.DropDownStyle             = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.HVACModeDropDown.Location                  = new System.Drawing.Point(168, 131);
            this.HVACModeDropDown.Name                      = "HVACModeDropDown";
            this.HVACModeDropDown.Size                      = new System.Drawing.Size(144, 21);
            this.HVACModeDropDown.TabIndex                  = 8;
            this.HVACModeDropDown.Tag                       = "HVAC_MODE_VALUE";
            this.HVACModeDropDown.SelectedValueChanged      += new System.EventHandler(this.RenewDisplay);
            this.HVACModeDropDown.Enter                     += new System.EventHandler(this.RenewDisplay);
            // 
            // FanModeDropDown
            // 
            this.FanModeDropDown.DropDownStyle              = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FanModeDropDown.Location                   = new System.Drawing.Point(168, 161);
            this.FanModeDropDown.Name                       = "FanModeDropDown";
            this.FanModeDropDown.Size                       = new System.Drawing.Size(144, 21);
            this.FanModeDropDown.TabIndex                   = 9;
            this.FanModeDropDown.Tag                        = "FAN_MODE_VALUE";
            this.FanModeDropDown.SelectedValueChanged       += new System.EventHandler(this.RenewDisplay);
            this.FanModeDropDown.Enter                      += new System.EventHandler(this.RenewDisplay);
            // 
            // HeatSetpointUpDown
            // 
            this.HeatSetpointUpDown.Location                = new System.Drawing.Point(224, 43);
            this.HeatSetpointUpDown.Name                    = "HeatSetpointUpDown";
            this.HeatSetpointUpDown.Size                    = new System.Drawing.Size(48, 20);
            this.HeatSetpointUpDown.TabIndex                = 11;
            this.HeatSetpointUpDown.Tag                     = "HEAT_SETPOINT_VALUE";
            this.HeatSetpointUpDown.ValueChanged            += new System.EventHandler(this.RenewDisplay);
            this.HeatSetpointUpDown.Enter                   += new System.EventHandler(this.RenewDisplay);
            // 
            // CoolSetpointUpDown
            // 
            this.CoolSetpointUpDown.Location                = new System.Drawing.Point(224, 73);
            this.CoolSetpointUpDown.Name                    = "CoolSetpointUpDown";
            this.CoolSetpointUpDown.Size                    = new System.Drawing.Size(48, 20);
            this.CoolSetpointUpDown.TabIndex                = 13;
            this.CoolSetpointUpDown.Tag                     = "COOL_SETPOINT_VALUE";
            this.CoolSetpointUpDown.ValueChanged            += new System.EventHandler(this.RenewDisplay);
            this.CoolSetpointUpDown.Enter                   += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_HVACMode
            // 
            this.rb_HVACMode.FlatStyle                      = System.Windows.Forms.FlatStyle.System;
            this.rb_HVACMode.Location                       = new System.Drawing.Point(24, 129);
            this.rb_HVACMode.Name                           = "rb_HVACMode";
            this.rb_HVACMode.Size                           = new System.Drawing.Size(136, 24);
            this.rb_HVACMode.TabIndex                       = 14;
            this.rb_HVACMode.Tag                            = "IF_HVAC_MODE";
            this.rb_HVACMode.Text                           = "HVAC Mode is ";
            this.rb_HVACMode.Click                          += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_FanMode
            // 
            this.rb_FanMode.FlatStyle                       = System.Windows.Forms.FlatStyle.System;
            this.rb_FanMode.Location                        = new System.Drawing.Point(24, 159);
            this.rb_FanMode.Name                            = "rb_FanMode";
            this.rb_FanMode.Size                            = new System.Drawing.Size(136, 24);
            this.rb_FanMode.TabIndex                        = 15;
            this.rb_FanMode.Tag                             = "IF_FAN_MODE";
            this.rb_FanMode.Text                            = "Fan Mode is";
            this.rb_FanMode.Click                           += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_Temperature
            // 
            this.rb_Temperature.FlatStyle                   = System.Windows.Forms.FlatStyle.System;
            this.rb_Temperature.Location                    = new System.Drawing.Point(24, 13);
            this.rb_Temperature.Name                        = "rb_Temperature";
            this.rb_Temperature.Size                        = new System.Drawing.Size(136, 24);
            this.rb_Temperature.TabIndex                    = 17;
            this.rb_Temperature.Tag                         = "IF_TEMPERATURE";
            this.rb_Temperature.Text                        = "Temperature is ";
            this.rb_Temperature.Click                       += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_HeatSetpoint
            // 
            this.rb_HeatSetpoint.FlatStyle                  = System.Windows.Forms.FlatStyle.System;
            this.rb_HeatSetpoint.Location                   = new System.Drawing.Point(24, 43);
            this.rb_HeatSetpoint.Name                       = "rb_HeatSetpoint";
            this.rb_HeatSetpoint.Size                       = new System.Drawing.Size(136, 24);
            this.rb_HeatSetpoint.TabIndex                   = 18;
            this.rb_HeatSetpoint.Tag                        = "IF_HEAT_SETPOINT";
            this.rb_HeatSetpoint.Text                       = "Heat Setpoint is ";
            this.rb_HeatSetpoint.Click                      += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_CoolSetpoint
            // 
            this.rb_CoolSetpoint.FlatStyle                  = System.Windows.Forms.FlatStyle.System;
            this.rb_CoolSetpoint.Location                   = new System.Drawing.Point(24, 73);
            this.rb_CoolSetpoint.Name                       = "rb_CoolSetpoint";
            this.rb_CoolSetpoint.Size                       = new System.Drawing.Size(136, 24);
            this.rb_CoolSetpoint.TabIndex                   = 19;
            this.rb_CoolSetpoint.Tag                        = "IF_COOL_SETPOINT";
            this.rb_CoolSetpoint.Text                       = "Cool Setpoint is ";
            this.rb_CoolSetpoint.Click                      += new System.EventHandler(this.RenewDisplay);
            // 
            // cbTemperatureCondition
            // 
            this.cbTemperatureCondition.DropDownStyle      = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTemperatureCondition.Items.AddRange(new object[] {
    "=",
    ">",
    "<",
    ">=",
    "<=",
    "!="});
            this.cbTemperatureCondition.Location            = new System.Drawing.Point(168, 13);
            this.cbTemperatureCondition.Name                = "cbTemperatureCondition";
            this.cbTemperatureCondition.Size                = new System.Drawing.Size(48, 21);
            this.cbTemperatureCondition.TabIndex            = 22;
            this.cbTemperatureCondition.Tag                 = "TEMPERATURE_LOGIC";
            this.cbTemperatureCondition.SelectedValueChanged += new System.EventHandler(this.RenewDisplay);
            this.cbTemperatureCondition.Enter               += new System.EventHandler(this.RenewDisplay);
            // 
            // cbHeatSetPointCondition
            // 
            this.cbHeatSetPointCondition.DropDownStyle      = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbHeatSetPointCondition.Items.AddRange(new object[] {
    "=",
    ">",
    "<",
    ">=",
    "<=",
    "!="});
            this.cbHeatSetPointCondition.Location           = new System.Drawing.Point(168, 43);
            this.cbHeatSetPointCondition.Name               = "cbHeatSetPointCondition";
            this.cbHeatSetPointCondition.Size               = new System.Drawing.Size(48, 21);
            this.cbHeatSetPointCondition.TabIndex           = 23;
            this.cbHeatSetPointCondition.Tag                = "HEAT_SETPOINT_LOGIC";
            this.cbHeatSetPointCondition.SelectedValueChanged += new System.EventHandler(this.RenewDisplay);
            this.cbHeatSetPointCondition.Enter              += new System.EventHandler(this.RenewDisplay);
            // 
            // cbCoolSetPointCondition
            // 
            this.cbCoolSetPointCondition.DropDownStyle     = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCoolSetPointCondition.Items.AddRange(new object[] {
    "=",
    ">",
    "<",
    ">=",
    "<=",
    "!="});
            this.cbCoolSetPointCondition.Location           = new System.Drawing.Point(168, 73);
            this.cbCoolSetPointCondition.Name               = "cbCoolSetPointCondition";
            this.cbCoolSetPointCondition.Size               = new System.Drawing.Size(48, 21);
            this.cbCoolSetPointCondition.TabIndex           = 24;
            this.cbCoolSetPointCondition.Tag                = "COOL_SETPOINT_LOGIC";
            this.cbCoolSetPointCondition.SelectedValueChanged += new System.EventHandler(this.RenewDisplay);
            this.cbCoolSetPointCondition.Enter              += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_HoldMode
            // 
            this.rb_HoldMode.FlatStyle                      = System.Windows.Forms.FlatStyle.System;
            this.rb_HoldMode.Location                       = new System.Drawing.Point(24, 189);
            this.rb_HoldMode.Name                           = "rb_HoldMode";
            this.rb_HoldMode.Size                           = new System.Drawing.Size(136, 24);
            this.rb_HoldMode.TabIndex                       = 26;
            this.rb_HoldMode.Tag                            = "IF_HOLD_MODE";
            this.rb_HoldMode.Text                           = "Hold Mode is ";
            this.rb_HoldMode.Click                          += new System.EventHandler(this.RenewDisplay);
            // 
            // HoldModeDropDown
            // 
            this.HoldModeDropDown.DropDownStyle             = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.HoldModeDropDown.Location                  = new System.Drawing.Point(168, 189);
            this.HoldModeDropDown.Name                      = "HoldModeDropDown";
            this.HoldModeDropDown.Size                      = new System.Drawing.Size(144, 21);
            this.HoldModeDropDown.TabIndex                  = 25;
            this.HoldModeDropDown.Tag                       = "HOLD_MODE_VALUE";
            this.HoldModeDropDown.SelectedValueChanged      += new System.EventHandler(this.RenewDisplay);
            this.HoldModeDropDown.Enter                     += new System.EventHandler(this.RenewDisplay);
            // 
            // lb_TemperatureUnits
            // 
            this.lb_TemperatureUnits.AutoSize               = true;
            this.lb_TemperatureUnits.Font                   = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_TemperatureUnits.Location               = new System.Drawing.Point(279, 13);
            this.lb_TemperatureUnits.Name                   = "lb_TemperatureUnits";
            this.lb_TemperatureUnits.Size                   = new System.Drawing.Size(15, 15);
            this.lb_TemperatureUnits.TabIndex               = 27;
            this.lb_TemperatureUnits.Text                   = "F";
            // 
            // lb_CoolSetpointUnits
            // 
            this.lb_CoolSetpointUnits.AutoSize              = true;
            this.lb_CoolSetpointUnits.Font                  = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_CoolSetpointUnits.Location              = new System.Drawing.Point(278, 73);
            this.lb_CoolSetpointUnits.Name                  = "lb_CoolSetpointUnits";
            this.lb_CoolSetpointUnits.Size                  = new System.Drawing.Size(15, 15);
            this.lb_CoolSetpointUnits.TabIndex              = 28;
            this.lb_CoolSetpointUnits.Text                  = "F";
            // 
            // lb_HeatSetpointUnits
            // 
            this.lb_HeatSetpointUnits.AutoSize              = true;
            this.lb_HeatSetpointUnits.Font                  = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_HeatSetpointUnits.Location              = new System.Drawing.Point(278, 43);
            this.lb_HeatSetpointUnits.Name                  = "lb_HeatSetpointUnits";
            this.lb_HeatSetpointUnits.Size                  = new System.Drawing.Size(15, 15);
            this.lb_HeatSetpointUnits.TabIndex              = 29;
            this.lb_HeatSetpointUnits.Text                  = "F";
            // 
            // rb_FanState
            // 
            this.rb_FanState.FlatStyle                      = System.Windows.Forms.FlatStyle.System;
            this.rb_FanState.Location                       = new System.Drawing.Point(24, 246);
            this.rb_FanState.Name                           = "rb_FanState";
            this.rb_FanState.Size                           = new System.Drawing.Size(136, 24);
            this.rb_FanState.TabIndex                       = 33;
            this.rb_FanState.Tag                            = "IF_FAN_STATE";
            this.rb_FanState.Text                           = "Fan State is";
            this.rb_FanState.Click                          += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_HVACState
            // 
            this.rb_HVACState.FlatStyle                     = System.Windows.Forms.FlatStyle.System;
            this.rb_HVACState.Location                      = new System.Drawing.Point(24, 216);
            this.rb_HVACState.Name                          = "rb_HVACState";
            this.rb_HVACState.Size                          = new System.Drawing.Size(136, 24);
            this.rb_HVACState.TabIndex                      = 32;
            this.rb_HVACState.Tag                           = "IF_HVAC_STATE";
            this.rb_HVACState.Text                          = "HVAC State is ";
            this.rb_HVACState.Click                         += new System.EventHandler(this.RenewDisplay);
            // 
            // FanStateDropDown
            // 
            this.FanStateDropDown.DropDownStyle             = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FanStateDropDown.Location                  = new System.Drawing.Point(168, 248);
            this.FanStateDropDown.Name                      = "FanStateDropDown";
            this.FanStateDropDown.Size                      = new System.Drawing.Size(144, 21);
            this.FanStateDropDown.TabIndex                  = 31;
            this.FanStateDropDown.Tag                       = "FAN_STATE_VALUE";
            this.FanStateDropDown.SelectedValueChanged      += new System.EventHandler(this.RenewDisplay);
            this.FanStateDropDown.Enter                     += new System.EventHandler(this.RenewDisplay);
            // 
            // HVACStateDropDown
            // 
            this.HVACStateDropDown.DropDownStyle            = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.HVACStateDropDown.Location                 = new System.Drawing.Point(168, 218);
            this.HVACStateDropDown.Name                     = "HVACStateDropDown";
            this.HVACStateDropDown.Size                     = new System.Drawing.Size(144, 21);
            this.HVACStateDropDown.TabIndex                 = 30;
            this.HVACStateDropDown.Tag                      = "HVAC_STATE_VALUE";
            this.HVACStateDropDown.SelectedValueChanged     += new System.EventHandler(this.RenewDisplay);
            this.HVACStateDropDown.Enter                    += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_VacationMode
            // 
            this.rb_VacationMode.FlatStyle                  = System.Windows.Forms.FlatStyle.System;
            this.rb_VacationMode.Location                   = new System.Drawing.Point(24, 276);
            this.rb_VacationMode.Name                       = "rb_VacationMode";
            this.rb_VacationMode.Size                       = new System.Drawing.Size(136, 24);
            this.rb_VacationMode.TabIndex                   = 35;
            this.rb_VacationMode.Tag                        = "IF_VACATION_MODE";
            this.rb_VacationMode.Text                       = "Vacation Mode is";
            this.rb_VacationMode.Click                      += new System.EventHandler(this.RenewDisplay);
            // 
            // VacationModeDropDown
            // 
            this.VacationModeDropDown.DropDownStyle         = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.VacationModeDropDown.Location              = new System.Drawing.Point(168, 278);
            this.VacationModeDropDown.Name                  = "VacationModeDropDown";
            this.VacationModeDropDown.Size                  = new System.Drawing.Size(144, 21);
            this.VacationModeDropDown.TabIndex              = 34;
            this.VacationModeDropDown.Tag                   = "VACATION_MODE_VALUE";
            this.VacationModeDropDown.SelectedValueChanged  += new System.EventHandler(this.RenewDisplay);
            this.VacationModeDropDown.Enter                 += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_OutdoorTemperature
            // 
            this.rb_OutdoorTemperature.FlatStyle            = System.Windows.Forms.FlatStyle.System;
            this.rb_OutdoorTemperature.Location             = new System.Drawing.Point(24, 446);
            this.rb_OutdoorTemperature.Name                 = "rb_OutdoorTemperature";
            this.rb_OutdoorTemperature.Size                 = new System.Drawing.Size(136, 24);
            this.rb_OutdoorTemperature.TabIndex             = 36;
            this.rb_OutdoorTemperature.Tag                  = "IF_OUTDOOR_TEMPERATURE";
            this.rb_OutdoorTemperature.Text                 = "Outdoor Temperature is ";
            this.rb_OutdoorTemperature.Click                += new System.EventHandler(this.RenewDisplay);
            // 
            // lb_OutdoorTemperatureUnits
            // 
            this.lb_OutdoorTemperatureUnits.AutoSize        = true;
            this.lb_OutdoorTemperatureUnits.Font            = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_OutdoorTemperatureUnits.Location        = new System.Drawing.Point(279, 446);
            this.lb_OutdoorTemperatureUnits.Name            = "lb_OutdoorTemperatureUnits";
            this.lb_OutdoorTemperatureUnits.Size            = new System.Drawing.Size(15, 15);
            this.lb_OutdoorTemperatureUnits.TabIndex        = 39;
            this.lb_OutdoorTemperatureUnits.Text            = "F";
            // 
            // cbOutdoorTemperatureCondition
            // 
            this.cbOutdoorTemperatureCondition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOutdoorTemperatureCondition.Items.AddRange(new object[] {
    "=",
    ">",
    "<",
    ">=",
    "<=",
    "!="});
            this.cbOutdoorTemperatureCondition.Location     = new System.Drawing.Point(168, 446);
            this.cbOutdoorTemperatureCondition.Name         = "cbOutdoorTemperatureCondition";
            this.cbOutdoorTemperatureCondition.Size         = new System.Drawing.Size(48, 21);
            this.cbOutdoorTemperatureCondition.TabIndex     = 38;
            this.cbOutdoorTemperatureCondition.Tag          = "OUTDOOR_TEMPERATURE_LOGIC";
            this.cbOutdoorTemperatureCondition.SelectedValueChanged += new System.EventHandler(this.RenewDisplay);
            this.cbOutdoorTemperatureCondition.Enter        += new System.EventHandler(this.RenewDisplay);
            // 
            // OutdoorTemperatureUpDown
            // 
            this.OutdoorTemperatureUpDown.Location          = new System.Drawing.Point(224, 446);
            this.OutdoorTemperatureUpDown.Name              = "OutdoorTemperatureUpDown";
            this.OutdoorTemperatureUpDown.Size              = new System.Drawing.Size(48, 20);
            this.OutdoorTemperatureUpDown.TabIndex          = 37;
            this.OutdoorTemperatureUpDown.Tag               = "OUTDOOR_TEMPERATURE_VALUE";
            this.OutdoorTemperatureUpDown.ValueChanged      += new System.EventHandler(this.RenewDisplay);
            this.OutdoorTemperatureUpDown.Enter             += new System.EventHandler(this.RenewDisplay);
            // 
            // cbHumidifySetPointCondition
            // 
            this.cbHumidifySetPointCondition.DropDownStyle  = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbHumidifySetPointCondition.Items.AddRange(new object[] {
    "=",
    ">",
    "<",
    ">=",
    "<=",
    "!="});
            this.cbHumidifySetPointCondition.Location       = new System.Drawing.Point(168, 390);
            this.cbHumidifySetPointCondition.Name           = "cbHumidifySetPointCondition";
            this.cbHumidifySetPointCondition.Size           = new System.Drawing.Size(48, 21);
            this.cbHumidifySetPointCondition.TabIndex       = 42;
            this.cbHumidifySetPointCondition.Tag            = "HUMIDIFY_SETPOINT_LOGIC";
            this.cbHumidifySetPointCondition.SelectedValueChanged += new System.EventHandler(this.RenewDisplay);
            this.cbHumidifySetPointCondition.Enter          += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_HumidifySetpoint
            // 
            this.rb_HumidifySetpoint.FlatStyle              = System.Windows.Forms.FlatStyle.System;
            this.rb_HumidifySetpoint.Location               = new System.Drawing.Point(24, 390);
            this.rb_HumidifySetpoint.Name                   = "rb_HumidifySetpoint";
            this.rb_HumidifySetpoint.Size                   = new System.Drawing.Size(136, 24);
            this.rb_HumidifySetpoint.TabIndex               = 41;
            this.rb_HumidifySetpoint.Tag                    = "IF_HUMIDIFY_SETPOINT";
            this.rb_HumidifySetpoint.Text                   = "Humidify Setpoint is ";
            this.rb_HumidifySetpoint.Click                  += new System.EventHandler(this.RenewDisplay);
            // 
            // HumidifySetpointUpDown
            // 
            this.HumidifySetpointUpDown.Location            = new System.Drawing.Point(224, 390);
            this.HumidifySetpointUpDown.Name                = "HumidifySetpointUpDown";
            this.HumidifySetpointUpDown.Size                = new System.Drawing.Size(48, 20);
            this.HumidifySetpointUpDown.TabIndex            = 40;
            this.HumidifySetpointUpDown.Tag                 = "HUMIDIFY_SETPOINT_VALUE";
            this.HumidifySetpointUpDown.ValueChanged        += new System.EventHandler(this.RenewDisplay);
            this.HumidifySetpointUpDown.Enter               += new System.EventHandler(this.RenewDisplay);
            // 
            // cbDehumidifySetPointCondition
            // 
            this.cbDehumidifySetPointCondition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDehumidifySetPointCondition.Items.AddRange(new object[] {
    "=",
    ">",
    "<",
    ">=",
    "<=",
    "!="});
            this.cbDehumidifySetPointCondition.Location     = new System.Drawing.Point(168, 420);
            this.cbDehumidifySetPointCondition.Name         = "cbDehumidifySetPointCondition";
            this.cbDehumidifySetPointCondition.Size         = new System.Drawing.Size(48, 21);
            this.cbDehumidifySetPointCondition.TabIndex     = 45;
            this.cbDehumidifySetPointCondition.Tag          = "DEHUMIDIFY_SETPOINT_LOGIC";
            this.cbDehumidifySetPointCondition.SelectedValueChanged += new System.EventHandler(this.RenewDisplay);
            this.cbDehumidifySetPointCondition.Enter        += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_DehumidifySetpoint
            // 
            this.rb_DehumidifySetpoint.FlatStyle            = System.Windows.Forms.FlatStyle.System;
            this.rb_DehumidifySetpoint.Location             = new System.Drawing.Point(24, 420);
            this.rb_DehumidifySetpoint.Name                 = "rb_DehumidifySetpoint";
            this.rb_DehumidifySetpoint.Size                 = new System.Drawing.Size(136, 24);
            this.rb_DehumidifySetpoint.TabIndex             = 44;
            this.rb_DehumidifySetpoint.Tag                  = "IF_DEHUMIDIFY_SETPOINT";
            this.rb_DehumidifySetpoint.Text                 = "Dehumidify Setpoint is ";
            this.rb_DehumidifySetpoint.Click                += new System.EventHandler(this.RenewDisplay);
            // 
            // DehumidifySetpointUpDown
            // 
            this.DehumidifySetpointUpDown.Location          = new System.Drawing.Point(224, 420);
            this.DehumidifySetpointUpDown.Name              = "DehumidifySetpointUpDown";
            this.DehumidifySetpointUpDown.Size              = new System.Drawing.Size(48, 20);
            this.DehumidifySetpointUpDown.TabIndex          = 43;
            this.DehumidifySetpointUpDown.Tag               = "DEHUMIDIFY_SETPOINT_VALUE";
            this.DehumidifySetpointUpDown.ValueChanged      += new System.EventHandler(this.RenewDisplay);
            this.DehumidifySetpointUpDown.Enter             += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_HumidityMode
            // 
            this.rb_HumidityMode.FlatStyle                  = System.Windows.Forms.FlatStyle.System;
            this.rb_HumidityMode.Location                   = new System.Drawing.Point(24, 333);
            this.rb_HumidityMode.Name                       = "rb_HumidityMode";
            this.rb_HumidityMode.Size                       = new System.Drawing.Size(136, 24);
            this.rb_HumidityMode.TabIndex                   = 47;
            this.rb_HumidityMode.Tag                        = "IF_HUMIDITY_MODE";
            this.rb_HumidityMode.Text                       = "Humidity Mode is ";
            this.rb_HumidityMode.Click                      += new System.EventHandler(this.RenewDisplay);
            // 
            // HumidityModeDropDown
            // 
            this.HumidityModeDropDown.DropDownStyle         = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.HumidityModeDropDown.Location              = new System.Drawing.Point(168, 335);
            this.HumidityModeDropDown.Name                  = "HumidityModeDropDown";
            this.HumidityModeDropDown.Size                  = new System.Drawing.Size(144, 21);
            this.HumidityModeDropDown.TabIndex              = 46;
            this.HumidityModeDropDown.Tag                   = "HUMIDITY_MODE_VALUE";
            this.HumidityModeDropDown.SelectedValueChanged  += new System.EventHandler(this.RenewDisplay);
            this.HumidityModeDropDown.Enter                 += new System.EventHandler(this.RenewDisplay);
            // 
            // PresetDropDown
            // 
            this.PresetDropDown.DropDownStyle               = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PresetDropDown.Location                    = new System.Drawing.Point(168, 478);
            this.PresetDropDown.Name                        = "PresetDropDown";
            this.PresetDropDown.Size                        = new System.Drawing.Size(144, 21);
            this.PresetDropDown.TabIndex                    = 51;
            this.PresetDropDown.Tag                         = "PRESET_VALUE";
            this.PresetDropDown.SelectedValueChanged        += new System.EventHandler(this.RenewDisplay);
            this.PresetDropDown.Enter                       += new System.EventHandler(this.RenewDisplay);
            // 
            // lb_SingleSetpointUnits
            // 
            this.lb_SingleSetpointUnits.AutoSize            = true;
            this.lb_SingleSetpointUnits.Font                = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_SingleSetpointUnits.Location            = new System.Drawing.Point(278, 103);
            this.lb_SingleSetpointUnits.Name                = "lb_SingleSetpointUnits";
            this.lb_SingleSetpointUnits.Size                = new System.Drawing.Size(15, 15);
            this.lb_SingleSetpointUnits.TabIndex            = 55;
            this.lb_SingleSetpointUnits.Text                = "F";
            // 
            // cbSingleSetPointCondition
            // 
            this.cbSingleSetPointCondition.DropDownStyle    = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSingleSetPointCondition.Items.AddRange(new object[] {
    "=",
    ">",
    "<",
    ">=",
    "<=",
    "!="});
            this.cbSingleSetPointCondition.Location         = new System.Drawing.Point(168, 103);
            this.cbSingleSetPointCondition.Name             = "cbSingleSetPointCondition";
            this.cbSingleSetPointCondition.Size             = new System.Drawing.Size(48, 21);
            this.cbSingleSetPointCondition.TabIndex         = 54;
            this.cbSingleSetPointCondition.Tag              = "SINGLE_SETPOINT_LOGIC";
            this.cbSingleSetPointCondition.SelectedValueChanged += new System.EventHandler(this.RenewDisplay);
            this.cbSingleSetPointCondition.Enter            += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_SingleSetpoint
            // 
            this.rb_SingleSetpoint.FlatStyle                = System.Windows.Forms.FlatStyle.System;
            this.rb_SingleSetpoint.Location                 = new System.Drawing.Point(24, 103);
            this.rb_SingleSetpoint.Name                     = "rb_SingleSetpoint";
            this.rb_SingleSetpoint.Size                     = new System.Drawing.Size(136, 24);
            this.rb_SingleSetpoint.TabIndex                 = 53;
            this.rb_SingleSetpoint.Tag                      = "IF_SINGLE_SETPOINT";
            this.rb_SingleSetpoint.Text                     = "Single Setpoint is ";
            this.rb_SingleSetpoint.Click                    += new System.EventHandler(this.RenewDisplay);
            // 
            // SingleSetpointUpDown
            // 
            this.SingleSetpointUpDown.Location              = new System.Drawing.Point(224, 103);
            this.SingleSetpointUpDown.Name                  = "SingleSetpointUpDown";
            this.SingleSetpointUpDown.Size                  = new System.Drawing.Size(48, 20);
            this.SingleSetpointUpDown.TabIndex              = 52;
            this.SingleSetpointUpDown.Tag                   = "SINGLE_SETPOINT_VALUE";
            this.SingleSetpointUpDown.ValueChanged          += new System.EventHandler(this.RenewDisplay);
            this.SingleSetpointUpDown.Enter                 += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_HumidityState
            // 
            this.rb_HumidityState.FlatStyle                 = System.Windows.Forms.FlatStyle.System;
            this.rb_HumidityState.Location                  = new System.Drawing.Point(24, 360);
            this.rb_HumidityState.Name                      = "rb_HumidityState";
            this.rb_HumidityState.Size                      = new System.Drawing.Size(136, 24);
            this.rb_HumidityState.TabIndex                  = 57;
            this.rb_HumidityState.Tag                       = "IF_HUMIDITY_STATE";
            this.rb_HumidityState.Text                      = "Humidity State is";
            this.rb_HumidityState.Click                     += new System.EventHandler(this.RenewDisplay);
            // 
            // HumidityStateDropDown
            // 
            this.HumidityStateDropDown.DropDownStyle        = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.HumidityStateDropDown.Location             = new System.Drawing.Point(168, 362);
            this.HumidityStateDropDown.Name                 = "HumidityStateDropDown";
            this.HumidityStateDropDown.Size                 = new System.Drawing.Size(144, 21);
            this.HumidityStateDropDown.TabIndex             = 56;
            this.HumidityStateDropDown.Tag                  = "HUMIDITY_STATE_VALUE";
            this.HumidityStateDropDown.SelectedValueChanged += new System.EventHandler(this.RenewDisplay);
            this.HumidityStateDropDown.Enter                += new System.EventHandler(this.RenewDisplay);
            // 
            // cbHumidityCondition
            // 
            this.cbHumidityCondition.DropDownStyle          = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbHumidityCondition.Items.AddRange(new object[] {
    "=",
    ">",
    "<",
    ">=",
    "<=",
    "!="});
            this.cbHumidityCondition.Location               = new System.Drawing.Point(168, 306);
            this.cbHumidityCondition.Name                   = "cbHumidityCondition";
            this.cbHumidityCondition.Size                   = new System.Drawing.Size(48, 21);
            this.cbHumidityCondition.TabIndex               = 60;
            this.cbHumidityCondition.Tag                    = "HUMIDITY_LOGIC";
            this.cbHumidityCondition.SelectedValueChanged   += new System.EventHandler(this.RenewDisplay);
            this.cbHumidityCondition.Enter                  += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_Humidity
            // 
            this.rb_Humidity.FlatStyle                      = System.Windows.Forms.FlatStyle.System;
            this.rb_Humidity.Location                       = new System.Drawing.Point(24, 306);
            this.rb_Humidity.Name                           = "rb_Humidity";
            this.rb_Humidity.Size                           = new System.Drawing.Size(136, 24);
            this.rb_Humidity.TabIndex                       = 59;
            this.rb_Humidity.Tag                            = "IF_HUMIDITY";
            this.rb_Humidity.Text                           = "Humidity is";
            this.rb_Humidity.Click                          += new System.EventHandler(this.RenewDisplay);
            // 
            // HumidityUpDown
            // 
            this.HumidityUpDown.Location                    = new System.Drawing.Point(224, 306);
            this.HumidityUpDown.Name                        = "HumidityUpDown";
            this.HumidityUpDown.Size                        = new System.Drawing.Size(48, 20);
            this.HumidityUpDown.TabIndex                    = 58;
            this.HumidityUpDown.Tag                         = "HUMIDITY_VALUE";
            this.HumidityUpDown.ValueChanged                += new System.EventHandler(this.RenewDisplay);
            this.HumidityUpDown.Enter                       += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_Preset
            // 
            this.rb_Preset.FlatStyle                        = System.Windows.Forms.FlatStyle.System;
            this.rb_Preset.Location                         = new System.Drawing.Point(24, 475);
            this.rb_Preset.Name                             = "rb_Preset";
            this.rb_Preset.Size                             = new System.Drawing.Size(136, 24);
            this.rb_Preset.TabIndex                         = 61;
            this.rb_Preset.Tag                              = "IF_PRESET";
            this.rb_Preset.Text                             = "Preset is ";
            this.rb_Preset.Click                            += new System.EventHandler(this.RenewDisplay);
            // 
            // ConditionalsControl
            // 
            this.BackColor                                  = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.rb_Preset);
            this.Controls.Add(this.cbHumidityCondition);
            this.Controls.Add(this.rb_Humidity);
            this.Controls.Add(this.HumidityUpDown);
            this.Controls.Add(this.rb_HumidityState);
            this.Controls.Add(this.HumidityStateDropDown);
            this.Controls.Add(this.lb_SingleSetpointUnits);
            this.Controls.Add(this.cbSingleSetPointCondition);
            this.Controls.Add(this.rb_SingleSetpoint);
            this.Controls.Add(this.SingleSetpointUpDown);
            this.Controls.Add(this.PresetDropDown);
            this.Controls.Add(this.rb_HumidityMode);
            this.Controls.Add(this.HumidityModeDropDown);
            this.Controls.Add(this.cbDehumidifySetPointCondition);
            this.Controls.Add(this.rb_DehumidifySetpoint);
            this.Controls.Add(this.DehumidifySetpointUpDown);
            this.Controls.Add(this.cbHumidifySetPointCondition);
            this.Controls.Add(this.rb_HumidifySetpoint);
            this.Controls.Add(this.HumidifySetpointUpDown);
            this.Controls.Add(this.lb_OutdoorTemperatureUnits);
            this.Controls.Add(this.cbOutdoorTemperatureCondition);
            this.Controls.Add(this.OutdoorTemperatureUpDown);
            this.Controls.Add(this.rb_OutdoorTemperature);
            this.Controls.Add(this.rb_VacationMode);
            this.Controls.Add(this.VacationModeDropDown);
            this.Controls.Add(this.rb_FanState);
            this.Controls.Add(this.rb_HVACState);
            this.Controls.Add(this.FanStateDropDown);
            this.Controls.Add(this.HVACStateDropDown);
            this.Controls.Add(this.lb_HeatSetpointUnits);
            this.Controls.Add(this.lb_CoolSetpointUnits);
            this.Controls.Add(this.lb_TemperatureUnits);
            this.Controls.Add(this.rb_HoldMode);
            this.Controls.Add(this.HoldModeDropDown);
            this.Controls.Add(this.cbCoolSetPointCondition);
            this.Controls.Add(this.cbHeatSetPointCondition);
            this.Controls.Add(this.cbTemperatureCondition);
            this.Controls.Add(this.rb_CoolSetpoint);
            this.Controls.Add(this.rb_HeatSetpoint);
            this.Controls.Add(this.rb_Temperature);
            this.Controls.Add(this.rb_FanMode);
            this.Controls.Add(this.rb_HVACMode);
            this.Controls.Add(this.CoolSetpointUpDown);
            this.Controls.Add(this.HeatSetpointUpDown);
            this.Controls.Add(this.FanModeDropDown);
            this.Controls.Add(this.HVACModeDropDown);
            this.Controls.Add(this.TemperatureUpDown);
            this.Name                                       = "ConditionalsControl";
            this.Size                                       = new System.Drawing.Size(342, 523);
            this.Load                                       += new System.EventHandler(this.ConditionalsControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.TemperatureUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeatSetpointUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CoolSetpointUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OutdoorTemperatureUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HumidifySetpointUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DehumidifySetpointUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SingleSetpointUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HumidityUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

		/// <summary>
		/// The subscription comes before the first fill, so any later driver update also rebuilds
		/// the rows through ConditionalsControl_Commands.
		/// </summary>
		private void ConditionalsControl_Load(object sender, System.EventArgs e)
		{
			m_driver.UpdateDisplay		+= new UpdateDisplayHandler(ConditionalsControl_Commands);

			ConditionalsControl_Commands();
		
			// The temperature row is the one row UpdateConditionalsDisplay always places, so it is
			// chosen as the starting conditional. The assignment needs the info object created by
			// the call above.
			CurConditional				=	m_CurrentTemperatureInfo;

			// The flag is raised only now, so the RenewDisplay calls fired while the combo boxes
			// were being filled and selected above all happen while it is still false.
			m_InitializationComplete	=	true;
	
			UpdateConditionalsControlItem();
		}

		/// <summary>
		/// Fill the controls based on the current values of the thermostat
		/// </summary>
		private void ConditionalsControl_Commands() 
		{
			// Pairs with the ResumeLayout at the end, so the many Location and Visible changes
			// below produce one layout pass instead of one per change.
			SuspendLayout();

            // Every numeric row gets a fresh info object. Its constructor refills and resets the
            // comparison combo, so each driver update sets the chosen comparison back to "==".
            // Temperature rows pass the driver's MasterScale so their value can be normalized in
            // ParamValue.
            m_CurrentTemperatureInfo    = new TStatConditionalInfoUpDown(Conditional.IF_TEMPERATURE,         "the Temperature on NAME is LOGIC INTEGER", rb_Temperature,            "TEMPERATURE",            cbTemperatureCondition,     TemperatureUpDown,          m_driver.MasterScale);
            m_HeatSetpointInfo          = new TStatConditionalInfoUpDown(Conditional.IF_HEAT_SETPOINT,      "the Heat setpoint on NAME is LOGIC INTEGER",  rb_HeatSetpoint,            "TEMPERATURE",            cbHeatSetPointCondition,    HeatSetpointUpDown,         m_driver.MasterScale);
            m_CoolSetpointInfo          = new TStatConditionalInfoUpDown(Conditional.IF_COOL_SETPOINT,      "the Cool setpoint on NAME is LOGIC INTEGER",  rb_CoolSetpoint,            "TEMPERATURE",            cbCoolSetPointCondition,    CoolSetpointUpDown,         m_driver.MasterScale);
            m_SingleSetpointInfo        = new TStatConditionalInfoUpDown(Conditional.IF_SINGLE_SETPOINT,    "the Single setpoint on NAME is LOGIC INTEGER",rb_SingleSetpoint,          "TEMPERATURE",            cbSingleSetPointCondition,  SingleSetpointUpDown,       m_driver.MasterScale);
            // Drop-down rows take an integer id and the enum name first. Their description has no
            // LOGIC token, and no comparison combo is passed.
            m_HVACModeInfo              = new DropDownConditionalInfo(4,        Conditional.IF_HVAC_MODE.ToString(),    "the HVAC mode on NAME is INTEGER",      rb_HVACMode,                "MODE",                   HVACModeDropDown);                       
            m_FanModeInfo               = new DropDownConditionalInfo(5,        Conditional.IF_FAN_MODE.ToString(),     "the Fan mode on NAME is INTEGER",       rb_FanMode,                 "MODE",                   FanModeDropDown);                        
            m_HoldModeInfo              = new DropDownConditionalInfo(6,        Conditional.IF_HOLD_MODE.ToString(),    "the Hold mode on NAME is INTEGER",      rb_HoldMode,                "MODE",                   HoldModeDropDown);                       
            m_HVACStateInfo             = new DropDownConditionalInfo(7,        Conditional.IF_HVAC_STATE.ToString(),   "the HVAC state on NAME is INTEGER",     rb_HVACState,               "STATE",                  HVACStateDropDown);                      
            m_FanStateInfo              = new DropDownConditionalInfo(8,        Conditional.IF_FAN_STATE.ToString(),    "the Fan state on NAME is INTEGER",      rb_FanState,                "STATE",                  FanStateDropDown);                       
            m_VacationModeInfo          = new DropDownConditionalInfo(9,        Conditional.IF_VACATION_MODE.ToString(),"the Vacation mode on NAME is INTEGER", rb_VacationMode,           "MODE",                   VacationModeDropDown);                   
            // Humidity passes a null scale, so ParamValue sends the raw box value. The object
            // initializer sets "%" after the constructor has run, replacing the "F" default.
            m_HumidityInfo              = new TStatConditionalInfoUpDown(Conditional.IF_HUMIDITY,          "the Humidity on NAME is LOGIC INTEGER",         rb_Humidity,                "HUMIDITY",               cbHumidityCondition,       HumidityUpDown,             null                            ) { UnitsString = "%" };                        
            m_HumidityModeInfo          = new DropDownConditionalInfo(12,        Conditional.IF_HUMIDITY_MODE.ToString(),   "the Humidity mode on NAME is INTEGER",     rb_HumidityMode,            "MODE",                   HumidityModeDropDown);                   
            m_HumidityStateInfo         = new DropDownConditionalInfo(13,        Conditional.IF_HUMIDITY_STATE.ToString(),  "the Humidity state on NAME is INTEGER",    rb_HumidityState,           "STATE",                  HumidityStateDropDown);                  
            // Both humidify setpoint rows pass a null scale, so their values go out unnormalized.
            m_HumidifySetpointInfo      = new TStatConditionalInfoUpDown(Conditional.IF_HUMIDIFY_SETPOINT, "the Humidify setpoint on NAME is LOGIC INTEGER", rb_HumidifySetpoint,        "SETPOINT",               cbHumidifySetPointCondition, HumidifySetpointUpDown,     null                            );
            m_DehumidifySetpointInfo    = new TStatConditionalInfoUpDown(Conditional.IF_DEHUMIDIFY_SETPOINT,"the Dehumidify setpoint on NAME is LOGIC INTEGER",rb_DehumidifySetpoint,      "SETPOINT",               cbDehumidifySetPointCondition, DehumidifySetpointUpDown,   null                            );
            m_OutdoorTemperatureInfo    = new TStatConditionalInfoUpDown(Conditional.IF_OUTDOOR_TEMPERATURE,"the Outdoor Temperature on NAME is LOGIC INTEGER",rb_OutdoorTemperature,     "TEMPERATURE",            cbOutdoorTemperatureCondition,OutdoorTemperatureUpDown,     m_driver.MasterScale);
            m_PresetInfo                = new DropDownConditionalInfo(18,        Conditional.IF_PRESET.ToString(),  "the Preset on NAME is INTEGER",              rb_Preset,                  "PRESET",                 PresetDropDown);             

			// Each numeric row is registered under its radio Tag (the enum name, which matches the
			// designer Tag), its LOGIC Tag and its VALUE Tag. Any of the row's three controls
			// therefore leads to the same info object. Keys are written through the indexer, so a
			// refill writes the same keys again with the new objects.
			m_AllConditionsInfo[Conditional.IF_TEMPERATURE.ToString()]	=	m_CurrentTemperatureInfo;
			m_AllConditionsInfo["TEMPERATURE_LOGIC"]					=	m_CurrentTemperatureInfo;
			m_AllConditionsInfo["TEMPERATURE_VALUE"]					=	m_CurrentTemperatureInfo;

			m_AllConditionsInfo[Conditional.IF_HEAT_SETPOINT.ToString()]=	m_HeatSetpointInfo;
			m_AllConditionsInfo["HEAT_SETPOINT_LOGIC"]					=	m_HeatSetpointInfo;
			m_AllConditionsInfo["HEAT_SETPOINT_VALUE"]					=	m_HeatSetpointInfo;
		
			m_AllConditionsInfo[Conditional.IF_COOL_SETPOINT.ToString()]=	m_CoolSetpointInfo;
			m_AllConditionsInfo["COOL_SETPOINT_LOGIC"]					=	m_CoolSetpointInfo;
			m_AllConditionsInfo["COOL_SETPOINT_VALUE"]					=	m_CoolSetpointInfo;
		
			m_AllConditionsInfo[Conditional.IF_SINGLE_SETPOINT.ToString()]=	m_SingleSetpointInfo;
			m_AllConditionsInfo["SINGLE_SETPOINT_LOGIC"]					=	m_SingleSetpointInfo;
			m_AllConditionsInfo["SINGLE_SETPOINT_VALUE"]					=	m_SingleSetpointInfo;
		
			// Drop-down rows have no comparison combo, so they are registered only under the radio
			// key and the VALUE key.
			m_AllConditionsInfo[Conditional.IF_HVAC_MODE.ToString()]	=	m_HVACModeInfo;
			m_AllConditionsInfo["HVAC_MODE_VALUE"]						=	m_HVACModeInfo;						  
		
			m_AllConditionsInfo[Conditional.IF_FAN_MODE.ToString()]		=	m_FanModeInfo;
			m_AllConditionsInfo["FAN_MODE_VALUE"]						=	m_FanModeInfo;
		
			m_AllConditionsInfo[Conditional.IF_HOLD_MODE.ToString()]	=	m_HoldModeInfo;
			m_AllConditionsInfo["HOLD_MODE_VALUE"]						=	m_HoldModeInfo;
		
			m_AllConditionsInfo[Conditional.IF_HVAC_STATE.ToString()]	=	m_HVACStateInfo;
			m_AllConditionsInfo["HVAC_STATE_VALUE"]						=	m_HVACStateInfo;
		
			m_AllConditionsInfo[Conditional.IF_FAN_STATE.ToString()]	=	m_FanStateInfo;
			m_AllConditionsInfo["FAN_STATE_VALUE"]						=	m_FanStateInfo;

			m_AllConditionsInfo[Conditional.IF_VACATION_MODE.ToString()]=	m_VacationModeInfo;
			m_AllConditionsInfo["VACATION_MODE_VALUE"]					=	m_VacationModeInfo;

			m_AllConditionsInfo[Conditional.IF_HUMIDITY.ToString()]		=	m_HumidityInfo;
			m_AllConditionsInfo["HUMIDITY_LOGIC"]						=	m_HumidityInfo;
			m_AllConditionsInfo["HUMIDITY_VALUE"]						=	m_HumidityInfo;

			m_AllConditionsInfo[Conditional.IF_HUMIDITY_MODE.ToString()]=	m_HumidityModeInfo;
			m_AllConditionsInfo["HUMIDITY_MODE_VALUE"]					=	m_HumidityModeInfo;									

			m_AllConditionsInfo[Conditional.IF_HUMIDITY_STATE.ToString()]=	m_HumidityStateInfo;
			m_AllConditionsInfo["HUMIDITY_STATE_VALUE"]					=	m_HumidityStateInfo;									
	
			m_AllConditionsInfo[Conditional.IF_HUMIDIFY_SETPOINT.ToString()]=	m_HumidifySetpointInfo;
			m_AllConditionsInfo["HUMIDIFY_SETPOINT_LOGIC"]					=	m_HumidifySetpointInfo;
			m_AllConditionsInfo["HUMIDIFY_SETPOINT_VALUE"]					=	m_HumidifySetpointInfo;

			m_AllConditionsInfo[Conditional.IF_DEHUMIDIFY_SETPOINT.ToString()]=	m_DehumidifySetpointInfo;
			m_AllConditionsInfo["DEHUMIDIFY_SETPOINT_LOGIC"]					=	m_DehumidifySetpointInfo;
			m_AllConditionsInfo["DEHUMIDIFY_SETPOINT_VALUE"]					=	m_DehumidifySetpointInfo;

			m_AllConditionsInfo[Conditional.IF_PRESET.ToString()]				=	m_PresetInfo;
			m_AllConditionsInfo["PRESET_VALUE"]									=	m_PresetInfo;

			m_AllConditionsInfo[Conditional.IF_OUTDOOR_TEMPERATURE.ToString()]	=	m_OutdoorTemperatureInfo;
			m_AllConditionsInfo["OUTDOOR_TEMPERATURE_LOGIC"]					=	m_OutdoorTemperatureInfo;
			m_AllConditionsInfo["OUTDOOR_TEMPERATURE_VALUE"]					=	m_OutdoorTemperatureInfo;

			// Visibility is settled before the layout pass, which places the rows the driver
			// offers. The Populate methods can also hide rows, so they too run before it.
			SetupConditionals();

			// The HVAC, the Fan, the Humidity and the Hold mode drop down menus
			PopulateHVACModeComboBox();
			// Each Populate call refills one drop-down from the driver and can only hide its row.
			// None of them shows a row again.
			PopulateFanModeComboBox();
			PopulateHoldModeComboBox();
			PopulateHVACStateComboBox();
			PopulateFanStateComboBox();
			PopulateVacationModeComboBox();
			PopulateHumidityModeComboBox();
			PopulateHumidityStateComboBox();
			PopulatePresetComboBox();

			// The layout runs last, once SetupConditionals and the Populate calls have settled
			// which rows exist.
			UpdateConditionalsDisplay();

			ResumeLayout();
		}

		/// <summary>
		/// Must run after the info objects exist, because it writes their UnitsString. For each
		/// numeric row it sets Increment, then the range, then the value, and finally visibility
		/// from the matching capability flag.
		/// </summary>
		private void SetupConditionals()
		{
			// Populate the temperature comparision region
			TemperatureUpDown.Increment			= (decimal)m_driver.CurrentTemperatureRes;
			// Decimal places follow the resolution. For 0.5, Math.Round gives 0 (round half to
			// even), which differs from 0.5, so one decimal place is shown. For a resolution of 1
			// the two match and 0 places are shown.
			if ( TemperatureUpDown.Increment != System.Math.Round(TemperatureUpDown.Increment) )
				TemperatureUpDown.DecimalPlaces	= 1;
			else
				TemperatureUpDown.DecimalPlaces	= 0;

			// The Scale can be F or C
			TemperatureUpDown.Maximum			= (decimal)m_driver.CurrentTemperatureMax;
			// The range is set before Value, because NumericUpDown.Value throws when given a
			// number outside Minimum..Maximum.
			TemperatureUpDown.Minimum			= (decimal)m_driver.CurrentTemperatureMin;
			try
			{
				// An out-of-range reading throws here. The empty catch keeps the box's previous
				// value, so a bad reading never stops the rest of the setup.
				TemperatureUpDown.Value				=  (decimal)m_driver.CurrentTemperature;
			}
			catch
			{
			}
			lb_TemperatureUnits.Text			=  m_driver.ScaleAbbreviation;
			// The same abbreviation goes both to the visible label and to the info object, which
			// appends it to the description text.
			m_CurrentTemperatureInfo.UnitsString=  m_driver.ScaleAbbreviation;

			// Populate the heat set point region
			HeatSetpointUpDown.Increment	= (decimal)m_driver.ResHeatSetpoint;
			if ( HeatSetpointUpDown.Increment != System.Math.Round(HeatSetpointUpDown.Increment) )
				HeatSetpointUpDown.DecimalPlaces	= 1;
			else
				HeatSetpointUpDown.DecimalPlaces	= 0;

			// The Scale can be F or C
			HeatSetpointUpDown.Maximum	=  (decimal)m_driver.MaxHeatSetpoint;
			HeatSetpointUpDown.Minimum	=  (decimal)m_driver.MinHeatSetpoint;
			try
			{
				HeatSetpointUpDown.Value	=  (decimal)m_driver.HeatSetpoint;
			}
			catch
			{
			}
			lb_HeatSetpointUnits.Text	    =  m_driver.ScaleAbbreviation;
			m_HeatSetpointInfo.UnitsString  = m_driver.ScaleAbbreviation;

			// The chained assignment gives all four controls of the heat row the same CanHeat
			// value.
			rb_HeatSetpoint.Visible = HeatSetpointUpDown.Visible = lb_HeatSetpointUnits.Visible = cbHeatSetPointCondition.Visible = m_driver.CanHeat;

			// Populate the cool set point region
			CoolSetpointUpDown.Increment	= (decimal)m_driver.ResCoolSetpoint;
			if ( CoolSetpointUpDown.Increment != System.Math.Round(CoolSetpointUpDown.Increment) )
				CoolSetpointUpDown.DecimalPlaces	= 1;
			else
				CoolSetpointUpDown.DecimalPlaces	= 0;

			// The Scale can be F or C
			CoolSetpointUpDown.Maximum	=  (decimal)m_driver.MaxCoolSetpoint;
			CoolSetpointUpDown.Minimum	=  (decimal)m_driver.MinCoolSetpoint;
			try
			{
				CoolSetpointUpDown.Value	=  (decimal)m_driver.CoolSetpoint;
			}
			catch
			{
			}
			lb_CoolSetpointUnits.Text	    =  m_driver.ScaleAbbreviation;
			m_CoolSetpointInfo.UnitsString  = m_driver.ScaleAbbreviation;

			rb_CoolSetpoint.Visible = CoolSetpointUpDown.Visible = lb_CoolSetpointUnits.Visible = cbCoolSetPointCondition.Visible = m_driver.CanCool;


			// Populate the single set point region
			SingleSetpointUpDown.Increment	= (decimal)m_driver.ResSingleSetpoint;
			if ( SingleSetpointUpDown.Increment != System.Math.Round(SingleSetpointUpDown.Increment) )
				SingleSetpointUpDown.DecimalPlaces	= 1;
			else
				SingleSetpointUpDown.DecimalPlaces	= 0;
			
			// The Scale can be F or C
			SingleSetpointUpDown.Maximum	=  (decimal)m_driver.MaxSingleSetpoint;
			SingleSetpointUpDown.Minimum	=  (decimal)m_driver.MinSingleSetpoint;
			try
			{
				SingleSetpointUpDown.Value	=  (decimal)m_driver.SingleSetpoint;
			}
			catch
			{
			}
			lb_SingleSetpointUnits.Text	    =  m_driver.ScaleAbbreviation;
			m_SingleSetpointInfo.UnitsString  = m_driver.ScaleAbbreviation;

			// The single setpoint row appears only when the driver reports HasSingleSetpoint,
			// whatever CanHeat and CanCool say.
			rb_SingleSetpoint.Visible = SingleSetpointUpDown.Visible = lb_SingleSetpointUnits.Visible = cbSingleSetPointCondition.Visible = m_driver.HasSingleSetpoint;

			// Populate the humidity region
			HumidityUpDown.Maximum	= 100;
			HumidityUpDown.Minimum	= 0;
			try
			{
				// Humidity uses a fixed 0..100 range and the default increment, not driver limits.
				// Readings outside that range fall to the empty catch.
				HumidityUpDown.Value		= (decimal)m_driver.Humidity;
			}
			catch
			{
			}
			// The humidity row has no units label, so only these three controls are toggled.
			HumidityUpDown.Visible = m_driver.HasHumidity;
			rb_Humidity.Visible = m_driver.HasHumidity;
			cbHumidityCondition.Visible = m_driver.HasHumidity;

			// Mode and state rows are shown if either direction of humidity control exists.
			// PopulateHumidityModeComboBox and PopulateHumidityStateComboBox may hide them again
			// when the driver has no names for them.
			rb_HumidityMode.Visible = HumidityModeDropDown.Visible = m_driver.CanHumidify || m_driver.CanDehumidify;
			rb_HumidityState.Visible = HumidityStateDropDown.Visible = m_driver.CanHumidify || m_driver.CanDehumidify;

			// Populate the Humidify setpoint region
			HumidifySetpointUpDown.Increment	= (decimal) m_driver.HumidifySetpointResolution;
			HumidifySetpointUpDown.Maximum	= 100;
			HumidifySetpointUpDown.Minimum	= 0;
			try
			{
				HumidifySetpointUpDown.Value		= (decimal)m_driver.HumidifySetpoint;
			}
			catch
			{
			}
			// The humidify setpoint row depends only on CanHumidify, and the dehumidify row below
			// only on CanDehumidify.
			cbHumidifySetPointCondition.Visible = rb_HumidifySetpoint.Visible = HumidifySetpointUpDown.Visible = m_driver.CanHumidify;

			// Populate the Dehumidify setpoint region
			DehumidifySetpointUpDown.Increment	= (decimal) m_driver.DehumidifySetpointResolution;
			DehumidifySetpointUpDown.Maximum	= 100;
			DehumidifySetpointUpDown.Minimum	= 0;
			try
			{
				DehumidifySetpointUpDown.Value		= (decimal)m_driver.DehumidifySetpoint;
			}
			catch
			{
			}
			cbDehumidifySetPointCondition.Visible = rb_DehumidifySetpoint.Visible = DehumidifySetpointUpDown.Visible = m_driver.CanDehumidify;

			// Populate the outdoor temperature comparision region
			OutdoorTemperatureUpDown.Increment			= (decimal)m_driver.OutdoorTemperatureRes;
			if ( OutdoorTemperatureUpDown.Increment != System.Math.Round(OutdoorTemperatureUpDown.Increment) )
				OutdoorTemperatureUpDown.DecimalPlaces	= 1;
			else
				OutdoorTemperatureUpDown.DecimalPlaces	= 0;

			// The Scale can be F or C
			OutdoorTemperatureUpDown.Maximum			= (decimal)m_driver.OutdoorTemperatureMax;
			OutdoorTemperatureUpDown.Minimum			= (decimal)m_driver.OutdoorTemperatureMin;
			// The units label is set before the value attempt, so a value that fails still leaves
			// the correct abbreviation showing.
			lb_OutdoorTemperatureUnits.Text				=  m_driver.ScaleAbbreviation;

			try
			{
				OutdoorTemperatureUpDown.Value				=  (decimal)m_driver.OutdoorTemperature;
			}
			catch
			{
			}
			lb_OutdoorTemperatureUnits.Visible = rb_OutdoorTemperature.Visible = cbOutdoorTemperatureCondition.Visible =	OutdoorTemperatureUpDown.Visible =  m_driver.HasOutdoorTemperature;
			lb_OutdoorTemperatureUnits.Visible = m_driver.HasOutdoorTemperature;
		}

		/// <summary>
		/// Worked example: if only CanHeat, CanCool and HasHVACModes are true, the rows land at
		/// y=13 (temperature), 43 (heat), 73 (cool) and 103 (HVAC mode), and NewHeight ends at 20 +
		/// 4*30 = 140.
		/// </summary>
		private void UpdateConditionalsDisplay()
		{
			// The visible rows are packed top-down in this fixed order at 30-pixel steps, starting
			// at y=13. The columns are set at x=24, 168, 224 and 279. Rows are tested against the
			// driver, since Visible reads false while the parent is hidden.
			int		CurTop		=	13;
			int		NewHeight	=	20;	// base height of the conditional display in "blue"
			// The temperature row has no capability test and is always placed first.
			if ( true )
			{
				rb_Temperature.Location				= new System.Drawing.Point(24, CurTop);
				cbTemperatureCondition.Location		= new System.Drawing.Point(168, CurTop);
				TemperatureUpDown.Location			= new System.Drawing.Point(224, CurTop);
				lb_TemperatureUnits.Location		= new System.Drawing.Point(279, CurTop);
				CurTop += 30;
				NewHeight += 30;
			}

			if ( m_driver.CanHeat )
			{
				rb_HeatSetpoint.Location			= new System.Drawing.Point(24, CurTop);
				cbHeatSetPointCondition.Location	= new System.Drawing.Point(168, CurTop);
				HeatSetpointUpDown.Location			= new System.Drawing.Point(224, CurTop);
				lb_HeatSetpointUnits.Location		= new System.Drawing.Point(279, CurTop);
				CurTop += 30;
				NewHeight += 30;
			}

			if ( m_driver.CanCool )
			{
				rb_CoolSetpoint.Location			= new System.Drawing.Point(24, CurTop);
				cbCoolSetPointCondition.Location	= new System.Drawing.Point(168, CurTop);
				CoolSetpointUpDown.Location			= new System.Drawing.Point(224, CurTop);
				lb_CoolSetpointUnits.Location		= new System.Drawing.Point(279, CurTop);
				CurTop += 30;
				NewHeight += 30;
			}

			if ( m_driver.HasSingleSetpoint )
			{
				rb_SingleSetpoint.Location			= new System.Drawing.Point(24, CurTop);
				cbSingleSetPointCondition.Location	= new System.Drawing.Point(168, CurTop);
				SingleSetpointUpDown.Location		= new System.Drawing.Point(224, CurTop);
				lb_SingleSetpointUnits.Location		= new System.Drawing.Point(279, CurTop);
				CurTop += 30;
				NewHeight += 30;
			}

			// Mode and state rows have only a radio button and a drop-down at x=168, and no column
			// at 224 or 279.
			if ( m_driver.HasHVACModes )
			{
				rb_HVACMode.Location				= new System.Drawing.Point(24, CurTop);
				HVACModeDropDown.Location			= new System.Drawing.Point(168, CurTop);
				CurTop += 30;
				NewHeight += 30;
			}

			if ( m_driver.HasFanModes )
			{
				rb_FanMode.Location					= new System.Drawing.Point(24, CurTop);
				FanModeDropDown.Location			= new System.Drawing.Point(168, CurTop);
				CurTop += 30;
				NewHeight += 30;
			}

			if ( m_driver.HasHoldModes )
			{
				rb_HoldMode.Location				= new System.Drawing.Point(24, CurTop);
				HoldModeDropDown.Location			= new System.Drawing.Point(168, CurTop);
				CurTop	+= 30;
				NewHeight += 30;
			}

			if ( m_driver.HasHVACStates )
			{
				rb_HVACState.Location				= new System.Drawing.Point(24, CurTop);
				HVACStateDropDown.Location			= new System.Drawing.Point(168, CurTop);
				CurTop  += 30;
				NewHeight += 30;
			}

			if ( m_driver.HasFanStates )
			{
				rb_FanState.Location				= new System.Drawing.Point(24, CurTop);
				FanStateDropDown.Location			= new System.Drawing.Point(168, CurTop);
				CurTop  += 30;
				NewHeight += 30;
			}

			if ( m_driver.HasVacationMode )
			{
				rb_VacationMode.Location			= new System.Drawing.Point(24, CurTop);
				VacationModeDropDown.Location		= new System.Drawing.Point(168, CurTop);
				CurTop  += 30;
				NewHeight += 30;
			}

			// The humidity row places three controls. It has no units label at x=279.
			if ( m_driver.HasHumidity )
			{
				rb_Humidity.Location				= new System.Drawing.Point(24, CurTop);
				cbHumidityCondition.Location		= new System.Drawing.Point(168, CurTop);
				HumidityUpDown.Location				= new System.Drawing.Point(224, CurTop);
				CurTop  += 30;
				NewHeight += 30;
			}

			// Same test as the visibility set in SetupConditionals combined with the hide in
			// PopulateHumidityModeComboBox, so a row is placed exactly when it can be shown.
			if ( (m_driver.CanHumidify || m_driver.CanDehumidify) && m_driver.HasHumidityModes )
			{
				rb_HumidityMode.Location			= new System.Drawing.Point(24, CurTop);
				HumidityModeDropDown.Location		= new System.Drawing.Point(168, CurTop);
				CurTop  += 30;
				NewHeight += 30;
			}

			if ( (m_driver.CanHumidify || m_driver.CanDehumidify) && m_driver.HasHumidityStates )
			{
				rb_HumidityState.Location			= new System.Drawing.Point(24, CurTop);
				HumidityStateDropDown.Location		= new System.Drawing.Point(168, CurTop);
				CurTop  += 30;
				NewHeight += 30;
			}

			// Humidify and dehumidify setpoint rows each take their own 30-pixel step, so a device
			// that can do both adds two rows.
			if ( m_driver.CanHumidify )
			{
				rb_HumidifySetpoint.Location			= new System.Drawing.Point(24, CurTop);
				cbHumidifySetPointCondition.Location	= new System.Drawing.Point(168, CurTop);
				HumidifySetpointUpDown.Location			= new System.Drawing.Point(224, CurTop);
				CurTop += 30;
				NewHeight += 30;
			}

			if ( m_driver.CanDehumidify )
			{
				rb_DehumidifySetpoint.Location			= new System.Drawing.Point(24, CurTop);
				cbDehumidifySetPointCondition.Location	= new System.Drawing.Point(168, CurTop);
				DehumidifySetpointUpDown.Location		= new System.Drawing.Point(224, CurTop);
				CurTop += 30;
				NewHeight += 30;
			}

			if ( m_driver.HasOutdoorTemperature )
			{
				rb_OutdoorTemperature.Location				= new System.Drawing.Point(24, CurTop);
				cbOutdoorTemperatureCondition.Location		= new System.Drawing.Point(168, CurTop);
				OutdoorTemperatureUpDown.Location			= new System.Drawing.Point(224, CurTop);
				lb_OutdoorTemperatureUnits.Location			= new System.Drawing.Point(279, CurTop);
				CurTop += 30;
				NewHeight += 30;
			}

			// Preset is the last row. With all seventeen rows present, NewHeight reaches 20 +
			// 17*30 = 530.
			if ( m_driver.HasPresetNames )
			{
				rb_Preset.Location			= new System.Drawing.Point(24, CurTop);
				PresetDropDown.Location		= new System.Drawing.Point(168, CurTop);
				CurTop  += 30;
				NewHeight += 30;
			}

			// Only heights under the designed 523 are applied. In the all-rows case, 530 leaves
			// the height at 523, so the last rows can extend past the bottom edge.
			if ( NewHeight < 523 )
				Height		= NewHeight;
		}

		/// <summary>
		/// Clearing first means a refill after a driver update never duplicates entries. With no
		/// HVAC modes the row is hidden and left empty.
		/// </summary>
		private void PopulateHVACModeComboBox()
		{
			HVACModeDropDown.Items.Clear();

			if ( m_driver.HasHVACModes )
			{
				foreach( string mode in m_driver.HVACModeArray )
				{
					HVACModeDropDown.Items.Add(mode);
				}
				// Selecting index 0 raises SelectedValueChanged and so calls RenewDisplay. If the
				// driver's array is empty, index 0 does not exist and this assignment throws.
				HVACModeDropDown.SelectedIndex	=	0;
			}
			else
			{
				rb_HVACMode.Visible				=	false;
				HVACModeDropDown.Visible		=	false;
			}
		}

		/// <summary>
		/// Same pattern as the HVAC mode list, driven by HasFanModes and FanModeArray.
		/// </summary>
		private void PopulateFanModeComboBox()
		{
			FanModeDropDown.Items.Clear();

			if (m_driver.HasFanModes)
			{
				foreach( string mode in m_driver.FanModeArray )
				{
					FanModeDropDown.Items.Add(mode);
				}
				FanModeDropDown.SelectedIndex	=	0;
			}
			else
			{
				rb_FanMode.Visible				=	false;
				FanModeDropDown.Visible			=	false;
			}
		}

		/// <summary>
		/// Same pattern for hold modes. SetupConditionals never touches this row, so its visibility
		/// is decided only here.
		/// </summary>
		private void PopulateHoldModeComboBox()
		{
			HoldModeDropDown.Items.Clear();

			if ( m_driver.HasHoldModes )
			{
				foreach( string mode in m_driver.HoldModeArray )
				{
					HoldModeDropDown.Items.Add(mode);
				}
				HoldModeDropDown.SelectedIndex	=	0;
			}
			else
			{
				rb_HoldMode.Visible				=	false;
				HoldModeDropDown.Visible		=	false;
			}
		}

		/// <summary>
		/// Same pattern for HVAC states, read from the driver's HVacStateArray.
		/// </summary>
		private void PopulateHVACStateComboBox()
		{
			HVACStateDropDown.Items.Clear();
			if ( m_driver.HasHVACStates )
			{
				foreach( string state in m_driver.HVacStateArray )
				{
					HVACStateDropDown.Items.Add(state);
				}
				HVACStateDropDown.SelectedIndex	=	0;
			}
			else
			{
				rb_HVACState.Visible			=	false;
				HVACStateDropDown.Visible		=	false;
			}
		}

		/// <summary>
		/// Same pattern for fan states, gated by HasFanStates.
		/// </summary>
		private void PopulateFanStateComboBox()
		{
			FanStateDropDown.Items.Clear();
			if ( m_driver.HasFanStates )
			{
				foreach( string state in m_driver.FanStateArray )
				{
					FanStateDropDown.Items.Add(state);
				}
				FanStateDropDown.SelectedIndex	=	0;
			}
			else
			{
				rb_FanState.Visible				=	false;
				FanStateDropDown.Visible		=	false;
			}
		}

		/// <summary>
		/// Same pattern for vacation mode names, gated by HasVacationMode.
		/// </summary>
		private void PopulateVacationModeComboBox()
		{
			VacationModeDropDown.Items.Clear();
			if ( m_driver.HasVacationMode )
			{
				foreach( string state in m_driver.VacationModeArray )
				{
					VacationModeDropDown.Items.Add(state);
				}
				VacationModeDropDown.SelectedIndex	=	0;
			}
			else
			{
				rb_VacationMode.Visible				=	false;
				VacationModeDropDown.Visible		=	false;
			}
		}

		/// <summary>
		/// Can only hide the humidity mode row. Showing it depends on CanHumidify or CanDehumidify
		/// in SetupConditionals.
		/// </summary>
		private void PopulateHumidityModeComboBox()
		{
			HumidityModeDropDown.Items.Clear();
			if ( m_driver.HasHumidityModes )
			{
				foreach( string state in m_driver.HumidityModeArray )
				{
					HumidityModeDropDown.Items.Add(state);
				}
				HumidityModeDropDown.SelectedIndex	=	0;
			}
			else
			{
				rb_HumidityMode.Visible				=	false;
				HumidityModeDropDown.Visible		=	false;
			}
		}
		/// <summary>
		/// Same pattern for humidity states. Like the mode list, it can only hide a row that
		/// SetupConditionals may have shown.
		/// </summary>
		private void PopulateHumidityStateComboBox()
		{
			HumidityStateDropDown.Items.Clear();
			if ( m_driver.HasHumidityStates )
			{
				foreach( string state in m_driver.HumidityStateArray )
				{
					HumidityStateDropDown.Items.Add(state);
				}
				HumidityStateDropDown.SelectedIndex	=	0;
			}
			else
			{
				rb_HumidityState.Visible			=	false;
				HumidityStateDropDown.Visible		=	false;
			}
		}

		/// <summary>
		/// Same pattern for preset names, gated by HasPresetNames, which also gates the preset row
		/// in the layout.
		/// </summary>
		private void PopulatePresetComboBox()
		{
			PresetDropDown.Items.Clear();
			if ( m_driver.HasPresetNames )
			{
				foreach( string state in m_driver.PresetNamesArray )
				{
					PresetDropDown.Items.Add(state);
				}
				PresetDropDown.SelectedIndex	=	0;
			}
			else
			{
				rb_Preset.Visible			=	false;
				PresetDropDown.Visible		=	false;
			}
		}
		
		/// <summary>
		/// Every control event in InitializeComponent is wired to this override, which adds nothing
		/// and passes the call to the base implementation.
		/// </summary>
		protected override void RenewDisplay(object sender, System.EventArgs e)
		{
			base.RenewDisplay(sender, e);
		}

		/// <summary>
		/// This conditional uses an up/down control
		/// </summary>
		private class TStatConditionalInfoUpDown : Quasario.Common.Driver.BaseConditionalInfo
		{
			/// <summary>
			/// Remains "F" unless set. Temperature rows overwrite it with the driver's scale
			/// abbreviation, and humidity sets "%".
			/// </summary>
			private string				m_UnitsString = "F";
			private System.Windows.Forms.ComboBox		m_LogicComboBox;
			private System.Windows.Forms.NumericUpDown	m_ValueUpDown;		
			/// <summary>
			/// Null for the humidity rows. ParamValue checks for this to choose between normalized
			/// and raw output.
			/// </summary>
			private TemperatureScale	m_MasterScale;

			/// <summary>
			/// The enum value is passed twice to the base, once as an int and once as its name. The
			/// row's comparison combo and value box are kept here, because Description and Cond
			/// read them on every access.
			/// </summary>
			public TStatConditionalInfoUpDown(	Conditional InMyConditional, 
											string Description, 
											System.Windows.Forms.RadioButton InMyRadioButton, 
											string InParamName,
											System.Windows.Forms.ComboBox InLogicComboBox, 
											System.Windows.Forms.NumericUpDown InValueUpDown,
											TemperatureScale InMasterScale ) : 
				base(	(int)InMyConditional, 
						InMyConditional.ToString(),
						Description,
						InMyRadioButton,
						InParamName )
			{
				m_LogicComboBox	= InLogicComboBox;
				m_ValueUpDown		= InValueUpDown;
				m_MasterScale	= InMasterScale;

				// Clearing removes the plain strings added by the designer and puts TStatLogic
				// objects in their place. Description and Cond cast SelectedItem to TStatLogic, so
				// items of any other type would give null there.
				m_LogicComboBox.Items.Clear();
				m_LogicComboBox.Items.Add( new TStatLogic("==", "Equal To", "EQUAL"));
				m_LogicComboBox.Items.Add( new TStatLogic("!=", "Not Equal To", "NOT_EQUAL"));
				m_LogicComboBox.Items.Add( new TStatLogic("<", "Less Than", "LESS_THAN"));
				m_LogicComboBox.Items.Add( new TStatLogic(">", "Greater Than", "GREATER_THAN"));
				m_LogicComboBox.Items.Add( new TStatLogic("<=", "Less Than Or Equal To", "LESS_THAN_OR_EQUAL"));
				m_LogicComboBox.Items.Add( new TStatLogic(">=", "Greater Than Or Equal To", "GREATER_THAN_OR_EQUAL"));

				// Select the first item by default.
				m_LogicComboBox.SelectedIndex = 0;
			}
			
			/// <summary>
			/// Holds one comparison in three forms: the symbol shown in the combo, the wording used
			/// in the description, and the token written into the driver conditional.
			/// </summary>
			private class TStatLogic
			{
				private string	m_DropDownStr;
				private string	m_DisplayStr;
				private string	m_DefinitionStr;

				public TStatLogic( string InDropDownStr, string InDispStr, string InDefStr )
				{
					m_DropDownStr	= InDropDownStr;	// The label displayed in the drop down
					m_DisplayStr	= InDispStr;		// more descriptive name
					m_DefinitionStr	= InDefStr;			// the value used in the actual definition
				}
				
				public string DisplayStr
				{
					get { return m_DisplayStr; }
				}

				public string DefinitionStr
				{
					get { return m_DefinitionStr; }
				}

				/// <summary>
				/// The combo box shows each item through ToString, which is why the list shows "=="
				/// or "&lt;=" and not the longer wording.
				/// </summary>
				public override string ToString()
				{
					return	m_DropDownStr;
				}
			}

			/// <summary>
			/// Worked example: template "the Temperature on NAME is LOGIC INTEGER", comparison
			/// "&gt;=" and value 72.5 give "the Temperature on NAME is Greater Than Or Equal To
			/// 72F". Decimal.Round rounds half to even, and the units follow with no space. NAME is
			/// left in place.
			/// </summary>
			public override string Description
			{
				get
				{
					TStatLogic	curLogic		=	m_LogicComboBox.SelectedItem as TStatLogic;
					return	DescriptionString.Replace("LOGIC", curLogic.DisplayStr).Replace("INTEGER", Decimal.Round(m_ValueUpDown.Value).ToString()) + UnitsString;
				}
			}

			public string UnitsString
			{
				get { return m_UnitsString; }
				set { m_UnitsString = value; }
			}

			/// <summary>
			/// With a scale, the box value goes through NormalizeValue as a double before being
			/// turned into text. Without one, the decimal is turned into text as it stands, with
			/// any fractional part kept.
			/// </summary>
			private string ParamValue
			{
				get 
				{ 
					if ( m_MasterScale != null )
						return m_MasterScale.NormalizeValue((double)m_ValueUpDown.Value).ToString();
					else
						return m_ValueUpDown.Value.ToString();
				}
			}

			/// <summary>
			/// Built from the current combo and box each time it is read. The comparison token
			/// becomes the ConditionLogic, and the value is attached as a STRING static parameter
			/// under the row's parameter name, such as TEMPERATURE or HUMIDITY.
			/// </summary>
			public override DriverConditional Cond
			{
				get
				{
					TStatLogic	curLogic		=	m_LogicComboBox.SelectedItem as TStatLogic;
				
					DriverConditional	cond	=	m_DriverConditional;
					cond.Condition				=	new Quasario.Common.ConditionLogic(curLogic.DefinitionStr);
					// The value is sent as text from ParamValue, so normalization happens there
					// and not here.
					cond.AddStaticParameter(	m_ParamName, "STRING", ParamValue);
					return cond;
				}
			}
		}
	}
}
