namespace Quasario.Designer.Controls
{
    partial class HsvPickerComposite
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HsvPickerComposite));
			this.tlpLayout = new System.Windows.Forms.TableLayoutPanel();
			this.tlpBrightnessSwatch = new System.Windows.Forms.TableLayoutPanel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.colorSwatch1 = new Quasario.Designer.Controls.ColorSwatch();
			this.brightnessSlider1 = new Quasario.Designer.Controls.BrightnessSlider();
			this.hsvValues1 = new Quasario.Designer.Controls.HsvValues();
			this.hueSaturationPicker1 = new Quasario.Designer.Controls.HueSaturationPicker();
			this.tlpLayout.SuspendLayout();
			this.tlpBrightnessSwatch.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// tlpLayout
			// 
			this.tlpLayout.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
| System.Windows.Forms.AnchorStyles.Left) 
| System.Windows.Forms.AnchorStyles.Right)));
			this.tlpLayout.ColumnCount = 1;
			this.tlpLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 246F));
			this.tlpLayout.Controls.Add(this.tlpBrightnessSwatch, 0, 1);
			this.tlpLayout.Controls.Add(this.hsvValues1, 0, 0);
			this.tlpLayout.Controls.Add(this.hueSaturationPicker1, 0, 2);
			this.tlpLayout.Location = new System.Drawing.Point(2, 2);
			this.tlpLayout.Margin = new System.Windows.Forms.Padding(2);
			this.tlpLayout.Name = "tlpLayout";
			this.tlpLayout.RowCount = 3;
			this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpLayout.Size = new System.Drawing.Size(246, 322);
			this.tlpLayout.TabIndex = 4;
			// 
			// tlpBrightnessSwatch
			// 
			this.tlpBrightnessSwatch.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
| System.Windows.Forms.AnchorStyles.Left) 
| System.Windows.Forms.AnchorStyles.Right)));
			this.tlpBrightnessSwatch.ColumnCount = 3;
			this.tlpBrightnessSwatch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 45F));
			this.tlpBrightnessSwatch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpBrightnessSwatch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 45F));
			this.tlpBrightnessSwatch.Controls.Add(this.pictureBox1, 0, 0);
			this.tlpBrightnessSwatch.Controls.Add(this.colorSwatch1, 2, 0);
			this.tlpBrightnessSwatch.Controls.Add(this.brightnessSlider1, 1, 0);
			this.tlpBrightnessSwatch.Location = new System.Drawing.Point(2, 35);
			this.tlpBrightnessSwatch.Margin = new System.Windows.Forms.Padding(2);
			this.tlpBrightnessSwatch.Name = "tlpBrightnessSwatch";
			this.tlpBrightnessSwatch.RowCount = 1;
			this.tlpBrightnessSwatch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpBrightnessSwatch.Size = new System.Drawing.Size(242, 44);
			this.tlpBrightnessSwatch.TabIndex = 1;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(3, 3);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(39, 38);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// colorSwatch1
			// 
			this.colorSwatch1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
| System.Windows.Forms.AnchorStyles.Left) 
| System.Windows.Forms.AnchorStyles.Right)));
			this.colorSwatch1.Location = new System.Drawing.Point(199, 2);
			this.colorSwatch1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.colorSwatch1.Name = "colorSwatch1";
			this.colorSwatch1.SelectedColor = System.Drawing.Color.Red;
			this.colorSwatch1.Size = new System.Drawing.Size(41, 40);
			this.colorSwatch1.TabIndex = 1;
			// 
			// brightnessSlider1
			// 
			this.brightnessSlider1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.brightnessSlider1.Brightness = 1D;
			this.brightnessSlider1.Location = new System.Drawing.Point(47, 7);
			this.brightnessSlider1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.brightnessSlider1.Name = "brightnessSlider1";
			this.brightnessSlider1.Size = new System.Drawing.Size(148, 30);
			this.brightnessSlider1.TabIndex = 2;
			this.brightnessSlider1.BrightnessChanged += new System.EventHandler<System.EventArgs>(this.brightnessSlider1_BrightnessChanged);
			// 
			// hsvValues1
			// 
			this.hsvValues1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
| System.Windows.Forms.AnchorStyles.Left) 
| System.Windows.Forms.AnchorStyles.Right)));
			this.hsvValues1.Brightness = 1D;
			this.hsvValues1.Hue = 0D;
			this.hsvValues1.Location = new System.Drawing.Point(3, 3);
			this.hsvValues1.Name = "hsvValues1";
			this.hsvValues1.Saturation = 1D;
			this.hsvValues1.Size = new System.Drawing.Size(240, 27);
			this.hsvValues1.TabIndex = 2;
			this.hsvValues1.HueChanged += new System.EventHandler<System.EventArgs>(this.hsvValues1_HueChanged);
			this.hsvValues1.SaturationChanged += new System.EventHandler<System.EventArgs>(this.hsvValues1_SaturationChanged);
			this.hsvValues1.BrightnessChanged += new System.EventHandler<System.EventArgs>(this.hsvValues1_BrightnessChanged);
			// 
			// hueSaturationPicker1
			// 
			this.hueSaturationPicker1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
| System.Windows.Forms.AnchorStyles.Left) 
| System.Windows.Forms.AnchorStyles.Right)));
			this.hueSaturationPicker1.Hue = 0D;
			this.hueSaturationPicker1.Location = new System.Drawing.Point(10, 91);
			this.hueSaturationPicker1.Margin = new System.Windows.Forms.Padding(10);
			this.hueSaturationPicker1.Name = "hueSaturationPicker1";
			this.hueSaturationPicker1.Saturation = 1D;
			this.hueSaturationPicker1.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.hueSaturationPicker1.Size = new System.Drawing.Size(226, 221);
			this.hueSaturationPicker1.TabIndex = 3;
			this.hueSaturationPicker1.HueChanged += new System.EventHandler<System.EventArgs>(this.hueSaturationPicker1_HueChanged);
			this.hueSaturationPicker1.SaturationChanged += new System.EventHandler<System.EventArgs>(this.hueSaturationPicker1_SaturationChanged);
			// 
			// HsvPickerComposite
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tlpLayout);
			this.Margin = new System.Windows.Forms.Padding(2);
			this.Name = "HsvPickerComposite";
			this.Size = new System.Drawing.Size(250, 327);
			this.tlpLayout.ResumeLayout(false);
			this.tlpBrightnessSwatch.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.TableLayoutPanel tlpLayout;
		private HsvValues hsvValues1;
		private System.Windows.Forms.TableLayoutPanel tlpBrightnessSwatch;
		private System.Windows.Forms.PictureBox pictureBox1;
		private ColorSwatch colorSwatch1;
		private BrightnessSlider brightnessSlider1;
		private HueSaturationPicker hueSaturationPicker1;
	}
}
