namespace evberia {
    partial class EventsControl {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent() {
            this.m_servicesCombo = new System.Windows.Forms.ComboBox();
            this.m_requestedButton = new System.Windows.Forms.RadioButton();
            this.m_canceledButton = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // m_servicesCombo
            // 
            this.m_servicesCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_servicesCombo.FormattingEnabled = true;
            this.m_servicesCombo.Location = new System.Drawing.Point(19, 13);
            this.m_servicesCombo.Name = "m_servicesCombo";
            this.m_servicesCombo.Size = new System.Drawing.Size(169, 21);
            this.m_servicesCombo.TabIndex = 0;
            this.m_servicesCombo.SelectedIndexChanged += new System.EventHandler(this.ComboChanged);
            // 
            // m_requestedButton
            // 
            this.m_requestedButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_requestedButton.Location = new System.Drawing.Point(19, 45);
            this.m_requestedButton.Name = "m_requestedButton";
            this.m_requestedButton.Size = new System.Drawing.Size(169, 18);
            this.m_requestedButton.TabIndex = 1;
            this.m_requestedButton.TabStop = true;
            this.m_requestedButton.Text = "Service Is Requested";
            this.m_requestedButton.UseVisualStyleBackColor = true;
            this.m_requestedButton.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
            // 
            // m_canceledButton
            // 
            this.m_canceledButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_canceledButton.Location = new System.Drawing.Point(19, 69);
            this.m_canceledButton.Name = "m_canceledButton";
            this.m_canceledButton.Size = new System.Drawing.Size(169, 24);
            this.m_canceledButton.TabIndex = 2;
            this.m_canceledButton.TabStop = true;
            this.m_canceledButton.Text = "Service Is Canceled";
            this.m_canceledButton.UseVisualStyleBackColor = true;
            this.m_canceledButton.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
            // 
            // EventsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.m_servicesCombo);
            this.Controls.Add(this.m_requestedButton);
            this.Controls.Add(this.m_canceledButton);
            this.Name = "EventsControl";
            this.Size = new System.Drawing.Size(212, 127);
            this.Load += new System.EventHandler(this.OnLoad);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ComboBox m_servicesCombo;
        private System.Windows.Forms.RadioButton m_requestedButton;
        private System.Windows.Forms.RadioButton m_canceledButton;
    }
}
