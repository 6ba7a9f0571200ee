/*
 * Edits the driver's weekly master schedule as a grid. On load it builds one row per schedule
 * entry: a read-only label in column 0, then one ScheduleEntryControl per day in columns 1 to 7,
 * Sunday first because the day index is cast to DayOfWeek. Double-clicking a cell opens
 * ScheduleEditDialog, and edits stay pending in the schedule until OK commits them or Cancel
 * discards them. While open, the dialog listens to the driver's UpdateDisplay event, which is
 * subscribed in Load and removed in Dispose, and refreshes every cell when it fires.
 */
using System.ComponentModel;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using Quasario.Client.Settings;
using Quasario.Common.Driver;
using thermostatV2.cyvetro;

namespace thermostatV2
{
    public class NewScheduleDialog : SizeManagedForm
    {
        private const int c_EntryGridStartX = 124;
        private const int c_EntryGridStartY = 48;
        private const int c_EntryGridIntervalHorz = 80;
        private const int c_EntryGridIntervalVert = 70;

        private const int c_NameLabelStartX = 12;
        private const int c_NameLabelStartY = 74;

        private const int c_ButtonOK_XLoc = 612;
        private const int c_ButtonCancel_XLoc = 532;
        private const int c_ButtonRestor_XLoc = 36;
        private const int c_DialogHorzSize = 714;
        private const int c_TimeDisplayPanel_XLoc = 272;
        private Button buttonOK;
        private Button buttonCancel;
        private Driver m_driver = null;

        private Button buttonRestore;
        private Label lb_Sunday;
        private Label lb_Monday;
        private Label lb_Tuesday;
        private Label lb_Wednesday;
        private Label lb_Thursday;
        private Label lb_Friday;
        private Label lb_Saturday;
        private Panel panel_TimeDisplay;
        private RadioButton rb_24HourDisplay;
        private RadioButton rb_12HourDisplay;
        private TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Schedule taken from the driver in Load. Every cell control and button handler reads and
        /// writes this object, so it is null until Load has run.
        /// </summary>
        private WeeklySchedule m_Schedule;

        public NewScheduleDialog(Driver driver)
        {
            InitializeComponent();
            m_driver = driver;
            // Hooked after InitializeComponent so that each repaint of the grid panel also draws
            // the cell borders.
            this.tableLayoutPanel1.Paint += new System.Windows.Forms.PaintEventHandler(this.tableLayoutPanel1_Paint);
        }

