/*
 * Holds the stored audio settings of one output (selected input, volume, treble, bass, balance,
 * loudness, mute), plus an optional DriverConnection that supplies the output's name and binding
 * ID. Both constructors start from the same defaults, and the connection can be attached at
 * construction or later. The setting properties only store and return values. Nothing here checks
 * them against LEVEL_VALUE_MIN and LEVEL_VALUE_MAX or sends them to the driver, so any such
 * checking or pushing happens in whatever code uses this class.
 */
using Quasario.Common.Driver;
using Quasario;

namespace avswitch
{
    public class AudioOutputConnection
    {
        #region Constants
        /// <summary>
        /// Public bounds of the 0 to 100 level scale. The defaults below fall inside it: volume 70,
        /// treble 60, bass 65, and balance 50, which sits halfway between MIN and MAX.
        /// </summary>
        public const int LEVEL_VALUE_MAX = 100;
        public const int LEVEL_VALUE_MIN = 000;

        private const int DEFAULT_INPUT_ID = 0000;
        private const int DEFAULT_VOLUME_LEVEL = 70;
        private const int DEFAULT_TREBLE_LEVEL = 60;
        private const int DEFAULT_BASS_LEVEL = 65;
        private const int DEFAULT_BALANCE_VALUE = 50;
        private const bool DEFAULT_LOUDNESS_SETTING = false;
        private const bool DEFAULT_MUTE_SETTING = false;
        #endregion

        #region Foreground Thread State Member Variables
        int m_CurrentInputId;
        int m_CurrentVolumeLevel;
        int m_CurrentTrebleLevel;
        int m_CurrentBassLevel;
        int m_CurrentBalanceValue;
        bool m_CurrentLoudnessState;
        bool m_CurrentMuteState;
        private DriverConnection _connection;
        #endregion

        /// <summary>
        /// Fills every setting with its default and leaves the connection null, so OutputName is
        /// null and AudioBinding is -1 until a connection is set.
        /// </summary>
        public AudioOutputConnection()
        {
            m_CurrentInputId = DEFAULT_INPUT_ID;
            m_CurrentVolumeLevel = DEFAULT_VOLUME_LEVEL;
            m_CurrentTrebleLevel = DEFAULT_TREBLE_LEVEL;
            m_CurrentBassLevel = DEFAULT_BASS_LEVEL;
            m_CurrentBalanceValue = DEFAULT_BALANCE_VALUE;
            m_CurrentLoudnessState = DEFAULT_LOUDNESS_SETTING;
            m_CurrentMuteState = DEFAULT_MUTE_SETTING;
            this._connection = null;
        }
        /// <summary>
        /// Chaining to this() applies the defaults first. Without it the fields would keep the C#
        /// zero values, giving for example volume 0 instead of 70.
        /// </summary>
        public AudioOutputConnection(DriverConnection connection)
            : this()
        {
            this._connection = connection;
        }
        /// <summary>
        /// Current input signal to this Output
        /// </summary>
        public int CurrentInputID { get { return m_CurrentInputId; } set { m_CurrentInputId = value; } }
        
        /// <summary>
        /// Current volume level for this Output
        /// </summary>
        public int CurrentVolumeLevel { get { return m_CurrentVolumeLevel; } set { m_CurrentVolumeLevel = value; } }
        
        /// <summary>
        /// Current treble level for this Output
        /// </summary>
        public int CurrentTrebleLevel { get { return m_CurrentTrebleLevel; } set { m_CurrentTrebleLevel = value; } }
        
        /// <summary>
        /// Current bass level for this Output
        /// </summary>
        public int CurrentBassLevel { get { return m_CurrentBassLevel; } set { m_CurrentBassLevel = value; } }
        
        /// <summary>
        /// Current balance value for this Output
        /// </summary>
        public int CurrentBalanceValue { get { return m_CurrentBalanceValue; } set { m_CurrentBalanceValue = value; } }
        
        /// <summary>
        /// Current loudness state for this Output
        /// </summary>
        public bool CurrentLoudnessState { get { return m_CurrentLoudnessState; } set { m_CurrentLoudnessState = value; } }
        
        /// <summary>
        /// Current mute state for this Output
        /// </summary>
        public bool CurrentMuteState { get { return m_CurrentMuteState; } set { m_CurrentMuteState = value; } }
        /// <summary>
        /// Swapping the connection leaves all stored settings as they were; only OutputName and
        /// AudioBinding change.
        /// </summary>
        public DriverConnection DriverConnection
        {
            get { return this._connection; }
            set { this._connection = value; }
        }
        public string OutputName
        {
            get
            {
                if (this.DriverConnection == null)
                    return null;
                return this.DriverConnection.Name;
            }
        }
        /// <summary>
        /// Follows the same rule as the input class: the ID of the current connection, or -1 when
        /// none is attached.
        /// </summary>
        public int AudioBinding
        {
            get
            {
                if (this.DriverConnection == null)
                    return -1;
                return this.DriverConnection.ID;
            }
        }
    }
}
