/*
 * Implements the shared logic for an amplifier controller, which keeps per-output and per-input
 * connection tables and driver events for each output and input. Initialize runs the base setup,
 * then CheckInitialization. Once per instance, CheckInitialization calls EnsureInfoArrayValid.
 * That method builds OutputInfoArray and InputInfoArray from audio connections, sorted so IDs from
 * 3000 to 4999 come first, and registers the events. CheckInitialization then sends a status query
 * for every output that has a binding. Each incoming driver message is scanned for a DSP node,
 * which replaces m_eaDspInfo, and then UpdateDisplay is raised. The helper classes hold cached
 * per-output values, a connection pair per input, and an output-status snapshot for
 * OutputStatusChanged.
 */
using System;
using System.Collections;
using System.Xml;
using Quasario.Common;
using Quasario.Designer.Interfaces;
using Quasario.Common.Driver.Controller;

namespace Quasario.Common.Driver.ControllerAmp
{
    public class ControllerAmpBase : ControllerBase
    {
        /// <summary>
        /// Sentinel returned by the binding lookups when an index is out of range or an entry has
        /// no audio connection. It also marks "not found" in the binding-to-index conversions.
        /// </summary>
        public const int INVALID_BINDING_ID = -1;

        /// <summary>
        /// Both arrays stay null until EnsureInfoArrayValid runs. After that they hold one entry
        /// per output or input count. Entries beyond the number of available connections keep a
        /// null AudioConnection and report INVALID_BINDING_ID.
        /// </summary>
        public OutputConnectionInfo[] OutputInfoArray;
        public InputConnectionInfo[] InputInfoArray;

        /// <summary>
        /// Set by CheckInitialization after the first pass, so later calls neither rebuild the
        /// tables nor resend the status queries.
        /// </summary>
        private bool m_HasBeenInitialized = false;
        /// <summary>
        /// Number of leading inputs that get START_AUDIO_SENSE and STOP_AUDIO_SENSE events. It is
        /// fixed by the constructor.
        /// </summary>
        private int m_audioEventInputCount;
        /// <summary>
        /// Indexed by input number when the audio-sense events are built, so it must hold at least
        /// AudioEventInputCount names before Initialize. It needs one name for every such input
        /// that has a connection.
        /// </summary>
        public string[] m_AudioEventEventName = null;

        public int AudioEventInputCount
        {
            get { return m_audioEventInputCount; }
        }

        /// <summary>
        /// Raised at the end of every OnDataFromDriver call, even when the XML could not be parsed
        /// or had no DSP node.
        /// </summary>
        public event EventHandlerDisplayUpdate UpdateDisplay;

        public delegate void OutputStatusChangedEventHandler(object sender, OutputStatusChangedEventArgs e);
        public event OutputStatusChangedEventHandler OutputStatusChanged;

        /// <summary>
        /// Raises OutputStatusChanged with this controller as sender. Nothing happens when there
        /// are no subscribers.
        /// </summary>
        public void OnOutputStatusChanged(OutputStatusChangedEventArgs e)
        {
            if (OutputStatusChanged != null)
                OutputStatusChanged(this, e);
        }

        public ControllerAmpBase(string driverId, string control, int audioEventInputCount)
            : base(driverId, control)
        {
            m_audioEventInputCount = audioEventInputCount;
        }



        /// <summary>
        /// The order is: base initialization first, then the guarded one-time table build and
        /// status queries, then CheckForAdvancedAudio. Repeated Initialize calls skip the one-time
        /// part.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            CheckInitialization();
            CheckForAdvancedAudio();
        }

        /// <summary>
        /// Always reports false for this controller type.
        /// </summary>
        public override bool CanMigrate
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets whether the device supports the display of virtual surround info.
        /// </summary>
        public virtual bool HasVirtualSurround
        {
            get 
            {
                // The && short-circuits, so Boolean.Parse only runs when the capability exists.
                // "True" or "false" in any letter case is accepted, while any other text makes
                // Boolean.Parse throw a FormatException.
                return HasCapability("virtual_surround") && Boolean.Parse(GetCapability("virtual_surround"));
            }
        }

