/*
 * Holds one tuner input's identity and tuning state: name, connection ID, RF flag, band, current
 * channel, channel range, step and display decimal places. Built from a DriverConnection, the band
 * comes from its RF_AM, RF_FM or RF_XM class, checked in that order, and each band gets the
 * Driver's default limits, step and starting channel. A connection with none of these classes
 * stays BAND_UNKNOWN with a 0..0 range. The Driver later overwrites min, max and step from device
 * reports and sets the channel through the range-checked CurrentChannel.
 */
using System.Windows.Forms;

using Quasario;
using Quasario.Designer.Interfaces;
using Quasario.Common;
using Quasario.Common.Driver;

namespace tuner
{
    #region DriverConnectionInfo

    public class DriverConnectionInfo
    {
        private string m_Name;
        private bool m_IsRF;
        private BandTypes m_BandType;
        private int m_ID;
        private decimal m_CurrentChannel;
        private decimal m_ChannelMax;
        private decimal m_ChannelMin;
        private decimal m_ChannelInc;
        private int m_DecimalPlaces;

        /// <summary>
        /// Empty name, RF true, ID 0, unknown band, and every numeric field 0.
        /// </summary>
        public DriverConnectionInfo() : this("", true, 0) { }
        public DriverConnectionInfo(string Name, bool IsRF, int ID)
        {
            m_Name = Name;
            m_IsRF = IsRF;
            m_ID = ID;
            m_BandType = BandTypes.BAND_UNKNOWN;
        }

        public DriverConnectionInfo(DriverConnection RefConnection)
            : this(RefConnection.ToString(), RefConnection.IsRf(), RefConnection.ID)
        {
            if (RefConnection.HasClass("RF_AM"))
            {
                m_BandType = BandTypes.BAND_AM;
                m_ChannelMax = Driver.c_AMChannelMax;
                m_ChannelMin = Driver.c_AMChannelMin;
                m_ChannelInc = Driver.c_AMChannelInc;

                m_DecimalPlaces = 0;
                // Set through the property after the limits, so the range check passes: 1100 lies
                // in 520..1710. Before the limits, the range would be 0..0 and the value would be
                // dropped.
                CurrentChannel = Driver.c_AMChannelDef;
            }
            else if (RefConnection.HasClass("RF_FM"))
            {
                m_BandType = BandTypes.BAND_FM;
                m_ChannelMax = Driver.c_FMChannelMax;
                m_ChannelMin = Driver.c_FMChannelMin;
                m_ChannelInc = Driver.c_FMChannelInc;
                m_DecimalPlaces = 1;
                // 96.3 lies within 87.5..107.9, so it is kept.
                CurrentChannel = Driver.c_FMChannelDef;
            }
            else if (RefConnection.HasClass("RF_XM"))
            {
                m_BandType = BandTypes.BAND_XM;
                m_ChannelMax = Driver.c_XMChannelMax;
                m_ChannelMin = Driver.c_XMChannelMin;
                m_ChannelInc = Driver.c_XMChannelInc;
                m_DecimalPlaces = 0;
                // 1 lies within 0..255.
                CurrentChannel = Driver.c_XMChannelDef;
            }
        }

        public decimal CurrentChannel
        {
            get { return m_CurrentChannel; }
            // Out-of-range values are dropped silently, so an FM value of 963 against 87.5..107.9
            // leaves the channel as it was. Changing min or max later does not clamp a channel
            // already stored.
            set { if (value >= ChannelMin && value <= ChannelMax) m_CurrentChannel = value; }
        }

        public decimal ChannelMax
        {
            set { m_ChannelMax = value; }
            get { return m_ChannelMax; }
        }
        
        public decimal ChannelMin
        {
            set { m_ChannelMin = value; }
            get { return m_ChannelMin; }
        }

        public decimal ChannelInc
        {
            set { m_ChannelInc = value; }
            get { return m_ChannelInc; }
        }

        public int DecimalPlaces
        {
            set { m_DecimalPlaces = value; }
            get { return m_DecimalPlaces; }
        }

        public bool IsAM
        {
            get { return m_BandType == BandTypes.BAND_AM; }
        }

        public bool IsFM
        {
            get { return m_BandType == BandTypes.BAND_FM; }
        }

        public bool IsXM
        {
            get { return m_BandType == BandTypes.BAND_XM; }
        }

        public bool IsRF
        {
            get { return m_IsRF; }
        }

        public int ID
        {
            get { return m_ID; }
        }

        /// <summary>
        /// The name comes from the connection's ToString.
        /// </summary>
        public override string ToString()
        {
            return m_Name;
        }
    }

    #endregion
}
