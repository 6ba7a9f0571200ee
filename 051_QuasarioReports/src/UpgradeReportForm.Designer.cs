namespace Quasario.Reports
{
    partial class UpgradeReportForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpgradeReportForm));
            this.bgWrkr = new System.ComponentModel.BackgroundWorker();
            this.panel1 = new System.Windows.Forms.Panel();
            this.m_titleLabel = new System.Windows.Forms.Label();
            this.m_descriptionLabel = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // bgWrkr
            // 
            this.bgWrkr.WorkerSupportsCancellation = true;
            this.bgWrkr.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWrkr_DoWork);
            this.bgWrkr.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWrkr_RunWorkerCompleted);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Location = new System.Drawing.Point(40, 294);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(828, 212);
            this.panel1.TabIndex = 8;
            // 
            // m_titleLabel
            // 
            this.m_titleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_titleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.m_titleLabel.Location = new System.Drawing.Point(12, 34);
            this.m_titleLabel.Name = "m_titleLabel";
            this.m_titleLabel.Size = new System.Drawing.Size(885, 30);
            this.m_titleLabel.TabIndex = 9;
            this.m_titleLabel.Text = "Quasario Smart Home OS 3 is a Fresh and Breathtaking Experience";
            this.m_titleLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_descriptionLabel
            // 
            this.m_descriptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_descriptionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.m_descriptionLabel.Location = new System.Drawing.Point(454, 102);
            this.m_descriptionLabel.Name = "m_descriptionLabel";
            this.m_descriptionLabel.Size = new System.Drawing.Size(405, 162);
            this.m_descriptionLabel.TabIndex = 11;
            this.m_descriptionLabel.Text = resources.GetString("m_descriptionLabel.Text");
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Quasario.Reports.Properties.Resources.OS3;
            this.pictureBox1.Location = new System.Drawing.Point(74, 82);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(336, 206);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 10;
            this.pictureBox1.TabStop = false;
            // 
            // UpgradeReportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(909, 530);
            this.Controls.Add(this.m_descriptionLabel);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.m_titleLabel);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpgradeReportForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Upgrade Advisor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UpgradeReportForm_FormClosing);
            this.Shown += new System.EventHandler(this.UpgradeReportForm_Shown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.UpgradeReportForm_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.BackgroundWorker bgWrkr;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label m_titleLabel;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label m_descriptionLabel;
    }
}
