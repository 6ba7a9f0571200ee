/*
 * Describes a television device to the designer and mirrors its live state. The constructor
 * registers the commands, conditionals, events, connections and two states it offers. XML pushed
 * in through OnDataFromDriver then updates power, input, volume and channel, and each setter
 * raises the matching .NET event so listeners see the change. The default input is fetched lazily
 * over DataToDriverEx on first read and written back the same way, with ID 0 marking it as unset.
 * Capability properties read boolean flags from the base class, and the designer controls are
 * built fresh from this instance on each request.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;


namespace tv
{
    /// <summary>
    /// Holds the last reported state in private fields that start at off, input 0, channel "1" and
    /// volume 90 until the first report arrives.
    /// </summary>
    public class Driver : ProxyBase
    {
        /// <summary>
        /// Fills the lists inherited from ProxyBase once per instance. The numeric ID passed to
        /// each item, not its position in the list, identifies it, so IDs may be listed out of
        /// numeric order.
        /// </summary>
        public Driver() : base( "11", "Television", "tv" )
        {
            // Starts with the ID 0 entry that DefaultInput treats as unset. It replaces the null
            // from the field initializer, since initializers run before this body.
            m_defaultInput = new DriverConnection(0, "not valid", ConnectionType.AUDIO_VIDEO, false);

#region //------------------------------------------ Commands. -------------------------------------------------------------
            // Command IDs cover 0 to 67, each exactly once. Each name is the Command enum member's
            // text, so renaming a member changes the stored name.
            Commands.Add( new DriverCommand( 0, Command.ON.ToString(), "Turn on the NAME" ) );
            Commands.Add( new DriverCommand( 1, Command.OFF.ToString(), "Turn off the NAME" ) );
            Commands.Add( new DriverCommand( 2, Command.MENU.ToString(), "Push the menu on the NAME" ) );
            Commands.Add( new DriverCommand( 3, Command.UP.ToString(), "Push the up on the NAME" ) );
            Commands.Add( new DriverCommand( 4, Command.DOWN.ToString(), "Push the down on the NAME" ) );
            Commands.Add( new DriverCommand( 5, Command.LEFT.ToString(), "Push the left on the NAME" ) );
            Commands.Add( new DriverCommand( 6, Command.RIGHT.ToString(), "Push the right on the NAME" ) );
            Commands.Add( new DriverCommand( 7, Command.ENTER.ToString(), "Push the enter on the NAME" ) );
            // Only the SET_ commands, whose text contains INTEGER, pass the extra true argument;
            // every other entry uses the three-argument constructor.
            Commands.Add( new DriverCommand( 8, Command.SET_VOLUME_LEVEL.ToString(), "Set volume level to INTEGER on the NAME", true ) );
            Commands.Add( new DriverCommand( 9, Command.START_VOL_UP.ToString(), "Start the volume up on the NAME" ) );
            Commands.Add( new DriverCommand( 10, Command.STOP_VOL_UP.ToString(), "Stop the volume up on theNAME" ) );
            Commands.Add( new DriverCommand( 11, Command.START_VOL_DOWN.ToString(), "Start the volume down on the NAME" ) );
            Commands.Add( new DriverCommand( 12, Command.STOP_VOL_DOWN.ToString(), "Stop the volume down on theNAME" ) );
            Commands.Add( new DriverCommand( 13, Command.PULSE_VOL_UP.ToString(), "Pulse the volume up on theNAME" ) );
            Commands.Add( new DriverCommand( 14, Command.PULSE_VOL_DOWN.ToString(), "Pulse the volume down on the NAME" ) );
            Commands.Add( new DriverCommand( 15, Command.SET_INPUT.ToString(), "Set input to INTEGER on the NAME", true ) );
            Commands.Add( new DriverCommand( 16, Command.INPUT_TOGGLE.ToString(), "Pulse the input on the NAME" ) );
            Commands.Add( new DriverCommand( 17, Command.MUTE_ON.ToString(), "Turn mute on the NAME" ) );
            Commands.Add( new DriverCommand( 18, Command.MUTE_OFF.ToString(), "Turn mute off the NAME" ) );
            Commands.Add( new DriverCommand( 19, Command.MUTE_TOGGLE.ToString(), "Turn mute toggle on the NAME" ) );
            Commands.Add( new DriverCommand( 20, Command.SET_CHANNEL.ToString(), "Set channel to INTEGER on the NAME", true ) );
            Commands.Add( new DriverCommand( 21, Command.START_CH_UP.ToString(), "Start the channel up on the NAME" ) );
            Commands.Add( new DriverCommand( 22, Command.STOP_CH_UP.ToString(), "Stop the channel up on the NAME" ) );
            Commands.Add( new DriverCommand( 23, Command.START_CH_DOWN.ToString(), "Start the channel down on the NAME" ) );
            Commands.Add( new DriverCommand( 24, Command.STOP_CH_DOWN.ToString(), "Stop the channel down on the NAME" ) );
            Commands.Add( new DriverCommand( 25, Command.PULSE_CH_UP.ToString(), "Pulse the channel up on theNAME" ) );
            Commands.Add( new DriverCommand( 26, Command.PULSE_CH_DOWN.ToString(), "Pulse the channel down on theNAME" ) );
            Commands.Add( new DriverCommand( 27, Command.TV_VIDEO.ToString(),  "Push the video on the NAME" ) );
            Commands.Add( new DriverCommand( 28, Command.INFO.ToString(), "Push the info on the NAME" ) );
            Commands.Add( new DriverCommand( 29, Command.CANCEL.ToString(), "Push the cancel on the NAME" ) );
            Commands.Add( new DriverCommand( 30, Command.RECALL.ToString(), "Push the recall on theNAME" ) );
            Commands.Add( new DriverCommand( 31, Command.NUMBER_0.ToString(), "Enter '0' on the NAME" ) );
            Commands.Add( new DriverCommand( 32, Command.NUMBER_1.ToString(), "Enter '1' on the NAME" ) );
            Commands.Add( new DriverCommand( 33, Command.NUMBER_2.ToString(), "Enter '2' on the NAME" ) );
            Commands.Add( new DriverCommand( 34, Command.NUMBER_3.ToString(), "Enter '3' on the NAME" ) );
            Commands.Add( new DriverCommand( 35, Command.NUMBER_4.ToString(), "Enter '4' on the NAME" ) );
            Commands.Add( new DriverCommand( 36, Command.NUMBER_5.ToString(), "Enter '5' on the NAME" ) );
            Commands.Add( new DriverCommand( 37, Command.NUMBER_6.ToString(), "Enter '6' on the NAME" ) );
            Commands.Add( new DriverCommand( 38, Command.NUMBER_7.ToString(), "Enter '7' on the NAME" ) );
            Commands.Add( new DriverCommand( 39, Command.NUMBER_8.ToString(), "Enter '8' on the NAME" ) );
            Commands.Add( new DriverCommand( 40, Command.NUMBER_9.ToString(), "Enter '9' on the NAME" ) );
            Commands.Add( new DriverCommand( 41, Command.SET_BASS_LEVEL.ToString(), "Set bass level to INTEGER on the NAME", true ) );
            Commands.Add( new DriverCommand( 42, Command.START_BASS_UP.ToString(), "Start the bass up on the NAME" ) );
            Commands.Add( new DriverCommand( 43, Command.STOP_BASS_UP.ToString(), "Stop the bass up on theNAME" ) );
            Commands.Add( new DriverCommand( 45, Command.START_BASS_DOWN.ToString(), "Start the bass down on the NAME" ) );
            Commands.Add( new DriverCommand( 46, Command.STOP_BASS_DOWN.ToString(), "Stop the bass down on theNAME" ) );
            Commands.Add( new DriverCommand( 44, Command.PULSE_BASS_UP.ToString(), "Pulse the bass up on theNAME" ) );
            Commands.Add( new DriverCommand( 47, Command.PULSE_BASS_DOWN.ToString(), "Pulse the bass down on the NAME" ) );
            Commands.Add( new DriverCommand( 48, Command.SET_TREBLE_LEVEL.ToString(), "Set treble level to INTEGER on the NAME", true ) );
            Commands.Add( new DriverCommand( 49, Command.START_TREBLE_UP.ToString(), "Start the treble up on the NAME" ) );
            Commands.Add( new DriverCommand( 50, Command.STOP_TREBLE_UP.ToString(), "Stop the treble up on theNAME" ) );
            Commands.Add( new DriverCommand( 52, Command.START_TREBLE_DOWN.ToString(), "Start the treble down on the NAME" ) );
            Commands.Add( new DriverCommand( 53, Command.STOP_TREBLE_DOWN.ToString(), "Stop the treble down on theNAME" ) );
            Commands.Add( new DriverCommand( 51, Command.PULSE_TREBLE_UP.ToString(), "Pulse the treble up on theNAME" ) );
            Commands.Add( new DriverCommand( 54, Command.PULSE_TREBLE_DOWN.ToString(), "Pulse the treble down on the NAME" ) );
            Commands.Add( new DriverCommand( 55, Command.SET_BALANCE.ToString(), "Set balance to INTEGER on the NAME", true ) );
            Commands.Add( new DriverCommand( 56, Command.START_BALANCE_UP.ToString(), "Start the balance up on the NAME" ) );
            Commands.Add( new DriverCommand( 57, Command.STOP_BALANCE_UP.ToString(), "Stop the balance up on theNAME" ) );
            Commands.Add( new DriverCommand( 59, Command.START_BALANCE_DOWN.ToString(), "Start the balance down on the NAME" ) );
            Commands.Add( new DriverCommand( 60, Command.STOP_BALANCE_DOWN.ToString(), "Stop the balance down on theNAME" ) );
            Commands.Add( new DriverCommand( 58, Command.PULSE_BALANCE_UP.ToString(), "Pulse the balance up on theNAME" ) );
            Commands.Add( new DriverCommand( 61, Command.PULSE_BALANCE_DOWN.ToString(), "Pulse the balance down on the NAME" ) );
            Commands.Add( new DriverCommand( 62, Command.LOUDNESS_ON.ToString(), "Turn loudness on the NAME" ) );
            Commands.Add( new DriverCommand( 63, Command.LOUDNESS_OFF.ToString(), "Turn loudness off the NAME" ) );
            Commands.Add( new DriverCommand( 64, Command.LOUDNESS_TOGGLE.ToString(), "Turn loudness toggle on the NAME" ) );
            Commands.Add( new DriverCommand( 65, Command.HYPHEN.ToString(), "Push the hyphen on the NAME" ) );
            Commands.Add( new DriverCommand( 66, Command.STAR.ToString(), "Push the star on the NAME" ) );
            Commands.Add( new DriverCommand( 67, Command.POUND.ToString(), "Push the pound on the NAME" ) );
#endregion

#region //------------------------------------------ Conditionals. -----------------------------------------------------
            // Conditionals use IDs 0 to 10 in list order, each named by its Conditional enum
            // member.
            Conditionals.Add( new DriverConditional( 0, Conditional.IS_ON.ToString(), "the NAME is on" ) );
            Conditionals.Add( new DriverConditional( 1, Conditional.IS_OFF.ToString(), "the NAME is off" ) );
            Conditionals.Add( new DriverConditional( 2, Conditional.LAST_CHANNEL.ToString(), "the last channel is LOGIC INTEGER on the NAME" ) );
            Conditionals.Add( new DriverConditional( 3, Conditional.CURRENT_VOLUME_LEVEL.ToString(),  "the current volume level is LOGIC INTEGERon the NAME" ) );
            Conditionals.Add( new DriverConditional( 4, Conditional.CURRENT_INPUT.ToString(), "the current input is INTEGERon theNAME" ) );
            Conditionals.Add( new DriverConditional( 5, Conditional.CURRENT_BASS_LEVEL.ToString(), "the current bass level is LOGIC INTEGERon the NAME" ) );
            Conditionals.Add( new DriverConditional( 6, Conditional.CURRENT_TREBLE_LEVEL.ToString(),  "the current treble level is LOGIC INTEGERon the NAME" ) );
            Conditionals.Add( new DriverConditional( 7, Conditional.CURRENT_BALANCE.ToString(),  "the current balance is LOGIC INTEGERon the NAME" ) );
            Conditionals.Add( new DriverConditional( 8, Conditional.IS_LOUDNESS.ToString(), "the current loudness is INTEGERon the NAME" ) );
            Conditionals.Add( new DriverConditional( 9, Conditional.IS_MUTE.ToString(), "the current mute is INTEGERon the NAME" ) );
            Conditionals.Add( new DriverConditional( 10, Conditional.IS_MUTE_OFF.ToString(), "the current mute is INTEGERon the NAME" ) );
#endregion

#region //------------------------------------------ Events. -----------------------------------------------------
            // Event IDs are set by hand: they skip 3, 4 and 6, use 100 for the audio parameter
            // event, and are not listed in numeric order.
            Events.Add( new DriverEvent( 1, "On", "When NAME turns on" ) );
            Events.Add( new DriverEvent( 2, "Off", "When NAME turns off" ) );
            Events.Add( new DriverEvent( 7, "Channel Changed", "When NAME channel changes" ) );
            Events.Add( new DriverEvent( 8, "Input Changed", "When NAME input changes" ) );
            Events.Add( new DriverEvent( 5, "Volume Level Changed", "When NAME volume changes" ) );
            Events.Add( new DriverEvent( 9, "Bass Level Changed", "When NAME bass changes" ) );
            Events.Add( new DriverEvent( 10, "Treble Level Changed", "When NAME treble changes" ) );
            Events.Add( new DriverEvent( 11, "Balance Level Changed", "When NAME balance changes" ) );
            Events.Add( new DriverEvent( 12, "Loudness Changed", "When NAME loudness changes" ) );
            Events.Add( new DriverEvent( 100, "Audio Parameter Changed", "When NAME audio parameter changes" ) );
            Events.Add( new DriverEvent( 13, "Mute Changed", "When NAME mute changes" ) );
#endregion

#region //------------------------------------------ Connections. ------------------------------------------------------
            // The connections carry IDs 5001 and 7000 to 7002; only the first passes true as its
            // fourth argument.
            Connections.Add( new DriverConnection( 5001, "TV", 2, true, "TV" ) );
            Connections.Add( new DriverConnection( 7000, "Video Only Input Selection", 7, false, "VIDEO_SELECTION" ) );
            Connections.Add( new DriverConnection( 7001, "Audio Only Input Selection", 7, false, "AUDIO_SELECTION" ) );
            Connections.Add(new DriverConnection(7002, "Audio Only Volume", 7, false, "AUDIO_VOLUME"));
#endregion

#region //------------------------------------------- States. ------------------------------------------------------------
            // State IDs 1 and 2 are the values PowerState passes to SetState for on and off.
            States.Add( new DriverState( 1, "ON" ) );
            States.Add( new DriverState( 2, "OFF" ) );
#endregion

            // Starts in state 2 (off), matching the power flag m_on, so the first power report
            // that differs from it moves this state.
            SetState(2);
        }

        /// <summary>
        /// Asks the driver for its stored default input and, when the reply names one of the
        /// audio-video inputs, makes that input m_defaultInput. Every early return and every caught
        /// exception leaves m_defaultInput as it was. For a reply containing &lt;defaultinput
        /// idbinding="5"/&gt; at any depth, newInputId becomes 5 and the input whose ID is 5 is
        /// kept; if no input has that ID, nothing changes.
        /// </summary>
        private void GetDefaultInput()
        {
            int newInputId = -1;

            try
            {
                DriverCommand fromDriver = new DriverCommand("GET_DEFAULT_INPUT", "");
                string result = DataToDriverEx(fromDriver.Data);

                // A null or empty reply means no default is reported, so the ID 0 entry stays.
                if (string.IsNullOrEmpty(result))
                {
                    return;
                }

                XmlDocument resultDoc = new XmlDocument();
                resultDoc.LoadXml(result);

                XmlNode valueNode = resultDoc.SelectSingleNode("//defaultinput");

                if (valueNode == null)
                {
                    return;
                }

                // XmlConvert.ToInt32 parses in invariant form, so "5" works. A missing attribute
                // makes Value throw on a null reference, and text such as "five" throws a format
                // error; both fall into the catch below.
                newInputId = XmlConvert.ToInt32(valueNode.Attributes["idbinding"].Value);

                // A reported -1 is handled the same as no reply.
                if (newInputId == -1)
                {
                    return;
                }
            }
            catch (Exception) { return; }

            // This lookup runs outside the try, so an exception from GetInputs reaches the caller.
            // The first input whose ID matches wins.
            foreach (DriverConnection current in GetInputs(ConnectionType.AUDIO_VIDEO))
            {
                if (current.ID == newInputId)
                {
                    m_defaultInput = current;
                    return;
                }
            }
        }

        /// <summary>
        /// Returns the default input's name for display, or "Not Set" while its ID is still 0.
        /// </summary>
        public string DefaultInput
        {
            get
            {
                // While the ID is 0, every read sends a new GET_DEFAULT_INPUT request, so the
                // value is fetched lazily and asked for again until the driver reports one.
                if (m_defaultInput.ID == 0)
                {
                    GetDefaultInput();
                }

                // Checked a second time because GetDefaultInput may have left the ID 0 entry in
                // place.
                if (m_defaultInput.ID == 0)
                {
                    return "Not Set";
                }

                return m_defaultInput.Name;
            }
            set
            {
                // Assigning the name already held sends nothing to the driver.
                if (value == m_defaultInput.Name)
                {
                    return;
                }

                // Without either the discrete or the toad input select capability, a new name is
                // dropped and m_defaultInput keeps its value.
                if (DiscreteInputSelect || ToadInputSelect)
                {
                    // The loop does not stop at a match: each input with this name is stored and
                    // sent in turn, so with duplicate names the last one stays. A name that
                    // matches no input changes nothing.
                    foreach (DriverConnection current in GetInputs(ConnectionType.AUDIO_VIDEO))
                    {
                        if (current.Name == value)
                        {
                            m_defaultInput = current;
                            SetDefaultInput(current.ID);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Puts back the ID 0 entry, which makes the next DefaultInput read query the driver again,
        /// and sends SET_DEFAULT_INPUT with BINDING_ID 0.
        /// </summary>
        public void ClearDefaultInput()
        {
            m_defaultInput = new DriverConnection(0, "not valid", ConnectionType.AUDIO_VIDEO, false);
            SetDefaultInput(0);
        }

        /// <summary>
        /// Builds a SET_DEFAULT_INPUT command carrying a BINDING_ID parameter and sends it; the
        /// reply string from DataToDriverEx is not read.
        /// </summary>
        private void SetDefaultInput( int bindingId )
        {
            DriverCommand toDriver = new DriverCommand( "SET_DEFAULT_INPUT", "" );
            toDriver.AddStaticParameter("BINDING_ID", bindingId );
            DataToDriverEx(toDriver.Data);
        }

        /// <summary>
        /// These are raised from the state setters below only when at least one handler is
        /// attached, since an event with no subscribers is null.
        /// </summary>
        public event EventHandlerPowerChanged PowerChanged;
        public event EventHandlerInputChanged InputChanged;
        public event EventHandlerChannelChanged ChannelChanged;
        public event EventHandlerVolume OnEvent;

        /// <summary>
        /// The channel is kept as text and compared with ordinal string equality, so "01" arriving
        /// after "1" counts as a change and raises ChannelChanged("01").
        /// </summary>
        public string ChannelState
        {
            get { return m_channelStr; }
            set
            {
                if( value != m_channelStr )
                {
                    m_channelStr = value;
                    if( ChannelChanged != null )
                    {
                        ChannelChanged( m_channelStr);
                    }
                }
            }
        }

        public int VolumeState
        {
            get { return m_volume; }
            // This setter has no equality check: a report of 90 while m_volume is already 90 still
            // raises OnEvent with VOLUME_LEVEL_CHANGED and 90.
            set
            {
                m_volume = value;
                if( OnEvent != null )
                {
                    OnEvent( Event.VOLUME_LEVEL_CHANGED, m_volume);
                }
            }
        }

        public int CurrentInput
        {
            get { return m_input; }
            set
            {
                // Negative values and repeats are ignored. From input 3, a report of -1 or 3
                // leaves m_input alone and raises nothing, while 4 stores 4 and raises
                // InputChanged(4).
                if( value != m_input && 0 <= value )
                {
                    m_input = value;
                    if( InputChanged != null )
                    {
                        InputChanged( m_input);
                    }
                }
            }
        }

        /// <summary>
        /// Each capability flag is true only when the key exists and its text parses as true.
        /// HasCapability runs first, so GetCapability is never read for a missing key.
        /// Boolean.Parse accepts "true" or "True", but other text such as "1" throws a
        /// FormatException.
        /// </summary>
        public bool DiscreteVolume
        {
            get { return HasCapability( "has_discrete_volume_control" ) && Boolean.Parse( GetCapability("has_discrete_volume_control")); }
        }

        public bool UpDownVolume
        {
            get { return HasCapability( "has_up_down_volume_control" ) && Boolean.Parse( GetCapability( "has_up_down_volume_control" )); }
        }

        /// <summary>
        /// DefaultInput's setter acts only when this flag or ToadInputSelect is true.
        /// </summary>
        public bool DiscreteInputSelect
        {
            get { return HasCapability( "has_discrete_input_select" ) && Boolean.Parse( GetCapability( "has_discrete_input_select" )); }
        }

        public bool ToadInputSelect
        {
            get { return HasCapability( "has_toad_input_select" ) && Boolean.Parse( GetCapability( "has_toad_input_select" )); }
        }

        public bool DiscreteChannelSelect
        {
            get { return HasCapability( "has_discrete_channel_select" ) && Boolean.Parse( GetCapability( "has_discrete_channel_select" )); }
        }

        public bool ChannelUpDown
        {
            get { return HasCapability( "has_channel_up_down" ) && Boolean.Parse( GetCapability( "has_channel_up_down" )); }
        }

        public bool DiscreteBass
        {
            get { return HasCapability( "has_discrete_bass_control" ) && Boolean.Parse( GetCapability( "has_discrete_bass_control" )); }
        }

        public bool BassUpDown
        {
            get { return HasCapability( "has_up_down_bass_control" ) && Boolean.Parse( GetCapability( "has_up_down_bass_control" )); }
        }

        public bool DiscreteTreble
        {
            get { return HasCapability( "has_discrete_treble_control" ) && Boolean.Parse( GetCapability( "has_discrete_treble_control" )); }
        }

        public bool TrebleUpDown
        {
            get { return HasCapability( "has_up_down_treble_control" ) && Boolean.Parse( GetCapability( "has_up_down_treble_control" )); }
        }

        public bool DiscreteBalance
        {
            get { return HasCapability( "has_discrete_balance_control" ) && Boolean.Parse( GetCapability( "has_discrete_balance_control" )); }
        }

        public bool BalanceUpDown
        {
            get { return HasCapability( "has_up_down_balance_control" ) && Boolean.Parse( GetCapability( "has_up_down_balance_control" )); }
        }

        public bool DiscreteLoudness
        {
            get { return HasCapability( "has_discrete_loudness_control" ) && Boolean.Parse( GetCapability( "has_discrete_loudness_control" )); }
        }

        public bool ToggleLoudness
        {
            get { return HasCapability( "has_toggle_loudness_control" ) && Boolean.Parse( GetCapability( "has_toggle_loudness_control" )); }
        }

        public bool DiscreteMute
        {
            get { return HasCapability( "has_discrete_mute_control" ) && Boolean.Parse( GetCapability( "has_discrete_mute_control" )); }
        }

        public bool ToggleMute
        {
            get { return HasCapability( "has_toggle_mute_control" ) && Boolean.Parse( GetCapability( "has_toggle_mute_control" )); }
        }

        public bool HasAudio
        {
            get { return HasCapability("has_audio") && Boolean.Parse(GetCapability("has_audio")); }
        }

        public bool PowerState
        {
            get { return m_on; }
            set
            {
                // Only a real change moves the state and raises PowerChanged. SetState runs before
                // the event, so handlers already see state 1 for on or 2 for off.
                if( value != m_on )
                {
                    m_on = value;
                    if( m_on )
                    {
                        SetState(1);
                    }
                    else
                    {
                        SetState(2);
                    }
                    if( PowerChanged != null )
                    {
                        PowerChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Reads up to four optional elements from a pushed XML message, each found at any depth,
        /// and routes them through the property setters so their change checks and events apply.
        /// They are handled in the order power, input, volume, channel. Because one try covers all
        /// four, a value that fails to parse skips the ones after it in that message, while those
        /// before it keep their update.
        /// </summary>
        public override void OnDataFromDriver(string xml)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml( xml);
                
                XmlNode changedNode = doc.SelectSingleNode( "//powerstate");
                if( changedNode != null )
                {
                    // The element's inner markup is parsed as is, so it must be text such as
                    // "true" or "False".
                    PowerState = Boolean.Parse(changedNode.InnerXml);
                }
                
                changedNode = doc.SelectSingleNode( "//current_input");
                if( changedNode != null )
                {
                    // Convert.ToInt32 accepts surrounding whitespace, so " 3 " becomes 3; a
                    // negative number is then dropped by CurrentInput.
                    CurrentInput = Convert.ToInt32( changedNode.InnerXml);
                }
                
                changedNode = doc.SelectSingleNode( "//volume_level");
                if( changedNode != null )
                {
                    VolumeState = Convert.ToInt32( changedNode.InnerXml);
                }
                
                changedNode = doc.SelectSingleNode( "//last_channel_string");
                if( changedNode != null )
                {
                    // Passed on as raw text, so a value such as "5-1" is kept exactly as written.
                    ChannelState = changedNode.InnerXml;
                }
            }
            catch (Exception ex)
            {
                string s = ex.Message;
            }
        }

        /// <summary>
        /// Each control property builds a new control bound to this driver on every read, so
        /// callers get a separate instance each time.
        /// </summary>
        public override System.Windows.Forms.Control ControlControl
        {
            get { return( new ControlControl( this ) ); }
        }

        public override System.Windows.Forms.Control IconControl
        {
            get { return( new IconControl( this ) ); }
        }

        public override System.Windows.Forms.Control CommandsControl
        {
            get { return( new CommandsControl( this ) ); }
        }

        public override System.Windows.Forms.Control ConditionalsControl
        {
            get { return( new ConditionalsControl( this, CodeItemType.CONDITIONAL ) ); }
        }

        public override System.Windows.Forms.Control PropertiesControl
        {
            get { return( new PropertiesControl( this ) ); }
        }

        /// <summary>
        /// Loops reuse the conditionals control and are told apart only by CodeItemType.LOOP.
        /// </summary>
        public override System.Windows.Forms.Control LoopsControl
        {
            get { return( new ConditionalsControl( this, CodeItemType.LOOP ) ); }
        }

        public override System.Windows.Forms.Control EventsControl
        {
            get { return( new EventsControl( this ) ); }
        }

        /// <summary>
        /// Starting at 0 means a first report of input 0 raises no InputChanged.
        /// </summary>
        private int m_input = 0;
        private bool m_on = false;
        /// <summary>
        /// Starting at "1" means a first report of "1" raises no ChannelChanged.
        /// </summary>
        private string m_channelStr = "1";
        /// <summary>
        /// VolumeState returns 90 until the driver reports a level.
        /// </summary>
        private int m_volume = 90;
        /// <summary>
        /// The constructor body replaces this null with the ID 0 entry.
        /// </summary>
        private DriverConnection m_defaultInput = null;
    }
}
