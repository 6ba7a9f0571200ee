// A small colour field that shows a light colour and lets the user pick another one (on the
// commands, conditionals and properties pages).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using lighting_common;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;

namespace light_v2
{
    /// <summary>
    /// Shows SelectedColor as a swatch with its value; a click opens the colour dialog, limited to
    /// colours (ColorOnly), colour temperatures (TemperatureOnly) or both, and a colour picked
    /// there becomes SelectedColor and raises ColorChanged.
    /// </summary>
    public class ColorPickerControl : UserControl
    {
        private C4Color m_selectedColor = new C4Color();

        public event EventHandler ColorChanged;

        public ColorPickerControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            Cursor = Cursors.Hand;
        }

        [DefaultValue(false)]
        public bool ColorOnly { get; set; }

        [DefaultValue(false)]
        public bool TemperatureOnly { get; set; }

        public int MinimumColorTemperature { get; set; } = 1200;

        public int MaximumColorTemperature { get; set; } = 10000;

        public C4Color SelectedColor
        {
            get { return m_selectedColor; }
            set
            {
                m_selectedColor = value ?? new C4Color();
                Invalidate();
            }
        }

        /// <summary>
        /// Takes the colour abilities of the light: its temperature range, and whether it does
        /// colours, temperatures or both.
        /// </summary>
        public void fromDriver(Driver driver)
        {
            LightColor color = driver.LightColor;
            MinimumColorTemperature = color.TemperatureMin;
            MaximumColorTemperature = color.TemperatureMax;
            ColorOnly = color.Supported && !color.SupportsTemperature;
            TemperatureOnly = color.SupportsTemperature && !color.Supported;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int side = Math.Max(0, Height - 1);
            Rectangle swatch = new Rectangle(0, 0, Math.Min(side * 2, Width - 1), side);
            using (Brush brush = new SolidBrush(m_selectedColor.ToColor()))
                e.Graphics.FillRectangle(brush, swatch);
            e.Graphics.DrawRectangle(Enabled ? Pens.Black : Pens.Gray, swatch);
            Rectangle text = new Rectangle(swatch.Right + 3, 0, Math.Max(0, Width - swatch.Right - 3), Height);
            TextRenderer.DrawText(e.Graphics, m_selectedColor.ToString(), Font, text, Enabled ? ForeColor : SystemColors.GrayText, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Invalidate();
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            using (CustomColorDialog dialog = new CustomColorDialog())
            {
                dialog.MinTemperature = MinimumColorTemperature;
                dialog.MaxTemperature = MaximumColorTemperature;
                dialog.ColorModesAllowed = ColorOnly ? CustomColorDialog.AllowedColorModes.Color
                    : TemperatureOnly ? CustomColorDialog.AllowedColorModes.Temperature
                    : CustomColorDialog.AllowedColorModes.Color | CustomColorDialog.AllowedColorModes.Temperature;
                dialog.ColorModeSelected = m_selectedColor.Mode == C4ColorMode.CCT ? CustomColorDialog.ColorMode.Temperature : CustomColorDialog.ColorMode.Color;
                dialog.ColorSelection = m_selectedColor.ToColor();
                dialog.Temperature = m_selectedColor.toCCT();
                dialog.EnableBrightnessControl = false;
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                SelectedColor = dialog.ColorModeSelected == CustomColorDialog.ColorMode.Temperature
                    ? FromTemperature(dialog.Temperature)
                    : new C4Color(dialog.ColorSelection, C4ColorMode.XY);
            }
            ColorChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The point of the black-body curve at a temperature in kelvin (Kim et al.'s cubic
        /// approximation, 1667 K to 25000 K), in CCT mode.
        /// </summary>
        private static C4Color FromTemperature(int kelvin)
        {
            double t = Math.Max(1667, Math.Min(25000, kelvin));
            double x = t <= 4000
                ? -0.2661239e9 / (t * t * t) - 0.2343589e6 / (t * t) + 0.8776956e3 / t + 0.179910
                : -3.0258469e9 / (t * t * t) + 2.1070379e6 / (t * t) + 0.2226347e3 / t + 0.240390;
            double y = t <= 2222
                ? -1.1063814 * x * x * x - 1.34811020 * x * x + 2.18555832 * x - 0.20219683
                : t <= 4000
                    ? -0.9549476 * x * x * x - 1.37418593 * x * x + 2.09137015 * x - 0.16748867
                    : 3.0817580 * x * x * x - 5.87338670 * x * x + 3.75112997 * x - 0.37001483;
            return new C4Color { X = x, Y = y, Mode = C4ColorMode.CCT };
        }
    }
}
