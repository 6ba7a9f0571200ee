/*
 * Holds the settings of one output: the index of the input it is fed from, tone and volume levels,
 * loudness and mute flags, and its audio and video connections. A new instance starts with the
 * default levels below and no connection, and every property stores or returns its field without
 * checking it. OutputName and AudioBinding are worked out from the connection objects, not from
 * the connection indexes.
 */
using Quasario.Common.Driver;

namespace quasario_trident1
{
    public class OutputConnectionInfo
    {
        /// <summary>
        /// These bounds match the 0 to 100 level fields, but none of the setters check them, so
        /// callers must keep levels within them.
        /// </summary>
        public const int LEVEL_VALUE_MAX = 100;
        public const int LEVEL_VALUE_MIN = 0;

        /// <summary>
        /// -1 marks an output that is not yet bound to an input.
        /// </summary>
        private const int DEFAULT_CONNECTION_INDEX   = -1;   // no Connection set
        private const int DEFAULT_VOLUME_LEVEL       = 70;   // Set Default Volume Level
        private const int DEFAULT_TREBLE_LEVEL       = 60;   // Set Default Treble Level
        private const int DEFAULT_BASS_LEVEL         = 65;   // Set Default Bass Level
        /// <summary>
        /// 50 sits in the middle of the 0 to 100 range.
        /// </summary>
        private const int DEFAULT_BALANCE_VALUE      = 50;   // Set Default Balance Value
        private const bool DEFAULT_LOUDNESS_SETTING  = false;// off
        private const bool DEFAULT_MUTE_SETTING      = false;// off

        private int  m_CurrentConnection;       // sound output's index to which input connection ?
        private int  m_CurrentVideoConnection;  // sound output's index to which input connection ?
        private int  m_CurrentVolumeLevel;      // 0 to 100
        private int  m_CurrentTrebleLevel;      // 0 to 100
        private int  m_CurrentBassLevel;        // 0 to 100
        private int  m_CurrentBalanceValue;     // 0 to 100
        private bool m_CurrentLoudnessState;    // loudness off/on or not
        private bool m_CurrentMuteState;        // mute off/on or not
        private DriverConnection m_AudioConnection;
        private DriverConnection m_VideoConnection;

        /// <summary>
        /// A new output starts unbound, with both connection objects null, so OutputName is null
        /// and AudioBinding is -1 until a connection is assigned.
        /// </summary>
        public OutputConnectionInfo()
        {
            m_CurrentConnection         = (int)DEFAULT_CONNECTION_INDEX; // index of input connection set to nothing
            m_CurrentVideoConnection    = (int)DEFAULT_CONNECTION_INDEX;
            m_CurrentVolumeLevel        = (int)DEFAULT_VOLUME_LEVEL;
            m_CurrentTrebleLevel        = (int)DEFAULT_TREBLE_LEVEL;
            m_CurrentBassLevel          = (int)DEFAULT_BASS_LEVEL;
            m_CurrentBalanceValue       = (int)DEFAULT_BALANCE_VALUE;
            m_CurrentLoudnessState      = (bool)DEFAULT_LOUDNESS_SETTING; 
            m_CurrentMuteState          = (bool)DEFAULT_MUTE_SETTING;
            m_AudioConnection           = null;
            m_VideoConnection           = null;
        }

        #region public properties

        /// <summary>
        /// This index and the AudioConnection object are stored separately, so setting one does not
        /// update the other.
        /// </summary>
        public int CurrentConnectionIndex
        {
            get
            {   return m_CurrentConnection;
            }
            set
            {   m_CurrentConnection = value;
            }
        }

        public int CurrentVideoConnectionIndex
        {
            get
            {   return m_CurrentVideoConnection;
            }
            set
            {   m_CurrentVideoConnection = value;
            }
        }

        /// <summary>
        /// Any integer is accepted here; the 0 to 100 range is not enforced.
        /// </summary>
        public int CurrentVolumeLevel
        {
            get
            {   return m_CurrentVolumeLevel;
            }
            set
            {   m_CurrentVolumeLevel = value;
            }
        }

        public int CurrentTrebleLevel
        {
            get
            {   return m_CurrentTrebleLevel;
            }
            set
            {   m_CurrentTrebleLevel = value;
            }
        }

        public int CurrentBassLevel
        {
            get
            {   return m_CurrentBassLevel;
            }
            set
            {   m_CurrentBassLevel = value;
            }
        }

        /// <summary>
        /// Balance uses the same 0 to 100 scale as the levels, and here too a value outside that
        /// range is stored unchanged.
        /// </summary>
        public int CurrentBalanceValue
        {
            get
            {   return m_CurrentBalanceValue;
            }
            set
            {   m_CurrentBalanceValue = value;
            }
        }

        public bool CurrentLoudnessState
        {
            get
            {   return m_CurrentLoudnessState;
            }
            set
            {   m_CurrentLoudnessState = value;
            }
        }

        public bool CurrentMuteState
        {
            get
            {   return m_CurrentMuteState;
            }
            set
            {   m_CurrentMuteState = value;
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
        /// Prefers the audio connection's name and falls back to the video connection's name;
        /// returns null when neither is set.
        /// </summary>
        public string OutputName
        {
            get
            {
                if (AudioConnection != null)
                    return AudioConnection.Name;
                else if (VideoConnection != null)
                    return VideoConnection.Name;
                else
                    return null;
            }
        }

        /// <summary>
        /// Returns the audio connection's ID, or -1 when no audio connection is set; unlike the
        /// input class, there is no video counterpart here.
        /// </summary>
        public int AudioBinding
        {
            get
            {
                if (AudioConnection != null)
                    return AudioConnection.ID;
                else
                    return -1;
            }
        }

        #endregion
    }
}
