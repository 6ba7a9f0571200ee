namespace Quasario.Designer.Controls
{
    partial class CustomColorDialog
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.cbColorType = new System.Windows.Forms.ComboBox();
            this.cbColorMode = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.convertColorBtn = new System.Windows.Forms.Button();
            this.rgbPickerComposite1 = new RgbPickerComposite();
            this.hsvPickerComposite1 = new HsvPickerComposite();
            this.temperaturePickerComposite1 = new TemperaturePickerComposite();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rgbPickerComposite1);
            this.groupBox1.Controls.Add(this.hsvPickerComposite1);
            this.groupBox1.Controls.Add(this.temperaturePickerComposite1);
            this.groupBox1.Location = new System.Drawing.Point(15, 118);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(322, 420);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(262, 544);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 5;
            this.button1.Text = "&OK";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(181, 544);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 5;
            this.button2.Text = "&Cancel";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // cbColorType
            // 
            this.cbColorType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbColorType.FormattingEnabled = true;
            this.cbColorType.Location = new System.Drawing.Point(89, 59);
            this.cbColorType.Name = "cbColorType";
            this.cbColorType.Size = new System.Drawing.Size(218, 21);
            this.cbColorType.TabIndex = 3;
            this.cbColorType.SelectedValueChanged += new System.EventHandler(this.cbColorType_SelectedValueChanged);
            // 
            // cbColorMode
            // 
            this.cbColorMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbColorMode.FormattingEnabled = true;
            this.cbColorMode.Location = new System.Drawing.Point(89, 32);
            this.cbColorMode.Name = "cbColorMode";
            this.cbColorMode.Size = new System.Drawing.Size(218, 21);
            this.cbColorMode.TabIndex = 3;
            this.cbColorMode.SelectedValueChanged += new System.EventHandler(this.cbColorMode_SelectedValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(19, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Color Mode";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(19, 62);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(58, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Color Type";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.cbColorMode);
            this.groupBox2.Controls.Add(this.cbColorType);
            this.groupBox2.Location = new System.Drawing.Point(15, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(322, 100);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            // 
            // convertColorBtn
            // 
            this.convertColorBtn.Location = new System.Drawing.Point(15, 544);
            this.convertColorBtn.Name = "convertColorBtn";
            this.convertColorBtn.Size = new System.Drawing.Size(100, 23);
            this.convertColorBtn.TabIndex = 5;
            this.convertColorBtn.Text = "Convert Color";
            this.convertColorBtn.UseVisualStyleBackColor = true;
            this.convertColorBtn.Click += new System.EventHandler(this.convertColorBtn_Click);
            // 
            // rgbPickerComposite1
            // 
            this.rgbPickerComposite1.Brightness = 1D;
            this.rgbPickerComposite1.EnableBrightnessControl = true;
            this.rgbPickerComposite1.IndeterminateSelection = false;
            this.rgbPickerComposite1.Location = new System.Drawing.Point(5, 18);
            this.rgbPickerComposite1.Margin = new System.Windows.Forms.Padding(2);
            this.rgbPickerComposite1.Name = "rgbPickerComposite1";
            this.rgbPickerComposite1.Size = new System.Drawing.Size(312, 397);
            this.rgbPickerComposite1.TabIndex = 2;
            // 
            // hsvPickerComposite1
            // 
            this.hsvPickerComposite1.Brightness = 1D;
            this.hsvPickerComposite1.EnableBrightnessControl = true;
            this.hsvPickerComposite1.IndeterminateSelection = false;
            this.hsvPickerComposite1.Location = new System.Drawing.Point(5, 18);
            this.hsvPickerComposite1.Margin = new System.Windows.Forms.Padding(2);
            this.hsvPickerComposite1.Name = "hsvPickerComposite1";
            this.hsvPickerComposite1.Size = new System.Drawing.Size(312, 397);
            this.hsvPickerComposite1.TabIndex = 1;
            // 
            // temperaturePickerComposite1
            // 
            this.temperaturePickerComposite1.Brightness = 1D;
            this.temperaturePickerComposite1.EnableBrightnessControl = true;
            this.temperaturePickerComposite1.IndeterminateSelection = false;
            this.temperaturePickerComposite1.Location = new System.Drawing.Point(5, 18);
            this.temperaturePickerComposite1.Margin = new System.Windows.Forms.Padding(2);
            this.temperaturePickerComposite1.Name = "temperaturePickerComposite1";
            this.temperaturePickerComposite1.Size = new System.Drawing.Size(312, 397);
            this.temperaturePickerComposite1.TabIndex = 0;
            this.temperaturePickerComposite1.Temperature = 0;
            // 
            // CustomColorDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(349, 577);
            this.Controls.Add(this.convertColorBtn);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.Name = "CustomColorDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Select Color";
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private HsvPickerComposite hsvPickerComposite1;
        private RgbPickerComposite rgbPickerComposite1;
        private TemperaturePickerComposite temperaturePickerComposite1;
        private System.Windows.Forms.ComboBox cbColorType;
        private System.Windows.Forms.ComboBox cbColorMode;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button convertColorBtn;
    }
}
