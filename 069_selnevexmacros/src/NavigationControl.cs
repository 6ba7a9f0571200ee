/*
 * Lists the agent's macros, with Add and Delete buttons and Insert and Delete keys. Adding asks
 * NewMacroForm for a name not already in the list, calls the agent, and rebuilds the list with the
 * new macro selected. Deleting asks for confirmation, calls the agent and rebuilds the list with
 * the first row selected. Every selection change is passed to the agent's FireSelectedItemChanged,
 * and Delete is enabled only while a row is selected. Clicking a column header toggles the sort
 * order.
 */
using System;
using System.Windows.Forms;
using Quasario.Designer.Interfaces;
using Quasario.Designer.Controls;

namespace selnevex_macros
{
	public partial class NavigationControl :
		UserControl
	{
		Agent m_agent;
        /// <summary>
        /// Id of the macro to select after the next rebuild; -1 means the first row.
        /// </summary>
        int m_selectedId = -1;
        
		//Constructors
		#region Constructors

		public NavigationControl( Agent agent )
		{
			InitializeComponent();
			m_agent = agent;

		}

		#endregion Constructors

        /// <summary>
        /// Called on load and after each add or delete, since this control does not subscribe to
        /// MacroListChanged.
        /// </summary>
        private void BuildList()
        {
            m_list.Items.Clear();
            foreach (Macro macro in m_agent.GetMacros())
            {
                m_list.Items.Add(new MacroListViewItem(macro));
            }

            if (m_list.Items.Count > 0)
            {
                if (m_selectedId == -1)
                {
                    m_list.Items[0].Selected = true;
                }
                else
                {
                    // If no row has the stored id, no row is selected.
                    foreach (MacroListViewItem item in m_list.Items)
                    {
                        if (item.Macro.Id == m_selectedId)
                        {
                            item.Selected = true;
                            break;
                        }

                    }
                }
            }
            else
            {
                // With no items this disables Delete and clears the agent's selected macro.
                m_list_SelectedIndexChanged(this, null);
                m_agent.FireSelectedItemChanged(null);
            }
        }

        private void DeleteSelection()
        {
            if (m_list.SelectedItems.Count > 0)
            {
                ListViewItem item = m_list.SelectedItems[0];
                string title = "Delete the macro: \"" + item.Text + "\"?";

                DialogResult result = MessageBox.Show(this, title, "Delete Macro?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    // Checked again because the selection could change while the modal box was
                    // open.
                    if (m_list.SelectedItems.Count > 0)
                    {
                        m_agent.DeleteMacro(((MacroListViewItem)(m_list.SelectedItems[0])).Macro);
                    }
                    // Resets the id so the rebuild selects the first row instead of the deleted
                    // one.
                    m_selectedId = -1;
                    BuildList();
                }
            }
        }


        private void NavigationControl_Load(object sender, EventArgs e)
        {
            BuildList();
        }

        private void m_list_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_list.SelectedItems.Count > 0)
            {
                m_deleteButton.Enabled = true;
                m_agent.FireSelectedItemChanged(((MacroListViewItem)(m_list.SelectedItems[0])).Macro);
            }
            else
            {
                m_deleteButton.Enabled = false;
            }

        }

        private void m_list_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // The first click moves from no sorting to ascending order, and each later click
            // reverses the order.
            if (m_list.Sorting == SortOrder.Ascending)
            {
                m_list.Sorting = SortOrder.Descending;
            }
            else
            {
                m_list.Sorting = SortOrder.Ascending;
            }
            m_list.ListViewItemSorter = new ListViewItemComparer(e.Column, m_list.Sorting);
            Cursor.Current = Cursors.Default;
        }

        private void m_list_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                DeleteSelection();
            }
            if (e.KeyCode == Keys.Insert)
            {
                m_newButton_Click(sender, null);
            }
        }

        private void m_newButton_Click(object sender, EventArgs e)
        {
            NewMacroForm form = new NewMacroForm();
            // Passes the current names so the dialog can refuse duplicates.
            foreach (ListViewItem item in m_list.Items)
            {
                form.UsedNames.Add(item.Text);
            }
            DialogResult result = form.ShowDialog();
            if (result == DialogResult.OK)
            {
                // AddMacro returns the new macro's id, which the rebuild then selects; it throws
                // if the driver returns nothing.
                m_selectedId = m_agent.AddMacro(form.NewName);
                BuildList();
            }
            // The form is disposed after ShowDialog returns, so NewName has already been read.
            form.Dispose();

        }

        private void m_deleteButton_Click(object sender, EventArgs e)
        {
            DeleteSelection();
        }

    }
}
