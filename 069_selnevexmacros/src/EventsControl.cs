/*
 * Lets the user pick a macro whose execution serves as an event, and reports the macro's Id and a
 * label through EventItemChanged. The list is built on load and rebuilt on the agent's
 * MacroListChanged, keeping the previous selection when it still exists. The drop-down is kept
 * twice as wide as the box on load and on every resize.
 */
using System;
using System.Windows.Forms;
using Quasario.Designer.Interfaces;

namespace selnevex_macros
{
    public partial class EventsControl : UserControl, IEventControl
    {
        Agent m_agent;

        public event EventItemChangedEventHandler EventItemChanged;

        public EventsControl(Agent agent)
        {
            InitializeComponent();
            m_agent = agent;
            m_agent.MacroListChanged += new MacroListChangedHandler(BuildList);
        }

        private void BuildList()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MacroListChangedHandler(BuildList));
                return;
            }

            // Stays empty when nothing was selected, so the search below falls through to index 0.
            string oldSelection = "";
            if (m_macroComboBox.SelectedIndex >= 0)
            /*
             *  Keeps the selection in the list after it is refreshed, unless the selected
             *  item was deleted, in which case it goes back to the first item.
             */
            {
                oldSelection = m_macroComboBox.SelectedItem.ToString();
            }
            m_macroComboBox.Items.Clear();
            m_macroComboBox.Items.AddRange(m_agent.GetMacros().ToArray());
            if (m_macroComboBox.Items.Count > 0)
            {
                bool foundSelection = false;
                for (int i = 0; i < m_macroComboBox.Items.Count; i++)
                {
                    // Compares display text, which Macro.ToString gives as the name; if two macros
                    // share a name, the first one is selected.
                    if (m_macroComboBox.Items[i].ToString() == oldSelection)
                    {
                        m_macroComboBox.SelectedIndex = i;
                        foundSelection = true;
                        break;
                    }
                }
                if (!foundSelection)
                {
                    m_macroComboBox.SelectedIndex = 0;
                }
            }
            else
            {
                // With an empty list SelectedIndex is -1, so the handler raises nothing.
                m_macroComboBox_SelectedIndexChanged(this, null);
            }

        }

        private void EventsControl_Load(object sender, EventArgs e)
        {
            resizeSelectorBox();
            BuildList();
        }

        /// <summary>
        /// Resizes the selected item drop down box.
        /// </summary>
        private void resizeSelectorBox()
        {
            // For example, a box 153 pixels wide gets a 306-pixel drop-down list.
            m_macroComboBox.DropDownWidth = m_macroComboBox.Width * 2;
        }

        private void m_macroComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_macroComboBox.SelectedIndex >= 0)
            {
                Macro macro = (Macro)m_macroComboBox.SelectedItem;
                if (macro != null && EventItemChanged != null && macro != null)
                {
                    // Sends the macro's Id, not its name, so the event still refers to the same
                    // macro if the name changes.
                    EventItemChanged(macro.Id, string.Format("When {0} is executed", macro.Name));
                }
            }
        }

        private void EventsControl_Resize(object sender, EventArgs e)
        {
            resizeSelectorBox();
        }

    }
}
