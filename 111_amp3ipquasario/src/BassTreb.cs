namespace amp3_ip_quasario
{
	/// <summary>
	/// Abstract model of one tone band that holds a gain and a frequency index. The constructor
	/// fixes the allowed index range and default, then resets to defaults. The two subclasses each
	/// supply their range and report whether they are treble. The gain limits are public constants
	/// for callers; the CurrentGain setter stores whatever it is given.
	/// </summary>
	public abstract class BassTreb
	{
        private int m_FreqIndexMin;
        private int m_FreqIndexMax = 30;
        private int m_FreqIndexDefault;
        private int m_CurrentGain;
        private int m_CurrentFrequencyIndex;
        public const int s_GainMin = -12;
        public const int s_GainMax = 12;
        public const int s_GainDefault = 0;

        public BassTreb(int FreqIndexMin, int FreqIndexMax, int FreqIndexDefault )
        {
            m_FreqIndexMin = FreqIndexMin;
            m_FreqIndexMax = FreqIndexMax;
            m_FreqIndexDefault = FreqIndexDefault;
            SetToDefaultSettings();
		}

        public int FrequnecyIndexMin
        {
            get { return (m_FreqIndexMin); }
        }
        public int FrequnecyIndexMax
        {
            get { return (m_FreqIndexMax); }
        }
        public int CurrentFrequencyIndex
        {
            get { return (m_CurrentFrequencyIndex); }
            // Values outside FrequnecyIndexMin to FrequnecyIndexMax are ignored silently and the
            // previous index is kept. For example, a bass setting given 15 keeps its current
            // value, because its maximum is 13.
            set 
                {
                    if ((value >= FrequnecyIndexMin) && (value <= FrequnecyIndexMax))
                    {
                        m_CurrentFrequencyIndex = value; 
                    }
                }
        }
        
        public int CurrentGain
        {
            get { return (m_CurrentGain); }
            set { m_CurrentGain = value; }
        }

        /// <summary>
        /// Called from the base constructor, so every new instance starts with gain 0 and its
        /// subclass's default frequency index.
        /// </summary>
        public void SetToDefaultSettings()
        {
            m_CurrentGain = s_GainDefault;
            m_CurrentFrequencyIndex = m_FreqIndexDefault;
        }

        public abstract bool IsTreble();

        /// <summary>
        /// The copy goes through the properties, so the range check applies. Copying treble into
        /// bass (index 20 to 29 against 3 to 13) therefore changes only the gain.
        /// </summary>
        public void ReplicateFrom(BassTreb SourceSettings)
        {
            this.CurrentFrequencyIndex = SourceSettings.CurrentFrequencyIndex;
            this.CurrentGain = SourceSettings.CurrentGain;
        }
	}
    public class BassSettings : BassTreb
    {

        /// <summary>
        /// Bass covers frequency indexes 3 to 13 inclusive, which is 11 entries, and starts at 8.
        /// </summary>
        private static int s_BassFreqIndexMin = 3;
        private static int s_BassFreqIndexMax = 13;
        private static int s_BassFreqIndexDefault = 8;

        public BassSettings()
            : base(s_BassFreqIndexMin, s_BassFreqIndexMax, s_BassFreqIndexDefault)
        {
        }

        public override bool IsTreble()
        {
            return (false);
        }
    }
    public class TrebleSettings : BassTreb
    {
        /// <summary>
        /// Treble covers frequency indexes 20 to 29 inclusive, which is 10 entries, and starts at
        /// 24.
        /// </summary>
        private static int s_TrebleFreqIndexMin = 20;
        private static int s_TrebleFreqIndexMax = 29;
        private static int s_TrebleFreqIndexDefault = 24;

        public TrebleSettings()
            : base(s_TrebleFreqIndexMin, s_TrebleFreqIndexMax, s_TrebleFreqIndexDefault)
        {
        }

        public override bool IsTreble()
        {
            return (true);
        }    
    }
}
