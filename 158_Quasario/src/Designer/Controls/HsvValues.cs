// The numeric hue/saturation/brightness entry of HsvPickerComposite.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Quasario.Designer.Controls
{
    /// <summary>
    /// Three number boxes: hue in degrees (0 to 359), saturation and brightness in percent. The
    /// properties use the pickers' ranges: hue 0 to 360, saturation and brightness 0 to 1. Each
    /// property raises its event when its value changes, whether from code or the user.
    /// </summary>
    public class HsvValues : UserControl
    {
        private TableLayoutPanel tlpHsvValues;
        private Label lblHue;
        private NumericUpDown txtHue;
        private Label lblSaturation;
        private NumericUpDown txtSaturation;
        private Label lblBrightness;
        private NumericUpDown txtBrightness;

        private bool _inhibitRecurse;
        private double _hue;
        private double _saturation = 1.0;
        private double _brightness = 1.0;

        public event EventHandler<EventArgs> HueChanged;
        public event EventHandler<EventArgs> SaturationChanged;
        public event EventHandler<EventArgs> BrightnessChanged;

        public HsvValues()
        {
            InitializeComponent();
            UpdateBoxes();
        }

        [DefaultValue(0.0)]
        public double Hue
        {
            get { return _hue; }
            set
            {
                value %= 360.0;
                if (value < 0)
                    value += 360.0;
                if (_hue == value)
                    return;
                _hue = value;
                UpdateBoxes();
                HueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        [DefaultValue(1.0)]
        public double Saturation
        {
            get { return _saturation; }
            set
            {
                value = Utility.Constrain(value, 0.0, 1.0);
                if (_saturation == value)
                    return;
                _saturation = value;
                UpdateBoxes();
                SaturationChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        [DefaultValue(1.0)]
        public double Brightness
        {
            get { return _brightness; }
            set
            {
                value = Utility.Constrain(value, 0.0, 1.0);
                if (_brightness == value)
                    return;
                _brightness = value;
                UpdateBoxes();
                BrightnessChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private void UpdateBoxes()
        {
            if (_inhibitRecurse || txtHue == null)
                return;
            _inhibitRecurse = true;
            txtHue.Value = Utility.Constrain((decimal)Math.Round(_hue), txtHue.Minimum, txtHue.Maximum);
            txtSaturation.Value = (decimal)Math.Round(_saturation * 100.0);
            txtBrightness.Value = (decimal)Math.Round(_brightness * 100.0);
            _inhibitRecurse = false;
        }

        private void txtHue_ValueChanged(object sender, EventArgs e)
        {
            if (_inhibitRecurse)
                return;
            _inhibitRecurse = true;
            Hue = (double)txtHue.Value;
            _inhibitRecurse = false;
        }

        private void txtSaturation_ValueChanged(object sender, EventArgs e)
        {
            if (_inhibitRecurse)
                return;
            _inhibitRecurse = true;
            Saturation = (double)txtSaturation.Value / 100.0;
            _inhibitRecurse = false;
        }

        private void txtBrightness_ValueChanged(object sender, EventArgs e)
        {
            if (_inhibitRecurse)
                return;
            _inhibitRecurse = true;
            Brightness = (double)txtBrightness.Value / 100.0;
            _inhibitRecurse = false;
        }

        private void InitializeComponent()
        {
            this.tlpHsvValues = new TableLayoutPanel();
            this.lblHue = new Label();
            this.txtHue = new NumericUpDown();
            this.lblSaturation = new Label();
            this.txtSaturation = new NumericUpDown();
            this.lblBrightness = new Label();
            this.txtBrightness = new NumericUpDown();
            this.tlpHsvValues.SuspendLayout();
            ((ISupportInitialize)(this.txtHue)).BeginInit();
            ((ISupportInitialize)(this.txtSaturation)).BeginInit();
            ((ISupportInitialize)(this.txtBrightness)).BeginInit();
            this.SuspendLayout();

            this.tlpHsvValues.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tlpHsvValues.ColumnCount = 6;
            this.tlpHsvValues.ColumnStyles.Add(new ColumnStyle());
            this.tlpHsvValues.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.3F));
            this.tlpHsvValues.ColumnStyles.Add(new ColumnStyle());
            this.tlpHsvValues.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.3F));
            this.tlpHsvValues.ColumnStyles.Add(new ColumnStyle());
            this.tlpHsvValues.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.3F));
            this.tlpHsvValues.Controls.Add(this.lblHue, 0, 0);
            this.tlpHsvValues.Controls.Add(this.txtHue, 1, 0);
            this.tlpHsvValues.Controls.Add(this.lblSaturation, 2, 0);
            this.tlpHsvValues.Controls.Add(this.txtSaturation, 3, 0);
            this.tlpHsvValues.Controls.Add(this.lblBrightness, 4, 0);
            this.tlpHsvValues.Controls.Add(this.txtBrightness, 5, 0);
            this.tlpHsvValues.Location = new System.Drawing.Point(0, 0);
            this.tlpHsvValues.Margin = new Padding(2);
            this.tlpHsvValues.Name = "tlpHsvValues";
            this.tlpHsvValues.RowCount = 1;
            this.tlpHsvValues.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpHsvValues.Size = new System.Drawing.Size(240, 26);

            InitializeLabel(this.lblHue, "lblHue", "H:");
            InitializeBox(this.txtHue, "txtHue", 359, this.txtHue_ValueChanged);
            InitializeLabel(this.lblSaturation, "lblSaturation", "S:");
            InitializeBox(this.txtSaturation, "txtSaturation", 100, this.txtSaturation_ValueChanged);
            InitializeLabel(this.lblBrightness, "lblBrightness", "B:");
            InitializeBox(this.txtBrightness, "txtBrightness", 100, this.txtBrightness_ValueChanged);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tlpHsvValues);
            this.Name = "HsvValues";
            this.Size = new System.Drawing.Size(240, 27);
            this.tlpHsvValues.ResumeLayout(false);
            this.tlpHsvValues.PerformLayout();
            ((ISupportInitialize)(this.txtHue)).EndInit();
            ((ISupportInitialize)(this.txtSaturation)).EndInit();
            ((ISupportInitialize)(this.txtBrightness)).EndInit();
            this.ResumeLayout(false);
        }

        private static void InitializeLabel(Label label, string name, string text)
        {
            label.Anchor = AnchorStyles.Left;
            label.AutoSize = true;
            label.Name = name;
            label.Text = text;
        }

        private static void InitializeBox(NumericUpDown box, string name, int maximum, EventHandler handler)
        {
            box.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            box.Maximum = maximum;
            box.Minimum = 0;
            box.Name = name;
            box.ValueChanged += handler;
        }
    }
}
