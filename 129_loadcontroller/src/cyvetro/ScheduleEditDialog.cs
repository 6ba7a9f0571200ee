/*
 * Lets a user edit one schedule entry's pending enable flag, relay state and time, and choose
 * which days the edit applies to. Load copies the entry's pending values into the controls, and OK
 * writes them back onto the entry. The apply-to radio clicks write straight into the ApplyTo
 * object the caller passed in, so the caller reads that choice from its own object after the
 * dialog closes.
 */
using System;
using System.Windows.Forms;
using Quasario.Client.Settings;

namespace load_controller.cyvetro
{
    public partial class ScheduleEditDialog : SizeManagedForm
    {
        private readonly ScheduleEntry m_TargetEntry;
        /// <summary>
        /// When passed in, this object is the caller's own; the parameterless constructor makes a
        /// private one instead.
        /// </summary>
        private ApplyTo m_ApplyTo = null;

        /// <summary>
        /// Leaves m_TargetEntry null, so Load returns without filling any control.
        /// </summary>
        public ScheduleEditDialog()
        {
            InitializeComponent();
            m_ApplyTo = new ApplyTo();
        }

        public ScheduleEditDialog(ScheduleEntry InTargetEntry, ApplyTo InApplyTo)
        {
            InitializeComponent();
            m_TargetEntry = InTargetEntry;
            m_ApplyTo = InApplyTo;
        }

        private void bu_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Cancel writes nothing back, so the entry's pending values change only here.
        /// </summary>
        private void bu_OK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            m_TargetEntry.PendingEnableFlag = ck_IsEnabled.Checked;
            // Any state other than Closed is stored as 0.
            m_TargetEntry.PendingRelayState = rb_RelayClosed.Checked ? 1 : 0;
            m_TargetEntry.PendingEntryTime = (int)ud_ScheduleTime.Value;
            Close();
        }

        private void ScheduleEditDialog_Load(object sender, EventArgs e)
        {
            if (null == m_TargetEntry) return;

            lb_DayOfWeek.Text = m_TargetEntry.DisplayDayOfWeek;
            lb_EntryName.Text = m_TargetEntry.EntryName;
            // A pending relay state other than 0 or 1 leaves both relay buttons unchecked.
            rb_RelayOpen.Checked = m_TargetEntry.PendingRelayState == 0;
            rb_RelayClosed.Checked = m_TargetEntry.PendingRelayState == 1;
            // Rounds the time down to a multiple of the spinner's increment. For example, 62 with
            // an increment of 15 gives 62 - 2 = 60, so later spinner steps stay aligned.
            ud_ScheduleTime.Value = m_TargetEntry.PendingEntryTime - (m_TargetEntry.PendingEntryTime % (int)ud_ScheduleTime.Increment);
            ck_IsEnabled.Checked = m_TargetEntry.PendingEnableFlag;
            rb_ApplyWeekDay.Text = m_TargetEntry.IsWeekEnd ? "Weekends" : "Weekdays";
            rb_ApplyCurrentDay.Checked = m_ApplyTo.Value == ApplyTo.ScheduleApplyTo.CURRENT_DAY;
            // Weekdays and weekends share one button, whose label is set from IsWeekEnd above.
            rb_ApplyWeekDay.Checked = (m_ApplyTo.Value == ApplyTo.ScheduleApplyTo.WEEKDAYS || m_ApplyTo.Value == ApplyTo.ScheduleApplyTo.WEEKENDS);
            rb_ApplyEntireWeek.Checked = m_ApplyTo.Value == ApplyTo.ScheduleApplyTo.ENTIRE_WEEK;
            // Called explicitly because setting the spinner raises ValueChanged only when its
            // value actually changes.
            DisplayTimeText();
        }

        private void DisplayTimeText()
        {
            tb_ScheduleTime.Text = m_TargetEntry.TimeToString((int)ud_ScheduleTime.Value);
        }

        private void ud_ScheduleTime_ValueChanged(object sender, EventArgs e)
        {
            DisplayTimeText();
        }

        private void rb_ApplyCurrentDay_Click(object sender, EventArgs e)
        {
            m_ApplyTo.Value = ApplyTo.ScheduleApplyTo.CURRENT_DAY;
        }

        private void rb_ApplyWeekDay_Click(object sender, EventArgs e)
        {
            // The same button stores WEEKENDS or WEEKDAYS depending on which kind of day the entry
            // belongs to.
            m_ApplyTo.Value = m_TargetEntry.IsWeekEnd ? ApplyTo.ScheduleApplyTo.WEEKENDS : ApplyTo.ScheduleApplyTo.WEEKDAYS;
        }

        private void rb_ApplyEntireWeek_Click(object sender, EventArgs e)
        {
            m_ApplyTo.Value = ApplyTo.ScheduleApplyTo.ENTIRE_WEEK;
        }
    }
}
