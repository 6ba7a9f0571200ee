 /*
  * Converts temperatures between a raw unit of tenths of a kelvin and whole or half degrees
  * Fahrenheit or Celsius, and holds bounded temperature and level readings. TScale supplies static
  * decimal formulas, rounded integer wrappers, and instance methods that pick Fahrenheit or
  * Celsius from the scale a caller set. TemperaturePoint stores its bounds and value raw and
  * converts through a TScale it holds by reference, so changing that scale's Type changes what
  * every point sharing it reports. TemperatureInterval converts differences without offsets, and
  * LevelPoint keeps the same min, max and clamping rules with no conversion.
  */
 #region Using directives

using System;



#endregion

namespace Quasario.Common.Driver
{
    /* These are global utility classes for Quasario */

    /// <summary>This class defines a universal temperature scale conversion routine.
    /// Raw values are held in tenths of a degree Kelvin and are scaled to and from
    /// Fahrenheit or Celsius, for example:
    ///
    ///      int CVal = TScale.ScaleValue(RawVal, TemperatureScale.CELSIUS);
    ///      int RawVal = TScale.NormValue(FVal, TemperatureScale.FAHRENHEIT);
    ///</summary>
    public class TScale
    {
        //These are our temperature scale ratios and offsets
        public const decimal			FC_RATIO = 1.8M;
        /// <summary>
        /// With raw values in tenths of a kelvin, KC_RATIO turns raw into kelvin and FK_RATIO is
        /// 1.8 times that; FK_OFFSET is 273 times 1.8 minus 32, so raw 2730 maps to both 0 C and 32
        /// F.
        /// </summary>
        public const decimal			FC_OFFSET = 32.0M;
        public const decimal			KC_OFFSET = 273.0M;
        public const decimal			KC_RATIO = 0.1M;
        public const decimal			FK_RATIO = 0.18M;
        public const decimal			FK_OFFSET = 459.4M;

        /// <summary>
        /// Used by the constructor, so a new TScale reports Fahrenheit until Type is set.
        /// </summary>
        private const TemperatureScale c_DefaultScale = TemperatureScale.FAHRENHEIT;
        private TemperatureScale m_Value;

