/*
 * Lets the user pick a timer and one of seven actions, then reports the choice to the designer
 * through CodeItemChanged as a Command item with a readable description and the command data built
 * by Agent. The timer list comes from Agent.GetTimers and is rebuilt whenever the agent raises
 * TimerListChanged; the subscription made in the constructor is removed in Dispose. Selecting a
 * timer enables and relabels the radio buttons and re-reports the checked action, so the code item
 * follows the current timer. The Change action also reads a duration from the time picker and
 * converts it to milliseconds.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Designer.Interfaces;
using System.Collections.Generic;

namespace zalrilio
{
    /// <summary>
    /// CodeItemChanged is raised only when a timer is selected and a handler is subscribed.
    /// </summary>
    public class CommandsControl : UserControl, ICodeItemControl
    {
        public event CodeItemChangedEventHandler CodeItemChanged;

        private Agent m_agent;

        /// <summary>
        /// Stays null here because InitializeComponent never assigns it; Dispose checks for that.
        /// </summary>
        private IContainer components;
        private RadioButton m_restartRadioButton;
        private RadioButton m_stopRadioButton;
        private RadioButton m_startRadioButton;
        private Label label1;
        private ComboBox m_timerComboBox;
        private RadioButton m_ChangeRadioButton;
        private Label label3;
        private Label label4;
        private Label label5;
        private DateTimePicker m_dateTimePicker;
        private Label label6;
        private RadioButton m_resetRadioButton;
        private RadioButton m_pauseRadioButton;
        private RadioButton m_resumeRadioButton;
        private Label label2;
        private Label label7;

        public CommandsControl(Agent agent)
        {
            InitializeComponent();
            m_agent = agent;

            // Replaces the Time format set in InitializeComponent with a 24-hour HH:mm:ss display.
            // Starting at MinDate makes the measured duration begin at zero, since
            // SetChangedCodeItem measures the interval from MinDate.
            m_dateTimePicker.Format = DateTimePickerFormat.Custom;
            m_dateTimePicker.CustomFormat = "HH:mm:ss";
            m_dateTimePicker.Value = m_dateTimePicker.MinDate;

            // Keeps the combo box in step with timers added or deleted through the agent; the
            // handler is removed again in Dispose.
            m_agent.TimerListChanged += new TimerListChangedHandler(BuildList);
        }

        /// <summary>
        /// Rebuilds the combo box from the driver's current timers. When the event arrives on
        /// another thread, Invoke runs this method synchronously on the UI thread, and the early
        /// return stops the work being done twice. The combo box is sorted, so its first item is
        /// the first by display text, not by id.
        /// </summary>
        private void BuildList()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new TimerListChangedHandler(BuildList));
                return;
            }

            m_timerComboBox.Items.Clear();
            m_timerComboBox.Items.AddRange(m_agent.GetTimers().ToArray());
            if (m_timerComboBox.Items.Count > 0)
            {
                // Moving the selection from the cleared state raises SelectedIndexChanged, which
                // updates the buttons and reports the checked action.
                m_timerComboBox.SelectedIndex = 0;
            }
            else
            {
                // With no timers, the handler is called directly while the index is -1, so every
                // action button is disabled.
                m_timerComboBox_SelectedIndexChanged(this, null);
            }
        }

        /// <summary>
        /// Fills the list on first show and reports the Start command for the selected timer, so
        /// the designer has a code item before the user clicks anything.
        /// </summary>
        private void CommandsControl_Load(object sender, EventArgs e)
        {
            BuildList();
            Timer selectedTimer = (Timer)m_timerComboBox.SelectedItem;
            if (CodeItemChanged != null && selectedTimer != null)
            {
                CodeItemChanged(CodeItemType.Command, m_startRadioButton.Text, m_agent.BuildStartTimerCommand(selectedTimer));
            }
        }

        /// <summary>
        /// With a selection, all seven actions are enabled and relabelled with the timer, and the
        /// checked one re-reports its command for the new timer. If none is checked, Start is
        /// checked, and its CheckedChanged then reports it. With no selection, all seven are
        /// disabled.
        /// </summary>
        private void m_timerComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_timerComboBox.SelectedIndex >= 0)
            {
                m_startRadioButton.Enabled = true;
                m_stopRadioButton.Enabled = true;
                m_restartRadioButton.Enabled = true;
                m_resetRadioButton.Enabled = true;
                m_pauseRadioButton.Enabled = true;
                m_resumeRadioButton.Enabled = true;
                m_ChangeRadioButton.Enabled = true;

                m_startRadioButton.Text = "Start Timer '" + m_timerComboBox.SelectedItem + "'";
                m_stopRadioButton.Text = "Stop Timer '" + m_timerComboBox.SelectedItem + "'";
                m_restartRadioButton.Text = "Restart Timer '" + m_timerComboBox.SelectedItem + "'";
                m_resetRadioButton.Text = "Reset Timer '" + m_timerComboBox.SelectedItem + "'";
                m_pauseRadioButton.Text = "Pause Timer '" + m_timerComboBox.SelectedItem + "'";
                m_resumeRadioButton.Text = "Resume Timer '" + m_timerComboBox.SelectedItem + "'";
                m_ChangeRadioButton.Text = "Change '" + m_timerComboBox.SelectedItem + "' Interval";

                if (m_startRadioButton.Checked)
                {
                    m_startRadioButton_CheckedChanged(this, null);
                }
                else if (m_stopRadioButton.Checked)
                {
                    m_stopRadioButton_CheckedChanged(this, null);
                }
                else if (m_restartRadioButton.Checked)
                {
                    m_restartRadioButton_CheckedChanged(this, null);
                }
                else if (m_resetRadioButton.Checked)
                {
                    m_resetRadioButton_CheckedChanged(this, null);
                }
                else if (m_pauseRadioButton.Checked)
                {
                    m_pauseRadioButton_CheckedChanged(this, null);
                }
                else if (m_resumeRadioButton.Checked)
                {
                    m_resumeRadioButton_CheckedChanged(this, null);
                }
                else if (m_ChangeRadioButton.Checked)
                {
                    m_ChangeRadioButton_CheckedChanged(this, null);
                }
                else
                {
                    m_startRadioButton.Checked = true;
                }
            }
            else
            {
                m_startRadioButton.Enabled = false;
                m_stopRadioButton.Enabled = false;
                m_restartRadioButton.Enabled = false;
                m_resetRadioButton.Enabled = false;
                m_pauseRadioButton.Enabled = false;
                m_resumeRadioButton.Enabled = false;
                m_ChangeRadioButton.Enabled = false;
            }
        }

        /// <summary>
        /// CheckedChanged fires on both the button losing the check and the button gaining it.
        /// Requiring Checked means only the new choice reports, and requiring Enabled ignores it
        /// while no timer is selected. The stop, restart, reset, pause and resume handlers below
        /// follow the same pattern.
        /// </summary>
        private void m_startRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (m_startRadioButton.Enabled && m_startRadioButton.Checked)
            {
                Timer selectedTimer = (Timer)m_timerComboBox.SelectedItem;
                if (CodeItemChanged != null && selectedTimer != null)
                {
                    CodeItemChanged(CodeItemType.Command, m_startRadioButton.Text, m_agent.BuildStartTimerCommand(selectedTimer));
                }
            }
        }

        private void m_stopRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (m_stopRadioButton.Enabled && m_stopRadioButton.Checked)
            {
                Timer selectedTimer = (Timer)m_timerComboBox.SelectedItem;
                if (CodeItemChanged != null && selectedTimer != null)
                {
                    CodeItemChanged(CodeItemType.Command, m_stopRadioButton.Text, m_agent.BuildStopTimerCommand(selectedTimer));
                }
            }
        }

        private void m_restartRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (m_restartRadioButton.Enabled && m_restartRadioButton.Checked)
            {
                Timer selectedTimer = (Timer)m_timerComboBox.SelectedItem;
                if (CodeItemChanged != null && selectedTimer != null)
                {
                    CodeItemChanged(CodeItemType.Command, m_restartRadioButton.Text, m_agent.BuildRestartTimerCommand(selectedTimer));
                }
            }
        }

        private void m_resetRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (m_resetRadioButton.Enabled && m_resetRadioButton.Checked)
            {
                Timer selectedTimer = (Timer)m_timerComboBox.SelectedItem;
                if (CodeItemChanged != null && selectedTimer != null)
                {
                    CodeItemChanged(CodeItemType.Command, m_resetRadioButton.Text, m_agent.BuildResetTimerCommand(selectedTimer));
                }
            }
        }

        private void m_pauseRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (m_pauseRadioButton.Enabled && m_pauseRadioButton.Checked)
            {
                Timer selectedTimer = (Timer)m_timerComboBox.SelectedItem;
                if (CodeItemChanged != null && selectedTimer != null)
                {
                    CodeItemChanged(CodeItemType.Command, m_pauseRadioButton.Text, m_agent.BuildPauseTimerCommand(selectedTimer));
                }
            }
        }

        private void m_resumeRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (m_resumeRadioButton.Enabled && m_resumeRadioButton.Checked)
            {
                Timer selectedTimer = (Timer)m_timerComboBox.SelectedItem;
                if (CodeItemChanged != null && selectedTimer != null)
                {
                    CodeItemChanged(CodeItemType.Command, m_resumeRadioButton.Text, m_agent.BuildResumeTimerCommand(selectedTimer));
                }
            }
        }

        /// <summary>
        /// The picker can be used only while Change is checked. Checking Change reports the
        /// interval command at once, using the picker's current value.
        /// </summary>
        private void m_ChangeRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (m_ChangeRadioButton.Enabled && m_ChangeRadioButton.Checked)
            {
                m_dateTimePicker.Enabled = true;
                SetChangedCodeItem();
            }
            else
            {
                m_dateTimePicker.Enabled = false;
            }
        }

        /// <summary>
        /// Reports a new interval on each picker change. It is also reached when the constructor
        /// sets Value; at that point there is no subscriber and no timer, so SetChangedCodeItem
        /// does nothing.
        /// </summary>
        private void m_dateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            SetChangedCodeItem();
        }

        /// <summary>
        /// The interval is the distance from MinDate to the picker value, which is the shown
        /// duration because only the time can be edited. For 00:01:30, the description ends in
        /// 00:01:30 and BuildChangeIntervalCommand gets 90000 ms.
        /// </summary>
        private void SetChangedCodeItem()
        {
            Timer selectedTimer = (Timer)m_timerComboBox.SelectedItem;
            if (CodeItemChanged != null && selectedTimer != null)
            {
                DateTime selectedTime = m_dateTimePicker.Value;
                TimeSpan timeDiff = selectedTime.Subtract(m_dateTimePicker.MinDate);
                string description = "Change '" + selectedTimer + "' Interval to " + timeDiff.ToString();
                CodeItemChanged(CodeItemType.Command, description, m_agent.BuildChangeIntervalCommand(selectedTimer, Convert.ToInt32(timeDiff.TotalMilliseconds)));
            }
        }

        /// <summary>
        /// Unsubscribes before disposing, which stops the agent's event from keeping this control
        /// reachable. Removing a newly created delegate works because delegates compare equal by
        /// target and method.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            m_agent.TimerListChanged -= new TimerListChangedHandler(BuildList);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the control. All seven radio buttons and the picker start disabled, and the
        /// combo box is a sorted drop-down list. The radio buttons' CheckedChanged, the combo box's
        /// SelectedIndexChanged, the picker's ValueChanged and the control's Load are wired to the
        /// handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_restartRadioButton = new System.Windows.Forms.RadioButton();
            this.m_stopRadioButton = new System.Windows.Forms.RadioButton();
            this.m_startRadioButton = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.m_timerComboBox = new System.Windows.Forms.ComboBox();
            this.m_ChangeRadioButton = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.m_dateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.label6 = new System.Windows.Forms.Label();
            this.m_resetRadioButton = new System.Windows.Forms.RadioButton();
            this.m_pauseRadioButton = new System.Windows.Forms.RadioButton();
            this.m_resumeRadioButton = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_restartRadioButton
            // 
            this.m_restartRadioButton.AutoSize = true;
            this.m_restartRadioButton.Enabled = false;
            this.m_restartRadioButton.Location = new System.Drawing.Point(21, 96);
            this.m_restartRadioButton.Name = "m_restartRadioButton";
            this.m_restartRadioButton.Size = new System.Drawing.Size(96, 17);
            this.m_restartRadioButton.TabIndex = 4;
            this.m_restartRadioButton.TabStop = true;
            this.m_restartRadioButton.Text = "Restart <timer>";
            this.m_restartRadioButton.UseVisualStyleBackColor = true;
            this.m_restartRadioButton.CheckedChanged += new System.EventHandler(this.m_restartRadioButton_CheckedChanged);
            // 
            // m_stopRadioButton
            // 
            this.m_stopRadioButton.AutoSize = true;
            this.m_stopRadioButton.Enabled = false;
            this.m_stopRadioButton.Location = new System.Drawing.Point(21, 71);
            this.m_stopRadioButton.Name = "m_stopRadioButton";
            this.m_stopRadioButton.Size = new System.Drawing.Size(84, 17);
            this.m_stopRadioButton.TabIndex = 3;
            this.m_stopRadioButton.TabStop = true;
            this.m_stopRadioButton.Text = "Stop <timer>";
            this.m_stopRadioButton.UseVisualStyleBackColor = true;
            this.m_stopRadioButton.CheckedChanged += new System.EventHandler(this.m_stopRadioButton_CheckedChanged);
            // 
            // m_startRadioButton
            // 
            this.m_startRadioButton.AutoSize = true;
            this.m_startRadioButton.Enabled = false;
            this.m_startRadioButton.Location = new System.Drawing.Point(21, 46);
            this.m_startRadioButton.Name = "m_startRadioButton";
            this.m_startRadioButton.Size = new System.Drawing.Size(84, 17);
            this.m_startRadioButton.TabIndex = 2;
            this.m_startRadioButton.TabStop = true;
            this.m_startRadioButton.Text = "Start <timer>";
            this.m_startRadioButton.UseVisualStyleBackColor = true;
            this.m_startRadioButton.CheckedChanged += new System.EventHandler(this.m_startRadioButton_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Select Timer:";
            // 
            // m_timerComboBox
            // 
            this.m_timerComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_timerComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_timerComboBox.FormattingEnabled = true;
            this.m_timerComboBox.Location = new System.Drawing.Point(84, 10);
            this.m_timerComboBox.Name = "m_timerComboBox";
            this.m_timerComboBox.Size = new System.Drawing.Size(152, 21);
            this.m_timerComboBox.Sorted = true;
            this.m_timerComboBox.TabIndex = 1;
            this.m_timerComboBox.SelectedIndexChanged += new System.EventHandler(this.m_timerComboBox_SelectedIndexChanged);
            // 
            // m_ChangeRadioButton
            // 
            this.m_ChangeRadioButton.AutoSize = true;
            this.m_ChangeRadioButton.Enabled = false;
            this.m_ChangeRadioButton.Location = new System.Drawing.Point(21, 189);
            this.m_ChangeRadioButton.Name = "m_ChangeRadioButton";
            this.m_ChangeRadioButton.Size = new System.Drawing.Size(137, 17);
            this.m_ChangeRadioButton.TabIndex = 8;
            this.m_ChangeRadioButton.TabStop = true;
            this.m_ChangeRadioButton.Text = "Change <timer> Interval";
            this.m_ChangeRadioButton.UseVisualStyleBackColor = true;
            this.m_ChangeRadioButton.CheckedChanged += new System.EventHandler(this.m_ChangeRadioButton_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AllowDrop = true;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(31, 245);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(205, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Note: To use a new interval for an already";
            // 
            // label4
            // 
            this.label4.AllowDrop = true;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(31, 258);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(203, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "running timer, it must be reset or restarted.";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(180, 218);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(32, 13);
            this.label5.TabIndex = 18;
            this.label5.Text = "h:m:s";
            // 
            // m_dateTimePicker
            // 
            this.m_dateTimePicker.Enabled = false;
            this.m_dateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.m_dateTimePicker.Location = new System.Drawing.Point(84, 215);
            this.m_dateTimePicker.Name = "m_dateTimePicker";
            this.m_dateTimePicker.ShowUpDown = true;
            this.m_dateTimePicker.Size = new System.Drawing.Size(89, 20);
            this.m_dateTimePicker.TabIndex = 17;
            this.m_dateTimePicker.ValueChanged += new System.EventHandler(this.m_dateTimePicker_ValueChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(34, 219);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(45, 13);
            this.label6.TabIndex = 16;
            this.label6.Text = "Interval:";
            // 
            // m_resetRadioButton
            // 
            this.m_resetRadioButton.AutoSize = true;
            this.m_resetRadioButton.Enabled = false;
            this.m_resetRadioButton.Location = new System.Drawing.Point(21, 120);
            this.m_resetRadioButton.Name = "m_resetRadioButton";
            this.m_resetRadioButton.Size = new System.Drawing.Size(90, 17);
            this.m_resetRadioButton.TabIndex = 19;
            this.m_resetRadioButton.TabStop = true;
            this.m_resetRadioButton.Text = "Reset <timer>";
            this.m_resetRadioButton.UseVisualStyleBackColor = true;
            this.m_resetRadioButton.CheckedChanged += new System.EventHandler(this.m_resetRadioButton_CheckedChanged);
            // 
            // m_pauseRadioButton
            // 
            this.m_pauseRadioButton.AutoSize = true;
            this.m_pauseRadioButton.Enabled = false;
            this.m_pauseRadioButton.Location = new System.Drawing.Point(21, 143);
            this.m_pauseRadioButton.Name = "m_pauseRadioButton";
            this.m_pauseRadioButton.Size = new System.Drawing.Size(92, 17);
            this.m_pauseRadioButton.TabIndex = 20;
            this.m_pauseRadioButton.TabStop = true;
            this.m_pauseRadioButton.Text = "Pause <timer>";
            this.m_pauseRadioButton.UseVisualStyleBackColor = true;
            this.m_pauseRadioButton.CheckedChanged += new System.EventHandler(this.m_pauseRadioButton_CheckedChanged);
            // 
            // m_resumeRadioButton
            // 
            this.m_resumeRadioButton.AutoSize = true;
            this.m_resumeRadioButton.Enabled = false;
            this.m_resumeRadioButton.Location = new System.Drawing.Point(21, 166);
            this.m_resumeRadioButton.Name = "m_resumeRadioButton";
            this.m_resumeRadioButton.Size = new System.Drawing.Size(101, 17);
            this.m_resumeRadioButton.TabIndex = 21;
            this.m_resumeRadioButton.TabStop = true;
            this.m_resumeRadioButton.Text = "Resume <timer>";
            this.m_resumeRadioButton.UseVisualStyleBackColor = true;
            this.m_resumeRadioButton.CheckedChanged += new System.EventHandler(this.m_resumeRadioButton_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AllowDrop = true;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(31, 294);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(134, 13);
            this.label2.TabIndex = 23;
            this.label2.Text = "details on timer commands.";
            // 
            // label7
            // 
            this.label7.AllowDrop = true;
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(31, 281);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(175, 13);
            this.label7.TabIndex = 22;
            this.label7.Text = "Note: See the Timer Agent page for";
            // 
            // CommandsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.m_resumeRadioButton);
            this.Controls.Add(this.m_pauseRadioButton);
            this.Controls.Add(this.m_resetRadioButton);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.m_dateTimePicker);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.m_ChangeRadioButton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_timerComboBox);
            this.Controls.Add(this.m_restartRadioButton);
            this.Controls.Add(this.m_stopRadioButton);
            this.Controls.Add(this.m_startRadioButton);
            this.Name = "CommandsControl";
            this.Size = new System.Drawing.Size(256, 340);
            this.Load += new System.EventHandler(this.CommandsControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
