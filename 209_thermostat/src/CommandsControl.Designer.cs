namespace thermostat
{
    partial class CommandsControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.s_mode = new System.Windows.Forms.ComboBox();
            this.s_heatpoint = new System.Windows.Forms.NumericUpDown();
            this.s_coolpoint = new System.Windows.Forms.NumericUpDown();
            this.HeatTimer = new System.Windows.Forms.Timer(this.components);
            this.CoolTimer = new System.Windows.Forms.Timer(this.components);
            this.rb_mode = new System.Windows.Forms.RadioButton();
            this.rb_FanMode = new System.Windows.Forms.RadioButton();
            this.rb_HeatSetPoint = new System.Windows.Forms.RadioButton();
            this.rb_CoolSetPoint = new System.Windows.Forms.RadioButton();
            this.rb_Hold = new System.Windows.Forms.RadioButton();
            this.hold_mode = new System.Windows.Forms.ComboBox();
            this.SetButtonLock_radioButton = new System.Windows.Forms.RadioButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.ButtonLockOff_radioButton = new System.Windows.Forms.RadioButton();
            this.ButtonLockOn_radioButton = new System.Windows.Forms.RadioButton();
            this.FanModeCombobox = new System.Windows.Forms.ComboBox();
            this.rb_Scale = new System.Windows.Forms.RadioButton();
            this.panel_Scale = new System.Windows.Forms.Panel();
            this.rb_Celsius = new System.Windows.Forms.RadioButton();
            this.rb_Fahrenheit = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.s_heatpoint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.s_coolpoint)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel_Scale.SuspendLayout();
            this.SuspendLayout();
            // 
            // s_mode
            // 
            this.s_mode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.s_mode.Items.AddRange(new object[] {
            "OFF",
            "HEAT",
            "COOL",
            "AUTO"});
            this.s_mode.Location = new System.Drawing.Point(152, 22);
            this.s_mode.Name = "s_mode";
            this.s_mode.Size = new System.Drawing.Size(136, 21);
            this.s_mode.TabIndex = 7;
            this.s_mode.SelectedIndexChanged += new System.EventHandler(this.s_mode_SelectedIndexChanged);
            // 
            // s_heatpoint
            // 
            this.s_heatpoint.Location = new System.Drawing.Point(152, 136);
            this.s_heatpoint.Name = "s_heatpoint";
            this.s_heatpoint.Size = new System.Drawing.Size(56, 20);
            this.s_heatpoint.TabIndex = 9;
            this.s_heatpoint.ValueChanged += new System.EventHandler(this.s_heatpoint_ValueChanged);
            this.s_heatpoint.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.s_heatpoint_KeyPress);
            // 
            // s_coolpoint
            // 
            this.s_coolpoint.Location = new System.Drawing.Point(152, 173);
            this.s_coolpoint.Name = "s_coolpoint";
            this.s_coolpoint.Size = new System.Drawing.Size(56, 20);
            this.s_coolpoint.TabIndex = 11;
            this.s_coolpoint.ValueChanged += new System.EventHandler(this.s_coolpoint_ValueChanged);
            this.s_coolpoint.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.s_coolpoint_KeyPress);
            // 
            // HeatTimer
            // 
            this.HeatTimer.Tick += new System.EventHandler(this.HeatTimer_Tick);
            // 
            // CoolTimer
            // 
            this.CoolTimer.Tick += new System.EventHandler(this.CoolTimer_Tick);
            // 
            // rb_mode
            // 
            this.rb_mode.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_mode.Location = new System.Drawing.Point(8, 20);
            this.rb_mode.Name = "rb_mode";
            this.rb_mode.Size = new System.Drawing.Size(136, 24);
            this.rb_mode.TabIndex = 15;
            this.rb_mode.Text = "Set Mode to";
            this.rb_mode.CheckedChanged += new System.EventHandler(this.rb_mode_CheckedChanged);
            // 
            // rb_FanMode
            // 
            this.rb_FanMode.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_FanMode.Location = new System.Drawing.Point(8, 58);
            this.rb_FanMode.Name = "rb_FanMode";
            this.rb_FanMode.Size = new System.Drawing.Size(136, 24);
            this.rb_FanMode.TabIndex = 16;
            this.rb_FanMode.Text = "Set Fan Mode to";
            this.rb_FanMode.CheckedChanged += new System.EventHandler(this.rb_FanMode_CheckedChanged);
            // 
            // rb_HeatSetPoint
            // 
            this.rb_HeatSetPoint.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_HeatSetPoint.Location = new System.Drawing.Point(8, 134);
            this.rb_HeatSetPoint.Name = "rb_HeatSetPoint";
            this.rb_HeatSetPoint.Size = new System.Drawing.Size(136, 24);
            this.rb_HeatSetPoint.TabIndex = 18;
            this.rb_HeatSetPoint.Text = "Set Heat Setpoint to";
            this.rb_HeatSetPoint.CheckedChanged += new System.EventHandler(this.rb_HeatSetPoint_CheckedChanged);
            // 
            // rb_CoolSetPoint
            // 
            this.rb_CoolSetPoint.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_CoolSetPoint.Location = new System.Drawing.Point(8, 171);
            this.rb_CoolSetPoint.Name = "rb_CoolSetPoint";
            this.rb_CoolSetPoint.Size = new System.Drawing.Size(136, 24);
            this.rb_CoolSetPoint.TabIndex = 19;
            this.rb_CoolSetPoint.Text = "Set Cool Setpoint to";
            this.rb_CoolSetPoint.CheckedChanged += new System.EventHandler(this.rb_CoolSetPoint_CheckedChanged);
            // 
            // rb_Hold
            // 
            this.rb_Hold.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_Hold.Location = new System.Drawing.Point(8, 208);
            this.rb_Hold.Name = "rb_Hold";
            this.rb_Hold.Size = new System.Drawing.Size(136, 24);
            this.rb_Hold.TabIndex = 22;
            this.rb_Hold.Text = "Set Hold to";
            this.rb_Hold.CheckedChanged += new System.EventHandler(this.rb_Hold_CheckedChanged);
            // 
            // hold_mode
            // 
            this.hold_mode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.hold_mode.Location = new System.Drawing.Point(152, 208);
            this.hold_mode.Name = "hold_mode";
            this.hold_mode.Size = new System.Drawing.Size(104, 21);
            this.hold_mode.TabIndex = 21;
            this.hold_mode.SelectedIndexChanged += new System.EventHandler(this.hold_mode_SelectedIndexChanged);
            // 
            // SetButtonLock_radioButton
            // 
            this.SetButtonLock_radioButton.AutoSize = true;
            this.SetButtonLock_radioButton.Location = new System.Drawing.Point(8, 252);
            this.SetButtonLock_radioButton.Name = "SetButtonLock_radioButton";
            this.SetButtonLock_radioButton.Size = new System.Drawing.Size(119, 17);
            this.SetButtonLock_radioButton.TabIndex = 23;
            this.SetButtonLock_radioButton.TabStop = true;
            this.SetButtonLock_radioButton.Text = "Set Buttons Lock to";
            this.SetButtonLock_radioButton.UseVisualStyleBackColor = true;
            this.SetButtonLock_radioButton.Click += new System.EventHandler(this.SetButtonLock_radioButton_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.ButtonLockOff_radioButton);
            this.panel2.Controls.Add(this.ButtonLockOn_radioButton);
            this.panel2.Location = new System.Drawing.Point(144, 244);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(162, 28);
            this.panel2.TabIndex = 24;
            // 
            // ButtonLockOff_radioButton
            // 
            this.ButtonLockOff_radioButton.AutoSize = true;
            this.ButtonLockOff_radioButton.Location = new System.Drawing.Point(62, 8);
            this.ButtonLockOff_radioButton.Name = "ButtonLockOff_radioButton";
            this.ButtonLockOff_radioButton.Size = new System.Drawing.Size(45, 17);
            this.ButtonLockOff_radioButton.TabIndex = 1;
            this.ButtonLockOff_radioButton.TabStop = true;
            this.ButtonLockOff_radioButton.Text = "OFF";
            this.ButtonLockOff_radioButton.UseVisualStyleBackColor = true;
            this.ButtonLockOff_radioButton.Click += new System.EventHandler(this.ButtonLockOff_radioButton_Click);
            // 
            // ButtonLockOn_radioButton
            // 
            this.ButtonLockOn_radioButton.AutoSize = true;
            this.ButtonLockOn_radioButton.Location = new System.Drawing.Point(3, 8);
            this.ButtonLockOn_radioButton.Name = "ButtonLockOn_radioButton";
            this.ButtonLockOn_radioButton.Size = new System.Drawing.Size(41, 17);
            this.ButtonLockOn_radioButton.TabIndex = 0;
            this.ButtonLockOn_radioButton.TabStop = true;
            this.ButtonLockOn_radioButton.Text = "ON";
            this.ButtonLockOn_radioButton.UseVisualStyleBackColor = true;
            this.ButtonLockOn_radioButton.Click += new System.EventHandler(this.ButtonLockOn_radioButton_Click);
            // 
            // FanModeCombobox
            // 
            this.FanModeCombobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FanModeCombobox.Items.AddRange(new object[] {
            "AUTO",
            "ON"});
            this.FanModeCombobox.Location = new System.Drawing.Point(152, 60);
            this.FanModeCombobox.Name = "FanModeCombobox";
            this.FanModeCombobox.Size = new System.Drawing.Size(136, 21);
            this.FanModeCombobox.TabIndex = 25;
            this.FanModeCombobox.SelectedIndexChanged += new System.EventHandler(this.FanModeCombobox_SelectedIndexChanged);
            // 
            // rb_Scale
            // 
            this.rb_Scale.AutoSize = true;
            this.rb_Scale.Location = new System.Drawing.Point(8, 97);
            this.rb_Scale.Name = "rb_Scale";
            this.rb_Scale.Size = new System.Drawing.Size(83, 17);
            this.rb_Scale.TabIndex = 26;
            this.rb_Scale.TabStop = true;
            this.rb_Scale.Text = "Set Scale to";
            this.rb_Scale.UseVisualStyleBackColor = true;
            this.rb_Scale.Click += new System.EventHandler(this.rb_Scale_Click);
            // 
            // panel_Scale
            // 
            this.panel_Scale.Controls.Add(this.rb_Celsius);
            this.panel_Scale.Controls.Add(this.rb_Fahrenheit);
            this.panel_Scale.Location = new System.Drawing.Point(144, 92);
            this.panel_Scale.Name = "panel_Scale";
            this.panel_Scale.Size = new System.Drawing.Size(162, 31);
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
            this.rb_Celsius.Text = "Celsius";
            this.rb_Celsius.UseVisualStyleBackColor = true;
            this.rb_Celsius.Click += new System.EventHandler(this.rb_Celsius_Click);
            // 
            // rb_Fahrenheit
            // 
            this.rb_Fahrenheit.AutoSize = true;
            this.rb_Fahrenheit.Location = new System.Drawing.Point(8, 5);
            this.rb_Fahrenheit.Name = "rb_Fahrenheit";
            this.rb_Fahrenheit.Size = new System.Drawing.Size(75, 17);
            this.rb_Fahrenheit.TabIndex = 0;
            this.rb_Fahrenheit.TabStop = true;
            this.rb_Fahrenheit.Text = "Fahrenheit";
            this.rb_Fahrenheit.UseVisualStyleBackColor = true;
            this.rb_Fahrenheit.Click += new System.EventHandler(this.rb_Fahrenheit_Click);
            // 
            // CommandsControl
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.panel_Scale);
            this.Controls.Add(this.rb_Scale);
            this.Controls.Add(this.FanModeCombobox);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.SetButtonLock_radioButton);
            this.Controls.Add(this.rb_Hold);
            this.Controls.Add(this.hold_mode);
            this.Controls.Add(this.rb_CoolSetPoint);
            this.Controls.Add(this.rb_HeatSetPoint);
            this.Controls.Add(this.rb_FanMode);
            this.Controls.Add(this.rb_mode);
            this.Controls.Add(this.s_coolpoint);
            this.Controls.Add(this.s_heatpoint);
            this.Controls.Add(this.s_mode);
            this.Name = "CommandsControl";
            this.Size = new System.Drawing.Size(360, 321);
            this.Load += new System.EventHandler(this.CommandsControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.s_heatpoint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.s_coolpoint)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel_Scale.ResumeLayout(false);
            this.panel_Scale.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.NumericUpDown s_heatpoint;
        private System.Windows.Forms.NumericUpDown s_coolpoint;
        private System.Windows.Forms.Timer HeatTimer;
        private System.Windows.Forms.Timer CoolTimer;
        private System.Windows.Forms.RadioButton rb_mode;
        private System.Windows.Forms.RadioButton rb_FanMode;
        private System.Windows.Forms.RadioButton rb_HeatSetPoint;
        private System.Windows.Forms.RadioButton rb_CoolSetPoint;
        private System.Windows.Forms.RadioButton rb_Hold;
        private System.Windows.Forms.ComboBox hold_mode;
        private System.Windows.Forms.RadioButton SetButtonLock_radioButton;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.RadioButton ButtonLockOff_radioButton;
        private System.Windows.Forms.RadioButton ButtonLockOn_radioButton;
        private System.Windows.Forms.ComboBox s_mode;
        private System.Windows.Forms.ComboBox FanModeCombobox;
        private System.Windows.Forms.RadioButton rb_Scale;
        private System.Windows.Forms.Panel panel_Scale;
        private System.Windows.Forms.RadioButton rb_Celsius;
        private System.Windows.Forms.RadioButton rb_Fahrenheit;
    }
}
