/*
 * A mutable pair of numeric id and name for one macro. ToString returns the name, which the combo
 * boxes display and which EventsControl compares to restore a selection.
 */
namespace selnevex_macros
{
    public class Macro
    {
        private int m_id;
        private string m_name;

        public Macro(int id, string name)
        {
            m_id = id;
            m_name = name;
        }

        public int Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
