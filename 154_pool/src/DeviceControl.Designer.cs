namespace pool
{
    partial class DeviceControl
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
            this.airtemperatureLabel = new System.Windows.Forms.Label();
            this.pumpmodeComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.watertemperatureLabel = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.maxtemperatureLabel = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.mintemperatureLabel = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.scaleLabel = new System.Windows.Forms.Label();
            this.pumpmodeTextLabel = new System.Windows.Forms.Label();
            this.setpointTemperatureControl = new pool.TemperatureControl();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.airtemperatureLabel);
            this.groupBox2.Location = new System.Drawing.Point(19, 16);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(150, 71);
            this.groupBox2.TabIndex = 10;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Air Temperature:";
            // 
            // airtemperatureLabel
            // 
            this.airtemperatureLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.airtemperatureLabel.Location = new System.Drawing.Point(38, 16);
            this.airtemperatureLabel.Name = "airtemperatureLabel";
            this.airtemperatureLabel.Size = new System.Drawing.Size(75, 52);
            this.airtemperatureLabel.TabIndex = 5;
            this.airtemperatureLabel.Text = "--";
            this.airtemperatureLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pumpmodeComboBox
            // 
            this.pumpmodeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.pumpmodeComboBox.FormattingEnabled = true;
            this.pumpmodeComboBox.ItemHeight = 13;
            this.pumpmodeComboBox.Location = new System.Drawing.Point(19, 176);
            this.pumpmodeComboBox.Name = "pumpmodeComboBox";
            this.pumpmodeComboBox.Size = new System.Drawing.Size(136, 21);
            this.pumpmodeComboBox.TabIndex = 8;
            this.pumpmodeComboBox.SelectedIndexChanged += new System.EventHandler(this.pumpmodeComboBox_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 160);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Pump Mode:";
            // 
            // groupBox1
            // 
            this.groupBox1.AutoSize = true;
            this.groupBox1.Controls.Add(this.flowLayoutPanel1);
            this.groupBox1.Location = new System.Drawing.Point(14, 217);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(451, 90);
            this.groupBox1.TabIndex = 14;
            this.groupBox1.TabStop = false;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(3, 16);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(445, 71);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // watertemperatureLabel
            // 
            this.watertemperatureLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.watertemperatureLabel.Location = new System.Drawing.Point(38, 16);
            this.watertemperatureLabel.Name = "watertemperatureLabel";
            this.watertemperatureLabel.Size = new System.Drawing.Size(75, 52);
            this.watertemperatureLabel.TabIndex = 5;
            this.watertemperatureLabel.Text = "--";
            this.watertemperatureLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.watertemperatureLabel);
            this.groupBox3.Location = new System.Drawing.Point(19, 87);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(150, 71);
            this.groupBox3.TabIndex = 11;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Water Temperature:";
            // 
            // maxtemperatureLabel
            // 
            this.maxtemperatureLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.maxtemperatureLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.maxtemperatureLabel.Location = new System.Drawing.Point(38, 16);
            this.maxtemperatureLabel.Name = "maxtemperatureLabel";
            this.maxtemperatureLabel.Size = new System.Drawing.Size(75, 52);
            this.maxtemperatureLabel.TabIndex = 5;
            this.maxtemperatureLabel.Text = "--";
            this.maxtemperatureLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.maxtemperatureLabel);
            this.groupBox4.Location = new System.Drawing.Point(191, 16);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(150, 71);
            this.groupBox4.TabIndex = 12;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Maximum Temperature:";
            // 
            // mintemperatureLabel
            // 
            this.mintemperatureLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mintemperatureLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.mintemperatureLabel.Location = new System.Drawing.Point(38, 16);
            this.mintemperatureLabel.Name = "mintemperatureLabel";
            this.mintemperatureLabel.Size = new System.Drawing.Size(75, 52);
            this.mintemperatureLabel.TabIndex = 5;
            this.mintemperatureLabel.Text = "--";
            this.mintemperatureLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.mintemperatureLabel);
            this.groupBox5.Location = new System.Drawing.Point(191, 87);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(150, 71);
            this.groupBox5.TabIndex = 12;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Minimum Temperature:";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.scaleLabel);
            this.groupBox6.Location = new System.Drawing.Point(191, 160);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(150, 45);
            this.groupBox6.TabIndex = 16;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Scale: ";
            // 
            // scaleLabel
            // 
            this.scaleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.scaleLabel.Location = new System.Drawing.Point(6, 12);
            this.scaleLabel.Name = "scaleLabel";
            this.scaleLabel.Size = new System.Drawing.Size(138, 22);
            this.scaleLabel.TabIndex = 0;
            this.scaleLabel.Text = "F";
            this.scaleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pumpmodeTextLabel
            // 
            this.pumpmodeTextLabel.AutoSize = true;
            this.pumpmodeTextLabel.Location = new System.Drawing.Point(20, 201);
            this.pumpmodeTextLabel.Name = "pumpmodeTextLabel";
            this.pumpmodeTextLabel.Size = new System.Drawing.Size(91, 13);
            this.pumpmodeTextLabel.TabIndex = 17;
            this.pumpmodeTextLabel.Text = "Button Text Label";
            // 
            // setpointTemperatureControl
            // 
            this.setpointTemperatureControl.CurrentTemperature = -1;
            this.setpointTemperatureControl.Location = new System.Drawing.Point(347, 13);
            this.setpointTemperatureControl.MaximumTemperature = 150;
            this.setpointTemperatureControl.MinimumTemperature = 0;
            this.setpointTemperatureControl.Name = "setpointTemperatureControl";
            this.setpointTemperatureControl.Size = new System.Drawing.Size(118, 198);
            this.setpointTemperatureControl.Step = 1;
            this.setpointTemperatureControl.TabIndex = 15;
            // 
            // DeviceControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pumpmodeTextLabel);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.setpointTemperatureControl);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.pumpmodeComboBox);
            this.Controls.Add(this.label1);
            this.Name = "DeviceControl";
            this.Size = new System.Drawing.Size(480, 327);
            this.Load += new System.EventHandler(this.DeviceControl_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label airtemperatureLabel;
        private System.Windows.Forms.ComboBox pumpmodeComboBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label watertemperatureLabel;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label maxtemperatureLabel;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label mintemperatureLabel;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private TemperatureControl setpointTemperatureControl;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Label scaleLabel;
        private System.Windows.Forms.Label pumpmodeTextLabel;
    }
}
