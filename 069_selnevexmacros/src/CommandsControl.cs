/*
 * Lets the user pick a macro from a drop-down and reports a command that executes it through
 * CodeItemChanged. The list is filled from the agent's GetMacros on load and rebuilt whenever the
 * agent raises MacroListChanged. Each selection change, including the automatic pick of the first
 * item, builds the execute-macro command data and raises the event.
 */
using System;
using System.Windows.Forms;
using Quasario.Designer.Interfaces;

namespace selnevex_macros
{
    public partial class CommandsControl : UserControl, ICodeItemControl
    {
        Agent m_agent;

        public event CodeItemChangedEventHandler CodeItemChanged;

        public CommandsControl(Agent agent)
        {
            InitializeComponent();
            m_agent = agent;
            m_agent.MacroListChanged += new MacroListChangedHandler(BuildList);
        }

        private void BuildList()
        {
            // When called from a thread other than the control's own, the same method is re-run on
            // the control's thread and this call returns, so the list is built once.
            if (this.InvokeRequired)
            {
                this.Invoke(new MacroListChangedHandler(BuildList));
                return;
            }

            m_macroComboBox.Items.Clear();
            m_macroComboBox.Items.AddRange(m_agent.GetMacros().ToArray());
            if (m_macroComboBox.Items.Count > 0)
            {
                // After Clear the index is -1, so setting 0 raises SelectedIndexChanged and
                // reports the first macro.
                m_macroComboBox.SelectedIndex = 0;
            }
            else
            {
                // With no macros the handler is called directly; SelectedItem is null, so nothing
                // is raised.
                m_macroComboBox_SelectedIndexChanged(this, null);
            }

        }

        private void CommandsControl_Load(object sender, EventArgs e)
        {
            BuildList();
        }

        private void m_macroComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetChangedCodeItem();
        }

        private void SetChangedCodeItem()
        {
            Macro macro = (Macro)m_macroComboBox.SelectedItem;
            if (this.CodeItemChanged != null && macro != null)
            {
                string label = string.Format("Execute Macro '{0}'", macro);
                CodeItemChanged(CodeItemType.Command, label, m_agent.BuildExecuteMacro(macro).Data);
            }
        }

    }
}
