/*
 * Builds a designer panel where the user picks one fan command from a column of radio buttons,
 * three of which take a parameter from a drop-down beside them. On Load each button is wrapped in
 * a command-info object that pairs a Command value with a description template, and these objects
 * are registered by command name in the inherited m_AllCommandsInfo. Every button click and every
 * combo entry or selection change goes to RenewDisplay, which passes straight to the base class.
 * The speed and preset lists are filled from the driver's SpeedNamesArray, and the preset and
 * direction controls are enabled from the driver's CanSetPreset and CanReverse flags.
 * BaseCommandInfoFanDropdown turns a combo selection into a numeric parameter by adding a fixed
 * offset to the selected index.
 */
#region -- using captured at 03/21/2013 06:32 AM --
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization.Formatters.Binary;
using System.ComponentModel;
using System.Windows.Forms;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Designer;
using Quasario.Designer.Interfaces;
#endregion

namespace fan
{
    public class CommandsControl : BaseCommandsControl
    {
        #region Drop Downs Objects

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label10;
        /// <summary>
        /// Each radio button's Tag is the name of its Command value, the same string used as its
        /// key in m_AllCommandsInfo.
        /// </summary>
        private System.Windows.Forms.RadioButton rb_FanOn;
        private System.Windows.Forms.RadioButton rb_FanOff;
        private System.Windows.Forms.RadioButton rb_FanToggle;
        private System.Windows.Forms.RadioButton rb_SpeedUp;
        private System.Windows.Forms.RadioButton rb_SpeedDown;
        private System.Windows.Forms.RadioButton rb_SetSpeed;
        private System.Windows.Forms.RadioButton rb_DesignatePreset;
        private System.Windows.Forms.RadioButton rb_SetFanDirection;
        private System.Windows.Forms.RadioButton rb_DirToggle;
        private System.Windows.Forms.ComboBox cb_SetSpeed;
        private System.Windows.Forms.ComboBox cb_DesignatePreset;
        /// <summary>
        /// Holds the fixed items FORWARD and REVERSE; Load selects index 0.
        /// </summary>
        private System.Windows.Forms.ComboBox cb_FanDirection;
        #endregion Drop Downs Objects

        /// <summary>
        /// Supplies the speed names and the preset and reverse capability flags read during Load.
        /// </summary>
        readonly Driver m_driver;

        BaseCommandInfoSimple m_FanOnInfo,
                              m_FanOffInfo,
                              m_FanToggleInfo,
                              m_SpeedUpInfo,
                              m_SpeedDownInfo,
                              m_DirToggleInfo;
        /// <summary>
        /// Parameter is the combo index plus an offset: 0 for speed, 1 for preset.
        /// </summary>
        BaseCommandInfoFanDropdown m_SetSpeedInfo,
                                   m_DesignatePresetInfo;
        BaseCommandInfoDropdown    m_FanDirectionInfo;

        #region Constructor

        /// <summary>
        /// The info objects stay null until Load runs, so nothing that needs them can run before
        /// the control is loaded.
        /// </summary>
        public CommandsControl(Driver driver)
        {
            InitializeComponent();
            m_driver = driver;

            // trigger an update on the designate preset
            m_driver.QueryFanInfo(false);
        }
        #endregion Constructor

        protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

        #region Component Designer generated code

