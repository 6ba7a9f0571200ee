// The colour wheel of the picker composites.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Quasario.Designer.Controls
{
    /// <summary>
    /// Colour wheel: the angle from the centre is the hue (0 degrees to the right, counting
    /// anticlockwise) and the distance from the centre is the saturation (0 at the centre, 1 at
    /// the rim). Brightness is not shown; the wheel is always drawn at full brightness.
    /// </summary>
    [ComVisible(false)]
    public class HueSaturationPicker : UserControl
    {
        private readonly Pen _cursorPen = new Pen(Color.White, 2);
        private readonly Pen _inactiveCursorPen = new Pen(Color.LightGray, 2);
        private readonly Pen _shadowPen = new Pen(Color.FromArgb(45, 0, 0, 0), 4);
        private readonly Size _selectorSize = new Size(24, 24);
        private double _hue;
        private double _saturation = 1.0;
        private bool _indeterminateSelection;
        private bool _dragging;
        private Bitmap _wheel;

        public event EventHandler<EventArgs> HueChanged;
        public event EventHandler<EventArgs> SaturationChanged;

        public HueSaturationPicker()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            Name = "HueSaturationPicker";
        }

        public bool IndeterminateSelection
        {
            get { return _indeterminateSelection; }
            set
            {
                if (_indeterminateSelection == value)
                    return;
                _indeterminateSelection = value;
                Invalidate();
            }
        }

        /// <summary>Hue in degrees, 0 to 360.</summary>
        [DefaultValue(0.0)]
        public double Hue
        {
            get { return _hue; }
            set
            {
                if (_hue == value)
                    return;
                _hue = value;
                Invalidate();
                HueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>Saturation, 0 to 1; values outside are pulled to the nearest end.</summary>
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
                Invalidate();
                SaturationChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The colour at the selector at full brightness. Setting it moves the selector to that
        /// colour's hue and saturation.
        /// </summary>
        public Color SelectedColor
        {
            get { return Utility.FromHsv(_hue, _saturation, 1.0); }
            set
            {
                double hue, saturation, brightness;
                value.ToHsv(out hue, out saturation, out brightness);
                Hue = hue;
                Saturation = saturation;
            }
        }

        private Rectangle WheelBounds
        {
            get
            {
                int diameter = Math.Max(1, Math.Min(Width, Height) - 2);
                return new Rectangle((Width - diameter) / 2, (Height - diameter) / 2, diameter, diameter);
            }
        }

        private Bitmap GetWheel()
        {
            Rectangle bounds = WheelBounds;
            if (_wheel != null && _wheel.Width == bounds.Width && _wheel.Height == bounds.Height)
                return _wheel;

            _wheel?.Dispose();
            _wheel = new Bitmap(bounds.Width, bounds.Height);
            double radius = bounds.Width / 2.0;
            for (int y = 0; y < bounds.Height; y++)
            {
                for (int x = 0; x < bounds.Width; x++)
                {
                    double dx = x - radius + 0.5;
                    double dy = radius - y - 0.5;
                    double distance = Math.Sqrt(dx * dx + dy * dy) / radius;
                    if (distance > 1.0)
                    {
                        _wheel.SetPixel(x, y, Color.Transparent);
                        continue;
                    }
                    double hue = Math.Atan2(dy, dx) * 180.0 / Math.PI;
                    if (hue < 0)
                        hue += 360.0;
                    _wheel.SetPixel(x, y, Utility.FromHsv(hue, distance, 1.0));
                }
            }
            return _wheel;
        }

        private Point SelectorCenter
        {
            get
            {
                Rectangle bounds = WheelBounds;
                double radius = bounds.Width / 2.0;
                double angle = Utility.DegreesToRadians(_hue);
                return new Point(
                    (int)Math.Round(bounds.X + radius + Math.Cos(angle) * _saturation * radius),
                    (int)Math.Round(bounds.Y + radius - Math.Sin(angle) * _saturation * radius));
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            Rectangle bounds = WheelBounds;
            e.Graphics.DrawImage(GetWheel(), bounds.Location);
            if (!Enabled)
            {
                using (var veil = new SolidBrush(Color.FromArgb(90, SystemColors.Control)))
                    e.Graphics.FillEllipse(veil, bounds);
            }

            Point center = SelectorCenter;
            var selector = new Rectangle(center.X - _selectorSize.Width / 2, center.Y - _selectorSize.Height / 2, _selectorSize.Width, _selectorSize.Height);
            using (var fill = new SolidBrush(SelectedColor))
                e.Graphics.FillEllipse(fill, selector);

            if (IndeterminateSelection)
            {
                // A mixed selection gets a dark overlay and no outline.
                using (var indeterminate = new SolidBrush(Color.FromArgb(70, 0, 0, 0)))
                    e.Graphics.FillEllipse(indeterminate, selector);
            }
            else
            {
                if (Enabled)
                {
                    var shadow = selector;
                    shadow.Offset(1, 1);
                    e.Graphics.DrawEllipse(_shadowPen, shadow);
                }
                e.Graphics.DrawEllipse(Enabled ? _cursorPen : _inactiveCursorPen, selector);
            }
            base.OnPaint(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (Enabled && e.Button == MouseButtons.Left && Utility.PointIsInOrOnEllipse(WheelBounds, e.Location))
            {
                _dragging = true;
                Capture = true;
                IndeterminateSelection = false;
                SetFromPoint(e.Location);
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (_dragging)
            {
                SetFromPoint(e.Location);
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            _dragging = false;
            Capture = false;
            base.OnMouseUp(e);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            Invalidate();
            base.OnEnabledChanged(e);
        }

        /// <summary>
        /// A point outside the rim (possible while the mouse is captured) gives saturation 1 at
        /// the point's angle.
        /// </summary>
        private void SetFromPoint(Point location)
        {
            Rectangle bounds = WheelBounds;
            double radius = bounds.Width / 2.0;
            double dx = location.X - (bounds.X + radius);
            double dy = (bounds.Y + radius) - location.Y;
            double hue = Math.Atan2(dy, dx) * 180.0 / Math.PI;
            if (hue < 0)
                hue += 360.0;
            Hue = hue;
            Saturation = Math.Sqrt(dx * dx + dy * dy) / radius;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _wheel?.Dispose();
                _cursorPen.Dispose();
                _inactiveCursorPen.Dispose();
                _shadowPen.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
