namespace pool
{
    partial class TemperatureControl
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
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.settempupButton = new System.Windows.Forms.Button();
            this.temperatureLabel = new System.Windows.Forms.Label();
            this.settempdownButton = new System.Windows.Forms.Button();
            this.clickTimer = new System.Windows.Forms.Timer(this.components);
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.settempupButton);
            this.groupBox1.Controls.Add(this.temperatureLabel);
            this.groupBox1.Controls.Add(this.settempdownButton);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(111, 190);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Set Point:";
            // 
            // settempupButton
            // 
            this.settempupButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.settempupButton.Location = new System.Drawing.Point(16, 19);
            this.settempupButton.Name = "settempupButton";
            this.settempupButton.Size = new System.Drawing.Size(75, 52);
            this.settempupButton.TabIndex = 2;
            this.settempupButton.Text = "^";
            this.settempupButton.UseVisualStyleBackColor = true;
            this.settempupButton.Click += new System.EventHandler(this.increaseButton_Click);
            // 
            // temperatureLabel
            // 
            this.temperatureLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.temperatureLabel.Location = new System.Drawing.Point(16, 74);
            this.temperatureLabel.Name = "temperatureLabel";
            this.temperatureLabel.Size = new System.Drawing.Size(75, 52);
            this.temperatureLabel.TabIndex = 4;
            this.temperatureLabel.Text = "--";
            this.temperatureLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // settempdownButton
            // 
            this.settempdownButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.settempdownButton.Location = new System.Drawing.Point(16, 129);
            this.settempdownButton.Name = "settempdownButton";
            this.settempdownButton.Size = new System.Drawing.Size(75, 52);
            this.settempdownButton.TabIndex = 3;
            this.settempdownButton.Text = "v";
            this.settempdownButton.UseVisualStyleBackColor = true;
            this.settempdownButton.Click += new System.EventHandler(this.decreaseButton_Click);
            // 
            // clickTimer
            // 
            this.clickTimer.Interval = 750;
            this.clickTimer.Tick += new System.EventHandler(this.clickTimer_Tick);
            // 
            // TemperatureControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "TemperatureControl";
            this.Size = new System.Drawing.Size(118, 198);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button settempupButton;
        private System.Windows.Forms.Label temperatureLabel;
        private System.Windows.Forms.Button settempdownButton;
        private System.Windows.Forms.Timer clickTimer;
    }
}
