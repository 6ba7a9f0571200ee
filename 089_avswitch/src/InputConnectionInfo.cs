using Quasario;
using Quasario.Common;
using Quasario.Common.Driver;

namespace avswitch
{
    /// <summary>
    /// Stores the Audio/Video connection assocated with an input
    /// </summary>
    /// <remarks>
    /// Note that AudioConnection and VideoConnection can be null
    /// </remarks>
    public class InputConnectionInfo
    {
        private DriverConnection m_AudioConnection;
        private DriverConnection m_VideoConnection;

        /// <summary>
        /// Both links start unset; an input may keep only one of them for its whole life.
        /// </summary>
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
        /// If there is a audio connection, names this input by using the audio connection. Otherwise, return the video connection
        /// </summary>
        public string InputName
        {
            get
            {
                // Audio wins when both links exist, so an input with audio 3 and video 5 is named
                // after link 3 even if the names differ.
                if (this.AudioConnection != null)
                {
                    return AudioConnection.Name;
                }
                if (this.VideoConnection != null)
                {
                    return VideoConnection.Name;
                }
                // Null only when neither link is set, so callers must handle a nameless input.
                return null;
            }
        }

        /// <summary>
        /// Get the audio binding
        /// </summary>
        public int AudioBinding
        {
            get
            {
                if (this.AudioConnection != null)
                {
                    return AudioConnection.ID;
                }
                // -1 marks a missing audio link so callers can test the binding without a null
                // check; a real ID of -1 would be indistinguishable from no link.
                return -1;   // Invalid connection
            }
        }

        /// <summary>
        /// Get the video binding
        /// </summary>
        public int VideoBinding
        {
            get
            {
                if (this.VideoConnection != null)
                {
                    return VideoConnection.ID;
                }
                return -1;   // Invalid connection
            }
        }
    }
}
