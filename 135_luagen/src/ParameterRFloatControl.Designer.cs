using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace lua_gen
{
	partial class ParameterRFloatControl
	{
		private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.ParameterRFloatValue_textBox = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.Panel2.Controls.Add(this.ParameterRFloatValue_textBox);
            // 
            // ParameterRFloatValue_textBox
            // 
            this.ParameterRFloatValue_textBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ParameterRFloatValue_textBox.Location = new System.Drawing.Point(3, 3);
            this.ParameterRFloatValue_textBox.Name = "ParameterRFloatValue_textBox";
            this.ParameterRFloatValue_textBox.Size = new System.Drawing.Size(205, 20);
            this.ParameterRFloatValue_textBox.TabIndex = 1;
            this.ParameterRFloatValue_textBox.TextChanged += new System.EventHandler(this.ParameterRFloatValue_textBox_TextChanged);
            this.ParameterRFloatValue_textBox.Leave += new System.EventHandler(this.ParameterRFloatValue_textBox_Leave);
            // 
            // ParameterRFloatControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "ParameterRFloatControl";
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose (disposing);
		}

		private System.Windows.Forms.TextBox ParameterRFloatValue_textBox;
	}
}
