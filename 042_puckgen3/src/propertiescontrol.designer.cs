namespace puck_gen3
{
    partial class PropertiesControl
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.groupBoxNetwork = new System.Windows.Forms.GroupBox();
            this.VersionTextBox = new System.Windows.Forms.TextBox();
            this.MACTextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.faultDetectGrp = new System.Windows.Forms.GroupBox();
            this.resetBtn = new System.Windows.Forms.Button();
            this.faultStatusTxt = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.energyInfo = new Quasario.Common.Driver.Lighting.EnergyInfo();
            this.loadPanel = new System.Windows.Forms.Panel();
            this.dimmingModeGB = new System.Windows.Forms.GroupBox();
            this.dimModeSet = new System.Windows.Forms.Button();
            this.dimmingModesCB = new System.Windows.Forms.ComboBox();
            this.detectedTB = new System.Windows.Forms.TextBox();
            this.detectedLbl = new System.Windows.Forms.Label();
            this.ignoreCB = new System.Windows.Forms.CheckBox();
            this.groupBoxNetwork.SuspendLayout();
            this.faultDetectGrp.SuspendLayout();
            this.loadPanel.SuspendLayout();
            this.dimmingModeGB.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxNetwork
            // 
            this.groupBoxNetwork.Controls.Add(this.VersionTextBox);
            this.groupBoxNetwork.Controls.Add(this.MACTextBox);
            this.groupBoxNetwork.Controls.Add(this.label4);
            this.groupBoxNetwork.Controls.Add(this.label5);
            this.groupBoxNetwork.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxNetwork.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxNetwork.Location = new System.Drawing.Point(0, 206);
            this.groupBoxNetwork.Name = "groupBoxNetwork";
            this.groupBoxNetwork.Size = new System.Drawing.Size(502, 55);
            this.groupBoxNetwork.TabIndex = 7;
            this.groupBoxNetwork.TabStop = false;
            this.groupBoxNetwork.Text = "Network";
            // 
            // VersionTextBox
            // 
            this.VersionTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.VersionTextBox.Location = new System.Drawing.Point(276, 24);
            this.VersionTextBox.MaxLength = 32;
            this.VersionTextBox.Name = "VersionTextBox";
            this.VersionTextBox.ReadOnly = true;
            this.VersionTextBox.Size = new System.Drawing.Size(112, 20);
            this.VersionTextBox.TabIndex = 3;
            // 
            // MACTextBox
            // 
            this.MACTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MACTextBox.Location = new System.Drawing.Point(47, 24);
            this.MACTextBox.MaxLength = 32;
            this.MACTextBox.Name = "MACTextBox";
            this.MACTextBox.ReadOnly = true;
            this.MACTextBox.Size = new System.Drawing.Size(112, 20);
            this.MACTextBox.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 24);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(33, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "MAC";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(217, 24);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "Version:";
            // 
            // faultDetectGrp
            // 
            this.faultDetectGrp.Controls.Add(this.resetBtn);
            this.faultDetectGrp.Controls.Add(this.faultStatusTxt);
            this.faultDetectGrp.Controls.Add(this.label21);
            this.faultDetectGrp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.faultDetectGrp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.faultDetectGrp.Location = new System.Drawing.Point(3, 3);
            this.faultDetectGrp.Name = "faultDetectGrp";
            this.faultDetectGrp.Size = new System.Drawing.Size(253, 88);
            this.faultDetectGrp.TabIndex = 3;
            this.faultDetectGrp.TabStop = false;
            this.faultDetectGrp.Text = "Fault Detection";
            // 
            // resetBtn
            // 
            this.resetBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.resetBtn.Location = new System.Drawing.Point(107, 54);
            this.resetBtn.Name = "resetBtn";
            this.resetBtn.Size = new System.Drawing.Size(58, 23);
            this.resetBtn.TabIndex = 2;
            this.resetBtn.Text = "Reset";
            this.resetBtn.Click += new System.EventHandler(this.resetBtn_Click);
            // 
            // faultStatusTxt
            // 
            this.faultStatusTxt.BackColor = System.Drawing.Color.Lime;
            this.faultStatusTxt.ForeColor = System.Drawing.SystemColors.WindowText;
            this.faultStatusTxt.Location = new System.Drawing.Point(68, 26);
            this.faultStatusTxt.Name = "faultStatusTxt";
            this.faultStatusTxt.ReadOnly = true;
            this.faultStatusTxt.Size = new System.Drawing.Size(136, 20);
            this.faultStatusTxt.TabIndex = 1;
            this.faultStatusTxt.Text = "- - - OK - - -";
            this.faultStatusTxt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(15, 30);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(47, 13);
            this.label21.TabIndex = 0;
            this.label21.Text = "Status:";
            // 
            // energyInfo
            // 
            this.energyInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.energyInfo.Location = new System.Drawing.Point(0, 98);
            this.energyInfo.Name = "energyInfo";
            this.energyInfo.Size = new System.Drawing.Size(502, 108);
            this.energyInfo.TabIndex = 10;
            // 
            // loadPanel
            // 
            this.loadPanel.Controls.Add(this.dimmingModeGB);
            this.loadPanel.Controls.Add(this.faultDetectGrp);
            this.loadPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.loadPanel.Location = new System.Drawing.Point(0, 0);
            this.loadPanel.Name = "loadPanel";
            this.loadPanel.Size = new System.Drawing.Size(502, 98);
            this.loadPanel.TabIndex = 11;
            // 
            // dimmingModeGB
            // 
            this.dimmingModeGB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dimmingModeGB.Controls.Add(this.dimModeSet);
            this.dimmingModeGB.Controls.Add(this.dimmingModesCB);
            this.dimmingModeGB.Controls.Add(this.detectedTB);
            this.dimmingModeGB.Controls.Add(this.detectedLbl);
            this.dimmingModeGB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.dimmingModeGB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dimmingModeGB.Location = new System.Drawing.Point(262, 3);
            this.dimmingModeGB.Name = "dimmingModeGB";
            this.dimmingModeGB.Size = new System.Drawing.Size(237, 88);
            this.dimmingModeGB.TabIndex = 4;
            this.dimmingModeGB.TabStop = false;
            this.dimmingModeGB.Text = "Dimming Mode";
            // 
            // dimModeSet
            // 
            this.dimModeSet.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.dimModeSet.Location = new System.Drawing.Point(174, 24);
            this.dimModeSet.Name = "dimModeSet";
            this.dimModeSet.Size = new System.Drawing.Size(40, 23);
            this.dimModeSet.TabIndex = 1;
            this.dimModeSet.Text = "Set";
            this.dimModeSet.Click += new System.EventHandler(this.dimModeSet_Click);
            // 
            // dimmingModesCB
            // 
            this.dimmingModesCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dimmingModesCB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dimmingModesCB.FormattingEnabled = true;
            this.dimmingModesCB.Items.AddRange(new object[] {
            "Auto-Detect",
            "Forward Phase",
            "Reverse Phase"});
            this.dimmingModesCB.Location = new System.Drawing.Point(43, 25);
            this.dimmingModesCB.Name = "dimmingModesCB";
            this.dimmingModesCB.Size = new System.Drawing.Size(122, 21);
            this.dimmingModesCB.TabIndex = 0;
            // 
            // detectedTB
            // 
            this.detectedTB.Location = new System.Drawing.Point(106, 55);
            this.detectedTB.Name = "detectedTB";
            this.detectedTB.ReadOnly = true;
            this.detectedTB.Size = new System.Drawing.Size(108, 20);
            this.detectedTB.TabIndex = 3;
            this.detectedTB.Visible = false;
            // 
            // detectedLbl
            // 
            this.detectedLbl.Location = new System.Drawing.Point(30, 59);
            this.detectedLbl.Name = "detectedLbl";
            this.detectedLbl.Size = new System.Drawing.Size(70, 14);
            this.detectedLbl.TabIndex = 2;
            this.detectedLbl.Text = "Detected:";
            this.detectedLbl.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.detectedLbl.Visible = false;
            // 
            // ignoreCB
            // 
            this.ignoreCB.AutoSize = true;
            this.ignoreCB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ignoreCB.Location = new System.Drawing.Point(11, 267);
            this.ignoreCB.Name = "ignoreCB";
            this.ignoreCB.Size = new System.Drawing.Size(227, 17);
            this.ignoreCB.TabIndex = 12;
            this.ignoreCB.Text = "Ignore device when it comes online";
            this.ignoreCB.UseVisualStyleBackColor = true;
            this.ignoreCB.CheckedChanged += new System.EventHandler(this.ignoreCB_CheckedChanged);
            // 
            // PropertiesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.ignoreCB);
            this.Controls.Add(this.groupBoxNetwork);
            this.Controls.Add(this.energyInfo);
            this.Controls.Add(this.loadPanel);
            this.Name = "PropertiesControl";
            this.Size = new System.Drawing.Size(502, 293);
            this.Load += new System.EventHandler(this.PropertiesControl_Load);
            this.groupBoxNetwork.ResumeLayout(false);
            this.groupBoxNetwork.PerformLayout();
            this.faultDetectGrp.ResumeLayout(false);
            this.faultDetectGrp.PerformLayout();
            this.loadPanel.ResumeLayout(false);
            this.dimmingModeGB.ResumeLayout(false);
            this.dimmingModeGB.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.GroupBox groupBoxNetwork;
        private System.Windows.Forms.TextBox VersionTextBox;
        private System.Windows.Forms.TextBox MACTextBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox faultDetectGrp;
        private System.Windows.Forms.Button resetBtn;
        private System.Windows.Forms.TextBox faultStatusTxt;
        private System.Windows.Forms.Label label21;
        private Quasario.Common.Driver.Lighting.EnergyInfo energyInfo;
        private System.Windows.Forms.Panel loadPanel;
        private System.Windows.Forms.GroupBox dimmingModeGB;
        private System.Windows.Forms.Button dimModeSet;
        private System.Windows.Forms.ComboBox dimmingModesCB;
        private System.Windows.Forms.TextBox detectedTB;
        private System.Windows.Forms.Label detectedLbl;
        private System.Windows.Forms.CheckBox ignoreCB;
    }
}
