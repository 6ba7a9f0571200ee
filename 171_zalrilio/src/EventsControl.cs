/*
 * Lets the user pick one of the agent's timers and one kind of timer event, and reports that
 * choice through EventItemChanged as a single number: the timer's Id plus an offset for the event
 * kind. The constructor loads three LED images and subscribes to the agent's list and status
 * events, which may arrive off the UI thread, so both handlers marshal through Invoke. BuildList
 * refills the combo box and restores the prior selection. A selection change enables and relabels
 * the radio buttons, refreshes the status LED and re-raises the current choice. Dispose removes
 * the agent subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Designer.Interfaces;
using System.Reflection;
using Quasario.Common;
using System.IO;

namespace zalrilio
{
	/// <summary>
	/// This user control lets the user select a timer event and shows the status of the selected timer.
	/// </summary>
	public partial class EventsControl : UserControl, IEventControl
	{
		#region Member Variables
		/// <summary>
		/// Bitmaps are made once from embedded icons and reused by UpdateTimerStatus for each
		/// status shown.
		/// </summary>
		Image m_greenLed;
		Image m_redLed;
		Image m_yellowLed;
		/// <summary>
		/// Supplies the timers and raises list and status events; the handlers attached in the
		/// constructor are detached in Dispose.
		/// </summary>
		Agent m_agent;
		#endregion Member Variables

		#region Delegates/Events
		/// <summary>
		/// Raised with timer Id plus event offset and the radio button's text; for example, timer
		/// Id 7 with the started button checked gives 200007.
		/// </summary>
		public event EventItemChangedEventHandler EventItemChanged;
		#endregion Delegates/Events

		#region Constructors
		/// <summary>
		/// Default constructor.
		/// </summary>
		public EventsControl(Agent agent)
		{
			InitializeComponent();

			System.Reflection.Assembly thisAssembly = typeof(EventsControl).Assembly;
			// The resource name is scoped to EventsControl's namespace; the icon is converted
			// inside the using block, so the stream closes once the bitmap exists.
			using (Stream stream = thisAssembly.GetManifestResourceStream(typeof(EventsControl), "led_green.ico"))
			{
				m_greenLed = new Icon(stream).ToBitmap();
			}
			using (Stream stream = thisAssembly.GetManifestResourceStream(typeof(EventsControl), "led_red.ico"))
			{
				m_redLed = new Icon(stream).ToBitmap();
			}
			using (Stream stream = thisAssembly.GetManifestResourceStream(typeof(EventsControl), "led_yellow.ico"))
			{
				m_yellowLed = new Icon(stream).ToBitmap();
			}

			m_agent = agent;
			// These handlers can run on a non-UI thread, so each one checks InvokeRequired before
			// touching controls.
			m_agent.TimerListChanged += new TimerListChangedHandler(BuildList);
			m_agent.TimerStatusChanged += new TimerStatusChangedHandler(m_agent_TimerStatusChanged);
		}

		private void BuildList()
		{
			if (InvokeRequired)
			{
				// Re-runs this method on the UI thread and returns, so the body executes once, on
				// the right thread.
				Invoke(new TimerListChangedHandler(BuildList));
				return;
			}

			// The selection is remembered by text rather than index because Clear drops the items
			// and the sorted combo box may place them differently.
			string selectedText = "";
			if (m_timerComboBox.SelectedIndex >= 0)
				selectedText = m_timerComboBox.SelectedItem.ToString();

			//Re-build the list
			m_timerComboBox.Items.Clear();
			m_timerComboBox.Items.AddRange(m_agent.GetTimers().ToArray());

			if (m_timerComboBox.Items.Count > 0)
			{
				bool found = false;
				for (int i = 0; i < m_timerComboBox.Items.Count; i++)
				{
					if (m_timerComboBox.Items[i].ToString() == selectedText)
					{
						// Changing the index from -1 raises SelectedIndexChanged, which refreshes
						// the radio buttons and status for the restored timer.
						m_timerComboBox.SelectedIndex = i;
						found = true;
						break;
					}
				}

				// Falls back to the first timer when the previous one is no longer listed, for
				// example after a delete.
				if (!found)
					m_timerComboBox.SelectedIndex = 0;
			}
			else
				m_timerComboBox_SelectedIndexChanged(this, null); //Trigger this handler because SelectedItemChanged is not fired when the selected index is -1 and remains at -1
		}


		private void m_agent_TimerStatusChanged(int id, int eventOffset)
		{
			if (InvokeRequired)
			{
				Invoke(new TimerStatusChangedHandler(m_agent_TimerStatusChanged), new object[] { id, eventOffset });
				return;
			}

			//Refresh the list so it shows up to date data next time it is displayed
			BuildList();

			// BuildList may have refilled the combo box from GetTimers, so the selected timer is
			// matched to the event by Id.
			if (m_timerComboBox.SelectedIndex >= 0)
			{
				Timer selectedTimer = (Timer)m_timerComboBox.SelectedItem;
				if (selectedTimer.Id != id)
					return; //This status change is not for the currently selected timer. No need to update the UI.

				UpdateTimerStatus(eventOffset);
			}
		}

		/// <summary>
		/// Maps a status value to label text and LED, and writes Running and State back to the
		/// selected Timer so a later reselection via timer.State shows the same status. An expiry
		/// (100000) of a repeating timer is not treated as a stop, and values matching no branch
		/// leave the display unchanged.
		/// </summary>
		private void UpdateTimerStatus(int eventOffset)
		{
			Timer timer = (Timer)m_timerComboBox.SelectedItem;
			if(timer != null)
			{
				if (eventOffset == 200000)
				{
					m_statusLabel.Text = "Running (Started)"; m_statusLedPictureBox.Image = m_greenLed;
					timer.Running = true; timer.State = 200000;
				}
				else if (eventOffset == 300000 || (eventOffset == 100000 && !timer.Repeating))
				{
					if (eventOffset == 300000)
					{
						m_statusLabel.Text = "Stopped";
						timer.State = 300000;
					}
					else
					{
						m_statusLabel.Text = "Stopped (Expired)";
						timer.State = 100000;
					}
					m_statusLedPictureBox.Image = m_redLed;
					timer.Running = false;
				}
				else if (eventOffset == 500000)
				{
					m_statusLabel.Text = "Paused"; m_statusLedPictureBox.Image = m_yellowLed;
					timer.Running = false; timer.State = 500000;
				}
				else if (eventOffset == 600000)
				{
					m_statusLabel.Text = "Running"; m_statusLedPictureBox.Image = m_greenLed;
					timer.Running = true; timer.State = 600000;
				}
			}
		}
		#endregion Constructors

		#region Event Handlers
		private void EventsControl_Load(object sender, EventArgs e)
		{
			//Build the list
			BuildList();
		}

		/// <summary>
		/// Runs on user selection, from BuildList, and directly when the list is empty, because no
		/// change event fires when the index stays at -1.
		/// </summary>
		private void m_timerComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_timerComboBox.SelectedIndex >= 0)
			{
				m_expiresRadioButton.Enabled = true;
				m_startedRadioButton.Enabled = true;
				m_stoppedRadioButton.Enabled = true;
				m_resetRadioButton.Enabled = true;
				m_pausedRadioButton.Enabled = true;
				m_resumedRadioButton.Enabled = true;

				Timer timer = ((Timer)m_timerComboBox.SelectedItem);
				if (timer != null)
				{
					m_expiresRadioButton.Text = "When Timer '" + timer.Name + "' expires";
					m_startedRadioButton.Text = "When Timer '" + timer.Name + "' has been started";
					m_stoppedRadioButton.Text = "When Timer '" + timer.Name + "' has been stopped";
					m_resetRadioButton.Text = "When Timer '" + timer.Name + "' has been reset";
					m_pausedRadioButton.Text = "When Timer '" + timer.Name + "' has been paused";
					m_resumedRadioButton.Text = "When Timer '" + timer.Name + "' has been resumed";

					//The status changed event does not fire when the UI is not loaded so it isn't guaranteed the UI is in sync with the selected timer. Update the status now.
					UpdateTimerStatus(timer.State);

					// Relabelling changes each button's Text, so the checked button's handler is
					// called directly to re-raise EventItemChanged with the new timer's Id and
					// text; with none checked, checking the expires button raises it through its
					// own CheckedChanged.
					if (m_expiresRadioButton.Checked)
						m_expiresRadioButton_CheckedChanged(this, null);
					else if (m_startedRadioButton.Checked)
						m_startedRadioButton_CheckedChanged(this, null);
					else if (m_stoppedRadioButton.Checked)
						m_stoppedRadioButton_CheckedChanged(this, null);
					else if (m_resetRadioButton.Checked)
						m_resetRadioButton_CheckedChanged(this, null);
					else if (m_pausedRadioButton.Checked)
						m_pausedRadioButton_CheckedChanged(this, null);
					else if (m_resumedRadioButton.Checked)
						m_resumedRadioButton_CheckedChanged(this, null);
					else
						m_expiresRadioButton.Checked = true;
				}
			}
			else
			{
				// With no timer selected the buttons are disabled; their handlers test Enabled, so
				// nothing is raised.
				m_expiresRadioButton.Enabled = false;
				m_startedRadioButton.Enabled = false;
				m_stoppedRadioButton.Enabled = false;
				m_resetRadioButton.Enabled = false;
				m_pausedRadioButton.Enabled = false;
				m_resumedRadioButton.Enabled = false;
			}
		}

		/// <summary>
		/// CheckedChanged also fires for the button being unchecked, so only the newly checked,
		/// enabled button raises the event.
		/// </summary>
		private void m_expiresRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			if (m_expiresRadioButton.Enabled && m_expiresRadioButton.Checked)
			{
				Timer timer = ((Timer)m_timerComboBox.SelectedItem);
				if (EventItemChanged != null && timer != null)
					EventItemChanged(timer.Id + 100000, m_expiresRadioButton.Text);
			}
		}

		private void m_startedRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			if (m_startedRadioButton.Enabled && m_startedRadioButton.Checked)
			{
				Timer timer = ((Timer)m_timerComboBox.SelectedItem);
				if (EventItemChanged != null && timer != null)
					EventItemChanged(timer.Id + 200000, m_startedRadioButton.Text);
			}
		}

		private void m_stoppedRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			if (m_stoppedRadioButton.Enabled && m_stoppedRadioButton.Checked)
			{
				Timer timer = ((Timer)m_timerComboBox.SelectedItem);
				if (EventItemChanged != null && timer != null)
					EventItemChanged(timer.Id + 300000, m_stoppedRadioButton.Text);
			}
		}

		private void m_pausedRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			if (m_pausedRadioButton.Enabled && m_pausedRadioButton.Checked)
			{
				Timer timer = ((Timer)m_timerComboBox.SelectedItem);
				if (EventItemChanged != null && timer != null)
					EventItemChanged(timer.Id + 500000, m_pausedRadioButton.Text);
			}
		}

		private void m_resumedRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			if (m_resumedRadioButton.Enabled && m_resumedRadioButton.Checked)
			{
				Timer timer = ((Timer)m_timerComboBox.SelectedItem);
				if (EventItemChanged != null && timer != null)
					EventItemChanged(timer.Id + 600000, m_resumedRadioButton.Text);
			}
		}

		private void m_resetRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			if (m_resetRadioButton.Enabled && m_resetRadioButton.Checked)
			{
				Timer timer = ((Timer)m_timerComboBox.SelectedItem);
				// Reset uses offset 400000, between stopped (300000) and paused (500000).
				if (EventItemChanged != null && timer != null)
					EventItemChanged(timer.Id + 400000, m_resetRadioButton.Text);
			}
		}
		#endregion Event Handlers

		#region Overridden Methods
		/// <summary>
		/// The agent subscriptions are removed first so it no longer calls into a disposed control;
		/// removing with a new delegate works because delegates compare equal by target and method.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			m_agent.TimerListChanged -= new TimerListChangedHandler(BuildList);
			m_agent.TimerStatusChanged -= new TimerStatusChangedHandler(m_agent_TimerStatusChanged);

			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion Overridden Methods
	}
}
