// The colour sample shown beside the brightness slider in the picker composites.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Quasario.Designer.Controls
{
    /// <summary>
    /// A rounded sample of SelectedColor with a thin border.
    /// </summary>
    public class ColorSwatch : UserControl
    {
        private Color _selectedColor = Color.Red;

        public ColorSwatch()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            Name = "ColorSwatch";
        }

        [Category("Appearance")]
        public Color SelectedColor
        {
            get { return _selectedColor; }
            set
            {
                if (_selectedColor == value)
                    return;
                _selectedColor = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            var bounds = new Rectangle(1, 1, Math.Max(1, Width - 3), Math.Max(1, Height - 3));
            using (GraphicsPath path = Utility.RoundedRect(bounds, Math.Min(6, Math.Min(bounds.Width, bounds.Height) / 2)))
            using (var brush = new SolidBrush(Enabled ? _selectedColor : Utility.AdjustBrightness(_selectedColor, 0.5)))
            using (var pen = new Pen(Color.FromArgb(120, 0, 0, 0), 1))
            {
                e.Graphics.FillPath(brush, path);
                e.Graphics.DrawPath(pen, path);
            }
            base.OnPaint(e);
        }
    }
}
