namespace dalletro
{
    partial class MediaSessionRoomControl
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

        private void InitializeComponent()
        {
            this.m_roomName = new System.Windows.Forms.Label();
            this.m_muted = new System.Windows.Forms.CheckBox();
            this.m_volDown = new System.Windows.Forms.Button();
            this.m_volUp = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.m_volPercent = new System.Windows.Forms.Label();
            this.m_trackbar = new System.Windows.Forms.TrackBar();
            this.m_labelTrackBar1 = new System.Windows.Forms.Label();
            this.m_labelTrackBar2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_trackbar)).BeginInit();
            this.SuspendLayout();
            // 
            // m_roomName
            // 
            this.m_roomName.Location = new System.Drawing.Point(2, 0);
            this.m_roomName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.m_roomName.Name = "m_roomName";
            this.m_roomName.Size = new System.Drawing.Size(163, 18);
            this.m_roomName.TabIndex = 0;
            this.m_roomName.Text = "Room Name";
            // 
            // m_muted
            // 
            this.m_muted.AutoSize = true;
            this.m_muted.Location = new System.Drawing.Point(169, 2);
            this.m_muted.Margin = new System.Windows.Forms.Padding(2);
            this.m_muted.Name = "m_muted";
            this.m_muted.Size = new System.Drawing.Size(56, 17);
            this.m_muted.TabIndex = 1;
            this.m_muted.Text = "Muted";
            this.m_muted.UseVisualStyleBackColor = true;
            this.m_muted.CheckedChanged += new System.EventHandler(this.m_muted_CheckedChanged);
            // 
            // m_volDown
            // 
            this.m_volDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_volDown.Location = new System.Drawing.Point(5, 39);
            this.m_volDown.Margin = new System.Windows.Forms.Padding(2);
            this.m_volDown.Name = "m_volDown";
            this.m_volDown.Size = new System.Drawing.Size(24, 26);
            this.m_volDown.TabIndex = 2;
            this.m_volDown.Text = "-";
            this.m_volDown.UseVisualStyleBackColor = true;
            this.m_volDown.Click += new System.EventHandler(this.m_volDown_Click);
            // 
            // m_volUp
            // 
            this.m_volUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_volUp.Location = new System.Drawing.Point(91, 39);
            this.m_volUp.Margin = new System.Windows.Forms.Padding(2);
            this.m_volUp.Name = "m_volUp";
            this.m_volUp.Size = new System.Drawing.Size(24, 26);
            this.m_volUp.TabIndex = 4;
            this.m_volUp.Text = "+";
            this.m_volUp.UseVisualStyleBackColor = true;
            this.m_volUp.Click += new System.EventHandler(this.m_volUp_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(40, 27);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "volume";
            // 
            // m_volPercent
            // 
            this.m_volPercent.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_volPercent.Location = new System.Drawing.Point(36, 45);
            this.m_volPercent.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.m_volPercent.Name = "m_volPercent";
            this.m_volPercent.Size = new System.Drawing.Size(48, 20);
            this.m_volPercent.TabIndex = 6;
            this.m_volPercent.Text = "100%";
            this.m_volPercent.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_trackbar
            // 
            this.m_trackbar.AutoSize = false;
            this.m_trackbar.Location = new System.Drawing.Point(171, 27);
            this.m_trackbar.Margin = new System.Windows.Forms.Padding(2);
            this.m_trackbar.Maximum = 100;
            this.m_trackbar.Name = "m_trackbar";
            this.m_trackbar.Size = new System.Drawing.Size(220, 38);
            this.m_trackbar.TabIndex = 5;
            this.m_trackbar.TickFrequency = 10;
            this.m_trackbar.ValueChanged += new System.EventHandler(this.m_trackbar_ValueChanged);
            this.m_trackbar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_trackbar_MouseDown);
            this.m_trackbar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.m_trackbar_MouseUp);
            // 
            // m_labelTrackBar1
            // 
            this.m_labelTrackBar1.AutoSize = true;
            this.m_labelTrackBar1.Location = new System.Drawing.Point(158, 42);
            this.m_labelTrackBar1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.m_labelTrackBar1.Name = "m_labelTrackBar1";
            this.m_labelTrackBar1.Size = new System.Drawing.Size(13, 13);
            this.m_labelTrackBar1.TabIndex = 11;
            this.m_labelTrackBar1.Text = "0";
            // 
            // m_labelTrackBar2
            // 
            this.m_labelTrackBar2.AutoSize = true;
            this.m_labelTrackBar2.Location = new System.Drawing.Point(391, 41);
            this.m_labelTrackBar2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.m_labelTrackBar2.Name = "m_labelTrackBar2";
            this.m_labelTrackBar2.Size = new System.Drawing.Size(25, 13);
            this.m_labelTrackBar2.TabIndex = 12;
            this.m_labelTrackBar2.Text = "100";
            // 
            // MediaSessionRoomControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.m_labelTrackBar2);
            this.Controls.Add(this.m_labelTrackBar1);
            this.Controls.Add(this.m_trackbar);
            this.Controls.Add(this.m_volPercent);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_volUp);
            this.Controls.Add(this.m_volDown);
            this.Controls.Add(this.m_muted);
            this.Controls.Add(this.m_roomName);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "MediaSessionRoomControl";
            this.Size = new System.Drawing.Size(421, 74);
            ((System.ComponentModel.ISupportInitialize)(this.m_trackbar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label m_roomName;
        private System.Windows.Forms.CheckBox m_muted;
        private System.Windows.Forms.Button m_volDown;
        private System.Windows.Forms.Button m_volUp;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label m_volPercent;
        private System.Windows.Forms.TrackBar m_trackbar;
        private System.Windows.Forms.Label m_labelTrackBar1;
        private System.Windows.Forms.Label m_labelTrackBar2;
    }
}
