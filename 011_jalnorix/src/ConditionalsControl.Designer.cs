namespace jalnorix
{
    partial class ConditionalsControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConditionalsControl));
            this.rbDoorbellPressed = new System.Windows.Forms.RadioButton();
            this.rbDoorbellReleased = new System.Windows.Forms.RadioButton();
            this.pbReleased = new System.Windows.Forms.PictureBox();
            this.pbPressed = new System.Windows.Forms.PictureBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.intercomGroup = new System.Windows.Forms.GroupBox();
            this.deviceNames = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.currentSessionRBNo = new System.Windows.Forms.RadioButton();
            this.currentSessionRBYes = new System.Windows.Forms.RadioButton();
            this.label11 = new System.Windows.Forms.Label();
            this.monitorModeRBOff = new System.Windows.Forms.RadioButton();
            this.monitorModeRBOn = new System.Windows.Forms.RadioButton();
            this.label10 = new System.Windows.Forms.Label();
            this.answerWithVidRBOff = new System.Windows.Forms.RadioButton();
            this.answerWithVidRBOn = new System.Windows.Forms.RadioButton();
            this.label7 = new System.Windows.Forms.Label();
            this.dndOffRB = new System.Windows.Forms.RadioButton();
            this.dndOnRB = new System.Windows.Forms.RadioButton();
            this.callerNameRB = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.pbReleased)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPressed)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.intercomGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbDoorbellPressed
            // 
            this.rbDoorbellPressed.AutoSize = true;
            this.rbDoorbellPressed.Location = new System.Drawing.Point(45, 55);
            this.rbDoorbellPressed.Name = "rbDoorbellPressed";
            this.rbDoorbellPressed.Size = new System.Drawing.Size(132, 17);
            this.rbDoorbellPressed.TabIndex = 7;
            this.rbDoorbellPressed.TabStop = true;
            this.rbDoorbellPressed.Text = "the Doorbell is pressed";
            this.rbDoorbellPressed.UseVisualStyleBackColor = true;
            this.rbDoorbellPressed.Click += new System.EventHandler(this.rbDoorbellPressed_Click);
            // 
            // rbDoorbellReleased
            // 
            this.rbDoorbellReleased.AutoSize = true;
            this.rbDoorbellReleased.Location = new System.Drawing.Point(45, 19);
            this.rbDoorbellReleased.Name = "rbDoorbellReleased";
            this.rbDoorbellReleased.Size = new System.Drawing.Size(135, 17);
            this.rbDoorbellReleased.TabIndex = 6;
            this.rbDoorbellReleased.TabStop = true;
            this.rbDoorbellReleased.Text = "the Doorbell is released";
            this.rbDoorbellReleased.UseVisualStyleBackColor = true;
            this.rbDoorbellReleased.Click += new System.EventHandler(this.rbDoorbellReleased_Click);
            // 
            // pbReleased
            // 
            this.pbReleased.Image = ((System.Drawing.Image)(resources.GetObject("pbReleased.Image")));
            this.pbReleased.Location = new System.Drawing.Point(4, 19);
            this.pbReleased.Name = "pbReleased";
            this.pbReleased.Size = new System.Drawing.Size(32, 32);
            this.pbReleased.TabIndex = 17;
            this.pbReleased.TabStop = false;
            // 
            // pbPressed
            // 
            this.pbPressed.Image = ((System.Drawing.Image)(resources.GetObject("pbPressed.Image")));
            this.pbPressed.Location = new System.Drawing.Point(5, 55);
            this.pbPressed.Name = "pbPressed";
            this.pbPressed.Size = new System.Drawing.Size(32, 32);
            this.pbPressed.TabIndex = 18;
            this.pbPressed.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.pbPressed);
            this.groupBox1.Controls.Add(this.pbReleased);
            this.groupBox1.Controls.Add(this.rbDoorbellPressed);
            this.groupBox1.Controls.Add(this.rbDoorbellReleased);
            this.groupBox1.Location = new System.Drawing.Point(9, 10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(233, 96);
            this.groupBox1.TabIndex = 31;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Doorbell Button";
            // 
            // intercomGroup
            // 
            this.intercomGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.intercomGroup.Controls.Add(this.deviceNames);
            this.intercomGroup.Controls.Add(this.label12);
            this.intercomGroup.Controls.Add(this.currentSessionRBNo);
            this.intercomGroup.Controls.Add(this.currentSessionRBYes);
            this.intercomGroup.Controls.Add(this.label11);
            this.intercomGroup.Controls.Add(this.monitorModeRBOff);
            this.intercomGroup.Controls.Add(this.monitorModeRBOn);
            this.intercomGroup.Controls.Add(this.label10);
            this.intercomGroup.Controls.Add(this.answerWithVidRBOff);
            this.intercomGroup.Controls.Add(this.answerWithVidRBOn);
            this.intercomGroup.Controls.Add(this.label7);
            this.intercomGroup.Controls.Add(this.dndOffRB);
            this.intercomGroup.Controls.Add(this.dndOnRB);
            this.intercomGroup.Controls.Add(this.callerNameRB);
            this.intercomGroup.Location = new System.Drawing.Point(9, 139);
            this.intercomGroup.Name = "intercomGroup";
            this.intercomGroup.Size = new System.Drawing.Size(283, 178);
            this.intercomGroup.TabIndex = 32;
            this.intercomGroup.TabStop = false;
            this.intercomGroup.Text = "Intercom";
            // 
            // deviceNames
            // 
            this.deviceNames.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.deviceNames.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.deviceNames.FormattingEnabled = true;
            this.deviceNames.Location = new System.Drawing.Point(118, 18);
            this.deviceNames.Name = "deviceNames";
            this.deviceNames.Size = new System.Drawing.Size(154, 21);
            this.deviceNames.TabIndex = 25;
            this.deviceNames.SelectedIndexChanged += new System.EventHandler(this.callNameChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(11, 125);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(81, 13);
            this.label12.TabIndex = 23;
            this.label12.Text = "Current Session";
            // 
            // currentSessionRBNo
            // 
            this.currentSessionRBNo.AutoSize = true;
            this.currentSessionRBNo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.currentSessionRBNo.Location = new System.Drawing.Point(163, 125);
            this.currentSessionRBNo.Name = "currentSessionRBNo";
            this.currentSessionRBNo.Size = new System.Drawing.Size(45, 18);
            this.currentSessionRBNo.TabIndex = 22;
            this.currentSessionRBNo.Text = "No";
            this.currentSessionRBNo.Click += new System.EventHandler(this.processRadio_Click);
            // 
            // currentSessionRBYes
            // 
            this.currentSessionRBYes.AutoSize = true;
            this.currentSessionRBYes.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.currentSessionRBYes.Location = new System.Drawing.Point(118, 125);
            this.currentSessionRBYes.Name = "currentSessionRBYes";
            this.currentSessionRBYes.Size = new System.Drawing.Size(49, 18);
            this.currentSessionRBYes.TabIndex = 21;
            this.currentSessionRBYes.Text = "Yes";
            this.currentSessionRBYes.Click += new System.EventHandler(this.processRadio_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(10, 101);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(72, 13);
            this.label11.TabIndex = 20;
            this.label11.Text = "Monitor Mode";
            // 
            // monitorModeRBOff
            // 
            this.monitorModeRBOff.AutoSize = true;
            this.monitorModeRBOff.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.monitorModeRBOff.Location = new System.Drawing.Point(163, 101);
            this.monitorModeRBOff.Name = "monitorModeRBOff";
            this.monitorModeRBOff.Size = new System.Drawing.Size(45, 18);
            this.monitorModeRBOff.TabIndex = 19;
            this.monitorModeRBOff.Text = "Off";
            this.monitorModeRBOff.Click += new System.EventHandler(this.processRadio_Click);
            // 
            // monitorModeRBOn
            // 
            this.monitorModeRBOn.AutoSize = true;
            this.monitorModeRBOn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.monitorModeRBOn.Location = new System.Drawing.Point(118, 101);
            this.monitorModeRBOn.Name = "monitorModeRBOn";
            this.monitorModeRBOn.Size = new System.Drawing.Size(45, 18);
            this.monitorModeRBOn.TabIndex = 18;
            this.monitorModeRBOn.Text = "On";
            this.monitorModeRBOn.Click += new System.EventHandler(this.processRadio_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(10, 77);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(62, 13);
            this.label10.TabIndex = 17;
            this.label10.Text = "Send Video";
            // 
            // answerWithVidRBOff
            // 
            this.answerWithVidRBOff.AutoSize = true;
            this.answerWithVidRBOff.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.answerWithVidRBOff.Location = new System.Drawing.Point(163, 77);
            this.answerWithVidRBOff.Name = "answerWithVidRBOff";
            this.answerWithVidRBOff.Size = new System.Drawing.Size(45, 18);
            this.answerWithVidRBOff.TabIndex = 16;
            this.answerWithVidRBOff.Text = "Off";
            this.answerWithVidRBOff.Click += new System.EventHandler(this.processRadio_Click);
            // 
            // answerWithVidRBOn
            // 
            this.answerWithVidRBOn.AutoSize = true;
            this.answerWithVidRBOn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.answerWithVidRBOn.Location = new System.Drawing.Point(118, 77);
            this.answerWithVidRBOn.Name = "answerWithVidRBOn";
            this.answerWithVidRBOn.Size = new System.Drawing.Size(45, 18);
            this.answerWithVidRBOn.TabIndex = 15;
            this.answerWithVidRBOn.Text = "On";
            this.answerWithVidRBOn.Click += new System.EventHandler(this.processRadio_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(10, 53);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(77, 13);
            this.label7.TabIndex = 8;
            this.label7.Text = "Do Not Disturb";
            // 
            // dndOffRB
            // 
            this.dndOffRB.AutoSize = true;
            this.dndOffRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.dndOffRB.Location = new System.Drawing.Point(163, 53);
            this.dndOffRB.Name = "dndOffRB";
            this.dndOffRB.Size = new System.Drawing.Size(45, 18);
            this.dndOffRB.TabIndex = 5;
            this.dndOffRB.Text = "Off";
            this.dndOffRB.Click += new System.EventHandler(this.processRadio_Click);
            // 
            // dndOnRB
            // 
            this.dndOnRB.AutoSize = true;
            this.dndOnRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.dndOnRB.Location = new System.Drawing.Point(118, 53);
            this.dndOnRB.Name = "dndOnRB";
            this.dndOnRB.Size = new System.Drawing.Size(45, 18);
            this.dndOnRB.TabIndex = 4;
            this.dndOnRB.Text = "On";
            this.dndOnRB.Click += new System.EventHandler(this.processRadio_Click);
            // 
            // callerNameRB
            // 
            this.callerNameRB.AutoSize = true;
            this.callerNameRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.callerNameRB.Location = new System.Drawing.Point(10, 19);
            this.callerNameRB.Name = "callerNameRB";
            this.callerNameRB.Size = new System.Drawing.Size(95, 18);
            this.callerNameRB.TabIndex = 2;
            this.callerNameRB.Text = "Caller\'s Name";
            this.callerNameRB.Click += new System.EventHandler(this.processRadio_Click);
            // 
            // ConditionalsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.intercomGroup);
            this.Controls.Add(this.groupBox1);
            this.Name = "ConditionalsControl";
            this.Size = new System.Drawing.Size(373, 370);
            ((System.ComponentModel.ISupportInitialize)(this.pbReleased)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPressed)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.intercomGroup.ResumeLayout(false);
            this.intercomGroup.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.RadioButton rbDoorbellPressed;
        private System.Windows.Forms.RadioButton rbDoorbellReleased;
        private System.Windows.Forms.PictureBox pbReleased;
        private System.Windows.Forms.PictureBox pbPressed;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox intercomGroup;
        private System.Windows.Forms.ComboBox deviceNames;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.RadioButton currentSessionRBNo;
        private System.Windows.Forms.RadioButton currentSessionRBYes;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.RadioButton monitorModeRBOff;
        private System.Windows.Forms.RadioButton monitorModeRBOn;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.RadioButton answerWithVidRBOff;
        private System.Windows.Forms.RadioButton answerWithVidRBOn;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.RadioButton dndOffRB;
        private System.Windows.Forms.RadioButton dndOnRB;
        private System.Windows.Forms.RadioButton callerNameRB;
    }
}
