/*
 * Shows intercom events as radio buttons and reports the one the user picks. Construction lays out
 * the buttons, then queries device state and enables the ringer, speaker and microphone buttons
 * from the driver's flags. On load, if the driver has no agent or fewer than two endpoints, every
 * button is removed and a warning label takes their place. Clicking a button maps its Tag to an
 * IntercomEvent, fetches that entry from the driver's event list and raises EventItemChanged with
 * its ID and raw description.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Quasario.Common.Driver;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;

namespace intercom {
    public class EventsControl : System.Windows.Forms.UserControl, Quasario.Designer.Interfaces.IEventControl {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #region UI Objects
        private System.Windows.Forms.RadioButton rb_incoming_call;
        private System.Windows.Forms.RadioButton rb_outgoing_call;
        private System.Windows.Forms.RadioButton rb_call_started;
        private System.Windows.Forms.RadioButton rb_call_ended;
        private System.Windows.Forms.RadioButton rb_dnd_changed;
        private System.Windows.Forms.RadioButton rb_auto_answer_changed;
        private System.Windows.Forms.RadioButton rb_monitor_mode_changed;
        private System.Windows.Forms.RadioButton rb_send_video_changed;
        private System.Windows.Forms.RadioButton rb_ringer_volume_changed;
        private System.Windows.Forms.RadioButton rb_speaker_volume_changed;
        private System.Windows.Forms.RadioButton rb_microphone_gain_changed;
        private System.Windows.Forms.RadioButton rb_button_one_pressed;
        private System.Windows.Forms.RadioButton rb_button_one_released;
        private System.Windows.Forms.RadioButton rb_button_two_released;
        private System.Windows.Forms.RadioButton rb_button_two_pressed;
        private System.Windows.Forms.RadioButton rb_call_accepted;
        #endregion
        private Label lbl_warning;
        private Driver driver_;
        /// <summary>
        /// Raised only from rb_event_click, once per click, with the chosen DriverEvent's ID and
        /// RawDescription.
        /// </summary>
        public event EventItemChangedEventHandler EventItemChanged;

        public EventsControl(Driver driver) {
            this.driver_ = driver;
            InitializeComponent();
            // Must run after InitializeComponent, because it sets Enabled on buttons created
            // there.
            OverideInitialize();
        }
        private void OverideInitialize() {
            driver_.GetDeviceState(true);
            // Set enabled/disabled status based on the presence of certain parameters.
            rb_ringer_volume_changed.Enabled = driver_.UseRingerVolume;
            rb_speaker_volume_changed.Enabled = driver_.UseSpeakerVolume;
            rb_microphone_gain_changed.Enabled = driver_.UseMicrophoneGain;
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        private void EventsControl_Load(object sender, System.EventArgs e) {
            // Either condition alone is enough: an existing agent with one endpoint still gets the
            // warning.
            if (!this.driver_.AgentExists || this.driver_.DriverNumEndpoints < 2) {
                // Clearing first leaves no radio button to click, so the warning label is the only
                // child.
                this.Controls.Clear();
                this.DisplayWarning();
            }
        }

        private void DisplayWarning() {
            this.lbl_warning = new System.Windows.Forms.Label();
            // 
            // lbl_warning
            // 
            this.lbl_warning.CausesValidation = false;
            this.lbl_warning.Enabled = true;
            this.lbl_warning.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_warning.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lbl_warning.Location = new System.Drawing.Point(3, 7);
            this.lbl_warning.Name = "lbl_warning";
            this.lbl_warning.Size = new System.Drawing.Size(209, 90);
            this.lbl_warning.TabIndex = 1;
            this.lbl_warning.Text = "The Communication Agent does not exist or the number of Intercom devices is less than two. Intercom functionality is unavailable.";
            this.lbl_warning.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lbl_warning.UseMnemonic = false;
            this.lbl_warning.Visible = true;

            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lbl_warning);
            this.Name = "EventsControl";
            this.Size = new System.Drawing.Size(215, 417);
            this.ResumeLayout(false);
        }

        private void rb_event_click(object sender, System.EventArgs e) {
            RadioButton rb = sender as RadioButton;
            // The Tag string must exactly match an IntercomEvent member name, or Enum.Parse
            // throws; the member's integer value is then used as an index into driver_.Events. For
            // example, Tag "EVENT_CALL_STARTED" becomes that enum value, and its number selects
            // the entry.
            DriverEvent de = this.driver_.Events[(int)Enum.Parse(typeof(IntercomEvent), rb.Tag.ToString())];
            // Checked for null so a click with no subscribers does nothing.
            if (this.EventItemChanged != null)
                this.EventItemChanged(de.ID, de.RawDescription);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Every button is wired to rb_event_click and carries its event name in Tag; the four
        /// custom-button entries start hidden and disabled.
        /// </summary>
        private void InitializeComponent() {
            this.rb_incoming_call = new System.Windows.Forms.RadioButton();
            this.rb_outgoing_call = new System.Windows.Forms.RadioButton();
            this.rb_call_started = new System.Windows.Forms.RadioButton();
            this.rb_call_ended = new System.Windows.Forms.RadioButton();
            this.rb_dnd_changed = new System.Windows.Forms.RadioButton();
            this.rb_auto_answer_changed = new System.Windows.Forms.RadioButton();
            this.rb_monitor_mode_changed = new System.Windows.Forms.RadioButton();
            this.rb_send_video_changed = new System.Windows.Forms.RadioButton();
            this.rb_ringer_volume_changed = new System.Windows.Forms.RadioButton();
            this.rb_speaker_volume_changed = new System.Windows.Forms.RadioButton();
            this.rb_microphone_gain_changed = new System.Windows.Forms.RadioButton();
            this.rb_button_one_pressed = new System.Windows.Forms.RadioButton();
            this.rb_button_one_released = new System.Windows.Forms.RadioButton();
            this.rb_button_two_released = new System.Windows.Forms.RadioButton();
            this.rb_button_two_pressed = new System.Windows.Forms.RadioButton();
            this.rb_call_accepted = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // rb_incoming_call
            // 
            this.rb_incoming_call.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_incoming_call.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_incoming_call.Location = new System.Drawing.Point(13, 12);
            this.rb_incoming_call.Name = "rb_incoming_call";
            this.rb_incoming_call.Size = new System.Drawing.Size(186, 16);
            this.rb_incoming_call.TabIndex = 8;
            this.rb_incoming_call.Tag = "EVENT_INCOMING_CALL";
            this.rb_incoming_call.Text = "Incoming Call";
            this.rb_incoming_call.Click += new System.EventHandler(this.rb_event_click);
            // 
            // rb_outgoing_call
            // 
            this.rb_outgoing_call.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_outgoing_call.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_outgoing_call.Location = new System.Drawing.Point(13, 34);
            this.rb_outgoing_call.Name = "rb_outgoing_call";
            this.rb_outgoing_call.Size = new System.Drawing.Size(186, 16);
            this.rb_outgoing_call.TabIndex = 9;
            this.rb_outgoing_call.Tag = "EVENT_OUTGOING_CALL";
            this.rb_outgoing_call.Text = "Outgoing Call";
            this.rb_outgoing_call.Click += new System.EventHandler(this.rb_event_click);
            // 
            // rb_call_started
            // 
            this.rb_call_started.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_call_started.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_call_started.Location = new System.Drawing.Point(13, 56);
            this.rb_call_started.Name = "rb_call_started";
            this.rb_call_started.Size = new System.Drawing.Size(186, 16);
            this.rb_call_started.TabIndex = 10;
            this.rb_call_started.Tag = "EVENT_CALL_STARTED";
            this.rb_call_started.Text = "Call Started";
            this.rb_call_started.Click += new System.EventHandler(this.rb_event_click);
            // 
            // rb_call_ended
            // 
            this.rb_call_ended.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_call_ended.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_call_ended.Location = new System.Drawing.Point(13, 78);
            this.rb_call_ended.Name = "rb_call_ended";
            this.rb_call_ended.Size = new System.Drawing.Size(186, 16);
            this.rb_call_ended.TabIndex = 11;
            this.rb_call_ended.Tag = "EVENT_CALL_ENDED";
            this.rb_call_ended.Text = "Call Ended";
            this.rb_call_ended.Click += new System.EventHandler(this.rb_event_click);
            // 
            // rb_dnd_changed
            // 
            this.rb_dnd_changed.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_dnd_changed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_dnd_changed.Location = new System.Drawing.Point(13, 122);
            this.rb_dnd_changed.Name = "rb_dnd_changed";
            this.rb_dnd_changed.Size = new System.Drawing.Size(186, 16);
            this.rb_dnd_changed.TabIndex = 14;
            this.rb_dnd_changed.Tag = "EVENT_DND_CHANGED";
            this.rb_dnd_changed.Text = "Do Not Disturb Changed";
            this.rb_dnd_changed.Click += new System.EventHandler(this.rb_event_click);
            // 
            // rb_auto_answer_changed
            // 
            this.rb_auto_answer_changed.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_auto_answer_changed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_auto_answer_changed.Location = new System.Drawing.Point(13, 144);
            this.rb_auto_answer_changed.Name = "rb_auto_answer_changed";
            this.rb_auto_answer_changed.Size = new System.Drawing.Size(186, 16);
            this.rb_auto_answer_changed.TabIndex = 15;
            this.rb_auto_answer_changed.Tag = "EVENT_AUTO_ANSWER_CHANGED";
            this.rb_auto_answer_changed.Text = "Auto Answer Changed";
            this.rb_auto_answer_changed.Click += new System.EventHandler(this.rb_event_click);
            // 
            // rb_monitor_mode_changed
            // 
            this.rb_monitor_mode_changed.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_monitor_mode_changed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_monitor_mode_changed.Location = new System.Drawing.Point(13, 166);
            this.rb_monitor_mode_changed.Name = "rb_monitor_mode_changed";
            this.rb_monitor_mode_changed.Size = new System.Drawing.Size(186, 16);
            this.rb_monitor_mode_changed.TabIndex = 16;
            this.rb_monitor_mode_changed.Tag = "EVENT_MONITOR_MODE_CHANGED";
            this.rb_monitor_mode_changed.Text = "Monitor Mode Changed";
            this.rb_monitor_mode_changed.Click += new System.EventHandler(this.rb_event_click);
            // 
            // rb_send_video_changed
            // 
            this.rb_send_video_changed.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_send_video_changed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_send_video_changed.Location = new System.Drawing.Point(13, 188);
            this.rb_send_video_changed.Name = "rb_send_video_changed";
            this.rb_send_video_changed.Size = new System.Drawing.Size(186, 16);
            this.rb_send_video_changed.TabIndex = 17;
            this.rb_send_video_changed.Tag = "EVENT_SEND_VIDEO_CHANGED";
            this.rb_send_video_changed.Text = "Send Video Changed";
            this.rb_send_video_changed.Click += new System.EventHandler(this.rb_event_click);
            // 
            // rb_ringer_volume_changed
            // 
            this.rb_ringer_volume_changed.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_ringer_volume_changed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_ringer_volume_changed.Location = new System.Drawing.Point(13, 210);
            this.rb_ringer_volume_changed.Name = "rb_ringer_volume_changed";
            this.rb_ringer_volume_changed.Size = new System.Drawing.Size(186, 16);
            this.rb_ringer_volume_changed.TabIndex = 18;
            this.rb_ringer_volume_changed.Tag = "EVENT_RINGER_VOLUME_CHANGED";
            this.rb_ringer_volume_changed.Text = "Ringer Volume Changed";
            this.rb_ringer_volume_changed.Click += new System.EventHandler(this.rb_event_click);
            // 
            // rb_speaker_volume_changed
            // 
            this.rb_speaker_volume_changed.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_speaker_volume_changed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_speaker_volume_changed.Location = new System.Drawing.Point(13, 232);
            this.rb_speaker_volume_changed.Name = "rb_speaker_volume_changed";
            this.rb_speaker_volume_changed.Size = new System.Drawing.Size(186, 16);
            this.rb_speaker_volume_changed.TabIndex = 19;
            this.rb_speaker_volume_changed.Tag = "EVENT_SPEAKER_VOLUME_CHANGED";
            this.rb_speaker_volume_changed.Text = "Speaker Volume Changed";
            this.rb_speaker_volume_changed.Click += new System.EventHandler(this.rb_event_click);
            // 
            // rb_microphone_gain_changed
            // 
            this.rb_microphone_gain_changed.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_microphone_gain_changed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_microphone_gain_changed.Location = new System.Drawing.Point(13, 254);
            this.rb_microphone_gain_changed.Name = "rb_microphone_gain_changed";
            this.rb_microphone_gain_changed.Size = new System.Drawing.Size(186, 16);
            this.rb_microphone_gain_changed.TabIndex = 20;
            this.rb_microphone_gain_changed.Tag = "EVENT_MICROPHONE_GAIN_CHANGED";
            this.rb_microphone_gain_changed.Text = "Microphone Gain Changed";
            this.rb_microphone_gain_changed.Click += new System.EventHandler(this.rb_event_click);
            // 
            // rb_button_one_pressed
            // 
            this.rb_button_one_pressed.Enabled = false;
            this.rb_button_one_pressed.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_button_one_pressed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_button_one_pressed.Location = new System.Drawing.Point(13, 276);
            this.rb_button_one_pressed.Name = "rb_button_one_pressed";
            this.rb_button_one_pressed.Size = new System.Drawing.Size(186, 16);
            this.rb_button_one_pressed.TabIndex = 21;
            this.rb_button_one_pressed.Tag = "EVENT_CUSTOM_BUTTON1_PRESSED";
            this.rb_button_one_pressed.Text = "Button One Pressed";
            this.rb_button_one_pressed.Visible = false;
            this.rb_button_one_pressed.Click += new System.EventHandler(this.rb_event_click);
            // 
            // rb_button_one_released
            // 
            this.rb_button_one_released.Enabled = false;
            this.rb_button_one_released.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_button_one_released.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_button_one_released.Location = new System.Drawing.Point(13, 298);
            this.rb_button_one_released.Name = "rb_button_one_released";
            this.rb_button_one_released.Size = new System.Drawing.Size(186, 16);
            this.rb_button_one_released.TabIndex = 22;
            this.rb_button_one_released.Tag = "EVENT_CUSTOM_BUTTON1_RELEASED";
            this.rb_button_one_released.Text = "Button One Released";
            this.rb_button_one_released.Visible = false;
            this.rb_button_one_released.Click += new System.EventHandler(this.rb_event_click);
            // 
            // rb_button_two_released
            // 
            this.rb_button_two_released.Enabled = false;
            this.rb_button_two_released.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_button_two_released.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_button_two_released.Location = new System.Drawing.Point(13, 342);
            this.rb_button_two_released.Name = "rb_button_two_released";
            this.rb_button_two_released.Size = new System.Drawing.Size(186, 16);
            this.rb_button_two_released.TabIndex = 24;
            this.rb_button_two_released.Tag = "EVENT_CUSTOM_BUTTON2_RELEASED";
            this.rb_button_two_released.Text = "Button Two Released";
            this.rb_button_two_released.Visible = false;
            this.rb_button_two_released.Click += new System.EventHandler(this.rb_event_click);
            // 
            // rb_button_two_pressed
            // 
            this.rb_button_two_pressed.Enabled = false;
            this.rb_button_two_pressed.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_button_two_pressed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_button_two_pressed.Location = new System.Drawing.Point(13, 320);
            this.rb_button_two_pressed.Name = "rb_button_two_pressed";
            this.rb_button_two_pressed.Size = new System.Drawing.Size(186, 16);
            this.rb_button_two_pressed.TabIndex = 23;
            this.rb_button_two_pressed.Tag = "EVENT_CUSTOM_BUTTON2_PRESSED";
            this.rb_button_two_pressed.Text = "Button Two Pressed";
            this.rb_button_two_pressed.Visible = false;
            this.rb_button_two_pressed.Click += new System.EventHandler(this.rb_event_click);
            // 
            // rb_call_accepted
            // 
            this.rb_call_accepted.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_call_accepted.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_call_accepted.Location = new System.Drawing.Point(13, 100);
            this.rb_call_accepted.Name = "rb_call_accepted";
            this.rb_call_accepted.Size = new System.Drawing.Size(186, 16);
            this.rb_call_accepted.TabIndex = 25;
            this.rb_call_accepted.Tag = "EVENT_CALL_ACCEPTED";
            this.rb_call_accepted.Text = "Call Accepted";
            this.rb_call_accepted.Click += new System.EventHandler(this.rb_event_click);
            // 
            // EventsControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.rb_call_accepted);
            this.Controls.Add(this.rb_button_two_released);
            this.Controls.Add(this.rb_button_two_pressed);
            this.Controls.Add(this.rb_button_one_released);
            this.Controls.Add(this.rb_button_one_pressed);
            this.Controls.Add(this.rb_microphone_gain_changed);
            this.Controls.Add(this.rb_speaker_volume_changed);
            this.Controls.Add(this.rb_ringer_volume_changed);
            this.Controls.Add(this.rb_send_video_changed);
            this.Controls.Add(this.rb_monitor_mode_changed);
            this.Controls.Add(this.rb_auto_answer_changed);
            this.Controls.Add(this.rb_dnd_changed);
            this.Controls.Add(this.rb_call_ended);
            this.Controls.Add(this.rb_call_started);
            this.Controls.Add(this.rb_outgoing_call);
            this.Controls.Add(this.rb_incoming_call);
            this.Name = "EventsControl";
            this.Size = new System.Drawing.Size(215, 374);
            this.Load += new System.EventHandler(this.EventsControl_Load);
            this.ResumeLayout(false);
        }
        #endregion

    }
}
