/*
 * Holds a name-and-ID pair for list display, plus a delegate type taking an Event and a string.
 */
using System.Windows.Forms;

namespace security
{
    public class MyList
    {
        private string m_Name;
        private string m_ID;

        public MyList(string Name, string ID)
        {
            m_Name = Name;
            m_ID = ID;
        }

        /// <summary>
        /// List controls show this text, so the ID stays hidden.
        /// </summary>
        public override string ToString()
        {
            return m_Name;
        }

        public string ID
        {
            get { return m_ID; }
        }

    }

    public delegate void EventHandlerEvent(Event e, string val);
}
