// BaseCommandsControl, the base of the driver parts' commands pages.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Quasario.Designer.Interfaces;

namespace Quasario.Common.Driver
{
	/// <summary>
	/// A commands page. The part fills m_AllCommandsInfo with one entry per selectable control,
	/// keyed by the control's Tag, wires every control's Click, Enter and value-changed events to
	/// RenewDisplay and sets m_InitializationComplete when done. Choosing a control makes its
	/// entry current, checks its radio button and reports the command through CodeItemChanged.
	/// </summary>
	public class BaseCommandsControl : UserControl, ICodeItemControl
	{
		public event CodeItemChangedEventHandler CodeItemChanged;

		protected Dictionary<string, BaseCommandInfo> m_AllCommandsInfo = new Dictionary<string, BaseCommandInfo>();
		protected bool m_InitializationComplete;
		protected BaseCommandInfo m_CurrentCommand;

		public BaseCommandsControl()
		{
			BackColor = System.Drawing.Color.White;
			AutoScroll = true;
		}

		/// <summary>
		/// The chosen command. Setting it checks its radio button and reports it once the page
		/// is initialized.
		/// </summary>
		public BaseCommandInfo CurCommand
		{
			get { return m_CurrentCommand; }
			set
			{
				m_CurrentCommand = value;
				if (m_CurrentCommand != null)
				{
					m_CurrentCommand.RadioButtonChecked = true;
					if (m_InitializationComplete)
						UpdateCommandsControlItem();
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
			BaseCommandInfo info;
			if (key != null && m_AllCommandsInfo.TryGetValue(key, out info))
			{
				m_CurrentCommand = info;
				info.RadioButtonChecked = true;
			}
			UpdateCommandsControlItem();
		}

		/// <summary>
		/// Reports the current command with its description and command XML.
		/// </summary>
		public void UpdateCommandsControlItem()
		{
			if (m_CurrentCommand == null)
				return;
			DoCodeItemChanged(CodeItemType.Command, m_CurrentCommand.Description, m_CurrentCommand.Cmd.Data);
		}

		protected void DoCodeItemChanged(CodeItemType type, string description, string xmlData)
		{
			if (CodeItemChanged != null)
				CodeItemChanged(type, description, xmlData);
		}
	}
}
