using System;
using System.Collections;
using System.Xml;
using System.Collections.Generic;
using System.Windows.Forms;

using Quasario;
using Quasario.Designer.Interfaces;
using Quasario.Common;
using Quasario.Common.Driver;

namespace tuner
{
#if TUNER_SHORT_ENUM_REPEATS // Left out: shorter repeats of Command and Conditional in DriverTypes.cs, which are built.
	public enum Command
	{
		SET_INPUT,
		INPUT_TOGGLE,
		SET_CHANNEL,
		START_CH_UP,
		PULSE_CH_UP,
		STOP_CH_UP,
		START_CH_DOWN,
		STOP_CH_DOWN,
		PULSE_CH_DOWN,
		SCAN_FWD,
		SCAN_REV,
		PRESET_UP,
		PRESET_DOWN
	}

	public enum Conditional
	{
		IS_ON,
		IS_OFF
	}
#endif

	public enum State
	{
		ON,
		OFF
	}

    #region Driver

    public class Driver : ProxyBase
	{
        /// <summary>
        /// FM values use the scaled-down units of the device reports, such as 87.5 for a reported
        /// 8750.
        /// </summary>
        public const decimal c_FMChannelMin = 87.5M;
        public const decimal c_FMChannelMax = 107.9M;
        public const decimal c_FMChannelInc = 0.2M;
        public const decimal c_FMChannelDef = 96.3M;
        public const decimal c_AMChannelMin = 520;
        public const decimal c_AMChannelMax = 1710;
        public const decimal c_AMChannelInc = 10;
        public const decimal c_AMChannelDef = 1100;
        public const decimal c_XMChannelMin = 0;
        public const decimal c_XMChannelMax = 255;
        public const decimal c_XMChannelInc = 1;
        public const decimal c_XMChannelDef = 1;
        public const decimal c_DefaultChannelMin = 1;
        public const decimal c_DefaultChannelMax = 10000;
        public const decimal c_DefaultChannelInc = 1;
        public const decimal c_DefaultChannelDef = 1;
        /// <summary>
        /// Returned for channel, min and max when no input is current. 0 is also a valid XM
        /// channel.
        /// </summary>
        public const decimal c_BogusChannel = 0;

        public Hashtable m_Inputs;

        bool m_on;

        DriverConnectionInfo m_CurrentInputConnection;

        public event EventHandlerPowerChanged PowerChanged;
        public event EventHandlerChannelChanged ChannelChanged;
        public event EventHandlerInputChanged InputChanged;
        public event EventHandlerIncrementChanged IncrementChanged;

		public Driver()
            : base("23", "Tuner", "tuner")
		{
			Commands.Add( new DriverCommand(Command.SET_INPUT.ToString(), "Set input to INTEGER on the NAME") );
            Commands.Add( new DriverCommand(Command.INPUT_TOGGLE.ToString(), "Toggles input on the NAME") );
			Commands.Add( new DriverCommand(Command.SET_CHANNEL.ToString(), "Set channel to INTEGER on the NAME") );
			Commands.Add( new DriverCommand(Command.START_CH_UP.ToString(), "Set input to INTEGER on the NAME") );
			Commands.Add( new DriverCommand(Command.PULSE_CH_UP.ToString(), "Set input to INTEGER on the NAME") );
			Commands.Add( new DriverCommand(Command.STOP_CH_UP.ToString(), "Set input to INTEGER on the NAME") );
			Commands.Add( new DriverCommand(Command.START_CH_DOWN.ToString(), "Set input to INTEGER on the NAME") );
			Commands.Add( new DriverCommand(Command.STOP_CH_DOWN.ToString(), "Set input to INTEGER on the NAME") );
			Commands.Add( new DriverCommand(Command.PULSE_CH_DOWN.ToString(), "Set input to INTEGER on the NAME") );
			Commands.Add( new DriverCommand(Command.SCAN_FWD.ToString(), "Set input to INTEGER on the NAME") );
			Commands.Add( new DriverCommand(Command.SCAN_REV.ToString(), "Set input to INTEGER on the NAME") );
            Commands.Add( new DriverCommand(Command.PRESET_UP.ToString(), "Set preset up one on the NAME") );
            Commands.Add( new DriverCommand(Command.PRESET_DOWN.ToString(), "Set preset down one on the NAME") );

            Conditionals.Add(new DriverConditional(Conditional.IS_ON.ToString(), "NAME is on"));
            Conditionals.Add(new DriverConditional(Conditional.IS_OFF.ToString(), "NAME is off"));

            // note that these are offset by 1
            States.Add(new DriverState((int)State.ON + 1,  "ON"));
            States.Add(new DriverState((int)State.OFF + 1, "OFF"));

			m_Inputs = new Hashtable();

            // set initial state
            SetState((int)State.OFF+1);

		}


