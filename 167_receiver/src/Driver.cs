/*
 * Describes a receiver to the designer framework and relays its state. The constructor registers
 * fixed commands, conditionals, two events and four connections. EnsureInputsLoaded later adds
 * output and input events, with IDs built from connection IDs, and builds one OutputConnectionInfo
 * per audio output. The capability properties read string capabilities from the base class and
 * parse them as booleans. XML from the driver, whether pushed to OnDataFromDriver or returned to
 * GetOutputProperties, becomes PowerState changes and InputOutputChanged, VolumeOutputChanged and
 * SurroundOutputChanged notifications. OutputInfoArray stays null, and OutputCount stays zero,
 * until EnsureInputsLoaded has run.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace receiver
{
	public class Driver: ProxyBase
	{
		/// <summary>
		/// Registers the static parts of the driver. The trailing true goes only to the set-level,
		/// loudness on/off, set-input and set-surround commands; what it means is left to
		/// DriverCommand. Per-output and per-input events cannot be built here because they depend
		/// on connections, so EnsureInputsLoaded adds them later.
		/// </summary>
		public Driver() : base("12", "Receiver", "receiver")
		{
			// Maps input name to its DriverConnection, kept in key order by SortedList. Only
			// EnsureInputsLoaded fills it; Inputs and HasMultipleInputs read it.
			m_inputs = new SortedList();
			m_inputs.Clear();
			Commands.Add(new DriverCommand((int)Command.SET_VOLUME_LEVEL, Command.SET_VOLUME_LEVEL.ToString(),
				"Set the volume to INTEGER on the NAME",true));
			Commands.Add( new DriverCommand((int)Command.START_VOL_UP, Command.START_VOL_UP.ToString(),
				"Start the volume up on the NAME") );
			Commands.Add( new DriverCommand((int)Command.STOP_VOL_UP, Command.STOP_VOL_UP.ToString(),
				"Stop the volume up on the NAME") );
			Commands.Add( new DriverCommand((int)Command.START_VOL_DOWN, Command.START_VOL_DOWN.ToString(),
				"Start the volume down on the NAME") );
			Commands.Add( new DriverCommand((int)Command.STOP_VOL_DOWN, Command.STOP_VOL_DOWN.ToString(),
				"Stop the volume down on the NAME") );
			Commands.Add( new DriverCommand((int)Command.PULSE_VOL_UP, Command.PULSE_VOL_UP.ToString(),
				"Pulse the volume up on the NAME") );
			Commands.Add( new DriverCommand((int)Command.PULSE_VOL_DOWN, Command.PULSE_VOL_DOWN.ToString(),
				"Pulse the volume down on the NAME") );
			Commands.Add(new DriverCommand((int)Command.SET_BASS_LEVEL, Command.SET_BASS_LEVEL.ToString(),
				"Set bass to INTEGER on the NAME" ,true));
			Commands.Add( new DriverCommand((int)Command.START_BASS_UP, Command.START_BASS_UP.ToString(),
				"Start the bass up on the NAME") );
			Commands.Add( new DriverCommand((int)Command.STOP_BASS_UP, Command.STOP_BASS_UP.ToString(),
				"Stop the bass up on the NAME") );
			Commands.Add( new DriverCommand((int)Command.START_BASS_DOWN, Command.START_BASS_DOWN.ToString(),
				"Start the bass down on the NAME") );
			Commands.Add( new DriverCommand((int)Command.STOP_BASS_DOWN, Command.STOP_BASS_DOWN.ToString(),
				"Stop the bass down on the NAME") );
			Commands.Add( new DriverCommand((int)Command.PULSE_BASS_UP, Command.PULSE_BASS_UP.ToString(),
				"Pulse the bass up on the NAME") );
			Commands.Add( new DriverCommand((int)Command.PULSE_BASS_DOWN, Command.PULSE_BASS_DOWN.ToString(),
				"Pulse the bass down on the NAME") );
			Commands.Add(new DriverCommand((int)Command.SET_TREBLE_LEVEL, Command.SET_TREBLE_LEVEL.ToString(),
				"Set treble to INTEGER on the NAME" ,true));
			Commands.Add( new DriverCommand((int)Command.START_TREBLE_UP, Command.START_TREBLE_UP.ToString(),
				"Start the treble up on the NAME") );
			Commands.Add( new DriverCommand((int)Command.STOP_TREBLE_UP, Command.STOP_TREBLE_UP.ToString(),
				"Stop the treble up on the NAME") );
			Commands.Add( new DriverCommand((int)Command.START_TREBLE_DOWN, Command.START_TREBLE_DOWN.ToString(),
				"Start the treble down on the NAME") );
			Commands.Add( new DriverCommand((int)Command.STOP_TREBLE_DOWN, Command.STOP_TREBLE_DOWN.ToString(),
				"Stop the treble down on the NAME") );
			Commands.Add( new DriverCommand((int)Command.PULSE_TREBLE_UP, Command.PULSE_TREBLE_UP.ToString(),
				"Pulse the treble up on the NAME") );
			Commands.Add( new DriverCommand((int)Command.PULSE_TREBLE_DOWN, Command.PULSE_TREBLE_DOWN.ToString(),
				"Pulse the treble down on the NAME") );
			Commands.Add(new DriverCommand((int)Command.SET_BALANCE, Command.SET_BALANCE.ToString(),
				"Set balance to INTEGER on the NAME" ,true));
			Commands.Add( new DriverCommand((int)Command.START_BALANCE_UP, Command.START_BALANCE_UP.ToString(),
				"Start the balance up on the NAME") );
			Commands.Add( new DriverCommand((int)Command.STOP_BALANCE_UP, Command.STOP_BALANCE_UP.ToString(),
				"Stop the balance up on the NAME") );
			Commands.Add( new DriverCommand((int)Command.START_BALANCE_DOWN, Command.START_BALANCE_DOWN.ToString(),
				"Start the balance down on the NAME") );
			Commands.Add( new DriverCommand((int)Command.STOP_BALANCE_DOWN, Command.STOP_BALANCE_DOWN.ToString(),
				"Stop the balance down on the NAME") );
			Commands.Add( new DriverCommand((int)Command.PULSE_BALANCE_UP, Command.PULSE_BALANCE_UP.ToString(),
				"Pulse the balance up on the NAME") );
			Commands.Add( new DriverCommand((int)Command.PULSE_BALANCE_DOWN, Command.PULSE_BALANCE_DOWN.ToString(),
				"Pulse the balance down on the NAME") );
			Commands.Add( new DriverCommand((int)Command.LOUDNESS_ON, Command.LOUDNESS_ON.ToString(),
				"Set loudness ON on the NAME" ,true));
			Commands.Add( new DriverCommand((int)Command.LOUDNESS_OFF, Command.LOUDNESS_OFF.ToString(),
				"Set loudness OFF on the NAME" ,true));
			Commands.Add( new DriverCommand((int)Command.LOUDNESS_TOGGLE, Command.LOUDNESS_TOGGLE.ToString(),
				"Toggle loudness on the NAME"));
			Commands.Add( new DriverCommand((int)Command.ON, Command.ON.ToString(),
				"Turn On the NAME" ));
			Commands.Add( new DriverCommand((int)Command.OFF, Command.OFF.ToString(),
				"Turn Off the NAME" ));
			Commands.Add( new DriverCommand((int)Command.SET_INPUT, Command.SET_INPUT.ToString(),
				"Set Input to INTEGER on the NAME" ,true));
			Commands.Add( new DriverCommand((int)Command.INPUT_TOGGLE, Command.INPUT_TOGGLE.ToString(),
				"Pulse the NAME input" ));

			//added for surrounds
			Commands.Add( new DriverCommand((int)Command.SET_SURROUND_MODE, Command.SET_SURROUND_MODE.ToString(),
				"Set surround sound mode to INTEGER on the NAME" ,true));
			Commands.Add( new DriverCommand((int)Command.PULSE_SUR_UP, Command.PULSE_SUR_UP.ToString(),
				"Pulse the surround sound mode up on the NAME" ));
			//end added for surrounds

			Commands.Add( new DriverCommand( (int)Command.MUTE_ON, Command.MUTE_ON.ToString(),
				"Push the Mute On on the NAME" ));
			Commands.Add( new DriverCommand( (int)Command.MUTE_OFF, Command.MUTE_OFF.ToString(),
				"Push the Mute Off on the NAME" ));
			Commands.Add( new DriverCommand( (int)Command.MUTE_TOGGLE, Command.MUTE_TOGGLE.ToString(),
				"Push the Mute Toggle on the NAME" ));
			Commands.Add( new DriverCommand( (int)Command.NUMBER_0, Command.NUMBER_0.ToString(),
				"Enter '0' on the NAME" ));
			Commands.Add( new DriverCommand( (int)Command.NUMBER_1, Command.NUMBER_1.ToString(),
				"Enter '1' on the NAME" ));
			Commands.Add( new DriverCommand( (int)Command.NUMBER_2, Command.NUMBER_2.ToString(),
				"Enter '2' on the NAME" ));
			Commands.Add( new DriverCommand( (int)Command.NUMBER_3, Command.NUMBER_3.ToString(),
				"Enter '3' on the NAME" ));
			Commands.Add( new DriverCommand( (int)Command.NUMBER_4, Command.NUMBER_4.ToString(),
				"Enter '4' on the NAME" ));
			Commands.Add( new DriverCommand( (int)Command.NUMBER_5, Command.NUMBER_5.ToString(),
				"Enter '5' on the NAME" ));
			Commands.Add( new DriverCommand( (int)Command.NUMBER_6, Command.NUMBER_6.ToString(),
				"Enter '6' on the NAME" ));
			Commands.Add( new DriverCommand( (int)Command.NUMBER_7, Command.NUMBER_7.ToString(),
				"Enter '7' on the NAME" ));
			Commands.Add( new DriverCommand( (int)Command.NUMBER_8, Command.NUMBER_8.ToString(),
				"Enter '8' on the NAME" ));
			Commands.Add(new DriverCommand((int)Command.NUMBER_9, Command.NUMBER_9.ToString(),
				"Enter '9' on the NAME"));
			Commands.Add(new DriverCommand( (int)Command.DASH, Command.DASH.ToString(),
				"Enter '-' on the NAME" ));
			Commands.Add( new DriverCommand( (int)Command.STAR, Command.STAR.ToString(),
				"Enter '*' on the NAME" ));
			Commands.Add( new DriverCommand( (int)Command.POUND, Command.POUND.ToString(),
				"Enter '#' on the NAME" ));
			Conditionals.Add( new DriverConditional( (int)Conditional.IS_ON, Conditional.IS_ON.ToString(),
				"the NAME is On" ));
			Conditionals.Add( new DriverConditional( (int)Conditional.IS_OFF, Conditional.IS_OFF.ToString(),
				"the NAME is Off" ));
			Conditionals.Add( new DriverConditional( (int)Conditional.CURRENT_INPUT, Conditional.CURRENT_INPUT.ToString(),
				"the current input on NAME is INTEGER" ));
			Conditionals.Add( new DriverConditional( (int)Conditional.CURRENT_OUTPUT_VOLUME_LEVEL, Conditional.CURRENT_OUTPUT_VOLUME_LEVEL.ToString(),
				"the current output volume on NAME is LOGIC INTEGER" ));
			Conditionals.Add( new DriverConditional( (int)Conditional.CURRENT_SURROUND_MODE, Conditional.CURRENT_SURROUND_MODE.ToString(),
				"the current surround on NAME is INTEGER" ));
			Conditionals.Add( new DriverConditional( (int)Conditional.CURRENT_BASS_LEVEL, Conditional.CURRENT_BASS_LEVEL.ToString(),
				"the current bass on NAME is LOGIC INTEGER" ));
			Conditionals.Add( new DriverConditional( (int)Conditional.CURRENT_TREBLE_LEVEL, Conditional.CURRENT_TREBLE_LEVEL.ToString(),
				"the current treble on NAME is LOGIC INTEGER" ));
			Conditionals.Add( new DriverConditional( (int)Conditional.CURRENT_BALANCE, Conditional.CURRENT_BALANCE.ToString(),
				"the current balance on NAME is LOGIC INTEGER" ));
			Conditionals.Add( new DriverConditional( (int)Conditional.IS_LOUDNESS, Conditional.IS_LOUDNESS.ToString(),
				"the current loudness is INTEGERon the NAME" ));
			Conditionals.Add( new DriverConditional( (int)Conditional.IS_MUTE, Conditional.IS_MUTE.ToString(),
				"the current mute is INTEGERon the NAME" ));
			// These two events use fixed IDs from the Event enum. The events added in
			// EnsureInputsLoaded use computed IDs of 500 and up.
			Events.Add( new DriverEvent( (int)Event.ON, "On", "When NAME turns On") );
			Events.Add( new DriverEvent( (int)Event.OFF, "Off", "When NAME turns Off") );
			Connections.Add( new DriverConnection( (int)ProxyConnection.RECEIVER, "Receiver",
				2, true, "RECEIVER") );
			Connections.Add( new DriverConnection( (int)RoomConnection.VIDEO_SELECTION,
				"Video Only Input Selection", 7, false, "VIDEO_SELECTION" ) );
			Connections.Add( new DriverConnection( (int)RoomConnection.AUDIO_SELECTION,
				"Audio Only Input Selection", 7, false, "AUDIO_SELECTION" ) );
			Connections.Add( new DriverConnection( (int)RoomConnection.AUDIO_VOLUME,
				"Audio Only Volume", 7, false, "AUDIO_VOLUME" ) );
			// Null is the signal EnsureInputsLoaded tests to decide whether the output array must
			// still be built.
			OutputInfoArray = null;
		}

		/// <summary>
		/// Runs in two guarded phases, each at most once per instance: building OutputInfoArray
		/// while it is null, then adding input events while m_InputsLoaded is false. The array size
		/// comes from the audio_provider_count capability, not from the connection list. Extra
		/// slots keep a null AudioConnection, and extra connections beyond the count are ignored.
		/// </summary>
		public void EnsureInputsLoaded()
		{
			if ( OutputInfoArray == null )
			{
				ArrayList list = GetOutputs( ConnectionType.AUDIO );
				// Slot order in OutputInfoArray follows this comparer, not the order in which
				// GetOutputs returned the connections.
				list.Sort( new DriverConnectionIDComparer() );

				// Copies the capability once, so later changes to the capability do not resize the
				// array.
				m_OutputCount = AudioOutputCount;
				OutputInfoArray = new OutputConnectionInfo[OutputCount];
				for ( int index = 0; index < OutputCount; index++ )
				{
					OutputInfoArray[index] = new OutputConnectionInfo();
					if ( index < list.Count )
					{
						OutputInfoArray[index].AudioConnection = list[index] as DriverConnection;

						int offset;
						// The last three decimal digits of the connection ID select the output's
						// event IDs. For example, ID 2003 gives output 3 and the events 603
						// (volume), 1103 (mute) and 503 (surround).
						int outputNumber = OutputInfoArray[index].AudioConnection.ID % 1000;
						offset = outputNumber + 600;
						// The Contains checks keep repeated or overlapping connections from
						// registering the same event ID twice.
						if ( !Events.Contains( offset ) )
						{
							Events.Add( new DriverEvent( offset, "VOLUME_LEVEL_CHANGED",
								"When volume level changes on " + OutputInfoArray[index].AudioConnection+"" ) );
						}
						offset = outputNumber + 1100;
						if ( !Events.Contains( offset ) )
						{
							Events.Add( new DriverEvent( offset, "MUTE_CHANGED",
								"When mute state changes on " + OutputInfoArray[index].AudioConnection+"" ) );
						}
						offset = outputNumber + 500;
						if ( !Events.Contains( offset ) )
						{
							Events.Add( new DriverEvent( offset, "SURROUND_MODE_CHANGED",
								"When surround mode changes on " + OutputInfoArray[index].AudioConnection+"" ) );
						}
					}
				}
			}
			// The flag is set even when discrete input select is not supported. Input events are
			// therefore never added on a later call, even if the capability changes.
			if ( !m_InputsLoaded )
			{	// events for each input selection item on the audio and video connections...
				if ( CanDiscreteInputSelect )
				{
					ArrayList inputList = GetInputs( ConnectionType.AUDIO );
					inputList.AddRange( GetInputs( ConnectionType.VIDEO ) );

					// gives a list of inputs to select from
					foreach ( DriverConnection input in inputList )
					{
						// Relies on the first phase having built OutputInfoArray. Slots without an
						// audio connection are skipped.
						foreach ( OutputConnectionInfo info in OutputInfoArray )
						{
							if ( info.AudioConnection != null )
							{
								int outputNumber = info.AudioConnection.ID % 1000;
								int inputNumber = input.ID % 1000;
								// Each input gets one event per output. For example, output 3 and
								// input ID 1012 give 1500 + 300 + 12 = 1812.
								int offset = 1500 + (outputNumber * 100) + inputNumber;
								if ( !Events.Contains( offset ) )
								{
									Events.Add( new DriverEvent( offset, "Input Changed",
										"When input on " + info.AudioConnection + " changes to " + input.Name ) );
									// An entry is written only when its event is newly added.
									// Inputs that share a name overwrite one another, so the last
									// one written wins.
									m_inputs[(Object) input.Name] = (Object) input;
								}
							}
						}
					}
				}
				m_InputsLoaded = true;
			}
		}

		public int AudioOutputCount
		{
			get
			{
				// A missing capability counts as zero outputs. A non-numeric value makes
				// Convert.ToInt32 throw a FormatException.
				string capability = GetCapability( "audio_provider_count" );
				if ( capability == null ) return 0;
				return Convert.ToInt32( capability );
			}
		}

		public string GetOutputName( int OutputIndex )
		{
			// Before EnsureInputsLoaded, OutputCount is 0, so every non-negative index returns an
			// empty string. A loaded slot with no audio or video connection returns null.
			if ( OutputIndex >= OutputCount ) return "";
			return OutputInfoArray[OutputIndex].OutputName;
		}

		public int OutputCount
		{
			get { return m_OutputCount; }
			// Changing the count does not resize OutputInfoArray, so GetOutputName depends on the
			// two staying in step.
			set { m_OutputCount = value; }
		}

		public bool HasMultipleInputs
		{
			// True only once EnsureInputsLoaded has added at least one input event, which needs
			// discrete input select, one output with an audio connection and one input.
			get { return m_inputs.Count > 0; }
		}

		public SortedList Inputs
		{
			get { return m_inputs; }
		}

		public bool PowerState
		{
			get { return m_on; }
			set
			{
				// PowerChanged fires only on a real change; setting the current value again is
				// silent.
				if ( value != m_on )
				{
					m_on = value;
					if ( PowerChanged != null ) PowerChanged();
				}
			}
		}

		public void SetInputOutput( int input, int output )
		{
			// Negative input or output numbers are dropped without notice. Handlers run
			// synchronously on the caller's thread.
			if ( ( input >= 0 ) && ( output >= 0 ) ) if ( InputOutputChanged != null ) InputOutputChanged( input, output );
		}

		public void SetVolumeOutput( int volume, int output )
		{
			if ( ( volume >= 0 ) && ( output >= 0 ) ) if ( VolumeOutputChanged != null ) VolumeOutputChanged( volume, output );
		}

		//added for surrounds
		public void SetSurroundOutput( int surround, int output )
		{
			if ( ( surround >= 0 ) && ( output >= 0 ) ) if ( SurroundOutputChanged != null ) SurroundOutputChanged( surround, output );
		}

		/// <summary>
		/// Asks the driver for one output's properties and applies the reply: powerstate goes
		/// through the PowerState setter, and input goes through SetInputOutput for that output. An
		/// empty reply changes nothing. There is no try/catch here, so malformed XML or non-numeric
		/// text throws to the caller.
		/// </summary>
		public void GetOutputProperties( int output )
		{
			if ( output >= 0 )
			{
				// The parameter is typed VT_INT, with the output number passed as its decimal
				// text.
				DriverCommand command = new DriverCommand("GET_PROPERTIES");
				command.AddStaticParameter( "OUTPUT", "VT_INT", output.ToString() );

				// send the command and check the results...
				string data = DataToDriverEx( command.Data );
				if ( !data.Equals( "" ) )
				{
					// parse the return string...
					XmlDocument doc = new XmlDocument();
					doc.LoadXml( data );

					// The // path searches the whole reply and takes the first match at any depth.
					XmlNode node = doc.SelectSingleNode( "//powerstate" );
					if (node != null)
					{
                        // bool.Parse accepts true or false regardless of case and throws on
                        // anything else.
                        PowerState = bool.Parse(node.InnerText);
					}

					node = doc.SelectSingleNode( "//input" );
					if (node != null)
					{
                        SetInputOutput(Convert.ToInt32(node.InnerText), output);
					}
				}
			}
		}

		public bool CanDiscreteVol
		{
			// HasCapability short-circuits, so a missing capability reads as false without
			// parsing. A present value other than true or false, ignoring case, makes
			// Boolean.Parse throw. Every Can property below follows the same pattern.
			get { return HasCapability( "has_discrete_volume_control" ) && Boolean.Parse( GetCapability( "has_discrete_volume_control" )); }
		}

		public bool CanUpDown
		{
			get { return HasCapability( "has_up_down_volume_control" ) && Boolean.Parse( GetCapability( "has_up_down_volume_control" )); }
		}

		public bool CanDiscreteInputSelect
		{
			get { return HasCapability( "has_discrete_input_select" ) && Boolean.Parse( GetCapability( "has_discrete_input_select" )); }
		}

		public bool CanToadInputSelect
		{
			get { return HasCapability( "has_toad_input_select" ) && Boolean.Parse( GetCapability( "has_toad_input_select" )); }
		}

		public bool CanDiscreteBassControl
		{
			get { return HasCapability( "has_discrete_bass_control" ) && Boolean.Parse( GetCapability( "has_discrete_bass_control" )); }
		}

		public bool CanUpDownBassControl
		{
			get { return HasCapability( "has_up_down_bass_control" ) && Boolean.Parse( GetCapability( "has_up_down_bass_control" )); }
		}

		public bool CanDiscreteTrebleControl
		{
			get { return HasCapability( "has_discrete_treble_control" ) && Boolean.Parse( GetCapability( "has_discrete_treble_control" )); }
		}

		public bool CanUpDownTrebleControl
		{
			get { return HasCapability( "has_up_down_treble_control" ) && Boolean.Parse( GetCapability( "has_up_down_treble_control" )); }
		}

		public bool CanDiscreteBalanceControl
		{
			get { return HasCapability( "has_discrete_balance_control" ) && Boolean.Parse( GetCapability( "has_discrete_balance_control" )); }
		}

		public bool CanUpDownBalanceControl
		{
			get { return HasCapability( "has_up_down_balance_control" ) && Boolean.Parse( GetCapability( "has_up_down_balance_control" )); }
		}

		public bool CanDiscreteLoudnessControl
		{
			get { return HasCapability( "has_discrete_loudness_control" ) && Boolean.Parse( GetCapability( "has_discrete_loudness_control" )); }
		}

		public bool CanToggleLoudnessControl
		{
			get { return HasCapability( "has_toggle_loudness_control" ) && Boolean.Parse( GetCapability( "has_toggle_loudness_control" )); }
		}

		public bool CanDiscreteMuteControl
		{
			get { return HasCapability( "has_discrete_mute_control" ) && Boolean.Parse( GetCapability( "has_discrete_mute_control" )); }
		}

		public bool CanToggleMuteControl
		{
			get { return HasCapability( "has_toggle_mute_control" ) && Boolean.Parse( GetCapability( "has_toggle_mute_control" )); }
		}

		//added for surrounds
		public bool CanDiscreteSurroundSelect
		{
			get { return HasCapability( "has_discrete_surround_mode_select" ) && Boolean.Parse( GetCapability( "has_discrete_surround_mode_select" )); }
		}
		public bool CanToadSurroundSelect
		{
			get { return HasCapability( "has_toad_surround_mode_select" ) && Boolean.Parse( GetCapability( "has_toad_surround_mode_select" )); }
		}
		//end added for surrounds

		public override void OnDataFromDriver( string xml )
		{
			// The empty catch swallows any parse or conversion error. Steps that ran before the
			// failure stay applied; for example, PowerState may already be updated when a bad
			// input value aborts the rest.
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.LoadXml( xml );
				// All pushed input, volume and surround updates are reported against output 1,
				// whatever the message holds.
				int output = 1;  // we only care about output 1

				// power state
				XmlNode powerstate = doc.SelectSingleNode("//powerstate");
				if (powerstate != null)
				{
					PowerState = Boolean.Parse(powerstate.InnerXml);
				}
				// input_changed - use it to set input on output 1
				XmlNode input_changed = doc.SelectSingleNode( "//input_changed" );
				if (input_changed != null)
				{
					// Because the path starts with //, the search begins at the document root. It
					// returns the first input element anywhere in the message, not only one inside
					// input_changed; the volume and surround lookups below behave the same way.
					XmlNode input = input_changed.SelectSingleNode("//input");
					if (input != null)
					{
                        SetInputOutput(Convert.ToInt32(input.InnerXml), output);
					}
				}

				// volume_changed
				XmlNode volume_changed = doc.SelectSingleNode( "//volume_changed" );
				if (volume_changed != null)
				{
					XmlNode volume = volume_changed.SelectSingleNode("//volume");
					if (volume != null)
					{
						SetVolumeOutput(Convert.ToInt32(volume.InnerXml), output);
					}
				}

				// surround_changed
				XmlNode surround_changed = doc.SelectSingleNode( "//surround_changed" );
				if (surround_changed != null)
				{
					XmlNode surround = surround_changed.SelectSingleNode("//surround");
					if (surround != null)
					{
						SetSurroundOutput(Convert.ToInt32(surround.InnerXml), output);
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Each getter builds a new control on every read, passing this driver in.
		/// </summary>
		public override System.Windows.Forms.Control ControlControl			{ get { return new ControlControl( this );			} }
		public override System.Windows.Forms.Control IconControl			{ get { return new IconControl( this );			} }
		public override System.Windows.Forms.Control CommandsControl		{ get { return new CommandsControl( this );		} }
		public override System.Windows.Forms.Control ConditionalsControl	{ get { return new ConditionalsControl( this, CodeItemType.Conditional );	} }
		public override System.Windows.Forms.Control LoopsControl			{ get { return new ConditionalsControl( this, CodeItemType.Loop );		} }
		public override System.Windows.Forms.Control EventsControl			{ get { return new EventsControl( this );		} }

		/// <summary>
		/// Raised only from PowerState, SetInputOutput, SetVolumeOutput and SetSurroundOutput.
		/// </summary>
		public event EventHandlerPowerChanged PowerChanged;
		public event EventHandlerInputOutputChanged InputOutputChanged;
		public event EventHandlerVolumeOutputChanged VolumeOutputChanged;
		public event EventHandlerSurroundOutputChanged SurroundOutputChanged;

		/// <summary>
		/// Public and null until EnsureInputsLoaded builds it, with one slot per audio output.
		/// </summary>
		public OutputConnectionInfo[] OutputInfoArray;

		private int m_OutputCount;

		/// <summary>
		/// Returned by OutputConnectionInfo's AudioBinding and VideoBinding when the matching
		/// connection is null.
		/// </summary>
		public const int INVALID_BINDING_ID = -1;
		private bool m_on;
		private SortedList m_inputs;
		/// <summary>
		/// Defaults to false, so the first call to EnsureInputsLoaded runs the input phase.
		/// </summary>
		private bool m_InputsLoaded;
	}
}
