// The numeric red/green/blue entry of RgbPickerComposite and ConvertColorDialog.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Quasario.Designer.Controls
{
    /// <summary>
    /// Three number boxes for the red, green and blue channels (0 to 255). Each property raises
    /// its event when its value changes, whether from code or the user.
    /// </summary>
    public class RgbValues : UserControl
    {
        private TableLayoutPanel tlpRgbValues;
        private Label lblRed;
        private NumericUpDown txtRed;
        private Label lblGreen;
        private NumericUpDown txtGreen;
        private Label lblBlue;
        private NumericUpDown txtBlue;

        private bool _inhibitRecurse;
        private byte _red = 255;
        private byte _green = 255;
        private byte _blue = 255;

        public event EventHandler<EventArgs> RedChanged;
        public event EventHandler<EventArgs> GreenChanged;
        public event EventHandler<EventArgs> BlueChanged;

        public RgbValues()
        {
            InitializeComponent();
            UpdateBoxes();
        }

        [DefaultValue(typeof(byte), "255")]
        public byte Red
        {
            get { return _red; }
            set
            {
                if (_red == value)
                    return;
                _red = value;
                UpdateBoxes();
                RedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        [DefaultValue(typeof(byte), "255")]
        public byte Green
        {
            get { return _green; }
            set
            {
                if (_green == value)
                    return;
                _green = value;
                UpdateBoxes();
                GreenChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        [DefaultValue(typeof(byte), "255")]
        public byte Blue
        {
            get { return _blue; }
            set
            {
                if (_blue == value)
                    return;
                _blue = value;
                UpdateBoxes();
                BlueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private void UpdateBoxes()
        {
            if (_inhibitRecurse || txtRed == null)
                return;
            _inhibitRecurse = true;
            txtRed.Value = _red;
            txtGreen.Value = _green;
            txtBlue.Value = _blue;
            _inhibitRecurse = false;
        }

        private void txtRed_ValueChanged(object sender, EventArgs e)
        {
            if (_inhibitRecurse)
                return;
            _inhibitRecurse = true;
            Red = (byte)txtRed.Value;
            _inhibitRecurse = false;
        }

        private void txtGreen_ValueChanged(object sender, EventArgs e)
        {
            if (_inhibitRecurse)
                return;
            _inhibitRecurse = true;
            Green = (byte)txtGreen.Value;
            _inhibitRecurse = false;
        }

        private void txtBlue_ValueChanged(object sender, EventArgs e)
        {
            if (_inhibitRecurse)
                return;
            _inhibitRecurse = true;
            Blue = (byte)txtBlue.Value;
            _inhibitRecurse = false;
        }

        private void InitializeComponent()
        {
            this.tlpRgbValues = new TableLayoutPanel();
            this.lblRed = new Label();
            this.txtRed = new NumericUpDown();
            this.lblGreen = new Label();
            this.txtGreen = new NumericUpDown();
            this.lblBlue = new Label();
            this.txtBlue = new NumericUpDown();
            this.tlpRgbValues.SuspendLayout();
            ((ISupportInitialize)(this.txtRed)).BeginInit();
            ((ISupportInitialize)(this.txtGreen)).BeginInit();
            ((ISupportInitialize)(this.txtBlue)).BeginInit();
            this.SuspendLayout();

            this.tlpRgbValues.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tlpRgbValues.ColumnCount = 6;
            this.tlpRgbValues.ColumnStyles.Add(new ColumnStyle());
            this.tlpRgbValues.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.3F));
            this.tlpRgbValues.ColumnStyles.Add(new ColumnStyle());
            this.tlpRgbValues.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.3F));
            this.tlpRgbValues.ColumnStyles.Add(new ColumnStyle());
            this.tlpRgbValues.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.3F));
            this.tlpRgbValues.Controls.Add(this.lblRed, 0, 0);
            this.tlpRgbValues.Controls.Add(this.txtRed, 1, 0);
            this.tlpRgbValues.Controls.Add(this.lblGreen, 2, 0);
            this.tlpRgbValues.Controls.Add(this.txtGreen, 3, 0);
            this.tlpRgbValues.Controls.Add(this.lblBlue, 4, 0);
            this.tlpRgbValues.Controls.Add(this.txtBlue, 5, 0);
            this.tlpRgbValues.Location = new System.Drawing.Point(0, 0);
            this.tlpRgbValues.Margin = new Padding(2);
            this.tlpRgbValues.Name = "tlpRgbValues";
            this.tlpRgbValues.RowCount = 1;
            this.tlpRgbValues.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpRgbValues.Size = new System.Drawing.Size(240, 26);

            InitializeLabel(this.lblRed, "lblRed", "R:");
            InitializeBox(this.txtRed, "txtRed", this.txtRed_ValueChanged);
            InitializeLabel(this.lblGreen, "lblGreen", "G:");
            InitializeBox(this.txtGreen, "txtGreen", this.txtGreen_ValueChanged);
            InitializeLabel(this.lblBlue, "lblBlue", "B:");
            InitializeBox(this.txtBlue, "txtBlue", this.txtBlue_ValueChanged);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tlpRgbValues);
            this.Name = "RgbValues";
            this.Size = new System.Drawing.Size(240, 27);
            this.tlpRgbValues.ResumeLayout(false);
            this.tlpRgbValues.PerformLayout();
            ((ISupportInitialize)(this.txtRed)).EndInit();
            ((ISupportInitialize)(this.txtGreen)).EndInit();
            ((ISupportInitialize)(this.txtBlue)).EndInit();
            this.ResumeLayout(false);
        }

        private static void InitializeLabel(Label label, string name, string text)
        {
            label.Anchor = AnchorStyles.Left;
            label.AutoSize = true;
            label.Name = name;
            label.Text = text;
        }

        private static void InitializeBox(NumericUpDown box, string name, EventHandler handler)
        {
            box.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            box.Maximum = 255;
            box.Minimum = 0;
            box.Name = name;
            box.ValueChanged += handler;
        }
    }
}
