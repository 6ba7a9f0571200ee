/*
 * Keeps a comparison operator both as a Logic value and as a text name, and setting either
 * property recomputes the other. Text input may be a name such as LESS_THAN or a symbol such as
 * <=. It is normalized, so LogicString always reads back as a name. GetCompareSymbol turns the
 * stored name back into a symbol for display.
 */
namespace Quasario.Common
{
	public class ConditionLogic
	{
		Logic m_logicVal;

		public ConditionLogic(Logic val)
		{
			LogicValue = val;
		}

		public ConditionLogic(string val)
		{
			LogicString = val;
		}

		const string Equal = "EQUAL";
		const string codeEqual = "==";
		const string NotEqual = "NOT_EQUAL";
		const string codeNotEqual = "!=";
		const string LessThan = "LESS_THAN";
		const string codeLessThan = "<";
		const string LessThanOrEqual = "LESS_THAN_OR_EQUAL";
		const string codeLessThanOrEqual = "<=";
		const string GreaterThan = "GREATER_THAN";
		const string codeGreaterThan = ">";
		const string GreaterThanOrEqual = "GREATER_THAN_OR_EQUAL";
		const string codeGreaterThanOrEqual = ">=";

		public Logic LogicValue
		{
			get 
			{
				return m_logicVal;
			}
			set
			{
				m_logicVal = value;
				// A value outside the six known cases is still stored, but its text becomes EQUAL.
				m_logicString = ParseLogicValue(value);
			}
		}

		string m_logicString = Equal;

		public string LogicString
		{
			get
			{
				return m_logicString;
			}
			set
			{
				// Input is normalized through Logic, so "==", "=" and "EQUAL" all read back as
				// EQUAL. Any other unrecognized string, including null or empty, falls to the
				// final else branch and becomes GREATER_THAN_OR_EQUAL.
				m_logicVal = ParseLogicString(value);
				m_logicString = ParseLogicValue(m_logicVal);
			}
		}

		/// <summary>
		/// Maps a symbol to its name, and unknown input yields EQUAL; unlike ParseLogicString, it
		/// does not accept names.
		/// </summary>
		string GetCompareText(string compare)
		{
			string text = ConditionLogic.Equal;
			switch (compare)
			{
				case codeEqual:
				case "=":
					{
						text = ConditionLogic.Equal;
					}
					break;
				case codeNotEqual:
					{
						text = ConditionLogic.NotEqual;
					}
					break;
				case "<":
					{
						text = ConditionLogic.LessThan;
					}
					break;
				case ">":
					{
						text = ConditionLogic.GreaterThan;
					}
					break;
				case codeLessThanOrEqual:
					{
						text = ConditionLogic.LessThanOrEqual;
					}
					break;
				case codeGreaterThanOrEqual:
					{
						text = ConditionLogic.GreaterThanOrEqual;
					}
					break;
			}
			return text;
		}

		public string GetCompareSymbol()
		{
			string sym = codeEqual;

			switch (m_logicString)
			{
				case Equal:
					{
						// Equal is shown as a single =, not ==.
						sym = "=";
					}
					break;
				case NotEqual:
					{
						sym = codeNotEqual;
					}
					break;
				case LessThan:
					{
						sym = "<";
					}
					break;
				case GreaterThan:
					{
						sym = ">";
					}
					break;
				case LessThanOrEqual:
					{
						sym = codeLessThanOrEqual;
					}
					break;
				case GreaterThanOrEqual:
					{
						sym = codeGreaterThanOrEqual;
					}
					break;
			}
			return sym;
		}

		string ParseLogicValue(Logic val)
		{
			switch (val)
			{
				case Logic.Equal:
					return ConditionLogic.Equal;
				case Logic.NotEqual:
					return ConditionLogic.NotEqual;
				case Logic.LessThan:
					return ConditionLogic.LessThan;
				case Logic.LessThanOrEqual:
					return ConditionLogic.LessThanOrEqual;
				case Logic.GreaterThan:
					return ConditionLogic.GreaterThan;
				case Logic.GreaterThanOrEqual:
					return ConditionLogic.GreaterThanOrEqual;
				default:
					return ConditionLogic.Equal;
			}
		}

		Logic ParseLogicString(string val)
		{
			if (val == ConditionLogic.Equal || val == ConditionLogic.codeEqual || val == "=")
			{
				return Logic.Equal;
			}
			else if (val == ConditionLogic.NotEqual || val == codeNotEqual)
			{
				return Logic.NotEqual;
			}
			else if (val == ConditionLogic.LessThan || val == "<")
			{
				return Logic.LessThan;
			}
			else if (val == ConditionLogic.LessThanOrEqual || val == codeLessThanOrEqual)
			{
				return Logic.LessThanOrEqual;
			}
			else if (val == ConditionLogic.GreaterThan || val == ">")
			{
				return Logic.GreaterThan;
			}
			else
				return Logic.GreaterThanOrEqual;
		}
	}
}
