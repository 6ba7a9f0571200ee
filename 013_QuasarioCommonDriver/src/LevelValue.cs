// LevelValue and IntervalValue, a device value kept raw and shown through an ILevelScale (TemperatureValue, TemperatureInterval).
using System;

namespace Quasario.Common.Driver
{
	/// <summary>
	/// A value held in raw device units between a minimum and a maximum. CurValue reads and
	/// writes it in the scale's units (for example degrees Fahrenheit); writes are clamped to the
	/// raw range.
	/// </summary>
	public class LevelValue
	{
		protected ILevelScale m_LevelScale;
		protected double m_MinRawValue;
		protected double m_MaxRawValue;
		protected double m_EqualRange;
		protected double m_CurRawValue;

		public LevelValue(ILevelScale InScale, double InMinRawValue, double InMaxRawValue, double InEqualRange)
		{
			m_LevelScale = InScale;
			m_MinRawValue = Math.Min(InMinRawValue, InMaxRawValue);
			m_MaxRawValue = Math.Max(InMinRawValue, InMaxRawValue);
			m_EqualRange = InEqualRange;
			m_CurRawValue = m_MinRawValue;
		}

		public ILevelScale LevelScale
		{
			get { return m_LevelScale; }
		}

		public double MinRawValue
		{
			get { return m_MinRawValue; }
			set { m_MinRawValue = value; }
		}

		public double MaxRawValue
		{
			get { return m_MaxRawValue; }
			set { m_MaxRawValue = value; }
		}

		public double CurRawValue
		{
			get { return m_CurRawValue; }
			set { m_CurRawValue = Math.Max(m_MinRawValue, Math.Min(m_MaxRawValue, value)); }
		}

		public double CurValue
		{
			get { return m_LevelScale.ScaleValue(m_CurRawValue); }
			set { CurRawValue = m_LevelScale.NormalizeValue(value); }
		}

		public double MinValue
		{
			get { return m_LevelScale.ScaleValue(m_MinRawValue); }
			set { m_MinRawValue = m_LevelScale.NormalizeValue(value); }
		}

		public double MaxValue
		{
			get { return m_LevelScale.ScaleValue(m_MaxRawValue); }
			set { m_MaxRawValue = m_LevelScale.NormalizeValue(value); }
		}

		public string UnitsAbbreviation
		{
			get { return m_LevelScale.UnitsAbbreviation; }
		}

		public string UnitsString
		{
			get { return m_LevelScale.UnitsName; }
		}

		public bool IsEqual(LevelValue other)
		{
			return other != null && Math.Abs(other.m_CurRawValue - m_CurRawValue) < m_EqualRange;
		}

		public override string ToString()
		{
			return CurValue.ToString() + " " + UnitsAbbreviation;
		}
	}

	/// <summary>
	/// A difference of raw values (no offset), read and written in the scale's units.
	/// </summary>
	public class IntervalValue
	{
		protected ILevelScale m_LevelScale;
		protected double m_CurRawValue;

		public IntervalValue(ILevelScale InScale)
		{
			m_LevelScale = InScale;
		}

		public ILevelScale LevelScale
		{
			get { return m_LevelScale; }
		}

		public double CurRawValue
		{
			get { return m_CurRawValue; }
			set { m_CurRawValue = value; }
		}

		public double CurValue
		{
			get { return m_LevelScale.ScaleIntervalValue(m_CurRawValue); }
			set { m_CurRawValue = m_LevelScale.NormalizeIntervalValue(value); }
		}

		public string UnitsAbbreviation
		{
			get { return m_LevelScale.UnitsAbbreviation; }
		}
	}
}
