/*
 * Holds an integer parameter clamped between an optional minimum and maximum read from its XML
 * node, starting at the minimum.
 */
using System;
using System.Xml;
namespace lua_gen
{
	public  class ParameterRangedInteger : ParameterBase
	{
		#region class implementation

		private int m_Minimum;
		public int Minimum
		{
			get { return m_Minimum; }
		}

		private int m_Maximum=100;
		public int Maximum
		{
			get { return m_Maximum; }
		}

		private int m_CurValue;
		public int CurValue
		{
			get { return this.m_CurValue; }
			set
			{
				if(value > Maximum)
					m_CurValue = Maximum;
				else if (value < Minimum)
					m_CurValue = Minimum;
				else
					m_CurValue = value;
			}
		}
		#endregion

		public ParameterRangedInteger(XmlNode ParamNode, int ParamIndex)
			:base(ParamNode, ParamIndex)
		{
			try
			{
				// A missing child keeps the default, 0 or 100; with only minimum 5 the range is 5
				// to 100 and CurValue starts at 5. Non-integer text throws FormatException, which
				// the catch does not take.
				if (ParamNode["minimum"] != null) m_Minimum = int.Parse(ParamNode["minimum"].InnerText);
				if (ParamNode["maximum"] != null) m_Maximum = int.Parse(ParamNode["maximum"].InnerText);
			}
			catch (NullReferenceException)
			{
			}
			CurValue=Minimum;
		}

		#region base method implementation
		public override string ParamValue
		{
			get
			{
				return CurValue.ToString();
			}
			set
			{
				// Parsed text is clamped by CurValue, so "250" stores 100 with the default
				// maximum.
				CurValue = int.Parse(value);
			}
		}
		#endregion
	}
}
