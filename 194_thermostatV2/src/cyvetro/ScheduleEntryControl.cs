/*
 * Shows one schedule entry's time, heat setpoint and cool setpoint in three read-only text boxes,
 * filled from the ScheduleEntry given to the constructor. On load it refreshes with ForceSync
 * true, discarding the entry's pending edits. A double click on any box raises DoubleBubbleEvent
 * with the entry so a subscriber can act on it, then refreshes without discarding pending changes.
 */
using System;
using System.Windows.Forms;

namespace thermostatV2.cyvetro {
    public partial class ScheduleEntryControl : UserControl {
        /// <summary>
        /// Null when the parameterless constructor is used, and UpdateControl then does nothing.
        /// </summary>
        private ScheduleEntry m_Entry;

        private void ScheduleEntryControl_Load(object sender, EventArgs e) {
            UpdateControl(true);
        }

        public ScheduleEntryControl() {
            InitializeComponent();
        }
        public ScheduleEntryControl(ScheduleEntry InEntry) {
            InitializeComponent();
            m_Entry = InEntry;
        }

        public void UpdateControl(bool ForceSync) {
            if (m_Entry == null) return;

            //Override any pending modifications.
            if (ForceSync) m_Entry.CancelPending();

            tb_ScheduleTime.Text = m_Entry.DisplayTime;
            tb_HeatSetpointValue.Text = m_Entry.DisplayHeatSetpoint;
            tb_CoolSetpointValue.Text = m_Entry.DisplayCoolSetpoint;

            // All three boxes are enabled or greyed together from the entry's pending enable flag.
            tb_ScheduleTime.Enabled = m_Entry.PendingEnableFlag;
            tb_HeatSetpointValue.Enabled = m_Entry.PendingEnableFlag;
            tb_CoolSetpointValue.Enabled = m_Entry.PendingEnableFlag;
        }

        public ScheduleEntry Entry {
            get {
                return m_Entry;
            }
        }

        public delegate void DoubleBubbleDelegate(ScheduleEntry TargetEntry);
        public event DoubleBubbleDelegate DoubleBubbleEvent;

        private void AllTextBox_DoubleClick(object sender, EventArgs e) {
            if (DoubleBubbleEvent != null) {
                DoubleBubbleEvent(Entry);
                // Runs only when a subscriber exists; passing false keeps pending changes the
                // handler made so they are displayed.
                UpdateControl(false);
            }
        }

    }
} //namespace
