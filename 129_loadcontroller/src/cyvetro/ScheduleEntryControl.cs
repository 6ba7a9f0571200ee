/*
 * Shows one schedule entry's time and relay state as a small read-only tile. A double-click on
 * either text box is passed on to subscribers through DoubleBubbleEvent, along with the entry.
 */
using System.Windows.Forms;

namespace load_controller.cyvetro
{
    public partial class ScheduleEntryControl : UserControl
    {
        private ScheduleEntry m_Entry = null;
        public delegate void DoubleBubbleDelegate(ScheduleEntry TargetEntry);
        public event DoubleBubbleDelegate DoubleBubbleEvent;

        public ScheduleEntryControl()
        {
            InitializeComponent();
        }

        public ScheduleEntryControl(ScheduleEntry InEntry)
        {
            InitializeComponent();
            m_Entry = InEntry;
            
        }

        private void ScheduleEntryControl_Load(object sender, System.EventArgs e)
        {
            // The first display discards pending edits, so the tile starts from the entry's
            // committed values.
            UpdateControl(true);
        }

        /// <summary>
        /// With ForceSync true, pending changes are dropped through CancelPending before the
        /// redraw; with false, they are kept. Both text boxes grey out when the pending enable flag
        /// is off.
        /// </summary>
        public void UpdateControl(bool ForceSync)
        {
            if (null == m_Entry) return;

            if (ForceSync)
            {
                m_Entry.CancelPending();
            }

            tb_ScheduleTime.Text = m_Entry.DisplayTime;
            tb_Relay.Text = m_Entry.DisplayRelayState;

            tb_ScheduleTime.Enabled = m_Entry.PendingEnableFlag;
            tb_Relay.Enabled = m_Entry.PendingEnableFlag;
        }

        public ScheduleEntry Entry
        {
            get { return m_Entry; }
        }

        private void AllTextBox_DoubleClick(object sender, System.EventArgs e)
        {
            if (null != DoubleBubbleEvent)
            {
                DoubleBubbleEvent(Entry);
                // Redraws without cancelling, so any edits the handler left pending stay visible.
                // With no subscriber, a double-click does nothing.
                UpdateControl(false);
            }
        }
    }
}
