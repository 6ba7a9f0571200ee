namespace quasario_wired_keypad {
    partial class CommandsControl {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.colorSelectBox = new System.Windows.Forms.PictureBox();
            this.backlightGB = new System.Windows.Forms.GroupBox();
            this.backlightRB = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.colorSelectBox)).BeginInit();
            this.backlightGB.SuspendLayout();
            this.SuspendLayout();
            // 
            // colorSelectBox
            // 
            this.colorSelectBox.BackColor = System.Drawing.Color.White;
            this.colorSelectBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.colorSelectBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colorSelectBox.Location = new System.Drawing.Point(182, 21);
            this.colorSelectBox.Name = "colorSelectBox";
            this.colorSelectBox.Size = new System.Drawing.Size(57, 16);
            this.colorSelectBox.TabIndex = 20;
            this.colorSelectBox.TabStop = false;
            this.colorSelectBox.Click += new System.EventHandler(this.colorSelectBox_Click);
            // 
            // backlightGB
            // 
            this.backlightGB.Controls.Add(this.backlightRB);
            this.backlightGB.Controls.Add(this.colorSelectBox);
            this.backlightGB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.backlightGB.Location = new System.Drawing.Point(0, 0);
            this.backlightGB.Name = "backlightGB";
            this.backlightGB.Size = new System.Drawing.Size(336, 50);
            this.backlightGB.TabIndex = 6;
            this.backlightGB.TabStop = false;
            this.backlightGB.Text = "Backlight Commands";
            // 
            // backlightRB
            // 
            this.backlightRB.AutoSize = true;
            this.backlightRB.Location = new System.Drawing.Point(7, 21);
            this.backlightRB.Name = "backlightRB";
            this.backlightRB.Size = new System.Drawing.Size(134, 17);
            this.backlightRB.TabIndex = 33;
            this.backlightRB.TabStop = true;
            this.backlightRB.Text = "Set Backlight Color";
            this.backlightRB.UseVisualStyleBackColor = true;
            this.backlightRB.Click += new System.EventHandler(this.backlightRB_Click);
            // 
            // CommandsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.backlightGB);
            this.Name = "CommandsControl";
            this.Size = new System.Drawing.Size(341, 53);
            ((System.ComponentModel.ISupportInitialize)(this.colorSelectBox)).EndInit();
            this.backlightGB.ResumeLayout(false);
            this.backlightGB.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.PictureBox colorSelectBox;
        private System.Windows.Forms.GroupBox backlightGB;
        private System.Windows.Forms.RadioButton backlightRB;
    }
}
