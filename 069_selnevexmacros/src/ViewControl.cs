/*
 * Subscribes to the agent's SelectedMacroChanged in its constructor and unsubscribes in Dispose.
 * Each time the event fires, the sub-header text is set from SelectedMacro.Name, or emptied when
 * nothing is selected, as after the last macro is deleted.
 */
using System.Windows.Forms;
using Quasario.Designer.Interfaces;

namespace selnevex_macros
{
	// Displays the name of the macro selected in the navigation control.

	public partial class ViewControl : UserControl
	{
		Agent m_agent;

		//Constructors
		#region Constructors

		public ViewControl( Agent agent )
		{
			InitializeComponent();

			m_agent = agent;
            m_agent.SelectedMacroChanged += new SelectedMacroChangedHandler(m_agent_SelectedMacroChanged);
		}

		#endregion Constructors

        void m_agent_SelectedMacroChanged()
        {
            if (m_agent.SelectedMacro != null)
            {
                m_subHeader.Text = m_agent.SelectedMacro.Name;
            }
            else
            {
                m_subHeader.Text = "";
            }
        }

	}
}
