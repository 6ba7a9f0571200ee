// The digital media driver as its properties page sees it, a Lua driver (luagen's Driver) whose
// page is this assembly. Each setting is sent as SET_<NAME> with one Value parameter and read back
// with GET_<NAME>.
using System;
using System.Collections.Generic;
using System.Xml;
using Quasario.Common.Driver;

namespace fenvotor
{
    public delegate void EventHandlerDisplayUpdate();

    public class Driver : lua_gen.Driver
    {
        private bool m_hasPlaylistClear = true;
        private int m_playlistClearDelay = 1;
        private int m_audioLatency;
        private int m_maxQuality;
        private int m_activeQuality = 1;
        private bool m_mqaEnabled;
        private List<int> m_excludedDistributedDevId = new List<int>();

        /// <summary>
        /// Raised when the settings were read again (GetSettings).
        /// </summary>
        public event EventHandlerDisplayUpdate UpdateDisplay;

        public bool HasPlaylistClear { get { return m_hasPlaylistClear; } }

        public int PlaylistClearDelay { get { return m_playlistClearDelay; } }

        public int AudioLatency { get { return m_audioLatency; } }

        /// <summary>
        /// 1-based against the page's quality choices; 0 for no maximum.
        /// </summary>
        public int MaxQuality { get { return m_maxQuality; } }

        public int ActiveQuality { get { return m_activeQuality; } }

        public bool MqaEnabled { get { return m_mqaEnabled; } }

        /// <summary>
        /// The controllers left out of distributed audio; setting it sends the list (ids joined by
        /// commas).
        /// </summary>
        public List<int> ExcludedDistributedDevId
        {
            get { return m_excludedDistributedDevId; }
            set
            {
                m_excludedDistributedDevId = value ?? new List<int>();
                SendSetting("EXCLUDED_DISTRIBUTED_DEVICES", string.Join(",", m_excludedDistributedDevId));
            }
        }

        public void SetPlaylistClearFlag(bool clear)
        {
            m_hasPlaylistClear = clear;
            SendSetting("PLAYLIST_CLEAR", clear ? "true" : "false");
        }

        public void SetPlaylistClearDelay(decimal minutes)
        {
            m_playlistClearDelay = (int)minutes;
            SendSetting("PLAYLIST_CLEAR_DELAY", m_playlistClearDelay.ToString());
        }

        public void SetAudioLatency(int profile)
        {
            if (profile < 0)
                throw new ArgumentOutOfRangeException("profile");
            m_audioLatency = profile;
            SendSetting("AUDIO_LATENCY", profile.ToString());
        }

        public void SetMaxQuality(int quality)
        {
            if (quality < 1)
                throw new ArgumentOutOfRangeException("quality");
            m_maxQuality = quality;
            SendSetting("MAX_QUALITY", quality.ToString());
        }

        /// <summary>
        /// Reads every setting from the device; a setting it does not answer keeps its value.
        /// </summary>
        public void GetSettings()
        {
            string value;
            if ((value = GetSetting("PLAYLIST_CLEAR")) != null)
                bool.TryParse(value, out m_hasPlaylistClear);
            if ((value = GetSetting("PLAYLIST_CLEAR_DELAY")) != null)
                int.TryParse(value, out m_playlistClearDelay);
            if ((value = GetSetting("AUDIO_LATENCY")) != null)
                int.TryParse(value, out m_audioLatency);
            if ((value = GetSetting("MAX_QUALITY")) != null)
                int.TryParse(value, out m_maxQuality);
            if ((value = GetSetting("ACTIVE_QUALITY")) != null)
                int.TryParse(value, out m_activeQuality);
            if ((value = GetSetting("MQA_ENABLED")) != null)
                bool.TryParse(value, out m_mqaEnabled);
            if ((value = GetSetting("EXCLUDED_DISTRIBUTED_DEVICES")) != null)
            {
                m_excludedDistributedDevId = new List<int>();
                foreach (string id in value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    int deviceId;
                    if (int.TryParse(id, out deviceId))
                        m_excludedDistributedDevId.Add(deviceId);
                }
            }
            if (UpdateDisplay != null)
                UpdateDisplay();
        }

        private void SendSetting(string name, string value)
        {
            DriverCommand command = new DriverCommand("SET_" + name);
            command.AddStaticParameter("Value", value);
            DataToDriver(command.Data);
        }

        /// <summary>
        /// The device's value of the setting (the text of its answer, as the RF modulator reads
        /// its channel); null when it answers none.
        /// </summary>
        private string GetSetting(string name)
        {
            XmlNode reply = DataToDriverEx(new DriverCommand("GET_" + name));
            return reply == null ? null : reply.InnerText.Trim();
        }
    }
}
