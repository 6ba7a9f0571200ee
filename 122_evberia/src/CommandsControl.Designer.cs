namespace evberia {
    partial class CommandsControl {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent() {
            this.m_requestButton = new System.Windows.Forms.RadioButton();
            this.m_cancelButton = new System.Windows.Forms.RadioButton();
            this.m_serviceCombo = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // m_requestButton
            // 
            this.m_requestButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_requestButton.Location = new System.Drawing.Point(13, 14);
            this.m_requestButton.Name = "m_requestButton";
            this.m_requestButton.Size = new System.Drawing.Size(60, 24);
            this.m_requestButton.TabIndex = 0;
            this.m_requestButton.TabStop = true;
            this.m_requestButton.Text = "Request";
            this.m_requestButton.UseVisualStyleBackColor = true;
            this.m_requestButton.CheckedChanged += new System.EventHandler(this.OnRadioButtonCheckChanged);
            // 
            // m_cancelButton
            // 
            this.m_cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_cancelButton.Location = new System.Drawing.Point(13, 44);
            this.m_cancelButton.Name = "m_cancelButton";
            this.m_cancelButton.Size = new System.Drawing.Size(60, 18);
            this.m_cancelButton.TabIndex = 1;
            this.m_cancelButton.TabStop = true;
            this.m_cancelButton.Text = "Cancel";
            this.m_cancelButton.UseVisualStyleBackColor = true;
            this.m_cancelButton.CheckedChanged += new System.EventHandler(this.OnRadioButtonCheckChanged);
            // 
            // m_serviceCombo
            // 
            this.m_serviceCombo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_serviceCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_serviceCombo.FormattingEnabled = true;
            this.m_serviceCombo.Location = new System.Drawing.Point(79, 29);
            this.m_serviceCombo.Name = "m_serviceCombo";
            this.m_serviceCombo.Size = new System.Drawing.Size(128, 21);
            this.m_serviceCombo.TabIndex = 2;
            this.m_serviceCombo.SelectedIndexChanged += new System.EventHandler(this.OnComboSelectionChanged);
            // 
            // CommandsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.m_serviceCombo);
            this.Controls.Add(this.m_cancelButton);
            this.Controls.Add(this.m_requestButton);
            this.Name = "CommandsControl";
            this.Size = new System.Drawing.Size(219, 78);
            this.Load += new System.EventHandler(this.OnLoad);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.RadioButton m_requestButton;
        private System.Windows.Forms.RadioButton m_cancelButton;
        private System.Windows.Forms.ComboBox m_serviceCombo;
    }
}