        /// <summary>
        /// Gets whether the device supports volume normalization.
        /// </summary>
        public virtual bool HasVolumeNormalization
        {
            get 
            {
                // Same pattern as HasVirtualSurround: an absent capability gives false, and a
                // value that is not a boolean makes Boolean.Parse throw.
                return HasCapability("volume_normalization") && Boolean.Parse(GetCapability("volume_normalization"));
            }
        }

        /// <summary>
        /// Gets whether the device supports subwoofer volume offset.
        /// </summary>
        public virtual bool HasSubwooferVolumeOffset
        {
            get 
            {
                // Same pattern: an absent capability gives false, and a value that is not a
                // boolean makes Boolean.Parse throw.
                return HasCapability("subwoofer_volume_offset") && Boolean.Parse(GetCapability("subwoofer_volume_offset"));
            }
        }

        public bool HasBeenInitialized
        {
            get
            {
                return m_HasBeenInitialized;
            }
        }


        /// <summary>
        /// Orders connections so that IDs from 3000 up to 4999 come before all other IDs, with each
        /// group in ascending order. For example, IDs 120, 4001 and 3002 sort to 3002, 4001, 120.
        /// Equal IDs, or arguments that are not both DriverConnection, compare as 0.
        /// </summary>
        public class TridentDriverConnectionIDComparer : System.Collections.IComparer
        {
            public TridentDriverConnectionIDComparer() { }

            public int Compare(object x, object y)
            {
                if (x is DriverConnection &&
                    y is DriverConnection)
                {

                    DriverConnection dcX = x as DriverConnection;
                    DriverConnection dcY = y as DriverConnection;

                    if (dcX.ID != dcY.ID)
                    {
                        // X lies outside the 3000 to 4999 band and Y lies inside it, so X goes
                        // after Y.
                        if ((dcX.ID < 3000 || dcX.ID >= 5000) && (dcY.ID >= 3000 && dcY.ID < 5000))
                        {
                            return 1;
                        }

                        // The mirror case: Y is outside the band and X inside it, so X goes first.
                        if ((dcY.ID < 3000 || dcY.ID >= 5000) && (dcX.ID >= 3000 && dcX.ID < 5000))
                        {
                            return -1;
                        }

                        // Both IDs are in the same group here, so plain ascending order decides.
                        // Equal IDs never reach this point.
                        if (dcX.ID >= dcY.ID)
                        {
                            return 1;
                        }

                        return -1;
                    }
                }

                return 0;
            }
        }

        /// <summary>
        /// Returns a placeholder text instead of throwing when the index is at or past the number
        /// of names.
        /// </summary>
        public string GetInputName(int index)
        {
            if (index < m_audioInputNames.Count)
                return m_audioInputNames[index];

            return "INVALID INPUT INDEX";
        }
        
        /// <summary>
        /// Reads InputInfoArray, so EnsureInfoArrayValid must already have run. The result is -1
        /// for an out-of-range index and also for an in-range entry with no audio connection.
        /// </summary>
        public int GetInputAudioBinding(int InputIndex)
        {
			if (InputIndex < 0 || InputIndex >= m_audioInputCount)
				return INVALID_BINDING_ID;
				
			return InputInfoArray[InputIndex].AudioBinding;
        }

        /// <summary>
        /// Same rules as GetInputAudioBinding, applied to OutputInfoArray and the output count.
        /// </summary>
        public int GetOutputAudioBinding(int OutputIndex)
        {
			if (OutputIndex < 0 || OutputIndex >= m_audioOutputCount)
				return INVALID_BINDING_ID;
			
			return OutputInfoArray[OutputIndex].AudioBinding;
        }


