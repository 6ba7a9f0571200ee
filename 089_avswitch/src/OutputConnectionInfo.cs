/*
 * Holds the state of a single output: its audio and video source selections, volume, treble, bass,
 * balance, loudness and mute, the driver connection it represents, and an EQ preset list. The
 * constructor fills fixed defaults and the properties read and write the fields directly without
 * validation. OutputName, AudioBinding and VideoBinding derive values from the attached
 * connection.
 */
using System.Collections.Generic;
using Quasario.Common;
using Quasario.Common.Driver;

namespace avswitch
{
    public class OutputConnectionInfo
    {
        /// <summary>
        /// The public range 0 to 100 is not enforced anywhere in this class; setters store whatever
        /// they are given.
        /// </summary>
        public const int LEVEL_VALUE_MAX = 100;
        public const int LEVEL_VALUE_MIN = 0;
        /// <summary>
        /// Audio and video selections both start at -1, the same value the binding properties
        /// return for a connection of the other kind.
        /// </summary>
        private const int DEFAULT_CONNECTION_INDEX = -1;
        private const int DEFAULT_VOLUME_LEVEL = 70;
        private const int DEFAULT_TREBLE_LEVEL = 60;
        private const int DEFAULT_BASS_LEVEL = 65;
        /// <summary>
        /// 50 is the midpoint of LEVEL_VALUE_MIN and LEVEL_VALUE_MAX.
        /// </summary>
        private const int DEFAULT_BALANCE_VALUE = 50;
        private const bool DEFAULT_LOUDNESS_SETTING = false;
        private const bool DEFAULT_MUTE_SETTING = false;

        /// <summary>
        /// Audio and video selections are kept apart, so an output can take audio from one input
        /// and video from another.
        /// </summary>
        private int m_CurrentConnection;        // current AUDIO selection

        private int m_CurrentVideoConnection;   // current VIDEO selection

        private int m_CurrentVolumeLevel;      // current Volume
        private int m_CurrentTrebleLevel;      // current Treble
        private int m_CurrentBassLevel;        // current Bass
        private int m_CurrentBalanceValue;     // current Balance
        private bool m_CurrentLoudnessState;   // current Loudness state
        private bool m_CurrentMuteState;       // current Mute state
        /// <summary>
        /// Left null by the constructor; it is public and filled by code outside this class.
        /// </summary>
        public List<EQPresetName_Index> m_eqPresetNamesIndex;
        DriverConnection m_connection;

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
            m_connection = null;
            m_eqPresetNamesIndex = null;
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

        public DriverConnection Connection
        {
            get
            {
                return m_connection;
            }
            set
            {
                m_connection = value;
            }
        }

        public string OutputName
        {
            get
            {
                // Returns null rather than an empty name while no connection is attached.
                if (Connection != null)
                {
                    return Connection.Name;
                }
                return null;
            }
        }

        /// <summary>
        /// Unlike OutputName this has no null check, so Connection must be set before it is read;
        /// it yields the connection ID when IsAudio is true and -1 otherwise.
        /// </summary>
        public int AudioBinding
        {
            get
            {
                if (m_connection.IsAudio())
                {
                    return m_connection.ID;
                }
                return -1;
            }
        }
        /// <summary>
        /// Same rule as AudioBinding with IsVideo; a connection that reports both audio and video
        /// gives the same ID from both properties.
        /// </summary>
        public int VideoBinding
        {
            get
            {
                if (m_connection.IsVideo())
                {
                    return m_connection.ID;
                }
                return -1;
            }
        }
    } // class OutputConnectionInfo
}
