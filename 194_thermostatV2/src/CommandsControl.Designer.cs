namespace thermostatV2
{
    partial class CommandsControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private readonly Driver m_driver;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_driver.UpdateDisplay -= this.UpdateCommandsControlDisplay;
                if ( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.HVACModeComboBox = new System.Windows.Forms.ComboBox();
            this.updown_heatpoint = new System.Windows.Forms.NumericUpDown();
            this.updown_coolpoint = new System.Windows.Forms.NumericUpDown();
            this.rb_HVACmode = new System.Windows.Forms.RadioButton();
            this.rb_FanMode = new System.Windows.Forms.RadioButton();
            this.rb_HeatSetPoint = new System.Windows.Forms.RadioButton();
            this.rb_CoolSetPoint = new System.Windows.Forms.RadioButton();
            this.rb_HoldMode = new System.Windows.Forms.RadioButton();
            this.HoldModeComboBox = new System.Windows.Forms.ComboBox();
            this.rb_ButtonLock = new System.Windows.Forms.RadioButton();
            this.panel_ButtonsLock = new System.Windows.Forms.Panel();
            this.ButtonLockOff_radioButton = new System.Windows.Forms.RadioButton();
            this.ButtonLockOn_radioButton = new System.Windows.Forms.RadioButton();
            this.FanModeCombobox = new System.Windows.Forms.ComboBox();
            this.rb_Scale = new System.Windows.Forms.RadioButton();
            this.panel_Scale = new System.Windows.Forms.Panel();
            this.rb_Celsius = new System.Windows.Forms.RadioButton();
            this.rb_Fahrenheit = new System.Windows.Forms.RadioButton();
            this.label_HeatSetpointScale = new System.Windows.Forms.Label();
            this.label_CoolSetpointScale = new System.Windows.Forms.Label();
            this.panel_VacationMode = new System.Windows.Forms.Panel();
            this.rb_VacationOff = new System.Windows.Forms.RadioButton();
            this.rb_VacationOn = new System.Windows.Forms.RadioButton();
            this.rb_VacationMode = new System.Windows.Forms.RadioButton();
            this.rb_IncrementHeatSetpoint = new System.Windows.Forms.RadioButton();
            this.rb_DecrementHeatSetpoint = new System.Windows.Forms.RadioButton();
            this.rb_IncrementCoolSetpoint = new System.Windows.Forms.RadioButton();
            this.rb_HumidifySetPoint = new System.Windows.Forms.RadioButton();
            this.updown_humidifypoint = new System.Windows.Forms.NumericUpDown();
            this.rb_DehumidifySetPoint = new System.Windows.Forms.RadioButton();
            this.updown_dehumidifypoint = new System.Windows.Forms.NumericUpDown();
            this.rb_HumidityMode = new System.Windows.Forms.RadioButton();
            this.HumidityModeComboBox = new System.Windows.Forms.ComboBox();
            this.rb_DecrementDehumidifySetpoint = new System.Windows.Forms.RadioButton();
            this.rb_IncrementDehumidifySetpoint = new System.Windows.Forms.RadioButton();
            this.rb_DecrementHumidifySetpoint = new System.Windows.Forms.RadioButton();
            this.rb_IncrementHumidifySetpoint = new System.Windows.Forms.RadioButton();
            this.rb_DecrementCoolSetpoint = new System.Windows.Forms.RadioButton();
            this.rb_Set_Preset = new System.Windows.Forms.RadioButton();
            this.PresetsComboBox = new System.Windows.Forms.ComboBox();
            this.label_SingleSetpointScale = new System.Windows.Forms.Label();
            this.rb_SingleSetPoint = new System.Windows.Forms.RadioButton();
            this.updown_singlepoint = new System.Windows.Forms.NumericUpDown();
            this.rb_DecrementSingleSetpoint = new System.Windows.Forms.RadioButton();
            this.rb_IncrementSingleSetpoint = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.updown_heatpoint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updown_coolpoint)).BeginInit();
            this.panel_ButtonsLock.SuspendLayout();
            this.panel_Scale.SuspendLayout();
            this.panel_VacationMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updown_humidifypoint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updown_dehumidifypoint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updown_singlepoint)).BeginInit();
            this.SuspendLayout();
            // 
            // HVACModeComboBox
            // 
            this.HVACModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.HVACModeComboBox.Items.AddRange(new object[] {
            "OFF",
            "HEAT",
            "COOL",
            "AUTO"});
            this.HVACModeComboBox.Location = new System.Drawing.Point(171, 273);
            this.HVACModeComboBox.Name = "HVACModeComboBox";
            this.HVACModeComboBox.Size = new System.Drawing.Size(136, 21);
            this.HVACModeComboBox.TabIndex = 7;
            this.HVACModeComboBox.Tag = "HVAC_MODE";
            this.HVACModeComboBox.SelectedValueChanged += new System.EventHandler(this.RenewDisplay);
            this.HVACModeComboBox.Enter += new System.EventHandler(this.RenewDisplay);
            // 
            // updown_heatpoint
            // 
            this.updown_heatpoint.Location = new System.Drawing.Point(171, 30);
            this.updown_heatpoint.Name = "updown_heatpoint";
            this.updown_heatpoint.Size = new System.Drawing.Size(56, 20);
            this.updown_heatpoint.TabIndex = 9;
            this.updown_heatpoint.Tag = "HEAT_SETPOINT";
            this.updown_heatpoint.ValueChanged += new System.EventHandler(this.RenewDisplay);
            // 
            // updown_coolpoint
            // 
            this.updown_coolpoint.Location = new System.Drawing.Point(171, 57);
            this.updown_coolpoint.Name = "updown_coolpoint";
            this.updown_coolpoint.Size = new System.Drawing.Size(56, 20);
            this.updown_coolpoint.TabIndex = 11;
            this.updown_coolpoint.Tag = "COOL_SETPOINT";
            this.updown_coolpoint.ValueChanged += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_HVACmode
            // 
            this.rb_HVACmode.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_HVACmode.Location = new System.Drawing.Point(8, 275);
            this.rb_HVACmode.Name = "rb_HVACmode";
            this.rb_HVACmode.Size = new System.Drawing.Size(157, 17);
            this.rb_HVACmode.TabIndex = 15;
            this.rb_HVACmode.Tag = "SET_MODE_HVAC";
            this.rb_HVACmode.Text = "Set HVAC Mode to";
            this.rb_HVACmode.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_FanMode
            // 
            this.rb_FanMode.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_FanMode.Location = new System.Drawing.Point(8, 302);
            this.rb_FanMode.Name = "rb_FanMode";
            this.rb_FanMode.Size = new System.Drawing.Size(157, 17);
            this.rb_FanMode.TabIndex = 16;
            this.rb_FanMode.Tag = "SET_MODE_FAN";
            this.rb_FanMode.Text = "Set Fan Mode to";
            this.rb_FanMode.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_HeatSetPoint
            // 
            this.rb_HeatSetPoint.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_HeatSetPoint.Location = new System.Drawing.Point(8, 32);
            this.rb_HeatSetPoint.Name = "rb_HeatSetPoint";
            this.rb_HeatSetPoint.Size = new System.Drawing.Size(157, 17);
            this.rb_HeatSetPoint.TabIndex = 18;
            this.rb_HeatSetPoint.Tag = "SET_SETPOINT_HEAT";
            this.rb_HeatSetPoint.Text = "Set Heat Setpoint to";
            this.rb_HeatSetPoint.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_CoolSetPoint
            // 
            this.rb_CoolSetPoint.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_CoolSetPoint.Location = new System.Drawing.Point(8, 59);
            this.rb_CoolSetPoint.Name = "rb_CoolSetPoint";
            this.rb_CoolSetPoint.Size = new System.Drawing.Size(157, 17);
            this.rb_CoolSetPoint.TabIndex = 19;
            this.rb_CoolSetPoint.Tag = "SET_SETPOINT_COOL";
            this.rb_CoolSetPoint.Text = "Set Cool Setpoint to";
            this.rb_CoolSetPoint.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_HoldMode
            // 
            this.rb_HoldMode.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_HoldMode.Location = new System.Drawing.Point(8, 329);
            this.rb_HoldMode.Name = "rb_HoldMode";
            this.rb_HoldMode.Size = new System.Drawing.Size(157, 17);
            this.rb_HoldMode.TabIndex = 22;
            this.rb_HoldMode.Tag = "SET_MODE_HOLD";
            this.rb_HoldMode.Text = "Set Hold Mode to";
            this.rb_HoldMode.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // HoldModeComboBox
            // 
            this.HoldModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.HoldModeComboBox.Location = new System.Drawing.Point(171, 327);
            this.HoldModeComboBox.Name = "HoldModeComboBox";
            this.HoldModeComboBox.Size = new System.Drawing.Size(136, 21);
            this.HoldModeComboBox.TabIndex = 21;
            this.HoldModeComboBox.Tag = "HOLD_MODE";
            this.HoldModeComboBox.SelectedValueChanged += new System.EventHandler(this.RenewDisplay);
            this.HoldModeComboBox.Enter += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_ButtonLock
            // 
            this.rb_ButtonLock.AutoSize = true;
            this.rb_ButtonLock.Location = new System.Drawing.Point(8, 356);
            this.rb_ButtonLock.Name = "rb_ButtonLock";
            this.rb_ButtonLock.Size = new System.Drawing.Size(119, 17);
            this.rb_ButtonLock.TabIndex = 23;
            this.rb_ButtonLock.TabStop = true;
            this.rb_ButtonLock.Tag = "SET_BUTTONS_LOCK";
            this.rb_ButtonLock.Text = "Set Buttons Lock to";
            this.rb_ButtonLock.UseVisualStyleBackColor = true;
            this.rb_ButtonLock.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // panel_ButtonsLock
            // 
            this.panel_ButtonsLock.Controls.Add(this.ButtonLockOff_radioButton);
            this.panel_ButtonsLock.Controls.Add(this.ButtonLockOn_radioButton);
            this.panel_ButtonsLock.Location = new System.Drawing.Point(163, 350);
            this.panel_ButtonsLock.Name = "panel_ButtonsLock";
            this.panel_ButtonsLock.Size = new System.Drawing.Size(162, 28);
            this.panel_ButtonsLock.TabIndex = 24;
            // 
            // ButtonLockOff_radioButton
            // 
            this.ButtonLockOff_radioButton.AutoSize = true;
            this.ButtonLockOff_radioButton.Location = new System.Drawing.Point(74, 5);
            this.ButtonLockOff_radioButton.Name = "ButtonLockOff_radioButton";
            this.ButtonLockOff_radioButton.Size = new System.Drawing.Size(45, 17);
            this.ButtonLockOff_radioButton.TabIndex = 1;
            this.ButtonLockOff_radioButton.TabStop = true;
            this.ButtonLockOff_radioButton.Tag = "BUTTON_OFF";
            this.ButtonLockOff_radioButton.Text = "OFF";
            this.ButtonLockOff_radioButton.UseVisualStyleBackColor = true;
            this.ButtonLockOff_radioButton.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // ButtonLockOn_radioButton
            // 
            this.ButtonLockOn_radioButton.AutoSize = true;
            this.ButtonLockOn_radioButton.Location = new System.Drawing.Point(8, 5);
            this.ButtonLockOn_radioButton.Name = "ButtonLockOn_radioButton";
            this.ButtonLockOn_radioButton.Size = new System.Drawing.Size(41, 17);
            this.ButtonLockOn_radioButton.TabIndex = 0;
            this.ButtonLockOn_radioButton.TabStop = true;
            this.ButtonLockOn_radioButton.Tag = "BUTTON_ON";
            this.ButtonLockOn_radioButton.Text = "ON";
            this.ButtonLockOn_radioButton.UseVisualStyleBackColor = true;
            this.ButtonLockOn_radioButton.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // FanModeCombobox
            // 
            this.FanModeCombobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FanModeCombobox.Items.AddRange(new object[] {
            "AUTO",
            "ON"});
            this.FanModeCombobox.Location = new System.Drawing.Point(171, 300);
            this.FanModeCombobox.Name = "FanModeCombobox";
            this.FanModeCombobox.Size = new System.Drawing.Size(136, 21);
            this.FanModeCombobox.TabIndex = 25;
            this.FanModeCombobox.Tag = "FAN_MODE";
            this.FanModeCombobox.SelectedValueChanged += new System.EventHandler(this.RenewDisplay);
            this.FanModeCombobox.Enter += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_Scale
            // 
            this.rb_Scale.AutoSize = true;
            this.rb_Scale.Location = new System.Drawing.Point(8, 5);
            this.rb_Scale.Name = "rb_Scale";
            this.rb_Scale.Size = new System.Drawing.Size(83, 17);
            this.rb_Scale.TabIndex = 26;
            this.rb_Scale.TabStop = true;
            this.rb_Scale.Tag = "SET_SCALE";
            this.rb_Scale.Text = "Set Scale to";
            this.rb_Scale.UseVisualStyleBackColor = true;
            this.rb_Scale.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // panel_Scale
            // 
            this.panel_Scale.Controls.Add(this.rb_Celsius);
            this.panel_Scale.Controls.Add(this.rb_Fahrenheit);
            this.panel_Scale.Location = new System.Drawing.Point(163, 2);
            this.panel_Scale.Name = "panel_Scale";
            this.panel_Scale.Size = new System.Drawing.Size(162, 22);
            this.panel_Scale.TabIndex = 27;
            // 
            // rb_Celsius
            // 
            this.rb_Celsius.AutoSize = true;
            this.rb_Celsius.Location = new System.Drawing.Point(89, 5);
            this.rb_Celsius.Name = "rb_Celsius";
            this.rb_Celsius.Size = new System.Drawing.Size(58, 17);
            this.rb_Celsius.TabIndex = 1;
            this.rb_Celsius.TabStop = true;
            this.rb_Celsius.Tag = "CELSIUS";
            this.rb_Celsius.Text = "Celsius";
            this.rb_Celsius.UseVisualStyleBackColor = true;
            this.rb_Celsius.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_Fahrenheit
            // 
            this.rb_Fahrenheit.AutoSize = true;
            this.rb_Fahrenheit.Location = new System.Drawing.Point(8, 5);
            this.rb_Fahrenheit.Name = "rb_Fahrenheit";
            this.rb_Fahrenheit.Size = new System.Drawing.Size(75, 17);
            this.rb_Fahrenheit.TabIndex = 0;
            this.rb_Fahrenheit.TabStop = true;
            this.rb_Fahrenheit.Tag = "FAHRENHEIT";
            this.rb_Fahrenheit.Text = "Fahrenheit";
            this.rb_Fahrenheit.UseVisualStyleBackColor = true;
            this.rb_Fahrenheit.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // label_HeatSetpointScale
            // 
            this.label_HeatSetpointScale.AutoSize = true;
            this.label_HeatSetpointScale.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_HeatSetpointScale.Location = new System.Drawing.Point(234, 33);
            this.label_HeatSetpointScale.Name = "label_HeatSetpointScale";
            this.label_HeatSetpointScale.Size = new System.Drawing.Size(15, 15);
            this.label_HeatSetpointScale.TabIndex = 28;
            this.label_HeatSetpointScale.Text = "F";
            // 
            // label_CoolSetpointScale
            // 
            this.label_CoolSetpointScale.AutoSize = true;
            this.label_CoolSetpointScale.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_CoolSetpointScale.Location = new System.Drawing.Point(234, 60);
            this.label_CoolSetpointScale.Name = "label_CoolSetpointScale";
            this.label_CoolSetpointScale.Size = new System.Drawing.Size(15, 15);
            this.label_CoolSetpointScale.TabIndex = 29;
            this.label_CoolSetpointScale.Text = "F";
            // 
            // panel_VacationMode
            // 
            this.panel_VacationMode.Controls.Add(this.rb_VacationOff);
            this.panel_VacationMode.Controls.Add(this.rb_VacationOn);
            this.panel_VacationMode.Location = new System.Drawing.Point(163, 377);
            this.panel_VacationMode.Name = "panel_VacationMode";
            this.panel_VacationMode.Size = new System.Drawing.Size(162, 28);
            this.panel_VacationMode.TabIndex = 26;
            // 
            // rb_VacationOff
            // 
            this.rb_VacationOff.AutoSize = true;
            this.rb_VacationOff.Location = new System.Drawing.Point(74, 5);
            this.rb_VacationOff.Name = "rb_VacationOff";
            this.rb_VacationOff.Size = new System.Drawing.Size(45, 17);
            this.rb_VacationOff.TabIndex = 1;
            this.rb_VacationOff.TabStop = true;
            this.rb_VacationOff.Tag = "VACATION_OFF";
            this.rb_VacationOff.Text = "OFF";
            this.rb_VacationOff.UseVisualStyleBackColor = true;
            this.rb_VacationOff.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_VacationOn
            // 
            this.rb_VacationOn.AutoSize = true;
            this.rb_VacationOn.Location = new System.Drawing.Point(8, 5);
            this.rb_VacationOn.Name = "rb_VacationOn";
            this.rb_VacationOn.Size = new System.Drawing.Size(41, 17);
            this.rb_VacationOn.TabIndex = 0;
            this.rb_VacationOn.TabStop = true;
            this.rb_VacationOn.Tag = "VACATION_ON";
            this.rb_VacationOn.Text = "ON";
            this.rb_VacationOn.UseVisualStyleBackColor = true;
            this.rb_VacationOn.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_VacationMode
            // 
            this.rb_VacationMode.AutoSize = true;
            this.rb_VacationMode.Location = new System.Drawing.Point(8, 383);
            this.rb_VacationMode.Name = "rb_VacationMode";
            this.rb_VacationMode.Size = new System.Drawing.Size(128, 17);
            this.rb_VacationMode.TabIndex = 25;
            this.rb_VacationMode.TabStop = true;
            this.rb_VacationMode.Tag = "SET_VACATION_MODE";
            this.rb_VacationMode.Text = "Set Vacation Mode to";
            this.rb_VacationMode.UseVisualStyleBackColor = true;
            this.rb_VacationMode.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_IncrementHeatSetpoint
            // 
            this.rb_IncrementHeatSetpoint.AutoSize = true;
            this.rb_IncrementHeatSetpoint.Location = new System.Drawing.Point(8, 86);
            this.rb_IncrementHeatSetpoint.Name = "rb_IncrementHeatSetpoint";
            this.rb_IncrementHeatSetpoint.Size = new System.Drawing.Size(140, 17);
            this.rb_IncrementHeatSetpoint.TabIndex = 30;
            this.rb_IncrementHeatSetpoint.TabStop = true;
            this.rb_IncrementHeatSetpoint.Tag = "INC_SETPOINT_HEAT";
            this.rb_IncrementHeatSetpoint.Text = "Increment Heat Setpoint";
            this.rb_IncrementHeatSetpoint.UseVisualStyleBackColor = true;
            this.rb_IncrementHeatSetpoint.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_DecrementHeatSetpoint
            // 
            this.rb_DecrementHeatSetpoint.AutoSize = true;
            this.rb_DecrementHeatSetpoint.Location = new System.Drawing.Point(8, 113);
            this.rb_DecrementHeatSetpoint.Name = "rb_DecrementHeatSetpoint";
            this.rb_DecrementHeatSetpoint.Size = new System.Drawing.Size(145, 17);
            this.rb_DecrementHeatSetpoint.TabIndex = 31;
            this.rb_DecrementHeatSetpoint.TabStop = true;
            this.rb_DecrementHeatSetpoint.Tag = "DEC_SETPOINT_HEAT";
            this.rb_DecrementHeatSetpoint.Text = "Decrement Heat Setpoint";
            this.rb_DecrementHeatSetpoint.UseVisualStyleBackColor = true;
            this.rb_DecrementHeatSetpoint.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_IncrementCoolSetpoint
            // 
            this.rb_IncrementCoolSetpoint.AutoSize = true;
            this.rb_IncrementCoolSetpoint.Location = new System.Drawing.Point(8, 140);
            this.rb_IncrementCoolSetpoint.Name = "rb_IncrementCoolSetpoint";
            this.rb_IncrementCoolSetpoint.Size = new System.Drawing.Size(138, 17);
            this.rb_IncrementCoolSetpoint.TabIndex = 32;
            this.rb_IncrementCoolSetpoint.TabStop = true;
            this.rb_IncrementCoolSetpoint.Tag = "INC_SETPOINT_COOL";
            this.rb_IncrementCoolSetpoint.Text = "Increment Cool Setpoint";
            this.rb_IncrementCoolSetpoint.UseVisualStyleBackColor = true;
            this.rb_IncrementCoolSetpoint.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_HumidifySetPoint
            // 
            this.rb_HumidifySetPoint.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_HumidifySetPoint.Location = new System.Drawing.Point(8, 437);
            this.rb_HumidifySetPoint.Name = "rb_HumidifySetPoint";
            this.rb_HumidifySetPoint.Size = new System.Drawing.Size(157, 17);
            this.rb_HumidifySetPoint.TabIndex = 37;
            this.rb_HumidifySetPoint.Tag = "SET_SETPOINT_HUMIDIFY";
            this.rb_HumidifySetPoint.Text = "Set Humidify Setpoint to";
            this.rb_HumidifySetPoint.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // updown_humidifypoint
            // 
            this.updown_humidifypoint.Location = new System.Drawing.Point(171, 435);
            this.updown_humidifypoint.Name = "updown_humidifypoint";
            this.updown_humidifypoint.Size = new System.Drawing.Size(56, 20);
            this.updown_humidifypoint.TabIndex = 36;
            this.updown_humidifypoint.Tag = "HUMIDIFY_SETPOINT";
            // 
            // rb_DehumidifySetPoint
            // 
            this.rb_DehumidifySetPoint.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_DehumidifySetPoint.Location = new System.Drawing.Point(8, 464);
            this.rb_DehumidifySetPoint.Name = "rb_DehumidifySetPoint";
            this.rb_DehumidifySetPoint.Size = new System.Drawing.Size(157, 17);
            this.rb_DehumidifySetPoint.TabIndex = 39;
            this.rb_DehumidifySetPoint.Tag = "SET_SETPOINT_DEHUMIDIFY";
            this.rb_DehumidifySetPoint.Text = "Set Dehumidify Setpoint to";
            this.rb_DehumidifySetPoint.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // updown_dehumidifypoint
            // 
            this.updown_dehumidifypoint.Location = new System.Drawing.Point(171, 462);
            this.updown_dehumidifypoint.Name = "updown_dehumidifypoint";
            this.updown_dehumidifypoint.Size = new System.Drawing.Size(56, 20);
            this.updown_dehumidifypoint.TabIndex = 38;
            this.updown_dehumidifypoint.Tag = "DEHUMIDIFY_SETPOINT";
            // 
            // rb_HumidityMode
            // 
            this.rb_HumidityMode.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_HumidityMode.Location = new System.Drawing.Point(8, 410);
            this.rb_HumidityMode.Name = "rb_HumidityMode";
            this.rb_HumidityMode.Size = new System.Drawing.Size(157, 17);
            this.rb_HumidityMode.TabIndex = 41;
            this.rb_HumidityMode.Tag = "SET_MODE_HUMIDITY";
            this.rb_HumidityMode.Text = "Set Humidity Mode to";
            this.rb_HumidityMode.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // HumidityModeComboBox
            // 
            this.HumidityModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.HumidityModeComboBox.Items.AddRange(new object[] {
            "Off"});
            this.HumidityModeComboBox.Location = new System.Drawing.Point(171, 408);
            this.HumidityModeComboBox.Name = "HumidityModeComboBox";
            this.HumidityModeComboBox.Size = new System.Drawing.Size(136, 21);
            this.HumidityModeComboBox.TabIndex = 40;
            this.HumidityModeComboBox.Tag = "HUMIDITY_MODE";
            this.HumidityModeComboBox.SelectedValueChanged += new System.EventHandler(this.RenewDisplay);
            this.HumidityModeComboBox.Enter += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_DecrementDehumidifySetpoint
            // 
            this.rb_DecrementDehumidifySetpoint.AutoSize = true;
            this.rb_DecrementDehumidifySetpoint.Location = new System.Drawing.Point(8, 572);
            this.rb_DecrementDehumidifySetpoint.Name = "rb_DecrementDehumidifySetpoint";
            this.rb_DecrementDehumidifySetpoint.Size = new System.Drawing.Size(174, 17);
            this.rb_DecrementDehumidifySetpoint.TabIndex = 45;
            this.rb_DecrementDehumidifySetpoint.TabStop = true;
            this.rb_DecrementDehumidifySetpoint.Tag = "DEC_SETPOINT_DEHUMIDIFY";
            this.rb_DecrementDehumidifySetpoint.Text = "Decrement Dehumidify Setpoint";
            this.rb_DecrementDehumidifySetpoint.UseVisualStyleBackColor = true;
            this.rb_DecrementDehumidifySetpoint.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_IncrementDehumidifySetpoint
            // 
            this.rb_IncrementDehumidifySetpoint.AutoSize = true;
            this.rb_IncrementDehumidifySetpoint.Location = new System.Drawing.Point(8, 545);
            this.rb_IncrementDehumidifySetpoint.Name = "rb_IncrementDehumidifySetpoint";
            this.rb_IncrementDehumidifySetpoint.Size = new System.Drawing.Size(169, 17);
            this.rb_IncrementDehumidifySetpoint.TabIndex = 44;
            this.rb_IncrementDehumidifySetpoint.TabStop = true;
            this.rb_IncrementDehumidifySetpoint.Tag = "INC_SETPOINT_DEHUMIDIFY";
            this.rb_IncrementDehumidifySetpoint.Text = "Increment Dehumidify Setpoint";
            this.rb_IncrementDehumidifySetpoint.UseVisualStyleBackColor = true;
            this.rb_IncrementDehumidifySetpoint.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_DecrementHumidifySetpoint
            // 
            this.rb_DecrementHumidifySetpoint.AutoSize = true;
            this.rb_DecrementHumidifySetpoint.Location = new System.Drawing.Point(8, 518);
            this.rb_DecrementHumidifySetpoint.Name = "rb_DecrementHumidifySetpoint";
            this.rb_DecrementHumidifySetpoint.Size = new System.Drawing.Size(162, 17);
            this.rb_DecrementHumidifySetpoint.TabIndex = 43;
            this.rb_DecrementHumidifySetpoint.TabStop = true;
            this.rb_DecrementHumidifySetpoint.Tag = "DEC_SETPOINT_HUMIDIFY";
            this.rb_DecrementHumidifySetpoint.Text = "Decrement Humidify Setpoint";
            this.rb_DecrementHumidifySetpoint.UseVisualStyleBackColor = true;
            this.rb_DecrementHumidifySetpoint.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_IncrementHumidifySetpoint
            // 
            this.rb_IncrementHumidifySetpoint.AutoSize = true;
            this.rb_IncrementHumidifySetpoint.Location = new System.Drawing.Point(8, 491);
            this.rb_IncrementHumidifySetpoint.Name = "rb_IncrementHumidifySetpoint";
            this.rb_IncrementHumidifySetpoint.Size = new System.Drawing.Size(157, 17);
            this.rb_IncrementHumidifySetpoint.TabIndex = 42;
            this.rb_IncrementHumidifySetpoint.TabStop = true;
            this.rb_IncrementHumidifySetpoint.Tag = "INC_SETPOINT_HUMIDIFY";
            this.rb_IncrementHumidifySetpoint.Text = "Increment Humidify Setpoint";
            this.rb_IncrementHumidifySetpoint.UseVisualStyleBackColor = true;
            this.rb_IncrementHumidifySetpoint.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_DecrementCoolSetpoint
            // 
            this.rb_DecrementCoolSetpoint.AutoSize = true;
            this.rb_DecrementCoolSetpoint.Location = new System.Drawing.Point(8, 167);
            this.rb_DecrementCoolSetpoint.Name = "rb_DecrementCoolSetpoint";
            this.rb_DecrementCoolSetpoint.Size = new System.Drawing.Size(143, 17);
            this.rb_DecrementCoolSetpoint.TabIndex = 33;
            this.rb_DecrementCoolSetpoint.TabStop = true;
            this.rb_DecrementCoolSetpoint.Tag = "DEC_SETPOINT_COOL";
            this.rb_DecrementCoolSetpoint.Text = "Decrement Cool Setpoint";
            this.rb_DecrementCoolSetpoint.UseVisualStyleBackColor = true;
            this.rb_DecrementCoolSetpoint.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_Set_Preset
            // 
            this.rb_Set_Preset.AutoSize = true;
            this.rb_Set_Preset.Location = new System.Drawing.Point(8, 599);
            this.rb_Set_Preset.Name = "rb_Set_Preset";
            this.rb_Set_Preset.Size = new System.Drawing.Size(74, 17);
            this.rb_Set_Preset.TabIndex = 47;
            this.rb_Set_Preset.TabStop = true;
            this.rb_Set_Preset.Tag = "SET_PRESET";
            this.rb_Set_Preset.Text = "Set Preset";
            this.rb_Set_Preset.UseVisualStyleBackColor = true;
            this.rb_Set_Preset.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // PresetsComboBox
            // 
            this.PresetsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PresetsComboBox.Items.AddRange(new object[] {
            "None"});
            this.PresetsComboBox.Location = new System.Drawing.Point(171, 597);
            this.PresetsComboBox.Name = "PresetsComboBox";
            this.PresetsComboBox.Size = new System.Drawing.Size(136, 21);
            this.PresetsComboBox.TabIndex = 48;
            this.PresetsComboBox.Tag = "PRESET";
            this.PresetsComboBox.SelectedValueChanged += new System.EventHandler(this.RenewDisplay);
            this.PresetsComboBox.Enter += new System.EventHandler(this.RenewDisplay);
            // 
            // label_SingleSetpointScale
            // 
            this.label_SingleSetpointScale.AutoSize = true;
            this.label_SingleSetpointScale.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_SingleSetpointScale.Location = new System.Drawing.Point(234, 195);
            this.label_SingleSetpointScale.Name = "label_SingleSetpointScale";
            this.label_SingleSetpointScale.Size = new System.Drawing.Size(15, 15);
            this.label_SingleSetpointScale.TabIndex = 51;
            this.label_SingleSetpointScale.Text = "F";
            // 
            // rb_SingleSetPoint
            // 
            this.rb_SingleSetPoint.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_SingleSetPoint.Location = new System.Drawing.Point(8, 194);
            this.rb_SingleSetPoint.Name = "rb_SingleSetPoint";
            this.rb_SingleSetPoint.Size = new System.Drawing.Size(157, 17);
            this.rb_SingleSetPoint.TabIndex = 50;
            this.rb_SingleSetPoint.Tag = "SET_SETPOINT_SINGLE";
            this.rb_SingleSetPoint.Text = "Set Single Setpoint to";
            this.rb_SingleSetPoint.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // updown_singlepoint
            // 
            this.updown_singlepoint.Location = new System.Drawing.Point(171, 192);
            this.updown_singlepoint.Name = "updown_singlepoint";
            this.updown_singlepoint.Size = new System.Drawing.Size(56, 20);
            this.updown_singlepoint.TabIndex = 49;
            this.updown_singlepoint.Tag = "SINGLE_SETPOINT";
            this.updown_singlepoint.ValueChanged += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_DecrementSingleSetpoint
            // 
            this.rb_DecrementSingleSetpoint.AutoSize = true;
            this.rb_DecrementSingleSetpoint.Location = new System.Drawing.Point(8, 248);
            this.rb_DecrementSingleSetpoint.Name = "rb_DecrementSingleSetpoint";
            this.rb_DecrementSingleSetpoint.Size = new System.Drawing.Size(151, 17);
            this.rb_DecrementSingleSetpoint.TabIndex = 53;
            this.rb_DecrementSingleSetpoint.TabStop = true;
            this.rb_DecrementSingleSetpoint.Tag = "DEC_SETPOINT_SINGLE";
            this.rb_DecrementSingleSetpoint.Text = "Decrement Single Setpoint";
            this.rb_DecrementSingleSetpoint.UseVisualStyleBackColor = true;
            this.rb_DecrementSingleSetpoint.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_IncrementSingleSetpoint
            // 
            this.rb_IncrementSingleSetpoint.AutoSize = true;
            this.rb_IncrementSingleSetpoint.Location = new System.Drawing.Point(8, 221);
            this.rb_IncrementSingleSetpoint.Name = "rb_IncrementSingleSetpoint";
            this.rb_IncrementSingleSetpoint.Size = new System.Drawing.Size(146, 17);
            this.rb_IncrementSingleSetpoint.TabIndex = 52;
            this.rb_IncrementSingleSetpoint.TabStop = true;
            this.rb_IncrementSingleSetpoint.Tag = "INC_SETPOINT_SINGLE";
            this.rb_IncrementSingleSetpoint.Text = "Increment Single Setpoint";
            this.rb_IncrementSingleSetpoint.UseVisualStyleBackColor = true;
            this.rb_IncrementSingleSetpoint.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // CommandsControl
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.rb_DecrementSingleSetpoint);
            this.Controls.Add(this.rb_IncrementSingleSetpoint);
            this.Controls.Add(this.label_SingleSetpointScale);
            this.Controls.Add(this.rb_SingleSetPoint);
            this.Controls.Add(this.updown_singlepoint);
            this.Controls.Add(this.PresetsComboBox);
            this.Controls.Add(this.rb_Set_Preset);
            this.Controls.Add(this.rb_DecrementDehumidifySetpoint);
            this.Controls.Add(this.rb_IncrementDehumidifySetpoint);
            this.Controls.Add(this.rb_DecrementHumidifySetpoint);
            this.Controls.Add(this.rb_IncrementHumidifySetpoint);
            this.Controls.Add(this.rb_HumidityMode);
            this.Controls.Add(this.HumidityModeComboBox);
            this.Controls.Add(this.rb_DehumidifySetPoint);
            this.Controls.Add(this.updown_dehumidifypoint);
            this.Controls.Add(this.rb_HumidifySetPoint);
            this.Controls.Add(this.updown_humidifypoint);
            this.Controls.Add(this.rb_DecrementCoolSetpoint);
            this.Controls.Add(this.rb_IncrementCoolSetpoint);
            this.Controls.Add(this.rb_DecrementHeatSetpoint);
            this.Controls.Add(this.rb_IncrementHeatSetpoint);
            this.Controls.Add(this.panel_VacationMode);
            this.Controls.Add(this.rb_VacationMode);
            this.Controls.Add(this.label_CoolSetpointScale);
            this.Controls.Add(this.label_HeatSetpointScale);
            this.Controls.Add(this.panel_Scale);
            this.Controls.Add(this.rb_Scale);
            this.Controls.Add(this.FanModeCombobox);
            this.Controls.Add(this.panel_ButtonsLock);
            this.Controls.Add(this.rb_ButtonLock);
            this.Controls.Add(this.rb_HoldMode);
            this.Controls.Add(this.HoldModeComboBox);
            this.Controls.Add(this.rb_CoolSetPoint);
            this.Controls.Add(this.rb_HeatSetPoint);
            this.Controls.Add(this.rb_FanMode);
            this.Controls.Add(this.rb_HVACmode);
            this.Controls.Add(this.updown_coolpoint);
            this.Controls.Add(this.updown_heatpoint);
            this.Controls.Add(this.HVACModeComboBox);
            this.Name = "CommandsControl";
            this.Size = new System.Drawing.Size(334, 627);
            this.Load += new System.EventHandler(this.CommandsControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.updown_heatpoint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updown_coolpoint)).EndInit();
            this.panel_ButtonsLock.ResumeLayout(false);
            this.panel_ButtonsLock.PerformLayout();
            this.panel_Scale.ResumeLayout(false);
            this.panel_Scale.PerformLayout();
            this.panel_VacationMode.ResumeLayout(false);
            this.panel_VacationMode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updown_humidifypoint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updown_dehumidifypoint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updown_singlepoint)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.NumericUpDown updown_heatpoint;
        private System.Windows.Forms.NumericUpDown updown_coolpoint;
        private System.Windows.Forms.RadioButton rb_HVACmode;
        private System.Windows.Forms.RadioButton rb_FanMode;
        private System.Windows.Forms.RadioButton rb_HeatSetPoint;
        private System.Windows.Forms.RadioButton rb_CoolSetPoint;
        private System.Windows.Forms.RadioButton rb_SingleSetPoint;
        private System.Windows.Forms.RadioButton rb_HoldMode;
        private System.Windows.Forms.ComboBox HoldModeComboBox;
        private System.Windows.Forms.RadioButton rb_ButtonLock;
        private System.Windows.Forms.Panel panel_ButtonsLock;
        private System.Windows.Forms.RadioButton ButtonLockOff_radioButton;
        private System.Windows.Forms.RadioButton ButtonLockOn_radioButton;
        private System.Windows.Forms.ComboBox HVACModeComboBox;
        private System.Windows.Forms.ComboBox FanModeCombobox;
        private System.Windows.Forms.RadioButton rb_Scale;
        private System.Windows.Forms.Panel panel_Scale;
        private System.Windows.Forms.RadioButton rb_Celsius;
        private System.Windows.Forms.RadioButton rb_Fahrenheit;
        private System.Windows.Forms.Label label_HeatSetpointScale;
        private System.Windows.Forms.Label label_CoolSetpointScale;
        private System.Windows.Forms.Panel panel_VacationMode;
        private System.Windows.Forms.RadioButton rb_VacationOff;
        private System.Windows.Forms.RadioButton rb_VacationOn;
        private System.Windows.Forms.RadioButton rb_VacationMode;
        private System.Windows.Forms.RadioButton rb_IncrementHeatSetpoint;
        private System.Windows.Forms.RadioButton rb_DecrementHeatSetpoint;
        private System.Windows.Forms.RadioButton rb_IncrementCoolSetpoint;
        private System.Windows.Forms.RadioButton rb_HumidifySetPoint;
        private System.Windows.Forms.NumericUpDown updown_humidifypoint;
        private System.Windows.Forms.RadioButton rb_DehumidifySetPoint;
        private System.Windows.Forms.NumericUpDown updown_dehumidifypoint;
        private System.Windows.Forms.RadioButton rb_HumidityMode;
        private System.Windows.Forms.ComboBox HumidityModeComboBox;
        private System.Windows.Forms.RadioButton rb_DecrementDehumidifySetpoint;
        private System.Windows.Forms.RadioButton rb_IncrementDehumidifySetpoint;
        private System.Windows.Forms.RadioButton rb_DecrementHumidifySetpoint;
        private System.Windows.Forms.RadioButton rb_IncrementHumidifySetpoint;
        private System.Windows.Forms.RadioButton rb_DecrementCoolSetpoint;
        private System.Windows.Forms.RadioButton rb_Set_Preset;
        private System.Windows.Forms.ComboBox PresetsComboBox;
        private System.Windows.Forms.Label label_SingleSetpointScale;
        private System.Windows.Forms.RadioButton rb_DecrementSingleSetpoint;
        private System.Windows.Forms.RadioButton rb_IncrementSingleSetpoint;
        private System.Windows.Forms.NumericUpDown updown_singlepoint;

        private Quasario.Common.Driver.BaseCommandInfoBool m_SetScaleInfo;
        private TStatCommandInfoSetpoint m_SetHeatSetpointInfo;
        private TStatCommandInfoSetpoint m_SetCoolSetpointInfo;
        private TStatCommandInfoSetpoint m_SetSingleSetpointInfo;
        private Quasario.Common.Driver.BaseCommandInfoDropdown m_SetHVACModeInfo;
        private Quasario.Common.Driver.BaseCommandInfoDropdown m_SetFanModeInfo;
        private Quasario.Common.Driver.BaseCommandInfoDropdown m_SetHoldModeInfo;
        private Quasario.Common.Driver.BaseCommandInfoBool m_ButtonsLockInfo;
        private Quasario.Common.Driver.BaseCommandInfoBool m_VacationModeInfo;
        private Quasario.Common.Driver.BaseCommandInfoSimple m_IncHeatSetpointInfo;
        private Quasario.Common.Driver.BaseCommandInfoSimple m_DecHeatSetpointInfo;
        private Quasario.Common.Driver.BaseCommandInfoSimple m_IncCoolSetpointInfo;
        private Quasario.Common.Driver.BaseCommandInfoSimple m_DecCoolSetpointInfo;
        private Quasario.Common.Driver.BaseCommandInfoSimple m_IncSingleSetpointInfo;
        private Quasario.Common.Driver.BaseCommandInfoSimple m_DecSingleSetpointInfo;
        private TStatCommandInfoHumiditySetpoint m_SetHumidifySetpointInfo;
        private TStatCommandInfoHumiditySetpoint m_SetDehumidifySetpointInfo;
        private Quasario.Common.Driver.BaseCommandInfoDropdown m_SetHumidityModeInfo;
        private Quasario.Common.Driver.BaseCommandInfoSimple m_IncHumidifySetpointInfo;
        private Quasario.Common.Driver.BaseCommandInfoSimple m_DecHumidifySetpointInfo;
        private Quasario.Common.Driver.BaseCommandInfoSimple m_IncDehumidifySetpointInfo;
        private Quasario.Common.Driver.BaseCommandInfoSimple m_DecDehumidifySetpointInfo;
        private Quasario.Common.Driver.BaseCommandInfoDropdown m_SetPreset;

        private Quasario.Common.Driver.ProxyCommand CreateProxyCommand(TStatCommand InCommand)
        {
            return new Quasario.Common.Driver.ProxyCommand((int)InCommand, InCommand.ToString());
        }

        void CommandsControl_Load(object sender, System.EventArgs e)
        {
            m_driver.UpdateDisplay += new Quasario.Common.Driver.UpdateDisplayHandler(this.UpdateCommandsControlDisplay);

            UpdateCommands();

            CurCommand = m_SetScaleInfo;
            UpdateCommandsControlDisplay();
			UpdateCommandsControlItem();
			m_InitializationComplete = true;
        }

        private void UpdateCommands()
        {
            m_SetScaleInfo = new Quasario.Common.Driver.BaseCommandInfoBool(CreateProxyCommand(TStatCommand.SET_SCALE), "SCALE", "Set the units scale on NAME to INTEGER",
                rb_Scale, rb_Fahrenheit, rb_Celsius, "Fahrenheit", "Celsius");

            m_SetHeatSetpointInfo = new TStatCommandInfoSetpoint(CreateProxyCommand(TStatCommand.SET_SETPOINT_HEAT), m_driver.MasterScale.UnitsName, "Set the heat setpoint on NAME to INTEGER",
                rb_HeatSetPoint, updown_heatpoint, m_driver.MasterScale);

            m_SetCoolSetpointInfo = new TStatCommandInfoSetpoint(CreateProxyCommand(TStatCommand.SET_SETPOINT_COOL), m_driver.MasterScale.UnitsName, "Set the cool setpoint on NAME to INTEGER",
                rb_CoolSetPoint, updown_coolpoint, m_driver.MasterScale);

            m_SetSingleSetpointInfo = new TStatCommandInfoSetpoint(CreateProxyCommand( TStatCommand.SET_SETPOINT_SINGLE), m_driver.MasterScale.UnitsName, "Set the single setpoint on NAME to INTEGER",
                rb_SingleSetPoint, updown_singlepoint, m_driver.MasterScale);

            m_SetHVACModeInfo = new Quasario.Common.Driver.BaseCommandInfoDropdown(CreateProxyCommand(TStatCommand.SET_MODE_HVAC), "MODE", "Set the system mode on NAME to INTEGER",
                rb_HVACmode, HVACModeComboBox);

            m_SetFanModeInfo = new Quasario.Common.Driver.BaseCommandInfoDropdown(CreateProxyCommand(TStatCommand.SET_MODE_FAN), "MODE", "Set the fan mode on NAME to INTEGER",
                rb_FanMode, FanModeCombobox);

            m_SetHoldModeInfo = new Quasario.Common.Driver.BaseCommandInfoDropdown(CreateProxyCommand(TStatCommand.SET_MODE_HOLD), "MODE", "Set the hold mode on NAME to INTEGER",
                rb_HoldMode, HoldModeComboBox);

            m_ButtonsLockInfo = new Quasario.Common.Driver.BaseCommandInfoBool(CreateProxyCommand(TStatCommand.SET_BUTTONS_LOCK), "LOCKED", "Set buttons locked on NAME to INTEGER",
                rb_ButtonLock, ButtonLockOn_radioButton, ButtonLockOff_radioButton, "On", "Off");

            m_VacationModeInfo = new Quasario.Common.Driver.BaseCommandInfoBool( CreateProxyCommand( TStatCommand.SET_VACATION_MODE ), "MODE", "Set vacation mode on NAME to INTEGER",
                rb_VacationMode, rb_VacationOn, rb_VacationOff, "On", "Off");

            m_IncHeatSetpointInfo = new Quasario.Common.Driver.BaseCommandInfoSimple(CreateProxyCommand(TStatCommand.INC_SETPOINT_HEAT), "Increment the heat setpoint on NAME by " + m_driver.ResHeatSetpoint.ToString() + " degree",
                rb_IncrementHeatSetpoint);

            m_DecHeatSetpointInfo = new Quasario.Common.Driver.BaseCommandInfoSimple(CreateProxyCommand(TStatCommand.DEC_SETPOINT_HEAT), "Decrement the heat setpoint on NAME by " + m_driver.ResHeatSetpoint.ToString() + " degree",
                rb_DecrementHeatSetpoint);

            m_IncCoolSetpointInfo = new Quasario.Common.Driver.BaseCommandInfoSimple(CreateProxyCommand(TStatCommand.INC_SETPOINT_COOL), "Increment the cool setpoint on NAME by " + m_driver.ResCoolSetpoint.ToString() + " degree",
                rb_IncrementCoolSetpoint);

            m_DecCoolSetpointInfo = new Quasario.Common.Driver.BaseCommandInfoSimple(CreateProxyCommand(TStatCommand.DEC_SETPOINT_COOL), "Decrement the cool setpoint on NAME by " + m_driver.ResCoolSetpoint.ToString() + " degree",
                rb_DecrementCoolSetpoint);

            m_IncSingleSetpointInfo = new Quasario.Common.Driver.BaseCommandInfoSimple(CreateProxyCommand(TStatCommand.INC_SETPOINT_SINGLE), "Increment the setpoint on NAME by " + m_driver.ResSingleSetpoint.ToString() + " degree",
                rb_IncrementSingleSetpoint);

            m_DecSingleSetpointInfo = new Quasario.Common.Driver.BaseCommandInfoSimple(CreateProxyCommand(TStatCommand.DEC_SETPOINT_SINGLE), "Decrement the setpoint on NAME by " + m_driver.ResSingleSetpoint.ToString() + " degree",
                rb_DecrementSingleSetpoint);

            m_SetHumidityModeInfo = new Quasario.Common.Driver.BaseCommandInfoDropdown(CreateProxyCommand(TStatCommand.SET_MODE_HUMIDITY), "MODE", "Set the humidity mode on NAME to INTEGER",
                rb_HumidityMode, HumidityModeComboBox);

            m_SetHumidifySetpointInfo = new TStatCommandInfoHumiditySetpoint(CreateProxyCommand(TStatCommand.SET_SETPOINT_HUMIDIFY), "SETPOINT", "Set the Humidify setpoint on NAME to INTEGER",
                rb_HumidifySetPoint, updown_humidifypoint, m_driver.HumidifySetpointResolution);

            m_SetDehumidifySetpointInfo = new TStatCommandInfoHumiditySetpoint(CreateProxyCommand(TStatCommand.SET_SETPOINT_DEHUMIDIFY), "SETPOINT", "Set the Dehumidify setpoint on NAME to INTEGER",
                rb_DehumidifySetPoint, updown_dehumidifypoint, m_driver.DehumidifySetpointResolution);

            m_IncHumidifySetpointInfo = new Quasario.Common.Driver.BaseCommandInfoSimple(CreateProxyCommand(TStatCommand.INC_SETPOINT_HUMIDIFY), "Increment the humidify setpoint on NAME by " + m_driver.HumidifySetpointResolution.ToString(),
                rb_IncrementHumidifySetpoint);

            m_DecHumidifySetpointInfo = new Quasario.Common.Driver.BaseCommandInfoSimple(CreateProxyCommand(TStatCommand.DEC_SETPOINT_HUMIDIFY), "Decrement the humidify setpoint on NAME by " + m_driver.HumidifySetpointResolution.ToString(),
                rb_DecrementHumidifySetpoint);

            m_IncDehumidifySetpointInfo = new Quasario.Common.Driver.BaseCommandInfoSimple(CreateProxyCommand(TStatCommand.INC_SETPOINT_DEHUMIDIFY), "Increment the dehumidify setpoint on NAME by " + m_driver.DehumidifySetpointResolution.ToString(),
                rb_IncrementDehumidifySetpoint);

            m_DecDehumidifySetpointInfo = new Quasario.Common.Driver.BaseCommandInfoSimple(CreateProxyCommand(TStatCommand.DEC_SETPOINT_DEHUMIDIFY), "Decrement the dehumidify setpoint on NAME by " + m_driver.DehumidifySetpointResolution.ToString(),
                rb_DecrementDehumidifySetpoint);

            m_SetPreset = new Quasario.Common.Driver.BaseCommandInfoDropdown(CreateProxyCommand(TStatCommand.SET_PRESET), "NAME", "Set the Preset on NAME to INTEGER",
                rb_Set_Preset, PresetsComboBox);

            m_AllCommandsInfo[TStatCommand.SET_SCALE.ToString()] = m_SetScaleInfo;
            m_AllCommandsInfo[TStatCommand.SET_SETPOINT_HEAT.ToString()] = m_SetHeatSetpointInfo;
            m_AllCommandsInfo[TStatCommand.SET_SETPOINT_COOL.ToString()] = m_SetCoolSetpointInfo;
            m_AllCommandsInfo[TStatCommand.SET_SETPOINT_SINGLE.ToString()] = m_SetSingleSetpointInfo;
            m_AllCommandsInfo[TStatCommand.SET_MODE_HVAC.ToString()] = m_SetHVACModeInfo;
            m_AllCommandsInfo[TStatCommand.SET_MODE_FAN.ToString()] = m_SetFanModeInfo;
            m_AllCommandsInfo[TStatCommand.SET_MODE_HOLD.ToString()] = m_SetHoldModeInfo;
            m_AllCommandsInfo[TStatCommand.SET_BUTTONS_LOCK.ToString()] = m_ButtonsLockInfo;
            m_AllCommandsInfo[TStatCommand.SET_VACATION_MODE.ToString()] = m_VacationModeInfo;
            m_AllCommandsInfo[TStatCommand.INC_SETPOINT_HEAT.ToString()] = m_IncHeatSetpointInfo;
            m_AllCommandsInfo[TStatCommand.DEC_SETPOINT_HEAT.ToString()] = m_DecHeatSetpointInfo;
            m_AllCommandsInfo[TStatCommand.INC_SETPOINT_COOL.ToString()] = m_IncCoolSetpointInfo;
            m_AllCommandsInfo[TStatCommand.DEC_SETPOINT_COOL.ToString()] = m_DecCoolSetpointInfo;
            m_AllCommandsInfo[TStatCommand.INC_SETPOINT_SINGLE.ToString()] = m_IncSingleSetpointInfo;
            m_AllCommandsInfo[TStatCommand.DEC_SETPOINT_SINGLE.ToString()] = m_DecSingleSetpointInfo;
            m_AllCommandsInfo["FAHRENHEIT"] = m_SetScaleInfo;
            m_AllCommandsInfo["CELSIUS"] = m_SetScaleInfo;
            m_AllCommandsInfo["HEAT_SETPOINT"] = m_SetHeatSetpointInfo;
            m_AllCommandsInfo["COOL_SETPOINT"] = m_SetCoolSetpointInfo;
            m_AllCommandsInfo["SINGLE_SETPOINT"] = m_SetSingleSetpointInfo;
            m_AllCommandsInfo["HVAC_MODE"] = m_SetHVACModeInfo;
            m_AllCommandsInfo["FAN_MODE"] = m_SetFanModeInfo;
            m_AllCommandsInfo["HOLD_MODE"] = m_SetHoldModeInfo;
            m_AllCommandsInfo["BUTTON_ON"] = m_ButtonsLockInfo;
            m_AllCommandsInfo["BUTTON_OFF"] = m_ButtonsLockInfo;
            m_AllCommandsInfo["VACATION_ON"] = m_VacationModeInfo;
            m_AllCommandsInfo["VACATION_OFF"] = m_VacationModeInfo;

            m_AllCommandsInfo[TStatCommand.SET_SETPOINT_HUMIDIFY.ToString()] = m_SetHumidifySetpointInfo;
            m_AllCommandsInfo["HUMIDIFY_SETPOINT"] = m_SetHumidifySetpointInfo;

            m_AllCommandsInfo[TStatCommand.SET_SETPOINT_DEHUMIDIFY.ToString()] = m_SetDehumidifySetpointInfo;
            m_AllCommandsInfo["DEHUMIDIFY_SETPOINT"] = m_SetDehumidifySetpointInfo;

            m_AllCommandsInfo[TStatCommand.SET_MODE_HUMIDITY.ToString()] = m_SetHumidityModeInfo;
            m_AllCommandsInfo["HUMIDITY_MODE"] = m_SetHumidityModeInfo;

            m_AllCommandsInfo[TStatCommand.INC_SETPOINT_HUMIDIFY.ToString()] = m_IncHumidifySetpointInfo;
            m_AllCommandsInfo[TStatCommand.DEC_SETPOINT_HUMIDIFY.ToString()] = m_DecHumidifySetpointInfo;
            m_AllCommandsInfo[TStatCommand.INC_SETPOINT_DEHUMIDIFY.ToString()] = m_IncDehumidifySetpointInfo;
            m_AllCommandsInfo[TStatCommand.DEC_SETPOINT_DEHUMIDIFY.ToString()] = m_DecDehumidifySetpointInfo;

            m_AllCommandsInfo[TStatCommand.SET_PRESET.ToString()] = m_SetPreset;
            m_AllCommandsInfo["PRESET"] = m_SetPreset;
        }

        private void SetupSetpoints()
        {
            if (m_driver.CanHeat)
            {
                this.updown_heatpoint.Increment = (decimal)m_driver.ResHeatSetpoint;
                if (updown_heatpoint.Increment != System.Math.Round(updown_heatpoint.Increment))
                    this.updown_heatpoint.DecimalPlaces = 1;
                else
                    this.updown_heatpoint.DecimalPlaces = 0;

                this.updown_heatpoint.Maximum = (decimal)m_driver.MaxHeatSetpoint;
                this.updown_heatpoint.Minimum = (decimal)m_driver.MinHeatSetpoint;
                try
                {
                    this.updown_heatpoint.Value = (decimal)m_driver.HeatSetpoint;
                }
                catch { }
                label_HeatSetpointScale.Text = m_driver.MasterScale.UnitsAbbreviation;
            }

            if (m_driver.CanCool)
            {
                this.updown_coolpoint.Increment = (decimal)m_driver.ResCoolSetpoint;
                if (updown_coolpoint.Increment != System.Math.Round(updown_coolpoint.Increment))
                    this.updown_coolpoint.DecimalPlaces = 1;
                else
                    this.updown_coolpoint.DecimalPlaces = 0;

                this.updown_coolpoint.Maximum = (decimal)m_driver.MaxCoolSetpoint;
                this.updown_coolpoint.Minimum = (decimal)m_driver.MinCoolSetpoint;
                try
                {
                    this.updown_coolpoint.Value = (decimal)m_driver.CoolSetpoint;
                }
                catch { }
                label_CoolSetpointScale.Text = m_driver.MasterScale.UnitsAbbreviation;
            }

            if (m_driver.HasSingleSetpoint)
            {
                this.updown_singlepoint.Increment = (decimal)m_driver.ResSingleSetpoint;
                if (updown_singlepoint.Increment != System.Math.Round(updown_singlepoint.Increment))
                    this.updown_singlepoint.DecimalPlaces = 1;
                else
                    this.updown_singlepoint.DecimalPlaces = 0;

                this.updown_singlepoint.Maximum = (decimal)m_driver.MaxSingleSetpoint;
                this.updown_singlepoint.Minimum = (decimal)m_driver.MinSingleSetpoint;
                try
                {
                    this.updown_singlepoint.Value = (decimal)m_driver.SingleSetpoint;
                }
                catch { }
                label_SingleSetpointScale.Text = m_driver.MasterScale.UnitsAbbreviation;
            }

            if (m_driver.CanHumidify)
            {
                this.updown_humidifypoint.Increment = (decimal)m_driver.HumidifySetpointResolution;
                if (updown_humidifypoint.Increment != System.Math.Round(updown_humidifypoint.Increment))
                    this.updown_humidifypoint.DecimalPlaces = 1;
                else
                    this.updown_humidifypoint.DecimalPlaces = 0;

                this.updown_humidifypoint.Maximum = (decimal)m_driver.HumidifySetpointMax;
                this.updown_humidifypoint.Minimum = (decimal)m_driver.HumidifySetpointMin;

                try
                {
                    this.updown_humidifypoint.Value = (decimal)m_driver.HumidifyPoint;
                }
                catch { }
            }

            if (m_driver.CanDehumidify)
            {
                this.updown_dehumidifypoint.Increment = (decimal)m_driver.DehumidifySetpointResolution;
                if (updown_dehumidifypoint.Increment != System.Math.Round(updown_dehumidifypoint.Increment))
                    this.updown_dehumidifypoint.DecimalPlaces = 1;
                else
                    this.updown_dehumidifypoint.DecimalPlaces = 0;

                this.updown_dehumidifypoint.Maximum = (decimal)m_driver.DehumidifySetpointMax;
                this.updown_dehumidifypoint.Minimum = (decimal)m_driver.DehumidifySetpointMin;

                try
                {
                    this.updown_dehumidifypoint.Value = (decimal)m_driver.DehumidifyPoint;
                }
                catch { }
            }
        }


        private void UpdateCommandsControlDisplay()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke( new Quasario.Common.Driver.UpdateDisplayHandler( this.UpdateCommandsControlDisplay ) );
                return;
            }

            SuspendLayout();

            UpdateCommands();

            SetupSetpoints();

            PopulateSystemModeComboBox();
            PopulateFanModeComboBox();
            PopulateHoldModeComboBox();
            PopulateHumidityModeComboBox();
            PopulatePresetsComboBox();

            VacationModeVisible = m_driver.HasVacationMode;

            rb_ButtonLock.Visible = m_driver.CanLockButtons;
            panel_ButtonsLock.Visible = m_driver.CanLockButtons;

            ButtonLockOff_radioButton.Enabled = m_driver.CanLockButtons;
            ButtonLockOn_radioButton.Enabled = m_driver.CanLockButtons;

            //choose between single setpoint and dual setpoint units
            if (m_driver.HasSingleSetpoint)
            {
                this.rb_HeatSetPoint.Visible = false;
                this.updown_heatpoint.Visible = false;
                this.label_HeatSetpointScale.Visible = false;
                this.rb_IncrementHeatSetpoint.Visible = false;
                this.rb_DecrementHeatSetpoint.Visible = false;

                this.rb_CoolSetPoint.Visible = false;
                this.updown_coolpoint.Visible = false;
                this.label_CoolSetpointScale.Visible = false;
                this.rb_IncrementCoolSetpoint.Visible = false;
                this.rb_DecrementCoolSetpoint.Visible = false;
            }
            else
            {
                this.rb_SingleSetPoint.Visible = false;
                this.updown_singlepoint.Visible = false;
                this.label_SingleSetpointScale.Visible = false;
                this.rb_IncrementSingleSetpoint.Visible = false;
                this.rb_DecrementSingleSetpoint.Visible = false;

                this.rb_HeatSetPoint.Visible = m_driver.CanHeat;
                this.updown_heatpoint.Visible = m_driver.CanHeat;
                this.label_HeatSetpointScale.Visible = m_driver.CanHeat;
                this.rb_IncrementHeatSetpoint.Visible = m_driver.CanHeat;
                this.rb_DecrementHeatSetpoint.Visible = m_driver.CanHeat;

                this.rb_CoolSetPoint.Visible = m_driver.CanCool;
                this.updown_coolpoint.Visible = m_driver.CanCool;
                this.label_CoolSetpointScale.Visible = m_driver.CanCool;
                this.rb_IncrementCoolSetpoint.Visible = m_driver.CanCool;
                this.rb_DecrementCoolSetpoint.Visible = m_driver.CanCool;
            }

            this.rb_HumidifySetPoint.Visible = m_driver.CanHumidify;
            this.updown_humidifypoint.Visible = m_driver.CanHumidify;
            this.rb_DecrementHumidifySetpoint.Visible = m_driver.CanHumidify;
            this.rb_IncrementHumidifySetpoint.Visible = m_driver.CanHumidify;

            this.rb_DehumidifySetPoint.Visible = m_driver.CanDehumidify;
            this.updown_dehumidifypoint.Visible = m_driver.CanDehumidify;
            this.rb_DecrementDehumidifySetpoint.Visible = m_driver.CanDehumidify;
            this.rb_IncrementDehumidifySetpoint.Visible = m_driver.CanDehumidify;


            int locy = 8;
            int maxHeight = 15;

            rb_Scale.Location = new System.Drawing.Point(8, locy);
            panel_Scale.Location = new System.Drawing.Point(163, locy - 5);
            locy += 27; maxHeight += 27;

            if (!m_driver.HasSingleSetpoint && m_driver.CanHeat)
            {
                rb_HeatSetPoint.Location = new System.Drawing.Point(8, locy - 3);
                updown_heatpoint.Location = new System.Drawing.Point(171, locy - 5);
                label_HeatSetpointScale.Location = new System.Drawing.Point(234, locy - 2);
                locy += 27; maxHeight += 27;
            }

            if (!m_driver.HasSingleSetpoint && m_driver.CanCool)
            {
                rb_CoolSetPoint.Location = new System.Drawing.Point(8, locy - 3);
                updown_coolpoint.Location = new System.Drawing.Point(171, locy - 5);
                label_CoolSetpointScale.Location = new System.Drawing.Point(234, locy - 2);
                locy += 27; maxHeight += 27;
            }

            if (!m_driver.HasSingleSetpoint && m_driver.CanHeat)
            {
                rb_IncrementHeatSetpoint.Location = new System.Drawing.Point(8, locy);
                locy += 27; maxHeight += 27;

                rb_DecrementHeatSetpoint.Location = new System.Drawing.Point(8, locy);
                locy += 27; maxHeight += 27;
            }

            if (!m_driver.HasSingleSetpoint && m_driver.CanCool)
            {
                rb_IncrementCoolSetpoint.Location = new System.Drawing.Point(8, locy);
                locy += 27; maxHeight += 27;

                rb_DecrementCoolSetpoint.Location = new System.Drawing.Point(8, locy);
                locy += 27; maxHeight += 27;
            }

            if ( m_driver.HasSingleSetpoint )
            {
                rb_SingleSetPoint.Location = new System.Drawing.Point( 8, locy );
                updown_singlepoint.Location = new System.Drawing.Point( 171, locy );
                label_SingleSetpointScale.Location = new System.Drawing.Point( 234, locy );
                locy += 27; maxHeight += 27;

                rb_IncrementSingleSetpoint.Location = new System.Drawing.Point( 8, locy );
                locy += 27; maxHeight += 27;

                rb_DecrementSingleSetpoint.Location = new System.Drawing.Point( 8, locy );
                locy += 27; maxHeight += 27;
            }

            if ( m_driver.HasHVACModes )
            {
                rb_HVACmode.Location = new System.Drawing.Point( 8, locy );
                HVACModeComboBox.Location = new System.Drawing.Point( 171, locy );
                locy += 27; maxHeight += 27;
            }

            if ( m_driver.HasFanModes )
            {
                rb_FanMode.Location = new System.Drawing.Point( 8, locy );
                FanModeCombobox.Location = new System.Drawing.Point( 171, locy );
                locy += 27; maxHeight += 27;
            }

            if ( m_driver.HasHoldModes )
            {
                rb_HoldMode.Location = new System.Drawing.Point( 8, locy );
                HoldModeComboBox.Location = new System.Drawing.Point( 171, locy );
                locy += 27; maxHeight += 27;
            }

            if ( m_driver.CanLockButtons )
            {
                rb_ButtonLock.Location = new System.Drawing.Point( 8, locy );
                panel_ButtonsLock.Location = new System.Drawing.Point( 163, locy - 5 );
                locy += 27; maxHeight += 27;
            }

            if ( m_driver.HasVacationMode )
            {
                rb_VacationMode.Location = new System.Drawing.Point( 8, locy );
                panel_VacationMode.Location = new System.Drawing.Point( 163, locy - 5 );
                locy += 27; maxHeight += 27;
            }

            if ( m_driver.HasHumidityModes )
            {
                rb_HumidityMode.Location = new System.Drawing.Point( 8, locy );
                HumidityModeComboBox.Location = new System.Drawing.Point( 171, locy );
                locy += 27; maxHeight += 27;
            }

            if ( m_driver.CanHumidify )
            {
                rb_HumidifySetPoint.Location = new System.Drawing.Point( 8, locy );
                updown_humidifypoint.Location = new System.Drawing.Point( 171, locy );
                locy += 27; maxHeight += 27;
            }

            if ( m_driver.CanDehumidify )
            {
                rb_DehumidifySetPoint.Location = new System.Drawing.Point( 8, locy );
                updown_dehumidifypoint.Location = new System.Drawing.Point( 171, locy );
                locy += 27; maxHeight += 27;
            }

            if ( m_driver.CanHumidify )
            {
                rb_IncrementHumidifySetpoint.Location = new System.Drawing.Point( 8, locy );
                locy += 27; maxHeight += 27;
            }

            if ( m_driver.CanHumidify )
            {
                rb_DecrementHumidifySetpoint.Location = new System.Drawing.Point( 8, locy );
                locy += 27; maxHeight += 27;
            }

            if ( m_driver.CanDehumidify )
            {
                rb_IncrementDehumidifySetpoint.Location = new System.Drawing.Point( 8, locy );
                locy += 27; maxHeight += 27;
            }

            if ( m_driver.CanDehumidify )
            {
                rb_DecrementDehumidifySetpoint.Location = new System.Drawing.Point( 8, locy );
                locy += 27; maxHeight += 27;
            }

            if ( m_driver.CanPresetSchedule && m_driver.HasPresetNames )
            {
                rb_Set_Preset.Location = new System.Drawing.Point( 8, locy );
                PresetsComboBox.Location = new System.Drawing.Point( 171, locy );
                locy += 27; maxHeight += 27;
            }

            if ( maxHeight < 627 )
                Height = maxHeight;

            ResumeLayout();
        }

        private void PopulateSystemModeComboBox()
        {
            HVACModeComboBox.Items.Clear();

            if (m_driver.HasHVACModes)
            {
                foreach (string mode in m_driver.HVACModeArray)
                {
                    this.HVACModeComboBox.Items.Add(mode);
                }
                HVACModeComboBox.SelectedIndex = 0;
            }
            else
            {
                this.rb_HVACmode.Visible = false;
                this.HVACModeComboBox.Visible = false;
            }
        }


        private void PopulateFanModeComboBox()
        {
            FanModeCombobox.Items.Clear();

            if (m_driver.HasFanModes)
            {
                foreach (string mode in m_driver.FanModeArray)
                {
                    this.FanModeCombobox.Items.Add(mode);
                }
                FanModeCombobox.SelectedIndex = 0;
            }
            else
            {
                this.rb_FanMode.Visible = false;
                this.FanModeCombobox.Visible = false;
            }
        }

        private void PopulateHoldModeComboBox()
        {
            HoldModeComboBox.Items.Clear();

            if (m_driver.HasHoldModes)
            {
                foreach (string mode in m_driver.HoldModeArray)
                {
                    this.HoldModeComboBox.Items.Add(mode);
                }
                HoldModeComboBox.SelectedIndex = 0;
            }
            else
            {
                this.rb_HoldMode.Visible = false;
                this.HoldModeComboBox.Visible = false;
            }
        }

        private void PopulateHumidityModeComboBox()
        {
            HumidityModeComboBox.Items.Clear();

            if (m_driver.HasHumidityModes)
            {
                foreach (string mode in m_driver.HumidityModeArray)
                {
                    this.HumidityModeComboBox.Items.Add(mode);
                }
                HumidityModeComboBox.SelectedIndex = 0;
            }
            else
            {
                this.rb_HumidityMode.Visible = false;
                this.HumidityModeComboBox.Visible = false;
            }
        }

        private bool VacationModeVisible
        {
            get { return ( rb_VacationMode.Visible && panel_VacationMode.Visible ); }
            set
            {
                rb_VacationMode.Visible = value;
                panel_VacationMode.Visible = value;
            }
        }

        private void PopulatePresetsComboBox()
        {
            PresetsComboBox.Items.Clear();

            if (m_driver.CanPresetSchedule && m_driver.HasPresetNames)
            {
                foreach (string preset in m_driver.PresetNamesArray)
                {
                    this.PresetsComboBox.Items.Add(preset);
                }
                PresetsComboBox.SelectedIndex = 0;
            }
            else
            {
                rb_Set_Preset.Visible = false;
                PresetsComboBox.Visible = false;
            }
        }

        protected override void RenewDisplay(object sender, System.EventArgs e)
        {
            base.RenewDisplay(sender, e);
        }

        private class TStatCommandInfoSetpoint : Quasario.Common.Driver.BaseCommandInfo
        {
            public TStatCommandInfoSetpoint(Quasario.Common.Driver.ProxyCommand InCommand, string InParamName, string InDescription, System.Windows.Forms.RadioButton InMyRadioButton, System.Windows.Forms.NumericUpDown InMyUpDown, Quasario.Common.Driver.Temperature.TemperatureScale InMasterScale)
                : base(InCommand, InParamName, InDescription, InMyRadioButton)
            {
                m_MyUpDown = InMyUpDown;
                m_MasterScale = InMasterScale;
            }

            public override string ParamValue
            {
                get
                {
                    return m_MyUpDown.Value.ToString();
                }
            }

            public override string ParamValueDisplay
            {
                get
                {
                    return m_MyUpDown.Value.ToString() + m_MasterScale.UnitsAbbreviation;
                }
            }

            private System.Windows.Forms.NumericUpDown m_MyUpDown;
            private Quasario.Common.Driver.Temperature.TemperatureScale m_MasterScale;
        }

        private class TStatCommandInfoHumiditySetpoint : Quasario.Common.Driver.BaseCommandInfo
        {
            public TStatCommandInfoHumiditySetpoint(Quasario.Common.Driver.ProxyCommand InCommand, string InParamName, string InDescription, System.Windows.Forms.RadioButton InMyRadioButton, System.Windows.Forms.NumericUpDown InMyUpDown, double Resolution)
                : base(InCommand, InParamName, InDescription, InMyRadioButton)
            {
                m_MyUpDown = InMyUpDown;
                m_Resolution = Resolution;
            }

            public override string ParamValue
            {
                get
                {
                    return ((double)m_MyUpDown.Value).ToString();
                }
            }

            private System.Windows.Forms.NumericUpDown m_MyUpDown;
            private double m_Resolution;
        }

    }

}
