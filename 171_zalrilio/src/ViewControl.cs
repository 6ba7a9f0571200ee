/*
 * Detail panel for the agent's selected timer. The constructor subscribes to the agent's selection
 * and status events, and Dispose removes both handlers. A new selection loads the interval into a
 * time picker, as an offset from its MinDate, and the repeating flag into a checkbox, then replays
 * the stored state through the status handler. Edits to the picker or checkbox go back through
 * ChangeTimer to the agent's ModifyTimer; the m_updating flag and the checkbox's Enabled state
 * keep programmatic changes from doing so. Buttons log a line and forward commands to the agent.
 * Status events move to the UI thread, update the label, LED and the timer's Running and State,
 * and append a timestamped log line.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System;
using System.Drawing;

namespace zalrilio
{
    public class ViewControl : UserControl
    {
        private const int MILLISECONDS_IN_AN_HOUR = 1000 * 60 * 60;
        private const int MILLISECONDS_IN_A_MINUTE = 1000 * 60;
        private const int MILLISECONDS_IN_A_SECOND = 1000;

        private System.ComponentModel.IContainer components;
        private Quasario.Designer.Controls.GradientPanel gradientPanel1;
        private Quasario.Designer.Controls.GradientPanel m_subHeader;
        private Label label1;
        private Button m_startButton;
        private Button m_stopButton;
        private Button m_restartButton;
        private Label label3;
        private Label m_statusLabel;
        private CheckBox m_repeatingCheckBox;
        private PictureBox m_statusLedPictureBox;
        private DateTimePicker m_dateTimePicker;
        private Label label2;
        private Button m_resetButton;
        private Button m_pauseButton;
        private Button m_resumeButton;

        /// <summary>
        /// Green shows started or resumed, red shows stopped or expired, yellow shows paused.
        /// </summary>
        private Image m_greenLed;
        private Image m_redLed;
        private Image m_yellowLed;
        private TextBox textBox1;
        private TextBox infoMessageTextBox_;
        private Agent m_agent;
        /// <summary>
        /// True while code assigns the picker's Value, so m_dateTimePicker_ValueChanged does not
        /// treat it as a user edit.
        /// </summary>
        private bool m_updating;
        private Button m_newLine;
        private Button m_Clear;
        private Button m_currentStatus;

        public ViewControl(Agent agent)
        {
            InitializeComponent();

            // Load and convert the LED icons into a Bitmap

            using (Stream stream = typeof(ViewControl).Assembly.GetManifestResourceStream("zalrilio.led_green.ico"))
            {
                // The LED icons are embedded resources, converted to bitmaps because
                // PictureBox.Image takes an Image, not an Icon.
                m_greenLed = new Icon(stream).ToBitmap();
            }
            using (Stream stream = typeof(ViewControl).Assembly.GetManifestResourceStream("zalrilio.led_red.ico"))
            {
                m_redLed = new Icon(stream).ToBitmap();
            }
            using (Stream stream = typeof(ViewControl).Assembly.GetManifestResourceStream("zalrilio.led_yellow.ico"))
            {
                m_yellowLed = new Icon(stream).ToBitmap();
            }


            m_agent = agent;
            m_dateTimePicker.Format = DateTimePickerFormat.Custom;
            // A 24-hour custom format makes the picker read as a duration from MinDate's midnight;
            // for example, 5000 ms shows as 00:00:05.
            m_dateTimePicker.CustomFormat = "HH:mm:ss";
            m_updating = true;
            // The picker starts at a zero interval, guarded so no timer is modified.
            m_dateTimePicker.Value = m_dateTimePicker.MinDate;
            m_updating = false;

            // Listen for an event that says that the selected timer has changed
            m_agent.SelectedTimerChanged += new SelectedTimerChangedHandler(m_agent_SelectedTimerChanged);
            // Status events drive the label, LED and log; they are unsubscribed in Dispose.
            m_agent.TimerStatusChanged += new TimerStatusChangedHandler(m_agent_TimerStatusChanged);

        }

        /// <summary>
        /// Controls are disabled before loading values because m_repeatingCheckBox_CheckedChanged
        /// only writes back while the checkbox is enabled; setting Checked here would otherwise
        /// call ModifyTimer. They are re-enabled once the values and status are shown.
        /// </summary>
        private void m_agent_SelectedTimerChanged()
        {
            // if there is a selected timer enable the buttons
            if (m_agent.SelectedTimer != null)
            {
                // Each new selection starts with an empty log.
                infoMessageTextBox_.Text = string.Empty;

                m_dateTimePicker.Enabled = false;
                m_repeatingCheckBox.Enabled = false;
                m_startButton.Enabled = false;
                m_stopButton.Enabled = false;
                m_restartButton.Enabled = false;
                m_resetButton.Enabled = false;
                m_pauseButton.Enabled = false;
                m_resumeButton.Enabled = false;

                m_subHeader.Text = m_agent.SelectedTimer.Name;

                // Milliseconds become a time of day after MinDate: an interval of 90000 shows as
                // 00:01:30.
                DateTime curDate = m_dateTimePicker.MinDate.AddMilliseconds(m_agent.SelectedTimer.Interval);

                m_updating = true;
                m_dateTimePicker.Value = curDate;
                m_updating = false;

                m_repeatingCheckBox.Checked = m_agent.SelectedTimer.Repeating;

                // Replays the stored State as if it were an event, so the label and LED match the
                // timer and a log line is written. For example, a stored PAUSED_OFFSET gives the
                // yellow LED and "Paused".
                m_agent_TimerStatusChanged(m_agent.SelectedTimer.Id, m_agent.SelectedTimer.State);

                // Enable the buttons since there is a selected timer now
                m_dateTimePicker.Enabled = true;
                m_repeatingCheckBox.Enabled = true;
                m_startButton.Enabled = true;
                m_stopButton.Enabled = true;
                m_restartButton.Enabled = true;
                m_resetButton.Enabled = true;
                m_pauseButton.Enabled = true;
                m_resumeButton.Enabled = true;
            }
            else
            {
                // Make sure the controls are disabled becasue
                // there is no selected timer
                m_dateTimePicker.Enabled = false;
                // With no selection, every input is locked and the display is reset so nothing
                // points at a previous timer.
                m_repeatingCheckBox.Enabled = false;
                m_startButton.Enabled = false;
                m_stopButton.Enabled = false;
                m_restartButton.Enabled = false;
                m_resetButton.Enabled = false;
                m_pauseButton.Enabled = false;
                m_resumeButton.Enabled = false;

                // Clean up the sub-header and other info controls
                m_updating = true;
                m_dateTimePicker.Value = m_dateTimePicker.MinDate;
                m_updating = false;

                m_repeatingCheckBox.Checked = false;
                m_statusLabel.Text = "";
                m_statusLedPictureBox.Image = null;
                m_subHeader.Text = "";
            }
        }

        private void outputInfoText(string infoText)
        {
            // The timestamp uses a 12-hour clock without AM/PM.
            string err = DateTime.Now.ToString("h:mm:ss");

            // print the current status
            infoMessageTextBox_.AppendText(err + " (" + m_agent.SelectedTimer.Interval / MILLISECONDS_IN_A_SECOND + "):  " + infoText + Environment.NewLine);
        }

        void m_agent_TimerStatusChanged(int id, int eventOffset)
        {
            // Agent events may be raised off the UI thread. Invoke re-runs this handler
            // synchronously on the UI thread, and the return stops the off-thread call from
            // touching controls.
            if (this.InvokeRequired)
            {
                this.Invoke(new TimerStatusChangedHandler(m_agent_TimerStatusChanged), new object[] { id, eventOffset });
                return;
            }

            if (m_agent.SelectedTimer != null)
            {
                string infoText = string.Empty;

                // Events for timers other than the selected one are ignored.
                if (m_agent.SelectedTimer.Id == id && m_statusLabel.Enabled == true)
                {
                    if (eventOffset == Timer.STARTED_OFFSET)
                    {
                        infoText = "Running (Started)";
                        m_statusLabel.Text = "Running";
                        m_statusLedPictureBox.Image = m_greenLed;
                        m_agent.SelectedTimer.Running = true;
                        m_agent.SelectedTimer.State = Timer.STARTED_OFFSET;
                    }
                    else if (eventOffset == Timer.STOPPED_OFFSET || (eventOffset == Timer.EXPIRED_OFFSET && m_agent.SelectedTimer.Repeating == false))
                    {
                        if (eventOffset == Timer.STOPPED_OFFSET)
                        {
                            infoText = "Stopped";
                            m_statusLabel.Text = "Stopped";
                            m_agent.SelectedTimer.State = Timer.STOPPED_OFFSET;
                        }
                        else
                        {
                            infoText = "Expired -> Stopped";
                            m_statusLabel.Text = "Stopped (Expired)";
                            // Keeping EXPIRED rather than STOPPED lets a later replay show
                            // "Stopped (Expired)" again instead of plain "Stopped".
                            m_agent.SelectedTimer.State = Timer.EXPIRED_OFFSET;
                        }

                        m_statusLedPictureBox.Image = m_redLed;
                        m_agent.SelectedTimer.Running = false;
                    }
                    else if (eventOffset == Timer.EXPIRED_OFFSET)
                    {
                        // A repeating timer keeps running after it expires, so only a log line is
                        // written; the label, LED and State stay as they were.
                        infoText = "Expired (Repeating)";
                    }
                    else if (eventOffset == Timer.PAUSED_OFFSET)
                    {
                        infoText = "Paused";
                        m_statusLabel.Text = "Paused";
                        m_statusLedPictureBox.Image = m_yellowLed;
                        m_agent.SelectedTimer.Running = false;
                        m_agent.SelectedTimer.State = Timer.PAUSED_OFFSET;
                    }
                    else if (eventOffset == Timer.RESUMED_OFFSET)
                    {
                        infoText = "Running (Resumed)";
                        m_statusLabel.Text = "Running";
                        m_statusLedPictureBox.Image = m_greenLed;
                        m_agent.SelectedTimer.Running = true;
                        m_agent.SelectedTimer.State = Timer.RESUMED_OFFSET;
                    }
                    else if (eventOffset == Timer.RESET_OFFSET)
                    {
                        // Reset is only logged; the label, LED and State are left unchanged.
                        infoText = "Reset";
                    }
                    else
                    {
                        // Unrecognised codes are logged with their number, for example "Other:
                        // eventOffset = 42".
                        infoText = "Other: eventOffset = " + eventOffset;
                    }

                    // All *_OFFSET codes are positive, so only zero or negative codes are kept out
                    // of the log.
                    if (eventOffset > 0)
                    {
                        outputInfoText(infoText);
                    }
                }
            }
        }

        /// <summary>
        /// Converts the picker back to milliseconds and saves both inputs on the selected timer.
        /// For example, 00:02:00 minus MinDate gives 120000. The picker tops out at 23:59:59, which
        /// is 86399000 ms and fits in an int.
        /// </summary>
        private void ChangeTimer()
        {
            if (m_agent.SelectedTimer != null)
            {
                DateTime now = m_dateTimePicker.Value;
                TimeSpan timeSinceMidnight = now.Subtract(m_dateTimePicker.MinDate);
                m_agent.SelectedTimer.Interval = Convert.ToInt32(timeSinceMidnight.TotalMilliseconds);
                m_agent.SelectedTimer.Repeating = m_repeatingCheckBox.Checked;
                // The timer is changed in place first, and then handed to the agent to apply.
                m_agent.ModifyTimer(m_agent.SelectedTimer);
            }
        }

        private void m_repeatingCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The checkbox is disabled while SelectedTimerChanged sets Checked, so only user
            // clicks reach ChangeTimer.
            if (m_repeatingCheckBox.Enabled == true)
            {
                ChangeTimer();
            }
        }

        private void m_startButton_Click(object sender, EventArgs e)
        {
            // The click line is written before the agent call, so it sits above any status line
            // the command produces.
            outputInfoText("***** Start Button Clicked *****");

            m_agent.StartTimer(m_agent.SelectedTimer);
        }

        private void m_stopButton_Click(object sender, EventArgs e)
        {
            outputInfoText("***** Stop Button Clicked *****");

            m_agent.StopTimer(m_agent.SelectedTimer);
        }

        private void m_restartButton_Click(object sender, EventArgs e)
        {
            outputInfoText("***** Restart Button Clicked *****");

            m_agent.RestartTimer(m_agent.SelectedTimer);
        }

        private void m_resetButton_Click(object sender, EventArgs e)
        {
            outputInfoText("***** Reset Button Clicked *****");

            m_agent.ResetTimer(m_agent.SelectedTimer);
        }

        private void m_pauseButton_Click(object sender, EventArgs e)
        {
            outputInfoText("***** Pause Button Clicked *****");

            m_agent.PauseTimer(m_agent.SelectedTimer);
        }

        private void m_resumeButton_Click(object sender, EventArgs e)
        {
            outputInfoText("***** Resume Button Clicked *****");

            m_agent.ResumeTimer(m_agent.SelectedTimer);
        }

        private void m_dateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            // Skips changes made in code while m_updating is set; only user edits are saved.
            if (!m_updating)
            {
                ChangeTimer();
            }
        }

        private void m_newLine_Click(object sender, EventArgs e)
        {
            infoMessageTextBox_.AppendText(Environment.NewLine);
        }

        private void m_Clear_Click(object sender, EventArgs e)
        {
            infoMessageTextBox_.Text = string.Empty;
        }

        private void m_currentStatus_Click(object sender, EventArgs e)
        {
            // Writes a one-line snapshot of the label text, interval in whole seconds and
            // repeating flag; it expects a selected timer.
            infoMessageTextBox_.AppendText("--------     Current Status: " + m_statusLabel.Text + "     Interval: " + m_agent.SelectedTimer.Interval / MILLISECONDS_IN_A_SECOND + " seconds   Repeating: " + m_agent.SelectedTimer.Repeating + "     --------" +  Environment.NewLine);
        }

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // We need to stop listening for these events once we are disposed
            m_agent.SelectedTimerChanged -= m_agent_SelectedTimerChanged;
            m_agent.TimerStatusChanged -= m_agent_TimerStatusChanged;

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Action buttons and the repeating checkbox start disabled until a timer is selected. The
        /// New Line and Log Current Status buttons are hidden. The picker's Time format set here is
        /// replaced by the constructor's custom format.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewControl));
            this.label1 = new System.Windows.Forms.Label();
            this.m_startButton = new System.Windows.Forms.Button();
            this.m_stopButton = new System.Windows.Forms.Button();
            this.m_restartButton = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.m_statusLabel = new System.Windows.Forms.Label();
            this.m_repeatingCheckBox = new System.Windows.Forms.CheckBox();
            this.m_statusLedPictureBox = new System.Windows.Forms.PictureBox();
            this.m_dateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.m_resetButton = new System.Windows.Forms.Button();
            this.m_pauseButton = new System.Windows.Forms.Button();
            this.m_resumeButton = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.infoMessageTextBox_ = new System.Windows.Forms.TextBox();
            this.m_newLine = new System.Windows.Forms.Button();
            this.m_Clear = new System.Windows.Forms.Button();
            this.m_currentStatus = new System.Windows.Forms.Button();
            this.gradientPanel1 = new Quasario.Designer.Controls.GradientPanel();
            this.m_subHeader = new Quasario.Designer.Controls.GradientPanel();
            ((System.ComponentModel.ISupportInitialize)(this.m_statusLedPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 58);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Interval:";
            // 
            // m_startButton
            // 
            this.m_startButton.Enabled = false;
            this.m_startButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_startButton.Location = new System.Drawing.Point(17, 136);
            this.m_startButton.Name = "m_startButton";
            this.m_startButton.Size = new System.Drawing.Size(53, 23);
            this.m_startButton.TabIndex = 9;
            this.m_startButton.Text = "Start";
            this.m_startButton.UseVisualStyleBackColor = true;
            this.m_startButton.Click += new System.EventHandler(this.m_startButton_Click);
            // 
            // m_stopButton
            // 
            this.m_stopButton.Enabled = false;
            this.m_stopButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_stopButton.Location = new System.Drawing.Point(76, 136);
            this.m_stopButton.Name = "m_stopButton";
            this.m_stopButton.Size = new System.Drawing.Size(53, 23);
            this.m_stopButton.TabIndex = 10;
            this.m_stopButton.Text = "Stop";
            this.m_stopButton.UseVisualStyleBackColor = true;
            this.m_stopButton.Click += new System.EventHandler(this.m_stopButton_Click);
            // 
            // m_restartButton
            // 
            this.m_restartButton.Enabled = false;
            this.m_restartButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_restartButton.Location = new System.Drawing.Point(135, 136);
            this.m_restartButton.Name = "m_restartButton";
            this.m_restartButton.Size = new System.Drawing.Size(53, 23);
            this.m_restartButton.TabIndex = 11;
            this.m_restartButton.Text = "Restart";
            this.m_restartButton.UseVisualStyleBackColor = true;
            this.m_restartButton.Click += new System.EventHandler(this.m_restartButton_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(14, 110);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Status:";
            // 
            // m_statusLabel
            // 
            this.m_statusLabel.AutoSize = true;
            this.m_statusLabel.Location = new System.Drawing.Point(82, 110);
            this.m_statusLabel.Name = "m_statusLabel";
            this.m_statusLabel.Size = new System.Drawing.Size(47, 13);
            this.m_statusLabel.TabIndex = 8;
            this.m_statusLabel.Text = "Stopped";
            // 
            // m_repeatingCheckBox
            // 
            this.m_repeatingCheckBox.AutoSize = true;
            this.m_repeatingCheckBox.Enabled = false;
            this.m_repeatingCheckBox.Location = new System.Drawing.Point(17, 85);
            this.m_repeatingCheckBox.Name = "m_repeatingCheckBox";
            this.m_repeatingCheckBox.Size = new System.Drawing.Size(75, 17);
            this.m_repeatingCheckBox.TabIndex = 12;
            this.m_repeatingCheckBox.Text = "Repeating";
            this.m_repeatingCheckBox.UseVisualStyleBackColor = true;
            this.m_repeatingCheckBox.CheckedChanged += new System.EventHandler(this.m_repeatingCheckBox_CheckedChanged);
            // 
            // m_statusLedPictureBox
            // 
            this.m_statusLedPictureBox.Location = new System.Drawing.Point(60, 109);
            this.m_statusLedPictureBox.Name = "m_statusLedPictureBox";
            this.m_statusLedPictureBox.Size = new System.Drawing.Size(16, 16);
            this.m_statusLedPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.m_statusLedPictureBox.TabIndex = 13;
            this.m_statusLedPictureBox.TabStop = false;
            // 
            // m_dateTimePicker
            // 
            this.m_dateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.m_dateTimePicker.Location = new System.Drawing.Point(64, 54);
            this.m_dateTimePicker.Name = "m_dateTimePicker";
            this.m_dateTimePicker.ShowUpDown = true;
            this.m_dateTimePicker.Size = new System.Drawing.Size(89, 20);
            this.m_dateTimePicker.TabIndex = 14;
            this.m_dateTimePicker.ValueChanged += new System.EventHandler(this.m_dateTimePicker_ValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(160, 57);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 13);
            this.label2.TabIndex = 15;
            this.label2.Text = "h:m:s";
            // 
            // m_resetButton
            // 
            this.m_resetButton.Enabled = false;
            this.m_resetButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_resetButton.Location = new System.Drawing.Point(194, 136);
            this.m_resetButton.Name = "m_resetButton";
            this.m_resetButton.Size = new System.Drawing.Size(53, 23);
            this.m_resetButton.TabIndex = 16;
            this.m_resetButton.Text = "Reset";
            this.m_resetButton.UseVisualStyleBackColor = true;
            this.m_resetButton.Click += new System.EventHandler(this.m_resetButton_Click);
            // 
            // m_pauseButton
            // 
            this.m_pauseButton.Enabled = false;
            this.m_pauseButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_pauseButton.Location = new System.Drawing.Point(253, 136);
            this.m_pauseButton.Name = "m_pauseButton";
            this.m_pauseButton.Size = new System.Drawing.Size(53, 23);
            this.m_pauseButton.TabIndex = 17;
            this.m_pauseButton.Text = "Pause";
            this.m_pauseButton.UseVisualStyleBackColor = true;
            this.m_pauseButton.Click += new System.EventHandler(this.m_pauseButton_Click);
            // 
            // m_resumeButton
            // 
            this.m_resumeButton.Enabled = false;
            this.m_resumeButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_resumeButton.Location = new System.Drawing.Point(312, 136);
            this.m_resumeButton.Name = "m_resumeButton";
            this.m_resumeButton.Size = new System.Drawing.Size(53, 23);
            this.m_resumeButton.TabIndex = 18;
            this.m_resumeButton.Text = "Resume";
            this.m_resumeButton.UseVisualStyleBackColor = true;
            this.m_resumeButton.Click += new System.EventHandler(this.m_resumeButton_Click);
            // 
            // textBox1
            // 
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox1.Location = new System.Drawing.Point(17, 173);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(772, 554);
            this.textBox1.TabIndex = 19;
            this.textBox1.Text = resources.GetString("textBox1.Text");
            // 
            // infoMessageTextBox_
            // 
            this.infoMessageTextBox_.Location = new System.Drawing.Point(17, 763);
            this.infoMessageTextBox_.MinimumSize = new System.Drawing.Size(772, 150);
            this.infoMessageTextBox_.Multiline = true;
            this.infoMessageTextBox_.Name = "infoMessageTextBox_";
            this.infoMessageTextBox_.ReadOnly = true;
            this.infoMessageTextBox_.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.infoMessageTextBox_.Size = new System.Drawing.Size(772, 150);
            this.infoMessageTextBox_.TabIndex = 20;
            // 
            // m_newLine
            // 
            this.m_newLine.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_newLine.Location = new System.Drawing.Point(339, 733);
            this.m_newLine.Name = "m_newLine";
            this.m_newLine.Size = new System.Drawing.Size(53, 23);
            this.m_newLine.TabIndex = 21;
            this.m_newLine.Text = "New Line";
            this.m_newLine.UseVisualStyleBackColor = true;
            this.m_newLine.Visible = false;
            this.m_newLine.Click += new System.EventHandler(this.m_newLine_Click);
            // 
            // m_Clear
            // 
            this.m_Clear.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_Clear.Location = new System.Drawing.Point(17, 733);
            this.m_Clear.Name = "m_Clear";
            this.m_Clear.Size = new System.Drawing.Size(75, 23);
            this.m_Clear.TabIndex = 22;
            this.m_Clear.Text = "Clear Log";
            this.m_Clear.UseVisualStyleBackColor = true;
            this.m_Clear.Click += new System.EventHandler(this.m_Clear_Click);
            // 
            // m_currentStatus
            // 
            this.m_currentStatus.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_currentStatus.Location = new System.Drawing.Point(98, 733);
            this.m_currentStatus.Name = "m_currentStatus";
            this.m_currentStatus.Size = new System.Drawing.Size(100, 23);
            this.m_currentStatus.TabIndex = 23;
            this.m_currentStatus.Text = "Log Current Status";
            this.m_currentStatus.UseVisualStyleBackColor = true;
            this.m_currentStatus.Visible = false;
            this.m_currentStatus.Click += new System.EventHandler(this.m_currentStatus_Click);
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.gradientPanel1.HasBottomBorder = true;
            this.gradientPanel1.HasTopBorder = false;
            this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.PanelType = Quasario.Designer.Controls.GradientPanelType.Header;
            this.gradientPanel1.Size = new System.Drawing.Size(937, 23);
            this.gradientPanel1.TabIndex = 0;
            this.gradientPanel1.Text = "Timers";
            // 
            // m_subHeader
            // 
            this.m_subHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_subHeader.HasBottomBorder = true;
            this.m_subHeader.HasTopBorder = false;
            this.m_subHeader.Location = new System.Drawing.Point(0, 23);
            this.m_subHeader.Name = "m_subHeader";
            this.m_subHeader.PanelType = Quasario.Designer.Controls.GradientPanelType.SubHeader;
            this.m_subHeader.Size = new System.Drawing.Size(937, 23);
            this.m_subHeader.TabIndex = 1;
            // 
            // ViewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.m_currentStatus);
            this.Controls.Add(this.m_Clear);
            this.Controls.Add(this.m_newLine);
            this.Controls.Add(this.infoMessageTextBox_);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.m_resumeButton);
            this.Controls.Add(this.m_pauseButton);
            this.Controls.Add(this.m_resetButton);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.m_dateTimePicker);
            this.Controls.Add(this.m_statusLedPictureBox);
            this.Controls.Add(this.m_repeatingCheckBox);
            this.Controls.Add(this.m_statusLabel);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.m_restartButton);
            this.Controls.Add(this.m_stopButton);
            this.Controls.Add(this.m_startButton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_subHeader);
            this.Controls.Add(this.gradientPanel1);
            this.Name = "ViewControl";
            this.Size = new System.Drawing.Size(937, 916);
            ((System.ComponentModel.ISupportInitialize)(this.m_statusLedPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
