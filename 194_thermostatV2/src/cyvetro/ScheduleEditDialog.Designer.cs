// Written for this part: the layout of ScheduleEditDialog (see ScheduleEditDialog.cs).
namespace thermostatV2.cyvetro
{
    partial class ScheduleEditDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.bu_OK = new System.Windows.Forms.Button();
            this.bu_Cancel = new System.Windows.Forms.Button();
            this.ck_IsEnabled = new System.Windows.Forms.CheckBox();
            this.lb_DayOfWeek = new System.Windows.Forms.Label();
            this.lb_EntryName = new System.Windows.Forms.Label();
            this.tb_ScheduleTime = new System.Windows.Forms.TextBox();
            this.lb_Time = new System.Windows.Forms.Label();
            this.ud_ScheduleTime = new System.Windows.Forms.NumericUpDown();
            this.lb_Heat = new System.Windows.Forms.Label();
            this.ud_HeatValue = new System.Windows.Forms.NumericUpDown();
            this.lb_HeatUnits = new System.Windows.Forms.Label();
            this.lb_Cool = new System.Windows.Forms.Label();
            this.ud_CoolValue = new System.Windows.Forms.NumericUpDown();
            this.lb_CoolUnits = new System.Windows.Forms.Label();
            this.gb_ApplyTo = new System.Windows.Forms.GroupBox();
            this.rb_ApplyEntireWeek = new System.Windows.Forms.RadioButton();
            this.rb_ApplyWeekDay = new System.Windows.Forms.RadioButton();
            this.rb_ApplyCurrentDay = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.ud_ScheduleTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ud_HeatValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ud_CoolValue)).BeginInit();
            this.gb_ApplyTo.SuspendLayout();
            this.SuspendLayout();
            // 
            // bu_OK
            // 
            this.bu_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bu_OK.Location = new System.Drawing.Point(205, 249);
            this.bu_OK.Name = "bu_OK";
            this.bu_OK.Size = new System.Drawing.Size(75, 23);
            this.bu_OK.TabIndex = 1;
            this.bu_OK.Text = "OK";
            this.bu_OK.UseVisualStyleBackColor = true;
            this.bu_OK.Click += new System.EventHandler(this.bu_OK_Click);
            // 
            // bu_Cancel
            // 
            this.bu_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bu_Cancel.Location = new System.Drawing.Point(127, 249);
            this.bu_Cancel.Name = "bu_Cancel";
            this.bu_Cancel.Size = new System.Drawing.Size(75, 23);
            this.bu_Cancel.TabIndex = 0;
            this.bu_Cancel.Text = "Cancel";
            this.bu_Cancel.UseVisualStyleBackColor = true;
            this.bu_Cancel.Click += new System.EventHandler(this.bu_Cancel_Click);
            // 
            // ck_IsEnabled
            // 
            this.ck_IsEnabled.AutoSize = true;
            this.ck_IsEnabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.ck_IsEnabled.Location = new System.Drawing.Point(21, 174);
            this.ck_IsEnabled.Name = "ck_IsEnabled";
            this.ck_IsEnabled.Size = new System.Drawing.Size(86, 17);
            this.ck_IsEnabled.TabIndex = 8;
            this.ck_IsEnabled.Text = "Is Enabled";
            this.ck_IsEnabled.UseVisualStyleBackColor = true;
            // 
            // lb_DayOfWeek
            // 
            this.lb_DayOfWeek.AutoSize = true;
            this.lb_DayOfWeek.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
            this.lb_DayOfWeek.Location = new System.Drawing.Point(13, 13);
            this.lb_DayOfWeek.Name = "lb_DayOfWeek";
            this.lb_DayOfWeek.Size = new System.Drawing.Size(114, 20);
            this.lb_DayOfWeek.TabIndex = 2;
            this.lb_DayOfWeek.Text = "Day Of Week";
            // 
            // lb_EntryName
            // 
            this.lb_EntryName.AutoSize = true;
            this.lb_EntryName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
            this.lb_EntryName.Location = new System.Drawing.Point(128, 13);
            this.lb_EntryName.Name = "lb_EntryName";
            this.lb_EntryName.Size = new System.Drawing.Size(102, 20);
            this.lb_EntryName.TabIndex = 3;
            this.lb_EntryName.Text = "Entry Name";
            // 
            // tb_ScheduleTime
            // 
            this.tb_ScheduleTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.tb_ScheduleTime.Location = new System.Drawing.Point(17, 60);
            this.tb_ScheduleTime.Name = "tb_ScheduleTime";
            this.tb_ScheduleTime.ReadOnly = true;
            this.tb_ScheduleTime.Size = new System.Drawing.Size(125, 29);
            this.tb_ScheduleTime.TabIndex = 5;
            this.tb_ScheduleTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lb_Time
            // 
            this.lb_Time.AutoSize = true;
            this.lb_Time.Location = new System.Drawing.Point(17, 43);
            this.lb_Time.Name = "lb_Time";
            this.lb_Time.Size = new System.Drawing.Size(30, 13);
            this.lb_Time.TabIndex = 4;
            this.lb_Time.Text = "Time";
            // 
            // ud_ScheduleTime
            // 
            this.ud_ScheduleTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.ud_ScheduleTime.Increment = new decimal(new int[] { 15, 0, 0, 0 });
            this.ud_ScheduleTime.Location = new System.Drawing.Point(145, 60);
            this.ud_ScheduleTime.Maximum = new decimal(new int[] { 1425, 0, 0, 0 });
            this.ud_ScheduleTime.Name = "ud_ScheduleTime";
            this.ud_ScheduleTime.Size = new System.Drawing.Size(18, 29);
            this.ud_ScheduleTime.TabIndex = 6;
            this.ud_ScheduleTime.ValueChanged += new System.EventHandler(this.ud_ScheduleTime_ValueChanged);
            // 
            // lb_Heat
            // 
            this.lb_Heat.AutoSize = true;
            this.lb_Heat.Location = new System.Drawing.Point(17, 108);
            this.lb_Heat.Name = "lb_Heat";
            this.lb_Heat.Size = new System.Drawing.Size(73, 13);
            this.lb_Heat.TabIndex = 10;
            this.lb_Heat.Text = "Heat Setpoint";
            // 
            // ud_HeatValue
            // 
            this.ud_HeatValue.Location = new System.Drawing.Point(110, 106);
            this.ud_HeatValue.Name = "ud_HeatValue";
            this.ud_HeatValue.Size = new System.Drawing.Size(60, 20);
            this.ud_HeatValue.TabIndex = 11;
            // 
            // lb_HeatUnits
            // 
            this.lb_HeatUnits.AutoSize = true;
            this.lb_HeatUnits.Location = new System.Drawing.Point(176, 108);
            this.lb_HeatUnits.Name = "lb_HeatUnits";
            this.lb_HeatUnits.Size = new System.Drawing.Size(13, 13);
            this.lb_HeatUnits.TabIndex = 12;
            this.lb_HeatUnits.Text = "F";
            // 
            // lb_Cool
            // 
            this.lb_Cool.AutoSize = true;
            this.lb_Cool.Location = new System.Drawing.Point(17, 138);
            this.lb_Cool.Name = "lb_Cool";
            this.lb_Cool.Size = new System.Drawing.Size(71, 13);
            this.lb_Cool.TabIndex = 13;
            this.lb_Cool.Text = "Cool Setpoint";
            // 
            // ud_CoolValue
            // 
            this.ud_CoolValue.Location = new System.Drawing.Point(110, 136);
            this.ud_CoolValue.Name = "ud_CoolValue";
            this.ud_CoolValue.Size = new System.Drawing.Size(60, 20);
            this.ud_CoolValue.TabIndex = 14;
            // 
            // lb_CoolUnits
            // 
            this.lb_CoolUnits.AutoSize = true;
            this.lb_CoolUnits.Location = new System.Drawing.Point(176, 138);
            this.lb_CoolUnits.Name = "lb_CoolUnits";
            this.lb_CoolUnits.Size = new System.Drawing.Size(13, 13);
            this.lb_CoolUnits.TabIndex = 15;
            this.lb_CoolUnits.Text = "F";
            // 
            // gb_ApplyTo
            // 
            this.gb_ApplyTo.Controls.Add(this.rb_ApplyEntireWeek);
            this.gb_ApplyTo.Controls.Add(this.rb_ApplyWeekDay);
            this.gb_ApplyTo.Controls.Add(this.rb_ApplyCurrentDay);
            this.gb_ApplyTo.Location = new System.Drawing.Point(17, 197);
            this.gb_ApplyTo.Name = "gb_ApplyTo";
            this.gb_ApplyTo.Size = new System.Drawing.Size(259, 36);
            this.gb_ApplyTo.TabIndex = 9;
            this.gb_ApplyTo.TabStop = false;
            this.gb_ApplyTo.Text = "Apply to";
            // 
            // rb_ApplyEntireWeek
            // 
            this.rb_ApplyEntireWeek.AutoSize = true;
            this.rb_ApplyEntireWeek.Location = new System.Drawing.Point(168, 13);
            this.rb_ApplyEntireWeek.Name = "rb_ApplyEntireWeek";
            this.rb_ApplyEntireWeek.Size = new System.Drawing.Size(84, 17);
            this.rb_ApplyEntireWeek.TabIndex = 2;
            this.rb_ApplyEntireWeek.TabStop = true;
            this.rb_ApplyEntireWeek.Text = "Entire Week";
            this.rb_ApplyEntireWeek.UseVisualStyleBackColor = true;
            this.rb_ApplyEntireWeek.Click += new System.EventHandler(this.rb_ApplyEntireWeek_Click);
            // 
            // rb_ApplyWeekDay
            // 
            this.rb_ApplyWeekDay.AutoSize = true;
            this.rb_ApplyWeekDay.Location = new System.Drawing.Point(82, 13);
            this.rb_ApplyWeekDay.Name = "rb_ApplyWeekDay";
            this.rb_ApplyWeekDay.Size = new System.Drawing.Size(76, 17);
            this.rb_ApplyWeekDay.TabIndex = 1;
            this.rb_ApplyWeekDay.TabStop = true;
            this.rb_ApplyWeekDay.Text = "Weekdays";
            this.rb_ApplyWeekDay.UseVisualStyleBackColor = true;
            this.rb_ApplyWeekDay.Click += new System.EventHandler(this.rb_ApplyWeekDay_Click);
            // 
            // rb_ApplyCurrentDay
            // 
            this.rb_ApplyCurrentDay.AutoSize = true;
            this.rb_ApplyCurrentDay.Location = new System.Drawing.Point(6, 13);
            this.rb_ApplyCurrentDay.Name = "rb_ApplyCurrentDay";
            this.rb_ApplyCurrentDay.Size = new System.Drawing.Size(67, 17);
            this.rb_ApplyCurrentDay.TabIndex = 0;
            this.rb_ApplyCurrentDay.TabStop = true;
            this.rb_ApplyCurrentDay.Text = "This Day";
            this.rb_ApplyCurrentDay.UseVisualStyleBackColor = true;
            this.rb_ApplyCurrentDay.Click += new System.EventHandler(this.rb_ApplyCurrentDay_Click);
            // 
            // ScheduleEditDialog
            // 
            this.AcceptButton = this.bu_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bu_Cancel;
            this.ClientSize = new System.Drawing.Size(292, 283);
            this.Controls.Add(this.lb_CoolUnits);
            this.Controls.Add(this.ud_CoolValue);
            this.Controls.Add(this.lb_Cool);
            this.Controls.Add(this.lb_HeatUnits);
            this.Controls.Add(this.ud_HeatValue);
            this.Controls.Add(this.lb_Heat);
            this.Controls.Add(this.gb_ApplyTo);
            this.Controls.Add(this.ud_ScheduleTime);
            this.Controls.Add(this.lb_Time);
            this.Controls.Add(this.tb_ScheduleTime);
            this.Controls.Add(this.lb_EntryName);
            this.Controls.Add(this.lb_DayOfWeek);
            this.Controls.Add(this.ck_IsEnabled);
            this.Controls.Add(this.bu_Cancel);
            this.Controls.Add(this.bu_OK);
            this.Name = "ScheduleEditDialog";
            this.ShowIcon = false;
            this.Text = "Edit Schedule Entry";
            this.Load += new System.EventHandler(this.ScheduleEditDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ud_ScheduleTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ud_HeatValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ud_CoolValue)).EndInit();
            this.gb_ApplyTo.ResumeLayout(false);
            this.gb_ApplyTo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button bu_OK;
        private System.Windows.Forms.Button bu_Cancel;
        private System.Windows.Forms.CheckBox ck_IsEnabled;
        private System.Windows.Forms.Label lb_DayOfWeek;
        private System.Windows.Forms.Label lb_EntryName;
        private System.Windows.Forms.TextBox tb_ScheduleTime;
        private System.Windows.Forms.Label lb_Time;
        private System.Windows.Forms.NumericUpDown ud_ScheduleTime;
        private System.Windows.Forms.Label lb_Heat;
        private System.Windows.Forms.NumericUpDown ud_HeatValue;
        private System.Windows.Forms.Label lb_HeatUnits;
        private System.Windows.Forms.Label lb_Cool;
        private System.Windows.Forms.NumericUpDown ud_CoolValue;
        private System.Windows.Forms.Label lb_CoolUnits;
        private System.Windows.Forms.GroupBox gb_ApplyTo;
        private System.Windows.Forms.RadioButton rb_ApplyEntireWeek;
        private System.Windows.Forms.RadioButton rb_ApplyWeekDay;
        private System.Windows.Forms.RadioButton rb_ApplyCurrentDay;
    }
}
