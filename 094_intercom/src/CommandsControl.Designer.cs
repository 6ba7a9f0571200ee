namespace intercom
{
    partial class CommandsControl
    {
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel_dnd = new System.Windows.Forms.Panel();
            this.rb_dnd_off = new System.Windows.Forms.RadioButton();
            this.rb_dnd_on = new System.Windows.Forms.RadioButton();
            this.rb_set_dnd = new System.Windows.Forms.RadioButton();
            this.panel_auto_answer = new System.Windows.Forms.Panel();
            this.rb_auto_answer_off = new System.Windows.Forms.RadioButton();
            this.rb_auto_answer_on = new System.Windows.Forms.RadioButton();
            this.rb_set_auto_answer = new System.Windows.Forms.RadioButton();
            this.panel_set_send_video = new System.Windows.Forms.Panel();
            this.rb_send_video_off = new System.Windows.Forms.RadioButton();
            this.rb_send_video_on = new System.Windows.Forms.RadioButton();
            this.rb_set_send_video = new System.Windows.Forms.RadioButton();
            this.panel_set_monitor_mode = new System.Windows.Forms.Panel();
            this.rb_monitor_mode_off = new System.Windows.Forms.RadioButton();
            this.rb_monitor_mode_on = new System.Windows.Forms.RadioButton();
            this.rb_set_monitor_mode = new System.Windows.Forms.RadioButton();
            this.panel_set_play_doorchime = new System.Windows.Forms.Panel();
            this.rb_play_doorchime_off = new System.Windows.Forms.RadioButton();
            this.rb_play_doorchime_on = new System.Windows.Forms.RadioButton();
            this.rb_set_play_doorchime = new System.Windows.Forms.RadioButton();
            this.panel_exclude_from_navigator = new System.Windows.Forms.Panel();
            this.rb_exclude_from_navigator_off = new System.Windows.Forms.RadioButton();
            this.rb_exclude_from_navigator_on = new System.Windows.Forms.RadioButton();
            this.rb_set_exclude_from_navigator = new System.Windows.Forms.RadioButton();
            this.rb_set_ringer_volume = new System.Windows.Forms.RadioButton();
            this.updown_ringer_volume = new System.Windows.Forms.NumericUpDown();
            this.rb_set_microphone_gain = new System.Windows.Forms.RadioButton();
            this.updown_microphone_gain = new System.Windows.Forms.NumericUpDown();
            this.rb_set_speaker_volume = new System.Windows.Forms.RadioButton();
            this.updown_speaker_volume = new System.Windows.Forms.NumericUpDown();
            this.intercomGroup = new System.Windows.Forms.GroupBox();
            this.tb_dtmfTones = new System.Windows.Forms.TextBox();
            this.rb_sendDtmf = new System.Windows.Forms.RadioButton();
            this.cb_mobileNames = new System.Windows.Forms.ComboBox();
            this.rb_mobCallRB = new System.Windows.Forms.RadioButton();
            this.cb_exdeviceNames = new System.Windows.Forms.ComboBox();
            this.rb_extCallRB = new System.Windows.Forms.RadioButton();
            this.cb_deviceNames = new System.Windows.Forms.ComboBox();
            this.cb_groupNames = new System.Windows.Forms.ComboBox();
            this.rb_endCallRB = new System.Windows.Forms.RadioButton();
            this.rb_groupRB = new System.Windows.Forms.RadioButton();
            this.rb_regCallRB = new System.Windows.Forms.RadioButton();
            this.panel_dnd.SuspendLayout();
            this.panel_auto_answer.SuspendLayout();
            this.panel_set_send_video.SuspendLayout();
            this.panel_set_monitor_mode.SuspendLayout();
            this.panel_set_play_doorchime.SuspendLayout();
            this.panel_exclude_from_navigator.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updown_ringer_volume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updown_microphone_gain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updown_speaker_volume)).BeginInit();
            this.intercomGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_dnd
            // 
            this.panel_dnd.Controls.Add(this.rb_dnd_off);
            this.panel_dnd.Controls.Add(this.rb_dnd_on);
            this.panel_dnd.Location = new System.Drawing.Point(198, 17);
            this.panel_dnd.Name = "panel_dnd";
            this.panel_dnd.Size = new System.Drawing.Size(132, 28);
            this.panel_dnd.TabIndex = 26;
            // 
            // rb_dnd_off
            // 
            this.rb_dnd_off.AutoSize = true;
            this.rb_dnd_off.Location = new System.Drawing.Point(74, 4);
            this.rb_dnd_off.Name = "rb_dnd_off";
            this.rb_dnd_off.Size = new System.Drawing.Size(45, 17);
            this.rb_dnd_off.TabIndex = 1;
            this.rb_dnd_off.TabStop = true;
            this.rb_dnd_off.Tag = "DND_OFF";
            this.rb_dnd_off.Text = "OFF";
            this.rb_dnd_off.UseVisualStyleBackColor = true;
            this.rb_dnd_off.CheckedChanged += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_dnd_on
            // 
            this.rb_dnd_on.AutoSize = true;
            this.rb_dnd_on.Location = new System.Drawing.Point(8, 4);
            this.rb_dnd_on.Name = "rb_dnd_on";
            this.rb_dnd_on.Size = new System.Drawing.Size(41, 17);
            this.rb_dnd_on.TabIndex = 0;
            this.rb_dnd_on.TabStop = true;
            this.rb_dnd_on.Tag = "DND_ON";
            this.rb_dnd_on.Text = "ON";
            this.rb_dnd_on.UseVisualStyleBackColor = true;
            this.rb_dnd_on.CheckedChanged += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_set_dnd
            // 
            this.rb_set_dnd.AutoSize = true;
            this.rb_set_dnd.Location = new System.Drawing.Point(23, 21);
            this.rb_set_dnd.Name = "rb_set_dnd";
            this.rb_set_dnd.Size = new System.Drawing.Size(126, 17);
            this.rb_set_dnd.TabIndex = 25;
            this.rb_set_dnd.TabStop = true;
            this.rb_set_dnd.Tag = "SET_DND";
            this.rb_set_dnd.Text = "Set Do Not Disturb to";
            this.rb_set_dnd.UseVisualStyleBackColor = true;
            this.rb_set_dnd.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // panel_auto_answer
            // 
            this.panel_auto_answer.Controls.Add(this.rb_auto_answer_off);
            this.panel_auto_answer.Controls.Add(this.rb_auto_answer_on);
            this.panel_auto_answer.Location = new System.Drawing.Point(198, 54);
            this.panel_auto_answer.Name = "panel_auto_answer";
            this.panel_auto_answer.Size = new System.Drawing.Size(132, 28);
            this.panel_auto_answer.TabIndex = 28;
            // 
            // rb_auto_answer_off
            // 
            this.rb_auto_answer_off.AutoSize = true;
            this.rb_auto_answer_off.Location = new System.Drawing.Point(74, 4);
            this.rb_auto_answer_off.Name = "rb_auto_answer_off";
            this.rb_auto_answer_off.Size = new System.Drawing.Size(45, 17);
            this.rb_auto_answer_off.TabIndex = 1;
            this.rb_auto_answer_off.TabStop = true;
            this.rb_auto_answer_off.Tag = "AUTO_ANSWER_OFF";
            this.rb_auto_answer_off.Text = "OFF";
            this.rb_auto_answer_off.UseVisualStyleBackColor = true;
            this.rb_auto_answer_off.CheckedChanged += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_auto_answer_on
            // 
            this.rb_auto_answer_on.AutoSize = true;
            this.rb_auto_answer_on.Location = new System.Drawing.Point(8, 4);
            this.rb_auto_answer_on.Name = "rb_auto_answer_on";
            this.rb_auto_answer_on.Size = new System.Drawing.Size(41, 17);
            this.rb_auto_answer_on.TabIndex = 0;
            this.rb_auto_answer_on.TabStop = true;
            this.rb_auto_answer_on.Tag = "AUTO_ANSWER_ON";
            this.rb_auto_answer_on.Text = "ON";
            this.rb_auto_answer_on.UseVisualStyleBackColor = true;
            this.rb_auto_answer_on.CheckedChanged += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_set_auto_answer
            // 
            this.rb_set_auto_answer.AutoSize = true;
            this.rb_set_auto_answer.Location = new System.Drawing.Point(23, 58);
            this.rb_set_auto_answer.Name = "rb_set_auto_answer";
            this.rb_set_auto_answer.Size = new System.Drawing.Size(116, 17);
            this.rb_set_auto_answer.TabIndex = 27;
            this.rb_set_auto_answer.TabStop = true;
            this.rb_set_auto_answer.Tag = "SET_AUTO_ANSWER";
            this.rb_set_auto_answer.Text = "Set Auto Answer to";
            this.rb_set_auto_answer.UseVisualStyleBackColor = true;
            this.rb_set_auto_answer.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // panel_set_send_video
            // 
            this.panel_set_send_video.Controls.Add(this.rb_send_video_off);
            this.panel_set_send_video.Controls.Add(this.rb_send_video_on);
            this.panel_set_send_video.Location = new System.Drawing.Point(198, 91);
            this.panel_set_send_video.Name = "panel_set_send_video";
            this.panel_set_send_video.Size = new System.Drawing.Size(132, 28);
            this.panel_set_send_video.TabIndex = 30;
            // 
            // rb_send_video_off
            // 
            this.rb_send_video_off.AutoSize = true;
            this.rb_send_video_off.Location = new System.Drawing.Point(74, 4);
            this.rb_send_video_off.Name = "rb_send_video_off";
            this.rb_send_video_off.Size = new System.Drawing.Size(45, 17);
            this.rb_send_video_off.TabIndex = 1;
            this.rb_send_video_off.TabStop = true;
            this.rb_send_video_off.Tag = "SEND_VIDEO_OFF";
            this.rb_send_video_off.Text = "OFF";
            this.rb_send_video_off.UseVisualStyleBackColor = true;
            this.rb_send_video_off.CheckedChanged += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_send_video_on
            // 
            this.rb_send_video_on.AutoSize = true;
            this.rb_send_video_on.Location = new System.Drawing.Point(8, 4);
            this.rb_send_video_on.Name = "rb_send_video_on";
            this.rb_send_video_on.Size = new System.Drawing.Size(41, 17);
            this.rb_send_video_on.TabIndex = 0;
            this.rb_send_video_on.TabStop = true;
            this.rb_send_video_on.Tag = "SEND_VIDEO_ON";
            this.rb_send_video_on.Text = "ON";
            this.rb_send_video_on.UseVisualStyleBackColor = true;
            this.rb_send_video_on.CheckedChanged += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_set_send_video
            // 
            this.rb_set_send_video.AutoSize = true;
            this.rb_set_send_video.Location = new System.Drawing.Point(23, 95);
            this.rb_set_send_video.Name = "rb_set_send_video";
            this.rb_set_send_video.Size = new System.Drawing.Size(111, 17);
            this.rb_set_send_video.TabIndex = 29;
            this.rb_set_send_video.TabStop = true;
            this.rb_set_send_video.Tag = "SET_SEND_VIDEO";
            this.rb_set_send_video.Text = "Set Send Video to";
            this.rb_set_send_video.UseVisualStyleBackColor = true;
            this.rb_set_send_video.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // panel_set_monitor_mode
            // 
            this.panel_set_monitor_mode.Controls.Add(this.rb_monitor_mode_off);
            this.panel_set_monitor_mode.Controls.Add(this.rb_monitor_mode_on);
            this.panel_set_monitor_mode.Location = new System.Drawing.Point(198, 129);
            this.panel_set_monitor_mode.Name = "panel_set_monitor_mode";
            this.panel_set_monitor_mode.Size = new System.Drawing.Size(132, 28);
            this.panel_set_monitor_mode.TabIndex = 32;
            // 
            // rb_monitor_mode_off
            // 
            this.rb_monitor_mode_off.AutoSize = true;
            this.rb_monitor_mode_off.Location = new System.Drawing.Point(74, 4);
            this.rb_monitor_mode_off.Name = "rb_monitor_mode_off";
            this.rb_monitor_mode_off.Size = new System.Drawing.Size(45, 17);
            this.rb_monitor_mode_off.TabIndex = 1;
            this.rb_monitor_mode_off.TabStop = true;
            this.rb_monitor_mode_off.Tag = "MONITOR_MODE_OFF";
            this.rb_monitor_mode_off.Text = "OFF";
            this.rb_monitor_mode_off.UseVisualStyleBackColor = true;
            this.rb_monitor_mode_off.CheckedChanged += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_monitor_mode_on
            // 
            this.rb_monitor_mode_on.AutoSize = true;
            this.rb_monitor_mode_on.Location = new System.Drawing.Point(8, 4);
            this.rb_monitor_mode_on.Name = "rb_monitor_mode_on";
            this.rb_monitor_mode_on.Size = new System.Drawing.Size(41, 17);
            this.rb_monitor_mode_on.TabIndex = 0;
            this.rb_monitor_mode_on.TabStop = true;
            this.rb_monitor_mode_on.Tag = "MONITOR_MODE_ON";
            this.rb_monitor_mode_on.Text = "ON";
            this.rb_monitor_mode_on.UseVisualStyleBackColor = true;
            this.rb_monitor_mode_on.CheckedChanged += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_set_monitor_mode
            // 
            this.rb_set_monitor_mode.AutoSize = true;
            this.rb_set_monitor_mode.Location = new System.Drawing.Point(23, 133);
            this.rb_set_monitor_mode.Name = "rb_set_monitor_mode";
            this.rb_set_monitor_mode.Size = new System.Drawing.Size(121, 17);
            this.rb_set_monitor_mode.TabIndex = 31;
            this.rb_set_monitor_mode.TabStop = true;
            this.rb_set_monitor_mode.Tag = "SET_MONITOR_MODE";
            this.rb_set_monitor_mode.Text = "Set Monitor Mode to";
            this.rb_set_monitor_mode.UseVisualStyleBackColor = true;
            this.rb_set_monitor_mode.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // panel_set_play_doorchime
            // 
            this.panel_set_play_doorchime.Controls.Add(this.rb_play_doorchime_off);
            this.panel_set_play_doorchime.Controls.Add(this.rb_play_doorchime_on);
            this.panel_set_play_doorchime.Location = new System.Drawing.Point(198, 167);
            this.panel_set_play_doorchime.Name = "panel_set_play_doorchime";
            this.panel_set_play_doorchime.Size = new System.Drawing.Size(132, 28);
            this.panel_set_play_doorchime.TabIndex = 34;
            // 
            // rb_play_doorchime_off
            // 
            this.rb_play_doorchime_off.AutoSize = true;
            this.rb_play_doorchime_off.Location = new System.Drawing.Point(74, 4);
            this.rb_play_doorchime_off.Name = "rb_play_doorchime_off";
            this.rb_play_doorchime_off.Size = new System.Drawing.Size(45, 17);
            this.rb_play_doorchime_off.TabIndex = 1;
            this.rb_play_doorchime_off.TabStop = true;
            this.rb_play_doorchime_off.Tag = "PLAY_DOORCHIME_OFF";
            this.rb_play_doorchime_off.Text = "OFF";
            this.rb_play_doorchime_off.UseVisualStyleBackColor = true;
            this.rb_play_doorchime_off.CheckedChanged += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_play_doorchime_on
            // 
            this.rb_play_doorchime_on.AutoSize = true;
            this.rb_play_doorchime_on.Location = new System.Drawing.Point(8, 4);
            this.rb_play_doorchime_on.Name = "rb_play_doorchime_on";
            this.rb_play_doorchime_on.Size = new System.Drawing.Size(41, 17);
            this.rb_play_doorchime_on.TabIndex = 0;
            this.rb_play_doorchime_on.TabStop = true;
            this.rb_play_doorchime_on.Tag = "PLAY_DOORCHIME_ON";
            this.rb_play_doorchime_on.Text = "ON";
            this.rb_play_doorchime_on.UseVisualStyleBackColor = true;
            this.rb_play_doorchime_on.CheckedChanged += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_set_play_doorchime
            // 
            this.rb_set_play_doorchime.AutoSize = true;
            this.rb_set_play_doorchime.Location = new System.Drawing.Point(23, 171);
            this.rb_set_play_doorchime.Name = "rb_set_play_doorchime";
            this.rb_set_play_doorchime.Size = new System.Drawing.Size(130, 17);
            this.rb_set_play_doorchime.TabIndex = 33;
            this.rb_set_play_doorchime.TabStop = true;
            this.rb_set_play_doorchime.Tag = "SET_PLAY_DOORCHIME";
            this.rb_set_play_doorchime.Text = "Set Play Doorchime to";
            this.rb_set_play_doorchime.UseVisualStyleBackColor = true;
            this.rb_set_play_doorchime.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // panel_exclude_from_navigator
            // 
            this.panel_exclude_from_navigator.Controls.Add(this.rb_exclude_from_navigator_off);
            this.panel_exclude_from_navigator.Controls.Add(this.rb_exclude_from_navigator_on);
            this.panel_exclude_from_navigator.Location = new System.Drawing.Point(198, 205);
            this.panel_exclude_from_navigator.Name = "panel_exclude_from_navigator";
            this.panel_exclude_from_navigator.Size = new System.Drawing.Size(132, 28);
            this.panel_exclude_from_navigator.TabIndex = 36;
            // 
            // rb_exclude_from_navigator_off
            // 
            this.rb_exclude_from_navigator_off.AutoSize = true;
            this.rb_exclude_from_navigator_off.Location = new System.Drawing.Point(74, 4);
            this.rb_exclude_from_navigator_off.Name = "rb_exclude_from_navigator_off";
            this.rb_exclude_from_navigator_off.Size = new System.Drawing.Size(41, 17);
            this.rb_exclude_from_navigator_off.TabIndex = 1;
            this.rb_exclude_from_navigator_off.TabStop = true;
            this.rb_exclude_from_navigator_off.Tag = "EXCLUDE_FROM_NAVIGATOR_OFF";
            this.rb_exclude_from_navigator_off.Text = "NO";
            this.rb_exclude_from_navigator_off.UseVisualStyleBackColor = true;
            this.rb_exclude_from_navigator_off.CheckedChanged += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_exclude_from_navigator_on
            // 
            this.rb_exclude_from_navigator_on.AutoSize = true;
            this.rb_exclude_from_navigator_on.Location = new System.Drawing.Point(8, 4);
            this.rb_exclude_from_navigator_on.Name = "rb_exclude_from_navigator_on";
            this.rb_exclude_from_navigator_on.Size = new System.Drawing.Size(46, 17);
            this.rb_exclude_from_navigator_on.TabIndex = 0;
            this.rb_exclude_from_navigator_on.TabStop = true;
            this.rb_exclude_from_navigator_on.Tag = "EXCLUDE_FROM_NAVIGATOR_ON";
            this.rb_exclude_from_navigator_on.Text = "YES";
            this.rb_exclude_from_navigator_on.UseVisualStyleBackColor = true;
            this.rb_exclude_from_navigator_on.CheckedChanged += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_set_exclude_from_navigator
            // 
            this.rb_set_exclude_from_navigator.AutoSize = true;
            this.rb_set_exclude_from_navigator.Location = new System.Drawing.Point(23, 209);
            this.rb_set_exclude_from_navigator.Name = "rb_set_exclude_from_navigator";
            this.rb_set_exclude_from_navigator.Size = new System.Drawing.Size(169, 17);
            this.rb_set_exclude_from_navigator.TabIndex = 35;
            this.rb_set_exclude_from_navigator.TabStop = true;
            this.rb_set_exclude_from_navigator.Tag = "SET_EXCLUDE_FROM_NAVIGATOR";
            this.rb_set_exclude_from_navigator.Text = "Set Exclude From Navigator to";
            this.rb_set_exclude_from_navigator.UseVisualStyleBackColor = true;
            this.rb_set_exclude_from_navigator.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_set_ringer_volume
            // 
            this.rb_set_ringer_volume.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_set_ringer_volume.Location = new System.Drawing.Point(23, 240);
            this.rb_set_ringer_volume.Name = "rb_set_ringer_volume";
            this.rb_set_ringer_volume.Size = new System.Drawing.Size(136, 24);
            this.rb_set_ringer_volume.TabIndex = 42;
            this.rb_set_ringer_volume.Tag = "SET_RINGER_VOLUME";
            this.rb_set_ringer_volume.Text = "Set Ringer Volume to";
            this.rb_set_ringer_volume.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // updown_ringer_volume
            // 
            this.updown_ringer_volume.Location = new System.Drawing.Point(198, 243);
            this.updown_ringer_volume.Name = "updown_ringer_volume";
            this.updown_ringer_volume.Size = new System.Drawing.Size(132, 20);
            this.updown_ringer_volume.TabIndex = 41;
            this.updown_ringer_volume.Tag = "RINGER_VOLUME";
            this.updown_ringer_volume.ValueChanged += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_set_microphone_gain
            // 
            this.rb_set_microphone_gain.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_set_microphone_gain.Location = new System.Drawing.Point(23, 306);
            this.rb_set_microphone_gain.Name = "rb_set_microphone_gain";
            this.rb_set_microphone_gain.Size = new System.Drawing.Size(136, 24);
            this.rb_set_microphone_gain.TabIndex = 44;
            this.rb_set_microphone_gain.Tag = "SET_MICROPHONE_GAIN";
            this.rb_set_microphone_gain.Text = "Set Microphone Gain to";
            this.rb_set_microphone_gain.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // updown_microphone_gain
            // 
            this.updown_microphone_gain.Location = new System.Drawing.Point(198, 309);
            this.updown_microphone_gain.Name = "updown_microphone_gain";
            this.updown_microphone_gain.Size = new System.Drawing.Size(132, 20);
            this.updown_microphone_gain.TabIndex = 43;
            this.updown_microphone_gain.Tag = "MICROPHONE_GAIN";
            this.updown_microphone_gain.ValueChanged += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_set_speaker_volume
            // 
            this.rb_set_speaker_volume.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_set_speaker_volume.Location = new System.Drawing.Point(23, 273);
            this.rb_set_speaker_volume.Name = "rb_set_speaker_volume";
            this.rb_set_speaker_volume.Size = new System.Drawing.Size(136, 24);
            this.rb_set_speaker_volume.TabIndex = 46;
            this.rb_set_speaker_volume.Tag = "SET_SPEAKER_VOLUME";
            this.rb_set_speaker_volume.Text = "Set Speaker Volume to";
            this.rb_set_speaker_volume.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // updown_speaker_volume
            // 
            this.updown_speaker_volume.Location = new System.Drawing.Point(198, 276);
            this.updown_speaker_volume.Name = "updown_speaker_volume";
            this.updown_speaker_volume.Size = new System.Drawing.Size(132, 20);
            this.updown_speaker_volume.TabIndex = 45;
            this.updown_speaker_volume.Tag = "SPEAKER_VOLUME";
            this.updown_speaker_volume.ValueChanged += new System.EventHandler(this.RenewDisplay);
            // 
            // intercomGroup
            // 
            this.intercomGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.intercomGroup.Controls.Add(this.tb_dtmfTones);
            this.intercomGroup.Controls.Add(this.rb_sendDtmf);
            this.intercomGroup.Controls.Add(this.cb_mobileNames);
            this.intercomGroup.Controls.Add(this.rb_mobCallRB);
            this.intercomGroup.Controls.Add(this.cb_exdeviceNames);
            this.intercomGroup.Controls.Add(this.rb_extCallRB);
            this.intercomGroup.Controls.Add(this.cb_deviceNames);
            this.intercomGroup.Controls.Add(this.cb_groupNames);
            this.intercomGroup.Controls.Add(this.rb_endCallRB);
            this.intercomGroup.Controls.Add(this.rb_groupRB);
            this.intercomGroup.Controls.Add(this.rb_regCallRB);
            this.intercomGroup.Location = new System.Drawing.Point(6, 336);
            this.intercomGroup.Name = "intercomGroup";
            this.intercomGroup.Size = new System.Drawing.Size(335, 207);
            this.intercomGroup.TabIndex = 47;
            this.intercomGroup.TabStop = false;
            this.intercomGroup.Text = "Intercom";
            // 
            // tb_dtmfTones
            // 
            this.tb_dtmfTones.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_dtmfTones.Location = new System.Drawing.Point(111, 145);
            this.tb_dtmfTones.Name = "tb_dtmfTones";
            this.tb_dtmfTones.Size = new System.Drawing.Size(218, 20);
            this.tb_dtmfTones.TabIndex = 31;
            this.tb_dtmfTones.Tag = "SEND_DTMF";
            this.tb_dtmfTones.TextChanged += new System.EventHandler(this.tb_dtmfTones_TextChanged);
            this.tb_dtmfTones.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_dtmfTones_KeyPress);
            this.tb_dtmfTones.Leave += new System.EventHandler(this.tb_dtmfTones_Leave);
            // 
            // rb_sendDtmf
            // 
            this.rb_sendDtmf.AutoSize = true;
            this.rb_sendDtmf.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_sendDtmf.Location = new System.Drawing.Point(24, 147);
            this.rb_sendDtmf.Name = "rb_sendDtmf";
            this.rb_sendDtmf.Size = new System.Drawing.Size(89, 18);
            this.rb_sendDtmf.TabIndex = 24;
            this.rb_sendDtmf.TabStop = true;
            this.rb_sendDtmf.Tag = "SEND_DTMF";
            this.rb_sendDtmf.Text = "Send DTMF";
            this.rb_sendDtmf.UseVisualStyleBackColor = true;
            this.rb_sendDtmf.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // cb_mobileNames
            // 
            this.cb_mobileNames.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_mobileNames.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_mobileNames.FormattingEnabled = true;
            this.cb_mobileNames.Location = new System.Drawing.Point(111, 70);
            this.cb_mobileNames.Name = "cb_mobileNames";
            this.cb_mobileNames.Size = new System.Drawing.Size(218, 21);
            this.cb_mobileNames.TabIndex = 28;
            this.cb_mobileNames.Tag = "MOBILE_CALL";
            this.cb_mobileNames.SelectedValueChanged += new System.EventHandler(this.RenewDisplay);
            this.cb_mobileNames.Enter += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_mobCallRB
            // 
            this.rb_mobCallRB.AutoSize = true;
            this.rb_mobCallRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_mobCallRB.Location = new System.Drawing.Point(24, 73);
            this.rb_mobCallRB.Name = "rb_mobCallRB";
            this.rb_mobCallRB.Size = new System.Drawing.Size(82, 18);
            this.rb_mobCallRB.TabIndex = 29;
            this.rb_mobCallRB.Tag = "MOBILE_CALL";
            this.rb_mobCallRB.Text = "Mobile Call";
            this.rb_mobCallRB.UseVisualStyleBackColor = true;
            this.rb_mobCallRB.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // cb_exdeviceNames
            // 
            this.cb_exdeviceNames.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_exdeviceNames.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_exdeviceNames.FormattingEnabled = true;
            this.cb_exdeviceNames.Location = new System.Drawing.Point(111, 43);
            this.cb_exdeviceNames.Name = "cb_exdeviceNames";
            this.cb_exdeviceNames.Size = new System.Drawing.Size(218, 21);
            this.cb_exdeviceNames.TabIndex = 25;
            this.cb_exdeviceNames.Tag = "START_EXTERNAL_CALL";
            this.cb_exdeviceNames.SelectedValueChanged += new System.EventHandler(this.RenewDisplay);
            this.cb_exdeviceNames.Enter += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_extCallRB
            // 
            this.rb_extCallRB.AutoSize = true;
            this.rb_extCallRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_extCallRB.Location = new System.Drawing.Point(24, 46);
            this.rb_extCallRB.Name = "rb_extCallRB";
            this.rb_extCallRB.Size = new System.Drawing.Size(89, 18);
            this.rb_extCallRB.TabIndex = 26;
            this.rb_extCallRB.Tag = "START_EXTERNAL_CALL";
            this.rb_extCallRB.Text = "External Call";
            this.rb_extCallRB.UseVisualStyleBackColor = true;
            this.rb_extCallRB.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // cb_deviceNames
            // 
            this.cb_deviceNames.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_deviceNames.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_deviceNames.FormattingEnabled = true;
            this.cb_deviceNames.Location = new System.Drawing.Point(111, 16);
            this.cb_deviceNames.Name = "cb_deviceNames";
            this.cb_deviceNames.Size = new System.Drawing.Size(218, 21);
            this.cb_deviceNames.TabIndex = 24;
            this.cb_deviceNames.Tag = "START_CALL";
            this.cb_deviceNames.SelectedValueChanged += new System.EventHandler(this.RenewDisplay);
            this.cb_deviceNames.Enter += new System.EventHandler(this.RenewDisplay);
            // 
            // cb_groupNames
            // 
            this.cb_groupNames.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_groupNames.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_groupNames.FormattingEnabled = true;
            this.cb_groupNames.Location = new System.Drawing.Point(111, 97);
            this.cb_groupNames.Name = "cb_groupNames";
            this.cb_groupNames.Size = new System.Drawing.Size(218, 21);
            this.cb_groupNames.TabIndex = 27;
            this.cb_groupNames.Tag = "GROUP_CALL";
            this.cb_groupNames.SelectedValueChanged += new System.EventHandler(this.RenewDisplay);
            this.cb_groupNames.Enter += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_endCallRB
            // 
            this.rb_endCallRB.AutoSize = true;
            this.rb_endCallRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_endCallRB.Location = new System.Drawing.Point(24, 123);
            this.rb_endCallRB.Name = "rb_endCallRB";
            this.rb_endCallRB.Size = new System.Drawing.Size(70, 18);
            this.rb_endCallRB.TabIndex = 23;
            this.rb_endCallRB.Tag = "CLEAR_SESSIONS";
            this.rb_endCallRB.Text = "End Call";
            this.rb_endCallRB.UseVisualStyleBackColor = true;
            this.rb_endCallRB.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_groupRB
            // 
            this.rb_groupRB.AutoSize = true;
            this.rb_groupRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_groupRB.Location = new System.Drawing.Point(24, 97);
            this.rb_groupRB.Name = "rb_groupRB";
            this.rb_groupRB.Size = new System.Drawing.Size(80, 18);
            this.rb_groupRB.TabIndex = 21;
            this.rb_groupRB.Tag = "GROUP_CALL";
            this.rb_groupRB.Text = "Group Call";
            this.rb_groupRB.UseVisualStyleBackColor = true;
            this.rb_groupRB.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_regCallRB
            // 
            this.rb_regCallRB.AutoSize = true;
            this.rb_regCallRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_regCallRB.Location = new System.Drawing.Point(24, 19);
            this.rb_regCallRB.Name = "rb_regCallRB";
            this.rb_regCallRB.Size = new System.Drawing.Size(88, 18);
            this.rb_regCallRB.TabIndex = 2;
            this.rb_regCallRB.Tag = "START_CALL";
            this.rb_regCallRB.Text = "Regular Call";
            this.rb_regCallRB.UseVisualStyleBackColor = true;
            this.rb_regCallRB.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // CommandsControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.intercomGroup);
            this.Controls.Add(this.rb_set_speaker_volume);
            this.Controls.Add(this.updown_speaker_volume);
            this.Controls.Add(this.rb_set_microphone_gain);
            this.Controls.Add(this.updown_microphone_gain);
            this.Controls.Add(this.rb_set_ringer_volume);
            this.Controls.Add(this.updown_ringer_volume);
            this.Controls.Add(this.panel_exclude_from_navigator);
            this.Controls.Add(this.rb_set_exclude_from_navigator);
            this.Controls.Add(this.panel_set_play_doorchime);
            this.Controls.Add(this.rb_set_play_doorchime);
            this.Controls.Add(this.panel_set_monitor_mode);
            this.Controls.Add(this.rb_set_monitor_mode);
            this.Controls.Add(this.panel_set_send_video);
            this.Controls.Add(this.rb_set_send_video);
            this.Controls.Add(this.panel_auto_answer);
            this.Controls.Add(this.rb_set_auto_answer);
            this.Controls.Add(this.panel_dnd);
            this.Controls.Add(this.rb_set_dnd);
            this.Name = "CommandsControl";
            this.Size = new System.Drawing.Size(346, 546);
            this.Load += new System.EventHandler(this.CommandsControl_Load);
            this.panel_dnd.ResumeLayout(false);
            this.panel_dnd.PerformLayout();
            this.panel_auto_answer.ResumeLayout(false);
            this.panel_auto_answer.PerformLayout();
            this.panel_set_send_video.ResumeLayout(false);
            this.panel_set_send_video.PerformLayout();
            this.panel_set_monitor_mode.ResumeLayout(false);
            this.panel_set_monitor_mode.PerformLayout();
            this.panel_set_play_doorchime.ResumeLayout(false);
            this.panel_set_play_doorchime.PerformLayout();
            this.panel_exclude_from_navigator.ResumeLayout(false);
            this.panel_exclude_from_navigator.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updown_ringer_volume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updown_microphone_gain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updown_speaker_volume)).EndInit();
            this.intercomGroup.ResumeLayout(false);
            this.intercomGroup.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lbl_warning;
		private Quasario.Common.Driver.BaseCommandInfoBool set_dnd_;
		private Quasario.Common.Driver.BaseCommandInfoBool set_auto_answer_;
		private Quasario.Common.Driver.BaseCommandInfoBool set_send_video_;
		private Quasario.Common.Driver.BaseCommandInfoBool set_monitor_mode_;
		private Quasario.Common.Driver.BaseCommandInfoBool set_play_doorchime_;
		private Quasario.Common.Driver.BaseCommandInfoBool set_exclude_from_navigator_;
		private IntercomNumericUpDown set_ringer_volume_;
		private IntercomNumericUpDown set_speaker_volume_;
		private IntercomNumericUpDown set_microphone_gain_;
		private CommandMobileCallCommand m_MobileCallCommandInfo;
		private CommandRegularCallCommand m_RegularCallCommandInfo;
		private CommandExternalCallCommand m_ExternalCallCommandInfo;
		private CommandBroadcastCallCommand m_BroadCastCallCommandInfo;
		private CommandEndCallCommand m_EndCallCommandInfo;
		private CommandSendDtmfCommand send_dtmf_;
		private int device_id_;
		private IntercomDevice device_;
		private readonly Driver driver_;
		private System.Windows.Forms.Panel panel_dnd;
		private System.Windows.Forms.RadioButton rb_dnd_off;
		private System.Windows.Forms.RadioButton rb_dnd_on;
		private System.Windows.Forms.RadioButton rb_set_dnd;
		private System.Windows.Forms.Panel panel_auto_answer;
		private System.Windows.Forms.RadioButton rb_auto_answer_off;
		private System.Windows.Forms.RadioButton rb_auto_answer_on;
		private System.Windows.Forms.RadioButton rb_set_auto_answer;
		private System.Windows.Forms.Panel panel_set_send_video;
		private System.Windows.Forms.RadioButton rb_send_video_off;
		private System.Windows.Forms.RadioButton rb_send_video_on;
		private System.Windows.Forms.RadioButton rb_set_send_video;
		private System.Windows.Forms.Panel panel_set_monitor_mode;
		private System.Windows.Forms.RadioButton rb_monitor_mode_off;
		private System.Windows.Forms.RadioButton rb_monitor_mode_on;
		private System.Windows.Forms.RadioButton rb_set_monitor_mode;
		private System.Windows.Forms.Panel panel_set_play_doorchime;
		private System.Windows.Forms.RadioButton rb_play_doorchime_off;
		private System.Windows.Forms.RadioButton rb_play_doorchime_on;
		private System.Windows.Forms.RadioButton rb_set_play_doorchime;
		private System.Windows.Forms.Panel panel_exclude_from_navigator;
		private System.Windows.Forms.RadioButton rb_exclude_from_navigator_off;
		private System.Windows.Forms.RadioButton rb_exclude_from_navigator_on;
		private System.Windows.Forms.RadioButton rb_set_exclude_from_navigator;
		private System.Windows.Forms.RadioButton rb_set_ringer_volume;
		private System.Windows.Forms.NumericUpDown updown_ringer_volume;
		private System.Windows.Forms.RadioButton rb_set_microphone_gain;
		private System.Windows.Forms.NumericUpDown updown_microphone_gain;
		private System.Windows.Forms.RadioButton rb_set_speaker_volume;
		private System.Windows.Forms.NumericUpDown updown_speaker_volume;
		private System.Windows.Forms.RadioButton rb_endCallRB;
		private System.Windows.Forms.RadioButton rb_groupRB;
		private System.Windows.Forms.RadioButton rb_regCallRB;
		private System.Windows.Forms.RadioButton rb_extCallRB;
		private System.Windows.Forms.RadioButton rb_mobCallRB;
		private System.Windows.Forms.GroupBox intercomGroup;
		private System.Windows.Forms.ComboBox cb_deviceNames;
		private System.Windows.Forms.ComboBox cb_groupNames;
		private System.Windows.Forms.ComboBox cb_exdeviceNames;
		private System.Windows.Forms.RadioButton rb_sendDtmf;
		private System.Windows.Forms.TextBox tb_dtmfTones;
		private System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("[^0-9*#]");
		private System.Windows.Forms.ComboBox cb_mobileNames;
	}
}
