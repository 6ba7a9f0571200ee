/*
 * Wraps a Timer as a list view row whose Text shows the name; reading Timer copies the current
 * Text back into Name, so label edits reach the timer.
 */
using System.Windows.Forms;

namespace zalrilio
{
    public class TimerListViewItem : ListViewItem
    {
        private Timer m_timer;

        public TimerListViewItem(Timer timer)
        {
            this.Timer = timer;
        }

        public Timer Timer
        {
            get
            {
                m_timer.Name = this.Text;

                return m_timer;
            }
            set
            {
                this.Text = value.Name;
                m_timer = value;
            }
        }
    }
}
