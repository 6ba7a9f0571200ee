using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace lua_gen
{
	partial class ParameterRIntegerControl
	{
		private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.ParamRIntegerValue_numericUpDown = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ParamRIntegerValue_numericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.Panel2.Controls.Add(this.ParamRIntegerValue_numericUpDown);
            // 
            // ParamRIntegerValue_numericUpDown
            // 
            this.ParamRIntegerValue_numericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ParamRIntegerValue_numericUpDown.Location = new System.Drawing.Point(3, 3);
            this.ParamRIntegerValue_numericUpDown.Name = "ParamRIntegerValue_numericUpDown";
            this.ParamRIntegerValue_numericUpDown.Size = new System.Drawing.Size(205, 20);
            this.ParamRIntegerValue_numericUpDown.TabIndex = 1;
            this.ParamRIntegerValue_numericUpDown.ValueChanged += new System.EventHandler(this.ParamRIntegerValue_numericUpDown_ValueChanged);
            // 
            // ParameterRIntegerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "ParameterRIntegerControl";
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ParamRIntegerValue_numericUpDown)).EndInit();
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

		private System.Windows.Forms.NumericUpDown ParamRIntegerValue_numericUpDown;
	}
}
