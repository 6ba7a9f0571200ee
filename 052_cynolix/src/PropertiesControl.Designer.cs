namespace cynolix
{
    partial class PropertiesControl
    {
        private System.ComponentModel.Container components;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropertiesControl));
            this.label_CA10 = new System.Windows.Forms.Label();
            this.linkLabel_InstallGuide = new System.Windows.Forms.LinkLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.label_ControllerStatus = new System.Windows.Forms.Label();
            this.label_TopSeparatorLine = new System.Windows.Forms.Label();
            this.ListView_HardwareDeviceList = new System.Windows.Forms.ListView();
            this.State = new System.Windows.Forms.ColumnHeader();
            this.Hardware = new System.Windows.Forms.ColumnHeader();
            this.ActionNeeded = new System.Windows.Forms.ColumnHeader();
            this.listView_FaultLog = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.label_Logs = new System.Windows.Forms.Label();
            this.button_CopyToClipboard = new System.Windows.Forms.Button();
            this.button_ClearLogs = new System.Windows.Forms.Button();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // label_CA10
            // 
            this.label_CA10.AutoSize = true;
            this.label_CA10.Font = new System.Drawing.Font("Arial", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_CA10.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label_CA10.Location = new System.Drawing.Point(3, 12);
            this.label_CA10.Name = "label_CA10";
            this.label_CA10.Size = new System.Drawing.Size(97, 33);
            this.label_CA10.TabIndex = 0;
            this.label_CA10.Text = "CA-10";
            // 
            // linkLabel_InstallGuide
            // 
            this.linkLabel_InstallGuide.AutoSize = true;
            this.linkLabel_InstallGuide.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabel_InstallGuide.ForeColor = System.Drawing.Color.FromArgb(74, 144, 226);
            this.linkLabel_InstallGuide.Location = new System.Drawing.Point(240, 18);
            this.linkLabel_InstallGuide.Name = "linkLabel_InstallGuide";
            this.linkLabel_InstallGuide.Size = new System.Drawing.Size(110, 16);
            this.linkLabel_InstallGuide.TabIndex = 176;
            this.linkLabel_InstallGuide.TabStop = true;
            this.linkLabel_InstallGuide.Text = "Installation Guide";
            this.linkLabel_InstallGuide.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_InstallGuide_LinkClicked);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(3, 62);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(118, 16);
            this.label1.TabIndex = 178;
            this.label1.Text = "Controller Status:";
            // 
            // label_ControllerStatus
            // 
            this.label_ControllerStatus.AutoSize = true;
            this.label_ControllerStatus.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_ControllerStatus.Location = new System.Drawing.Point(127, 62);
            this.label_ControllerStatus.Name = "label_ControllerStatus";
            this.label_ControllerStatus.Size = new System.Drawing.Size(44, 16);
            this.label_ControllerStatus.TabIndex = 179;
            this.label_ControllerStatus.Text = "Offline";
            // 
            // label_TopSeparatorLine
            // 
            this.label_TopSeparatorLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label_TopSeparatorLine.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_TopSeparatorLine.Location = new System.Drawing.Point(0, 50);
            this.label_TopSeparatorLine.Name = "label_TopSeparatorLine";
            this.label_TopSeparatorLine.Size = new System.Drawing.Size(1010, 2);
            this.label_TopSeparatorLine.TabIndex = 180;
            this.label_TopSeparatorLine.Text = "label2";
            // 
            // ListView_HardwareDeviceList
            // 
            this.ListView_HardwareDeviceList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ListView_HardwareDeviceList.BackColor = System.Drawing.SystemColors.Window;
            this.ListView_HardwareDeviceList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.State,
            this.Hardware,
            this.ActionNeeded});
            this.ListView_HardwareDeviceList.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ListView_HardwareDeviceList.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.ListView_HardwareDeviceList.FullRowSelect = true;
            this.ListView_HardwareDeviceList.Location = new System.Drawing.Point(7, 85);
            this.ListView_HardwareDeviceList.Name = "ListView_HardwareDeviceList";
            this.ListView_HardwareDeviceList.Size = new System.Drawing.Size(1021, 226);
            this.ListView_HardwareDeviceList.TabIndex = 181;
            this.ListView_HardwareDeviceList.UseCompatibleStateImageBehavior = false;
            this.ListView_HardwareDeviceList.View = System.Windows.Forms.View.Details;
            // 
            // State
            // 
            this.State.Text = "State";
            this.State.Width = 70;
            // 
            // Hardware
            // 
            this.Hardware.Text = "Hardware";
            this.Hardware.Width = 240;
            // 
            // ActionNeeded
            // 
            this.ActionNeeded.Text = "Action Needed";
            this.ActionNeeded.Width = 691;
            // 
            // listView_FaultLog
            // 
            this.listView_FaultLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView_FaultLog.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            this.listView_FaultLog.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listView_FaultLog.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.listView_FaultLog.FullRowSelect = true;
            this.listView_FaultLog.Location = new System.Drawing.Point(7, 355);
            this.listView_FaultLog.Name = "listView_FaultLog";
            this.listView_FaultLog.Size = new System.Drawing.Size(1021, 298);
            this.listView_FaultLog.TabIndex = 182;
            this.listView_FaultLog.UseCompatibleStateImageBehavior = false;
            this.listView_FaultLog.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "State";
            this.columnHeader1.Width = 70;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Hardware";
            this.columnHeader2.Width = 240;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Status";
            this.columnHeader3.Width = 380;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Timestamp";
            this.columnHeader4.Width = 190;
            // 
            // label_Logs
            // 
            this.label_Logs.AutoSize = true;
            this.label_Logs.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Logs.Location = new System.Drawing.Point(3, 332);
            this.label_Logs.Name = "label_Logs";
            this.label_Logs.Size = new System.Drawing.Size(42, 16);
            this.label_Logs.TabIndex = 183;
            this.label_Logs.Text = "Logs:";
            // 
            // button_CopyToClipboard
            // 
            this.button_CopyToClipboard.Location = new System.Drawing.Point(591, 330);
            this.button_CopyToClipboard.Name = "button_CopyToClipboard";
            this.button_CopyToClipboard.Size = new System.Drawing.Size(122, 21);
            this.button_CopyToClipboard.TabIndex = 184;
            this.button_CopyToClipboard.Text = "Copy to Clipboard";
            this.button_CopyToClipboard.UseVisualStyleBackColor = true;
            this.button_CopyToClipboard.Click += new System.EventHandler(this.button_CopyToClipboard_Click);
            // 
            // button_ClearLogs
            // 
            this.button_ClearLogs.Location = new System.Drawing.Point(740, 330);
            this.button_ClearLogs.Name = "button_ClearLogs";
            this.button_ClearLogs.Size = new System.Drawing.Size(91, 21);
            this.button_ClearLogs.TabIndex = 185;
            this.button_ClearLogs.Text = "Clear Logs";
            this.button_ClearLogs.UseVisualStyleBackColor = true;
            this.button_ClearLogs.Click += new System.EventHandler(this.button_ClearLogs_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox2.BackColor = System.Drawing.Color.FromArgb(205, 205, 205);
            this.pictureBox2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox2.InitialImage = null;
            this.pictureBox2.Location = new System.Drawing.Point(6, 317);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(1031, 7);
            this.pictureBox2.TabIndex = 186;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(210, 17);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(23, 19);
            this.pictureBox1.TabIndex = 177;
            this.pictureBox1.TabStop = false;
            // 
            // PropertiesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.button_ClearLogs);
            this.Controls.Add(this.button_CopyToClipboard);
            this.Controls.Add(this.label_Logs);
            this.Controls.Add(this.listView_FaultLog);
            this.Controls.Add(this.ListView_HardwareDeviceList);
            this.Controls.Add(this.label_TopSeparatorLine);
            this.Controls.Add(this.label_ControllerStatus);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.linkLabel_InstallGuide);
            this.Controls.Add(this.label_CA10);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MinimumSize = new System.Drawing.Size(856, 676);
            this.Name = "PropertiesControl";
            this.Size = new System.Drawing.Size(1031, 676);
            this.Load += new System.EventHandler(this.PropertiesControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label_CA10;
        private System.Windows.Forms.LinkLabel linkLabel_InstallGuide;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label_ControllerStatus;
        private System.Windows.Forms.Label label_TopSeparatorLine;
        private System.Windows.Forms.ListView ListView_HardwareDeviceList;
        private System.Windows.Forms.ColumnHeader State;
        private System.Windows.Forms.ColumnHeader Hardware;
        private System.Windows.Forms.ColumnHeader ActionNeeded;
        private System.Windows.Forms.ListView listView_FaultLog;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.Label label_Logs;
        private System.Windows.Forms.Button button_CopyToClipboard;
        private System.Windows.Forms.Button button_ClearLogs;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.PictureBox pictureBox2;
    }
}
