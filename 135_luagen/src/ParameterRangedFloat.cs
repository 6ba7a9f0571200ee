/*
 * Holds a floating-point parameter bounded by a minimum and maximum read from its XML node,
 * clamping every assigned value into that range and reading and writing text in the invariant
 * culture.
 */
using System.Xml;
using System.Globalization;

namespace lua_gen
{
	public  class ParameterRangedFloat : ParameterBase
	{
		#region class implementation

		private double m_Minimum;
		public double Minimum
		{
			get { return m_Minimum; }
		}

		private double m_Maximum=100;
		public double Maximum
		{
			get { return m_Maximum; }
		}

		private double m_CurValue;
		public double CurValue
		{
			get { return this.m_CurValue; }
			set
			{
				// Maximum is checked first; with range 0 to 10, 12.5 becomes 10 and -1 becomes 0.
				if(value > Maximum)
					m_CurValue = Maximum;
				else if(value < Minimum)
					m_CurValue = Minimum;
				else
					m_CurValue = value;
			}
		}
		#endregion


		public ParameterRangedFloat(XmlNode ParamNode, int ParamIndex)
			: base(ParamNode, ParamIndex)
		{
			// Both child nodes must exist; their text is parsed as float, so "2.5" reads the same
			// in any culture, then widened to double.
			m_Minimum						= float.Parse(ParamNode.SelectSingleNode("minimum" ).InnerText, CultureInfo.InvariantCulture);
			m_Maximum						= float.Parse(ParamNode.SelectSingleNode("maximum" ).InnerText, CultureInfo.InvariantCulture);
			CurValue						= Minimum;
		}

		#region base method implementation
		public override string ParamValue
		{
			get
			{
				return CurValue.ToString(CultureInfo.InvariantCulture);
			}
			set
			{
                CurValue = float.Parse(value, CultureInfo.InvariantCulture);
			}
		}
		#endregion
	}
}