        /// <summary>
        /// Rebuilds the input table from audio connections, then combo connections. It keeps only
        /// audio consumers and the first entry per ID, makes the first kept input current without
        /// sending SET_INPUT, and then sends GET_PROPERTIES.
        /// </summary>
        public void CheckInitialization()
		{
			m_Inputs.Clear();

			// get audio and combo consumers (inputs) first
            DriverConnectionInfo initial_input          = null;
			ArrayList            audio_connections      = GetInputs(ConnectionType.AUDIO);

			audio_connections.AddRange(GetInputs(ConnectionType.COMBO));

			foreach(DriverConnection connection in audio_connections)
			{
				if(connection.IsAudio() && connection.Consumer == true)
					if(!m_Inputs.ContainsKey(connection.ID))
                    {
                        DriverConnectionInfo temp = new DriverConnectionInfo(connection);
                        m_Inputs[temp.ID] = temp;
                        if (initial_input == null)
                            initial_input = temp;
                    }
			}

            // With no audio consumers, the current input is left as it was.
            if( m_Inputs.Count > 0 )
            {
                SetCurrentInput(initial_input, false);
            }

            DriverCommand getC = new DriverCommand(0, "GET_PROPERTIES", "Get Properties", true);
            DataToDriver(getC.Data);

            return;
		}

		/// <summary>
		/// Expects CurrentInput to be set. Sends SET_INPUT with the current input's connection ID
		/// as the INPUT parameter.
		/// </summary>
		private void SendCurrentInput()
		{
            DriverCommand cmd  = Commands[Command.SET_INPUT.ToString()];
    				
            if( cmd != null )
            {
                cmd.AddStaticParameter("INPUT", "INT", CurrentInput.ID.ToString());
                DataToDriver(cmd.Data);
            }
		}

        #region Interesting Tuner States

        /// <summary>
        /// BAND_UNKNOWN unless the device reports discrete input select, an input is current, and
        /// that input has an AM, FM or XM class.
        /// </summary>
        public BandTypes CurrentBandType
        {
            get
            {
                BandTypes result = BandTypes.BAND_UNKNOWN;

                if (DiscreteInputSelect == true && m_CurrentInputConnection != null)
                {
                    if (m_CurrentInputConnection.IsAM == true)
                        result = BandTypes.BAND_AM;
                    else if (m_CurrentInputConnection.IsFM == true)
                        result = BandTypes.BAND_FM;
                    else if (m_CurrentInputConnection.IsXM == true)
                        result = BandTypes.BAND_XM;
                }

                return result;
            }
        }

        public bool PowerState
        {
            get
            {
                return m_on;
            }
            set
            {
                // Acts only on a change. m_on starts false, matching the OFF state set by the
                // constructor.
                if (value != m_on)
                {
                    m_on = value;
                    // State IDs are the enum value plus one, as registered in the constructor.
                    SetState(((bool)m_on == true) ? ((int)State.ON + 1) : ((int)State.OFF + 1));

                    if (PowerChanged != null)
                        PowerChanged.Invoke();
                }
            }
        }

		/*************************************************
		/ \brief Current channel
		 *
		 * Current channel
		 *************************************************/
		public decimal CurrentChannel
		{
            // With no current input this reads 0, which is c_BogusChannel. The setter then does
            // nothing and raises no event.
            get { return (CurrentInput != null) ? CurrentInput.CurrentChannel : c_BogusChannel;  }
            set { if( CurrentInput != null )
                {
                        CurrentInput.CurrentChannel = value;
                
                        if( ChannelChanged != null )
                            ChannelChanged.Invoke();
                }
            }
		}

