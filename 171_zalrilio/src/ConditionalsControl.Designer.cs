namespace zalrilio
{
	partial class ConditionalsControl
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.RadioButton m_notRunningRadioButton;
		private System.Windows.Forms.RadioButton m_runningRadioButton;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox m_timerComboBox;
		private System.Windows.Forms.RadioButton m_isExpiredRadioButton;
		private System.Windows.Forms.RadioButton m_isPausedRadioButton;
		private System.Windows.Forms.TextBox textBox1;

		private void InitializeComponent()
		{
			this.m_notRunningRadioButton = new System.Windows.Forms.RadioButton();
			this.m_runningRadioButton = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.m_timerComboBox = new System.Windows.Forms.ComboBox();
			this.m_isExpiredRadioButton = new System.Windows.Forms.RadioButton();
			this.m_isPausedRadioButton = new System.Windows.Forms.RadioButton();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// m_notRunningRadioButton
			// 
			this.m_notRunningRadioButton.AutoSize = true;
			this.m_notRunningRadioButton.Enabled = false;
			this.m_notRunningRadioButton.Location = new System.Drawing.Point(21, 71);
			this.m_notRunningRadioButton.Name = "m_notRunningRadioButton";
			this.m_notRunningRadioButton.Size = new System.Drawing.Size(125, 17);
			this.m_notRunningRadioButton.TabIndex = 3;
			this.m_notRunningRadioButton.TabStop = true;
			this.m_notRunningRadioButton.Text = "<timer> is not running";
			this.m_notRunningRadioButton.UseVisualStyleBackColor = true;
			this.m_notRunningRadioButton.CheckedChanged += new System.EventHandler(this.m_notRunningRadioButton_CheckedChanged);
			// 
			// m_runningRadioButton
			// 
			this.m_runningRadioButton.AutoSize = true;
			this.m_runningRadioButton.Enabled = false;
			this.m_runningRadioButton.Location = new System.Drawing.Point(21, 46);
			this.m_runningRadioButton.Name = "m_runningRadioButton";
			this.m_runningRadioButton.Size = new System.Drawing.Size(107, 17);
			this.m_runningRadioButton.TabIndex = 2;
			this.m_runningRadioButton.TabStop = true;
			this.m_runningRadioButton.Text = "<timer> is running";
			this.m_runningRadioButton.UseVisualStyleBackColor = true;
			this.m_runningRadioButton.CheckedChanged += new System.EventHandler(this.m_runningRadioButton_CheckedChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(9, 14);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(69, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Select Timer:";
			// 
			// m_timerComboBox
			// 
			this.m_timerComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.m_timerComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_timerComboBox.FormattingEnabled = true;
			this.m_timerComboBox.Location = new System.Drawing.Point(84, 10);
			this.m_timerComboBox.Name = "m_timerComboBox";
			this.m_timerComboBox.Size = new System.Drawing.Size(152, 21);
			this.m_timerComboBox.Sorted = true;
			this.m_timerComboBox.TabIndex = 1;
			this.m_timerComboBox.SelectedIndexChanged += new System.EventHandler(this.m_timerComboBox_SelectedIndexChanged);
			// 
			// m_isExpiredRadioButton
			// 
			this.m_isExpiredRadioButton.AutoSize = true;
			this.m_isExpiredRadioButton.Enabled = false;
			this.m_isExpiredRadioButton.Location = new System.Drawing.Point(21, 119);
			this.m_isExpiredRadioButton.Name = "m_isExpiredRadioButton";
			this.m_isExpiredRadioButton.Size = new System.Drawing.Size(106, 17);
			this.m_isExpiredRadioButton.TabIndex = 5;
			this.m_isExpiredRadioButton.TabStop = true;
			this.m_isExpiredRadioButton.Text = "<timer> is expired";
			this.m_isExpiredRadioButton.UseVisualStyleBackColor = true;
			this.m_isExpiredRadioButton.CheckedChanged += new System.EventHandler(this.m_isExpiredRadioButton_CheckedChanged);
			// 
			// m_isPausedRadioButton
			// 
			this.m_isPausedRadioButton.AutoSize = true;
			this.m_isPausedRadioButton.Enabled = false;
			this.m_isPausedRadioButton.Location = new System.Drawing.Point(21, 94);
			this.m_isPausedRadioButton.Name = "m_isPausedRadioButton";
			this.m_isPausedRadioButton.Size = new System.Drawing.Size(107, 17);
			this.m_isPausedRadioButton.TabIndex = 4;
			this.m_isPausedRadioButton.TabStop = true;
			this.m_isPausedRadioButton.Text = "<timer> is paused";
			this.m_isPausedRadioButton.UseVisualStyleBackColor = true;
			this.m_isPausedRadioButton.CheckedChanged += new System.EventHandler(this.m_isPausedRadioButton_CheckedChanged);
			// 
			// textBox1
			// 
			this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox1.Location = new System.Drawing.Point(38, 153);
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(205, 39);
			this.textBox1.TabIndex = 6;
			this.textBox1.Text = "Note: Timers in a \"paused\" or \"expired\" state are also in a \"not running\" state.";
			// 
			// ConditionalsControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.m_isExpiredRadioButton);
			this.Controls.Add(this.m_isPausedRadioButton);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.m_timerComboBox);
			this.Controls.Add(this.m_notRunningRadioButton);
			this.Controls.Add(this.m_runningRadioButton);
			this.Name = "ConditionalsControl";
			this.Size = new System.Drawing.Size(256, 215);
			this.Load += new System.EventHandler(this.ConditionalsControl_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