        //First, we have our static conversions routines (for efficiency)
        private static decimal FToC_d(decimal FVal)
        {
            return((FVal - FC_OFFSET)/FC_RATIO);
        }
        private static decimal CToF_d(decimal CVal)
        {
            return((CVal * FC_RATIO) + FC_OFFSET);
        }
        private static decimal KToC_d(decimal KVal)
        {
            // Raw 2930 gives 293.0 - 273 = 20 C; CToK_d reverses it, (20 + 273) / 0.1 = 2930.
            return((KVal * KC_RATIO) - KC_OFFSET);
        }
        private static decimal CToK_d(decimal CVal)
        {
            return((CVal + KC_OFFSET)/KC_RATIO);
        }
        private static decimal KToF_d(decimal KVal)
        {
            // Raw 2730 gives 491.4 - 459.4 = 32 F; FToK_d gives (32 + 459.4) / 0.18 = 2730.
            return((KVal * FK_RATIO) - FK_OFFSET);
        }
        private static decimal FToK_d(decimal FVal)
        {
            return((FVal + FK_OFFSET)/FK_RATIO);
        }
        /// <summary>
        /// Interval forms convert a difference between two temperatures, so they drop the offsets
        /// and only scale: raw 100 is a span of 10 C or 18 F.
        /// </summary>
        private static decimal FToCInterval_d(decimal FVal)
        {
            return(FVal/FC_RATIO);
        }
        private static decimal CToFInterval_d(decimal CVal)
        {
            return(CVal * FC_RATIO);
        }
        private static decimal KToCInterval_d(decimal KVal)
        {
            return(KVal * KC_RATIO);
        }
        private static decimal CToKInterval_d(decimal CVal)
        {
            return(CVal / KC_RATIO);
        }
        private static decimal KToFInterval_d(decimal KVal)
        {
            return(KVal * FK_RATIO);
        }
        private static decimal FToKInterval_d(decimal FVal)
        {
            return(FVal / FK_RATIO);
        }
        public static int FToC(int FVal)
        {
            // Absolute conversions round halves away from zero: raw 2735 gives 0.5 C and returns
            // 1, raw 2725 gives -0.5 and returns -1. The explicit decimal-to-int cast throws
            // OverflowException if the result falls outside int range.
            return((int)(System.Math.Round(FToC_d((decimal)FVal), MidpointRounding.AwayFromZero)));
        }
        public static int CToF(int CVal)
        {
            return((int)System.Math.Round(CToF_d((decimal)CVal), MidpointRounding.AwayFromZero));
        }
        public static int KToC(int KVal)
        {
            return((int)System.Math.Round(KToC_d((decimal)KVal), MidpointRounding.AwayFromZero));
        }
        public static int CToK(int CVal)
        {
            return((int)System.Math.Round(CToK_d((decimal)CVal), MidpointRounding.AwayFromZero));
        }
        public static int KToF(int KVal)
        {
            return((int)System.Math.Round(KToF_d((decimal)KVal), MidpointRounding.AwayFromZero));
        }
        public static int FToK(int FVal)
        {
            return((int)System.Math.Round(FToK_d((decimal)FVal), MidpointRounding.AwayFromZero));
        }
        /// <summary>
        /// Interval wrappers call Math.Round with its default rounding to even, unlike the absolute
        /// ones: raw 25 is 2.5 C and returns 2, raw 35 is 3.5 and returns 4.
        /// </summary>
        public static int FToCInterval(int FVal)
        {
            return((int)(System.Math.Round(FToCInterval_d((decimal)FVal))));
        }
        public static int CToFInterval(int CVal)
        {
            return((int)(System.Math.Round(CToFInterval_d((decimal)CVal))));
        }
        public static int KToCInterval(int KVal)
        {
            return((int)(System.Math.Round(KToCInterval_d((decimal)KVal))));
        }
        public static int CToKInterval(int CVal)
        {
            return((int)(System.Math.Round(CToKInterval_d((decimal)CVal))));
        }
        public static int KToFInterval(int KVal)
        {
            return((int)(System.Math.Round(KToFInterval_d((decimal)KVal))));
        }
        public static int FToKInterval(int FVal)
        {
            return((int)(System.Math.Round(FToKInterval_d((decimal)FVal))));
        }
        /// <summary>
        /// Subtracts 2730, which is KC_OFFSET divided by KC_RATIO, so raw 2930 gives 200; WToK adds
        /// it back. These are exact integer shifts with no rounding.
        /// </summary>
        public static int KToW(int KVal)
        {
            return(KVal-2730);
        }
        public static int WToK(int WVal)
        {
            return(WVal+2730);
        }

        //Next, we have our instance members and methods
        public TScale()
        {
            m_Value = TScale.c_DefaultScale;
        }
        public TemperatureScale Type
        {
            get
            {
                return m_Value;
            }
            set
            {
                m_Value = value;
            }
        }
        public override string ToString()
        {
            return (this.m_Value.ToString());
        }
        /// <summary>
        /// Every scale other than FAHRENHEIT reports "C", including any further TemperatureScale
        /// values.
        /// </summary>
        public string Abbreviation
        {
            get
            {
                if (this.IsFahrenheit){
                    return ("F");
                }
                else {
                    return ("C");
                }
            }
        }
        public bool IsFahrenheit
        {
            get
            {
                return (this.Type == TemperatureScale.FAHRENHEIT);
            }
        }