        /// <summary>
        /// Each combo sends Enter and SelectedValueChanged to the same handler as its radio button,
        /// and carries the same Tag, so focusing or changing a drop-down is handled like choosing
        /// its command.
        /// </summary>
        private void InitializeComponent()
        {
            this.label10 = new System.Windows.Forms.Label();
            this.rb_FanOn = new System.Windows.Forms.RadioButton();
            this.rb_FanOff = new System.Windows.Forms.RadioButton();
            this.rb_FanToggle = new System.Windows.Forms.RadioButton();
            this.rb_SpeedUp = new System.Windows.Forms.RadioButton();
            this.rb_SpeedDown = new System.Windows.Forms.RadioButton();
            this.rb_SetSpeed = new System.Windows.Forms.RadioButton();
            this.rb_DesignatePreset = new System.Windows.Forms.RadioButton();
            this.rb_SetFanDirection = new System.Windows.Forms.RadioButton();
            this.rb_DirToggle = new System.Windows.Forms.RadioButton();
            this.cb_SetSpeed = new System.Windows.Forms.ComboBox();
            this.cb_DesignatePreset = new System.Windows.Forms.ComboBox();
            this.cb_FanDirection = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(56, 88);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(48, 16);
            this.label10.TabIndex = 49;
            this.label10.Text = "Reverse";
            // 
            // rb_FanOn
            // 
            this.rb_FanOn.AutoSize = true;
            this.rb_FanOn.Location = new System.Drawing.Point(24, 23);
            this.rb_FanOn.Name = "rb_FanOn";
            this.rb_FanOn.Size = new System.Drawing.Size(60, 17);
            this.rb_FanOn.TabIndex = 0;
            this.rb_FanOn.TabStop = true;
            this.rb_FanOn.Tag = "ON";
            this.rb_FanOn.Text = "Fan On";
            this.rb_FanOn.UseVisualStyleBackColor = true;
            this.rb_FanOn.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_FanOff
            // 
            this.rb_FanOff.AutoSize = true;
            this.rb_FanOff.Location = new System.Drawing.Point(24, 50);
            this.rb_FanOff.Name = "rb_FanOff";
            this.rb_FanOff.Size = new System.Drawing.Size(60, 17);
            this.rb_FanOff.TabIndex = 1;
            this.rb_FanOff.TabStop = true;
            this.rb_FanOff.Tag = "OFF";
            this.rb_FanOff.Text = "Fan Off";
            this.rb_FanOff.UseVisualStyleBackColor = true;
            this.rb_FanOff.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_FanToggle
            // 
            this.rb_FanToggle.AutoSize = true;
            this.rb_FanToggle.Location = new System.Drawing.Point(24, 77);
            this.rb_FanToggle.Name = "rb_FanToggle";
            this.rb_FanToggle.Size = new System.Drawing.Size(79, 17);
            this.rb_FanToggle.TabIndex = 2;
            this.rb_FanToggle.TabStop = true;
            this.rb_FanToggle.Tag = "TOGGLE";
            this.rb_FanToggle.Text = "Fan Toggle";
            this.rb_FanToggle.UseVisualStyleBackColor = true;
            this.rb_FanToggle.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_SpeedUp
            // 
            this.rb_SpeedUp.AutoSize = true;
            this.rb_SpeedUp.Location = new System.Drawing.Point(24, 117);
            this.rb_SpeedUp.Name = "rb_SpeedUp";
            this.rb_SpeedUp.Size = new System.Drawing.Size(73, 17);
            this.rb_SpeedUp.TabIndex = 3;
            this.rb_SpeedUp.TabStop = true;
            this.rb_SpeedUp.Tag = "CYCLE_SPEED_UP";
            this.rb_SpeedUp.Text = "Speed Up";
            this.rb_SpeedUp.UseVisualStyleBackColor = true;
            this.rb_SpeedUp.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_SpeedDown
            // 
            this.rb_SpeedDown.AutoSize = true;
            this.rb_SpeedDown.Location = new System.Drawing.Point(24, 144);
            this.rb_SpeedDown.Name = "rb_SpeedDown";
            this.rb_SpeedDown.Size = new System.Drawing.Size(87, 17);
            this.rb_SpeedDown.TabIndex = 4;
            this.rb_SpeedDown.TabStop = true;
            this.rb_SpeedDown.Tag = "CYCLE_SPEED_DOWN";
            this.rb_SpeedDown.Text = "Speed Down";
            this.rb_SpeedDown.UseVisualStyleBackColor = true;
            this.rb_SpeedDown.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_SetSpeed
            // 
            this.rb_SetSpeed.AutoSize = true;
            this.rb_SetSpeed.Location = new System.Drawing.Point(24, 171);
            this.rb_SetSpeed.Name = "rb_SetSpeed";
            this.rb_SetSpeed.Size = new System.Drawing.Size(75, 17);
            this.rb_SetSpeed.TabIndex = 5;
            this.rb_SetSpeed.TabStop = true;
            this.rb_SetSpeed.Tag = "SET_SPEED";
            this.rb_SetSpeed.Text = "Set Speed";
            this.rb_SetSpeed.UseVisualStyleBackColor = true;
            this.rb_SetSpeed.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_DesignatePreset
            // 
            this.rb_DesignatePreset.AutoSize = true;
            this.rb_DesignatePreset.Location = new System.Drawing.Point(24, 198);
            this.rb_DesignatePreset.Name = "rb_DesignatePreset";
            this.rb_DesignatePreset.Size = new System.Drawing.Size(106, 17);
            this.rb_DesignatePreset.TabIndex = 6;
            this.rb_DesignatePreset.TabStop = true;
            this.rb_DesignatePreset.Tag = "DESIGNATE_PRESET";
            this.rb_DesignatePreset.Text = "Designate Preset";
            this.rb_DesignatePreset.UseVisualStyleBackColor = true;
            this.rb_DesignatePreset.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_SetFanDirection
            // 
            this.rb_SetFanDirection.AutoSize = true;
            this.rb_SetFanDirection.Location = new System.Drawing.Point(24, 242);
            this.rb_SetFanDirection.Name = "rb_SetFanDirection";
            this.rb_SetFanDirection.Size = new System.Drawing.Size(107, 17);
            this.rb_SetFanDirection.TabIndex = 7;
            this.rb_SetFanDirection.TabStop = true;
            this.rb_SetFanDirection.Tag = "SET_DIRECTION";
            this.rb_SetFanDirection.Text = "Set Fan Direction";
            this.rb_SetFanDirection.UseVisualStyleBackColor = true;
            this.rb_SetFanDirection.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_DirToggle
            // 
            this.rb_DirToggle.AutoSize = true;
            this.rb_DirToggle.Location = new System.Drawing.Point(24, 271);
            this.rb_DirToggle.Name = "rb_DirToggle";
            this.rb_DirToggle.Size = new System.Drawing.Size(103, 17);
            this.rb_DirToggle.TabIndex = 9;
            this.rb_DirToggle.TabStop = true;
            this.rb_DirToggle.Tag = "TOGGLE_DIRECTION";
            this.rb_DirToggle.Text = "Direction Toggle";
            this.rb_DirToggle.UseVisualStyleBackColor = true;
            this.rb_DirToggle.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // cb_SetSpeed
            // 
            this.cb_SetSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_SetSpeed.FormattingEnabled = true;
            this.cb_SetSpeed.Location = new System.Drawing.Point(149, 171);
            this.cb_SetSpeed.Name = "cb_SetSpeed";
            this.cb_SetSpeed.Size = new System.Drawing.Size(121, 21);
            this.cb_SetSpeed.TabIndex = 10;
            this.cb_SetSpeed.Tag = "SET_SPEED";
            this.cb_SetSpeed.Enter += new System.EventHandler(this.RenewDisplay);
            this.cb_SetSpeed.SelectedValueChanged += new System.EventHandler(this.RenewDisplay);
            // 
            // cb_DesignatePreset
            // 
            this.cb_DesignatePreset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_DesignatePreset.FormattingEnabled = true;
            this.cb_DesignatePreset.Location = new System.Drawing.Point(149, 199);
            this.cb_DesignatePreset.Name = "cb_DesignatePreset";
            this.cb_DesignatePreset.Size = new System.Drawing.Size(121, 21);
            this.cb_DesignatePreset.TabIndex = 11;
            this.cb_DesignatePreset.Tag = "DESIGNATE_PRESET";
            this.cb_DesignatePreset.Enter += new System.EventHandler(this.RenewDisplay);
            this.cb_DesignatePreset.SelectedValueChanged += new System.EventHandler(this.RenewDisplay);
            // 
            // cb_FanDirection
            // 
            this.cb_FanDirection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_FanDirection.FormattingEnabled = true;
            this.cb_FanDirection.Items.AddRange(new object[] {
            "FORWARD",
            "REVERSE"});
            this.cb_FanDirection.Location = new System.Drawing.Point(149, 242);
            this.cb_FanDirection.Name = "cb_FanDirection";
            this.cb_FanDirection.Size = new System.Drawing.Size(121, 21);
            this.cb_FanDirection.TabIndex = 12;
            this.cb_FanDirection.Tag = "SET_DIRECTION";
            this.cb_FanDirection.Enter += new System.EventHandler(this.RenewDisplay);
            this.cb_FanDirection.SelectedValueChanged += new System.EventHandler(this.RenewDisplay);
            // 
            // CommandsControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.cb_FanDirection);
            this.Controls.Add(this.cb_DesignatePreset);
            this.Controls.Add(this.cb_SetSpeed);
            this.Controls.Add(this.rb_DirToggle);
            this.Controls.Add(this.rb_SetFanDirection);
            this.Controls.Add(this.rb_DesignatePreset);
            this.Controls.Add(this.rb_SetSpeed);
            this.Controls.Add(this.rb_SpeedDown);
            this.Controls.Add(this.rb_SpeedUp);
            this.Controls.Add(this.rb_FanToggle);
            this.Controls.Add(this.rb_FanOff);
            this.Controls.Add(this.rb_FanOn);
            this.Name = "CommandsControl";
            this.Size = new System.Drawing.Size(282, 319);
            this.Load += new System.EventHandler(this.CommandsControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        /// <summary>
        /// Carries both the enum's integer and its name, e.g. Command.SET_SPEED gives
        /// (int)Command.SET_SPEED and "SET_SPEED".
        /// </summary>
        private ProxyCommand CreateProxyCommand(Command InCommand)
        {
            return new ProxyCommand((int)InCommand, InCommand.ToString());
        }
        /// <summary>
        /// Order matters: the infos are built and registered, then the combos get selections before
        /// UpdateCommandsControlItem runs, and m_InitializationComplete is set last.
        /// </summary>
        private void CommandsControl_Load(object sender, EventArgs e)
        {
			m_FanOnInfo = new BaseCommandInfoSimple(CreateProxyCommand(Command.ON),
                                                    "Turn NAME on", rb_FanOn);
			m_FanOffInfo = new BaseCommandInfoSimple(CreateProxyCommand(Command.OFF),
                                                    "Turn NAME off", rb_FanOff);
			m_FanToggleInfo = new BaseCommandInfoSimple(CreateProxyCommand(Command.TOGGLE),
                                                    "Toggle power on NAME", rb_FanToggle);

            m_SpeedUpInfo = new BaseCommandInfoSimple(CreateProxyCommand(Command.CYCLE_SPEED_UP),
                                                    "Increase speed on NAME", rb_SpeedUp);
            m_SpeedDownInfo = new BaseCommandInfoSimple(CreateProxyCommand(Command.CYCLE_SPEED_DOWN),
                                                    "Decrease speed on NAME", rb_SpeedDown);
            m_SetSpeedInfo = new BaseCommandInfoFanDropdown(CreateProxyCommand(Command.SET_SPEED),
                                                    "SPEED", "Set the speed on NAME to INTEGER",
                                                    rb_SetSpeed, cb_SetSpeed, 0);
            // Offset 1 matches the preset list, which omits "Off": with speeds Off, Low, Medium,
            // High the preset combo shows Low, Medium, High, and picking Medium (index 1) sends
            // "2", Medium's index in the full speed list.
            m_DesignatePresetInfo = new BaseCommandInfoFanDropdown(CreateProxyCommand(Command.DESIGNATE_PRESET),
                                                    "PRESET", "Designate INTEGER as the preset speed on NAME",
                                                    rb_DesignatePreset, cb_DesignatePreset, 1);
            m_FanDirectionInfo = new BaseCommandInfoDropdown(CreateProxyCommand(Command.SET_DIRECTION),
                                                    "DIRECTION", "Set the fan direction to INTEGER on NAME",
                                                    rb_SetFanDirection, cb_FanDirection);
            m_DirToggleInfo = new BaseCommandInfoSimple(CreateProxyCommand(Command.TOGGLE_DIRECTION),
                                                    "Toggle fan direction on NAME", rb_DirToggle);
            
            m_AllCommandsInfo[Command.ON.ToString()]              = m_FanOnInfo;
            m_AllCommandsInfo[Command.OFF.ToString()]             = m_FanOffInfo;
            m_AllCommandsInfo[Command.TOGGLE.ToString()]          = m_FanToggleInfo;
            m_AllCommandsInfo[Command.CYCLE_SPEED_UP.ToString()]  = m_SpeedUpInfo;
            m_AllCommandsInfo[Command.CYCLE_SPEED_DOWN.ToString()]= m_SpeedDownInfo;
            m_AllCommandsInfo[Command.SET_SPEED.ToString()]       = m_SetSpeedInfo;
            m_AllCommandsInfo[Command.DESIGNATE_PRESET.ToString()]= m_DesignatePresetInfo;
            m_AllCommandsInfo[Command.SET_DIRECTION.ToString()]   = m_FanDirectionInfo;
            m_AllCommandsInfo[Command.TOGGLE_DIRECTION.ToString()]= m_DirToggleInfo;

            // Fan On is the default selection.
            CurCommand = m_FanOnInfo;
            PopulateSetSpeedComboBox();
            PopulateDesignatePresetComboBox();
            cb_FanDirection.SelectedIndex = 0;

            // Runs only after every combo has a selected item, so the dropdown infos have a value
            // to read.
            UpdateCommandsControlItem();

            DesignatePresetEnabled = m_driver.CanSetPreset;
            FanDirectionEnabled = m_driver.CanReverse;

            m_InitializationComplete = true;
        }
        protected override void RenewDisplay(object sender, EventArgs e)
        {
            base.RenewDisplay(sender, e);
        }
        #endregion Component Designer generated code

        /// <summary>
        /// Lists every speed name in driver order and selects the first; an empty SpeedNamesArray
        /// makes the SelectedIndex assignment throw ArgumentOutOfRangeException.
        /// </summary>
        private void PopulateSetSpeedComboBox()
        {
            cb_SetSpeed.Items.Clear();
            foreach (string speedName in m_driver.SpeedNamesArray)
                cb_SetSpeed.Items.Add(speedName);

            cb_SetSpeed.SelectedIndex = 0;
        }
        /// <summary>
        /// The "Off" test is an exact, case-sensitive match; if no other name remains, setting
        /// SelectedIndex to 0 throws.
        /// </summary>
        private void PopulateDesignatePresetComboBox()
        {
            cb_DesignatePreset.Items.Clear();
            foreach (string speedName in m_driver.SpeedNamesArray)
                if (speedName != "Off") // don't allow Off to be designated as a Preset
                    cb_DesignatePreset.Items.Add(speedName);

            cb_DesignatePreset.SelectedIndex = 0;
        }
        /// <summary>
        /// Write-only; disables the radio button and its combo together.
        /// </summary>
        private bool DesignatePresetEnabled
        {
            set 
            {
                rb_DesignatePreset.Enabled = value;
                cb_DesignatePreset.Enabled = value;
            }
        }
        /// <summary>
        /// Both direction commands depend on the same CanReverse flag.
        /// </summary>
        private bool FanDirectionEnabled
        {
            set 
            {
                rb_SetFanDirection.Enabled = value;
                cb_FanDirection.Enabled = value;

                rb_DirToggle.Enabled = value;
            }
        }
    }
    #region BaseCommandInfo Extensions

    public class BaseCommandInfoFanDropdown : BaseCommandInfo
    {
        private ComboBox m_MyComboBox;

        private int      m_IndexOffset;

        public BaseCommandInfoFanDropdown(ProxyCommand InCommand, string InParamName,
                                    string InDescription, RadioButton InMyRadioButton,
                                    ComboBox InMyComboBox, int InIndexOffset)
            : base(InCommand, InParamName, InDescription, InMyRadioButton)
        {
            m_MyComboBox = InMyComboBox;

            m_IndexOffset = InIndexOffset;
        }
        /// <summary>
        /// For example SelectedIndex 2 with offset 1 gives "3"; with no selection the index is -1,
        /// so the result is the offset minus one.
        /// </summary>
        public override string ParamValue
        {
            get { return (m_MyComboBox.SelectedIndex + m_IndexOffset).ToString(); }
        }
        /// <summary>
        /// Shows the selected text, such as a speed name, while ParamValue sends the number.
        /// </summary>
        public override string ParamValueDisplay
        {
            get { return m_MyComboBox.SelectedItem.ToString(); }
        }
    }
    #endregion
}
