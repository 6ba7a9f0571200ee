// Leaf members of TemperatureInterval that the thermostat driver (028_thermostatgen) reads and writes:
// whole raw tenths and whole values in the scale's units.
using System;

namespace Quasario.Common.Driver.Temperature
{
    public partial class TemperatureInterval
    {
        public int CurValueRaw
        {
            get { return (int)Math.Round(m_CurRawValue); }
            set { m_CurRawValue = value; }
        }

        public new int CurValue
        {
            get { return (int)Math.Round(base.CurValue); }
            set { base.CurValue = value; }
        }
    }
}
