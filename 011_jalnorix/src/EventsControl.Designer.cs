namespace jalnorix
{
    partial class EventsControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EventsControl));
            this.rbDoorbellReleased = new System.Windows.Forms.RadioButton();
            this.rbDoorbellPressed = new System.Windows.Forms.RadioButton();
            this.pbReleased = new System.Windows.Forms.PictureBox();
            this.pbPressed = new System.Windows.Forms.PictureBox();
            this.gbDoorbell = new System.Windows.Forms.GroupBox();
            this.customComboBox = new System.Windows.Forms.ComboBox();
            this.Pressed_radioButton = new System.Windows.Forms.RadioButton();
            this.Release_radioButton = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.pbReleased)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPressed)).BeginInit();
            this.gbDoorbell.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbDoorbellReleased
            // 
            this.rbDoorbellReleased.AutoSize = true;
            this.rbDoorbellReleased.Location = new System.Drawing.Point(39, 14);
            this.rbDoorbellReleased.Name = "rbDoorbellReleased";
            this.rbDoorbellReleased.Size = new System.Drawing.Size(167, 17);
            this.rbDoorbellReleased.TabIndex = 4;
            this.rbDoorbellReleased.TabStop = true;
            this.rbDoorbellReleased.Text = "When the Doorbell is released";
            this.rbDoorbellReleased.UseVisualStyleBackColor = true;
            this.rbDoorbellReleased.Click += new System.EventHandler(this.rbDoorbellReleased_Click);
            // 
            // rbDoorbellPressed
            // 
            this.rbDoorbellPressed.AutoSize = true;
            this.rbDoorbellPressed.Location = new System.Drawing.Point(39, 34);
            this.rbDoorbellPressed.Name = "rbDoorbellPressed";
            this.rbDoorbellPressed.Size = new System.Drawing.Size(164, 17);
            this.rbDoorbellPressed.TabIndex = 5;
            this.rbDoorbellPressed.TabStop = true;
            this.rbDoorbellPressed.Text = "When the Doorbell is pressed";
            this.rbDoorbellPressed.UseVisualStyleBackColor = true;
            this.rbDoorbellPressed.Click += new System.EventHandler(this.rbDoorbellPressed_Click);
            // 
            // pbReleased
            // 
            this.pbReleased.BackColor = System.Drawing.Color.White;
            this.pbReleased.Image = ((System.Drawing.Image)(resources.GetObject("pbReleased.Image")));
            this.pbReleased.Location = new System.Drawing.Point(17, 14);
            this.pbReleased.Name = "pbReleased";
            this.pbReleased.Size = new System.Drawing.Size(16, 16);
            this.pbReleased.TabIndex = 19;
            this.pbReleased.TabStop = false;
            // 
            // pbPressed
            // 
            this.pbPressed.BackColor = System.Drawing.Color.White;
            this.pbPressed.Image = ((System.Drawing.Image)(resources.GetObject("pbPressed.Image")));
            this.pbPressed.Location = new System.Drawing.Point(17, 35);
            this.pbPressed.Name = "pbPressed";
            this.pbPressed.Size = new System.Drawing.Size(16, 16);
            this.pbPressed.TabIndex = 20;
            this.pbPressed.TabStop = false;
            // 
            // gbDoorbell
            // 
            this.gbDoorbell.Controls.Add(this.rbDoorbellReleased);
            this.gbDoorbell.Controls.Add(this.rbDoorbellPressed);
            this.gbDoorbell.Controls.Add(this.pbReleased);
            this.gbDoorbell.Controls.Add(this.pbPressed);
            this.gbDoorbell.Location = new System.Drawing.Point(10, 64);
            this.gbDoorbell.Name = "gbDoorbell";
            this.gbDoorbell.Size = new System.Drawing.Size(212, 57);
            this.gbDoorbell.TabIndex = 29;
            this.gbDoorbell.TabStop = false;
            this.gbDoorbell.Text = "Doorbell";
            // 
            // customComboBox
            // 
            this.customComboBox.BackColor = System.Drawing.SystemColors.Window;
            this.customComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.customComboBox.FormattingEnabled = true;
            this.customComboBox.Location = new System.Drawing.Point(3, 3);
            this.customComboBox.Name = "customComboBox";
            this.customComboBox.Size = new System.Drawing.Size(152, 21);
            this.customComboBox.TabIndex = 31;
            this.customComboBox.SelectedIndexChanged += new System.EventHandler(this.customComboBox_SelectedIndexChanged);
            // 
            // Pressed_radioButton
            // 
            this.Pressed_radioButton.AutoSize = true;
            this.Pressed_radioButton.Location = new System.Drawing.Point(3, 32);
            this.Pressed_radioButton.Name = "Pressed_radioButton";
            this.Pressed_radioButton.Size = new System.Drawing.Size(63, 17);
            this.Pressed_radioButton.TabIndex = 32;
            this.Pressed_radioButton.TabStop = true;
            this.Pressed_radioButton.Text = "Pressed";
            this.Pressed_radioButton.UseVisualStyleBackColor = true;
            this.Pressed_radioButton.Click += new System.EventHandler(this.Pressed_radioButton_Click);
            // 
            // Release_radioButton
            // 
            this.Release_radioButton.AutoSize = true;
            this.Release_radioButton.Location = new System.Drawing.Point(86, 32);
            this.Release_radioButton.Name = "Release_radioButton";
            this.Release_radioButton.Size = new System.Drawing.Size(70, 17);
            this.Release_radioButton.TabIndex = 33;
            this.Release_radioButton.TabStop = true;
            this.Release_radioButton.Text = "Released";
            this.Release_radioButton.UseVisualStyleBackColor = true;
            this.Release_radioButton.Click += new System.EventHandler(this.Release_radioButton_Click);
            // 
            // EventsControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.Release_radioButton);
            this.Controls.Add(this.Pressed_radioButton);
            this.Controls.Add(this.customComboBox);
            this.Controls.Add(this.gbDoorbell);
            this.Name = "EventsControl";
            this.Size = new System.Drawing.Size(247, 280);
            this.Load += new System.EventHandler(this.EventsControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbReleased)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPressed)).EndInit();
            this.gbDoorbell.ResumeLayout(false);
            this.gbDoorbell.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.RadioButton rbDoorbellReleased;
        private System.Windows.Forms.RadioButton rbDoorbellPressed;
        private System.Windows.Forms.PictureBox pbReleased;
        private System.Windows.Forms.PictureBox pbPressed;
        private System.Windows.Forms.GroupBox gbDoorbell;
        private System.Windows.Forms.ComboBox customComboBox;
        private System.Windows.Forms.RadioButton Pressed_radioButton;
        private System.Windows.Forms.RadioButton Release_radioButton;
    }
}
