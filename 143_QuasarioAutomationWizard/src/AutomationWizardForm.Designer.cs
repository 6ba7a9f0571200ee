namespace Quasario.AutomationWizard
{
	partial class AutomationWizardForm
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
			this.titleLabel = new System.Windows.Forms.Label();
			this.statusLabel = new System.Windows.Forms.Label();
			this.wizardsPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.emptyLabel = new System.Windows.Forms.Label();
			this.closeButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// titleLabel
			// 
			this.titleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.titleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
						((byte)(0)));
			this.titleLabel.Location = new System.Drawing.Point(12, 9);
			this.titleLabel.Name = "titleLabel";
			this.titleLabel.Size = new System.Drawing.Size(476, 26);
			this.titleLabel.TabIndex = 0;
			this.titleLabel.Text = "Automation Wizards";
			// 
			// statusLabel
			// 
			this.statusLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.statusLabel.Location = new System.Drawing.Point(14, 38);
			this.statusLabel.Name = "statusLabel";
			this.statusLabel.Size = new System.Drawing.Size(474, 18);
			this.statusLabel.TabIndex = 1;
			this.statusLabel.Text = "{Status}";
			// 
			// wizardsPanel
			// 
			this.wizardsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.wizardsPanel.AutoScroll = true;
			this.wizardsPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.wizardsPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.wizardsPanel.Location = new System.Drawing.Point(12, 62);
			this.wizardsPanel.Name = "wizardsPanel";
			this.wizardsPanel.Size = new System.Drawing.Size(476, 350);
			this.wizardsPanel.TabIndex = 2;
			this.wizardsPanel.WrapContents = false;
			// 
			// emptyLabel
			// 
			this.emptyLabel.Location = new System.Drawing.Point(24, 74);
			this.emptyLabel.Name = "emptyLabel";
			this.emptyLabel.Size = new System.Drawing.Size(440, 18);
			this.emptyLabel.TabIndex = 3;
			this.emptyLabel.Text = "No wizards were found in the Wizards folder.";
			this.emptyLabel.Visible = false;
			// 
			// closeButton
			// 
			this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.closeButton.Location = new System.Drawing.Point(413, 421);
			this.closeButton.Name = "closeButton";
			this.closeButton.Size = new System.Drawing.Size(75, 23);
			this.closeButton.TabIndex = 4;
			this.closeButton.Text = "Close";
			this.closeButton.UseVisualStyleBackColor = true;
			this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
			// 
			// AutomationWizardForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.closeButton;
			this.ClientSize = new System.Drawing.Size(500, 456);
			this.Controls.Add(this.emptyLabel);
			this.Controls.Add(this.closeButton);
			this.Controls.Add(this.wizardsPanel);
			this.Controls.Add(this.statusLabel);
			this.Controls.Add(this.titleLabel);
			this.MinimumSize = new System.Drawing.Size(400, 300);
			this.Name = "AutomationWizardForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Automation Wizard";
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Label titleLabel;
		private System.Windows.Forms.Label statusLabel;
		private System.Windows.Forms.FlowLayoutPanel wizardsPanel;
		private System.Windows.Forms.Label emptyLabel;
		private System.Windows.Forms.Button closeButton;
	}
}
