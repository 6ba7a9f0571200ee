using System;
using System.Windows.Forms;

namespace Quasario.Common.Driver.Temperature
{
	///////////////////////////////////////////////
/////////////////////////////////////////////// TemperatureScale
///////////////////////////////////////////////
/// <summary>
/// Handles scaling a level value to/from the runtime value.
/// </summary>
public class TemperatureScale : ILevelScale
{
	///////////////////
	// Member Variables

#region member_variables
	private const double FI_RATIO                   = 5.5555555555555554;
	/// <summary>
	/// Chosen so that 32 F gives the same raw value as 0 C: 32 * 5.5556 + 2553.72 = 2731.5.
	/// </summary>
	private const double FI_OFFSET                  = 2553.72;
	private const double CI_RATIO                   = 10;
	/// <summary>
	/// 0 C is 2731.5 raw and 100 C is 3731.5 raw, so Celsius and Kelvin share the same 10 units per
	/// degree.
	/// </summary>
	private const double CI_OFFSET                  = 2731.5;
	private const double KI_RATIO                   = 10;
	private const double KI_OFFSET                  = 0;
	private const Type c_DefaultScaleType           = Type.FAHRENHEIT;
	private Type       m_ScaleType;
#endregion member_variables  
  
	/////////////////
	// Static Methods

#region static_methods
	public static double FToI( double FVal )
	{
	  // For example, 212 F gives 1177.78 + 2553.72 = 3731.5 raw, which equals 100 C.
	  return (FVal*FI_RATIO)+FI_OFFSET;
	}
	
	public static double IToF( double IVal)
	{
		return (IVal-FI_OFFSET)/FI_RATIO;
	}
	
	public static double CToI( double CVal)
	{
		return (CVal*CI_RATIO)+CI_OFFSET;
	}
	public static double IToC( double IVal)
	{
		return (IVal-CI_OFFSET)/CI_RATIO;
	}
	public static double KToI( double KVal)
	{
		return (KVal*KI_RATIO)+KI_OFFSET;
	}
	public static double IToK( double IVal)
	{
		return (IVal-KI_OFFSET)/KI_RATIO;
	}

  // methods that don't account for offset
	public static double FToI_Interval( double FVal )
	{
	  return (FVal*FI_RATIO);
	}
	
	public static double IToF_Interval( double IVal)
	{
		return (IVal/FI_RATIO);
	}

	public static double CToI_Interval( double CVal)
	{
		return (CVal*CI_RATIO);
	}
	public static double IToC_Interval( double IVal)
	{
		return (IVal/CI_RATIO);
	}

	public static double KToI_Interval( double KVal)
	{
		return (KVal*KI_RATIO);
	}
	public static double IToK_Interval(double IVal)
	{
		return (IVal/KI_RATIO);
	}
#endregion static_methods
 
	///////////////////
	// Public  Methods

#region public_methods

	// Types
	public enum Type
	{
		FAHRENHEIT = 0,
  		CELSIUS    = 1,
		KELVIN	   = 2,

		// The name the thermostat part compares with.
		Fahrenheit = FAHRENHEIT,
	};

	// Construction

	public TemperatureScale()
	{
	  m_ScaleType         = c_DefaultScaleType;
	}

	public TemperatureScale( Type InStartType )
	{
	  m_ScaleType         = InStartType;
	}
    
	// Accessors
	/// <summary> Get/Set the scale type that this value is in. </summary>
	/// <remarks>The current value is not modified.</remarks>
	public Type ScaleType
	{
		get {return m_ScaleType;}		
		set {m_ScaleType = value;}
	}

	public override string ToString()
	{
		// The first declared name (FAHRENHEIT, CELSIUS, KELVIN), not an alias of it.
		return Quasario.Common.EnumNames.Of(m_ScaleType);
	}

	public bool IsFahrenheit
	{
	  get { return m_ScaleType == Type.FAHRENHEIT; }
	}

	// Convert Methods
	/// <summary> Convert raw value round the normalized range into a user scaled value.</summary>
	public double ScaleValue( double RawValue )
	{
	  // A ScaleType outside the three enum values matches no case and returns 0.
	  double RetVal = 0;

		switch( ScaleType )
		{
			case (Type.FAHRENHEIT): RetVal = IToF( RawValue); break;
			case (Type.CELSIUS): 	RetVal = IToC( RawValue); break;
			case (Type.KELVIN):		RetVal = IToK( RawValue); break;
		}
		
	  return RetVal;
	}

