/*
 * Holds one timer's settings and status: id, name, interval in milliseconds, repeating flag,
 * running flag, a state code and the remaining time of a pause. The state code is one of the
 * *_OFFSET constants, which also serve as event codes in TimerStatusChanged. The constructors
 * derive the first state from the flags passed in. After that, callers read and overwrite every
 * field through plain properties, with no checks. ToString returns Name, so list controls display
 * a timer by its name.
 */
namespace zalrilio
{
    public class Timer
    {
        /// <summary>
        /// 5 * 1000 ms gives a default interval of 5 seconds.
        /// </summary>
        public const int DEFAULT_INTERVAL = 5 * 1000;
        public const bool DEFAULT_REPEATING = false;
        /// <summary>
        /// The offsets are distinct multiples of 100000 and all positive. ViewControl relies on
        /// this when it only logs codes greater than zero.
        /// </summary>
        public const int EXPIRED_OFFSET = 1 * 100000;
        public const int STARTED_OFFSET = 2 * 100000;
        public const int STOPPED_OFFSET = 3 * 100000;
        public const int RESET_OFFSET = 4 * 100000;
        public const int PAUSED_OFFSET = 5 * 100000;
        public const int RESUMED_OFFSET = 6 * 100000;

        private int m_id;
        private string m_name;
        private int m_interval;
        private bool m_repeating;
        private bool m_running;
        private int m_state;
        /// <summary>
        /// Zero means no pause is pending; the seven-argument constructor treats any positive value
        /// as paused.
        /// </summary>
        private int m_pausedRemaining;

        public Timer(int id, string name, int interval, bool repeating, bool running)
        {
            m_id = id;
            m_name = name;
            m_interval = interval;
            m_repeating = repeating;
            m_running = running;
            m_pausedRemaining = 0;

            // This constructor can only produce STARTED or STOPPED; a paused or expired timer
            // needs the other overload.
            if (m_running == true)
            {
                m_state = STARTED_OFFSET;
            }
            else
            {
                m_state = STOPPED_OFFSET;
            }
        }

        /// <summary>
        /// The checks run in order: running, then paused, then expired, then stopped. For example,
        /// running=false, pausedRemaining=1500, expired=true gives PAUSED_OFFSET, because the pause
        /// check comes before expired.
        /// </summary>
        public Timer(int id, string name, int interval, bool repeating, bool running, bool expired, int pausedRemaining)
        {
            m_id = id;
            m_name = name;
            m_interval = interval;
            m_repeating = repeating;
            m_running = running;
            m_pausedRemaining = pausedRemaining;

            if (m_running == true)
            {
                m_state = STARTED_OFFSET;
            }
            else if (m_pausedRemaining > 0)
            {
                m_state = PAUSED_OFFSET;
            }
            else if (expired == true)
            {
                m_state = EXPIRED_OFFSET;
            }
            else
            {
                m_state = STOPPED_OFFSET;
            }
        }

        public int Id
        {
            get
            {
                return m_id;
            }
            set
            {
                m_id = value;
            }
        }

        public string Name
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value;
            }
        }

        public int Interval
        {
            get
            {
                return m_interval;
            }
            set
            {
                m_interval = value;
            }
        }

        public bool Repeating
        {
            get
            {
                return m_repeating;
            }
            set
            {
                m_repeating = value;
            }
        }

        public bool Running
        {
            get
            {
                return m_running;
            }
            set
            {
                m_running = value;
            }
        }

        /// <summary>
        /// ViewControl overwrites this as status events arrive, including RESUMED_OFFSET, which
        /// neither constructor sets.
        /// </summary>
        public int State
        {
            get
            {
                return m_state;
            }
            set
            {
                m_state = value;
            }
        }

        public int PausedRemaining
        {
            get
            {
                return m_pausedRemaining;
            }
            set
            {
                m_pausedRemaining = value;
            }
        }

        /// <summary>
        /// Returning the name lets controls that call ToString, such as list boxes, show the timer
        /// without extra formatting.
        /// </summary>
        public override string ToString()
        {
            return this.Name;
        }
    }
}
