namespace garrino
{
    partial class SecurityControl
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.useNewAltCamera = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.gatewayTlsCheckBox = new System.Windows.Forms.CheckBox();
            this.gatewaySrtpCheckBox = new System.Windows.Forms.CheckBox();
            this.useStrictSecurity = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.useNewAltCamera);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.gatewayTlsCheckBox);
            this.groupBox1.Controls.Add(this.gatewaySrtpCheckBox);
            this.groupBox1.Controls.Add(this.useStrictSecurity);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(841, 68);
            this.groupBox1.TabIndex = 74;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Security";
            // 
            // useNewAltCamera
            // 
            this.useNewAltCamera.AutoSize = true;
            this.useNewAltCamera.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.useNewAltCamera.Location = new System.Drawing.Point(6, 42);
            this.useNewAltCamera.Name = "useNewAltCamera";
            this.useNewAltCamera.Size = new System.Drawing.Size(120, 17);
            this.useNewAltCamera.TabIndex = 83;
            this.useNewAltCamera.Text = "Use new alt camera";
            this.useNewAltCamera.UseVisualStyleBackColor = true;
            this.useNewAltCamera.Visible = false;
            this.useNewAltCamera.CheckedChanged += new System.EventHandler(this.useNewAltCamera_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(189, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(265, 13);
            this.label1.TabIndex = 82;
            this.label1.Text = "*When checked, only TLS connections will be allowed";
            // 
            // gatewayTlsCheckBox
            // 
            this.gatewayTlsCheckBox.AutoSize = true;
            this.gatewayTlsCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gatewayTlsCheckBox.Location = new System.Drawing.Point(647, 19);
            this.gatewayTlsCheckBox.Name = "gatewayTlsCheckBox";
            this.gatewayTlsCheckBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gatewayTlsCheckBox.Size = new System.Drawing.Size(188, 17);
            this.gatewayTlsCheckBox.TabIndex = 81;
            this.gatewayTlsCheckBox.Text = "Use TLS for gateway connection. ";
            this.gatewayTlsCheckBox.UseVisualStyleBackColor = true;
            this.gatewayTlsCheckBox.Visible = false;
            // 
            // gatewaySrtpCheckBox
            // 
            this.gatewaySrtpCheckBox.AutoSize = true;
            this.gatewaySrtpCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gatewaySrtpCheckBox.Location = new System.Drawing.Point(472, 19);
            this.gatewaySrtpCheckBox.Name = "gatewaySrtpCheckBox";
            this.gatewaySrtpCheckBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gatewaySrtpCheckBox.Size = new System.Drawing.Size(169, 17);
            this.gatewaySrtpCheckBox.TabIndex = 80;
            this.gatewaySrtpCheckBox.Text = "Use SRTP for gateway media.";
            this.gatewaySrtpCheckBox.UseVisualStyleBackColor = true;
            this.gatewaySrtpCheckBox.Visible = false;
            // 
            // useStrictSecurity
            // 
            this.useStrictSecurity.AutoSize = true;
            this.useStrictSecurity.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.useStrictSecurity.Location = new System.Drawing.Point(6, 19);
            this.useStrictSecurity.Name = "useStrictSecurity";
            this.useStrictSecurity.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.useStrictSecurity.Size = new System.Drawing.Size(147, 17);
            this.useStrictSecurity.TabIndex = 79;
            this.useStrictSecurity.Text = "Secure all communication";
            this.useStrictSecurity.UseVisualStyleBackColor = true;
            // 
            // SecurityControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "SecurityControl";
            this.Size = new System.Drawing.Size(841, 68);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox useStrictSecurity;
        private System.Windows.Forms.CheckBox gatewaySrtpCheckBox;
        private System.Windows.Forms.CheckBox gatewayTlsCheckBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox useNewAltCamera;
    }
}
