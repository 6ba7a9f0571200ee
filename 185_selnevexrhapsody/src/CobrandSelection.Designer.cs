namespace selnevex_rhapsody
{
	partial class CobrandSelection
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

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CobrandSelection));
			this.listBoxCobrands = new System.Windows.Forms.ListBox();
			this.buttonOk = new System.Windows.Forms.Button();
			this.textBoxDescription = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// listBoxCobrands
			// 
			this.listBoxCobrands.FormattingEnabled = true;
			this.listBoxCobrands.Location = new System.Drawing.Point(17, 66);
			this.listBoxCobrands.Name = "listBoxCobrands";
			this.listBoxCobrands.Size = new System.Drawing.Size(277, 303);
			this.listBoxCobrands.TabIndex = 0;
			// 
			// buttonOk
			// 
			this.buttonOk.Location = new System.Drawing.Point(118, 380);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(75, 23);
			this.buttonOk.TabIndex = 1;
			this.buttonOk.Text = "Okay";
			this.buttonOk.UseVisualStyleBackColor = true;
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// textBoxDescription
			// 
			this.textBoxDescription.Location = new System.Drawing.Point(17, 3);
			this.textBoxDescription.Multiline = true;
			this.textBoxDescription.Name = "textBoxDescription";
			this.textBoxDescription.ReadOnly = true;
			this.textBoxDescription.Size = new System.Drawing.Size(277, 43);
			this.textBoxDescription.TabIndex = 2;
			this.textBoxDescription.Text = "Multiple account types exist for this user.  Select the desired type from the list below.";
			// 
			// CobrandSelection
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(303, 419);
			this.ControlBox = false;
			this.Controls.Add(this.textBoxDescription);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.listBoxCobrands);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "CobrandSelection";
			this.Text = "Account Type Selection";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.ListBox listBoxCobrands;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.TextBox textBoxDescription;
	}
}
