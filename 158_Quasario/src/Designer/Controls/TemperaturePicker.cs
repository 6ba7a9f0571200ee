/*
 * Draws a round temperature picker and turns mouse input into a temperature. The disk is filled
 * row by row with colours from Utility.FromTemperature across the allowed range, a rail runs down
 * the middle, and a circular selector's height marks Temperature within Minimum..Maximum. A click
 * inside the disk, or a drag started there, maps the pointer's vertical position back to a
 * temperature rounded to Increment. Minimum, Maximum and Increment re-round one another and pull
 * Temperature into range. Every Temperature change repaints and raises TemperatureChanged, while
 * IndeterminateSelection only changes how the selector is drawn.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Quasario.Designer.Controls
{
	[ComVisible( false )]
	public class TemperaturePicker : UserControl
	{

		/// <summary>
		/// Rail pen; _shadowPen, which is wider and translucent black, is drawn one pixel to its
		/// right and around the enabled selector.
		/// </summary>
		private readonly Pen _borderPen = new Pen(Color.White,2);
		private readonly Pen _shadowPen = new Pen(Color.FromArgb(45,0,0,0),4);
		/// <summary>
		/// Selector diameter; DrawSelector centres a box of this size on the rail at the
		/// temperature's height.
		/// </summary>
		private readonly Size _selectorSize = new Size(32,32);
		private readonly Pen _cursorPen = new Pen(Color.White,2);
		private readonly Pen _inactiveCursorPen = new Pen(Color.LightGray,2);
        /// <summary>
        /// True from a mouse-down inside the disk until the next mouse-up; OnMouseMove changes
        /// Temperature only while it is set.
        /// </summary>
        private bool _dragging;
        private int _temperature;
        private bool _indeterminateSelection;

        public bool IndeterminateSelection
		{
			get
			{
				return _indeterminateSelection;
			}
			set
			{
				// no-op?
				if (value == _indeterminateSelection)
					return;
				_indeterminateSelection = value;
				Invalidate();
			}
		}

		private int _allowedMinimum = 1200;
		private int _allowedMaximum = 10000;
		private int _allowedStepSize = 10;
        public event EventHandler<EventArgs> TemperatureChanged;

        public int Increment
        {
            get { return _allowedStepSize; }
            set
            {
                // no-op?
                if (_allowedStepSize == value)
                    return;
                _allowedStepSize = value;
                // Temperature is re-rounded first, while the old bounds are still in force for its
                // setter's Constrain call. With step 500, 1234 becomes 1000 (1234/500 = 2.468
                // rounds to 2).
                Temperature = roundToStepSize(Temperature);
                Maximum = roundToStepSize(Maximum);
                Minimum = roundToStepSize(Minimum);
            }
        }

        public int Minimum
        {
            get { return _allowedMinimum; }
            set
            {
                // no-op?
                if (_allowedMinimum == value)
                    return;
                // Values below 1200 are stored as exactly 1200 without rounding; others are
                // rounded to Increment, so 1234 with step 10 becomes 1230.
                if (value < 1200)
                    _allowedMinimum = 1200;
                
                else
                    _allowedMinimum = roundToStepSize(value); 

                // make sure temp isn't out of range
                if (Temperature < _allowedMinimum)
                    Temperature = _allowedMinimum;
                
            }
        }

        public int Maximum
        {
            get { return _allowedMaximum; }
            set
            {
                // no-op?
                if (_allowedMaximum == value)
                    return;

                // Values above 10000 are stored as exactly 10000; others are rounded to Increment.
                // DrawSelector returns early when Maximum does not exceed Minimum.
                if (value > 10000)
                    _allowedMaximum = 10000;
                
                else
                    _allowedMaximum = roundToStepSize(value);
                // make sure temp isn't out of range
                if (Temperature > _allowedMaximum)
                    Temperature = _allowedMaximum;
           
            }
        }

        public int Temperature
		{
			get
			{
				return _temperature;
			}
			set
			{
                // no-op?
				if (_temperature == value)
					return;

                // The equality test above compares the unclamped value; the clamp is applied only
                // after it.
                value = Utility.Constrain(value, _allowedMinimum, _allowedMaximum);

                _temperature = value;
				Invalidate();
				if ( TemperatureChanged != null )
					TemperatureChanged( this, EventArgs.Empty );
			}
			
		}

		public Color SelectedColor
		{
			get { return Utility.FromTemperature(Temperature, 1.0); }
		}

        public TemperaturePicker()
		{
			InitializeComponent();
			// _temperature starts at 0, so this passes the equality check and raises
			// TemperatureChanged before the owner has attached any handler.
			Temperature = 1200;
		}

		void DrawDisk( Graphics graphics )
		{
			// Rows are painted into an off-screen bitmap of the control's size, so the square
			// gradient can be clipped to a circle before it reaches the screen.
			var clippedImage = new Bitmap( Width, Height, graphics );
			using ( var g = Graphics.FromImage( clippedImage ) )
			{
					var pen = new Pen(Color.Black, 1);
					for (var y = 0; y < Height; y++)
                    {
                        // Row 0 gives a fraction of 0 and the last row gives (Height - 1)/Height.
                        // _allowedMaximum is passed as the first Lerp argument here, while the
                        // mouse handlers pass _allowedMinimum first.
                        double percentOfY = (double)y / (double)Height;
                        double temp = Utility.Lerp(_allowedMaximum, _allowedMinimum, percentOfY);
                        pen.Color = Utility.FromTemperature((int)temp, 1.0);
						g.DrawLine( pen, 0, y, Width, y );
					}
			}
			// ClipToEllipse returns a new bitmap, which this using block disposes; the unclipped
			// source is disposed after the copy is drawn.
			using ( var image = ClipToEllipse( clippedImage ) )
				graphics.DrawImage( image, 0, 0 );
			clippedImage.Dispose();
		}

	    Image ClipToEllipse( Image srcImage )
	    {
	        // The caller owns and disposes the returned bitmap. The ellipse comes from the
	        // control's Width and Height, which match the source size when DrawDisk calls this.
	        var output = new Bitmap( srcImage.Width, srcImage.Height, srcImage.PixelFormat );
	        using ( Graphics g = Graphics.FromImage( output ) )
	        {
	            Rectangle r = new Rectangle( 0, 0, Width, Height );
	            g.SmoothingMode = SmoothingMode.AntiAlias;
	            using( Brush brush = new SolidBrush( Color.Transparent ) )
	            {
	                g.FillRectangle(brush, 0,0, output.Width, output.Height);
	            }
	            GraphicsPath gp = new GraphicsPath();
	            gp.AddEllipse( r );
	            // With the clip set, only pixels inside the ellipse are copied; the rest of output
	            // stays as filled above.
	            g.SetClip( gp );
	            g.DrawImage( srcImage, 0, 0 );
	            return output;
	        }
	    }

		void DrawRail( Graphics graphics )
		{
            // The shadow is drawn first and one pixel to the right, so the white line lies on top
            // with a dark edge beside it.
            graphics.DrawLine(_shadowPen, Width / 2 + 1, 0, Width / 2 + 1, Height);
            graphics.DrawLine(_borderPen, Width / 2, 0, Width / 2, Height);
		}

		void DrawSelector(Graphics graphics)
		{
            // With Minimum 1200, Maximum 10000 and Temperature 5600, range is 8800 and percentage
            // is 0.5. On a 200-pixel-high control y is then 100, so the 32-pixel box spans rows 84
            // to 116.
            int range = _allowedMaximum - _allowedMinimum;

            // Returning here avoids dividing by a zero or negative range.
            if (range <= 0)
                return;

            double percentage = (double)(Temperature - _allowedMinimum) / (double)range;
			
            double y = Height - percentage * Height;
			var bounds = new Rectangle(Width / 2 - _selectorSize.Width / 2, (int) y - _selectorSize.Height / 2, _selectorSize.Width, _selectorSize.Height );
			var center = new Point(bounds.X + bounds.Width/2, bounds.Y + bounds.Height / 2);

			var fillBrush = new SolidBrush(Utility.FromTemperature(Temperature, 1.0));
			graphics.FillEllipse( fillBrush, bounds );

			// show indeterminate state
			if ( IndeterminateSelection )
			{
				// A translucent dark wash goes over the fill, and the return skips the shadow,
				// outline and centre dot.
				var indeterminateBrush = new SolidBrush( Color.FromArgb( 70, 0, 0, 0 ) );
				graphics.FillEllipse( indeterminateBrush, bounds );
				return;
			}

			if (Enabled)
			{
				// enabled-only drawings here
				var shadowBounds = new Rectangle(Width/2 - _selectorSize.Width/2 + 1, (int) y - _selectorSize.Height / 2 + 1, _selectorSize.Width, _selectorSize.Height );
				graphics.DrawEllipse( _shadowPen, shadowBounds );
			}
			
			// always draw these
			var cursorPen = Enabled ? _cursorPen : _inactiveCursorPen;
			// The outline and a 1x1 centre dot are drawn whether the control is enabled or
			// disabled; the dot marks the exact temperature height.
			graphics.DrawEllipse( cursorPen, bounds );
			// center-dot
			graphics.DrawEllipse( cursorPen, new Rectangle(center, new Size(1, 1)) );
		}

		bool SelectorAreaHitTest( Point point )
		{
		    // The whole control's ellipse counts as a hit, not just the selector, so a click
		    // anywhere on the disk moves the temperature there.
		    var ellipse = new Rectangle(0, 0, Width, Height);
		    // A disabled control reports no hit, which blocks both clicks and the start of a drag.
		    if ( !Enabled )
				return false;

		    bool ellipsePointTest = Utility.PointIsInOrOnEllipse(ellipse, point);
			return ellipsePointTest;
			
		}

		protected override void OnPaint( PaintEventArgs e )
		{
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			// Order matters: the disk first, then the rail over it, then the selector on top.
			DrawDisk( e.Graphics );
			DrawRail( e.Graphics );
			DrawSelector( e.Graphics );
			base.OnPaint( e );
		}

		protected override void OnMouseDown( MouseEventArgs e )
		{
			if ( SelectorAreaHitTest( e.Location ) )
			{
				_dragging = true;
				// capture for the duration of the drag
				Capture = true;
				IndeterminateSelection = false;
			}
			base.OnMouseDown( e );
		}

		protected override void OnMouseUp( MouseEventArgs e )
		{
			// Any button release ends the drag.
			_dragging = false;
			Capture = false;
			base.OnMouseUp( e );
		}

		protected override void OnMouseMove( MouseEventArgs e )
		{
			if ( _dragging )
			{
				// Percentage is 1 at the top edge and 0 at the bottom; on a 200-pixel control, Y =
				// 50 gives 0.75. While the mouse is captured it can go outside 0..1, so the result
				// is rounded and then passed to Utility.Constrain with both bounds.
				var percentage = (double)(Height - e.Location.Y) / (double)Height;
                Temperature = Utility.Constrain(roundToStepSize((int)Utility.Lerp(_allowedMinimum, _allowedMaximum, percentage)), _allowedMinimum, _allowedMaximum);
				Invalidate();
			}
			base.OnMouseMove( e );
		}

		protected override void OnMouseClick( MouseEventArgs e )
		{
			if ( SelectorAreaHitTest( e.Location ) )
			{
				var percentage = (double)(Height - e.Location.Y) / (double)Height;
                Temperature = Utility.Constrain(roundToStepSize((int)Utility.Lerp(_allowedMinimum, _allowedMaximum, percentage)), _allowedMinimum, _allowedMaximum);
				Invalidate();
			}
			base.OnMouseClick( e );
		}

        int roundToStepSize(int toRound)
        {
            // Divides by Increment, rounds half away from zero and multiplies back: with step 10,
            // 1234 gives 1230 and 1235 gives 1240. An Increment of 0 yields a non-finite double,
            // which Convert.ToInt32 rejects with an OverflowException.
            return Convert.ToInt32(Math.Round(Convert.ToDouble(toRound) / Increment, MidpointRounding.AwayFromZero) * Increment);
        }
        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // TemperaturePicker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.Name = "TemperaturePicker";
            this.ResumeLayout(false);

		}

		#endregion
	}
}
