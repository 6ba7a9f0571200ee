namespace Quasario.Designer.Controls
{
	partial class TemperatureValues
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.tlpTemperatureValues = new System.Windows.Forms.TableLayoutPanel();
            this.lblTemperature = new System.Windows.Forms.Label();
            this.txtTemperature = new System.Windows.Forms.NumericUpDown();
            this.tlpTemperatureValues.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTemperature)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpTemperatureValues
            // 
            this.tlpTemperatureValues.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpTemperatureValues.ColumnCount = 2;
            this.tlpTemperatureValues.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTemperatureValues.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTemperatureValues.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpTemperatureValues.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpTemperatureValues.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpTemperatureValues.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpTemperatureValues.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpTemperatureValues.Controls.Add(this.lblTemperature, 0, 0);
            this.tlpTemperatureValues.Controls.Add(this.txtTemperature, 1, 0);
            this.tlpTemperatureValues.Location = new System.Drawing.Point(0, 0);
            this.tlpTemperatureValues.Margin = new System.Windows.Forms.Padding(2);
            this.tlpTemperatureValues.Name = "tlpTemperatureValues";
            this.tlpTemperatureValues.RowCount = 1;
            this.tlpTemperatureValues.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTemperatureValues.Size = new System.Drawing.Size(313, 24);
            this.tlpTemperatureValues.TabIndex = 1;
            // 
            // lblTemperature
            // 
            this.lblTemperature.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTemperature.AutoSize = true;
            this.lblTemperature.Location = new System.Drawing.Point(3, 5);
            this.lblTemperature.Name = "lblTemperature";
            this.lblTemperature.Size = new System.Drawing.Size(70, 13);
            this.lblTemperature.TabIndex = 0;
            this.lblTemperature.Text = "Temperature:";
            // 
            // txtTemperature
            // 
            this.txtTemperature.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTemperature.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.txtTemperature.Location = new System.Drawing.Point(79, 3);
            this.txtTemperature.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.txtTemperature.Minimum = new decimal(new int[] {
            1200,
            0,
            0,
            0});
            this.txtTemperature.Name = "txtTemperature";
            this.txtTemperature.Size = new System.Drawing.Size(231, 20);
            this.txtTemperature.TabIndex = 1;
            this.txtTemperature.Value = new decimal(new int[] {
            1200,
            0,
            0,
            0});
            this.txtTemperature.ValueChanged += new System.EventHandler(this.txtTemperature_ValueChanged);
            // 
            // TemperatureValues
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpTemperatureValues);
            this.Name = "TemperatureValues";
            this.Size = new System.Drawing.Size(313, 26);
            this.tlpTemperatureValues.ResumeLayout(false);
            this.tlpTemperatureValues.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTemperature)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

        private System.Windows.Forms.TableLayoutPanel tlpTemperatureValues;
        private System.Windows.Forms.Label lblTemperature;
        private System.Windows.Forms.NumericUpDown txtTemperature;
    }
}
