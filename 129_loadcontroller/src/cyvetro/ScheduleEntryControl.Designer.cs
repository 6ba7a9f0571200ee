using System.ComponentModel;

namespace load_controller.cyvetro
{
    partial class ScheduleEntryControl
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
            this.tb_ScheduleTime = new System.Windows.Forms.TextBox();
            this.tb_Relay = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // tb_ScheduleTime
            // 
            this.tb_ScheduleTime.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.tb_ScheduleTime.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_ScheduleTime.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tb_ScheduleTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_ScheduleTime.Location = new System.Drawing.Point(3, 4);
            this.tb_ScheduleTime.Margin = new System.Windows.Forms.Padding(1);
            this.tb_ScheduleTime.Name = "tb_ScheduleTime";
            this.tb_ScheduleTime.ReadOnly = true;
            this.tb_ScheduleTime.Size = new System.Drawing.Size(61, 15);
            this.tb_ScheduleTime.TabIndex = 0;
            this.tb_ScheduleTime.TabStop = false;
            this.tb_ScheduleTime.Text = "12:45 PM";
            this.tb_ScheduleTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_ScheduleTime.DoubleClick += new System.EventHandler(this.AllTextBox_DoubleClick);
            // 
            // tb_Relay
            // 
            this.tb_Relay.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_Relay.BackColor = System.Drawing.SystemColors.Control;
            this.tb_Relay.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tb_Relay.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_Relay.ForeColor = System.Drawing.Color.Black;
            this.tb_Relay.Location = new System.Drawing.Point(0, 28);
            this.tb_Relay.Margin = new System.Windows.Forms.Padding(1);
            this.tb_Relay.Name = "tb_Relay";
            this.tb_Relay.ReadOnly = true;
            this.tb_Relay.Size = new System.Drawing.Size(64, 22);
            this.tb_Relay.TabIndex = 1;
            this.tb_Relay.TabStop = false;
            this.tb_Relay.Text = "Open";
            this.tb_Relay.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_Relay.DoubleClick += new System.EventHandler(this.AllTextBox_DoubleClick);
            // 
            // ScheduleEntryControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.tb_Relay);
            this.Controls.Add(this.tb_ScheduleTime);            
            this.Name = "ScheduleEntryControl";
            this.Size = new System.Drawing.Size(78, 68);
            this.Load += new System.EventHandler(this.ScheduleEntryControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();            
        }

        #endregion
        private System.Windows.Forms.TextBox tb_ScheduleTime;
        private System.Windows.Forms.TextBox tb_Relay;
    }
}
