namespace zaldaza
{
    partial class CommandsControl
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
            this.lowVoltageOffRB = new System.Windows.Forms.RadioButton();
            this.lowVoltageOnRB = new System.Windows.Forms.RadioButton();
            this.toggleRB = new System.Windows.Forms.RadioButton();
            this.powerGB = new System.Windows.Forms.GroupBox();
            this.powerGB.SuspendLayout();
            this.SuspendLayout();
            // 
            // lowVoltageOffRB
            // 
            this.lowVoltageOffRB.AutoSize = true;
            this.lowVoltageOffRB.BackColor = System.Drawing.Color.White;
            this.lowVoltageOffRB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lowVoltageOffRB.Location = new System.Drawing.Point(6, 44);
            this.lowVoltageOffRB.Name = "lowVoltageOffRB";
            this.lowVoltageOffRB.Size = new System.Drawing.Size(146, 17);
            this.lowVoltageOffRB.TabIndex = 39;
            this.lowVoltageOffRB.Text = "Turn Low Voltage Off";
            this.lowVoltageOffRB.UseVisualStyleBackColor = false;
            this.lowVoltageOffRB.Click += new System.EventHandler(this.lowVoltage_Click);
            // 
            // lowVoltageOnRB
            // 
            this.lowVoltageOnRB.AutoSize = true;
            this.lowVoltageOnRB.BackColor = System.Drawing.Color.White;
            this.lowVoltageOnRB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lowVoltageOnRB.Location = new System.Drawing.Point(6, 19);
            this.lowVoltageOnRB.Name = "lowVoltageOnRB";
            this.lowVoltageOnRB.Size = new System.Drawing.Size(145, 17);
            this.lowVoltageOnRB.TabIndex = 38;
            this.lowVoltageOnRB.Text = "Turn Low Voltage On";
            this.lowVoltageOnRB.UseVisualStyleBackColor = false;
            this.lowVoltageOnRB.Click += new System.EventHandler(this.lowVoltage_Click);
            // 
            // toggleRB
            // 
            this.toggleRB.AutoSize = true;
            this.toggleRB.BackColor = System.Drawing.Color.White;
            this.toggleRB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toggleRB.Location = new System.Drawing.Point(6, 67);
            this.toggleRB.Name = "toggleRB";
            this.toggleRB.Size = new System.Drawing.Size(138, 17);
            this.toggleRB.TabIndex = 40;
            this.toggleRB.Text = "Toggle Low Voltage";
            this.toggleRB.UseVisualStyleBackColor = false;
            this.toggleRB.Click += new System.EventHandler(this.toggleRB_Click);
            // 
            // powerGB
            // 
            this.powerGB.Controls.Add(this.lowVoltageOnRB);
            this.powerGB.Controls.Add(this.toggleRB);
            this.powerGB.Controls.Add(this.lowVoltageOffRB);
            this.powerGB.Dock = System.Windows.Forms.DockStyle.Top;
            this.powerGB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.powerGB.Location = new System.Drawing.Point(0, 0);
            this.powerGB.Name = "powerGB";
            this.powerGB.Size = new System.Drawing.Size(336, 93);
            this.powerGB.TabIndex = 41;
            this.powerGB.TabStop = false;
            this.powerGB.Text = "12v Power Commands";
            // 
            // CommandsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.powerGB);
            this.Name = "CommandsControl";
            this.Size = new System.Drawing.Size(336, 95);
            this.powerGB.ResumeLayout(false);
            this.powerGB.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.RadioButton lowVoltageOffRB;
        private System.Windows.Forms.RadioButton lowVoltageOnRB;
        private System.Windows.Forms.RadioButton toggleRB;
        private System.Windows.Forms.GroupBox powerGB;
    }
}