        /*************************************************
        / \brief ChannelMax
         *
         * max channel allowed
         *************************************************/
        public decimal ChannelMax
        {
            get { return (CurrentInput != null) ? CurrentInput.ChannelMax : c_BogusChannel; }
        }

        /*************************************************
        / \brief ChannelMin
         *
         * min channel allowed
         *************************************************/
        public decimal ChannelMin
        {
            get { return (CurrentInput != null) ? CurrentInput.ChannelMin : c_BogusChannel; }
        }

        /*************************************************
        / \brief Increment
         *
         * Current channel increment value
         *************************************************/
        public decimal Increment
        {
            // Reads 0 with no current input. The setter changes the current input's step and
            // raises IncrementChanged.
            get { return (CurrentInput != null) ? CurrentInput.ChannelInc : 0; }

            set { if( CurrentInput != null )
                    {
                        CurrentInput.ChannelInc = value;

                        if( IncrementChanged != null )
                            IncrementChanged.Invoke();
                    }
                }
        }

        /// <summary>
        /// Passing the current input again does nothing. Otherwise SET_INPUT goes out, if asked
        /// for, before InputChanged is raised.
        /// </summary>
        public void SetCurrentInput(DriverConnectionInfo NewInput, bool TellDriver)
        {
            if (m_CurrentInputConnection != NewInput)
            {
                m_CurrentInputConnection = NewInput;
                if (TellDriver == true)
                    SendCurrentInput();

                if (InputChanged != null)
                    InputChanged.Invoke();
            }
        }

        public DriverConnectionInfo CurrentInput
        {
            get { return m_CurrentInputConnection; }
        }

        /*************************************************
        / \brief CanTuneUpDown
         *
         * Can tune up and down by increments
         *************************************************/
        public bool CanTuneUpDown
        {
   			get { return GetBoolCap("has_tune_up_down");  }
		}

        /*************************************************
        / \brief CanSearchUpDown
         *
         * Can search frequencies up and down continiously
         *************************************************/
        public bool CanSearchUpDown
        {
            get { return GetBoolCap("has_search_up_down"); }
        }
        /*************************************************
        / \brief PresetCount
         *
         * Number of supported presets
         *************************************************/
        public int PresetCount
        {
            get { return GetIntCap("preset_count"); }
        }

        /*************************************************
        / \brief CanSelectPreset
         *
         * Can select discrete presets
         *************************************************/
        public bool CanSelectPreset
        {
            // Needs both the capability and a preset count above zero.
            get { return GetBoolCap("has_discrete_preset") && PresetCount > 0 ; }
        }

        /*************************************************
        / \brief CanPresetUpDown
         *
         * proceed up and down through the presets
         *************************************************/
        public bool CanPresetUpDown
        {
            get { return GetBoolCap("has_preset_up_down"); }
        }

        public bool DiscreteInputSelect
        {
            get { return GetBoolCap("has_discrete_input_select"); }
        }

        public bool ToadInputSelect
        {
            get { return GetBoolCap("has_toad_input_select"); }
        }

        public bool DiscreteChannelSelect
        {
            get { return GetBoolCap("has_discrete_channel_select"); }
        }

        /*************************************************
        / \brief GetBoolCap
         *
         * query driver for a bool capibility. return false
         * if it has not been initialized yet.
         *************************************************/
        bool GetBoolCap(string CapName)
        {
            // A missing capability reads false. A present one that is not "true" or "false" makes
            // bool.Parse throw FormatException.
            return (HasCapability(CapName)) ? bool.Parse(GetCapability(CapName)) : false;
        }

        /*************************************************
        / \brief GetIntCap
         *
         * Get integer capibility, 0 if it has not finished
         * its initialization sequence yet
         *************************************************/
        int GetIntCap(string CapName)
        {
            // A missing capability reads 0. A non-numeric value makes int.Parse throw.
            return (HasCapability(CapName)) ? int.Parse(GetCapability(CapName)) : 0;
        }
        #endregion

