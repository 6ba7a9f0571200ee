namespace jalnorix
{
    partial class CommandsControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rbGreenLedOff = new System.Windows.Forms.RadioButton();
            this.rbGreenLedOn = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbBlueLedOn = new System.Windows.Forms.RadioButton();
            this.rbBlueLedOff = new System.Windows.Forms.RadioButton();
            this.groupBoxRed = new System.Windows.Forms.GroupBox();
            this.rbRedLedOff = new System.Windows.Forms.RadioButton();
            this.rbRedLedOn = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.radioRingDoor = new System.Windows.Forms.RadioButton();
            this.intercomGroup = new System.Windows.Forms.GroupBox();
            this.deviceNames = new System.Windows.Forms.ComboBox();
            this.groupNames = new System.Windows.Forms.ComboBox();
            this.endCallRB = new System.Windows.Forms.RadioButton();
            this.broadcastRB = new System.Windows.Forms.RadioButton();
            this.regCallRB = new System.Windows.Forms.RadioButton();
            this.radioEnableButonLite = new System.Windows.Forms.RadioButton();
            this.radioEnableToggle = new System.Windows.Forms.RadioButton();
            this.radioDisableButonLite = new System.Windows.Forms.RadioButton();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBoxRed.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.intercomGroup.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.Transparent;
            this.groupBox2.Controls.Add(this.rbGreenLedOff);
            this.groupBox2.Controls.Add(this.rbGreenLedOn);
            this.groupBox2.Location = new System.Drawing.Point(169, 19);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(69, 64);
            this.groupBox2.TabIndex = 22;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Green";
            // 
            // rbGreenLedOff
            // 
            this.rbGreenLedOff.AutoSize = true;
            this.rbGreenLedOff.Location = new System.Drawing.Point(17, 37);
            this.rbGreenLedOff.Name = "rbGreenLedOff";
            this.rbGreenLedOff.Size = new System.Drawing.Size(39, 17);
            this.rbGreenLedOff.TabIndex = 19;
            this.rbGreenLedOff.TabStop = true;
            this.rbGreenLedOff.Text = "Off";
            this.rbGreenLedOff.UseVisualStyleBackColor = true;
            this.rbGreenLedOff.Click += new System.EventHandler(this.rbGreenLedOff_Click);
            // 
            // rbGreenLedOn
            // 
            this.rbGreenLedOn.AutoSize = true;
            this.rbGreenLedOn.Location = new System.Drawing.Point(17, 17);
            this.rbGreenLedOn.Name = "rbGreenLedOn";
            this.rbGreenLedOn.Size = new System.Drawing.Size(39, 17);
            this.rbGreenLedOn.TabIndex = 18;
            this.rbGreenLedOn.TabStop = true;
            this.rbGreenLedOn.Text = "On";
            this.rbGreenLedOn.UseVisualStyleBackColor = true;
            this.rbGreenLedOn.Click += new System.EventHandler(this.rbGreenLedOn_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbBlueLedOn);
            this.groupBox1.Controls.Add(this.rbBlueLedOff);
            this.groupBox1.Location = new System.Drawing.Point(94, 19);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(69, 64);
            this.groupBox1.TabIndex = 21;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Blue";
            // 
            // rbBlueLedOn
            // 
            this.rbBlueLedOn.AutoSize = true;
            this.rbBlueLedOn.Location = new System.Drawing.Point(14, 17);
            this.rbBlueLedOn.Name = "rbBlueLedOn";
            this.rbBlueLedOn.Size = new System.Drawing.Size(39, 17);
            this.rbBlueLedOn.TabIndex = 16;
            this.rbBlueLedOn.TabStop = true;
            this.rbBlueLedOn.Text = "On";
            this.rbBlueLedOn.UseVisualStyleBackColor = true;
            this.rbBlueLedOn.Click += new System.EventHandler(this.rbBlueLedOn_Click);
            // 
            // rbBlueLedOff
            // 
            this.rbBlueLedOff.AutoSize = true;
            this.rbBlueLedOff.Location = new System.Drawing.Point(14, 37);
            this.rbBlueLedOff.Name = "rbBlueLedOff";
            this.rbBlueLedOff.Size = new System.Drawing.Size(39, 17);
            this.rbBlueLedOff.TabIndex = 17;
            this.rbBlueLedOff.TabStop = true;
            this.rbBlueLedOff.Text = "Off";
            this.rbBlueLedOff.UseVisualStyleBackColor = true;
            this.rbBlueLedOff.Click += new System.EventHandler(this.rbBlueLedOff_Click);
            // 
            // groupBoxRed
            // 
            this.groupBoxRed.Controls.Add(this.rbRedLedOff);
            this.groupBoxRed.Controls.Add(this.rbRedLedOn);
            this.groupBoxRed.Location = new System.Drawing.Point(19, 19);
            this.groupBoxRed.Name = "groupBoxRed";
            this.groupBoxRed.Size = new System.Drawing.Size(69, 64);
            this.groupBoxRed.TabIndex = 20;
            this.groupBoxRed.TabStop = false;
            this.groupBoxRed.Text = "Red";
            // 
            // rbRedLedOff
            // 
            this.rbRedLedOff.AutoSize = true;
            this.rbRedLedOff.Location = new System.Drawing.Point(6, 40);
            this.rbRedLedOff.Name = "rbRedLedOff";
            this.rbRedLedOff.Size = new System.Drawing.Size(39, 17);
            this.rbRedLedOff.TabIndex = 15;
            this.rbRedLedOff.TabStop = true;
            this.rbRedLedOff.Text = "Off";
            this.rbRedLedOff.UseVisualStyleBackColor = true;
            this.rbRedLedOff.Click += new System.EventHandler(this.rbRedLedOff_Click);
            // 
            // rbRedLedOn
            // 
            this.rbRedLedOn.AutoSize = true;
            this.rbRedLedOn.Location = new System.Drawing.Point(6, 20);
            this.rbRedLedOn.Name = "rbRedLedOn";
            this.rbRedLedOn.Size = new System.Drawing.Size(39, 17);
            this.rbRedLedOn.TabIndex = 14;
            this.rbRedLedOn.TabStop = true;
            this.rbRedLedOn.Text = "On";
            this.rbRedLedOn.UseVisualStyleBackColor = true;
            this.rbRedLedOn.Click += new System.EventHandler(this.rbRedLedOn_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.groupBox1);
            this.groupBox3.Controls.Add(this.groupBox2);
            this.groupBox3.Controls.Add(this.groupBoxRed);
            this.groupBox3.Location = new System.Drawing.Point(9, 279);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(246, 94);
            this.groupBox3.TabIndex = 27;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Button LEDs";
            this.groupBox3.Visible = false;
            // 
            // radioRingDoor
            // 
            this.radioRingDoor.AutoSize = true;
            this.radioRingDoor.Location = new System.Drawing.Point(24, 19);
            this.radioRingDoor.Name = "radioRingDoor";
            this.radioRingDoor.Size = new System.Drawing.Size(105, 17);
            this.radioRingDoor.TabIndex = 28;
            this.radioRingDoor.TabStop = true;
            this.radioRingDoor.Text = "Ring the doorbell";
            this.radioRingDoor.UseVisualStyleBackColor = true;
            this.radioRingDoor.Click += new System.EventHandler(this.radioRingDoor_Click);
            // 
            // intercomGroup
            // 
            this.intercomGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.intercomGroup.Controls.Add(this.deviceNames);
            this.intercomGroup.Controls.Add(this.groupNames);
            this.intercomGroup.Controls.Add(this.endCallRB);
            this.intercomGroup.Controls.Add(this.broadcastRB);
            this.intercomGroup.Controls.Add(this.regCallRB);
            this.intercomGroup.Location = new System.Drawing.Point(9, 147);
            this.intercomGroup.Name = "intercomGroup";
            this.intercomGroup.Size = new System.Drawing.Size(349, 113);
            this.intercomGroup.TabIndex = 29;
            this.intercomGroup.TabStop = false;
            this.intercomGroup.Text = "Intercom";
            // 
            // deviceNames
            // 
            this.deviceNames.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.deviceNames.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.deviceNames.FormattingEnabled = true;
            this.deviceNames.Location = new System.Drawing.Point(111, 16);
            this.deviceNames.Name = "deviceNames";
            this.deviceNames.Size = new System.Drawing.Size(232, 21);
            this.deviceNames.TabIndex = 24;
            this.deviceNames.SelectedIndexChanged += new System.EventHandler(this.deviceNames_SelectedIndexChanged);
            // 
            // groupNames
            // 
            this.groupNames.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupNames.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.groupNames.FormattingEnabled = true;
            this.groupNames.Location = new System.Drawing.Point(111, 45);
            this.groupNames.Name = "groupNames";
            this.groupNames.Size = new System.Drawing.Size(232, 21);
            this.groupNames.TabIndex = 25;
            this.groupNames.SelectedIndexChanged += new System.EventHandler(this.groupNames_SelectedIndexChanged);
            // 
            // endCallRB
            // 
            this.endCallRB.AutoSize = true;
            this.endCallRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.endCallRB.Location = new System.Drawing.Point(24, 71);
            this.endCallRB.Name = "endCallRB";
            this.endCallRB.Size = new System.Drawing.Size(70, 18);
            this.endCallRB.TabIndex = 23;
            this.endCallRB.Text = "End Call";
            this.endCallRB.Click += new System.EventHandler(this.endCallRB_Click);
            // 
            // broadcastRB
            // 
            this.broadcastRB.AutoSize = true;
            this.broadcastRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.broadcastRB.Location = new System.Drawing.Point(24, 45);
            this.broadcastRB.Name = "broadcastRB";
            this.broadcastRB.Size = new System.Drawing.Size(79, 18);
            this.broadcastRB.TabIndex = 21;
            this.broadcastRB.Text = "Broadcast";
            this.broadcastRB.Click += new System.EventHandler(this.broadcastRB_Click);
            // 
            // regCallRB
            // 
            this.regCallRB.AutoSize = true;
            this.regCallRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.regCallRB.Location = new System.Drawing.Point(24, 19);
            this.regCallRB.Name = "regCallRB";
            this.regCallRB.Size = new System.Drawing.Size(88, 18);
            this.regCallRB.TabIndex = 2;
            this.regCallRB.Text = "Regular Call";
            this.regCallRB.Click += new System.EventHandler(this.regCallRB_Click);
            // 
            // radioEnableButonLite
            // 
            this.radioEnableButonLite.AutoSize = true;
            this.radioEnableButonLite.Location = new System.Drawing.Point(24, 42);
            this.radioEnableButonLite.Name = "radioEnableButonLite";
            this.radioEnableButonLite.Size = new System.Drawing.Size(146, 17);
            this.radioEnableButonLite.TabIndex = 30;
            this.radioEnableButonLite.TabStop = true;
            this.radioEnableButonLite.Text = "Enable Button Back Light";
            this.radioEnableButonLite.UseVisualStyleBackColor = true;
            this.radioEnableButonLite.Click += new System.EventHandler(this.radioEnableButonLite_Click);
            // 
            // radioEnableToggle
            // 
            this.radioEnableToggle.AutoSize = true;
            this.radioEnableToggle.Location = new System.Drawing.Point(24, 88);
            this.radioEnableToggle.Name = "radioEnableToggle";
            this.radioEnableToggle.Size = new System.Drawing.Size(88, 17);
            this.radioEnableToggle.TabIndex = 31;
            this.radioEnableToggle.TabStop = true;
            this.radioEnableToggle.Text = "Toggle Relay";
            this.radioEnableToggle.UseVisualStyleBackColor = true;
            this.radioEnableToggle.Click += new System.EventHandler(this.radioEnableToggle_Click);
            // 
            // radioDisableButonLite
            // 
            this.radioDisableButonLite.AutoSize = true;
            this.radioDisableButonLite.Location = new System.Drawing.Point(24, 65);
            this.radioDisableButonLite.Name = "radioDisableButonLite";
            this.radioDisableButonLite.Size = new System.Drawing.Size(148, 17);
            this.radioDisableButonLite.TabIndex = 32;
            this.radioDisableButonLite.TabStop = true;
            this.radioDisableButonLite.Text = "Disable Button Back Light";
            this.radioDisableButonLite.UseVisualStyleBackColor = true;
            this.radioDisableButonLite.Click += new System.EventHandler(this.radioDisableButonLite_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.radioRingDoor);
            this.groupBox4.Controls.Add(this.radioEnableToggle);
            this.groupBox4.Controls.Add(this.radioDisableButonLite);
            this.groupBox4.Controls.Add(this.radioEnableButonLite);
            this.groupBox4.Location = new System.Drawing.Point(9, 8);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(349, 124);
            this.groupBox4.TabIndex = 33;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Door Station";
            // 
            // CommandsControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.intercomGroup);
            this.Controls.Add(this.groupBox3);
            this.Name = "CommandsControl";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.Size = new System.Drawing.Size(366, 388);
            this.Load += new System.EventHandler(this.CommandsControl_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBoxRed.ResumeLayout(false);
            this.groupBoxRed.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.intercomGroup.ResumeLayout(false);
            this.intercomGroup.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rbGreenLedOff;
        private System.Windows.Forms.RadioButton rbGreenLedOn;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbBlueLedOn;
        private System.Windows.Forms.RadioButton rbBlueLedOff;
        private System.Windows.Forms.GroupBox groupBoxRed;
        private System.Windows.Forms.RadioButton rbRedLedOff;
        private System.Windows.Forms.RadioButton rbRedLedOn;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton radioRingDoor;
        private System.Windows.Forms.GroupBox intercomGroup;
        private System.Windows.Forms.ComboBox deviceNames;
        private System.Windows.Forms.ComboBox groupNames;
        private System.Windows.Forms.RadioButton endCallRB;
        private System.Windows.Forms.RadioButton broadcastRB;
        private System.Windows.Forms.RadioButton regCallRB;
        private System.Windows.Forms.RadioButton radioEnableButonLite;
        private System.Windows.Forms.RadioButton radioEnableToggle;
        private System.Windows.Forms.RadioButton radioDisableButonLite;
        private System.Windows.Forms.GroupBox groupBox4;
    }
}