        //Here are our static Convenience functions
        public static int ScaleValue(int RawValue, TemperatureScale TargetScale)
        {
            // Any TemperatureScale other than FAHRENHEIT or CELSIUS returns the raw value
            // unchanged, whereas the instance overload below treats every non-Fahrenheit scale as
            // Celsius.
            switch (TargetScale)
            {
                case TemperatureScale.FAHRENHEIT:
                    return (TScale.KToF(RawValue));
                case TemperatureScale.CELSIUS:
                    return (TScale.KToC(RawValue));
                default:
                    return (RawValue);
            }
        }
        /// <summary>
        /// Reads the current Type on each call, so the same raw value yields a different result
        /// after Type changes; TemperaturePoint's getters depend on this.
        /// </summary>
        public int ScaleValue(int RawValue)
        {
            if (this.IsFahrenheit)
            {
                return (TScale.KToF(RawValue));
            }
            else
            {
                return (TScale.KToC(RawValue));
            }
        }
        public static int NormValue(int RawValue, TemperatureScale TargetScale)
        {
            // Inverse of ScaleValue: 20 C gives 2930 and 68 F gives (68 + 459.4) / 0.18 = 2930;
            // other scales pass through unchanged.
            switch (TargetScale)
            {
                case TemperatureScale.FAHRENHEIT:
                    return (TScale.FToK(RawValue));
                case TemperatureScale.CELSIUS:
                    return (TScale.CToK(RawValue));
                default:
                    return (RawValue);
            }
        }
        public int NormValue(int RawValue)
        {
            if (this.IsFahrenheit)
            {
                return (TScale.FToK(RawValue));
            }
            else
            {
                return (TScale.CToK(RawValue));
            }
        }
        /// <summary>
        /// Result is in whole degrees of the instance's scale, rounded to even on halves.
        /// </summary>
        public int ScaleIntervalValue(int RawValue)
        {
            if (this.IsFahrenheit)
            {
                return (TScale.KToFInterval(RawValue));
            }
            else
            {
                return (TScale.KToCInterval(RawValue));
            }
        }
        public int NormIntervalValue(int RawValue)
        {
            if (this.IsFahrenheit)
            {
                return (TScale.FToKInterval(RawValue));
            }
            else
            {
                return (TScale.CToKInterval(RawValue));
            }
        }
        //THE FOLLOWING LIMITS INTERVALS TO 0.5 DEGREE FIDELITY
        public decimal ScaleIntervalValue_d(decimal RawValue)
        {
            decimal ScaledDec = this.IsFahrenheit ? TScale.KToFInterval_d(RawValue) :
                                                    TScale.KToCInterval_d(RawValue);
            // Doubling, rounding to a whole number and halving snaps to the nearest half degree:
            // raw 37 in Celsius is 3.7, then 7.4, 7 and 3.5; in Fahrenheit 6.66 becomes 13.32, 13
            // and 6.5. An exact quarter goes to the even half, so 2.25 gives 2.0.
            ScaledDec *= 2.0M;
            return (System.Math.Round(ScaledDec) / 2.0M);
        }
        public int NormIntervalValue_d(decimal RawValue)
        {
            // Rounds to whole raw units, so 3.5 C gives 35 and 6.5 F gives 6.5 / 0.18 = 36.11,
            // stored as 36.
            decimal NormedDec = this.IsFahrenheit ? TScale.FToKInterval_d(RawValue) :
                                                    TScale.CToKInterval_d(RawValue);
            return (int)(System.Math.Round(NormedDec));
        }
        //THIS IS THE UNROUNDED DECIMAL INTERVAL
        public decimal ScaleIntervalValue_dec(decimal RawValue)
        {
            // TemperatureInterval.CurValue_d reads through this, so a stored raw value reads back
            // unrounded: raw 36 gives 6.48 F, not 6.5.
            return (this.IsFahrenheit ? TScale.KToFInterval_d(RawValue) :
                                        TScale.KToCInterval_d(RawValue));
        }
    }

    /// <summary>
    /// Holds a bounded reading whose bounds and current value are stored raw and exposed in the
    /// shared scale's units. It starts invalid with the current value at the minimum; the
    /// constructor takes raw bounds and does not check that min is at most max.
    /// </summary>
    public class TemperaturePoint
    {
        private int         m_CurValue;
        private int         m_MaxValue;
        private int         m_MinValue;
        private bool        m_IsValid;

        //This is the scale of this data point
        private TScale      m_CurScale;

