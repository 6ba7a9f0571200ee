// The brightness slider of the picker composites.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Quasario.Designer.Controls
{
    /// <summary>
    /// Horizontal slider from dark (left, 0) to bright (right, 1). Dragging or clicking on the
    /// rail moves the thumb and raises BrightnessChanged; setting Brightness from code raises it
    /// too, so hosts guard against echoes as the composites do.
    /// </summary>
    public class BrightnessSlider : UserControl
    {
        private const int ThumbRadius = 8;
        private readonly Pen _railBorderPen = new Pen(Color.FromArgb(120, 0, 0, 0), 1);
        private readonly Pen _thumbPen = new Pen(Color.White, 2);
        private readonly Pen _inactiveThumbPen = new Pen(Color.LightGray, 2);
        private double _brightness = 1.0;
        private bool _dragging;

        public event EventHandler<EventArgs> BrightnessChanged;

        public BrightnessSlider()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            Name = "BrightnessSlider";
        }

        /// <summary>
        /// Brightness from 0 to 1; values outside are pulled to the nearest end.
        /// </summary>
        [Category("Behavior"), DefaultValue(1.0)]
        public double Brightness
        {
            get { return _brightness; }
            set
            {
                value = Utility.Constrain(value, 0.0, 1.0);
                if (_brightness == value)
                    return;
                _brightness = value;
                Invalidate();
                BrightnessChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private Rectangle RailBounds
        {
            get
            {
                int railHeight = Math.Max(4, Math.Min(10, Height / 3));
                return new Rectangle(ThumbRadius, (Height - railHeight) / 2, Math.Max(1, Width - 2 * ThumbRadius), railHeight);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            Rectangle rail = RailBounds;
            using (var brush = new LinearGradientBrush(new Rectangle(rail.X - 1, rail.Y, rail.Width + 2, rail.Height), Color.Black, Color.White, LinearGradientMode.Horizontal))
            {
                e.Graphics.FillRectangle(brush, rail);
            }
            e.Graphics.DrawRectangle(_railBorderPen, rail);

            int x = rail.X + (int)Math.Round(_brightness * rail.Width);
            var thumb = new Rectangle(x - ThumbRadius, Height / 2 - ThumbRadius, ThumbRadius * 2, ThumbRadius * 2);
            int level = (int)(_brightness * 255);
            using (var fill = new SolidBrush(Color.FromArgb(255, level, level, level)))
            {
                e.Graphics.FillEllipse(fill, thumb);
            }
            e.Graphics.DrawEllipse(Enabled ? _thumbPen : _inactiveThumbPen, thumb);
            e.Graphics.DrawEllipse(_railBorderPen, new Rectangle(thumb.X - 1, thumb.Y - 1, thumb.Width + 2, thumb.Height + 2));
            base.OnPaint(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (Enabled && e.Button == MouseButtons.Left)
            {
                _dragging = true;
                Capture = true;
                SetFromPosition(e.X);
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (_dragging)
            {
                SetFromPosition(e.X);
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

        private void SetFromPosition(int x)
        {
            Rectangle rail = RailBounds;
            Brightness = (double)(x - rail.X) / rail.Width;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _railBorderPen.Dispose();
                _thumbPen.Dispose();
                _inactiveThumbPen.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
