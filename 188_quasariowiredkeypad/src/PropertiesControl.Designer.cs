namespace quasario_wired_keypad {
    partial class PropertiesControl {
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
			this.ambientProfileSelector = new Quasario.Common.Driver.Lighting.AmbientProfileSelector();
			this.networkGB = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.macAddrTB = new System.Windows.Forms.TextBox();
			this.busAddrTB = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.fwVersionBox = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.blinkTimeUpDown = new System.Windows.Forms.NumericUpDown();
			this.blinkBtn = new System.Windows.Forms.Button();
			this.sensing = new System.Windows.Forms.TextBox();
			this.label18 = new System.Windows.Forms.Label();
			this.networkGB.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.blinkTimeUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// ambientProfileSelector
			// 
			this.ambientProfileSelector.BacklightColor = System.Drawing.Color.White;
			this.ambientProfileSelector.Dock = System.Windows.Forms.DockStyle.Top;
			this.ambientProfileSelector.Location = new System.Drawing.Point(0, 0);
			this.ambientProfileSelector.Name = "ambientProfileSelector";
			this.ambientProfileSelector.Size = new System.Drawing.Size(559, 296);
			this.ambientProfileSelector.TabIndex = 0;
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
			this.networkGB.Location = new System.Drawing.Point(0, 296);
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
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(126, 394);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(24, 13);
			this.label10.TabIndex = 24;
			this.label10.Text = "sec";
			// 
			// blinkTimeUpDown
			// 
			this.blinkTimeUpDown.Location = new System.Drawing.Point(78, 390);
			this.blinkTimeUpDown.Maximum = new decimal(new int[] {
            254,
            0,
            0,
            0});
			this.blinkTimeUpDown.Name = "blinkTimeUpDown";
			this.blinkTimeUpDown.Size = new System.Drawing.Size(42, 20);
			this.blinkTimeUpDown.TabIndex = 23;
			// 
			// blinkBtn
			// 
			this.blinkBtn.Location = new System.Drawing.Point(3, 387);
			this.blinkBtn.Name = "blinkBtn";
			this.blinkBtn.Size = new System.Drawing.Size(69, 23);
			this.blinkBtn.TabIndex = 22;
			this.blinkBtn.Text = "Blink LEDs";
			this.blinkBtn.UseVisualStyleBackColor = true;
			this.blinkBtn.Click += new System.EventHandler(this.blinkBtn_Click);
			// 
			// sensing
			// 
			this.sensing.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.sensing.Location = new System.Drawing.Point(73, 264);
			this.sensing.Name = "sensing";
			this.sensing.ReadOnly = true;
			this.sensing.Size = new System.Drawing.Size(475, 20);
			this.sensing.TabIndex = 100;
			this.sensing.Text = "Not supported in current OS version";
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label18.Location = new System.Drawing.Point(15, 267);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(52, 13);
			this.label18.TabIndex = 99;
			this.label18.Text = "Sensing";
			// 
			// PropertiesControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.AutoScrollMinSize = new System.Drawing.Size(555, 0);
			this.Controls.Add(this.sensing);
			this.Controls.Add(this.label18);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.blinkTimeUpDown);
			this.Controls.Add(this.blinkBtn);
			this.Controls.Add(this.networkGB);
			this.Controls.Add(this.ambientProfileSelector);
			this.Name = "PropertiesControl";
			this.Size = new System.Drawing.Size(559, 424);
			this.Load += new System.EventHandler(this.PropertiesControl_Load);
			this.networkGB.ResumeLayout(false);
			this.networkGB.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.blinkTimeUpDown)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion

		private Quasario.Common.Driver.Lighting.AmbientProfileSelector ambientProfileSelector;
		private System.Windows.Forms.GroupBox networkGB;
		private System.Windows.Forms.TextBox fwVersionBox;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox busAddrTB;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox macAddrTB;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.NumericUpDown blinkTimeUpDown;
		private System.Windows.Forms.Button blinkBtn;
		private System.Windows.Forms.TextBox sensing;
		private System.Windows.Forms.Label label18;
    }
}