        public TemperaturePoint(int InMinValue, int InMaxValue, TScale CurScale)
        {
            m_CurScale   = CurScale;
            m_MaxValue   = InMaxValue;
            m_MinValue   = InMinValue;
            m_CurValue   = InMinValue;
            m_IsValid    = false;
        }
        public TemperaturePoint(TemperaturePoint OrigPoint)
        {
            // Copies the TScale reference, not the scale, so the copy and the original always show
            // the same units.
            m_CurScale   = OrigPoint.m_CurScale;
            m_MaxValue   = OrigPoint.m_MaxValue;
            m_MinValue   = OrigPoint.m_MinValue;
            m_CurValue   = OrigPoint.m_CurValue;
            m_IsValid    = OrigPoint.m_IsValid;
        }
        public int MaxValue
        {
            get
            {
                return(m_CurScale.ScaleValue(m_MaxValue));
            }
            set
            {
                // The incoming value is in display units and is normalized first; a maximum below
                // the raw minimum is ignored without error, and the stored bound is the nearest
                // raw unit, so 70 F stores 2941.
                int Tmp = m_CurScale.NormValue(value);
                //Don't set the thing if it is impossible
                if (Tmp < m_MinValue) {
                    return; 
                }
                m_MaxValue = Tmp;
                //Adjust the CurValue if it is now out of range
                if (m_CurValue > m_MaxValue) {
                    m_CurValue = m_MaxValue;
                }
            }
        }
        public int MinValue
        {
            get
            {
                return(m_CurScale.ScaleValue(m_MinValue));
            }
            set
            {
                int Tmp = m_CurScale.NormValue(value);
                //Don't set the thing if it is impossible
                if (Tmp > m_MaxValue) {
                    return; 
                }
                m_MinValue = Tmp;
                //Adjust the CurValue if it is now out of range
                if (m_CurValue < m_MinValue) {
                    m_CurValue = m_MinValue;
                }
            }
        }
        public int CurValue
        {
            get
            {
                return(m_CurScale.ScaleValue(this.CurValueRaw));
            }
            set
            {
                // Goes through CurValueRaw so clamping and the valid flag apply to display-unit
                // sets too.
                CurValueRaw = m_CurScale.NormValue(value);
            }
        }
        public int CurValueRaw
        {
            get
            {
                return(m_CurValue);
            }
            set
            {
                //Limit our Value to within bounds
                if (value > m_MaxValue) {
                    m_CurValue = m_MaxValue;
                }
                else {
                    // With raw bounds 2730 to 3030, 3100 stores 3030, 2500 stores 2730 and 2900
                    // stays. Every set, even a clamped one, marks the point valid; clamping done
                    // by the MaxValue or MinValue setters does not.
                    m_CurValue = (value >= m_MinValue) ? value : m_MinValue;
                }
                //Mark this point as valid
                m_IsValid = true;
            }
        }
        /// <summary>
        /// False until CurValue or CurValueRaw is first assigned; the copy constructor carries the
        /// flag over.
        /// </summary>
        public bool IsValid
        {
            get
            {
                return(m_IsValid);
            }
        }
        public string DisplayValue
        {
            get
            {
                // Raw 2930 on a Fahrenheit scale reads "68 F".
                return (this.CurValue.ToString() + " " + m_CurScale.Abbreviation);
            }
        }
        public string UnitsAbbreviation
        {
            get
            {
                return (m_CurScale.Abbreviation);
            }
        }
        public string UnitsString
        {
            get
            {
                return (m_CurScale.ToString());
            }
        }
        public TScale Scale
        {
            get
            {
                return (m_CurScale);
            }
        }
    }
    /// <summary>
    /// Holds a temperature difference converted with the offset-free interval formulas. Bounds are
    /// in raw units and take effect only once MaxValue or MinValue is set; the one left unset stays
    /// 0.
    /// </summary>
    public class TemperatureInterval
    {
        private int m_CurValue;
        private TScale m_CurScale;

        //Max and Min are OPTIONAL (indicated by HasMaxMin)
        private bool m_HasMaxMin;
        private int m_MaxValue;
        private int m_MinValue;

