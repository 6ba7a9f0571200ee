// Written for this part from its caller (NewScheduleDialog.EditEntry): edits one thermostat
// schedule entry's pending time, heat and cool setpoints and enable flag, and the days to copy it to.
using System;
using System.Windows.Forms;
using Quasario.Client.Settings;

namespace thermostatV2.cyvetro
{
    public partial class ScheduleEditDialog : SizeManagedForm
    {
        private readonly ScheduleEntry m_TargetEntry;
        /// <summary>
        /// The caller's object: the Apply-to radio clicks write into it, and the caller copies the
        /// entry to those days only on OK.
        /// </summary>
        private readonly ApplyTo m_ApplyTo;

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

        private void bu_OK_Click(object sender, EventArgs e)
        {
            // Only OK writes to the entry, and only its Pending fields.
            m_TargetEntry.PendingEnableFlag = ck_IsEnabled.Checked;
            m_TargetEntry.PendingEntryTime = (int)ud_ScheduleTime.Value;
            if (m_TargetEntry.HeatSetpoint != null)
                m_TargetEntry.PendingHeatValue = (double)ud_HeatValue.Value;
            if (m_TargetEntry.CoolSetpoint != null)
                m_TargetEntry.PendingCoolValue = (double)ud_CoolValue.Value;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void ScheduleEditDialog_Load(object sender, EventArgs e)
        {
            lb_DayOfWeek.Text = m_TargetEntry.DisplayDayOfWeek;
            lb_EntryName.Text = m_TargetEntry.EntryName;
            // Rounds down to a multiple of the spinner's increment so it stays on its steps.
            ud_ScheduleTime.Value = m_TargetEntry.PendingEntryTime - (m_TargetEntry.PendingEntryTime % (int)ud_ScheduleTime.Increment);
            ck_IsEnabled.Checked = m_TargetEntry.PendingEnableFlag;
            LoadSetpoint(ud_HeatValue, lb_Heat, lb_HeatUnits, m_TargetEntry.HeatSetpoint, m_TargetEntry.PendingHeatValue);
            LoadSetpoint(ud_CoolValue, lb_Cool, lb_CoolUnits, m_TargetEntry.CoolSetpoint, m_TargetEntry.PendingCoolValue);
            rb_ApplyWeekDay.Text = m_TargetEntry.IsWeekEnd ? "Weekends" : "Weekdays";
            rb_ApplyCurrentDay.Checked = m_ApplyTo.Value == ApplyTo.ScheduleApplyTo.CURRENT_DAY;
            rb_ApplyWeekDay.Checked = (m_ApplyTo.Value == ApplyTo.ScheduleApplyTo.WEEKDAYS || m_ApplyTo.Value == ApplyTo.ScheduleApplyTo.WEEKENDS);
            rb_ApplyEntireWeek.Checked = m_ApplyTo.Value == ApplyTo.ScheduleApplyTo.ENTIRE_WEEK;
            DisplayTimeText();
        }

        /// <summary>
        /// An entry without this setpoint hides its row; otherwise the limits are set before the
        /// value, which is clamped into them.
        /// </summary>
        private static void LoadSetpoint(NumericUpDown Box, Label Caption, Label Units, Quasario.Common.Driver.Temperature.TemperatureValue Setpoint, double Pending)
        {
            if (Setpoint == null)
            {
                Box.Visible = Caption.Visible = Units.Visible = false;
                return;
            }
            Box.Minimum = (decimal)Math.Round(Setpoint.MinValue);
            Box.Maximum = (decimal)Math.Round(Setpoint.MaxValue);
            decimal Value = (decimal)Math.Round(Pending, MidpointRounding.AwayFromZero);
            Box.Value = Math.Max(Box.Minimum, Math.Min(Box.Maximum, Value));
            Units.Text = Setpoint.UnitsAbbreviation;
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
            m_ApplyTo.Value = m_TargetEntry.IsWeekEnd ? ApplyTo.ScheduleApplyTo.WEEKENDS : ApplyTo.ScheduleApplyTo.WEEKDAYS;
        }

        private void rb_ApplyEntireWeek_Click(object sender, EventArgs e)
        {
            m_ApplyTo.Value = ApplyTo.ScheduleApplyTo.ENTIRE_WEEK;
        }
    }
}
