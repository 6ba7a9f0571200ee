using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Media.Animation;





namespace PerformanceDetective
{
    // Cpu Graph class. This is a resizable 2D
    // graph. It shows usage vs. time in the front end.
    public partial class UsageGraph : UserControl
    {
        // Acutal grpah settings, min and max of what this
        // graph can display as well as warning and critical values
        private double min_;
        /// <summary>
        /// Y is scaled as value / max_, so max_ must be non-zero; min_ only clamps input and does
        /// not move the baseline.
        /// </summary>
        private double max_;
        private double warn_;
        private double crit_;

        // Holds our current usage label
        private string label_;

        // When switching from lower values to higher values
        // we will start from the last color used, until we
        // switch to the new threshold and new color
        private Color lastColor_ = Colors.LimeGreen;

        /// <summary>
        /// Columns this graph can show, floor(width / 8), kept apart from TimelineManager.MaxX.
        /// </summary>
        private int maxX_;

        // Our current X and our last Y so we can draw the lines
        // in the animation graph
        private int x_;
        /// <summary>
        /// Pixel Y where the next segment starts; 0 is the top.
        /// </summary>
        private double y_;

        // Time to fill up the graph completely, 0.25s = 8px, .125 = 4px,
        // .0625 = 2px
        private TimeSpan TIME_SPAN_ = TimeSpan.FromSeconds(0.25f);

        // Segment animations. The two animation use DoubleAnimation class
        // clocks are used to simulate the animations.
        DoubleAnimation segmentAnimationX_ = null;
        DoubleAnimation segmentAnimationY_ = null;
        AnimationClock clockSegmentX_ = null;
        AnimationClock clockSegmentY_ = null;

        // Nothing special about this constructor
        public UsageGraph()
        {
            InitializeComponent();

            // Needed to listen to the EventsQueue,
            // when the EventQueue notifies this class,
            // its time to draw segments

            TimelineManager.Instance.XChanged += Instance_XChanged;
            // Needed so when we resize we can
            // shift segments left

            this.SizeChanged += UsageGraph_SizeChanged;

            // Hook up Timeline Manager so we can keep in sync
            TimelineManager.Instance.NeedToShiftLeft += Instance_NeedToShiftLeft;
        }

        // Init
        // Our default initializer, this will create our label, setup
        // are graphs items Min, Max, Warn, Crit
        public void Init(string label, double Min, double Max, double Warn, double Critical)
        {
            // Create Total CPU Label
            label_ = label;
            labelLabel.Content = label_;


            min_ = Min;
            max_ = Max;
            // warn_ must be below crit_, or GetColor never uses the warning band.
            warn_ = Warn;
            crit_ = Critical;

            // Set our default y to the very bottom
            y_ = this.Height;
        }

        // UpdateValue
        // Checks to make sure Value is valid, then passes
        // to Do2DAnimation for drawing
        public void UpdateValue(double Value, string ToolTipMessage, bool IsEvent)
        {
            // Values outside [min_, max_] draw at the nearest bound. NaN fails both checks and
            // passes through.
            double adjustedVal = 0;
            // Check to make sure value is within our min/max range
            if (Value < min_)
                adjustedVal = min_;
            else if (Value > max_)
                adjustedVal = max_;
            else
                adjustedVal = Value;

            Do2DAnimation(adjustedVal, ToolTipMessage, IsEvent);
        }

        // ClearGraph
        // Clears the graph by shifting all the UI items
        // to the left. Might think about sending all data
        // to the queue, but that would be quite possibly quite a
        // senceless operation :P
        public void ClearGraph()
        {

            // One pass per line removes every line and lowers x_ by the same count.
            ShiftSegmentsLeft(CpuGraphAnimation2d.Children.Count);

        }
        // GetColor
        // Returns the new brush color based on our previous color
        // set and the new value. Will set the LastColor_ so the
        // gradient can be drawn from the last color to the new color
        private Brush GetColor(double GoToVal)
        {
            // lastColor_ is the end colour of the previous segment, so each segment starts where
            // the last one finished.
            Color lastColor = lastColor_;
            Color newColor;

            LinearGradientBrush drawBrush = new LinearGradientBrush();
            drawBrush.StartPoint = new Point(0, 0);
            drawBrush.EndPoint = new Point(1f, 0);
            drawBrush.GradientStops.Add(new GradientStop(lastColor_, 0));

            // Bands end LimeGreen below warn_, Yellow below crit_, Red otherwise. newColor is only
            // a middle stop, used when the band changed. E.g. LimeGreen into the warning band
            // gives LimeGreen, GreenYellow, Yellow across the segment.
            if (GoToVal < warn_)
            {
                newColor = Colors.Yellow;
                lastColor_ = Colors.LimeGreen;
            }
            else if (GoToVal < crit_)
            {
                if (lastColor == Colors.LimeGreen)
                {
                    newColor = Colors.GreenYellow;
                }
                else if (lastColor == Colors.Red)
                {
                    newColor = Colors.Orange;
                }
                else
                    newColor = Colors.Yellow;
                lastColor_ = Colors.Yellow;
            }
            else if (GoToVal >= crit_)
            {
                newColor = Colors.Yellow;
                lastColor_ = Colors.Red;

            }
            else
            {
                // Reached only when all three comparisons are false, as with a NaN value or
                // threshold.
                newColor = lastColor_ = Colors.Pink;
            }

            // Same band as before: a plain two-stop gradient of one colour.
            if (lastColor != lastColor_)
            {
                drawBrush.GradientStops.Add(new GradientStop(newColor, 0.5));
            }

            drawBrush.GradientStops.Add(new GradientStop(lastColor_, 1));

            return drawBrush;

        }