		/// <summary>
		/// Applies a current_state report: power first, then the input with its range and spacing,
		/// then the last channel. Every element is optional.
		/// </summary>
		public override void OnDataFromDriver(string xml)
		{
            // Reports are applied one at a time under this lock.
            lock (this)
            {
                // A parse error abandons the rest of the report, and values already applied stay
                // applied.
                try
                {
                    XmlDocument xd = new XmlDocument();
                    xd.LoadXml(xml);
                    XmlNode child = xd.SelectSingleNode("current_state");

                    if (child != null)
                    {
                        XmlNode power = child.SelectSingleNode("power_state");
                        XmlNode input = child.SelectSingleNode("current_input");
                        XmlNode min = child.SelectSingleNode("min_channel");
                        XmlNode max = child.SelectSingleNode("max_channel");
                        XmlNode spacing = child.SelectSingleNode("channel_spacing");
                        XmlNode channel = child.SelectSingleNode("last_channel");

                        // first, do all the interesting-state stuff, so we can set
                        // our gui captured states correctly, then do the input
                        // because the channel number is sent after the input number.
                        if (power != null) PowerState = bool.Parse(power.InnerXml);
                        if (input != null)
                        {
                            // m_Inputs is keyed by connection ID. An unknown ID gives null from
                            // the Hashtable, and then min, max and spacing are dropped too.
                            DriverConnectionInfo defaultInput = m_Inputs[int.Parse(input.InnerXml)] as DriverConnectionInfo;
                            if (defaultInput != null)
                            {
                                if (min != null)
                                {
                                    decimal temp = decimal.Parse(min.InnerXml);

                                    // Like the spacing below, FM limits come 100 times larger, so
                                    // 8750 becomes 87.5.
                                    if (defaultInput.IsFM == true)
                                        temp /= 100;

                                    defaultInput.ChannelMin = temp;
                                }

                                if (max != null)
                                {
                                    decimal temp = decimal.Parse(max.InnerXml);

                                    if (defaultInput.IsFM == true)
                                        temp /= 100;

                                    defaultInput.ChannelMax = temp;
                                }

                                if (spacing != null)
                                {
                                    decimal temp = decimal.Parse(spacing.InnerXml);

                                    if (defaultInput.IsFM == true)
                                        temp /= 100;	// FM reports 100x its value, fix it

                                    defaultInput.ChannelInc = temp;

                                    // Decimal places follow the spacing: 10 gives 0, an FM spacing
                                    // of 20 becomes 0.2 and gives 1, and 0.05 gives 2.
                                    if (temp >= (decimal)1.0)
                                        defaultInput.DecimalPlaces = 0;
                                    else if (temp >= (decimal)0.10)
                                        defaultInput.DecimalPlaces = 1;
                                    else
                                        defaultInput.DecimalPlaces = 2;

                                    Increment = temp;
                                }

                                SetCurrentInput(defaultInput, false);
                            }
                        }

                        if (channel != null)
                        {
                            decimal temp = decimal.Parse(channel.InnerXml);

                            // CurrentBandType reads the input chosen above, so the input must be
                            // applied before the channel. Without the has_discrete_input_select
                            // capability the band is unknown and no FM scaling happens.
                            if (CurrentBandType == BandTypes.BAND_FM)
                            {
                                // FM channels arrive scaled: values above 5000 are hundredths and
                                // the rest are tenths, so 10110 becomes 101.1 and 963 becomes
                                // 96.3.
                                if (temp > new decimal(5000))
                                    temp /= new decimal(100);
                                else
                                    temp /= new decimal(10);
                            }

                            // The input ignores values outside its ChannelMin..ChannelMax, which
                            // is why min and max are applied first. ChannelChanged is still
                            // raised.
                            CurrentChannel = temp;
                        }
                    }
                }
                catch (Exception e)
                {
                    String message = e.Message;
                }

            }
		}

		/// <summary>
		/// Each read builds a new control bound to this driver.
		/// </summary>
		public override Control ControlControl
		{
			get {return new ControlControl(this);}
		}

		public override Control CommandsControl
		{
			get {return new CommandsControl(this);}
		}

		public override Control ConditionalsControl
		{
			get {return new ConditionalsControl(this, CodeItemType.Conditional);}
		}

		public override Control LoopsControl
		{
			get {return new ConditionalsControl(this, CodeItemType.Loop);}
		}

		public override Control IconControl
		{
			get {return new IconControl(this);}
		}
		
		public override Control EventsControl
		{
			get {return new EventsControl(this);}
		}
		
	}
	#endregion
}
