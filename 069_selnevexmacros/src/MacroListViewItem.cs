/*
 * A list view row that holds its Macro and shows the macro's name as its text. Reading Macro first
 * copies the row's current text back into the macro's Name.
 */
using System.Windows.Forms;

namespace selnevex_macros
{
    public class MacroListViewItem :
        ListViewItem
    {
        private Macro m_macro;

        public MacroListViewItem(Macro macro)
        {
           Macro = macro;
        }

        public Macro Macro
        {
            get
            {
                m_macro.Name = this.Text;
                return m_macro;
            }
            set
            {
                Text = value.Name;
                m_macro = value;
            }
        }
    }
}
