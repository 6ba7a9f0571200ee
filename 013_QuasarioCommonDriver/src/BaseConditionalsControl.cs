// BaseConditionalsControl, the base of the driver parts' conditionals and loops pages.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Quasario.Designer.Interfaces;

namespace Quasario.Common.Driver
{
	/// <summary>
	/// A conditionals page, used for conditionals and for loops (the type given). The part fills
	/// m_AllConditionsInfo with one entry per selectable control, keyed by the control's Tag,
	/// wires the controls' events to RenewDisplay and sets m_InitializationComplete when done.
	/// Choosing a control makes its entry current and reports the conditional through
	/// CodeItemChanged with the page's type.
	/// </summary>
	public class BaseConditionalsControl : UserControl, ICodeItemControl
	{
		public event CodeItemChangedEventHandler CodeItemChanged;

		protected Dictionary<string, BaseConditionalInfo> m_AllConditionsInfo = new Dictionary<string, BaseConditionalInfo>();
		protected bool m_InitializationComplete;
		protected BaseConditionalInfo m_CurrentConditional;
		protected CodeItemType m_type;

		public BaseConditionalsControl()
			: this(CodeItemType.Conditional)
		{
		}

		public BaseConditionalsControl(CodeItemType type)
		{
			m_type = type;
			BackColor = System.Drawing.Color.White;
			AutoScroll = true;
		}

		public CodeItemType Type
		{
			get { return m_type; }
		}

		/// <summary>
		/// The chosen conditional. Setting it checks its radio button and reports it once the
		/// page is initialized.
		/// </summary>
		public BaseConditionalInfo CurConditional
		{
			get { return m_CurrentConditional; }
			set
			{
				m_CurrentConditional = value;
				if (m_CurrentConditional != null)
				{
					m_CurrentConditional.RadioButtonChecked = true;
					if (m_InitializationComplete)
						UpdateConditionalsControlItem();
				}
			}
		}

		/// <summary>
		/// Makes the entry under the sender's Tag current and reports it.
		/// </summary>
		protected virtual void RenewDisplay(object sender, EventArgs e)
		{
			if (!m_InitializationComplete)
				return;
			Control control = sender as Control;
			string key = control == null || control.Tag == null ? null : control.Tag.ToString();
			BaseConditionalInfo info;
			if (key != null && m_AllConditionsInfo.TryGetValue(key, out info))
			{
				m_CurrentConditional = info;
				info.RadioButtonChecked = true;
			}
			UpdateConditionalsControlItem();
		}

		/// <summary>
		/// Reports the current conditional with its description and conditional XML.
		/// </summary>
		public void UpdateConditionalsControlItem()
		{
			if (m_CurrentConditional == null)
				return;
			DoCodeItemChanged(m_type, m_CurrentConditional.Description, m_CurrentConditional.Cond.Data);
		}

		protected void DoCodeItemChanged(CodeItemType type, string description, string xmlData)
		{
			if (CodeItemChanged != null)
				CodeItemChanged(type, description, xmlData);
		}
	}
}