        /// <summary>
        /// Sends one QUERY_OUTPUT_STATUS command carrying the output's binding as an INTEGER
        /// parameter. Outputs whose binding is INVALID_BINDING_ID are skipped, so nothing is sent
        /// for slots without a connection.
        /// </summary>
        private void RequestOutputStatus(int OutputNum)
        {
            int nBinding = GetOutputAudioBinding(OutputNum);
            if (nBinding != INVALID_BINDING_ID)
            {
                DriverCommand cmd = new DriverCommand(0, "QUERY_OUTPUT_STATUS", "Query Status", true);
                cmd.AddStaticParameter(c_OutputParamString, "INTEGER", nBinding.ToString());
                DataToDriver(cmd.Data);
            }
        }

        /// <summary>
        /// Builds the tables before the loop because RequestOutputStatus reads OutputInfoArray. The
        /// flag is set only after all queries have been sent.
        /// </summary>
        public void CheckInitialization()
        {
            if (m_HasBeenInitialized == false)
            {
                EnsureInfoArrayValid();

                // Get the status of each output
                for (int OutputNum = 0; OutputNum < m_audioOutputCount; OutputNum++)
                {
                    RequestOutputStatus(OutputNum);
                }

                m_HasBeenInitialized = true;
            }

        }   

		public override void OnDataFromDriver(string xml)
		{
			// The base class handles the message first. The DSP scan below only adds to that
			// handling.
			base.OnDataFromDriver (xml);
			
            // Any failure while parsing or reading the DSP node is swallowed, so a bad message
            // leaves the previous m_eaDspInfo in place and still triggers UpdateDisplay.
            try
            {
                XmlDocument NotifyData = DriverBase.CreateDocument(xml);
                if (NotifyData != null)
                {
                    // The default element name can be overridden by the dsp_node capability. For
                    // example, a value of amp_dsp produces the XPath //amp_dsp, which matches the
                    // first such element at any depth.
                    string nodeName = "core_dsp";
                    if (this.HasCapability("dsp_node"))
                    {
                        nodeName = GetCapability("dsp_node");
                    }
                    XmlNode eaDspNode = NotifyData.SelectSingleNode(string.Format("//{0}", nodeName));
                    if (eaDspNode != null)
                    {
                        // A new EaDspInfo replaces the old one each time the node is present.
                        // Messages without the node keep the last value.
                        m_eaDspInfo = new Quasario.Common.Driver.Controller.ControllerBase.EaDspInfo();
                        m_eaDspInfo.initFromNode(eaDspNode);
                    }
                }
            }
            catch (Exception)
            {
            }

            if (UpdateDisplay != null)
                UpdateDisplay();
		}


        // Various routines to change Binding IDs into indexes
        private int ConvertOutputBindingToIndex(int OutputBindingID)
        {
            int OutputIndex = INVALID_BINDING_ID;

            if (OutputInfoArray != null && OutputBindingID >= 0)
            {
                for (int OutputNum = 0; OutputNum < m_audioOutputCount; OutputNum++)
                {
                    if (OutputInfoArray[OutputNum].AudioBinding == OutputBindingID)
                    {
                        OutputIndex = OutputNum;
                        break;
                    }
                }
            }

            return OutputIndex;
        }

        /// <summary>
        /// The input-side twin of ConvertOutputBindingToIndex, with the same first-match and
        /// not-found rules over InputInfoArray.
        /// </summary>
        private int ConvertInputBindingToIndex(int InputBindingID)
        {
            int InputIndex = INVALID_BINDING_ID;

            if (InputInfoArray != null && InputBindingID >= 0)
            {
                for (int InputNum = 0; InputNum < m_audioInputCount; InputNum++)
                {
                    if (InputInfoArray[InputNum].AudioBinding == InputBindingID)
                    {
                        InputIndex = InputNum;
                        break;
                    }
                }
            }

            return InputIndex;
        }
        