        // ShiftSegmentsLeft
        // Loop for the number of times we are specified to shfit assets
        // left. Then for each asset, grab its translate transform and shift
        // left 8 pixels. This is the size of the smallest square on the 
        // checkerboard, which is currently the resize unit.
        private void ShiftSegmentsLeft(int NumberOfTimes)
        {

            // Each pass removes child 0 unconditionally, so callers pass no more passes than there
            // are lines.
            for (int q = 0; q < NumberOfTimes; q++)
            {
                for (int i = 0; i < CpuGraphAnimation2d.Children.Count; i++)
                {
                    // Grab our Item we are shifting
                    UIElement e = CpuGraphAnimation2d.Children[i];

                    // Need to cast to a TranslateTransform
                    TranslateTransform t = (TranslateTransform)e.RenderTransform;
                    // Y offset is always 0; each line keeps its height in its own Y1/Y2.
                    e.RenderTransform = new TranslateTransform(-8 + t.X, 0);
                }

                // Set the x position to the last item in the canvas
                x_--;
                // Child 0 is the oldest, leftmost line, now at -8 px.
                CpuGraphAnimation2d.Children.RemoveAt(0);
            }

        }

        // Do2DAnimation(double y)
        // Does a single segment move from x,y to x',y'
        // x indicates a new segment needs to drawn
        // x' indicates the advance of 8/p.
        // y is the starting vertical location of the line, y'
        // is the ending vertical location.
        // 8 pixel = 0.25 of a second
        // 4 pixel = 0.125 of a second
        // 2 pixel = 0.0625 of a second
        // Color cyan is a special case, its reserved for events
        private void Do2DAnimation(double GoToVal, string ToolTipMessage, bool IsEvent)
        {

            int X = (int)TimelineManager.Instance.X;
            double goTo = GoToVal;
            // One segment per column the shared X moved since this graph last drew; zero or
            // negative draws nothing. E.g. X 12, x_ 10 draws two segments, the second flat at the
            // new height.
            int times = X - x_;

            for (int i = 1; i <= times; i++)
            {
                    Line line = new Line();
                    // Starts as a point at (x_ * 8, y_) and grows into the next column as X2 and
                    // Y2 animate.
                    line.X1 = (x_ * 8);
                    line.Y1 = y_;
                    line.X2 = (x_ * 8);
                    line.Y2 = y_;

                    if (!IsEvent)
                        line.Stroke = GetColor(GoToVal);
                    else
                    {
                        // Event segments bypass GetColor, so lastColor_ is left as it was.
                        line.Stroke = Brushes.Aqua;
                    }

                    line.StrokeThickness = 3;

                    // Create animations
                    segmentAnimationX_ = new DoubleAnimation((x_ * 8) + 8, new Duration(TIME_SPAN_));
                    line.ApplyAnimationClock(Line.X2Property, null);
                    clockSegmentX_ = segmentAnimationX_.CreateClock();
                    line.ApplyAnimationClock(Line.X2Property, clockSegmentX_);

                    // E.g. Height 100, max_ 100, value 75: Y2 ends at 25, so higher values sit
                    // nearer the top.
                    segmentAnimationY_ = new DoubleAnimation(this.Height - (this.Height * (goTo / max_)), new Duration(TIME_SPAN_));
                    line.ApplyAnimationClock(Line.Y2Property, null);
                    clockSegmentY_ = segmentAnimationY_.CreateClock();
                    line.ApplyAnimationClock(Line.Y2Property, clockSegmentY_);


                    line.RenderTransform = new TranslateTransform();
                    // The next segment starts at this segment's end point.
                    y_ = this.Height - (this.Height * (goTo / max_));
                    x_++;


                    line.ToolTip = ToolTipMessage;
                    // Time to hover for 10000 seconds
                    ToolTipService.SetShowDuration(line, 10000000);
                    CpuGraphAnimation2d.Children.Add(line);

                    // Clocks start after the line is on the canvas; each segment spends TIME_SPAN_
                    // crossing one 8 px column.
                    clockSegmentX_.Controller.Begin();
                    clockSegmentY_.Controller.Begin();
                
            }
        }
        // Instance_NeedToShiftLeft
        // When the timeline receives notice that the TimelineManager
        // detected X > maxX, shfit all elements to the left by 8 pixels
        private void Instance_NeedToShiftLeft(object sender, EventArgs e)
        {

            // Shift only once this graph reaches its own right edge. E.g. maxX_ 100 and x_ 100
            // moves one column and leaves x_ at 99.
            if (x_ >= maxX_)
            {
                ShiftSegmentsLeft(1);
            }
        }

        // Instance_XChanged
        // Not currently in use
        private void Instance_XChanged(object sender, XChangedEventArgs e)
        {

        }

        // UsageGraph_SizeChanged
        // When the box gets smaller than the last time, this resizes.
        // This is needed so when we shrink the window, some items
        // don't need to be shfited left in the queue :)
        private void UsageGraph_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            int oldMaxX = maxX_;

            // Floor drops a partial cell: 805 px gives 100 columns.
            maxX_ = (int)Math.Floor(e.NewSize.Width / 8);

            // Only shrinking trims. E.g. 110 lines and 100 columns shift 10 times, dropping the 10
            // oldest.
            if (oldMaxX > maxX_)
            {
                if (maxX_ < CpuGraphAnimation2d.Children.Count)
                {
                    ShiftSegmentsLeft(CpuGraphAnimation2d.Children.Count - maxX_);

                }

            }
        }
    }
}
