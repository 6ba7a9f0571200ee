/*
 * Builds a panel of radio buttons and dropdowns for choosing one device command: screensaver mode,
 * screensaver start delay, activate and dismiss, and enable or disable for adaptive brightness and
 * the proximity sensor. The constructor stores the driver, builds the controls and queries device
 * setup. The Load handler then creates one command-info object per choice, binding each to its
 * radio button and, for the two parameterised screensaver commands, to a dropdown. It registers
 * them in the inherited m_AllCommandsInfo table under keys equal to the controls' Tag strings.
 * Dropdown items pair a label shown to the user with the text used as the command parameter.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Quasario.Common.Driver;

namespace uidevice_glassedge
{
    public class CommandsControl : BaseCommandsControl
	{
        #region private data members
        // Screensaver command info
        CommandInfoScreensaverMode    m_ScreensaverModeCommandInfo;
        /// <summary>
        /// Like every command-info field here, this stays null until CommandsControl_Load runs,
        /// because the objects are built there rather than in the constructor.
        /// </summary>
        CommandInfoTimeInterval       m_ScreensaverStartCommandInfo;
        BaseCommandInfoSimple         m_ScreensaverEnterCommandInfo;
        BaseCommandInfoSimple         m_ScreensaverExitCommandInfo;

        // Auto brightness command info
        BaseCommandInfoOneParam m_EnableAutoBrightCommandInfo;
        /// <summary>
        /// The enable and disable infos in each pair wrap the same Command and differ only in the
        /// fixed IS_ENABLED value.
        /// </summary>
        BaseCommandInfoOneParam m_DisableAutoBrightCommandInfo;

        // Proximity Sensor command info
        BaseCommandInfoOneParam m_EnableProximitySensorCommandInfo;
        BaseCommandInfoOneParam m_DisableProximitySensorCommandInfo;

        private readonly Driver m_driver;

        // Designer controls
        private IContainer components;
        private GroupBox gb_ScreenSaver;
        private RadioButton rb_ScreensaverMode;
        private RadioButton rb_ScreensaverTurnOn;
        private ComboBox cb_ScreensaverModes;
        private ComboBox cb_ScreensaverStart;
        private RadioButton rb_ScreenSaverExit;
        private RadioButton rb_ScreenSaverEnter;
        private RadioButton rb_AutoBrightEnable;
        private RadioButton rb_AutoBrightDisable;
        private RadioButton rb_ProximitySensorEnable;
        private RadioButton rb_ProximitySensorDisable;
        #endregion 
        #region constructor
        /// <summary>
        /// The controls are built and the setup query is made here, before the Load event fires, so
        /// Load sees both the finished controls and the driver state after the query.
        /// </summary>
        public CommandsControl(Driver driver)
		{
            m_driver = driver;

			InitializeComponent();

            // Query the device setup (e.g. whether it has a proximity sensor)
            m_driver.QueryUIDeviceSetup(false);
        }
        #endregion
        #region Load
        private void CommandsControl_Load(object sender, EventArgs e)
        {
            // Create all the Command Info objects.
            m_ScreensaverModeCommandInfo            = new CommandInfoScreensaverMode(     CreateProxyCommand(Command.SET_SCREENSAVER_MODE),      "MODE",       "Set the screen saver mode on NAME to INTEGER",   rb_ScreensaverMode,      cb_ScreensaverModes);
            // The parameter name plus combo box lets this info read its value from the selected
            // dropdown item through ParamValue below.
            m_ScreensaverStartCommandInfo           = new CommandInfoTimeInterval(        CreateProxyCommand(Command.SET_SCREENSAVER_START_TIME),"TIME",       "Start the screen saver on NAME INTEGER",         rb_ScreensaverTurnOn,    cb_ScreensaverStart);
            m_ScreensaverEnterCommandInfo           = new BaseCommandInfoSimple(          CreateProxyCommand(Command.SCREENSAVER_ENTER),                                                                                  "Activate the screen saver on NAME",              rb_ScreenSaverEnter);
            m_ScreensaverExitCommandInfo            = new BaseCommandInfoSimple(          CreateProxyCommand(Command.SCREENSAVER_EXIT),                                                                                   "Dismiss the screen saver on NAME",               rb_ScreenSaverExit);
            
            // Both auto-brightness infos wrap SET_ADAPTIVEBRIGHTNESS_ENABLED; only the fixed
            // IS_ENABLED value, "true" or "false", differs, so each radio button stands for one
            // fixed setting.
            m_EnableAutoBrightCommandInfo           = new BaseCommandInfoOneParam(        CreateProxyCommand(Command.SET_ADAPTIVEBRIGHTNESS_ENABLED),"IS_ENABLED", "true",  "Enable Autobrightness mode on NAME", rb_AutoBrightEnable);
            m_DisableAutoBrightCommandInfo          = new BaseCommandInfoOneParam(        CreateProxyCommand(Command.SET_ADAPTIVEBRIGHTNESS_ENABLED),"IS_ENABLED", "false", "Disable Autobrightness mode on NAME", rb_AutoBrightDisable);

            // Same pattern as auto-brightness: one command, with a fixed "true" here and "false"
            // in the next info.
            m_EnableProximitySensorCommandInfo      = new BaseCommandInfoOneParam(        CreateProxyCommand(Command.SET_PROXIMITY_SENSOR_ENABLED),
                                                                                                                                 "IS_ENABLED", "true",  "Enable the Proximity Sensor on NAME",   rb_ProximitySensorEnable );
            m_DisableProximitySensorCommandInfo = new BaseCommandInfoOneParam(        CreateProxyCommand(Command.SET_PROXIMITY_SENSOR_ENABLED),
                                                                                                                                 "IS_ENABLED", "false", "Disable the Proximity Sensor on NAME",  rb_ProximitySensorDisable);
            
            // Initialize Screensaver mode dropdown
            cb_ScreensaverModes.Items.Clear();
            cb_ScreensaverModes.Items.Add(new ScreensaverModeInfo("None"        ,"none"       ));
            cb_ScreensaverModes.Items.Add(new ScreensaverModeInfo("Blank"       ,"blank"      ));
            cb_ScreensaverModes.Items.Add(new ScreensaverModeInfo("Date and Time","dateandtime"));
            cb_ScreensaverModes.Items.Add(new ScreensaverModeInfo("Current Media","media"      ));
            cb_ScreensaverModes.Items.Add(new ScreensaverModeInfo("Photos"      ,"photos"     ));
            cb_ScreensaverModes.Items.Add(new ScreensaverModeInfo("Custom"      ,"custom"     ));
            // Selecting the first entry (None) gives ParamValue a selected item to read right
            // after load.
            cb_ScreensaverModes.SelectedIndex = 0;

            // Initialize Screensaver interval dropdown
            cb_ScreensaverStart.Items.Clear();
            // The second argument is the delay in seconds as text, for example "after 2 minutes"
            // maps to "120" (2 × 60); only the label appears in the list.
            cb_ScreensaverStart.Items.Add(new TimeInterval("after 15 seconds"  , "15"  ) );
            cb_ScreensaverStart.Items.Add(new TimeInterval("after 30 seconds"  , "30"  ) );
            cb_ScreensaverStart.Items.Add(new TimeInterval("after 45 seconds"  , "45"  ) );
            cb_ScreensaverStart.Items.Add(new TimeInterval("after 1 minute"    , "60"  ) );
            cb_ScreensaverStart.Items.Add(new TimeInterval("after 2 minutes"   , "120" ) );
            cb_ScreensaverStart.Items.Add(new TimeInterval("after 3 minutes"   , "180" ) );
            cb_ScreensaverStart.Items.Add(new TimeInterval("after 5 minutes"   , "300" ) );
            cb_ScreensaverStart.Items.Add(new TimeInterval("after 10 minutes"  , "600" ) );
            cb_ScreensaverStart.Items.Add(new TimeInterval("after 15 minutes"  , "900" ) );
            cb_ScreensaverStart.Items.Add(new TimeInterval("after 20 minutes"  , "1200") );
            cb_ScreensaverStart.Items.Add(new TimeInterval("after 25 minutes"  , "1500") );
            cb_ScreensaverStart.Items.Add(new TimeInterval("after 30 minutes"  , "1800") );
            cb_ScreensaverStart.Items.Add(new TimeInterval("after 45 minutes"  , "2700") );
            cb_ScreensaverStart.Items.Add(new TimeInterval("after 1 hour"      , "3600") );
            // The default is the first entry, 15 seconds, so the start-time info also has a
            // selection to read.
            cb_ScreensaverStart.SelectedIndex = 0;

            // Assign command info to Available Commands dictionary
            m_AllCommandsInfo[Command.SET_SCREENSAVER_MODE.ToString()]            = m_ScreensaverModeCommandInfo;
            // These keys are Command names, which equal the Tag strings the designer gives the
            // matching radio buttons and combo boxes; renaming one side breaks that match.
            m_AllCommandsInfo[Command.SET_SCREENSAVER_START_TIME.ToString()]      = m_ScreensaverStartCommandInfo;
            m_AllCommandsInfo[Command.SCREENSAVER_ENTER.ToString()]               = m_ScreensaverEnterCommandInfo;
            m_AllCommandsInfo[Command.SCREENSAVER_EXIT.ToString()]                = m_ScreensaverExitCommandInfo;
            
            // Assign commmand info to Autobright dictionary
            m_AllCommandsInfo["ENABLE_AUTOBRIGHT"] = m_EnableAutoBrightCommandInfo;  
            // A literal key is needed because both auto-brightness infos wrap the same Command, so
            // keying by its name would make this entry overwrite the enable entry.
            m_AllCommandsInfo["DISABLE_AUTOBRIGHT"] = m_DisableAutoBrightCommandInfo; 

            // Hide the Autobrightness radio buttons
            rb_AutoBrightEnable.Visible = false;
            // The auto-brightness entries stay registered in the table even though their buttons
            // are hidden.
            rb_AutoBrightDisable.Visible = false;

            // Assign commmand info to Proximity Sensor dictionary
            m_AllCommandsInfo["ENABLE_PROXIMITY_SENSOR" ]          = m_EnableProximitySensorCommandInfo;
            // As with auto-brightness, distinct literal keys keep the enable and disable entries
            // from colliding.
            m_AllCommandsInfo["DISABLE_PROXIMITY_SENSOR"]          = m_DisableProximitySensorCommandInfo;

            // Show the Proximity Sensor enable/disable radio buttons only if the device has one
            if (m_driver.HasProximitySensor)
            {
                rb_ProximitySensorEnable.Visible = true;
                rb_ProximitySensorDisable.Visible = true;
            }
            else
            {
                rb_ProximitySensorDisable.Visible = false;
                rb_ProximitySensorEnable.Visible  = false;
            }

            // Set the current command info to "set_screensaver_mode" in this case
            CurCommand = m_ScreensaverModeCommandInfo;

            // Set last, after every table entry and CurCommand are in place.
            m_InitializationComplete = true;
        }
		#endregion Load
		#region private methods
		private ProxyCommand CreateProxyCommand(Command InCommand) 
		{
			// Carries both the enum's integer value and its name, for example
			// Command.SCREENSAVER_EXIT yields the text "SCREENSAVER_EXIT".
			return new ProxyCommand((int)InCommand, InCommand.ToString());
		}

		#endregion

        /// <summary>
        /// InitializeComponent wires this to every radio button click and to both dropdowns'
        /// selection and focus events; it only forwards to the base class.
        /// </summary>
        protected override void RenewDisplay(Object sender, EventArgs e)
        {  
            base.RenewDisplay(sender, e);
        }

        /// <summary>
        /// When disposing explicitly, releases the designer container before calling the base
        /// Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gb_ScreenSaver = new System.Windows.Forms.GroupBox();
            this.rb_ScreenSaverExit = new System.Windows.Forms.RadioButton();
            this.rb_ScreenSaverEnter = new System.Windows.Forms.RadioButton();
            this.cb_ScreensaverStart = new System.Windows.Forms.ComboBox();
            this.cb_ScreensaverModes = new System.Windows.Forms.ComboBox();
            this.rb_ScreensaverTurnOn = new System.Windows.Forms.RadioButton();
            this.rb_ScreensaverMode = new System.Windows.Forms.RadioButton();
            this.rb_AutoBrightEnable = new System.Windows.Forms.RadioButton();
            this.rb_AutoBrightDisable = new System.Windows.Forms.RadioButton();
            this.rb_ProximitySensorEnable = new System.Windows.Forms.RadioButton();
            this.rb_ProximitySensorDisable = new System.Windows.Forms.RadioButton();
            this.gb_ScreenSaver.SuspendLayout();
            this.SuspendLayout();
            // 
            // gb_ScreenSaver
            // 
            this.gb_ScreenSaver.Controls.Add(this.rb_ScreenSaverExit);
            this.gb_ScreenSaver.Controls.Add(this.rb_ScreenSaverEnter);
            this.gb_ScreenSaver.Controls.Add(this.cb_ScreensaverStart);
            this.gb_ScreenSaver.Controls.Add(this.cb_ScreensaverModes);
            this.gb_ScreenSaver.Controls.Add(this.rb_ScreensaverTurnOn);
            this.gb_ScreenSaver.Controls.Add(this.rb_ScreensaverMode);
            this.gb_ScreenSaver.Location = new System.Drawing.Point(5, 5);
            this.gb_ScreenSaver.Margin = new System.Windows.Forms.Padding(4);
            this.gb_ScreenSaver.Name = "gb_ScreenSaver";
            this.gb_ScreenSaver.Padding = new System.Windows.Forms.Padding(4);
            this.gb_ScreenSaver.Size = new System.Drawing.Size(457, 181);
            this.gb_ScreenSaver.TabIndex = 0;
            this.gb_ScreenSaver.TabStop = false;
            this.gb_ScreenSaver.Text = "Screen Saver";
            // 
            // rb_ScreenSaverExit
            // 
            this.rb_ScreenSaverExit.AutoSize = true;
            this.rb_ScreenSaverExit.Location = new System.Drawing.Point(23, 142);
            this.rb_ScreenSaverExit.Margin = new System.Windows.Forms.Padding(4);
            this.rb_ScreenSaverExit.Name = "rb_ScreenSaverExit";
            this.rb_ScreenSaverExit.Size = new System.Drawing.Size(77, 21);
            this.rb_ScreenSaverExit.TabIndex = 5;
            this.rb_ScreenSaverExit.TabStop = true;
            this.rb_ScreenSaverExit.Tag = "SCREENSAVER_EXIT";
            this.rb_ScreenSaverExit.Text = "Dismiss";
            this.rb_ScreenSaverExit.UseVisualStyleBackColor = true;
            this.rb_ScreenSaverExit.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_ScreenSaverEnter
            // 
            this.rb_ScreenSaverEnter.AutoSize = true;
            this.rb_ScreenSaverEnter.Location = new System.Drawing.Point(23, 107);
            this.rb_ScreenSaverEnter.Margin = new System.Windows.Forms.Padding(4);
            this.rb_ScreenSaverEnter.Name = "rb_ScreenSaverEnter";
            this.rb_ScreenSaverEnter.Size = new System.Drawing.Size(79, 21);
            this.rb_ScreenSaverEnter.TabIndex = 4;
            this.rb_ScreenSaverEnter.TabStop = true;
            this.rb_ScreenSaverEnter.Tag = "SCREENSAVER_ENTER";
            this.rb_ScreenSaverEnter.Text = "Activate";
            this.rb_ScreenSaverEnter.UseVisualStyleBackColor = true;
            this.rb_ScreenSaverEnter.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // cb_ScreensaverStart
            // 
            this.cb_ScreensaverStart.FormattingEnabled = true;
            this.cb_ScreensaverStart.Location = new System.Drawing.Point(157, 73);
            this.cb_ScreensaverStart.Margin = new System.Windows.Forms.Padding(4);
            this.cb_ScreensaverStart.Name = "cb_ScreensaverStart";
            this.cb_ScreensaverStart.Size = new System.Drawing.Size(291, 24);
            this.cb_ScreensaverStart.TabIndex = 3;
            this.cb_ScreensaverStart.Tag = "SET_SCREENSAVER_START_TIME";
            this.cb_ScreensaverStart.SelectedValueChanged += new System.EventHandler(this.RenewDisplay);
            this.cb_ScreensaverStart.Enter += new System.EventHandler(this.RenewDisplay);
            // 
            // cb_ScreensaverModes
            // 
            this.cb_ScreensaverModes.FormattingEnabled = true;
            this.cb_ScreensaverModes.Location = new System.Drawing.Point(157, 38);
            this.cb_ScreensaverModes.Margin = new System.Windows.Forms.Padding(4);
            this.cb_ScreensaverModes.Name = "cb_ScreensaverModes";
            this.cb_ScreensaverModes.Size = new System.Drawing.Size(291, 24);
            this.cb_ScreensaverModes.TabIndex = 2;
            this.cb_ScreensaverModes.Tag = "SET_SCREENSAVER_MODE";
            this.cb_ScreensaverModes.SelectedValueChanged += new System.EventHandler(this.RenewDisplay);
            this.cb_ScreensaverModes.Enter += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_ScreensaverTurnOn
            // 
            this.rb_ScreensaverTurnOn.AutoSize = true;
            this.rb_ScreensaverTurnOn.Location = new System.Drawing.Point(23, 73);
            this.rb_ScreensaverTurnOn.Margin = new System.Windows.Forms.Padding(4);
            this.rb_ScreensaverTurnOn.Name = "rb_ScreensaverTurnOn";
            this.rb_ScreensaverTurnOn.Size = new System.Drawing.Size(86, 21);
            this.rb_ScreensaverTurnOn.TabIndex = 1;
            this.rb_ScreensaverTurnOn.TabStop = true;
            this.rb_ScreensaverTurnOn.Tag = "SET_SCREENSAVER_START_TIME";
            this.rb_ScreensaverTurnOn.Text = "Turn On:";
            this.rb_ScreensaverTurnOn.UseVisualStyleBackColor = true;
            this.rb_ScreensaverTurnOn.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_ScreensaverMode
            // 
            this.rb_ScreensaverMode.AutoSize = true;
            this.rb_ScreensaverMode.Location = new System.Drawing.Point(23, 38);
            this.rb_ScreensaverMode.Margin = new System.Windows.Forms.Padding(4);
            this.rb_ScreensaverMode.Name = "rb_ScreensaverMode";
            this.rb_ScreensaverMode.Size = new System.Drawing.Size(64, 21);
            this.rb_ScreensaverMode.TabIndex = 0;
            this.rb_ScreensaverMode.TabStop = true;
            this.rb_ScreensaverMode.Tag = "SET_SCREENSAVER_MODE";
            this.rb_ScreensaverMode.Text = "Mode";
            this.rb_ScreensaverMode.UseVisualStyleBackColor = true;
            this.rb_ScreensaverMode.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_AutoBrightEnable
            // 
            this.rb_AutoBrightEnable.AutoSize = true;
            this.rb_AutoBrightEnable.Location = new System.Drawing.Point(28, 209);
            this.rb_AutoBrightEnable.Name = "rb_AutoBrightEnable";
            this.rb_AutoBrightEnable.Size = new System.Drawing.Size(177, 21);
            this.rb_AutoBrightEnable.TabIndex = 1;
            this.rb_AutoBrightEnable.TabStop = true;
            this.rb_AutoBrightEnable.Tag = "ENABLE_AUTOBRIGHT";
            this.rb_AutoBrightEnable.Text = "Enable Auto Brightness";
            this.rb_AutoBrightEnable.UseVisualStyleBackColor = true;
            this.rb_AutoBrightEnable.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_AutoBrightDisable
            // 
            this.rb_AutoBrightDisable.AutoSize = true;
            this.rb_AutoBrightDisable.Location = new System.Drawing.Point(28, 246);
            this.rb_AutoBrightDisable.Name = "rb_AutoBrightDisable";
            this.rb_AutoBrightDisable.Size = new System.Drawing.Size(180, 21);
            this.rb_AutoBrightDisable.TabIndex = 2;
            this.rb_AutoBrightDisable.TabStop = true;
            this.rb_AutoBrightDisable.Tag = "DISABLE_AUTOBRIGHT";
            this.rb_AutoBrightDisable.Text = "Disable Auto Brightness";
            this.rb_AutoBrightDisable.UseVisualStyleBackColor = true;
            this.rb_AutoBrightDisable.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_ProximitySensorEnable
            // 
            this.rb_ProximitySensorEnable.AutoSize = true;
            this.rb_ProximitySensorEnable.Location = new System.Drawing.Point(28, 283);
            this.rb_ProximitySensorEnable.Name = "rb_ProximitySensorEnable";
            this.rb_ProximitySensorEnable.Size = new System.Drawing.Size(182, 21);
            this.rb_ProximitySensorEnable.TabIndex = 3;
            this.rb_ProximitySensorEnable.TabStop = true;
            this.rb_ProximitySensorEnable.Tag = "ENABLE_PROXIMITY_SENSOR";
            this.rb_ProximitySensorEnable.Text = "Enable Proximity Sensor";
            this.rb_ProximitySensorEnable.UseVisualStyleBackColor = true;
            this.rb_ProximitySensorEnable.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_ProximitySensorDisable
            // 
            this.rb_ProximitySensorDisable.AutoSize = true;
            this.rb_ProximitySensorDisable.Location = new System.Drawing.Point(28, 320);
            this.rb_ProximitySensorDisable.Name = "rb_ProximitySensorDisable";
            this.rb_ProximitySensorDisable.Size = new System.Drawing.Size(185, 21);
            this.rb_ProximitySensorDisable.TabIndex = 4;
            this.rb_ProximitySensorDisable.TabStop = true;
            this.rb_ProximitySensorDisable.Tag = "DISABLE_PROXIMITY_SENSOR";
            this.rb_ProximitySensorDisable.Text = "Disable Proximity Sensor";
            this.rb_ProximitySensorDisable.UseVisualStyleBackColor = true;
            this.rb_ProximitySensorDisable.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // CommandsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rb_ProximitySensorDisable);
            this.Controls.Add(this.rb_ProximitySensorEnable);
            this.Controls.Add(this.rb_AutoBrightDisable);
            this.Controls.Add(this.rb_AutoBrightEnable);
            this.Controls.Add(this.gb_ScreenSaver);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "CommandsControl";
            this.Size = new System.Drawing.Size(487, 461);
            this.Load += new System.EventHandler(this.CommandsControl_Load);
            this.gb_ScreenSaver.ResumeLayout(false);
            this.gb_ScreenSaver.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }

    /// <summary>
    /// Dropdown item pairing a label with a seconds value kept as a string; ToString returns the
    /// label so the ComboBox shows it, while Interval supplies the parameter text.
    /// </summary>
    public class TimeInterval
    {
        private readonly string m_IntervalString;
        private readonly string m_IntervalSeconds;
        public string Interval
        {
            get { return m_IntervalSeconds; }
        }
        //
        public TimeInterval(string IntervalString,string seconds)
        {
            m_IntervalString  = IntervalString;
            m_IntervalSeconds = seconds;
        }
        //
        public override string ToString() { return m_IntervalString;}
    }

    //
    // Commands classes
    //

    public class CommandInfoTimeInterval : BaseCommandInfoDropdown
    {
        public CommandInfoTimeInterval(ProxyCommand InCommand, string InParamName, string InDescription, RadioButton InMyRadioButton, ComboBox InMyComboBox)
            : base(InCommand, InParamName, InDescription, InMyRadioButton, InMyComboBox)
        { }
        /// <summary>
        /// Returns the selected TimeInterval's seconds string, for example "300" when "after 5
        /// minutes" is chosen; it expects the combo to hold only TimeInterval items.
        /// </summary>
        public override string ParamValue        
        { 
            get { return (m_MyComboBox.SelectedItem as TimeInterval ).Interval; }
        }

        /// <summary>
        /// The label of the selected item, so the text shown and the value sent both come from that
        /// entry.
        /// </summary>
        public override string ParamValueDisplay
        { 
            get { return (m_MyComboBox.SelectedItem as TimeInterval ).ToString();}
        }
    }

    /// <summary>
    /// Same label and parameter pairing as TimeInterval, for screensaver modes: for example "Date
    /// and Time" displays, and "dateandtime" is the parameter.
    /// </summary>
    public class ScreensaverModeInfo
    {
        readonly string m_ModeDisplayString;
        readonly string m_ModeParamString;
        public ScreensaverModeInfo(string ModeDisplayString,string ModeParamString)
        {
            m_ModeDisplayString = ModeDisplayString;
            m_ModeParamString   = ModeParamString;
        }

        public override string ToString() { return m_ModeDisplayString;}

        public string ParamString
        { 
            get { return m_ModeParamString;}
        }
    }

    public class CommandInfoScreensaverMode : BaseCommandInfoDropdown
    {
        public CommandInfoScreensaverMode(ProxyCommand InCommand, string InParamName, string InDescription, RadioButton InMyRadioButton, ComboBox InMyComboBox)
            : base(InCommand, InParamName, InDescription, InMyRadioButton, InMyComboBox)
        { }
        /// <summary>
        /// Returns the selected item's lower-case mode token rather than its display label.
        /// </summary>
        public override string ParamValue        
        { 
            get { return (m_MyComboBox.SelectedItem as ScreensaverModeInfo ).ParamString; }
        }

        public override string ParamValueDisplay
        { 
            get { return (m_MyComboBox.SelectedItem as ScreensaverModeInfo ).ToString();}
        }
    }
}
