using System;
using System.Windows.Forms;
using Quasario.Common;
using Quasario.Designer.Controls;

namespace zalrilio
{
	/// <summary>
	/// This user control is the navigation control that allows timers to be added, copied and deleted.
	/// </summary>
	public partial class NavigationControl : UserControl
	{
		#region Member Variables
		Agent m_agent;
		#endregion Member Variables

		#region Members
		/// <summary>
		/// Id of the timer to select after the next rebuild. -1 means select the first item.
		/// </summary>
		int m_selectedTimerId = -1;
		#endregion Members

		#region Constructors
		/// <summary>
		/// Default constructor.
		/// </summary>
		public NavigationControl(Agent agent)
		{
			InitializeComponent();

			m_agent = agent;
		}
		#endregion Constructors

		#region Helpers
		/// <summary>
		/// Builds the list of existing items.
		/// </summary>
		private void BuildList()
		{
			m_list.BeginUpdate();
			m_list.Items.Clear();

			foreach (Timer item in m_agent.GetTimers())
				m_list.Items.Add(new TimerListViewItem(item));

			// An empty list leaves nothing to select, so the handler is called directly to disable
			// Copy and Delete, and the agent's selected timer is cleared.
			if (m_list.Items.Count > 0)
			{
				//Select the last item the user selected, if there is one.
				if (m_selectedTimerId == -1)
					m_list.Items[0].Selected = true;
				else
				{
					// If the remembered id is no longer listed, no item ends up selected.
					foreach (TimerListViewItem item in m_list.Items)
					{
						if (item.Timer.Id == m_selectedTimerId)
						{
							item.Selected = true;
							break;
						}
					}
				}
			}
			else
			{
				m_list_SelectedIndexChanged(this, null);
				m_agent.FireSelectedItemChanged(null);
			}

			m_list.EndUpdate();
		}

		/// <summary>
		/// Deletes the selected item(s).
		/// </summary>
		private void DeleteSelection()
		{
			if (m_list.SelectedItems.Count == 1)
			{
				ListViewItem item = m_list.SelectedItems[0];
				string prompt = "Delete the timer: \"" + item.Text + "\"?";
				DialogResult result = MessageBox.Show(this, prompt, "Delete Timer?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (result == DialogResult.Yes)
				{
					if (m_list.SelectedItems.Count > 0)
						m_agent.DeleteTimer(((TimerListViewItem)m_list.SelectedItems[0]).Timer);
				}
			}
			else if (m_list.SelectedItems.Count > 1)
			{
				string prompt = "Delete the selected timers?";
				DialogResult result = MessageBox.Show(this, prompt, "Delete Timers?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (result == DialogResult.Yes)
				{
					// The list is rebuilt only after the loop, so SelectedItems stays intact while
					// timers are deleted.
					foreach (ListViewItem item in m_list.SelectedItems)
						m_agent.DeleteTimer(((TimerListViewItem)item).Timer);
				}
			}
			else
				return;

			m_selectedTimerId = -1;
			BuildList();
		}
		#endregion Helpers

		#region Event Handlers
		private void NavigationControl_Load(object sender, EventArgs e)
		{
			m_list.Columns[0].Width = this.Width;

			//Build the list
			BuildList();
		}

		private void m_list_SelectedIndexChanged(object sender, EventArgs e)
		{
			SetButtons();

			// Only Running, State, Interval and Repeating are refreshed from the agent before the
			// item's own copy is passed on.
			if (m_list.SelectedItems.Count > 0)
			{
				//Update the list item's copy of the Timer so that it is in sync with the agent
				foreach (Timer timer in m_agent.GetTimers())
				{
					if (((TimerListViewItem)m_list.SelectedItems[0]).Timer.Id == timer.Id)
					{
						((TimerListViewItem)m_list.SelectedItems[0]).Timer.Running = timer.Running;
						((TimerListViewItem)m_list.SelectedItems[0]).Timer.State = timer.State;
						((TimerListViewItem)m_list.SelectedItems[0]).Timer.Interval = timer.Interval;
						((TimerListViewItem)m_list.SelectedItems[0]).Timer.Repeating = timer.Repeating;
					}
				}

				m_agent.FireSelectedItemChanged(((TimerListViewItem)m_list.SelectedItems[0]).Timer);
			}
		}

		private void m_list_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			if (m_list.Sorting == SortOrder.Ascending)
				m_list.Sorting = SortOrder.Descending;
			else
				m_list.Sorting = SortOrder.Ascending;
			m_list.ListViewItemSorter = new ListViewItemComparer(e.Column, m_list.Sorting);
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Shortcuts run regardless of the buttons' enabled state. Delete and Copy rely on their
		/// own selection-count checks.
		/// </summary>
		private void m_list_KeyDown(object sender, KeyEventArgs e)
		{
			//Delete
			if (e.KeyCode == Keys.Delete)
				DeleteSelection();
			//Insert
			else if (e.KeyCode == Keys.Insert)
				m_newButton_Click(sender, null);
			//Copy
			else if(e.KeyCode == Keys.C && e.Modifiers == Keys.Control)
				copyButton_Click(sender, null);
		}

		private void m_newButton_Click(object sender, EventArgs e)
		{
			NewTimerForm form = new NewTimerForm();

			//Add the used names to the dialog
			foreach (ListViewItem item in m_list.Items)
				form.UsedNames.Add(item.Name);

			DialogResult result = form.ShowDialog();
			if (result == DialogResult.OK)
			{
				// The new timer gets interval 5000 and no repeat. Its returned id is remembered so
				// the rebuild selects it.
				m_selectedTimerId = m_agent.AddTimer(form.TimerName, 5000, false);
				BuildList();
			}

			// Forms shown with ShowDialog are not disposed when closed, so dispose explicitly.
			form.Dispose();
		}

		private void copyButton_Click(object sender, EventArgs e)
		{
			// Copy needs exactly one selected timer. This guard also covers Ctrl+C, which reaches
			// here regardless of the button's enabled state.
			if (m_list.SelectedItems.Count == 0 || m_list.SelectedItems.Count > 1)
				return;

			Timer selectedTimer = ((TimerListViewItem)m_list.SelectedItems[0]).Timer;

			// Only Interval and Repeating carry over to the new timer. The dialog starts with the
			// prefixed name, so "Porch" becomes "Copy of Porch".
			string copyName = string.Format("Copy of {0}", m_list.SelectedItems[0].Text);

			NewTimerForm form = new NewTimerForm();
			form.TimerName = copyName;

			//Add the used names to the dialog
			foreach (ListViewItem item in m_list.Items)
				form.UsedNames.Add(item.Name);

			DialogResult result = form.ShowDialog();
			if (result == DialogResult.OK)
			{
				m_selectedTimerId = m_agent.AddTimer(form.TimerName, selectedTimer.Interval, selectedTimer.Repeating);
				BuildList();
			}

			form.Dispose();
		}

		private void m_deleteButton_Click(object sender, EventArgs e)
		{
			DeleteSelection();
		}

		private void NavigationControl_Resize(object sender, EventArgs e)
		{
			m_list.Columns[0].Width = this.Width;
		}
		#endregion Event Handlers

		#region Overridden Methods
		/// <summary>
		/// Resources are disposed here.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		#endregion Overridden Methods

		private void SetButtons()
		{
			copyButton.Enabled = deleteButton.Enabled = false;
			if (m_list.SelectedItems.Count == 1)
				copyButton.Enabled = deleteButton.Enabled = true;
			else if (m_list.SelectedItems.Count > 1)
			{
				copyButton.Enabled = false;
				deleteButton.Enabled = true;
			}
		}
	}
}