	/// <summary> Convert a user scaled normalized value into a raw temperature value. </summary>
	public double NormalizeValue( double ScaledValue )
	{
	  double RetVal = 0;

		switch( ScaleType )
		{
			case (Type.FAHRENHEIT): RetVal = FToI(ScaledValue); break;
			case (Type.CELSIUS): 	RetVal = CToI(ScaledValue); break;
			case (Type.KELVIN):		RetVal = KToI(ScaledValue); break;
		}
		
	  return RetVal;
	}

	/// <summary>
	/// This is the inverse of NormalizeIntervalValue. It divides by the ratio only, so 50 raw units
	/// give 9 F or 5 C.
	/// </summary>
	public double ScaleIntervalValue( double RawValue )
	{
	  double RetVal = 0;

		switch( ScaleType )
		{
			case (Type.FAHRENHEIT): RetVal = IToF_Interval(RawValue); break;
			case (Type.CELSIUS): 	RetVal = IToC_Interval(RawValue); break;
			case (Type.KELVIN):		RetVal = IToK_Interval(RawValue); break;
		}
		
	  return RetVal;
	}

	/// <summary> Convert a user scaled interval into a raw temperature interval. </summary>
	public double NormalizeIntervalValue( double ScaledValue )
	{
	  // Use this method for setpoint spreads and deltas. NormalizeValue would wrongly add the
	  // scale offset to a difference.
	  double RetVal = 0;

		switch( ScaleType )
		{
			case (Type.FAHRENHEIT): RetVal = FToI_Interval(ScaledValue); break;
			case (Type.CELSIUS): 	RetVal = CToI_Interval(ScaledValue); break;
			case (Type.KELVIN):		RetVal = KToI_Interval(ScaledValue); break;
		}
		
	  return RetVal;
	}

	public string UnitsAbbreviation
	{
		get 
		{
			string RetVal = "";
			
			switch( ScaleType )
			{
				case (Type.FAHRENHEIT): RetVal = "F"; break;
				case (Type.CELSIUS): 	RetVal = "C"; break;
				case (Type.KELVIN):		RetVal = "K"; break;
			}
			
			return RetVal;
		}
	}

	public string UnitsName
	{
		get 
		{
			string RetVal = "";
			
			switch( ScaleType )
			{
				case (Type.FAHRENHEIT): RetVal = "FAHRENHEIT"; break;
				case (Type.CELSIUS): 	RetVal = "CELSIUS"; break;
				case (Type.KELVIN):		RetVal = "KELVIN"; break;
			}
			
			return RetVal;
		}
	}
#endregion public_methods
};

///////////////////////////////////
/// TemperatureValue
///////////////////////////////////
/// <summary> Wrapper object around a value in the Temperature Scale.</summary>
public class TemperatureValue : LevelValue
{
#region member_variables
  /// <summary>
  /// These limits and the tolerance are in raw units, not in the user's scale.
  /// </summary>
  private const double c_DefaultTemperatureMin = 100;
  private const double c_DefaultTemperatureMax = 500;
  private const double c_EqualRange            = 0.5;
#endregion member_variables

#region public_methods
  public TemperatureValue( TemperatureScale InScale )
  : base( InScale, c_DefaultTemperatureMin, c_DefaultTemperatureMax, c_EqualRange )
  {
  }

  public TemperatureValue( TemperatureScale InScale, double InMinRawValue, double InMaxRawValue )
  : base( InScale, InMinRawValue, InMaxRawValue,c_EqualRange )
  {
  }

  /// <summary>
  /// Takes the scale and the raw range from the original but always uses this class's c_EqualRange.
  /// </summary>
  public TemperatureValue(TemperatureValue InOrigValue) 
  : base( InOrigValue.LevelScale, InOrigValue.MinRawValue, InOrigValue.MaxRawValue, c_EqualRange )
  {
  }
#endregion public_methods
}

///////////////////////////////////
/// TemperatureInterval
///////////////////////////////////
/// <summary> Wrapper object around a Temperature Interval, which has a different OffsetFactor.</summary>
public partial class TemperatureInterval : IntervalValue
{
#region public_methods
	public TemperatureInterval( TemperatureScale InScale ) : base(InScale)
	{
	}
#endregion public_methods

#region public_properties
  /// <summary>
  /// Casting to decimal throws OverflowException when the raw value is NaN, infinite or outside
  /// decimal's range.
  /// </summary>
  public decimal CurValue_d
  {
    get { return (decimal)m_CurRawValue; }
    set { m_CurRawValue = (double)value; }
  }
#endregion public_properties
}

} // end of namespace
