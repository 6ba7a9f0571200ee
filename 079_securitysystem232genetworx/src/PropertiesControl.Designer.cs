namespace securitysystem_232_genetworx
{
    partial class PropertiesControl
    {
        private System.Windows.Forms.Label label1;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox textNumZones;
        private System.Windows.Forms.TextBox debugTextBox;
        private System.Windows.Forms.Button buttonDigit;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label DecodedText;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button SetZones;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox textBox1;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_driver.OnEvent -= new EventHandlerEvent(OnEvent);
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropertiesControl));
            this.textNumZones = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SetZones = new System.Windows.Forms.Button();
            this.debugTextBox = new System.Windows.Forms.TextBox();
            this.buttonDigit = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.DecodedText = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // textNumZones
            // 
            this.textNumZones.Location = new System.Drawing.Point(254, 31);
            this.textNumZones.Name = "textNumZones";
            this.textNumZones.Size = new System.Drawing.Size(40, 20);
            this.textNumZones.TabIndex = 1;
            this.textNumZones.Text = "0";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(28, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(189, 23);
            this.label1.TabIndex = 2;
            this.label1.Text = "Number of Monitored Zones";
            // 
            // SetZones
            // 
            this.SetZones.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.SetZones.Location = new System.Drawing.Point(303, 19);
            this.SetZones.Name = "SetZones";
            this.SetZones.Size = new System.Drawing.Size(128, 32);
            this.SetZones.TabIndex = 4;
            this.SetZones.Text = "Set";
            this.SetZones.Click += new System.EventHandler(this.buttonSetNumberMonitoredZones_Click);
            // 
            // debugTextBox
            // 
            this.debugTextBox.BackColor = System.Drawing.SystemColors.ControlLight;
            this.debugTextBox.Location = new System.Drawing.Point(8, 31);
            this.debugTextBox.Name = "debugTextBox";
            this.debugTextBox.Size = new System.Drawing.Size(360, 20);
            this.debugTextBox.TabIndex = 5;
            // 
            // buttonDigit
            // 
            this.buttonDigit.BackColor = System.Drawing.Color.Transparent;
            this.buttonDigit.CausesValidation = false;
            this.buttonDigit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonDigit.ForeColor = System.Drawing.SystemColors.Window;
            this.buttonDigit.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.buttonDigit.ImageIndex = 4;
            this.buttonDigit.ImageList = this.imageList1;
            this.buttonDigit.Location = new System.Drawing.Point(388, 141);
            this.buttonDigit.Name = "buttonDigit";
            this.buttonDigit.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.buttonDigit.Size = new System.Drawing.Size(24, 24);
            this.buttonDigit.TabIndex = 10;
            this.buttonDigit.TabStop = false;
            this.buttonDigit.UseVisualStyleBackColor = false;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            this.imageList1.Images.SetKeyName(3, "");
            this.imageList1.Images.SetKeyName(4, "");
            // 
            // DecodedText
            // 
            this.DecodedText.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.DecodedText.Location = new System.Drawing.Point(20, 175);
            this.DecodedText.Name = "DecodedText";
            this.DecodedText.Size = new System.Drawing.Size(423, 27);
            this.DecodedText.TabIndex = 11;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.debugTextBox);
            this.groupBox1.Location = new System.Drawing.Point(10, 114);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(450, 101);
            this.groupBox1.TabIndex = 29;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = " Last Serial Command Received ";
            // 
            // checkBox1
            // 
            this.checkBox1.Location = new System.Drawing.Point(10, 85);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.checkBox1.Size = new System.Drawing.Size(176, 24);
            this.checkBox1.TabIndex = 0;
            this.checkBox1.Text = "Serial Debug";
            this.checkBox1.Click += new System.EventHandler(this.checkBox1_Clicked);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.SetZones);
            this.groupBox3.Location = new System.Drawing.Point(10, 7);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(450, 71);
            this.groupBox3.TabIndex = 31;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = " Settings ";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.textBox1);
            this.groupBox2.Location = new System.Drawing.Point(13, 228);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(443, 201);
            this.groupBox2.TabIndex = 33;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = " Panel Setup Instructions ";
            // 
            // textBox1
            // 
            this.textBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox1.ImeMode = System.Windows.Forms.ImeMode.On;
            this.textBox1.Location = new System.Drawing.Point(16, 21);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox1.Size = new System.Drawing.Size(409, 163);
            this.textBox1.TabIndex = 0;
            this.textBox1.Text = resources.GetString("textBox1.Text");
            // 
            // PropertiesControl
            // 
            this.AllowDrop = true;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.DecodedText);
            this.Controls.Add(this.buttonDigit);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textNumZones);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.checkBox1);
            this.ForeColor = System.Drawing.SystemColors.WindowText;
            this.Name = "PropertiesControl";
            this.Size = new System.Drawing.Size(475, 452);
            this.Load += new System.EventHandler(this.PropertiesControl_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
