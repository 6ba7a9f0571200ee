/*
 * Describes one input as an optional audio connection and an optional video connection, and
 * derives its display name and its audio and video IDs from whichever of these is set.
 */
using Quasario.Common.Driver;

namespace quasario_trident1
{
    public class InputConnectionInfo
    {
        private DriverConnection    m_AudioConnection;
        private DriverConnection    m_VideoConnection;

        public InputConnectionInfo()
        {   
            m_AudioConnection  = null;
            m_VideoConnection  = null;
        }

        #region public properties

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
        public string InputName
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
        /// Returns the audio connection's ID, or -1 when no audio connection is set; VideoBinding
        /// follows the same rule for video.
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

        public int VideoBinding
        {
            get
            {
                if (VideoConnection != null)
                    return VideoConnection.ID;
                else
                    return -1;
            }
        }

        #endregion
    }
}
