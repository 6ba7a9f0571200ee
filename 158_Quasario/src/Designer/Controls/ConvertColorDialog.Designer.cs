namespace Quasario.Designer.Controls
{
    partial class ConvertColorDialog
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
            this.lblColorType = new System.Windows.Forms.Label();
            this.cbColorType = new System.Windows.Forms.ComboBox();
            this.learnMorePanel = new System.Windows.Forms.Panel();
            this.lblLearnMore = new System.Windows.Forms.Label();
            this.dealerPortalLink = new System.Windows.Forms.LinkLabel();
            this.btnConvert = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.rgbValues = new RgbValues();
            this.learnMorePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblColorType
            // 
            this.lblColorType.AutoSize = true;
            this.lblColorType.Location = new System.Drawing.Point(8, 15);
            this.lblColorType.Name = "lblColorType";
            this.lblColorType.Size = new System.Drawing.Size(58, 13);
            this.lblColorType.TabIndex = 1;
            this.lblColorType.Text = "Color Type";
            // 
            // cbColorType
            // 
            this.cbColorType.FormattingEnabled = true;
            this.cbColorType.Location = new System.Drawing.Point(85, 12);
            this.cbColorType.Name = "cbColorType";
            this.cbColorType.Size = new System.Drawing.Size(228, 21);
            this.cbColorType.TabIndex = 0;
            // 
            // learnMorePanel
            // 
            this.learnMorePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.learnMorePanel.Controls.Add(this.lblLearnMore);
            this.learnMorePanel.Controls.Add(this.dealerPortalLink);
            this.learnMorePanel.Location = new System.Drawing.Point(11, 77);
            this.learnMorePanel.Name = "learnMorePanel";
            this.learnMorePanel.Size = new System.Drawing.Size(305, 51);
            this.learnMorePanel.TabIndex = 2;
            // 
            // lblLearnMore
            // 
            this.lblLearnMore.AutoSize = true;
            this.lblLearnMore.Location = new System.Drawing.Point(3, 9);
            this.lblLearnMore.Name = "lblLearnMore";
            this.lblLearnMore.Size = new System.Drawing.Size(261, 13);
            this.lblLearnMore.TabIndex = 7;
            this.lblLearnMore.Text = "Learn more about color space and color conversion in";
            // 
            // dealerPortalLink
            // 
            this.dealerPortalLink.Location = new System.Drawing.Point(3, 26);
            this.dealerPortalLink.Name = "dealerPortalLink";
            this.dealerPortalLink.Size = new System.Drawing.Size(200, 13);
            this.dealerPortalLink.TabIndex = 2;
            this.dealerPortalLink.TabStop = true;
            this.dealerPortalLink.Text = "our smart skill in your dealer portal.";
            this.dealerPortalLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.dealerPortalLink_LinkClicked);
            // 
            // btnConvert
            // 
            this.btnConvert.Location = new System.Drawing.Point(241, 141);
            this.btnConvert.Name = "btnConvert";
            this.btnConvert.Size = new System.Drawing.Size(75, 23);
            this.btnConvert.TabIndex = 11;
            this.btnConvert.Text = "C&onvert";
            this.btnConvert.UseVisualStyleBackColor = true;
            this.btnConvert.Click += new System.EventHandler(this.btnConvert_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(160, 141);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // rgbValues
            // 
            this.rgbValues.Blue = 255;
            this.rgbValues.Green = 255;
            this.rgbValues.Location = new System.Drawing.Point(6, 43);
            this.rgbValues.Name = "rgbValues";
            this.rgbValues.Red = 255;
            this.rgbValues.Size = new System.Drawing.Size(310, 25);
            this.rgbValues.TabIndex = 1;
            // 
            // ConvertColorDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(327, 170);
            this.ControlBox = false;
            this.Controls.Add(this.btnConvert);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.learnMorePanel);
            this.Controls.Add(this.cbColorType);
            this.Controls.Add(this.lblColorType);
            this.Controls.Add(this.rgbValues);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConvertColorDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Convert Color";
            this.learnMorePanel.ResumeLayout(false);
            this.learnMorePanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private RgbValues rgbValues;
        private System.Windows.Forms.Label lblColorType;
        private System.Windows.Forms.ComboBox cbColorType;
        private System.Windows.Forms.Panel learnMorePanel;
        private System.Windows.Forms.Label lblLearnMore;
        private System.Windows.Forms.LinkLabel dealerPortalLink;
        private System.Windows.Forms.Button btnConvert;
        private System.Windows.Forms.Button btnCancel;
    }
}
