/*
 * Holds one region's AM and FM tuning limits: a display name, plus a minimum channel, maximum
 * channel, step spacing and de-emphasis for each band. Instances are built either from explicit
 * values or by copying every band value from another instance under a new name. The name is fixed
 * after construction. The eight band values have setters, so a caller can overwrite them one at a
 * time.
 */
namespace tuner2_ip_quasario
{
    internal class LocationInfo
    {
        /// <summary>
        /// Read-only after construction, because Name has no setter; renaming needs a new instance.
        /// </summary>
        private string m_name;
        /// <summary>
        /// Channel values are plain integers with no range checks. The driver's conversion divides
        /// FM values by 100, so 8790 reads as 87.90.
        /// </summary>
        private int m_minFmChannel;
        private int m_maxFmChannel;
        private int m_fmSpacing;
        /// <summary>
        /// Holds de-emphasis as the value 75 or 50 from the driver's table, not the device's code
        /// for it.
        /// </summary>
        private int m_fmDeEmphasis;

        private int m_minAmChannel;
        private int m_maxAmChannel;
        private int m_amSpacing;
        private int m_amDeEmphasis;

        public LocationInfo(string name, int minFmChannel, int maxFmChannel, int fmSpacing, int fmDeEmphasis,
                            int minAmChannel, int maxAmChannel, int amSpacing, int amDeEmphasis)
        {
            m_name = name;
            m_minFmChannel = minFmChannel;
            m_maxFmChannel = maxFmChannel;
            m_fmSpacing = fmSpacing;
            m_fmDeEmphasis = fmDeEmphasis;

            m_minAmChannel = minAmChannel;
            m_maxAmChannel = maxAmChannel;
            m_amSpacing = amSpacing;
            m_amDeEmphasis = amDeEmphasis;
        }

        /// <summary>
        /// Copies the eight band values through the source's getters into this instance's own int
        /// fields, so later setter calls on either object do not affect the other.
        /// </summary>
        public LocationInfo(string name, LocationInfo li)
        {
            m_name = name;
            m_minFmChannel = li.MinFmChannel;
            m_maxFmChannel = li.MaxFmChannel;
            m_fmSpacing = li.FmSpacing;
            m_fmDeEmphasis = li.FmDeEmphasis;

            m_minAmChannel = li.MinAmChannel;
            m_maxAmChannel = li.MaxAmChannel;
            m_amSpacing = li.AmSpacing;
            m_amDeEmphasis = li.AmDeEmphasis;
        }

        public string Name
        {
            get
            {
                return m_name;
            }
        }

        public int MinFmChannel
        {
            get
            {
                return m_minFmChannel;
            }
            set
            {
                m_minFmChannel = value;
            }
        }

        public int MaxFmChannel
        {
            get
            {
                return m_maxFmChannel;
            }
            set
            {
                m_maxFmChannel = value;
            }
        }

        public int FmSpacing
        {
            get
            {
                return m_fmSpacing;
            }
            set
            {
                m_fmSpacing = value;
            }
        }

        public int FmDeEmphasis
        {
            get
            {
                return m_fmDeEmphasis;
            }
            set
            {
                m_fmDeEmphasis = value;
            }
        }

        public int MinAmChannel
        {
            get
            {
                return m_minAmChannel;
            }
            set
            {
                m_minAmChannel = value;
            }
        }

        public int MaxAmChannel
        {
            get
            {
                return m_maxAmChannel;
            }
            set
            {
                m_maxAmChannel = value;
            }
        }

        public int AmSpacing
        {
            get
            {
                return m_amSpacing;
            }
            set
            {
                m_amSpacing = value;
            }
        }

        public int AmDeEmphasis
        {
            get
            {
                return m_amDeEmphasis;
            }
            set
            {
                m_amDeEmphasis = value;
            }
        }
    }
}
