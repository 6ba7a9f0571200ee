using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace lua_gen
{
	partial class ParameterStringControl
	{
		private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.ParamStringValue_textBox = new System.Windows.Forms.TextBox();
            this.ParamStringValue_comboBox = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.Panel2.Controls.Add(this.ParamStringValue_textBox);
            this.splitContainer.Panel2.Controls.Add(this.ParamStringValue_comboBox);
            // 
            // ParamStringValue_textBox
            // 
            this.ParamStringValue_textBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ParamStringValue_textBox.Location = new System.Drawing.Point(3, 3);
            this.ParamStringValue_textBox.Name = "ParamStringValue_textBox";
            this.ParamStringValue_textBox.Size = new System.Drawing.Size(205, 20);
            this.ParamStringValue_textBox.TabIndex = 1;
            this.ParamStringValue_textBox.Visible = false;
            this.ParamStringValue_textBox.TextChanged += new System.EventHandler(this.ParamStringValue_textBox_TextChanged);
            // 
            // ParamStringValue_comboBox
            // 
            this.ParamStringValue_comboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ParamStringValue_comboBox.Location = new System.Drawing.Point(3, 3);
            this.ParamStringValue_comboBox.Name = "ParamStringValue_comboBox";
            this.ParamStringValue_comboBox.Size = new System.Drawing.Size(205, 21);
            this.ParamStringValue_comboBox.TabIndex = 5;
            this.ParamStringValue_comboBox.SelectedIndexChanged += new System.EventHandler(this.ParamStringValue_comboBox_SelectedIndexChanged);
            this.ParamStringValue_comboBox.TextChanged += new System.EventHandler(this.ParamStringValue_comboBox_TextChanged);
            // 
            // ParameterStringControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "ParameterStringControl";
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

		private System.Windows.Forms.TextBox ParamStringValue_textBox;
        private System.Windows.Forms.ComboBox ParamStringValue_comboBox;
    }
}
