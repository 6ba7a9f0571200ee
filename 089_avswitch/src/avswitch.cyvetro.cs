/*
 * A proxy for an audio/video switch driver that builds sorted tables of the driver's audio and
 * video inputs and outputs, registers events for each output and input, and caches each output's
 * current routing and audio levels from XML status messages. CheckInitialization builds the tables
 * through EnsureInfoArrayValid, then queries every output and the maximum bound index. The replies
 * are handled by OnDataFromDriver, which updates OutputInfoArray and raises UpdateDisplay,
 * OutputStatusChanged and UpdateMaxBoundIndex. The capability properties turn optional capability
 * strings into flags and ranges, with fixed defaults when a capability is absent. Most getters
 * index the tables directly, so the tables must be built first.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Xml;
using System.Xml.XPath;

using Quasario.Client;
using Quasario.Common;

using Quasario.Designer.Interfaces;

using Quasario.Common.Driver;

namespace avswitch
{
	public partial class Driver : ProxyBase
	{
		/// <summary>
		/// Returned by the count properties when a capability is absent, so a missing count makes
		/// SupportsVideo or SupportsAudio false.
		/// </summary>
		private const int DEFAULT_CONNECTION_COUNT = 0;
		/// <summary>
		/// Set only by CheckInitialization, after the tables are built and the first status queries
		/// are sent, so that work happens once per instance.
		/// </summary>
		private bool m_HasBeenInitialized = false;

		/// <summary>
		/// Returned by the lookup helpers when an index or binding ID has no match; the converters
		/// also treat a negative binding ID as unknown.
		/// </summary>
		public const int INVALID_BINDING_ID = -1;

		public const string c_AudioParamString		= "AUDIO";
		public const string c_VideoParamString		= "VIDEO";
		public const string c_InputParamString		= "INPUT";
		public const string c_OutputParamString		= "OUTPUT";
		public const string c_LevelParamString		= "LEVEL";
		public const string c_LoudnessParamString	= "LOUDNESS";

		public const string c_SwitchSeparateString = "SWITCH_SEPARATE";

		/// <summary>
		/// One entry per audio or video output, in the same order as OutputsArray. It is null until
		/// EnsureInfoArrayValid runs, and that method tests for null so it builds the tables only
		/// once.
		/// </summary>
		private OutputConnectionInfo[] OutputInfoArray = null;
		/// <summary>
		/// Holds only audio and video inputs, sorted; an input's position here is the connection
		/// index stored in OutputInfoArray and passed in OutputStatusChanged.
		/// </summary>
		private List<DriverConnection> InputInfoArray = null;

		private int m_OutputCount = 0;
		private int m_InputCount = 0;
		
		/// <summary>
		/// Holds only audio and video outputs, sorted; OutputInfoArray[i].Connection is
		/// OutputsArray[i], so both share indices.
		/// </summary>
		private List<DriverConnection> OutputsArray = null;


		public event EventHandlerDisplayUpdate UpdateDisplay;
		public event EventHandlerMaxBoundIndexUpdate UpdateMaxBoundIndex;
		public event OutputStatusChangedEventHandler OutputStatusChanged;
		
		/// <summary>
		/// Raises OutputStatusChanged with this driver as sender; does nothing when no handler is
		/// attached.
		/// </summary>
		public void OnOutputStatusChanged(OutputStatusChangedEventArgs e)
		{
			if (OutputStatusChanged != null)
			{
				OutputStatusChanged(this, e);
			}
		}
		
		/// <summary>
		/// Registers one connection with ID 5001 and leaves both tables null, so
		/// EnsureInfoArrayValid builds them on first use.
		/// </summary>
		public Driver() : base("24", "A/V Switch", "avswitch")
		{
			this.Connections.Add(new DriverConnection(5001, "A/V Switch", 2, true, "AVSWITCH"));

			OutputInfoArray = null;
			InputInfoArray = null;
		}

		/// <summary>
		/// Handles an XML message from the driver. An OutputStatus element updates one output's
		/// cached state, and a MaxBoundIndex element updates m_maxBoundIndex; both may appear in
		/// one message and are handled in that order. Any exception, such as a missing required
		/// element or unparsable number or Base64 text, ends handling and is caught below, so a
		/// failure in the OutputStatus part also skips the MaxBoundIndex part.
		/// </summary>
		public override void OnDataFromDriver(string xml)
		{
			try
			{
				XmlDataDocument doc = new XmlDataDocument();
				doc.LoadXml(xml);
				XmlNode xnRootState = doc.SelectSingleNode("//state");

				// The // prefix searches from the document root, so the element can sit at any
				// depth.
				xnRootState= doc.SelectSingleNode("//OutputStatus");
				if (xnRootState != null)
				{
					XmlNode xnOutputBindingNode	        = xnRootState.SelectSingleNode("OutputID");
					XmlNode xnInputBindingNode	        = xnRootState.SelectSingleNode("InputID");
					// IsVideoBinding is required; it decides whether the rest is read as a video
					// routing or as an audio status with levels.
					bool   bIsVideoBinding		        = (bool.Parse(xnRootState.SelectSingleNode("IsVideoBinding").InnerText));

					// These defaults stay in place for a video binding, where no level elements
					// are read; they still go into the OutputStatusChanged arguments, so a video
					// status reports volume 0 and balance 50.
					int nCurrentVolumeLevel		        = 0;
					int nCurrentTrebleLevel		        = 0;
					int nCurrentBassLevel		        = 0;
					int nCurrentBalanceLevel	        = 50;
					bool bCurrentLoudnessState	        = false;
					bool bCurrentMuteState		        = false;
					List<EQPresetName_Index> presetList = null;

					if (!bIsVideoBinding)
					{
						// For an audio binding all six level elements are required; a missing one
						// makes InnerText throw and the whole status is dropped.
						XmlNode xnVolumeNode   = xnRootState.SelectSingleNode("VolumeLevel");
						XmlNode xnTrebleNode   = xnRootState.SelectSingleNode("TrebleLevel");
						XmlNode xnBassNode     = xnRootState.SelectSingleNode("BassLevel");
						XmlNode xnBalanceNode  = xnRootState.SelectSingleNode("BalanceLevel");
						XmlNode xnLoudnessNode = xnRootState.SelectSingleNode("LoudnessFlag");
						XmlNode xnMuteNode     = xnRootState.SelectSingleNode("MuteFlag");

						nCurrentVolumeLevel   = int.Parse(xnVolumeNode.InnerText);
						nCurrentTrebleLevel   = int.Parse(xnTrebleNode.InnerText);
						nCurrentBassLevel     = int.Parse(xnBassNode.InnerText);
						nCurrentBalanceLevel  = int.Parse(xnBalanceNode.InnerText);
						bCurrentLoudnessState = bool.Parse(xnLoudnessNode.InnerText);
						bCurrentMuteState     = bool.Parse(xnMuteNode.InnerText);
						
						// The leading // searches the whole document, not only below OutputStatus.
						// When no EqPresetNames element is found presetList stays null and the
						// output keeps its previous names.
						XmlNode xnPresetNamesNode = xnRootState.SelectSingleNode("//EqPresetNames");
						if (xnPresetNamesNode != null)
						{
							presetList = new List<EQPresetName_Index>();
							// Original indices count from 1 in document order, so the third preset
							// child gets 3 whatever its display order; OrigIndex(int, string)
							// returns 0 for no match, which never collides with this numbering.
							int origIndex = 1;
							foreach(XmlNode presetNode in xnPresetNamesNode)
							{
								EQPresetName_Index preset = new EQPresetName_Index();
								preset.InitalizeFromXmlNode(origIndex++, presetNode);
								presetList.Add(preset);
							}

							// Sorts by m_displayIndex through EQPresetName_Index.CompareTo;
							// presets without a displayOrder keep 0 and so come first.
							presetList.Sort();
						}
					}

					// Both IDs are parsed after the level fields, so an audio status with bad
					// levels fails before any routing is touched.
					int OutputBinding = int.Parse(xnOutputBindingNode.InnerText);
					int InputConnection = int.Parse(xnInputBindingNode.InnerText);

					// Builds the tables on the first message if CheckInitialization has not
					// already done so, so the binding lookups below have data.
					EnsureInfoArrayValid();
				
					// Either lookup yields INVALID_BINDING_ID (-1) when the ID is unknown. An
					// unknown output drops the whole update, while an unknown input is still
					// stored as -1.
					int nOutputIndex = ConvertOutputBindingToIndex(OutputBinding);
					int nConnectionIndex = ConvertInputBindingToIndex(InputConnection);

					// Only a known output changes cached state or raises events.
					if( (nOutputIndex >= 0 ) && (nOutputIndex < OutputCount) )
					{
						if (bIsVideoBinding)
						{
							// A video routing changes only the video connection index; the audio
							// fields and preset list keep their previous values.
							OutputInfoArray[nOutputIndex].CurrentVideoConnectionIndex = nConnectionIndex;
						}
						else
						{
							OutputInfoArray[nOutputIndex].CurrentConnectionIndex = nConnectionIndex;
							OutputInfoArray[nOutputIndex].CurrentVolumeLevel	 = nCurrentVolumeLevel;
							OutputInfoArray[nOutputIndex].CurrentTrebleLevel	 = nCurrentTrebleLevel;
							OutputInfoArray[nOutputIndex].CurrentBassLevel		 = nCurrentBassLevel;
							OutputInfoArray[nOutputIndex].CurrentBalanceValue	 = nCurrentBalanceLevel;
							OutputInfoArray[nOutputIndex].CurrentLoudnessState	 = bCurrentLoudnessState;
							OutputInfoArray[nOutputIndex].CurrentMuteState		 = bCurrentMuteState;
							// If we receive the preset names, then update. Otherwise keep the old preset names.
							if (presetList != null)
							{
								// The new list replaces the reference held for this output;
								// DisplayIndex and OrigIndex read it from there.
								OutputInfoArray[nOutputIndex].m_eqPresetNamesIndex = presetList;
							}
						}

						// UpdateDisplay fires before OutputStatusChanged, and both run after all
						// fields for this output are stored.
						if (UpdateDisplay != null)
						{
							UpdateDisplay();
						}

						// The first argument is the output index, not the output's binding ID,
						// even though the constructor names it outputBinding.
						OutputStatusChangedEventArgs args = new OutputStatusChangedEventArgs(nOutputIndex, nConnectionIndex, nCurrentVolumeLevel, nCurrentTrebleLevel, nCurrentBassLevel, nCurrentBalanceLevel, bCurrentLoudnessState, bCurrentMuteState);
						OnOutputStatusChanged(args);
					}
				}

				// Handled independently of OutputStatus; UpdateMaxBoundIndex fires only after the
				// new value is stored.
				xnRootState = doc.SelectSingleNode("//MaxBoundIndex");
				if (xnRootState != null)
				{
					m_maxBoundIndex = int.Parse(xnRootState.InnerText);
					if (UpdateMaxBoundIndex != null)
					{
						UpdateMaxBoundIndex();
					}
				}
			}
			catch(Exception exc)
			{
				string ExceptionMessage = exc.Message;
			}
		}

        /// <summary>
        /// Determines if whether the given output is audio (true) or video (false)
        /// </summary>
        /// <param name="OutputIndex"></param>
        /// <returns>true if the output is audio, false if video</returns>
        public bool IsAudioOutput(int OutputIndex)
        {
            // Indexes OutputsArray directly, so EnsureInfoArrayValid must have run and OutputIndex
            // must be in 0..OutputCount-1.
            return OutputsArray[OutputIndex].IsAudio();
        }

        /// <summary>
        /// Initializes the Info Arrays given that we know the Input and Output counts
        /// </summary>
        private void EnsureInfoArrayValid()
        {
            // Runs once per instance: after this block OutputInfoArray is non-null and later calls
            // return at once, so connections added afterwards are not picked up.
            if (OutputInfoArray == null)
            {
                //Generate a ConnectionList containing only the Audio and Video Bindings
                System.Collections.ArrayList ConnectionList = GetInputs();
                InputInfoArray = new List<DriverConnection>();
                foreach (DriverConnection dc in ConnectionList)
                {
                    if (dc.IsAudio() || dc.IsVideo())
                    {
                        InputInfoArray.Add(dc);
                    }
                }
                // Sorted by DriverConnection's own ordering, which fixes each input's index for
                // the rest of the instance's life.
                InputInfoArray.Sort();

				//Generate a ConnectionlIst containing only the Audio and Video Bindings
                System.Collections.ArrayList OutputList = GetOutputs();
                OutputsArray = new List<DriverConnection>();
                foreach (DriverConnection dc in OutputList)
                {
                    if (dc.IsAudio() || dc.IsVideo())
                    {
						OutputsArray.Add(dc);
                    }
                }
				OutputsArray.Sort();

				// OutputCount and InputCount are set only here, so both stay 0 until the tables
				// are built.
				OutputCount = OutputsArray.Count;
				InputCount = InputInfoArray.Count;
                
				// Each OutputConnectionInfo starts with its default values and is linked to its
				// connection; its levels stay at those defaults until an OutputStatus for that
				// output is handled.
				OutputInfoArray = new OutputConnectionInfo[OutputCount];
                for( int i = 0; i < OutputCount; i++ )
                {
                    OutputInfoArray[i] = new OutputConnectionInfo( );
                    OutputInfoArray[ i ].Connection = OutputsArray[ i ];
                    // Each audio output i gets eight events whose IDs are a base plus i; for i = 3
                    // these are 2203, 603, 703, 803, 903, 2003, 2103 and 103. Each ID is removed
                    // first if present, so the event list holds one entry per ID.
                    int InputEventId;
                    if( OutputsArray[ i ].IsAudio() )
                    {
                        InputEventId = 2200 + i; //2200 - 2299 is reserved for Audio Input
                        if( Events.Contains( InputEventId ) ) Events.Remove( InputEventId ); 
                        Events.Add( new DriverEvent( InputEventId, "INPUT_OUTPUT_CHANGED", "When input changes on " + OutputInfoArray[ i ].Connection.Name ) );

                        InputEventId = 600 + i; //600 - 699 is reserved for Volume Level Changed
                        if (Events.Contains(InputEventId)) Events.Remove(InputEventId);
                        Events.Add(new DriverEvent(InputEventId, "VOLUME_LEVEL_CHANGED", "When volume level changes on " + OutputInfoArray[i].Connection.Name));

                        InputEventId = 700 + i; //700 - 799 is reserved for Bass Level Changed
                        if (Events.Contains(InputEventId)) Events.Remove(InputEventId);
                        Events.Add(new DriverEvent(InputEventId, "BASS_LEVEL_CHANGED", "When bass level changes on " + OutputInfoArray[i].Connection.Name));

                        InputEventId = 800 + i; //800 - 899 is reserved for Treble Level Changed
                        if (Events.Contains(InputEventId)) Events.Remove(InputEventId);
                        Events.Add(new DriverEvent(InputEventId, "TREBLE_LEVEL_CHANGED", "When treble level changes on " + OutputInfoArray[i].Connection.Name));

                        InputEventId = 900 + i; //900 - 999 is reserved for Balance Level Changed
                        if (Events.Contains(InputEventId)) Events.Remove(InputEventId);
                        Events.Add(new DriverEvent(InputEventId, "BALANCE_LEVEL_CHANGED", "When balance value changes on " + OutputInfoArray[i].Connection.Name));

                        InputEventId = 2000 + i; //2000 - 2099 is reserved for Loudness Changed
                        if (Events.Contains(InputEventId)) Events.Remove(InputEventId);
                        Events.Add(new DriverEvent(InputEventId, "LOUDNESS_CHANGED", "When loudness state changes on " + OutputInfoArray[i].Connection.Name));

                        InputEventId = 2100 + i; //2100 - 2199 is reserved for Mute Changed
                        if (Events.Contains(InputEventId)) Events.Remove(InputEventId);
                        Events.Add(new DriverEvent(InputEventId, "MUTE_CHANGED", "When mute state changes on " + OutputInfoArray[i].Connection.Name));

						//100 - 199 is reserved for Audio Parameter Changed
						InputEventId = 100 + i; //100 - 199 is reserved for Audio Parameter Changed (settings changed on audio output)
                        if (Events.Contains(InputEventId)) Events.Remove(InputEventId);
                        Events.Add(new DriverEvent(InputEventId, "AUDIO_PARAMETER_CHANGED", "When any audio setting changes on " + OutputInfoArray[i].Connection.Name));
                    }
                    // A video output uses the same 2200 + i ID as the audio input-change event;
                    // for an output that is both audio and video, this block removes and re-adds
                    // that ID, so the last entry added wins.
                    if( OutputsArray[ i ].IsVideo( ) )
                    {
                        InputEventId = 2200 + i; //2200 - 2299 is reserved for Video Input
                        if( Events.Contains( InputEventId ) ) Events.Remove( InputEventId ); 
                        Events.Add( new DriverEvent( InputEventId, "INPUT_OUTPUT_CHANGED", "When input changes on " + OutputInfoArray[ i ].Connection.Name ) );
                    }
                }
                // Each audio input i gets sense events 400 + i and 500 + i, and each video input
                // gets 200 + i and 300 + i; input 2 as audio gives 402 and 502.
                for( int i = 0; i < InputCount; i++ )
                {
                    if (InputInfoArray[i].IsAudio())
                    {
                        Events.Add(new DriverEvent(400 + i, "START_AUDIO_SENSE", "When audio starts being sensed on " + InputInfoArray[i].Name));
                        Events.Add(new DriverEvent(500 + i, "STOP_AUDIO_SENSE", "When audio stops being sensed on " + InputInfoArray[i].Name));                        
                    }
                    if (InputInfoArray[i].IsVideo())
                    {
                        Events.Add(new DriverEvent(200 + i, "START_VIDEO_SENSE", "When video starts being sensed on " + InputInfoArray[i].Name));
                        Events.Add(new DriverEvent(300 + i, "STOP_VIDEO_SENSE", "When video stops being sensed on " + InputInfoArray[i].Name));
                    }
                }
            }
        }

        /// <summary>
        /// Converts an Output Port Binding ID to an Array Index
        /// </summary>
        /// <param name="OutputBindingID"></param>
        private int ConvertOutputBindingToIndex( int OutputBindingID )
        {
            // Scans in index order and returns the first output whose audio or video binding
            // equals the ID, so an ID maps to the same index whether it came from an audio or a
            // video status. Returns -1 before the tables exist or for a negative ID.
            int nIndex = INVALID_BINDING_ID;
            if( OutputInfoArray != null && OutputBindingID >= 0)
            {
                for (int nCurIndex = 0; nCurIndex < OutputCount; nCurIndex++)
                {
                    if (OutputInfoArray[nCurIndex].AudioBinding == OutputBindingID || OutputInfoArray[nCurIndex].VideoBinding == OutputBindingID)
                    {
                        nIndex = nCurIndex;
                        break;
                    }
                }
            }
            return nIndex;
        }

        /// <summary>
        /// Converts an Input Port Binding ID to an Array Index
        /// </summary>
        /// <param name="InputBindingID"></param>
        private int ConvertInputBindingToIndex( int InputBindingID )
        {
            // Matches on the DriverConnection ID: with input IDs [3, 5, 9], input ID 5 gives index
            // 1 and 4 gives -1.
            int nIndex = INVALID_BINDING_ID;
            if (InputInfoArray != null && InputBindingID >= 0)
            {
                for (int nCurIndex = 0; nCurIndex < InputCount; nCurIndex++)
                {
                    if (InputInfoArray[nCurIndex].ID == InputBindingID)
                    {
                        nIndex = nCurIndex;
                        break;
                    }
                }
            }
            return nIndex;
        }

		/// <summary>
		/// Convenience function to ask for the output status
		/// </summary>
		private void RequestOutputStatus(int OutputNum)
		{
			// Both lookups read OutputInfoArray, so the tables must exist; an index outside the
			// table gives INVALID_BINDING_ID, and each valid ID produces its own
			// QUERY_OUTPUT_STATUS command carrying that ID as the OUTPUT parameter.
			int nOutAudioBindingID = GetOutputAudioBinding(OutputNum);
			int nOutVideoBindingID = GetOutputVideoBinding(OutputNum);

			if (nOutAudioBindingID != INVALID_BINDING_ID)
			{
				DriverCommand QueryOutputStatusAudioCommand	= new DriverCommand(0, "QUERY_OUTPUT_STATUS", "Query Status", true);
				QueryOutputStatusAudioCommand.AddStaticParameter( c_OutputParamString, "INTEGER", nOutAudioBindingID.ToString() );
				// The reply is not awaited; OnDataFromDriver handles OutputStatus messages
				// whenever they arrive.
				DataToDriver( QueryOutputStatusAudioCommand.Data );
			}
			if (nOutVideoBindingID != INVALID_BINDING_ID)
			{
				DriverCommand QueryOutputStatusVideoCommand	= new DriverCommand(0, "QUERY_OUTPUT_STATUS", "Query Status", true);
				QueryOutputStatusVideoCommand.AddStaticParameter( c_OutputParamString, "INTEGER", nOutVideoBindingID.ToString() );
				DataToDriver( QueryOutputStatusVideoCommand.Data );
			}
		}

		private void RequestMaxBoundIndex()
		{
			// Sent without waiting; m_maxBoundIndex keeps 128 until OnDataFromDriver handles a
			// MaxBoundIndex element.
			DriverCommand maxBoundIndexCommand	= new DriverCommand(0, "GET_MAXBOUND_INDEX", "Query Max Bound Index", true);
			DataToDriver(maxBoundIndexCommand.Data);
		}
		
		// Check the m_HasBeenInitialized flag to see if this node has been initialized.
		// if it has been initialized, do nothing, if it hasn't been initialized initialize itself
		public void CheckInitialization()
		{
			// EnsureInfoArrayValid must come first, because it sets OutputCount for the loop and
			// builds the tables the binding lookups read. The flag is set after the queries are
			// sent, so an exception while sending leaves it false and a later call tries again.
			if (m_HasBeenInitialized == false)
			{
				EnsureInfoArrayValid();
				for( int i = 0; i < OutputCount; i++ )
				{
					RequestOutputStatus(i);
				}

				RequestMaxBoundIndex();

				m_HasBeenInitialized = true;
			} 
		}

		
		/// <summary>
		/// Each get creates a new control bound to this driver, so every caller receives a fresh
		/// instance; the other control properties below work the same way.
		/// </summary>
		public override System.Windows.Forms.Control ControlControl
		{
			get
			{
				return new ControlControl(this);
			}
		}

		public override bool CanResizeCtrlCtrl
		{
			get
			{
				return true;
			}
		}

		public override System.Windows.Forms.Control CommandsControl
		{
			get
			{
				return new CommandsControl(this);
			}
		}

		public override System.Windows.Forms.Control ConditionalsControl
		{
			get
			{
				return new ConditionalsControl(this, CodeItemType.Conditional );
			}
		}

		public override System.Windows.Forms.Control LoopsControl
		{
			get
			{
				return new ConditionalsControl(this, CodeItemType.Loop );
			}
		}

		public override System.Windows.Forms.Control EventsControl
		{
			get
			{
				return new EventsControl(this);
			}
		}

		public bool HasBeenInitialized
		{
			get { return( m_HasBeenInitialized ); }
		}
                
		public int VideoInputCount
		{
			get
			{
				// An absent capability gives DEFAULT_CONNECTION_COUNT (0); a present value must be
				// numeric text, or Convert.ToInt32 throws FormatException. The other count
				// properties below follow the same pattern.
				String input_count_str = GetCapability("video_consumer_count");
				if ( input_count_str == null )
					return DEFAULT_CONNECTION_COUNT;
				return Convert.ToInt32( input_count_str );
			}
		}

		public int VideoOutputCount
		{
			get
			{
				String output_count_str = GetCapability("video_provider_count");
				if ( output_count_str == null )
					return DEFAULT_CONNECTION_COUNT;
				return Convert.ToInt32( output_count_str );
			}
		}
                
		public int AudioInputCount
		{
			get
			{
				String input_count_str = GetCapability("audio_consumer_count");
				if ( input_count_str == null )
					return DEFAULT_CONNECTION_COUNT;
				return Convert.ToInt32( input_count_str );
			}
		}

		public int AudioOutputCount
		{
			get
			{
				String output_count_str = GetCapability("audio_provider_count");
				if ( output_count_str == null )
					return DEFAULT_CONNECTION_COUNT;
				return Convert.ToInt32( output_count_str );
			}
		}

		public bool ShouldHideVolumeControl
		{
			get
			{
				// Here and in the boolean capabilities below, the value is read fresh on each get:
				// absent gives false, and a present value must be "true" or "false" (ignoring
				// case), or Convert.ToBoolean throws FormatException.
				String hide_volume_control_str = GetCapability("hide_volume_control");
				if ( hide_volume_control_str == null )
					return false;
				return Convert.ToBoolean( hide_volume_control_str );
			}
		}
        
		public bool HasDiscreteVolumeControl
		{
			get
			{
				String has_discrete_volume_control_str = GetCapability("has_discrete_volume_control");
				if (has_discrete_volume_control_str == null)
				{
					return false;
				}
				return Convert.ToBoolean(has_discrete_volume_control_str);
			}
		}
        
		public bool HasUpDownVolumeControl
		{
			get
			{
				String has_up_down_volume_control_str = GetCapability("has_up_down_volume_control");
				if ( has_up_down_volume_control_str == null )
					return false;
				return Convert.ToBoolean( has_up_down_volume_control_str );
			}
		}
        
		public bool HasDiscreteBassControl
		{
			get
			{
				String has_discrete_bass_control_str = GetCapability("has_discrete_bass_control");
				if (has_discrete_bass_control_str == null)
				{
					return false;
				}
				return Convert.ToBoolean(has_discrete_bass_control_str);
			}
		}
        
		public bool HasUpDownBassControl
		{
			get
			{
				String has_up_down_bass_control_str = GetCapability("has_up_down_bass_control");
				if (has_up_down_bass_control_str == null)
				{
					return false;
				}
				return Convert.ToBoolean(has_up_down_bass_control_str);
			}
		}
        
		public bool HasDiscreteTrebleControl
		{
			get
			{
				String has_discrete_treble_control_str = GetCapability("has_discrete_treble_control");
				if (has_discrete_treble_control_str == null)
				{
					return false;
				}
				return Convert.ToBoolean(has_discrete_treble_control_str);
			}
		}
        
		public bool HasUpDownTrebleControl
		{
			get
			{
				String has_up_down_treble_control_str = GetCapability("has_up_down_treble_control");
				if (has_up_down_treble_control_str == null)
				{
					return false;
				}
				return Convert.ToBoolean(has_up_down_treble_control_str);
			}
		}

		public bool UseDBToneValues
		{
			get
			{
				String use_db_tone_values_str = GetCapability("use_db_tone_values");
				if (use_db_tone_values_str == null)
				{
					return false;
				}
				return Convert.ToBoolean(use_db_tone_values_str);
			}
		}

		public int ToneMaxiumum
		{
			get
			{
				// The capability range is read only in dB mode; otherwise the tone range is fixed
				// at 0 to 100, the same span IsValidLevel checks.
				if (UseDBToneValues)
				{
					String tone_max_str = GetCapability("use_tone_max_value");
					if (tone_max_str == null)
					{
						return 100;
					}
					return Convert.ToInt32(tone_max_str);
				}
				else
				{
					return 100;
				}
			}
		}

		public int ToneMinimum
		{
			get
			{
				if (UseDBToneValues)
				{
					String tone_min_str = GetCapability("use_tone_min_value");
					if (tone_min_str == null)
					{
						return 0;
					}
					return Convert.ToInt32(tone_min_str);
				}
				else
				{
					return 0;
				}
			}
		}

		/// <summary>
		/// The step count defaults to 4 both when dB mode is off and when the capability is absent.
		/// </summary>
		public int DBSteps
		{
			get
			{
				if (UseDBToneValues)
				{
					String tonesStepsStr = GetCapability("use_tone_db_steps");
					if (tonesStepsStr == null)
					{
						return 4;
					}
					return Convert.ToInt32(tonesStepsStr);
				}
				else
				{
					return 4;
				}
			}
		}

		public bool UseInputGainControls
		{
			get
			{				
				// Reads has_discrete_input_select, not a capability named for gain.
				String use_input_gain_str = GetCapability("has_discrete_input_select");
				if (use_input_gain_str == null)
				{
					return false;
				}
				return Convert.ToBoolean(use_input_gain_str);
			}
		}

		public int InputGainMaxiumum
		{
			get
			{
				// The input gain range and steps depend on UseDBToneValues, not on
				// UseInputGainControls; with dB tones off they are 0, 100 and 4.
				if (UseDBToneValues)
				{
					String gain_max_str = GetCapability("input_gain_max_value");
					if (gain_max_str == null)
					{
						return 100;
					}
					return Convert.ToInt32(gain_max_str);
				}
				else
				{
					return 100;
				}
			}
		}

		public int InputGainMinimum
		{
			get
			{
				if (UseDBToneValues)
				{
					String gain_min_str = GetCapability("input_gain_min_value");
					if (gain_min_str == null)
					{
						return 0;
					}
					return Convert.ToInt32(gain_min_str);
				}
				else
				{
					return 0;
				}
			}
		}

		public int InputGainDbSteps
		{
			get
			{
				if (UseDBToneValues)
				{
					String gainStepsStr = GetCapability("input_gain_db_steps");
					if (gainStepsStr == null)
					{
						return 4;
					}
					return Convert.ToInt32(gainStepsStr);
				}
				else
				{
					return 4;
				}
			}
		}

		public bool HasDiscreteBalanceControl
		{
			get
			{
				String has_discrete_balance_control_str = GetCapability("has_discrete_balance_control");
				if (has_discrete_balance_control_str == null)
				{
					return false;
				}
				return Convert.ToBoolean(has_discrete_balance_control_str);
			}
		}
        
		public bool HasUpDownBalanceControl
		{
			get
			{
				String has_up_down_balance_control_str = GetCapability("has_up_down_balance_control");
				if (has_up_down_balance_control_str == null)
				{
					return false;
				}
				return Convert.ToBoolean(has_up_down_balance_control_str);
			}
		}
        
		public bool HasDiscreteLoudnessControl
		{
			get
			{
				String has_discrete_loudness_control_str = GetCapability("has_discrete_loudness_control");
				if (has_discrete_loudness_control_str == null)
				{
					return false;
				}
				return Convert.ToBoolean(has_discrete_loudness_control_str);
			}
		}
        
		public bool HasToggleLoudnessControl
		{
			get
			{
				String has_toggle_loudness_control_str = GetCapability("has_toggle_loudness_control");
				if (has_toggle_loudness_control_str == null)
				{
					return false;
				}
				return Convert.ToBoolean(has_toggle_loudness_control_str);
			}
		}

		public bool HasLoudnessControl
		{
			get
			{
				// True when either loudness style is offered.
				return (HasDiscreteLoudnessControl || HasToggleLoudnessControl);
			}
		}
        
		public bool HasDiscreteMuteControl
		{
			get
			{
				String has_discrete_mute_control_control_str = GetCapability("has_discrete_mute_control");
				if (has_discrete_mute_control_control_str == null)
				{
					return false;
				}
				return Convert.ToBoolean(has_discrete_mute_control_control_str);
			}
		}
        
		public bool HasToggleMuteControl
		{
			get
			{
				String has_toggle_mute_control_control_str = GetCapability("has_toggle_mute_control");
				if (has_toggle_mute_control_control_str == null)
				{
					return false;
				}
				return Convert.ToBoolean(has_toggle_mute_control_control_str);
			}
		}

		public bool HasLevelSettings
		{
			get
			{
				// Hiding the volume control turns off all level settings, even when bass, treble
				// or balance controls exist.
				if (ShouldHideVolumeControl)
					return false;
				return 
					HasDiscreteVolumeControl ||
					HasUpDownVolumeControl ||
					HasDiscreteBassControl ||
					HasUpDownBassControl ||
					HasDiscreteTrebleControl ||
					HasUpDownTrebleControl ||
					HasDiscreteBalanceControl ||
					HasUpDownBalanceControl;
			}
		}

		public bool HasAudioSensing
		{
			get
			{
				String has_audio_sense_control = GetCapability("has_audio_signal_sense");
				if (has_audio_sense_control == null)
				{
					return false;
				}
				return Convert.ToBoolean(has_audio_sense_control);
			}
		}

		public bool HasVideoSensing
		{
			get
			{
				String has_video_sense_control = GetCapability("has_video_signal_sense");
				if (has_video_sense_control == null)
				{
					return false;
				}
				return Convert.ToBoolean(has_video_sense_control);
			}
		}

		public bool HasMaxVolControl
		{
			get
			{
				String has_max_vol_control = GetCapability("has_max_vol_control");
				if (has_max_vol_control == null)
				{
					return false;
				}
				return Convert.ToBoolean(has_max_vol_control);
			}
		}

		public bool HasMonoSumControl
		{
			get
			{
				String has_mono_sum_control = GetCapability("has_mono_sum_control");
				if (has_mono_sum_control == null)
				{
					return false;
				}
				return Convert.ToBoolean(has_mono_sum_control);
			}
		}
		public bool HasAudioModeControl
		{
			get
			{
				String has_audio_mode_control = GetCapability("has_audio_mode_control");
				if (has_audio_mode_control == null)
				{
					return false;
				}
				return Convert.ToBoolean(has_audio_mode_control);
			}
		}

	    public bool HasEqPresetControl
	    {
	        get
	        {
	            String has_eq_preset_control = GetCapability("has_eq_preset_control");
	            if (has_eq_preset_control == null)
	            {
	                return false;
	            }
	            return Convert.ToBoolean(has_eq_preset_control);
	        }
	    }

		public bool SupportsVideo
		{
			get
			{
				// Needs both directions: with video_consumer_count 4 but no video_provider_count,
				// the result is false.
				return VideoInputCount > 0 && VideoOutputCount > 0;
			}
		}

		public bool SupportsAudio
		{
			get
			{
				return AudioInputCount > 0 && AudioOutputCount > 0;
			}
		}

		public bool SupportsVideoAndAudio
		{
			get
			{
				return SupportsVideo && SupportsAudio;
			}
		}

		public int GetCurrentConnection( int OutputIndex )
		{
			// These getters index OutputInfoArray with no range check, so OutputIndex must be in
			// 0..OutputCount-1 and the tables must be built. They return whatever the last
			// OutputStatus stored, or the OutputConnectionInfo defaults before any.
			return( OutputInfoArray[ OutputIndex ].CurrentConnectionIndex );
		}

		public int GetCurrentVideoConnection( int OutputIndex )
		{
			return( OutputInfoArray[ OutputIndex ].CurrentVideoConnectionIndex );
		}

		public DriverConnection GetCurrentInput( int outputId )
		{
		    return null;
		}

		public int GetCurrentVolumeLevel( int OutputIndex )
		{
			return( OutputInfoArray[ OutputIndex ].CurrentVolumeLevel );
		}

		public int GetCurrentTrebleLevel( int OutputIndex )
		{
			return( OutputInfoArray[ OutputIndex ].CurrentTrebleLevel );
		}

		public int GetCurrentBassLevel( int OutputIndex )
		{
			return( OutputInfoArray[ OutputIndex ].CurrentBassLevel );
		}

		public int GetCurrentBalanceValue( int OutputIndex )
		{
			return( OutputInfoArray[ OutputIndex ].CurrentBalanceValue );
		}

		public bool GetCurrentLoudnessState( int OutputIndex )
		{
			return( OutputInfoArray[ OutputIndex ].CurrentLoudnessState );
		}

		public bool GetCurrentMuteState( int OutputIndex )
		{
			return( OutputInfoArray[ OutputIndex ].CurrentMuteState );
		}

		public string GetOutputName( int OutputIndex )
		{
			string name = "";

			// OutputIndex 1 looks for a bound AUDIO_VOLUME provider binding with ID 7001 and, if
			// one is found, appends its first consumer's device name in brackets; an index at or
			// above OutputCount gives the empty string.
			if (OutputIndex < OutputCount)
			{
				List<ProviderBinding> bindings = C4System.Instance.BindingManager.GetProviderBindingsByClass(this.DeviceID, "AUDIO_VOLUME");
				foreach(ProviderBinding binding in bindings)
				{
					if ((binding.ID == (OutputIndex + 7000)) && binding.Bound)
					{
						name = " [" + binding.Consumers[0].Device.Name + "]";
					}
				}

			    return (OutputInfoArray[OutputIndex].OutputName + name);
			}

			return ("");
		}

		public string GetInputName( int InputIndex )
		{
			string name = "";
			if (InputIndex < InputCount)
			{
				// InputIndex 0 looks up binding 3000; when it is bound, the provider's device
				// DisplayItem is appended in brackets to the input's name.
				Binding binding = C4System.Instance.BindingManager.GetBinding(DeviceID, InputIndex + 3000 );
				if (binding != null && binding.Bound)
				{
					ConsumerBinding provider = binding as ConsumerBinding;
					name = " [" + provider.Provider.Device.DisplayItem + "]";
				}

			    return (InputInfoArray[InputIndex].Name + name);
			}
			return ("");
		}

        /// <summary>
        /// Returns the audio binding ID for the specified index
        /// </summary>
        /// <param name="OutputIndex"></param>
        /// <returns></returns>
		public int GetOutputAudioBinding( int OutputIndex )
		{
            // Checks against the array length, so OutputInfoArray must exist; an out-of-range
            // index returns -1, which RequestOutputStatus treats as no binding.
            if( OutputIndex < 0 || OutputIndex >= OutputInfoArray.Length )
            {
                return INVALID_BINDING_ID;
            }
			return( OutputInfoArray[ OutputIndex ].AudioBinding );
		}

        /// <summary>
        /// Returns the video binding ID for the specified index
        /// </summary>
        /// <param name="OutputIndex"></param>
        /// <returns></returns>
		public int GetOutputVideoBinding( int OutputIndex )
		{
            if( OutputIndex < 0 || OutputIndex >= OutputInfoArray.Length )
            {
                return INVALID_BINDING_ID;
            }
			return( OutputInfoArray[ OutputIndex ].VideoBinding );
		}

	    public List<EQPresetName_Index> GetEqPresetNames(int OutputIndex)
	    {
            // The bound comes from the audio_provider_count capability. Returns null for indices
            // outside it, and also when no preset names were received for the output.
            if( OutputIndex >= 0 && OutputIndex < AudioOutputCount )
            {
                return OutputInfoArray[OutputIndex].m_eqPresetNamesIndex;
            }
	        return null;
	    }

		/// <summary>
		/// Maps an original preset index to its display index. With presets A (displayOrder 2) then
		/// B (displayOrder 1), A has orig 1 and B has orig 2, so DisplayIndex(o, 1) is 2. An
		/// unmatched index is returned unchanged, and the output's preset list must have been
		/// received, since a null list throws.
		/// </summary>
		public int DisplayIndex(int outputIndex, int selectedIndex)
		{
			foreach (EQPresetName_Index thisPreset in OutputInfoArray[outputIndex].m_eqPresetNamesIndex)
			{
				if (thisPreset.m_origIndex == selectedIndex)
					return thisPreset.m_displayIndex;
			}
			return selectedIndex;
		}

		/// <summary>
		/// Inverse of DisplayIndex: in the same example OrigIndex(o, 1) is 2, and an unmatched
		/// index comes back as is.
		/// </summary>
		public int OrigIndex(int outputIndex, int displayIndex)
		{
			foreach (EQPresetName_Index thisPreset in OutputInfoArray[outputIndex].m_eqPresetNamesIndex)
			{
				if (thisPreset.m_displayIndex == displayIndex)
					return thisPreset.m_origIndex;
			}
			return displayIndex;
		}

		/// <summary>
		/// Finds the preset by exact, case-sensitive name and returns 0 when none matches, a value
		/// real original indices never take.
		/// </summary>
		public int OrigIndex(int outputIndex, string displayName)
		{
			foreach (EQPresetName_Index thisPreset in OutputInfoArray[outputIndex].m_eqPresetNamesIndex)
			{
				if (thisPreset.EqName == displayName)
					return thisPreset.m_origIndex;
			}
			return 0;
		}

        /// <summary>
        /// Returns the consumer binding ID for the specified index
        /// </summary>
        /// <param name="InputIndex"></param>
        /// <returns></returns>
		public int GetInputBindingId( int InputIndex )
		{
            // Indices at or above InputInfoArray.Count give INVALID_BINDING_ID; the list must
            // already be built by EnsureInfoArrayValid.
            if( InputIndex < InputInfoArray.Count )
            {
			    return( InputInfoArray[ InputIndex ].ID );
            }
            return INVALID_BINDING_ID;
		}
		
		public DriverConnection GetInputDc( int InputIndex )
		{
            // Returns null for indices at or above the input count.
            if( InputIndex < InputInfoArray.Count )
            {
                return ( InputInfoArray[ InputIndex ] );
            }
            return null;
		}

		public DriverConnection GetOutputDc( int OutputIndex )
		{
            if( OutputIndex < OutputInfoArray.Length )
            {
                return ( OutputInfoArray[ OutputIndex ].Connection );
            }
            return null;
		}
        
        /// <summary>
        /// Returns the audio binding ID for the specified index
        /// </summary>
        /// <param name="InputIndex"></param>
        /// <returns></returns>
		public int GetInputAudioBinding( int InputIndex )
		{
			// Returns the input's ID only when that input is audio; a video-only input at a valid
			// index still gives -1.
			if( ( InputIndex >= 0 ) && ( InputIndex < InputInfoArray.Count ) )
			{
                if( InputInfoArray[ InputIndex ].IsAudio() )
                {
				    return( InputInfoArray[ InputIndex ].ID );
                }
			}
			return( INVALID_BINDING_ID );
		}

        /// <summary>
        /// Returns the video binding ID for the specified index
        /// </summary>
        /// <param name="InputIndex"></param>
        /// <returns></returns>
		public int GetInputVideoBinding( int InputIndex )
		{
			// Mirror of GetInputAudioBinding for video inputs.
			if( ( InputIndex >= 0 ) && ( InputIndex < InputInfoArray.Count ) )
			{
                if( InputInfoArray[ InputIndex ].IsVideo() )
                {
				    return( InputInfoArray[ InputIndex ].ID );
                }
			}
			return( INVALID_BINDING_ID );
		}

        /// <summary>
        /// The bounds come from ToneMinimum and ToneMaxiumum, so in dB mode they follow the
        /// capabilities and otherwise span 0 to 100, matching IsValidLevel.
        /// </summary>
        public bool IsValidDBLevel(int LevelVal)
        {
            // Make sure the value is within the max/min db range
            return(LevelVal >= ToneMinimum && LevelVal <= ToneMaxiumum);
        }

		public bool IsValidLevel( int LevelVal )
		{
			return( LevelVal >= 0 && LevelVal <= 100 );
		}
        
		public bool CanSwitchSeparately
		{
			get
			{
				// An explicit can_switch_separately capability decides, and text that bool.Parse
				// rejects counts as false. Without that capability, separate switching is allowed
				// only when the device has audio and video inputs and outputs.
				bool canRunSeparately = true;

				// new way of doing things: use capability "can_switch_separately" specifically
				String sw_switch_separately_str = GetCapability("can_switch_separately");
				if (sw_switch_separately_str != null)
				{
					try
					{
						canRunSeparately = bool.Parse(sw_switch_separately_str);
					}
					catch
					{
						canRunSeparately = false;
					}
				}
				else
				{
					// try the old way
					canRunSeparately = SupportsVideoAndAudio;
				}

				return canRunSeparately;
			}
		}

		/// <summary>
		/// Set by EnsureInfoArrayValid to the number of audio or video outputs; it bounds the loops
		/// and the index check in OnDataFromDriver.
		/// </summary>
		public int OutputCount
		{
			get { return m_OutputCount; }
			set { m_OutputCount = value; }
		}

		public int InputCount
		{
			get { return m_InputCount; }
			set { m_InputCount = value; }
		}

		/// <summary>
		/// Defaults to 128 until a MaxBoundIndex element is handled.
		/// </summary>
		private int m_maxBoundIndex = 128;
		public int MaxBoundIndex
		{
			get { return m_maxBoundIndex; }
			set { m_maxBoundIndex = value; }
		}

		public bool SupportsDynamicResize
		{
			get
			{
				string value = GetCapability("allow_dynamic_resize");
				if (value == null)
					return false;

				return Convert.ToBoolean(value);
			}
		}
	} // Driver

	/// <summary>
	/// Carries one output's status to OutputStatusChanged handlers. OnDataFromDriver passes the
	/// output index in the outputBinding slot and the input's table index in InputConnection, which
	/// is -1 for an unknown input.
	/// </summary>
	public class OutputStatusChangedEventArgs : EventArgs
	{
		private int _outputBinding;
		private int _inputConnection;
		private int _volumeLevel;
		private int _trebleLevel;
		private int _bassLevel;
		private int _balanceValue;
		private bool _loudness;
		private bool _mute;

		public OutputStatusChangedEventArgs(int outputBinding, int inputConnection, int volumeLevel, int trebleLevel, int bassLevel, int balanceValue, bool loudness, bool mute)
		{
			_outputBinding = outputBinding;
			_inputConnection = inputConnection;
			_volumeLevel = volumeLevel;
			_trebleLevel = trebleLevel;
			_bassLevel = bassLevel;
			_balanceValue = balanceValue;
			_loudness = loudness;
			_mute = mute;
		}

		/// <summary>
		/// Shorter form for a routing-only change: the four levels become -1, and loudness and mute
		/// become false.
		/// </summary>
		public OutputStatusChangedEventArgs(int outputIndex, int inputConnection) :
			this(outputIndex, inputConnection, -1, -1, -1, -1, false, false)
		{	
		}

		public int OutputBinding
		{
			get { return _outputBinding; }
		}

		public int InputConnection
		{
			get { return _inputConnection; }
		}

		public int VolumeLevel
		{
			get { return _volumeLevel; }
		}

		public int TrebleLevel
		{
			get { return _trebleLevel; }
		}

		public int BassLevel
		{
			get { return _bassLevel; }
		}

		public int BalanceValue
		{
			get { return _balanceValue; }
		}

		public bool Loudness
		{
			get { return _loudness; }
		}

		public bool Mute
		{
			get { return _mute; }
		}
	}

	/// <summary>
	/// An equalizer preset with its name and two positions: m_origIndex, its 1-based place in the
	/// status message, and m_displayIndex, from displayOrder. Equality and hashing use only the
	/// name, while ordering uses only the display index, so two presets can tie in order yet differ
	/// by Equals.
	/// </summary>
	public class EQPresetName_Index : IEquatable<EQPresetName_Index>, IComparable<EQPresetName_Index>
	{
		private string m_eqName;
		public int m_displayIndex;
		public int m_origIndex;

		public string EqName
		{
			get
			{
				return m_eqName;
			}
			set
			{
				m_eqName = value;
			}
		}

		public override string ToString()
		{
			return (EqName);
		}
		public override bool Equals(Object obj)
		{
			if (obj == null)
			{
				return false;
			}
			EQPresetName_Index objAsPreset = obj as EQPresetName_Index;
			if (objAsPreset == null)
			{
				return false;
			}
			else
			{
				return Equals(objAsPreset);
			}
		}
		public override int GetHashCode()
		{
			return (EqName.GetHashCode());
		}
		public bool Equals(EQPresetName_Index other)
		{
			if (other == null)
			{
				return false;
			}
			return (EqName.Equals(other.EqName));
		}

		/// <summary>
		/// A null other sorts before this one. Equal display indices return 0, and List.Sort is not
		/// stable, so such presets may come out in any order.
		/// </summary>
		public int CompareTo(EQPresetName_Index other)
		{
			if (other == null)
			{
				return 1;
			}
			return m_displayIndex.CompareTo(other.m_displayIndex);
		}

		public bool InitalizeFromXmlNode(int origIndex, XmlNode presetNode)
		{
			// The name element holds Base64 of UTF-8 bytes. A missing name element throws
			// NullReferenceException and bad Base64 throws FormatException; both are caught in
			// OnDataFromDriver.
			byte[] base64EncodedBytes = Convert.FromBase64String(presetNode.SelectSingleNode("name").InnerText);
			m_eqName = System.Text.Encoding.UTF8.GetString(base64EncodedBytes, 0, base64EncodedBytes.Length);

			XmlNode displayOrder = presetNode.SelectSingleNode("displayOrder");
			// displayOrder is optional; without it m_displayIndex stays at the field default 0.
			if (displayOrder != null)
			{ 			
				m_displayIndex = int.Parse(displayOrder.InnerText);
			}
			m_origIndex = origIndex;

			return (true);
		}
	}

    /// <summary>
    /// Pairs a DriverConnection with an index and a label; ToString returns the label, so a list
    /// control showing the object displays that text.
    /// </summary>
    public class AVListEntry
	{
		public int index;
		public DriverConnection dc;
		public string entryName;
		public AVListEntry(int indexIn, DriverConnection dcIn, string entryNameIn ) 
		{
			index = indexIn;
			dc = dcIn;
			entryName = entryNameIn;
		}
		public override string ToString() 
		{
			return(entryName);
		}
	}}
