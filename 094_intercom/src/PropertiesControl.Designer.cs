namespace intercom
{
    partial class PropertiesControl
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.chkbExcludeFromNavigator = new System.Windows.Forms.CheckBox();
            this.chkbPlayDoorChime = new System.Windows.Forms.CheckBox();
            this.chkbDoNotDisturb = new System.Windows.Forms.CheckBox();
            this.chkbAutoAnswer = new System.Windows.Forms.CheckBox();
            this.chkbSendVideo = new System.Windows.Forms.CheckBox();
            this.chkbMonitorMode = new System.Windows.Forms.CheckBox();
            this.chkbHighDefinition = new System.Windows.Forms.CheckBox();
            this.grpbAppearance = new System.Windows.Forms.GroupBox();
            this.chkbDialPadUI = new System.Windows.Forms.CheckBox();
            this.grpbBehavior = new System.Windows.Forms.GroupBox();
            this.chkbDisableEchoCancellation = new System.Windows.Forms.CheckBox();
            this.chkbEchoCalibration = new System.Windows.Forms.CheckBox();
            this.grpbVolume = new System.Windows.Forms.GroupBox();
            this.numMicrophone = new System.Windows.Forms.NumericUpDown();
            this.numRinger = new System.Windows.Forms.NumericUpDown();
            this.numSpeaker = new System.Windows.Forms.NumericUpDown();
            this.trkbMicrophone = new System.Windows.Forms.TrackBar();
            this.trkbSpeaker = new System.Windows.Forms.TrackBar();
            this.trkbRinger = new System.Windows.Forms.TrackBar();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.grpbSipInfo = new System.Windows.Forms.GroupBox();
            this.txtBxExample = new System.Windows.Forms.TextBox();
            this.btnExampleEdit = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtbDisplayName = new System.Windows.Forms.TextBox();
            this.txtbIPAddress = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtbUserName = new System.Windows.Forms.TextBox();
            this.grpbCustomBtns = new System.Windows.Forms.GroupBox();
            this.chkbUseCustomButton2 = new System.Windows.Forms.CheckBox();
            this.chkbUseCustomButton1 = new System.Windows.Forms.CheckBox();
            this.txtbCustomButton2Label = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtbCustomButton1Label = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtbCameraProxyId = new System.Windows.Forms.TextBox();
            this.txtbCameraDevId = new System.Windows.Forms.TextBox();
            this.txtbCameraName = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.chkbAltCamera = new System.Windows.Forms.CheckBox();
            this.grpbAppearance.SuspendLayout();
            this.grpbBehavior.SuspendLayout();
            this.grpbVolume.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMicrophone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRinger)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSpeaker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkbMicrophone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkbSpeaker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkbRinger)).BeginInit();
            this.grpbSipInfo.SuspendLayout();
            this.grpbCustomBtns.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkbExcludeFromNavigator
            // 
            this.chkbExcludeFromNavigator.AutoSize = true;
            this.chkbExcludeFromNavigator.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkbExcludeFromNavigator.Location = new System.Drawing.Point(16, 23);
            this.chkbExcludeFromNavigator.Name = "chkbExcludeFromNavigator";
            this.chkbExcludeFromNavigator.Size = new System.Drawing.Size(158, 17);
            this.chkbExcludeFromNavigator.TabIndex = 0;
            this.chkbExcludeFromNavigator.Text = "Exclude from Navigator";
            this.chkbExcludeFromNavigator.UseVisualStyleBackColor = true;
            // 
            // chkbPlayDoorChime
            // 
            this.chkbPlayDoorChime.AutoSize = true;
            this.chkbPlayDoorChime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkbPlayDoorChime.Location = new System.Drawing.Point(16, 22);
            this.chkbPlayDoorChime.Name = "chkbPlayDoorChime";
            this.chkbPlayDoorChime.Size = new System.Drawing.Size(119, 17);
            this.chkbPlayDoorChime.TabIndex = 3;
            this.chkbPlayDoorChime.Text = "Play Door Chime";
            this.chkbPlayDoorChime.UseVisualStyleBackColor = true;
            // 
            // chkbDoNotDisturb
            // 
            this.chkbDoNotDisturb.AutoSize = true;
            this.chkbDoNotDisturb.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkbDoNotDisturb.Location = new System.Drawing.Point(16, 45);
            this.chkbDoNotDisturb.Name = "chkbDoNotDisturb";
            this.chkbDoNotDisturb.Size = new System.Drawing.Size(110, 17);
            this.chkbDoNotDisturb.TabIndex = 4;
            this.chkbDoNotDisturb.Text = "Do Not Disturb";
            this.chkbDoNotDisturb.UseVisualStyleBackColor = true;
            // 
            // chkbAutoAnswer
            // 
            this.chkbAutoAnswer.AutoSize = true;
            this.chkbAutoAnswer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkbAutoAnswer.Location = new System.Drawing.Point(16, 68);
            this.chkbAutoAnswer.Name = "chkbAutoAnswer";
            this.chkbAutoAnswer.Size = new System.Drawing.Size(97, 17);
            this.chkbAutoAnswer.TabIndex = 5;
            this.chkbAutoAnswer.Text = "Auto Answer";
            this.chkbAutoAnswer.UseVisualStyleBackColor = true;
            // 
            // chkbSendVideo
            // 
            this.chkbSendVideo.AutoSize = true;
            this.chkbSendVideo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkbSendVideo.Location = new System.Drawing.Point(16, 91);
            this.chkbSendVideo.Name = "chkbSendVideo";
            this.chkbSendVideo.Size = new System.Drawing.Size(91, 17);
            this.chkbSendVideo.TabIndex = 6;
            this.chkbSendVideo.Text = "Send Video";
            this.chkbSendVideo.UseVisualStyleBackColor = true;
            // 
            // chkbMonitorMode
            // 
            this.chkbMonitorMode.AutoSize = true;
            this.chkbMonitorMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkbMonitorMode.Location = new System.Drawing.Point(16, 114);
            this.chkbMonitorMode.Name = "chkbMonitorMode";
            this.chkbMonitorMode.Size = new System.Drawing.Size(103, 17);
            this.chkbMonitorMode.TabIndex = 7;
            this.chkbMonitorMode.Text = "Monitor Mode";
            this.chkbMonitorMode.UseVisualStyleBackColor = true;
            // 
            // chkbHighDefinition
            // 
            this.chkbHighDefinition.AutoSize = true;
            this.chkbHighDefinition.Enabled = false;
            this.chkbHighDefinition.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkbHighDefinition.Location = new System.Drawing.Point(16, 46);
            this.chkbHighDefinition.Name = "chkbHighDefinition";
            this.chkbHighDefinition.Size = new System.Drawing.Size(145, 17);
            this.chkbHighDefinition.TabIndex = 1;
            this.chkbHighDefinition.Text = "High Quality Enabled";
            this.chkbHighDefinition.UseVisualStyleBackColor = true;
            this.chkbHighDefinition.CheckedChanged += new System.EventHandler(this.chkbxHighDefinition_CheckedChanged);
            // 
            // grpbAppearance
            // 
            this.grpbAppearance.Controls.Add(this.chkbDialPadUI);
            this.grpbAppearance.Controls.Add(this.chkbExcludeFromNavigator);
            this.grpbAppearance.Controls.Add(this.chkbHighDefinition);
            this.grpbAppearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpbAppearance.Location = new System.Drawing.Point(14, 13);
            this.grpbAppearance.Name = "grpbAppearance";
            this.grpbAppearance.Size = new System.Drawing.Size(200, 108);
            this.grpbAppearance.TabIndex = 21;
            this.grpbAppearance.TabStop = false;
            this.grpbAppearance.Text = "Appearance";
            // 
            // chkbDialPadUI
            // 
            this.chkbDialPadUI.AutoSize = true;
            this.chkbDialPadUI.Enabled = false;
            this.chkbDialPadUI.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkbDialPadUI.Location = new System.Drawing.Point(16, 69);
            this.chkbDialPadUI.Name = "chkbDialPadUI";
            this.chkbDialPadUI.Size = new System.Drawing.Size(141, 17);
            this.chkbDialPadUI.TabIndex = 2;
            this.chkbDialPadUI.Text = "Dial Pad UI Enabled";
            this.chkbDialPadUI.UseVisualStyleBackColor = true;
            this.chkbDialPadUI.CheckedChanged += new System.EventHandler(this.chkbDialPadUI_CheckedChanged);
            // 
            // grpbBehavior
            // 
            this.grpbBehavior.Controls.Add(this.chkbDisableEchoCancellation);
            this.grpbBehavior.Controls.Add(this.chkbEchoCalibration);
            this.grpbBehavior.Controls.Add(this.chkbPlayDoorChime);
            this.grpbBehavior.Controls.Add(this.chkbDoNotDisturb);
            this.grpbBehavior.Controls.Add(this.chkbAutoAnswer);
            this.grpbBehavior.Controls.Add(this.chkbMonitorMode);
            this.grpbBehavior.Controls.Add(this.chkbSendVideo);
            this.grpbBehavior.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpbBehavior.Location = new System.Drawing.Point(14, 127);
            this.grpbBehavior.Name = "grpbBehavior";
            this.grpbBehavior.Size = new System.Drawing.Size(200, 186);
            this.grpbBehavior.TabIndex = 22;
            this.grpbBehavior.TabStop = false;
            this.grpbBehavior.Text = "Behavior";
            // 
            // chkbDisableEchoCancellation
            // 
            this.chkbDisableEchoCancellation.AutoSize = true;
            this.chkbDisableEchoCancellation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkbDisableEchoCancellation.Location = new System.Drawing.Point(16, 160);
            this.chkbDisableEchoCancellation.Name = "chkbDisableEchoCancellation";
            this.chkbDisableEchoCancellation.Size = new System.Drawing.Size(175, 17);
            this.chkbDisableEchoCancellation.TabIndex = 9;
            this.chkbDisableEchoCancellation.Text = "Disable Echo Cancellation";
            this.chkbDisableEchoCancellation.UseVisualStyleBackColor = true;
            this.chkbDisableEchoCancellation.CheckedChanged += new System.EventHandler(this.chkbDisableEchoCancellation_CheckedChanged);
            // 
            // chkbEchoCalibration
            // 
            this.chkbEchoCalibration.AutoSize = true;
            this.chkbEchoCalibration.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkbEchoCalibration.Location = new System.Drawing.Point(16, 137);
            this.chkbEchoCalibration.Name = "chkbEchoCalibration";
            this.chkbEchoCalibration.Size = new System.Drawing.Size(119, 17);
            this.chkbEchoCalibration.TabIndex = 8;
            this.chkbEchoCalibration.Text = "Echo Calibration";
            this.chkbEchoCalibration.UseVisualStyleBackColor = true;
            this.chkbEchoCalibration.CheckedChanged += new System.EventHandler(this.chkbEchoCalibration_CheckedChanged);
            // 
            // grpbVolume
            // 
            this.grpbVolume.Controls.Add(this.numMicrophone);
            this.grpbVolume.Controls.Add(this.numRinger);
            this.grpbVolume.Controls.Add(this.numSpeaker);
            this.grpbVolume.Controls.Add(this.trkbMicrophone);
            this.grpbVolume.Controls.Add(this.trkbSpeaker);
            this.grpbVolume.Controls.Add(this.trkbRinger);
            this.grpbVolume.Controls.Add(this.label3);
            this.grpbVolume.Controls.Add(this.label2);
            this.grpbVolume.Controls.Add(this.label1);
            this.grpbVolume.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpbVolume.Location = new System.Drawing.Point(220, 13);
            this.grpbVolume.Name = "grpbVolume";
            this.grpbVolume.Size = new System.Drawing.Size(265, 300);
            this.grpbVolume.TabIndex = 23;
            this.grpbVolume.TabStop = false;
            this.grpbVolume.Text = "Audio Control";
            // 
            // numMicrophone
            // 
            this.numMicrophone.Location = new System.Drawing.Point(199, 259);
            this.numMicrophone.Name = "numMicrophone";
            this.numMicrophone.Size = new System.Drawing.Size(45, 20);
            this.numMicrophone.TabIndex = 29;
            this.numMicrophone.ValueChanged += new System.EventHandler(this.numMicrophone_ValueChanged);
            // 
            // numRinger
            // 
            this.numRinger.Location = new System.Drawing.Point(18, 259);
            this.numRinger.Name = "numRinger";
            this.numRinger.Size = new System.Drawing.Size(45, 20);
            this.numRinger.TabIndex = 28;
            this.numRinger.ValueChanged += new System.EventHandler(this.numRinger_ValueChanged);
            // 
            // numSpeaker
            // 
            this.numSpeaker.Location = new System.Drawing.Point(107, 259);
            this.numSpeaker.Name = "numSpeaker";
            this.numSpeaker.Size = new System.Drawing.Size(45, 20);
            this.numSpeaker.TabIndex = 27;
            this.numSpeaker.ValueChanged += new System.EventHandler(this.numSpeaker_ValueChanged);
            // 
            // trkbMicrophone
            // 
            this.trkbMicrophone.Location = new System.Drawing.Point(199, 46);
            this.trkbMicrophone.Maximum = 100;
            this.trkbMicrophone.Name = "trkbMicrophone";
            this.trkbMicrophone.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trkbMicrophone.Size = new System.Drawing.Size(45, 207);
            this.trkbMicrophone.TabIndex = 12;
            this.trkbMicrophone.TickFrequency = 10;
            this.trkbMicrophone.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trkbMicrophone_MouseUp);
            // 
            // trkbSpeaker
            // 
            this.trkbSpeaker.Location = new System.Drawing.Point(107, 46);
            this.trkbSpeaker.Maximum = 100;
            this.trkbSpeaker.Name = "trkbSpeaker";
            this.trkbSpeaker.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trkbSpeaker.Size = new System.Drawing.Size(45, 207);
            this.trkbSpeaker.TabIndex = 10;
            this.trkbSpeaker.TickFrequency = 10;
            this.trkbSpeaker.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trkbSpeaker_MouseUp);
            // 
            // trkbRinger
            // 
            this.trkbRinger.Location = new System.Drawing.Point(18, 46);
            this.trkbRinger.Maximum = 100;
            this.trkbRinger.Name = "trkbRinger";
            this.trkbRinger.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trkbRinger.Size = new System.Drawing.Size(45, 207);
            this.trkbRinger.TabIndex = 8;
            this.trkbRinger.TickFrequency = 10;
            this.trkbRinger.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trkbRinger_MouseUp);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(184, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(73, 13);
            this.label3.TabIndex = 26;
            this.label3.Text = "Microphone";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(98, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 13);
            this.label2.TabIndex = 25;
            this.label2.Text = "Speaker";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(15, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 13);
            this.label1.TabIndex = 24;
            this.label1.Text = "Ringer";
            // 
            // grpbSipInfo
            // 
            this.grpbSipInfo.Controls.Add(this.txtBxExample);
            this.grpbSipInfo.Controls.Add(this.btnExampleEdit);
            this.grpbSipInfo.Controls.Add(this.label12);
            this.grpbSipInfo.Controls.Add(this.label7);
            this.grpbSipInfo.Controls.Add(this.label6);
            this.grpbSipInfo.Controls.Add(this.txtbDisplayName);
            this.grpbSipInfo.Controls.Add(this.txtbIPAddress);
            this.grpbSipInfo.Controls.Add(this.label4);
            this.grpbSipInfo.Controls.Add(this.txtbUserName);
            this.grpbSipInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpbSipInfo.Location = new System.Drawing.Point(491, 13);
            this.grpbSipInfo.Name = "grpbSipInfo";
            this.grpbSipInfo.Size = new System.Drawing.Size(275, 166);
            this.grpbSipInfo.TabIndex = 27;
            this.grpbSipInfo.TabStop = false;
            this.grpbSipInfo.Text = "Sip Information";
            // 
            // txtBxExample
            // 
            this.txtBxExample.Location = new System.Drawing.Point(96, 140);
            this.txtBxExample.Name = "txtBxExample";
            this.txtBxExample.ReadOnly = true;
            this.txtBxExample.Size = new System.Drawing.Size(104, 20);
            this.txtBxExample.TabIndex = 38;
            this.txtBxExample.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btnExampleEdit
            // 
            this.btnExampleEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExampleEdit.Location = new System.Drawing.Point(206, 139);
            this.btnExampleEdit.Name = "btnExampleEdit";
            this.btnExampleEdit.Size = new System.Drawing.Size(56, 21);
            this.btnExampleEdit.TabIndex = 33;
            this.btnExampleEdit.Text = "Edit...";
            this.btnExampleEdit.UseVisualStyleBackColor = true;
            this.btnExampleEdit.Click += new System.EventHandler(this.btn_IntercomItemsFormExample_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(12, 142);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(58, 13);
            this.label12.TabIndex = 31;
            this.label12.Text = "Example:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(9, 26);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(72, 13);
            this.label7.TabIndex = 28;
            this.label7.Text = "IP Address:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(9, 78);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(88, 13);
            this.label6.TabIndex = 30;
            this.label6.Text = "Display Name:";
            // 
            // txtbDisplayName
            // 
            this.txtbDisplayName.Location = new System.Drawing.Point(96, 75);
            this.txtbDisplayName.Name = "txtbDisplayName";
            this.txtbDisplayName.ReadOnly = true;
            this.txtbDisplayName.Size = new System.Drawing.Size(163, 20);
            this.txtbDisplayName.TabIndex = 16;
            this.txtbDisplayName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtbIPAddress
            // 
            this.txtbIPAddress.Location = new System.Drawing.Point(96, 23);
            this.txtbIPAddress.Name = "txtbIPAddress";
            this.txtbIPAddress.ReadOnly = true;
            this.txtbIPAddress.Size = new System.Drawing.Size(163, 20);
            this.txtbIPAddress.TabIndex = 14;
            this.txtbIPAddress.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(9, 52);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(73, 13);
            this.label4.TabIndex = 29;
            this.label4.Text = "User Name:";
            // 
            // txtbUserName
            // 
            this.txtbUserName.Location = new System.Drawing.Point(96, 49);
            this.txtbUserName.Name = "txtbUserName";
            this.txtbUserName.ReadOnly = true;
            this.txtbUserName.Size = new System.Drawing.Size(163, 20);
            this.txtbUserName.TabIndex = 15;
            this.txtbUserName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // grpbCustomBtns
            // 
            this.grpbCustomBtns.Controls.Add(this.chkbUseCustomButton2);
            this.grpbCustomBtns.Controls.Add(this.chkbUseCustomButton1);
            this.grpbCustomBtns.Controls.Add(this.txtbCustomButton2Label);
            this.grpbCustomBtns.Controls.Add(this.label10);
            this.grpbCustomBtns.Controls.Add(this.txtbCustomButton1Label);
            this.grpbCustomBtns.Controls.Add(this.label5);
            this.grpbCustomBtns.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpbCustomBtns.Location = new System.Drawing.Point(491, 185);
            this.grpbCustomBtns.Name = "grpbCustomBtns";
            this.grpbCustomBtns.Size = new System.Drawing.Size(275, 128);
            this.grpbCustomBtns.TabIndex = 31;
            this.grpbCustomBtns.TabStop = false;
            this.grpbCustomBtns.Text = "Custom Buttons";
            // 
            // chkbUseCustomButton2
            // 
            this.chkbUseCustomButton2.AutoSize = true;
            this.chkbUseCustomButton2.Location = new System.Drawing.Point(20, 73);
            this.chkbUseCustomButton2.Name = "chkbUseCustomButton2";
            this.chkbUseCustomButton2.Size = new System.Drawing.Size(145, 17);
            this.chkbUseCustomButton2.TabIndex = 19;
            this.chkbUseCustomButton2.Text = "Use Custom Button 2";
            this.chkbUseCustomButton2.UseVisualStyleBackColor = true;
            this.chkbUseCustomButton2.CheckedChanged += new System.EventHandler(this.chkbUseCustomButton2_CheckedChanged);
            // 
            // chkbUseCustomButton1
            // 
            this.chkbUseCustomButton1.AutoSize = true;
            this.chkbUseCustomButton1.Location = new System.Drawing.Point(20, 23);
            this.chkbUseCustomButton1.Name = "chkbUseCustomButton1";
            this.chkbUseCustomButton1.Size = new System.Drawing.Size(145, 17);
            this.chkbUseCustomButton1.TabIndex = 17;
            this.chkbUseCustomButton1.Text = "Use Custom Button 1";
            this.chkbUseCustomButton1.UseVisualStyleBackColor = true;
            this.chkbUseCustomButton1.CheckedChanged += new System.EventHandler(this.chkbUseCustomButton1_CheckedChanged);
            // 
            // txtbCustomButton2Label
            // 
            this.txtbCustomButton2Label.Enabled = false;
            this.txtbCustomButton2Label.Location = new System.Drawing.Point(135, 94);
            this.txtbCustomButton2Label.Name = "txtbCustomButton2Label";
            this.txtbCustomButton2Label.ReadOnly = true;
            this.txtbCustomButton2Label.Size = new System.Drawing.Size(124, 20);
            this.txtbCustomButton2Label.TabIndex = 20;
            this.txtbCustomButton2Label.TextChanged += new System.EventHandler(this.txtbCustomButton2Label_TextChanged);
            this.txtbCustomButton2Label.Leave += new System.EventHandler(this.txtbCustomButton2Label_Leave);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(50, 97);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(79, 13);
            this.label10.TabIndex = 33;
            this.label10.Text = "Button Label";
            // 
            // txtbCustomButton1Label
            // 
            this.txtbCustomButton1Label.Enabled = false;
            this.txtbCustomButton1Label.Location = new System.Drawing.Point(135, 47);
            this.txtbCustomButton1Label.Name = "txtbCustomButton1Label";
            this.txtbCustomButton1Label.ReadOnly = true;
            this.txtbCustomButton1Label.Size = new System.Drawing.Size(124, 20);
            this.txtbCustomButton1Label.TabIndex = 18;
            this.txtbCustomButton1Label.TextChanged += new System.EventHandler(this.txtbCustomButton1Label_TextChanged);
            this.txtbCustomButton1Label.Leave += new System.EventHandler(this.txtbCustomButton1Label_Leave);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(50, 47);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(79, 13);
            this.label5.TabIndex = 32;
            this.label5.Text = "Button Label";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtbCameraProxyId);
            this.groupBox1.Controls.Add(this.txtbCameraDevId);
            this.groupBox1.Controls.Add(this.txtbCameraName);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.chkbAltCamera);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(14, 319);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(752, 49);
            this.groupBox1.TabIndex = 32;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Alternate Camera";
            // 
            // txtbCameraProxyId
            // 
            this.txtbCameraProxyId.Location = new System.Drawing.Point(656, 17);
            this.txtbCameraProxyId.Name = "txtbCameraProxyId";
            this.txtbCameraProxyId.ReadOnly = true;
            this.txtbCameraProxyId.Size = new System.Drawing.Size(80, 20);
            this.txtbCameraProxyId.TabIndex = 6;
            // 
            // txtbCameraDevId
            // 
            this.txtbCameraDevId.Location = new System.Drawing.Point(502, 17);
            this.txtbCameraDevId.Name = "txtbCameraDevId";
            this.txtbCameraDevId.ReadOnly = true;
            this.txtbCameraDevId.Size = new System.Drawing.Size(80, 20);
            this.txtbCameraDevId.TabIndex = 5;
            // 
            // txtbCameraName
            // 
            this.txtbCameraName.Location = new System.Drawing.Point(285, 17);
            this.txtbCameraName.Name = "txtbCameraName";
            this.txtbCameraName.ReadOnly = true;
            this.txtbCameraName.Size = new System.Drawing.Size(130, 20);
            this.txtbCameraName.TabIndex = 4;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(593, 20);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(57, 13);
            this.label11.TabIndex = 3;
            this.label11.Text = "Proxy Id:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(430, 20);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(66, 13);
            this.label9.TabIndex = 2;
            this.label9.Text = "Device Id:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(190, 20);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(89, 13);
            this.label8.TabIndex = 1;
            this.label8.Text = "Camera Name:";
            // 
            // chkbAltCamera
            // 
            this.chkbAltCamera.AutoSize = true;
            this.chkbAltCamera.Location = new System.Drawing.Point(16, 20);
            this.chkbAltCamera.Name = "chkbAltCamera";
            this.chkbAltCamera.Size = new System.Drawing.Size(149, 17);
            this.chkbAltCamera.TabIndex = 0;
            this.chkbAltCamera.Text = "Use Alternate Camera";
            this.chkbAltCamera.UseVisualStyleBackColor = true;
            this.chkbAltCamera.CheckedChanged += new System.EventHandler(this.chkbAlternateCamera_CheckedChanged);
            // 
            // PropertiesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.grpbCustomBtns);
            this.Controls.Add(this.grpbSipInfo);
            this.Controls.Add(this.grpbVolume);
            this.Controls.Add(this.grpbBehavior);
            this.Controls.Add(this.grpbAppearance);
            this.Name = "PropertiesControl";
            this.Size = new System.Drawing.Size(778, 381);
            this.Load += new System.EventHandler(this.PropertiesControl_Load);
            this.grpbAppearance.ResumeLayout(false);
            this.grpbAppearance.PerformLayout();
            this.grpbBehavior.ResumeLayout(false);
            this.grpbBehavior.PerformLayout();
            this.grpbVolume.ResumeLayout(false);
            this.grpbVolume.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMicrophone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRinger)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSpeaker)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkbMicrophone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkbSpeaker)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkbRinger)).EndInit();
            this.grpbSipInfo.ResumeLayout(false);
            this.grpbSipInfo.PerformLayout();
            this.grpbCustomBtns.ResumeLayout(false);
            this.grpbCustomBtns.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.CheckBox chkbExcludeFromNavigator;
        private System.Windows.Forms.CheckBox chkbPlayDoorChime;
        private System.Windows.Forms.CheckBox chkbDoNotDisturb;
        private System.Windows.Forms.CheckBox chkbAutoAnswer;
        private System.Windows.Forms.CheckBox chkbSendVideo;
        private System.Windows.Forms.CheckBox chkbMonitorMode;
        private System.Windows.Forms.CheckBox chkbHighDefinition;
        private System.Windows.Forms.GroupBox grpbAppearance;
        private System.Windows.Forms.GroupBox grpbBehavior;
        private System.Windows.Forms.GroupBox grpbVolume;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TrackBar trkbRinger;
        private System.Windows.Forms.TrackBar trkbSpeaker;
        private System.Windows.Forms.TrackBar trkbMicrophone;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox grpbSipInfo;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtbUserName;
        private System.Windows.Forms.GroupBox grpbCustomBtns;
        private System.Windows.Forms.TextBox txtbCustomButton1Label;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtbCustomButton2Label;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.CheckBox chkbUseCustomButton2;
        private System.Windows.Forms.CheckBox chkbUseCustomButton1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtbDisplayName;
        private System.Windows.Forms.TextBox txtbIPAddress;
        private System.Windows.Forms.NumericUpDown numSpeaker;
        private System.Windows.Forms.NumericUpDown numMicrophone;
        private System.Windows.Forms.NumericUpDown numRinger;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtbCameraProxyId;
        private System.Windows.Forms.TextBox txtbCameraDevId;
        private System.Windows.Forms.TextBox txtbCameraName;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox chkbAltCamera;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button btnExampleEdit;
        private System.Windows.Forms.TextBox txtBxExample;
        private System.Windows.Forms.CheckBox chkbDialPadUI;
        private System.Windows.Forms.CheckBox chkbEchoCalibration;
        private System.Windows.Forms.CheckBox chkbDisableEchoCancellation;
    }
}
