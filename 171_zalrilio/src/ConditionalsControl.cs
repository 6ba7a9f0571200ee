/*
 * Lets the user pick one of the agent's timers and one of four states (running, not running,
 * paused, expired), and reports the resulting conditional through CodeItemChanged. When the agent
 * raises TimerListChanged, BuildList refills the sorted combo box and then selects the first
 * timer, or disables the state buttons if there are none. Choosing a timer enables the radio
 * buttons and renames them after that timer. It then re-runs the handler of whichever button is
 * checked so the reported description matches, or checks "running" if none is. Each handler
 * prefixes "If " or "While " according to the type given at construction and asks the agent to
 * build the conditional.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Quasario.Designer.Interfaces;

namespace zalrilio
{
	public partial class ConditionalsControl : UserControl, ICodeItemControl
	{
		/// <summary>
		/// Supplies the timer list and builds the conditionals; its TimerListChanged event is
		/// subscribed here and unsubscribed in Dispose.
		/// </summary>
		private Agent m_agent;
		/// <summary>
		/// CodeItemType.If produces If items; any other value produces While items in every
		/// handler.
		/// </summary>
		private CodeItemType m_type;
		public event CodeItemChangedEventHandler CodeItemChanged;

		public ConditionalsControl(Agent agent, CodeItemType type)
		{
			InitializeComponent();

			m_agent = agent;
			m_type = type;
			// This subscription must be removed in Dispose, or the agent keeps calling BuildList
			// on a disposed control.
			m_agent.TimerListChanged += new TimerListChangedHandler(BuildList);
		}

		private void BuildList()
		{
			// The list-changed event may arrive on another thread; Invoke reruns this method on
			// the UI thread, and the return stops the body running twice.
			if (this.InvokeRequired)
			{
				this.Invoke(new TimerListChangedHandler(BuildList));
				return;
			}

			m_timerComboBox.Items.Clear();
			// Because the combo box is Sorted, index 0 below is the first timer in sort order, not
			// the first one GetTimers returned.
			m_timerComboBox.Items.AddRange(m_agent.GetTimers().ToArray());

			//set the interface to something valid
			if (m_timerComboBox.Items.Count > 0)
			{
				m_timerComboBox.SelectedIndex = 0;
			}
			else
			{
				// With no timers there is no index to select, so the handler is called directly to
				// disable the radio buttons.
				m_timerComboBox_SelectedIndexChanged(this, null);
			}
		}

		private void ConditionalsControl_Load(object sender, EventArgs e)
		{
			BuildList();
		}

		private void m_timerComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_timerComboBox.SelectedIndex >= 0)
			{
				//enable radio buttons
				m_runningRadioButton.Enabled = true;
				m_notRunningRadioButton.Enabled = true;
				m_isPausedRadioButton.Enabled = true;
				m_isExpiredRadioButton.Enabled = true;

				//set radio button names
				m_runningRadioButton.Text = "Timer '" + m_timerComboBox.SelectedItem + "' is running";
				m_notRunningRadioButton.Text = "Timer '" + m_timerComboBox.SelectedItem + "' is not running";
				m_isPausedRadioButton.Text = "Timer '" + m_timerComboBox.SelectedItem + "' is paused";
				m_isExpiredRadioButton.Text = "Timer '" + m_timerComboBox.SelectedItem + "' is expired";

				//if for some reason the timername changed while the "not running" radiobutton is checked, make sure to update that text for the code item description
				if (m_runningRadioButton.Checked)
				{
					// Changing Text does not raise CheckedChanged, so the handler is called
					// directly to re-raise CodeItemChanged with the new timer name.
					m_runningRadioButton_CheckedChanged(this, null);
				}
				else if (m_notRunningRadioButton.Checked)
				{
					m_notRunningRadioButton_CheckedChanged(this, null);
				}
				else if (m_isPausedRadioButton.Checked)
				{
					m_isPausedRadioButton_CheckedChanged(this, null);
				}
				else if (m_isExpiredRadioButton.Checked)
				{
					m_isExpiredRadioButton_CheckedChanged(this, null);
				}
				else
				{
					// Setting Checked raises CheckedChanged; the button is already enabled, so an
					// item is reported straight away.
					m_runningRadioButton.Checked = true;
				}
			}
			else
			{
				m_runningRadioButton.Enabled = false;
				m_notRunningRadioButton.Enabled = false;
				m_isPausedRadioButton.Enabled = false;
				m_isExpiredRadioButton.Enabled = false;
			}
		}

		private void m_runningRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			// CheckedChanged fires for both the button being cleared and the one being set; the
			// Checked test keeps only the latter, and Enabled blocks reports while no timer is
			// selected.
			if (m_runningRadioButton.Enabled && m_runningRadioButton.Checked)
			{
				Timer timer = m_timerComboBox.SelectedItem as Timer;
				if (timer != null)
				{
					if (m_type == CodeItemType.If)
					{
						// For a timer shown as "Alpha" and type If, this gives "If Timer 'Alpha'
						// is running".
						string description = "If " + m_runningRadioButton.Text;
						if (CodeItemChanged != null) CodeItemChanged(CodeItemType.If, description, m_agent.BuildTimerRunningConditional(timer, description));
					}
					else
					{
						string description = "While " + m_runningRadioButton.Text;
						if (CodeItemChanged != null) CodeItemChanged(CodeItemType.While, description, m_agent.BuildTimerRunningConditional(timer, description));
					}
				}
			}
		}

		private void m_notRunningRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			if (m_notRunningRadioButton.Enabled && m_notRunningRadioButton.Checked)
			{
				// If the selected item is not a Timer, the cast yields null and no event is
				// raised.
				Timer timer = m_timerComboBox.SelectedItem as Timer;
				if (timer != null)
				{
					if (m_type == CodeItemType.If)
					{
						string description = "If " + m_notRunningRadioButton.Text;
						if (CodeItemChanged != null) CodeItemChanged(CodeItemType.If, description, m_agent.BuildTimerNotRunningConditional(timer, description));
					}
					else
					{
						string description = "While " + m_notRunningRadioButton.Text;
						if (CodeItemChanged != null) CodeItemChanged(CodeItemType.While, description, m_agent.BuildTimerNotRunningConditional(timer, description));
					}
				}
			}
		}

		private void m_isPausedRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			if (m_isPausedRadioButton.Enabled && m_isPausedRadioButton.Checked)
			{
				Timer timer = m_timerComboBox.SelectedItem as Timer;
				if (timer != null)
				{
					if (m_type == CodeItemType.If)
					{
						string description = "If " + m_isPausedRadioButton.Text;
						if (CodeItemChanged != null) CodeItemChanged(CodeItemType.If, description, m_agent.BuildTimerPausedConditional(timer, description));
					}
					else
					{
						string description = "While " + m_isPausedRadioButton.Text;
						if (CodeItemChanged != null) CodeItemChanged(CodeItemType.While, description, m_agent.BuildTimerPausedConditional(timer, description));
					}
				}
			}
		}

		private void m_isExpiredRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			if (m_isExpiredRadioButton.Enabled && m_isExpiredRadioButton.Checked)
			{
				Timer timer = m_timerComboBox.SelectedItem as Timer;
				if (timer != null)
				{
					if (m_type == CodeItemType.If)
					{
						string description = "If " + m_isExpiredRadioButton.Text;
						if (CodeItemChanged != null) CodeItemChanged(CodeItemType.If, description, m_agent.BuildTimerExpiredConditional(timer, description));
					}
					else
					{
						string description = "While " + m_isExpiredRadioButton.Text;
						if (CodeItemChanged != null) CodeItemChanged(CodeItemType.While, description, m_agent.BuildTimerExpiredConditional(timer, description));
					}
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Undoes the constructor's subscription before the base class releases the control.
			m_agent.TimerListChanged -= new TimerListChangedHandler(BuildList);
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