        private void tableLayoutPanel1_Paint(object sender, PaintEventArgs e)
        {
            // Draws on a Graphics created from the panel rather than on e.Graphics. Each child's
            // bounds are grown by 2 pixels on every side and outlined in the control colour.
            Graphics G = this.tableLayoutPanel1.CreateGraphics();

            foreach (Control ctrl in this.tableLayoutPanel1.Controls)
            {
                Rectangle ctrlBorder = ctrl.Bounds;
                ctrlBorder.Inflate(2, 2);
                ControlPaint.DrawBorder(G, ctrlBorder,
                    SystemColors.Control, ButtonBorderStyle.Solid);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Removes the handler added in Load, regardless of the disposing flag.
            m_driver.UpdateDisplay -= new UpdateDisplayHandler(UpdateScheduleControlDisplay);
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonRestore = new System.Windows.Forms.Button();
            this.lb_Sunday = new System.Windows.Forms.Label();
            this.lb_Monday = new System.Windows.Forms.Label();
            this.lb_Tuesday = new System.Windows.Forms.Label();
            this.lb_Wednesday = new System.Windows.Forms.Label();
            this.lb_Thursday = new System.Windows.Forms.Label();
            this.lb_Friday = new System.Windows.Forms.Label();
            this.lb_Saturday = new System.Windows.Forms.Label();
            this.panel_TimeDisplay = new System.Windows.Forms.Panel();
            this.rb_24HourDisplay = new System.Windows.Forms.RadioButton();
            this.rb_12HourDisplay = new System.Windows.Forms.RadioButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel_TimeDisplay.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonOK.Location = new System.Drawing.Point(633, 526);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(83, 23);
            this.buttonOK.TabIndex = 11;
            this.buttonOK.Text = "Ok";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonCancel.Location = new System.Drawing.Point(528, 526);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(90, 23);
            this.buttonCancel.TabIndex = 12;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonRestore
            // 
            this.buttonRestore.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRestore.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonRestore.Location = new System.Drawing.Point(36, 526);
            this.buttonRestore.Name = "buttonRestore";
            this.buttonRestore.Size = new System.Drawing.Size(129, 23);
            this.buttonRestore.TabIndex = 66;
            this.buttonRestore.Text = "Restore Default";
            this.buttonRestore.Click += new System.EventHandler(this.buttonRestore_Click);
            // 
            // lb_Sunday
            // 
            this.lb_Sunday.AutoSize = true;
            this.lb_Sunday.Location = new System.Drawing.Point(116, 25);
            this.lb_Sunday.Name = "lb_Sunday";
            this.lb_Sunday.Size = new System.Drawing.Size(49, 13);
            this.lb_Sunday.TabIndex = 67;
            this.lb_Sunday.Text = "Sunday";
            // 
            // lb_Monday
            // 
            this.lb_Monday.AutoSize = true;
            this.lb_Monday.Location = new System.Drawing.Point(204, 25);
            this.lb_Monday.Name = "lb_Monday";
            this.lb_Monday.Size = new System.Drawing.Size(51, 13);
            this.lb_Monday.TabIndex = 68;
            this.lb_Monday.Text = "Monday";
            // 
            // lb_Tuesday
            // 
            this.lb_Tuesday.AutoSize = true;
            this.lb_Tuesday.Location = new System.Drawing.Point(285, 25);
            this.lb_Tuesday.Name = "lb_Tuesday";
            this.lb_Tuesday.Size = new System.Drawing.Size(55, 13);
            this.lb_Tuesday.TabIndex = 69;
            this.lb_Tuesday.Text = "Tuesday";
            // 
            // lb_Wednesday
            // 
            this.lb_Wednesday.AutoSize = true;
            this.lb_Wednesday.Location = new System.Drawing.Point(360, 25);
            this.lb_Wednesday.Name = "lb_Wednesday";
            this.lb_Wednesday.Size = new System.Drawing.Size(73, 13);
            this.lb_Wednesday.TabIndex = 70;
            this.lb_Wednesday.Text = "Wednesday";
            // 
            // lb_Thursday
            // 
            this.lb_Thursday.AutoSize = true;
            this.lb_Thursday.Location = new System.Drawing.Point(452, 25);
            this.lb_Thursday.Name = "lb_Thursday";
            this.lb_Thursday.Size = new System.Drawing.Size(59, 13);
            this.lb_Thursday.TabIndex = 71;
            this.lb_Thursday.Text = "Thursday";
            // 
            // lb_Friday
            // 
            this.lb_Friday.AutoSize = true;
            this.lb_Friday.Location = new System.Drawing.Point(543, 25);
            this.lb_Friday.Name = "lb_Friday";
            this.lb_Friday.Size = new System.Drawing.Size(41, 13);
            this.lb_Friday.TabIndex = 72;
            this.lb_Friday.Text = "Friday";
            // 
            // lb_Saturday
            // 
            this.lb_Saturday.AutoSize = true;
            this.lb_Saturday.Location = new System.Drawing.Point(630, 25);
            this.lb_Saturday.Name = "lb_Saturday";
            this.lb_Saturday.Size = new System.Drawing.Size(57, 13);
            this.lb_Saturday.TabIndex = 73;
            this.lb_Saturday.Text = "Saturday";
            // 
            // panel_TimeDisplay
            // 
            this.panel_TimeDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_TimeDisplay.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_TimeDisplay.Controls.Add(this.rb_24HourDisplay);
            this.panel_TimeDisplay.Controls.Add(this.rb_12HourDisplay);
            this.panel_TimeDisplay.Location = new System.Drawing.Point(272, 509);
            this.panel_TimeDisplay.Name = "panel_TimeDisplay";
            this.panel_TimeDisplay.Size = new System.Drawing.Size(165, 45);
            this.panel_TimeDisplay.TabIndex = 74;
            // 
            // rb_24HourDisplay
            // 
            this.rb_24HourDisplay.AutoSize = true;
            this.rb_24HourDisplay.Location = new System.Drawing.Point(4, 23);
            this.rb_24HourDisplay.Name = "rb_24HourDisplay";
            this.rb_24HourDisplay.Size = new System.Drawing.Size(115, 17);
            this.rb_24HourDisplay.TabIndex = 1;
            this.rb_24HourDisplay.TabStop = true;
            this.rb_24HourDisplay.Text = "24 Hour Display";
            this.rb_24HourDisplay.UseVisualStyleBackColor = true;
            this.rb_24HourDisplay.Click += new System.EventHandler(this.rb_24HourDisplay_Click);
            // 
            // rb_12HourDisplay
            // 
            this.rb_12HourDisplay.AutoSize = true;
            this.rb_12HourDisplay.Location = new System.Drawing.Point(4, 4);
            this.rb_12HourDisplay.Name = "rb_12HourDisplay";
            this.rb_12HourDisplay.Size = new System.Drawing.Size(115, 17);
            this.rb_12HourDisplay.TabIndex = 0;
            this.rb_12HourDisplay.TabStop = true;
            this.rb_12HourDisplay.Text = "12 Hour Display";
            this.rb_12HourDisplay.UseVisualStyleBackColor = true;
            this.rb_12HourDisplay.Click += new System.EventHandler(this.rb_12HourDisplay_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.AutoScroll = true;
            this.tableLayoutPanel1.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanel1.ColumnCount = 8;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tableLayoutPanel1.Location = new System.Drawing.Point(10, 46);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 6;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 74F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 74F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 74F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 74F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 74F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 74F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(721, 452);
            this.tableLayoutPanel1.TabIndex = 75;
            // 
            // NewScheduleDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 13);
            this.ClientSize = new System.Drawing.Size(743, 562);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.lb_Sunday);
            this.Controls.Add(this.lb_Monday);
            this.Controls.Add(this.lb_Tuesday);
            this.Controls.Add(this.lb_Wednesday);
            this.Controls.Add(this.lb_Thursday);
            this.Controls.Add(this.lb_Friday);
            this.Controls.Add(this.lb_Saturday);
            this.Controls.Add(this.panel_TimeDisplay);
            this.Controls.Add(this.buttonRestore);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(600, 600);
            this.Name = "NewScheduleDialog";
            this.ShowIcon = false;
            this.Text = "Schedule";
            this.Load += new System.EventHandler(this.NewScheduleDialog_Load);
            this.panel_TimeDisplay.ResumeLayout(false);
            this.panel_TimeDisplay.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void NewScheduleDialog_Load(object sender, EventArgs e)
        {
            m_Schedule = m_driver.MasterSchedule;
            int EntPerDay = m_Schedule.EntriesPerDay;
            Thread.Sleep(500);
            SuspendLayout();
            //Create Left-most column:
            for (int iEnt = 0; iEnt < EntPerDay; iEnt++)
            {
                //Lable on left column
                TextBox HourLabel = new TextBox();
                HourLabel.BackColor = SystemColors.Control;
                HourLabel.BorderStyle = BorderStyle.None;
                HourLabel.Size = new Size(95, 20);
                HourLabel.Name = "EntryLabel_" + iEnt.ToString();
                // The left column shows the schedule's label for entry iEnt; the box is read-only
                // and borderless so that it looks like a label.
                HourLabel.Text = m_Schedule.GetEntryLabel(iEnt);
                HourLabel.TextAlign = HorizontalAlignment.Right;
                HourLabel.ReadOnly = true;
                tableLayoutPanel1.Controls.Add(HourLabel, 0, iEnt);
                //Schedule Entry:
                for (int iDay = 0; iDay < 7; iDay++)
                {
                    // Each cell wraps the schedule's entry for day iDay (0 = Sunday) and slot
                    // iEnt. The name encodes both, so "EntryControl3_1" is Wednesday's second
                    // entry.
                    ScheduleEntryControl Ctrl = new ScheduleEntryControl(m_Schedule.GetEntry((DayOfWeek)iDay, iEnt));
                    Ctrl.Height = c_EntryGridIntervalVert;
                    Ctrl.Name = "EntryControl" + iDay.ToString() + "_" + iEnt.ToString();
                    // The plain DoubleClick and the control's DoubleBubbleEvent both lead to the
                    // same edit-and-refresh path.
                    Ctrl.DoubleClick += new EventHandler(ScheduleEntry_DoubleClick);
                    Ctrl.DoubleBubbleEvent += new ScheduleEntryControl.DoubleBubbleDelegate(DoubleClickHandle);
                    // The column is iDay + 1 because column 0 holds the entry labels.
                    tableLayoutPanel1.Controls.Add(Ctrl, iDay + 1, iEnt);
                }
            }
            ResumeLayout(true);
            PerformLayout();
            //TimeMode display radio button
            rb_12HourDisplay.Checked = (m_Schedule.TimeMode == TimeDisplay.ModeType.DISP_12);
            rb_24HourDisplay.Checked = (m_Schedule.TimeMode == TimeDisplay.ModeType.DISP_24);

            // Subscribed only after the grid exists, so driver updates always refresh cells that
            // are already built.
            m_driver.UpdateDisplay += new UpdateDisplayHandler(UpdateScheduleControlDisplay);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            // Writes the pending edits into the schedule; Cancel calls CancelPendingChanges
            // instead.
            m_Schedule.CommitPendingChanges();
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            m_Schedule.CancelPendingChanges();
            Close();
        }

        private void buttonRestore_Click(object sender, EventArgs e)
        {
            // Resets the schedule, then redraws every cell without forcing a control sync.
            m_Schedule.SetToDefault();
            UpdateAllEntryControls(false);
        }

        public void DoubleClickHandle(ScheduleEntry TargetEntry)
        {
            EditEntry(TargetEntry);
            UpdateAllEntryControls(false);
        }

        private void ScheduleEntry_DoubleClick(object sender, EventArgs e)
        {
            ScheduleEntryControl CtrlEntry = sender as ScheduleEntryControl;
            EditEntry(CtrlEntry.Entry);
            UpdateAllEntryControls(false);
        }

        private void EditEntry(ScheduleEntry TargetEntry)
        {
            ApplyTo pApplyTo = new ApplyTo();
            ScheduleEditDialog ed = new ScheduleEditDialog(TargetEntry, pApplyTo);
            DialogResult dr = ed.ShowDialog(this);
            if (dr == DialogResult.OK)
            {
                // Only on OK is the edited entry passed, together with the ApplyTo choices the
                // edit dialog was given to fill, to the schedule's ApplyCopies.
                m_Schedule.ApplyCopies(TargetEntry, pApplyTo);
            }
        }

        private void UpdateAllEntryControls()
        {
            // This overload forces a control sync. Time-mode changes and driver updates use it,
            // while edits and restore pass false.
            UpdateAllEntryControls(true);
        }

        private void UpdateAllEntryControls(bool ForceControlSync)
        {
            foreach (object ctrl in this.tableLayoutPanel1.Controls)
            {
                // Exact type match: only ScheduleEntryControl cells are refreshed, and the TextBox
                // labels in column 0 are skipped.
                if (ctrl.GetType() == typeof(ScheduleEntryControl))
                {
                    ScheduleEntryControl entrCtrl = ctrl as ScheduleEntryControl;
                    if (entrCtrl != null) entrCtrl.UpdateControl(ForceControlSync);
                }
            }
            Invalidate();
        }

        private void rb_12HourDisplay_Click(object sender, EventArgs e)
        {
            m_Schedule.TimeMode = TimeDisplay.ModeType.DISP_12;
            UpdateAllEntryControls();
        }

        private void rb_24HourDisplay_Click(object sender, EventArgs e)
        {
            m_Schedule.TimeMode = TimeDisplay.ModeType.DISP_24;
            UpdateAllEntryControls();
        }

        private void UpdateScheduleControlDisplay()
        {
            // Driver events may arrive on another thread, so the call is queued to the UI thread
            // before any control is touched.
            if (this.InvokeRequired)
            {
                BeginInvoke(new UpdateDisplayHandler(UpdateScheduleControlDisplay));
                return;
            }
            UpdateAllEntryControls();

        }

    }
}
