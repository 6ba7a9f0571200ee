namespace zaldaza
{
    partial class PropertiesControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.networkGB = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.macAddrTB = new System.Windows.Forms.TextBox();
            this.busAddrTB = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.fwVersionBox = new System.Windows.Forms.TextBox();
            this.power12vCB = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonFRS1 = new System.Windows.Forms.CheckBox();
            this.buttonFRS2 = new System.Windows.Forms.CheckBox();
            this.buttonFRS3 = new System.Windows.Forms.CheckBox();
            this.buttonFRS4 = new System.Windows.Forms.CheckBox();
            this.buttonsFRSLabel = new System.Windows.Forms.Label();
            this.networkGB.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // networkGB
            // 
            this.networkGB.Controls.Add(this.label1);
            this.networkGB.Controls.Add(this.macAddrTB);
            this.networkGB.Controls.Add(this.busAddrTB);
            this.networkGB.Controls.Add(this.label4);
            this.networkGB.Controls.Add(this.label7);
            this.networkGB.Controls.Add(this.fwVersionBox);
            this.networkGB.Dock = System.Windows.Forms.DockStyle.Top;
            this.networkGB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.networkGB.Location = new System.Drawing.Point(0, 39);
            this.networkGB.Name = "networkGB";
            this.networkGB.Size = new System.Drawing.Size(559, 79);
            this.networkGB.TabIndex = 8;
            this.networkGB.TabStop = false;
            this.networkGB.Text = "Network Settings";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(23, 51);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(86, 13);
            this.label1.TabIndex = 17;
            this.label1.Text = "MAC Address:";
            // 
            // macAddrTB
            // 
            this.macAddrTB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.macAddrTB.Location = new System.Drawing.Point(115, 48);
            this.macAddrTB.MaxLength = 20;
            this.macAddrTB.Name = "macAddrTB";
            this.macAddrTB.ReadOnly = true;
            this.macAddrTB.Size = new System.Drawing.Size(130, 20);
            this.macAddrTB.TabIndex = 18;
            // 
            // busAddrTB
            // 
            this.busAddrTB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.busAddrTB.Location = new System.Drawing.Point(115, 22);
            this.busAddrTB.MaxLength = 32;
            this.busAddrTB.Name = "busAddrTB";
            this.busAddrTB.ReadOnly = true;
            this.busAddrTB.Size = new System.Drawing.Size(130, 20);
            this.busAddrTB.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(28, 25);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(81, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "485 Address:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(275, 25);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(107, 13);
            this.label7.TabIndex = 15;
            this.label7.Text = "Firmware Version:";
            // 
            // fwVersionBox
            // 
            this.fwVersionBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fwVersionBox.Location = new System.Drawing.Point(385, 22);
            this.fwVersionBox.MaxLength = 20;
            this.fwVersionBox.Name = "fwVersionBox";
            this.fwVersionBox.ReadOnly = true;
            this.fwVersionBox.Size = new System.Drawing.Size(120, 20);
            this.fwVersionBox.TabIndex = 16;
            // 
            // power12vCB
            // 
            this.power12vCB.AutoSize = true;
            this.power12vCB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.power12vCB.Location = new System.Drawing.Point(12, 12);
            this.power12vCB.Name = "power12vCB";
            this.power12vCB.Size = new System.Drawing.Size(128, 17);
            this.power12vCB.TabIndex = 9;
            this.power12vCB.Text = "12v Power Output";
            this.power12vCB.UseVisualStyleBackColor = true;
            this.power12vCB.CheckedChanged += new System.EventHandler(this.power12vCB_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.power12vCB);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(559, 39);
            this.panel1.TabIndex = 10;
            // 
            // buttonFRS1
            // 
            this.buttonFRS1.AutoSize = true;
            this.buttonFRS1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonFRS1.Location = new System.Drawing.Point(35, 146);
            this.buttonFRS1.Name = "buttonFRS1";
            this.buttonFRS1.Size = new System.Drawing.Size(74, 17);
            this.buttonFRS1.TabIndex = 11;
            this.buttonFRS1.Text = "Button 1";
            this.buttonFRS1.UseVisualStyleBackColor = true;
            this.buttonFRS1.CheckedChanged += new System.EventHandler(this.buttonFRS1_CheckedChanged);
            // 
            // buttonFRS2
            // 
            this.buttonFRS2.AutoSize = true;
            this.buttonFRS2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonFRS2.Location = new System.Drawing.Point(115, 146);
            this.buttonFRS2.Name = "buttonFRS2";
            this.buttonFRS2.Size = new System.Drawing.Size(74, 17);
            this.buttonFRS2.TabIndex = 12;
            this.buttonFRS2.Text = "Button 2";
            this.buttonFRS2.UseVisualStyleBackColor = true;
            this.buttonFRS2.CheckedChanged += new System.EventHandler(this.buttonFRS2_CheckedChanged);
            // 
            // buttonFRS3
            // 
            this.buttonFRS3.AutoSize = true;
            this.buttonFRS3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonFRS3.Location = new System.Drawing.Point(195, 146);
            this.buttonFRS3.Name = "buttonFRS3";
            this.buttonFRS3.Size = new System.Drawing.Size(74, 17);
            this.buttonFRS3.TabIndex = 13;
            this.buttonFRS3.Text = "Button 3";
            this.buttonFRS3.UseVisualStyleBackColor = true;
            this.buttonFRS3.CheckedChanged += new System.EventHandler(this.buttonFRS3_CheckedChanged);
            // 
            // buttonFRS4
            // 
            this.buttonFRS4.AutoSize = true;
            this.buttonFRS4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonFRS4.Location = new System.Drawing.Point(274, 146);
            this.buttonFRS4.Name = "buttonFRS4";
            this.buttonFRS4.Size = new System.Drawing.Size(74, 17);
            this.buttonFRS4.TabIndex = 14;
            this.buttonFRS4.Text = "Button 4";
            this.buttonFRS4.UseVisualStyleBackColor = true;
            this.buttonFRS4.CheckedChanged += new System.EventHandler(this.buttonFRS4_CheckedChanged);
            // 
            // buttonsFRSLabel
            // 
            this.buttonsFRSLabel.AutoSize = true;
            this.buttonsFRSLabel.Location = new System.Drawing.Point(19, 130);
            this.buttonsFRSLabel.Name = "buttonsFRSLabel";
            this.buttonsFRSLabel.Size = new System.Drawing.Size(329, 13);
            this.buttonsFRSLabel.TabIndex = 19;
            this.buttonsFRSLabel.Text = "Allow single button sequences. (Factory Restore(9), Leave Network (13) and Reboot(15)";
            // 
            // PropertiesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(555, 0);
            this.Controls.Add(this.buttonsFRSLabel);
            this.Controls.Add(this.buttonFRS4);
            this.Controls.Add(this.buttonFRS3);
            this.Controls.Add(this.buttonFRS2);
            this.Controls.Add(this.buttonFRS1);
            this.Controls.Add(this.networkGB);
            this.Controls.Add(this.panel1);
            this.Name = "PropertiesControl";
            this.Size = new System.Drawing.Size(559, 178);
            this.Load += new System.EventHandler(this.PropertiesControl_Load);
            this.networkGB.ResumeLayout(false);
            this.networkGB.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox networkGB;
        private System.Windows.Forms.TextBox fwVersionBox;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox busAddrTB;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox macAddrTB;
        private System.Windows.Forms.CheckBox power12vCB;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox buttonFRS1;
        private System.Windows.Forms.CheckBox buttonFRS2;
        private System.Windows.Forms.CheckBox buttonFRS3;
        private System.Windows.Forms.CheckBox buttonFRS4;
        private System.Windows.Forms.Label buttonsFRSLabel;
    }
}
