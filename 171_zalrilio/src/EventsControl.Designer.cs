namespace zalrilio
{
	partial class EventsControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.RadioButton m_stoppedRadioButton;
		private System.Windows.Forms.RadioButton m_startedRadioButton;
		private System.Windows.Forms.RadioButton m_expiresRadioButton;
		private System.Windows.Forms.ComboBox m_timerComboBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.PictureBox m_statusLedPictureBox;
		private System.Windows.Forms.Label m_statusLabel;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.RadioButton m_resumedRadioButton;
		private System.Windows.Forms.RadioButton m_pausedRadioButton;
		private System.Windows.Forms.RadioButton m_resetRadioButton;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label7;

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_stoppedRadioButton = new System.Windows.Forms.RadioButton();
			this.m_startedRadioButton = new System.Windows.Forms.RadioButton();
			this.m_expiresRadioButton = new System.Windows.Forms.RadioButton();
			this.m_timerComboBox = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.m_statusLedPictureBox = new System.Windows.Forms.PictureBox();
			this.m_statusLabel = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.m_resumedRadioButton = new System.Windows.Forms.RadioButton();
			this.m_pausedRadioButton = new System.Windows.Forms.RadioButton();
			this.m_resetRadioButton = new System.Windows.Forms.RadioButton();
			this.label2 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.m_statusLedPictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// m_stoppedRadioButton
			// 
			this.m_stoppedRadioButton.AutoSize = true;
			this.m_stoppedRadioButton.Enabled = false;
			this.m_stoppedRadioButton.Location = new System.Drawing.Point(21, 97);
			this.m_stoppedRadioButton.Name = "m_stoppedRadioButton";
			this.m_stoppedRadioButton.Size = new System.Drawing.Size(142, 17);
			this.m_stoppedRadioButton.TabIndex = 2;
			this.m_stoppedRadioButton.TabStop = true;
			this.m_stoppedRadioButton.Text = "When <timer> is stopped";
			this.m_stoppedRadioButton.UseVisualStyleBackColor = true;
			this.m_stoppedRadioButton.CheckedChanged += new System.EventHandler(this.m_stoppedRadioButton_CheckedChanged);
			// 
			// m_startedRadioButton
			// 
			this.m_startedRadioButton.AutoSize = true;
			this.m_startedRadioButton.Enabled = false;
			this.m_startedRadioButton.Location = new System.Drawing.Point(21, 72);
			this.m_startedRadioButton.Name = "m_startedRadioButton";
			this.m_startedRadioButton.Size = new System.Drawing.Size(136, 17);
			this.m_startedRadioButton.TabIndex = 1;
			this.m_startedRadioButton.TabStop = true;
			this.m_startedRadioButton.Text = "When <timer> is started";
			this.m_startedRadioButton.UseVisualStyleBackColor = true;
			this.m_startedRadioButton.CheckedChanged += new System.EventHandler(this.m_startedRadioButton_CheckedChanged);
			// 
			// m_expiresRadioButton
			// 
			this.m_expiresRadioButton.AutoSize = true;
			this.m_expiresRadioButton.Enabled = false;
			this.m_expiresRadioButton.Location = new System.Drawing.Point(21, 47);
			this.m_expiresRadioButton.Name = "m_expiresRadioButton";
			this.m_expiresRadioButton.Size = new System.Drawing.Size(127, 17);
			this.m_expiresRadioButton.TabIndex = 0;
			this.m_expiresRadioButton.TabStop = true;
			this.m_expiresRadioButton.Text = "When <timer> expires";
			this.m_expiresRadioButton.UseVisualStyleBackColor = true;
			this.m_expiresRadioButton.CheckedChanged += new System.EventHandler(this.m_expiresRadioButton_CheckedChanged);
			// 
			// m_timerComboBox
			// 
			this.m_timerComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.m_timerComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_timerComboBox.FormattingEnabled = true;
			this.m_timerComboBox.Location = new System.Drawing.Point(84, 10);
			this.m_timerComboBox.Name = "m_timerComboBox";
			this.m_timerComboBox.Size = new System.Drawing.Size(149, 21);
			this.m_timerComboBox.Sorted = true;
			this.m_timerComboBox.TabIndex = 3;
			this.m_timerComboBox.SelectedIndexChanged += new System.EventHandler(this.m_timerComboBox_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(9, 14);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(69, 13);
			this.label1.TabIndex = 4;
			this.label1.Text = "Select Timer:";
			// 
			// m_statusLedPictureBox
			// 
			this.m_statusLedPictureBox.Location = new System.Drawing.Point(55, 199);
			this.m_statusLedPictureBox.Name = "m_statusLedPictureBox";
			this.m_statusLedPictureBox.Size = new System.Drawing.Size(16, 16);
			this.m_statusLedPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.m_statusLedPictureBox.TabIndex = 16;
			this.m_statusLedPictureBox.TabStop = false;
			// 
			// m_statusLabel
			// 
			this.m_statusLabel.AutoSize = true;
			this.m_statusLabel.Location = new System.Drawing.Point(77, 200);
			this.m_statusLabel.Name = "m_statusLabel";
			this.m_statusLabel.Size = new System.Drawing.Size(47, 13);
			this.m_statusLabel.TabIndex = 15;
			this.m_statusLabel.Text = "Stopped";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(9, 200);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(40, 13);
			this.label3.TabIndex = 14;
			this.label3.Text = "Status:";
			// 
			// m_resumedRadioButton
			// 
			this.m_resumedRadioButton.AutoSize = true;
			this.m_resumedRadioButton.Enabled = false;
			this.m_resumedRadioButton.Location = new System.Drawing.Point(21, 168);
			this.m_resumedRadioButton.Name = "m_resumedRadioButton";
			this.m_resumedRadioButton.Size = new System.Drawing.Size(144, 17);
			this.m_resumedRadioButton.TabIndex = 18;
			this.m_resumedRadioButton.TabStop = true;
			this.m_resumedRadioButton.Text = "When <timer> is resumed";
			this.m_resumedRadioButton.UseVisualStyleBackColor = true;
			this.m_resumedRadioButton.CheckedChanged += new System.EventHandler(this.m_resumedRadioButton_CheckedChanged);
			// 
			// m_pausedRadioButton
			// 
			this.m_pausedRadioButton.AutoSize = true;
			this.m_pausedRadioButton.Enabled = false;
			this.m_pausedRadioButton.Location = new System.Drawing.Point(21, 143);
			this.m_pausedRadioButton.Name = "m_pausedRadioButton";
			this.m_pausedRadioButton.Size = new System.Drawing.Size(139, 17);
			this.m_pausedRadioButton.TabIndex = 17;
			this.m_pausedRadioButton.TabStop = true;
			this.m_pausedRadioButton.Text = "When <timer> is paused";
			this.m_pausedRadioButton.UseVisualStyleBackColor = true;
			this.m_pausedRadioButton.CheckedChanged += new System.EventHandler(this.m_pausedRadioButton_CheckedChanged);
			// 
			// m_resetRadioButton
			// 
			this.m_resetRadioButton.AutoSize = true;
			this.m_resetRadioButton.Enabled = false;
			this.m_resetRadioButton.Location = new System.Drawing.Point(21, 120);
			this.m_resetRadioButton.Name = "m_resetRadioButton";
			this.m_resetRadioButton.Size = new System.Drawing.Size(127, 17);
			this.m_resetRadioButton.TabIndex = 19;
			this.m_resetRadioButton.TabStop = true;
			this.m_resetRadioButton.Text = "When <timer> is reset";
			this.m_resetRadioButton.UseVisualStyleBackColor = true;
			this.m_resetRadioButton.CheckedChanged += new System.EventHandler(this.m_resetRadioButton_CheckedChanged);
			// 
			// label2
			// 
			this.label2.AllowDrop = true;
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(9, 248);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(134, 13);
			this.label2.TabIndex = 25;
			this.label2.Text = "details on event execution.";
			// 
			// label7
			// 
			this.label7.AllowDrop = true;
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(9, 235);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(175, 13);
			this.label7.TabIndex = 24;
			this.label7.Text = "Note: See the Timer Agent page for";
			// 
			// EventsControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.m_resetRadioButton);
			this.Controls.Add(this.m_resumedRadioButton);
			this.Controls.Add(this.m_pausedRadioButton);
			this.Controls.Add(this.m_statusLedPictureBox);
			this.Controls.Add(this.m_statusLabel);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.m_timerComboBox);
			this.Controls.Add(this.m_stoppedRadioButton);
			this.Controls.Add(this.m_startedRadioButton);
			this.Controls.Add(this.m_expiresRadioButton);
			this.Name = "EventsControl";
			this.Size = new System.Drawing.Size(256, 332);
			this.Load += new System.EventHandler(this.EventsControl_Load);
			((System.ComponentModel.ISupportInitialize)(this.m_statusLedPictureBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}

}
