/*
 * Binds a combo box of six numeric comparison operators and a numeric up-down to a driver
 * conditional. The constructor fills the combo box and preselects an operator. After that,
 * Description and Cond read the current selection and value each time they are accessed.
 * Description fills the LOGIC and INTEGER placeholders of the base description text. Cond writes
 * the chosen operator's definition string as the condition logic and the unrounded value as a
 * STRING parameter.
 */
using System;
using System.Windows.Forms;
using Quasario.Designer.Interfaces;

namespace Quasario.Common.Driver
{
	public class UpDownNumericCompareConditionalInfo : BaseConditionalInfo
	{
		protected ComboBox m_LogicComboBox;
		protected NumericUpDown m_ValueUpDown;
		public UpDownNumericCompareConditionalInfo(int InMyConditionalInt, string InMyConditionalString,
			string Description, RadioButton InMyRadioButton, string InParamName, ComboBox InLogicComboBox,
			NumericUpDown InValueUpDown)
			: base(InMyConditionalInt, InMyConditionalString, Description, InMyRadioButton, InParamName)
		{
			m_LogicComboBox = InLogicComboBox;
			m_ValueUpDown = InValueUpDown;
			// Clearing first leaves the combo box holding exactly these six operators, even if the
			// same control was filled before.
			m_LogicComboBox.Items.Clear();
			m_LogicComboBox.Items.Add(new NumCompLogic("==", "Equal To", "EQUAL"));
			m_LogicComboBox.Items.Add(new NumCompLogic("!=", "Not Equal To", "NOT_EQUAL"));
			m_LogicComboBox.Items.Add(new NumCompLogic("<", "Less Than", "LESS_THAN"));
			m_LogicComboBox.Items.Add(new NumCompLogic(">", "Greater Than", "GREATER_THAN"));
			m_LogicComboBox.Items.Add(new NumCompLogic("<=", "Less Than Or Equal To", "LESS_THAN_OR_EQUAL"));
			m_LogicComboBox.Items.Add(new NumCompLogic(">=", "Greater Than Or Equal To", "GREATER_THAN_OR_EQUAL"));
			// Selecting the first item (==) makes SelectedItem a NumCompLogic before Description
			// or Cond cast and dereference it.
			m_LogicComboBox.SelectedIndex = 0;
		}

		public override string Description
		{
			get
			{
				NumCompLogic myLogic = m_LogicComboBox.SelectedItem as NumCompLogic;
				// decimal.Round rounds halves to even, so a value of 2.5 shows as "2" and 3.5 as
				// "4", while ParamValue still passes "2.5".
				return DescriptionString.Replace("LOGIC", myLogic.DisplayStr)
					.Replace("INTEGER", decimal.Round(m_ValueUpDown.Value).ToString());
			}
		}
		
		private string ParamValue
		{
			get { return m_ValueUpDown.Value.ToString(); }
		}
		
		public override DriverConditional Cond
		{
			get
			{
				NumCompLogic myLogic = m_LogicComboBox.SelectedItem as NumCompLogic;
				// Mutates the shared conditional; AddStaticParameter updates a parameter of the same
				// name in place, so each read leaves one parameter holding the current value.
				DriverConditional cond = m_DriverConditional;
				cond.Condition = new ConditionLogic(myLogic.DefinitionStr);
				cond.AddStaticParameter(m_ParamName, "STRING", ParamValue);
				return cond;
			}
		}

		/// <summary>
		/// Combo box item: ToString gives the symbol the list shows, DisplayStr feeds Description,
		/// and DefinitionStr feeds ConditionLogic.
		/// </summary>
		protected class NumCompLogic
		{
			private string m_DropDownStr;
			private string m_DisplayStr;
			private string m_DefinitionStr;

			public NumCompLogic(string InDropDownStr, string InDispStr, string InDefStr)
			{
				m_DropDownStr = InDropDownStr;
				m_DisplayStr = InDispStr;
				m_DefinitionStr = InDefStr;
			}

			public string DisplayStr
			{
				get { return m_DisplayStr; }
			}

			public string DefinitionStr
			{
				get { return m_DefinitionStr; }
			}

			public override string ToString()
			{
				return m_DropDownStr;
			}
		}
	}
}
