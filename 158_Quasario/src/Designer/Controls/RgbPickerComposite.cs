/*
 * Combines an RGB value entry, a brightness slider, a hue/saturation picker and a color swatch
 * into one color picker and keeps them in step. An edit in any child arrives through that child's
 * change event, and its handler updates the stored red, green and blue bytes or the hue and
 * saturation, writes the result into the other children, repaints the swatch and raises
 * ColorChanged or BrightnessChanged. Hue and saturation edits store their bytes at HSV value 1, so
 * brightness only tints the swatch and is read separately through Brightness. A shared _inhibit
 * flag keeps one handler from reacting while another handler is writing to the children.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Designer.Controls.Properties;

namespace Quasario.Designer.Controls
{
    public class RgbPickerComposite : UserControl
    {
        private IContainer components;
        private TableLayoutPanel tlpLayout;
        private TableLayoutPanel tlpBrightnessSwatch;
        private PictureBox pictureBox1;
        private ColorSwatch colorSwatch1;
        private BrightnessSlider brightnessSlider1;
        private HueSaturationPicker hueSaturationPicker1;
        private RgbValues rgbValues1;

        /// <summary>
        /// Passes straight through to the hue/saturation picker; no state of its own is kept here.
        /// </summary>
        public bool IndeterminateSelection
        {
            get => this.hueSaturationPicker1.IndeterminateSelection;
            set => this.hueSaturationPicker1.IndeterminateSelection = value;
        }

        /// <summary>
        /// Starts at 1.0, matching the slider's designer value; the setter applies no clamping.
        /// </summary>
        private double _brightness = 1.0;
        private bool _enableBrightnessControl = true;
        /// <summary>
        /// Set while a handler writes into child controls, so that change events those writes may
        /// raise are ignored rather than fed back into another recomputation.
        /// </summary>
        private bool _inhibit = false;
        /// <summary>
        /// Written by Initialize and by the hue, saturation and RGB handlers, and read back through
        /// SelectedColor; the constructor sets all three to 255.
        /// </summary>
        public byte _red;
        public byte _green;
        public byte _blue;

        /// <summary>
        /// Alpha is fixed at 255 and brightness is not applied, so this is the stored color, not
        /// the swatch color.
        /// </summary>
        public Color SelectedColor => Color.FromArgb(0xff, this._red, this._green, this._blue);

        /// <summary>
        /// The argument is a ColorChangedEventArgs built by EmitColorChangedEvent, so subscribers
        /// must cast to read SelectedColor.
        /// </summary>
        public event EventHandler<EventArgs> ColorChanged;

        public double Brightness
        {
            get => this._brightness;
            set
            {
                // An unchanged value skips the slider write and the swatch redraw.
                if (this._brightness == value)
                {
                    return;
                }
                this._brightness = value;
                // The slider is written before the redraw because SetColorSwatch reads brightness
                // from the slider, not from _brightness.
                this.brightnessSlider1.Brightness = this._brightness;
                this.SetColorSwatch();
            }
        }

        public bool EnableBrightnessControl
        {
            get => this._enableBrightnessControl;
            set
            {
                if (this._enableBrightnessControl == value)
                {
                    return;
                }
                this._enableBrightnessControl = value;
                if (this._enableBrightnessControl)
                {
                    this.brightnessSlider1.Enabled = true;
                    return;
                }
                // Going through the property rather than the field also moves the slider and
                // repaints the swatch at full brightness.
                this.Brightness = 1.0;
                this.brightnessSlider1.Enabled = false;
            }
        }

        public event EventHandler<EventArgs> BrightnessChanged;

        public RgbPickerComposite()
        {
            this.InitializeComponent();
            this._red = 0xff;
            this._green = 0xff;
            this._blue = 0xff;
        }

        /// <summary>
        /// Stores the bytes exactly as given and derives hue and saturation from them; the HSV
        /// value is discarded. Under standard HSV, (128,0,0) gives hue 0 and saturation 1, so the
        /// picker matches (255,0,0) while the bytes stay 128,0,0.
        /// </summary>
        public void Initialize(byte red, byte green, byte blue)
        {
            this._red = red;
            this._green = green;
            this._blue = blue;
            this.rgbValues1.Red = red;
            this.rgbValues1.Green = green;
            this.rgbValues1.Blue = blue;
            double hue;
            double sat;
            double val;
            Color.FromArgb(255, red, green, blue).ToHsv(out hue, out sat, out val);
            this.hueSaturationPicker1.Hue = hue;
            this.hueSaturationPicker1.Saturation = sat;
            // Re-sends the existing brightness so the slider stays in step, since the new color's
            // value does not change it.
            this.brightnessSlider1.Brightness = this._brightness;
            this.SetColorSwatch();
        }

        /// <summary>
        /// Repeats the child sync from the stored bytes once the control loads, but does not
        /// repaint the swatch.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.rgbValues1.Red = this._red;
            this.rgbValues1.Green = this._green;
            this.rgbValues1.Blue = this._blue;
            double hue;
            double sat;
            double val;
            Color.FromArgb(255, (int)_red, (int)_green, (int)_blue).ToHsv(out hue, out sat, out val);
            this.hueSaturationPicker1.Hue = hue;
            this.hueSaturationPicker1.Saturation = sat;
            this.brightnessSlider1.Brightness = this._brightness;
        }

        /// <summary>
        /// Only brightness changes here; the stored bytes and ColorChanged are left alone, and
        /// BrightnessChanged is raised with the slider's own event args.
        /// </summary>
        private void brightnessSlider1_BrightnessChanged(object sender, EventArgs e)
        {
            if (this._inhibit)
            {
                return;
            }
            this._inhibit = true;
            this._brightness = this.brightnessSlider1.Brightness;
            this.SetColorSwatch();
            EventHandler<EventArgs> handler = this.BrightnessChanged;
            handler?.Invoke(this, e);
            this._inhibit = false;
        }

        private void hueSaturationPicker1_HueChanged(object sender, EventArgs e)
        {
            if (this._inhibit)
            {
                return;
            }
            this._inhibit = true;
            // Value is fixed at 1, so the stored bytes never carry the slider's brightness.
            var color = Utility.FromHsv(this.hueSaturationPicker1.Hue, this.hueSaturationPicker1.Saturation, 1);
            // Each chained assignment fills the field and the RGB control together; the guard
            // makes the RGB handlers return early if these setters raise their change events.
            this.rgbValues1.Red = this._red = color.R;
            this.rgbValues1.Green = this._green = color.G;
            this.rgbValues1.Blue = this._blue = color.B;
            this.SetColorSwatch();
            this.EmitColorChangedEvent();
            this._inhibit = false;
        }

        private void hueSaturationPicker1_SaturationChanged(object sender, EventArgs e)
        {
            if (!this._inhibit)
            {
                this._inhibit = true;
                var color = Utility.FromHsv(this.hueSaturationPicker1.Hue, this.hueSaturationPicker1.Saturation, 1);
                this.rgbValues1.Red = this._red = color.R;
                this.rgbValues1.Green = this._green = color.G;
                this.rgbValues1.Blue = this._blue = color.B;
                this.SetColorSwatch();
                this._inhibit = false;
            }
            // Outside the guard, so this runs even when the saturation change arrives during
            // another handler's update.
            this.EmitColorChangedEvent();
        }

        /// <summary>
        /// Rebuilds hue and saturation from SelectedColor, which combines the new red with the
        /// stored green and blue; the value part is discarded, so the slider is not moved.
        /// </summary>
        private void rgbValues1_RedChanged(object sender, EventArgs e)
        {
            if (this._inhibit)
            {
                return;
            }
            this._inhibit = true;
            this._red = this.rgbValues1.Red;
            double hue;
            double sat;
            double val;
            this.SelectedColor.ToHsv(out hue, out sat, out val);
            this.hueSaturationPicker1.Hue = hue;
            this.hueSaturationPicker1.Saturation = sat;
            this.SetColorSwatch();
            this.EmitColorChangedEvent();
            this._inhibit = false;
        }

        /// <summary>
        /// Same steps as the red handler, applied to blue.
        /// </summary>
        private void rgbValues1_BlueChanged(object sender, EventArgs e)
        {
            if (this._inhibit)
            {
                return;
            }
            this._inhibit = true;
            this._blue = this.rgbValues1.Blue;
            double hue;
            double sat;
            double val;
            this.SelectedColor.ToHsv(out hue, out sat, out val);
            this.hueSaturationPicker1.Hue = hue;
            this.hueSaturationPicker1.Saturation = sat;
            this.SetColorSwatch();
            this.EmitColorChangedEvent();
            this._inhibit = false;
        }

        /// <summary>
        /// Same steps as the red handler, applied to green.
        /// </summary>
        private void rgbValues1_GreenChanged(object sender, EventArgs e)
        {
            if (this._inhibit)
            {
                return;
            }
            this._inhibit = true;
            this._green = this.rgbValues1.Green;
            double hue;
            double sat;
            double val;
            this.SelectedColor.ToHsv(out hue, out sat, out val);
            this.hueSaturationPicker1.Hue = hue;
            this.hueSaturationPicker1.Saturation = sat;
            this.SetColorSwatch();
            this.EmitColorChangedEvent();
            this._inhibit = false;
        }

        /// <summary>
        /// Reads hue, saturation and brightness directly from the child controls, so each of them
        /// must be updated before this is called.
        /// </summary>
        private void SetColorSwatch()
        {
            var color = Utility.FromHsv(this.hueSaturationPicker1.Hue, this.hueSaturationPicker1.Saturation, this.brightnessSlider1.Brightness);
            this.colorSwatch1.SelectedColor = Color.FromArgb(0xff, color.R, color.G, color.B);
        }

        /// <summary>
        /// The payload is rebuilt from hue and saturation at value 1 rather than from the stored
        /// bytes, so after an RGB entry of (128,0,0) listeners get the full-value color, under
        /// standard HSV (255,0,0).
        /// </summary>
        private void EmitColorChangedEvent()
        {
            var e = new ColorChangedEventArgs();

            var color = Utility.FromHsv(this.hueSaturationPicker1.Hue, this.hueSaturationPicker1.Saturation, 1);
            e.SelectedColor = color;

            EventHandler<EventArgs> handler = this.ColorChanged;
            handler?.Invoke(this, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            tlpLayout = new TableLayoutPanel();
            tlpBrightnessSwatch = new TableLayoutPanel();
            pictureBox1 = new PictureBox();
            colorSwatch1 = new ColorSwatch();
            brightnessSlider1 = new BrightnessSlider();
            hueSaturationPicker1 = new HueSaturationPicker();
            rgbValues1 = new RgbValues();
            tlpLayout.SuspendLayout();
            tlpBrightnessSwatch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
            SuspendLayout();
            // 
            // tlpLayout
            // 
            tlpLayout.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tlpLayout.ColumnCount = 1;
            tlpLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 246F));
            tlpLayout.Controls.Add(tlpBrightnessSwatch, 0, 1);
            tlpLayout.Controls.Add(hueSaturationPicker1, 0, 2);
            tlpLayout.Controls.Add(rgbValues1, 0, 0);
            tlpLayout.Location = new Point(2, 2);
            tlpLayout.Margin = new Padding(2);
            tlpLayout.Name = "tlpLayout";
            tlpLayout.RowCount = 3;
            tlpLayout.RowStyles.Add(new RowStyle());
            tlpLayout.RowStyles.Add(new RowStyle());
            tlpLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpLayout.Size = new Size(246, 322);
            tlpLayout.TabIndex = 4;
            // 
            // tlpBrightnessSwatch
            // 
            tlpBrightnessSwatch.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tlpBrightnessSwatch.ColumnCount = 3;
            tlpBrightnessSwatch.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 45F));
            tlpBrightnessSwatch.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpBrightnessSwatch.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 45F));
            tlpBrightnessSwatch.Controls.Add(pictureBox1, 0, 0);
            tlpBrightnessSwatch.Controls.Add(colorSwatch1, 2, 0);
            tlpBrightnessSwatch.Controls.Add(brightnessSlider1, 1, 0);
            tlpBrightnessSwatch.Location = new Point(2, 35);
            tlpBrightnessSwatch.Margin = new Padding(2);
            tlpBrightnessSwatch.Name = "tlpBrightnessSwatch";
            tlpBrightnessSwatch.RowCount = 1;
            tlpBrightnessSwatch.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpBrightnessSwatch.Size = new Size(242, 44);
            tlpBrightnessSwatch.TabIndex = 1;
            // 
            // pictureBox1
            // 
            pictureBox1.Image = Resources.Brightness;
            pictureBox1.Location = new Point(3, 3);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(39, 38);
            pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBox1.TabIndex = 0;
            pictureBox1.TabStop = false;
            // 
            // colorSwatch1
            // 
            colorSwatch1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            colorSwatch1.Location = new Point(199, 2);
            colorSwatch1.Margin = new Padding(2, 2, 2, 2);
            colorSwatch1.Name = "colorSwatch1";
            colorSwatch1.SelectedColor = Color.Red;
            colorSwatch1.Size = new Size(41, 40);
            colorSwatch1.TabIndex = 1;
            // 
            // brightnessSlider1
            // 
            brightnessSlider1.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            brightnessSlider1.Brightness = 1D;
            brightnessSlider1.Location = new Point(47, 7);
            brightnessSlider1.Margin = new Padding(2, 2, 2, 2);
            brightnessSlider1.Name = "brightnessSlider1";
            brightnessSlider1.Size = new Size(148, 30);
            brightnessSlider1.TabIndex = 2;
            brightnessSlider1.BrightnessChanged += new EventHandler<EventArgs>(brightnessSlider1_BrightnessChanged);
            // 
            // hueSaturationPicker1
            // 
            hueSaturationPicker1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            hueSaturationPicker1.Hue = 0D;
            hueSaturationPicker1.Location = new Point(10, 91);
            hueSaturationPicker1.Margin = new Padding(10);
            hueSaturationPicker1.Name = "hueSaturationPicker1";
            hueSaturationPicker1.Saturation = 1D;
            hueSaturationPicker1.SelectedColor = Color.FromArgb(255, 0, 0);
            hueSaturationPicker1.Size = new Size(226, 221);
            hueSaturationPicker1.TabIndex = 3;
            hueSaturationPicker1.HueChanged += new EventHandler<EventArgs>(hueSaturationPicker1_HueChanged);
            hueSaturationPicker1.SaturationChanged += new EventHandler<EventArgs>(hueSaturationPicker1_SaturationChanged);
            // 
            // rgbValues1
            // 
            rgbValues1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            rgbValues1.Blue = 255;
            rgbValues1.Green = 255;
            rgbValues1.Location = new Point(3, 3);
            rgbValues1.Name = "rgbValues1";
            rgbValues1.Red = 255;
            rgbValues1.Size = new Size(240, 27);
            rgbValues1.TabIndex = 4;
            rgbValues1.RedChanged += new EventHandler<EventArgs>(rgbValues1_RedChanged);
            rgbValues1.GreenChanged += new EventHandler<EventArgs>(rgbValues1_GreenChanged);
            rgbValues1.BlueChanged += new EventHandler<EventArgs>(rgbValues1_BlueChanged);
            // 
            // RgbPickerComposite
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tlpLayout);
            Margin = new Padding(2, 2, 2, 2);
            Name = "RgbPickerComposite";
            Size = new Size(250, 327);
            tlpLayout.ResumeLayout(false);
            tlpBrightnessSwatch.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
            ResumeLayout(false);

        }
    }
}