        /// <summary>
        /// Ensure that the OutputInfoArray variable contains valid data.
        /// The DriverConnection objects are queried only once.
        /// </summary>
        private void EnsureInfoArrayValid()
        {
            // Only OutputInfoArray is tested, but both arrays are built in this one pass, so the
            // block runs once per instance.
            if (OutputInfoArray == null)
            {
                ArrayList aInputConnections = GetInputs(ConnectionType.Audio);
                // Sorting both lists with the same comparer fixes the mapping from index to
                // connection. Index 0 gets the lowest ID in the 3000 to 4999 band, if there is
                // one.
                aInputConnections.Sort(new TridentDriverConnectionIDComparer());

                ArrayList aOutputConnections = GetOutputs(ConnectionType.Audio);
                aOutputConnections.Sort(new TridentDriverConnectionIDComparer());

                // The array size comes from the output count, not from the number of connections.
                // Extra slots keep default values and no connection, and they get no events.
                OutputInfoArray = new OutputConnectionInfo[m_audioOutputCount];
                for (int OutputNum = 0; OutputNum < m_audioOutputCount; OutputNum++)
                {
                    OutputInfoArray[OutputNum] = new OutputConnectionInfo();

                    if (OutputNum < aOutputConnections.Count)
                    {
                        OutputInfoArray[OutputNum].AudioConnection = aOutputConnections[OutputNum] as DriverConnection;


                        // Each event kind uses its own base ID plus the output number. The bases
                        // are 600 volume, 700 bass, 800 treble, 900 balance, 1000 loudness, 1100
                        // mute, 1200 input change, 1300 to 1900 for the remaining kinds. For
                        // example, output 2 gets 602 and 1202. IDs stay distinct between kinds
                        // only while there are fewer than 100 outputs.
                        int eventId;
                        eventId = 1200 + OutputNum;
                        // Removing an existing event with the same ID before adding means a
                        // rebuild replaces entries instead of duplicating them.
                        if (this.Events.Contains(eventId))
                            this.Events.Remove(eventId);

                        // The description embeds the connection's string form, so each output's
                        // events read differently in lists.
                        this.Events.Add(new DriverEvent(eventId, "INPUT_OUTPUT_CHANGED", "When input changes on " + OutputInfoArray[OutputNum].AudioConnection.ToString()));

                        eventId = 600 + OutputNum;
                        if (this.Events.Contains(eventId))
                            this.Events.Remove(eventId);

                        this.Events.Add(new DriverEvent(eventId, "VOLUME_LEVEL_CHANGED", "When volume level changes on " + OutputInfoArray[OutputNum].AudioConnection.ToString()));

                        eventId = 1100 + OutputNum;
                        if (this.Events.Contains(eventId))
                            this.Events.Remove(eventId);

                        this.Events.Add(new DriverEvent(eventId, "MUTE_CHANGED", "When mute state changes on " + OutputInfoArray[OutputNum].AudioConnection.ToString()));


                        eventId = 1000 + OutputNum;
                        if (this.Events.Contains(eventId))
                            this.Events.Remove(eventId);

                        this.Events.Add(new DriverEvent(eventId, "LOUDNESS_CHANGED", "When loudness state changes on " + OutputInfoArray[OutputNum].AudioConnection.ToString()));

                        eventId = 900 + OutputNum;
                        if (this.Events.Contains(eventId))
                            this.Events.Remove(eventId);

                        this.Events.Add(new DriverEvent(eventId, "BALANCE_LEVEL_CHANGED", "When balance value changes on " + OutputInfoArray[OutputNum].AudioConnection.ToString()));

                        eventId = 700 + OutputNum;
                        if (this.Events.Contains(eventId))
                            this.Events.Remove(eventId);

                        this.Events.Add(new DriverEvent(eventId, "BASS_LEVEL_CHANGED", "When bass level changes on " + OutputInfoArray[OutputNum].AudioConnection.ToString()));

                        eventId = 800 + OutputNum;
                        if (this.Events.Contains(eventId))
                            this.Events.Remove(eventId);

                        this.Events.Add(new DriverEvent(eventId, "TREBLE_LEVEL_CHANGED", "When treble level changes on " + OutputInfoArray[OutputNum].AudioConnection.ToString()));


                        eventId = 1300 + OutputNum;
                        if (this.Events.Contains(eventId))
                            this.Events.Remove(eventId);

                        this.Events.Add(new DriverEvent(eventId, "MAXVOL_LEVEL_CHANGED", "When max vol level changes on " + OutputInfoArray[OutputNum].AudioConnection.ToString()));


                        eventId = 1400 + OutputNum;
                        if (this.Events.Contains(eventId))
                            this.Events.Remove(eventId);

                        this.Events.Add(new DriverEvent(eventId, "MONOSUM_LEVEL_CHANGED", "When mono summing state changes on " + OutputInfoArray[OutputNum].AudioConnection.ToString()));

                        eventId = 1500 + OutputNum;
                        if (this.Events.Contains(eventId))
                            this.Events.Remove(eventId);

                        this.Events.Add(new DriverEvent(eventId, "CROSSOVER_FREQ_CHANGED", "When crossover frequency changes on " + OutputInfoArray[OutputNum].AudioConnection.ToString()));

                        eventId = 1600 + OutputNum;
                        if (this.Events.Contains(eventId))
                            this.Events.Remove(eventId);

                        this.Events.Add(new DriverEvent(eventId, "EQUALIZER_SETTING_CHANGED", "When equalizer settings changes on " + OutputInfoArray[OutputNum].AudioConnection.ToString()));

                        eventId = 1700 + OutputNum;
                        if (this.Events.Contains(eventId))
                            this.Events.Remove(eventId);

                        this.Events.Add(new DriverEvent(eventId, "VIRTUAL_SURROUND_CHANGED", "When virtual surround settings changes on " + OutputInfoArray[OutputNum].AudioConnection.ToString()));

                        eventId = 1800 + OutputNum;
                        if (this.Events.Contains(eventId))
                            this.Events.Remove(eventId);

                        this.Events.Add(new DriverEvent(eventId, "VOLUME_NORM_CHANGED", "When volume normalization settings changes on " + OutputInfoArray[OutputNum].AudioConnection.ToString()));

                        eventId = 1900 + OutputNum;
                        if (this.Events.Contains(eventId))
                            this.Events.Remove(eventId);

                        this.Events.Add(new DriverEvent(eventId, "SUB_VOL_OFFSET_CHANGED", "When subwoofer volume offset settings changes on " + OutputInfoArray[OutputNum].AudioConnection.ToString()));

                    }

                }


                // Input slots follow the same rule as outputs. The count sets the size, and only
                // slots with a matching sorted connection get one.
                InputInfoArray = new InputConnectionInfo[m_audioInputCount];
                for (int InputNum = 0; InputNum < m_audioInputCount; InputNum++)
                {
                    InputInfoArray[InputNum] = new InputConnectionInfo();


                    if (InputNum < aInputConnections.Count)
                    {
                        InputInfoArray[InputNum].AudioConnection = aInputConnections[InputNum] as DriverConnection;


                        // Audio-sense events go only to the first AudioEventInputCount inputs that
                        // have connections. Start events use 225 plus the input number and stop
                        // events use 250 plus it, so input 1 gets 226 and 251. The two ranges stay
                        // apart only while fewer than 25 inputs get events. Unlike the output
                        // events, these are added without a prior removal.
                        if (InputNum < m_audioEventInputCount)
                        {
                            this.Events.Add(new DriverEvent(225 + InputNum, "START_AUDIO_SENSE", 
                                "When audio starts being sensed on " + m_AudioEventEventName[InputNum]));

                            this.Events.Add(new DriverEvent(250 + InputNum, "STOP_AUDIO_SENSE", 
                                "When audio stops being sensed on " + m_AudioEventEventName[InputNum]));
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Cached state for one output slot, plus its audio and video connections. The level constants
    /// describe a 0 to 100 scale, but the setters store whatever value they are given.
    /// </summary>
    public class OutputConnectionInfo
    {
        public const int LEVEL_VALUE_MAX = 100;
        public const int LEVEL_VALUE_MIN = 0;

        /// <summary>
        /// -1 in the connection index fields means no input is selected yet.
        /// </summary>
        private const int DEFAULT_CONNECTION_INDEX = -1;
        private const int DEFAULT_VOLUME_LEVEL = 70;
        private const int DEFAULT_TREBLE_LEVEL = 60;
        private const int DEFAULT_BASS_LEVEL = 65;
        private const int DEFAULT_BALANCE_VALUE = 50;
        private const bool DEFAULT_LOUDNESS_SETTING = false;
        private const bool DEFAULT_MUTE_SETTING = false;

        private int m_CurrentConnection;
        private int m_CurrentVideoConnection;
        private int m_CurrentVolumeLevel;
        private int m_CurrentTrebleLevel;
        private int m_CurrentBassLevel;
        private int m_CurrentBalanceValue;
        private bool m_CurrentLoudnessState;
        private bool m_CurrentMuteState;
        private DriverConnection m_AudioConnection;
        private DriverConnection m_VideoConnection;

        /// <summary>
        /// A new slot starts with volume 70, treble 60, bass 65, centred balance 50, loudness and
        /// mute off, and no connections.
        /// </summary>
        public OutputConnectionInfo()
        {
            m_CurrentConnection = DEFAULT_CONNECTION_INDEX;
            m_CurrentVideoConnection = DEFAULT_CONNECTION_INDEX;
            m_CurrentVolumeLevel = DEFAULT_VOLUME_LEVEL;
            m_CurrentTrebleLevel = DEFAULT_TREBLE_LEVEL;
            m_CurrentBassLevel = DEFAULT_BASS_LEVEL;
            m_CurrentBalanceValue = DEFAULT_BALANCE_VALUE;
            m_CurrentLoudnessState = DEFAULT_LOUDNESS_SETTING;
            m_CurrentMuteState = DEFAULT_MUTE_SETTING;
            m_AudioConnection = null;
            m_VideoConnection = null;
        }

        public int CurrentConnectionIndex
        {
            get
            {
                return m_CurrentConnection;
            }

            set 
            {
                m_CurrentConnection = value;
            }
        }

        public int CurrentVideoConnectionIndex
        {
            get
            {
                return m_CurrentVideoConnection;
            }

            set
            {
                m_CurrentVideoConnection = value;
            }
        }

        public int CurrentVolumeLevel
        {
            get
            {
                return m_CurrentVolumeLevel;
            }

            set
            {
                m_CurrentVolumeLevel = value;
            }
        }

        public int CurrentTrebleLevel
        {
            get
            {
                return m_CurrentTrebleLevel;
            }

            set
            {
                m_CurrentTrebleLevel = value;
            }
        }

        public int CurrentBassLevel
        {
            get
            {
                return m_CurrentBassLevel;
            }

            set
            {
                m_CurrentBassLevel = value;
            }
        }

        public int CurrentBalanceValue
        {
            get
            {
                return m_CurrentBalanceValue;
            }

            set
            {
                m_CurrentBalanceValue = value;
            }

        }

        public bool CurrentLoudnessState
        {
            get
            {
                return m_CurrentLoudnessState;
            }

            set
            {
                m_CurrentLoudnessState = value;
            }
        }

        public bool CurrentMuteState
        {
            get
            {
                return m_CurrentMuteState;
            }

            set
            {
                m_CurrentMuteState = value;
            }
        }

        public DriverConnection AudioConnection
        {
            get
            {
                return m_AudioConnection;
            }

            set
            {
                m_AudioConnection = value;
            }
        }

        public DriverConnection VideoConnection
        {
            get
            {
                return m_VideoConnection;
            }

            set
            {
                m_VideoConnection = value;
            }
        }

        /// <summary>
        /// Prefers the audio connection's name, falls back to the video connection's name, and
        /// returns null when both are missing.
        /// </summary>
        public string OutputName
        {
            get
            {
                if (this.AudioConnection != null)
                    return AudioConnection.Name;
                if (VideoConnection != null)
                    return VideoConnection.Name;

                return null;
            }
        }
        /// <summary>
        /// The ID of the audio connection, or INVALID_BINDING_ID when none is assigned. This is the
        /// value sent in status queries and matched by ConvertOutputBindingToIndex.
        /// </summary>
        public int AudioBinding
        {
            get
            {
				if (m_AudioConnection == null)
					return ControllerAmpBase.INVALID_BINDING_ID;
					
                return m_AudioConnection.ID;
            }
        }
    }

    /// <summary>
    /// Connection pair for one input slot. Both connections start null, and only AudioConnection is
    /// filled by EnsureInfoArrayValid.
    /// </summary>
    public class InputConnectionInfo
    {
        private DriverConnection m_AudioConnection;
        private DriverConnection m_VideoConnection;
    
        public InputConnectionInfo()
        {
            m_AudioConnection = null;
            m_VideoConnection = null;
        }

        public DriverConnection AudioConnection
        {
            get
            {
                return m_AudioConnection;
            }

            set
            {
                m_AudioConnection = value;
            }
        }

        public DriverConnection VideoConnection
        {
            get
            {
                return m_VideoConnection;
            }

            set
            {
                m_VideoConnection = value;
            }
        }

        /// <summary>
        /// Same preference as OutputName: the audio name first, then the video name, else null.
        /// </summary>
        public string InputName
        {
            get
            {
                if (this.AudioConnection != null)
                    return AudioConnection.Name;
                if (VideoConnection != null)
                    return VideoConnection.Name;

                return null;
            }
        }

        /// <summary>
        /// The audio connection's ID, or INVALID_BINDING_ID when none is set.
        /// </summary>
        public int AudioBinding
        {
            get
            {
				if (m_AudioConnection == null)
					return ControllerAmpBase.INVALID_BINDING_ID;
					
                return m_AudioConnection.ID;
            }
        }

        /// <summary>
        /// The video connection's ID, or INVALID_BINDING_ID when none is set.
        /// </summary>
        public int VideoBinding
        {
            get
            {
				if (m_VideoConnection == null)
					return ControllerAmpBase.INVALID_BINDING_ID;
					
                return m_VideoConnection.ID;
            }
        }
    }

    /// <summary>
    /// Immutable snapshot of one output's status, passed to OutputStatusChanged handlers. All
    /// values are fixed by a constructor and exposed only through getters.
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

        public OutputStatusChangedEventArgs(
            int outputBinding,
            int inputConnection,
            int volumeLevel,
            int trebleLevel,
            int bassLevel,
            int balanceValue,
            bool loudness,
            bool mute)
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
        /// Used when only the selected input is known. Volume, treble, bass and balance are set to
        /// -1 and loudness and mute to false. The first argument is stored as OutputBinding.
        /// </summary>
        public OutputStatusChangedEventArgs(int outputIndex, int inputConnection)
            : this(outputIndex, inputConnection, -1, -1, -1, -1, false, false)
        { }

        public int OutputBinding
        {
            get
            {
                return _outputBinding;
            }
        }

        public int InputConnection
        {
            get
            {
                return _inputConnection;
            }
        }

        public int VolumeLevel
        {
            get
            {
                return _volumeLevel;
            }
        }

        public int TrebleLevel
        {
            get
            {
                return _trebleLevel;
            }
        }

        public int BassLevel
        {
            get
            {
                return _bassLevel;
            }
        }

        public int BalanceValue
        {
            get
            {
                return _balanceValue;
            }
        }

        public bool Loudness
        {
            get
            {
                return _loudness;
            }
        }

        public bool Mute
        {
            get
            {
                return _mute;
            }
        }
    }
}
