namespace jalsalia
{
    partial class BrightnessActionsDisabledDialog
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

        private void InitializeComponent()
        {
            this.okayButton = new System.Windows.Forms.Button();
            this.doNotShowAgain = new System.Windows.Forms.CheckBox();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // okayButton
            // 
            this.okayButton.Location = new System.Drawing.Point(341, 70);
            this.okayButton.Name = "okayButton";
            this.okayButton.Size = new System.Drawing.Size(75, 23);
            this.okayButton.TabIndex = 0;
            this.okayButton.Text = "Ok";
            this.okayButton.UseVisualStyleBackColor = true;
            this.okayButton.Click += new System.EventHandler(this.okayButton_Click);
            // 
            // doNotShowAgain
            // 
            this.doNotShowAgain.AutoSize = true;
            this.doNotShowAgain.Location = new System.Drawing.Point(15, 74);
            this.doNotShowAgain.Name = "doNotShowAgain";
            this.doNotShowAgain.Size = new System.Drawing.Size(130, 17);
            this.doNotShowAgain.TabIndex = 1;
            this.doNotShowAgain.Text = "Don't show this again.";
            this.doNotShowAgain.UseVisualStyleBackColor = true;
            this.doNotShowAgain.CheckedChanged += new System.EventHandler(this.doNotShowAgain_CheckedChanged);
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.AutoSize = true;
            this.descriptionLabel.Location = new System.Drawing.Point(12, 9);
            this.descriptionLabel.MaximumSize = new System.Drawing.Size(410, 0);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(0, 13);
            this.descriptionLabel.TabIndex = 2;
            // 
            // BrightnessActionsDisabledDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(428, 108);
            this.Controls.Add(this.descriptionLabel);
            this.Controls.Add(this.doNotShowAgain);
            this.Controls.Add(this.okayButton);
            this.Name = "BrightnessActionsDisabledDialog";
            this.Text = "Brightness Tracking";
            this.Load += new System.EventHandler(this.OnLoad);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button okayButton;
        private System.Windows.Forms.CheckBox doNotShowAgain;
        private System.Windows.Forms.Label descriptionLabel;
    }
}
