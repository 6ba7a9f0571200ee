namespace thermostatV2.cyvetro {
    partial class VacationParameters {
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VacationParameters));
            this.bu_Cancel = new System.Windows.Forms.Button();
            this.bu_OK = new System.Windows.Forms.Button();
            this.lb_VacHeatSetpoint = new System.Windows.Forms.Label();
            this.lb_VacCoolSetpoint = new System.Windows.Forms.Label();
            this.ud_HeatValue = new System.Windows.Forms.NumericUpDown();
            this.ud_CoolValue = new System.Windows.Forms.NumericUpDown();
            this.lb_HeatUnits = new System.Windows.Forms.Label();
            this.lb_CoolUnits = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.ud_HeatValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ud_CoolValue)).BeginInit();
            this.SuspendLayout();
            // 
            // bu_Cancel
            // 
            this.bu_Cancel.Location = new System.Drawing.Point(62, 137);
            this.bu_Cancel.Name = "bu_Cancel";
            this.bu_Cancel.Size = new System.Drawing.Size(75, 23);
            this.bu_Cancel.TabIndex = 3;
            this.bu_Cancel.Text = "Cancel";
            this.bu_Cancel.UseVisualStyleBackColor = true;
            this.bu_Cancel.Click += new System.EventHandler(this.bu_Cancel_Click);
            // 
            // bu_OK
            // 
            this.bu_OK.Location = new System.Drawing.Point(140, 137);
            this.bu_OK.Name = "bu_OK";
            this.bu_OK.Size = new System.Drawing.Size(75, 23);
            this.bu_OK.TabIndex = 2;
            this.bu_OK.Text = "OK";
            this.bu_OK.UseVisualStyleBackColor = true;
            this.bu_OK.Click += new System.EventHandler(this.bu_OK_Click);
            // 
            // lb_VacHeatSetpoint
            // 
            this.lb_VacHeatSetpoint.AutoSize = true;
            this.lb_VacHeatSetpoint.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_VacHeatSetpoint.Location = new System.Drawing.Point(13, 13);
            this.lb_VacHeatSetpoint.Name = "lb_VacHeatSetpoint";
            this.lb_VacHeatSetpoint.Size = new System.Drawing.Size(144, 13);
            this.lb_VacHeatSetpoint.TabIndex = 4;
            this.lb_VacHeatSetpoint.Text = "Vacation Heat Set Point";
            // 
            // lb_VacCoolSetpoint
            // 
            this.lb_VacCoolSetpoint.AutoSize = true;
            this.lb_VacCoolSetpoint.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_VacCoolSetpoint.Location = new System.Drawing.Point(13, 65);
            this.lb_VacCoolSetpoint.Name = "lb_VacCoolSetpoint";
            this.lb_VacCoolSetpoint.Size = new System.Drawing.Size(142, 13);
            this.lb_VacCoolSetpoint.TabIndex = 5;
            this.lb_VacCoolSetpoint.Text = "Vacation Cool Set Point";
            // 
            // ud_HeatValue
            // 
            this.ud_HeatValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.ud_HeatValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ud_HeatValue.ForeColor = System.Drawing.Color.Maroon;
            this.ud_HeatValue.Location = new System.Drawing.Point(43, 30);
            this.ud_HeatValue.Name = "ud_HeatValue";
            this.ud_HeatValue.Size = new System.Drawing.Size(104, 29);
            this.ud_HeatValue.TabIndex = 6;
            this.ud_HeatValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ud_HeatValue.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
            this.ud_HeatValue.ValueChanged += new System.EventHandler(this.ud_HeatValue_ValueChanged);
            // 
            // ud_CoolValue
            // 
            this.ud_CoolValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.ud_CoolValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ud_CoolValue.ForeColor = System.Drawing.Color.Navy;
            this.ud_CoolValue.Location = new System.Drawing.Point(43, 82);
            this.ud_CoolValue.Name = "ud_CoolValue";
            this.ud_CoolValue.Size = new System.Drawing.Size(104, 29);
            this.ud_CoolValue.TabIndex = 7;
            this.ud_CoolValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ud_CoolValue.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
            this.ud_CoolValue.ValueChanged += new System.EventHandler(this.ud_CoolValue_ValueChanged);
            // 
            // lb_HeatUnits
            // 
            this.lb_HeatUnits.AutoSize = true;
            this.lb_HeatUnits.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_HeatUnits.ForeColor = System.Drawing.Color.Red;
            this.lb_HeatUnits.Location = new System.Drawing.Point(150, 32);
            this.lb_HeatUnits.Name = "lb_HeatUnits";
            this.lb_HeatUnits.Size = new System.Drawing.Size(25, 24);
            this.lb_HeatUnits.TabIndex = 8;
            this.lb_HeatUnits.Text = "X";
            // 
            // lb_CoolUnits
            // 
            this.lb_CoolUnits.AutoSize = true;
            this.lb_CoolUnits.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_CoolUnits.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.lb_CoolUnits.Location = new System.Drawing.Point(150, 84);
            this.lb_CoolUnits.Name = "lb_CoolUnits";
            this.lb_CoolUnits.Size = new System.Drawing.Size(25, 24);
            this.lb_CoolUnits.TabIndex = 9;
            this.lb_CoolUnits.Text = "X";
            // 
            // VacationParameters
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(249, 172);
            this.Controls.Add(this.lb_CoolUnits);
            this.Controls.Add(this.lb_HeatUnits);
            this.Controls.Add(this.ud_CoolValue);
            this.Controls.Add(this.ud_HeatValue);
            this.Controls.Add(this.lb_VacCoolSetpoint);
            this.Controls.Add(this.lb_VacHeatSetpoint);
            this.Controls.Add(this.bu_Cancel);
            this.Controls.Add(this.bu_OK);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "VacationParameters";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Vacation Settings";
            this.Load += new System.EventHandler(this.VacationParameters_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ud_HeatValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ud_CoolValue)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button bu_Cancel;
        private System.Windows.Forms.Button bu_OK;
        private System.Windows.Forms.Label lb_VacHeatSetpoint;
        private System.Windows.Forms.Label lb_VacCoolSetpoint;
        private System.Windows.Forms.NumericUpDown ud_HeatValue;
        private System.Windows.Forms.NumericUpDown ud_CoolValue;
        private System.Windows.Forms.Label lb_HeatUnits;
        private System.Windows.Forms.Label lb_CoolUnits;
    }
} //namespace
