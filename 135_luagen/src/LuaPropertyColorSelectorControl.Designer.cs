namespace lua_gen
{
	partial class LuaPropertyColorSelectorControl
	{
		#region Component Designer generated code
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
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LuaPropertyColorSelectorControl));
			this.m_LEDColorPickButton = new Quasario.Designer.Controls.ImageButton();
			this.redLabel = new System.Windows.Forms.Label();
			this.m_textBoxRed = new System.Windows.Forms.TextBox();
			this.m_textBoxGreen = new System.Windows.Forms.TextBox();
			this.greenLabel = new System.Windows.Forms.Label();
			this.m_textBoxBlue = new System.Windows.Forms.TextBox();
			this.blueLabel = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			this.splitContainer1.Panel2.Controls.Add(this.panel1);
			this.splitContainer1.TabIndex = 0;
			// 
			// PropertyName_textBox
			// 
			this.PropertyName_textBox.Location = new System.Drawing.Point(0, 3);
			// 
			// m_LEDColorPickButton
			// 
			this.m_LEDColorPickButton.BackColor = System.Drawing.Color.White;
			this.m_LEDColorPickButton.DisabledImage = ((System.Drawing.Image)(resources.GetObject("m_LEDColorPickButton.DisabledImage")));
			this.m_LEDColorPickButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_LEDColorPickButton.HotImage = ((System.Drawing.Image)(resources.GetObject("m_LEDColorPickButton.HotImage")));
			this.m_LEDColorPickButton.Image = ((System.Drawing.Image)(resources.GetObject("m_LEDColorPickButton.Image")));
			this.m_LEDColorPickButton.Location = new System.Drawing.Point(3, 2);
			this.m_LEDColorPickButton.Name = "m_LEDColorPickButton";
			this.m_LEDColorPickButton.NormalImage = ((System.Drawing.Image)(resources.GetObject("m_LEDColorPickButton.NormalImage")));
			this.m_LEDColorPickButton.PressedImage = null;
			this.m_LEDColorPickButton.Size = new System.Drawing.Size(20, 20);
			this.m_LEDColorPickButton.TabIndex = 3;
			this.m_LEDColorPickButton.UseVisualStyleBackColor = false;
			this.m_LEDColorPickButton.Click += new System.EventHandler(this.LEDColorPickButton_Click);
			// 
			// redLabel
			// 
			this.redLabel.Location = new System.Drawing.Point(51, 6);
			this.redLabel.Name = "redLabel";
			this.redLabel.Size = new System.Drawing.Size(18, 13);
			this.redLabel.TabIndex = 4;
			this.redLabel.Text = "R:";
			// 
			// m_textBoxRed
			// 
			this.m_textBoxRed.Location = new System.Drawing.Point(75, 3);
			this.m_textBoxRed.Name = "m_textBoxRed";
			this.m_textBoxRed.ReadOnly = true;
			this.m_textBoxRed.Size = new System.Drawing.Size(30, 20);
			this.m_textBoxRed.TabIndex = 5;
			// 
			// m_textBoxGreen
			// 
			this.m_textBoxGreen.Location = new System.Drawing.Point(142, 3);
			this.m_textBoxGreen.Name = "m_textBoxGreen";
			this.m_textBoxGreen.ReadOnly = true;
			this.m_textBoxGreen.Size = new System.Drawing.Size(30, 20);
			this.m_textBoxGreen.TabIndex = 7;
			// 
			// greenLabel
			// 
			this.greenLabel.Location = new System.Drawing.Point(118, 6);
			this.greenLabel.Name = "greenLabel";
			this.greenLabel.Size = new System.Drawing.Size(18, 13);
			this.greenLabel.TabIndex = 6;
			this.greenLabel.Text = "G:";
			// 
			// m_textBoxBlue
			// 
			this.m_textBoxBlue.Location = new System.Drawing.Point(208, 3);
			this.m_textBoxBlue.Name = "m_textBoxBlue";
			this.m_textBoxBlue.ReadOnly = true;
			this.m_textBoxBlue.Size = new System.Drawing.Size(30, 20);
			this.m_textBoxBlue.TabIndex = 9;
			// 
			// blueLabel
			// 
			this.blueLabel.Location = new System.Drawing.Point(185, 6);
			this.blueLabel.Name = "blueLabel";
			this.blueLabel.Size = new System.Drawing.Size(17, 13);
			this.blueLabel.TabIndex = 8;
			this.blueLabel.Text = "B:";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.m_LEDColorPickButton);
			this.panel1.Controls.Add(this.m_textBoxBlue);
			this.panel1.Controls.Add(this.blueLabel);
			this.panel1.Controls.Add(this.m_textBoxGreen);
			this.panel1.Controls.Add(this.greenLabel);
			this.panel1.Controls.Add(this.m_textBoxRed);
			this.panel1.Controls.Add(this.redLabel);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(323, 23);
			this.panel1.TabIndex = 10;
			// 
			// LuaPropertyColorSelectorControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Name = "LuaPropertyColorSelectorControl";
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel1.PerformLayout();
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.Panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
		private Quasario.Designer.Controls.ImageButton m_LEDColorPickButton;
		private System.Windows.Forms.Label redLabel;
		private System.Windows.Forms.TextBox m_textBoxRed;
		private System.Windows.Forms.TextBox m_textBoxGreen;
		private System.Windows.Forms.Label greenLabel;
		private System.Windows.Forms.TextBox m_textBoxBlue;
		private System.Windows.Forms.Label blueLabel;
		private System.Windows.Forms.Panel panel1;
		#endregion
	}
}