        public TemperatureInterval(TScale InCurScale)
        {
            //Note that we iniitialize with NO IN-RANGE BEHAVIOR -- MAX and MIN
            //are OPTIONAL for us
            m_CurScale = InCurScale;
            // Starts at zero with no bounds, so any raw value is accepted until a bound is set.
            m_CurValue = 0;
        }
        public int CurValue
        {
            get
            {
                // Whole degrees rounded to even; CurValue_d gives the unrounded decimal.
                return (m_CurScale.ScaleIntervalValue(this.CurValueRaw));
            }
            set
            {
                CurValueRaw = m_CurScale.NormIntervalValue(value);
            }
        }
        public decimal CurValue_d
        {
            get
            {
                return (m_CurScale.ScaleIntervalValue_dec((decimal)CurValueRaw));
            }
            set
            {
                // Stores the nearest raw unit, so a value set here may read back slightly
                // different through the getter.
                CurValueRaw = m_CurScale.NormIntervalValue_d(value);
            }
        }
        public int CurValueRaw
        {
            get
            {
                return (m_CurValue);
            }
            set
            {
                //Limit our Value to within bounds
                if (m_HasMaxMin)
                {
                    // If only MaxValue is set to 100, MinValue stays 0, so -20 stores 0 and 150
                    // stores 100. Setting a bound later does not re-clamp a value already stored.
                    if (value > this.MaxValue)
                    {
                        m_CurValue = this.MaxValue;
                    }
                    else {
                        m_CurValue = (value > this.MinValue) ? value : this.MinValue;
                    }
                }
                else
                {//NO in range behavior (MAX/MIN are not defined)
                    m_CurValue = value;
                }
            }
        }
        public int MaxValue
        {
            get
            {
                return(m_MaxValue);
            }
            set
            {
                m_MaxValue = value;
                // Setting either bound switches clamping on for both, with no way to turn it off.
                m_HasMaxMin = true;
            }
        }
        public int MinValue
        {
            get
            {
                return(m_MinValue);
            }
            set
            {
                m_MinValue = value;
                m_HasMaxMin = true;
            }
        }
    }
    /// <summary>
    /// Same bounded-reading rules as TemperaturePoint with no unit conversion: values are stored
    /// and returned as given. Members are virtual so a subclass can change the bounds or clamping.
    /// </summary>
    public class LevelPoint
    {
        private int         m_CurValue;
        private int         m_MaxValue;
        private int         m_MinValue;
        private bool        m_IsValid;

        public LevelPoint(int InMinValue, int InMaxValue)
        {
            m_MaxValue   = InMaxValue;
            m_MinValue   = InMinValue;
            m_CurValue   = InMinValue;
            m_IsValid    = false;
        }
        public LevelPoint(LevelPoint OrigPoint)
        {
            m_MaxValue   = OrigPoint.m_MaxValue;
            m_MinValue   = OrigPoint.m_MinValue;
            m_CurValue   = OrigPoint.m_CurValue;
            m_IsValid    = OrigPoint.m_IsValid;
        }
        public virtual int MaxValue
        {
            get
            {
                return(m_MaxValue);
            }
            set
            {
                //Don't set the thing if it is impossible
                if (value < m_MinValue) {
                    return; 
                }
                m_MaxValue = value;
                //Adjust the CurValue if it is now out of range
                if (m_CurValue > m_MaxValue) {
                    m_CurValue = m_MaxValue;
                }
            }
        }
        public virtual int MinValue
        {
            get
            {
                return(m_MinValue);
            }
            set
            {
                //Don't set the thing if it is impossible
                if (value > m_MaxValue) {
                    return; 
                }
                m_MinValue = value;
                //Adjust the CurValue if it is now out of range
                if (m_CurValue < m_MinValue) {
                    m_CurValue = m_MinValue;
                }
            }
        }
        public virtual int CurValue
        {
            get
            {
                return(m_CurValue);
            }
            set
            {
                //Limit our Value to within bounds
                if (value > m_MaxValue) {
                    m_CurValue = m_MaxValue;
                }
                else {
                    // With bounds 0 to 100, 150 stores 100 and -5 stores 0; each set marks the
                    // point valid.
                    m_CurValue = (value >= m_MinValue) ? value : m_MinValue;
                }
                //Mark this point as valid
                m_IsValid = true;
            }
        }
        /// <summary>
        /// Private, so the valid flag can be read only inside this class.
        /// </summary>
        private bool IsValid
        {
            get
            {
                return(m_IsValid);
            }
        }
    }
}
