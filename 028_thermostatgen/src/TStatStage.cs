/*
 * Holds the settings of one thermostat stage: a name, a parameter string, a temperature delta and
 * minimum and maximum run times in minutes. The delta lives in a TemperatureInterval bound to the
 * stage's scale. Delta converts between scaled and normalized values, while DeltaRaw passes the
 * raw value through. Setting Delta, MinimumRunTime or MaximumRunTime raises that field's dirty
 * flag, and IsDirty reads or writes all three flags together.
 */
using System.Windows.Forms;
using Quasario.Common.Driver.Temperature;

namespace thermostat_gen
{
	public class TStatStage
	{
		public TStatStage(TemperatureScale InScale, string InName, string InParamStr, bool InShowMinMax)
		{
			m_Scale = InScale;
			m_Name = InName;
			m_ParamStr = InParamStr;
			m_ShowMinMax = InShowMinMax;

			m_StageDelta = new Quasario.Common.Driver.Temperature.TemperatureInterval(m_Scale);
			// Goes through DeltaRaw rather than Delta so a new stage starts with IsDeltaDirty
			// false.
			DeltaRaw = s_DefaultStageDelta;
		}
		public string Name
		{
			get
			{
				return m_Name;
			}
			set
			{
				m_Name = value;
			}
		}
		public string ParamStr
		{
			get
			{
				return m_ParamStr;
			}
		}
		public decimal Delta
		{
			get
			{
				// Round-trips through double, so the decimal value is limited to double precision.
				return (decimal)m_Scale.ScaleIntervalValue((double)m_StageDelta.CurValue_d);
			}
			set
			{
				m_StageDelta.CurValue_d = (decimal)m_Scale.NormalizeIntervalValue((double)value);
				m_IsDeltaDirty = true;
			}
		}
		public int DeltaRaw
		{
			get
			{
				return m_StageDelta.CurValueRaw;
			}
			set
			{
				// Unlike the Delta setter, this leaves IsDeltaDirty unchanged.
				m_StageDelta.CurValueRaw = value;
			}
		}
		public string UnitsAbbr
		{
			get
			{
				return m_Scale.UnitsAbbreviation;
			}
		}
		public decimal DeltaIncrement
		{
			get
			{
				// Step size: 0.2 on a Fahrenheit scale, 0.1 otherwise.
				if (m_Scale.IsFahrenheit)
				{
					return (decimal)0.2;
				}
				else
				{
					return (decimal)0.1;
				}
			}
		}
		public decimal DeltaMax
		{
			get
			{
				// The getter scales the stored value, default 50, with ScaleIntervalValue, while
				// the setter stores the value unconverted.
				return (decimal)m_Scale.ScaleIntervalValue(m_StageDeltaMax);
			}
			set
			{
				m_StageDeltaMax = (double)value;
			}
		}
		public int MinimumRunTime
		{
			get
			{
				return m_MinimumRunTimeMinutes;
			}
			set
			{
				// No range check; any int is stored and marked dirty.
				m_MinimumRunTimeMinutes = value;
				m_IsMinimumDirty = true;
			}
		}
		public int MaximumRunTime
		{
			get
			{
				return m_MaximumRunTimeMinutes;
			}
			set
			{
				m_MaximumRunTimeMinutes = value;
				m_IsMaximumDirty = true;
			}
		}
		public bool IsValid
		{
			get
			{
				return m_IsValid;
			}
			set
			{
				m_IsValid = value;
			}
		}
		public bool IsDeltaDirty
		{
			get
			{
				return m_IsDeltaDirty;
			}
		}
		public bool IsMinimumDirty
		{
			get
			{
				return m_IsMinimumDirty;
			}
		}
		public bool IsMaximumDirty
		{
			get
			{
				return m_IsMaximumDirty;
			}
		}
		public bool ShowMinMax
		{
			get
			{
				return m_ShowMinMax;
			}
		}
		public bool IsDirty
		{
			// Setting false clears all three flags, and setting true raises them all; reading is
			// true if any one is set.
			set
			{
				m_IsDeltaDirty = value;
				m_IsMinimumDirty = value;
				m_IsMaximumDirty = value;
			}
			get
			{
				return (m_IsDeltaDirty || m_IsMinimumDirty || m_IsMaximumDirty);
			}
		}
		private string m_Name;
		private readonly string m_ParamStr;
		/// <summary>
		/// Changed only through IsValid; nothing in this class sets it.
		/// </summary>
		private bool m_IsValid = false;
		private bool m_IsDeltaDirty = false;
		private bool m_IsMaximumDirty = false;
		private bool m_IsMinimumDirty = false;
		private Quasario.Common.Driver.Temperature.TemperatureInterval m_StageDelta;
		private Quasario.Common.Driver.Temperature.TemperatureScale m_Scale;
		private double m_StageDeltaMax = s_StageDeltaMax;
		private int m_MinimumRunTimeMinutes = s_DefaultMinimumRunTime;
		private int m_MaximumRunTimeMinutes = s_DefaultMaximumRunTime;
		private bool m_ShowMinMax = true;
		private const int s_DefaultStageDelta = 10;
		private const double s_StageDeltaMax = 50;
		private const int s_DefaultMinimumRunTime = 1;
		private const int s_DefaultMaximumRunTime = 60;
	}
}
