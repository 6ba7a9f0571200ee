using System;
using System.ComponentModel;

namespace load_controller.cyvetro
{
    partial class ScheduleEditDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScheduleEditDialog));
            this.bu_OK = new System.Windows.Forms.Button();
            this.bu_Cancel = new System.Windows.Forms.Button();
            this.ck_IsEnabled = new System.Windows.Forms.CheckBox();
            this.lb_DayOfWeek = new System.Windows.Forms.Label();
            this.lb_EntryName = new System.Windows.Forms.Label();
            this.tb_ScheduleTime = new System.Windows.Forms.TextBox();
            this.lb_Time = new System.Windows.Forms.Label();
            this.ud_ScheduleTime = new System.Windows.Forms.NumericUpDown();
            this.gb_ApplyTo = new System.Windows.Forms.GroupBox();
            this.rb_ApplyEntireWeek = new System.Windows.Forms.RadioButton();
            this.rb_ApplyWeekDay = new System.Windows.Forms.RadioButton();
            this.rb_ApplyCurrentDay = new System.Windows.Forms.RadioButton();
            this.rb_RelayClosed = new System.Windows.Forms.RadioButton();
            this.rb_RelayOpen = new System.Windows.Forms.RadioButton();
            this.gb_Relay = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.ud_ScheduleTime)).BeginInit();
            this.gb_ApplyTo.SuspendLayout();
            this.gb_Relay.SuspendLayout();
            this.SuspendLayout();
            // 
            // bu_OK
            // 
            this.bu_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bu_OK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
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
            this.ck_IsEnabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.lb_DayOfWeek.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_DayOfWeek.Location = new System.Drawing.Point(13, 13);
            this.lb_DayOfWeek.Name = "lb_DayOfWeek";
            this.lb_DayOfWeek.Size = new System.Drawing.Size(114, 20);
            this.lb_DayOfWeek.TabIndex = 2;
            this.lb_DayOfWeek.Text = "Day Of Week";
            // 
            // lb_EntryName
            // 
            this.lb_EntryName.AutoSize = true;
            this.lb_EntryName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_EntryName.Location = new System.Drawing.Point(128, 13);
            this.lb_EntryName.Name = "lb_EntryName";
            this.lb_EntryName.Size = new System.Drawing.Size(102, 20);
            this.lb_EntryName.TabIndex = 3;
            this.lb_EntryName.Text = "Entry Name";
            // 
            // tb_ScheduleTime
            // 
            this.tb_ScheduleTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_ScheduleTime.Location = new System.Drawing.Point(17, 60);
            this.tb_ScheduleTime.Name = "tb_ScheduleTime";
            this.tb_ScheduleTime.ReadOnly = true;
            this.tb_ScheduleTime.Size = new System.Drawing.Size(125, 29);
            this.tb_ScheduleTime.TabIndex = 5;
            this.tb_ScheduleTime.Text = "12:55 AM";
            this.tb_ScheduleTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lb_Time
            // 
            this.lb_Time.AutoSize = true;
            this.lb_Time.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_Time.Location = new System.Drawing.Point(17, 43);
            this.lb_Time.Name = "lb_Time";
            this.lb_Time.Size = new System.Drawing.Size(30, 13);
            this.lb_Time.TabIndex = 4;
            this.lb_Time.Text = "Time";
            // 
            // ud_ScheduleTime
            // 
            this.ud_ScheduleTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ud_ScheduleTime.Increment = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.ud_ScheduleTime.Location = new System.Drawing.Point(145, 60);
            this.ud_ScheduleTime.Maximum = new decimal(new int[] {
            1425,
            0,
            0,
            0});
            this.ud_ScheduleTime.Name = "ud_ScheduleTime";
            this.ud_ScheduleTime.Size = new System.Drawing.Size(18, 29);
            this.ud_ScheduleTime.TabIndex = 6;
            this.ud_ScheduleTime.ValueChanged += new System.EventHandler(this.ud_ScheduleTime_ValueChanged);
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
            // rb_RelayClosed
            // 
            this.rb_RelayClosed.AutoSize = true;
            this.rb_RelayClosed.Location = new System.Drawing.Point(88, 14);
            this.rb_RelayClosed.Name = "rb_RelayClosed";
            this.rb_RelayClosed.Size = new System.Drawing.Size(57, 17);
            this.rb_RelayClosed.TabIndex = 1;
            this.rb_RelayClosed.Text = "Closed";
            this.rb_RelayClosed.UseVisualStyleBackColor = true;
            // 
            // rb_RelayOpen
            // 
            this.rb_RelayOpen.AutoSize = true;
            this.rb_RelayOpen.Location = new System.Drawing.Point(12, 14);
            this.rb_RelayOpen.Name = "rb_RelayOpen";
            this.rb_RelayOpen.Size = new System.Drawing.Size(51, 17);
            this.rb_RelayOpen.TabIndex = 0;
            this.rb_RelayOpen.Text = "Open";
            this.rb_RelayOpen.UseVisualStyleBackColor = true;
            // 
            // gb_Relay
            // 
            this.gb_Relay.Controls.Add(this.rb_RelayOpen);
            this.gb_Relay.Controls.Add(this.rb_RelayClosed);
            this.gb_Relay.Location = new System.Drawing.Point(17, 116);
            this.gb_Relay.Name = "gb_Relay";
            this.gb_Relay.Size = new System.Drawing.Size(161, 36);
            this.gb_Relay.TabIndex = 7;
            this.gb_Relay.TabStop = false;
            this.gb_Relay.Text = "Relay";
            // 
            // ScheduleEditDialog
            // 
            this.AcceptButton = this.bu_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bu_Cancel;
            this.ClientSize = new System.Drawing.Size(292, 283);
            this.Controls.Add(this.gb_Relay);
            this.Controls.Add(this.gb_ApplyTo);
            this.Controls.Add(this.ud_ScheduleTime);
            this.Controls.Add(this.lb_Time);
            this.Controls.Add(this.tb_ScheduleTime);            
            this.Controls.Add(this.lb_EntryName);
            this.Controls.Add(this.lb_DayOfWeek);
            this.Controls.Add(this.ck_IsEnabled);
            this.Controls.Add(this.bu_Cancel);
            this.Controls.Add(this.bu_OK);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));            
            this.Name = "ScheduleEditDialog";
            this.Text = "Edit Schedule Entry";
            this.Load += new System.EventHandler(this.ScheduleEditDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ud_ScheduleTime)).EndInit();
            this.gb_ApplyTo.ResumeLayout(false);
            this.gb_ApplyTo.PerformLayout();
            this.gb_Relay.ResumeLayout(false);
            this.gb_Relay.PerformLayout();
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
        private System.Windows.Forms.GroupBox gb_ApplyTo;
        private System.Windows.Forms.RadioButton rb_ApplyEntireWeek;
        private System.Windows.Forms.RadioButton rb_ApplyWeekDay;
        private System.Windows.Forms.RadioButton rb_ApplyCurrentDay;
        private System.Windows.Forms.RadioButton rb_RelayClosed;
        private System.Windows.Forms.RadioButton rb_RelayOpen;
        private System.Windows.Forms.GroupBox gb_Relay;
    }
}
