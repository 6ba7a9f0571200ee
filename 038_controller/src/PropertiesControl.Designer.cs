namespace controller
{
    partial class PropertiesControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (driver_ != null))
            {
                driver_.UpdateDisplay -= new Quasario.Common.Driver.UpdateDisplayHandler(this.UpdatePropertiesControlDisplay);
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label_SerialNumber = new System.Windows.Forms.Label();
            this.textBox_SerialNumber = new System.Windows.Forms.TextBox();
            this.label_MacAddress = new System.Windows.Forms.Label();
            this.textBox_MacAddress = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label_SerialNumber
            // 
            this.label_SerialNumber.Location = new System.Drawing.Point(11, 51);
            this.label_SerialNumber.Name = "label_SerialNumber";
            this.label_SerialNumber.Size = new System.Drawing.Size(90, 13);
            this.label_SerialNumber.TabIndex = 2;
            this.label_SerialNumber.Text = "Serial Number:";
            this.label_SerialNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBox_SerialNumber
            // 
            this.textBox_SerialNumber.Location = new System.Drawing.Point(109, 48);
            this.textBox_SerialNumber.Name = "textBox_SerialNumber";
            this.textBox_SerialNumber.ReadOnly = true;
            this.textBox_SerialNumber.Size = new System.Drawing.Size(108, 20);
            this.textBox_SerialNumber.TabIndex = 3;
            this.textBox_SerialNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label_MacAddress
            // 
            this.label_MacAddress.AutoSize = true;
            this.label_MacAddress.Location = new System.Drawing.Point(27, 22);
            this.label_MacAddress.Name = "label_MacAddress";
            this.label_MacAddress.Size = new System.Drawing.Size(74, 13);
            this.label_MacAddress.TabIndex = 0;
            this.label_MacAddress.Text = "MAC Address:";
            this.label_MacAddress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBox_MacAddress
            // 
            this.textBox_MacAddress.Location = new System.Drawing.Point(109, 19);
            this.textBox_MacAddress.Name = "textBox_MacAddress";
            this.textBox_MacAddress.ReadOnly = true;
            this.textBox_MacAddress.Size = new System.Drawing.Size(108, 20);
            this.textBox_MacAddress.TabIndex = 1;
            this.textBox_MacAddress.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // PropertiesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textBox_MacAddress);
            this.Controls.Add(this.label_MacAddress);
            this.Controls.Add(this.textBox_SerialNumber);
            this.Controls.Add(this.label_SerialNumber);
            this.Name = "PropertiesControl";
            this.Size = new System.Drawing.Size(275, 86);
            this.Load += new System.EventHandler(this.PropertiesControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label_SerialNumber;
        private System.Windows.Forms.TextBox textBox_SerialNumber;
        private System.Windows.Forms.Label label_MacAddress;
        private System.Windows.Forms.TextBox textBox_MacAddress;
    }
}
