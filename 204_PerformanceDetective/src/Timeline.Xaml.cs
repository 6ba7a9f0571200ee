using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml;

namespace PerformanceDetective
{
    // Timeline Object that is L->R timeline of Events
    public partial class Timeline : UserControl
    {
        private int maxX_; // The current maxX our timeline can display
        private int x_; // The current x pos of our timeline
        private double y_; // The y pos of our timeline

        private int scrollBarOffset = -2; // The scroll bar on the very right eats up around 2 pixels

        public Timeline()
        {
            InitializeComponent();
            this.SizeChanged += Timeline_SizeChanged;


            // Hook up Timeline Manager so we can keep in sync
            TimelineManager.Instance.NeedToShiftLeft += Instance_NeedToShiftLeft;


            // Our default y coordinate for the timeline
            y_ = 4;
        }

        // Combo Method that can either call DrawBlankEvent or DrawEvent
        public void AddEvent(XmlDocument Doc)
        {
            // A null document still draws an invisible marker, so the shared X advances by one
            // column for every call.
            if (Doc != null)
            {
                PerformanceEvent e = new PerformanceEvent(Doc);
                DrawEvent(e.ToString());
            }
            else
            {
                DrawBlankEvent();
            }
        }

        // Clears the graph, by shifting all the timeline events
        // left
        public void ClearTimeline()
        {

            // When the children fill columns 0 to N-1, pass k takes the kth child below 0 and
            // removes it, so N passes empty the canvas.
            ShiftEventsLeft(CanvasTimelineGraph.Children.Count);

        }

        // Instance_NeedToShiftLeft
        // When the timeline receives notice, that it needs to shift
        // to the left, shift all events
        private void Instance_NeedToShiftLeft(object sender, EventArgs e)
        {
            
            ShiftEventsLeft(1);
            
           
        }
        

        // Depending how many times we need to shift left, we first
        // start looping, if Canvas Children greater than 0, and 
        // if the item being removed is off screen, delete it, but
        // still shift all events to the left
        private void ShiftEventsLeft(int NumberOfTimes)
        {
            // Each pass moves every child one 8 px column left. Children are appended oldest
            // first, so index 0 is the leftmost; at most one child is removed per pass, and only
            // once its X is below 0.
            for (int i = 0; i < NumberOfTimes; i++)
            {
                for (int j = 0; j < CanvasTimelineGraph.Children.Count; j++)
                {
                    // Grab our Item We are shifting
                    UIElement e = CanvasTimelineGraph.Children[j];

                    // Need to cast to a TranslateTransform
                    TranslateTransform t = (TranslateTransform)e.RenderTransform;
                    // Every child must carry a TranslateTransform; Y is reset to y_ on each shift.
                    e.RenderTransform = new TranslateTransform(-8 + t.X, y_);
                }

                // Set the x position to the last item in the canvas
                x_--;

                // Check to make sure we have something to remove before trying to remove it!
                if (CanvasTimelineGraph.Children.Count > 0 && ((TranslateTransform)CanvasTimelineGraph.Children[0].RenderTransform).X < 0)
                {
                    CanvasTimelineGraph.Children.RemoveAt(0);
                }
            }
        }
        // If we didn't get a valid event, at least draw a item with
        // a transparent color. This marker scrolls along the timeline
        // with the current time represented
        private void DrawBlankEvent()
        {
            // X is clamped to MaxX; when it sits at MaxX the marker goes in the last column, MaxX
            // - 1. E.g. MaxX 100 puts it at 792 px.
            int xPos = (int)TimelineManager.Instance.X;

            if (xPos >= TimelineManager.Instance.MaxX)
                xPos--;

            Ellipse ellipse = new Ellipse();
            SolidColorBrush fillBrush = Brushes.Transparent;
            ellipse.Fill = fillBrush;
            ellipse.StrokeThickness = 0.25;
            ellipse.Stroke = Brushes.Transparent;
            // Height is 16 in the XAML, so the marker is 8 px, one grid cell.
            ellipse.Width = this.Height / 2;
            ellipse.Height = this.Height / 2;
            ellipse.RenderTransform = new TranslateTransform((xPos * 8), y_);


            x_ = (int)xPos;
            // Pushing X past MaxX makes TimelineManager raise NeedToShiftLeft. That shift runs
            // before the Add below, so only the existing markers move and the new one stays in the
            // last column.
            TimelineManager.Instance.X += 1;

            CanvasTimelineGraph.Children.Add(ellipse);
           
        }
        // Draw Event method draws a PerformanceEvent, sets some color
        // properties and set the tooltip to allow for hoving over
        // events
        private void DrawEvent(string ToolTipMessage)
        {
            // Same column rule as DrawBlankEvent.
            int xPos = (int)TimelineManager.Instance.X;

            if (xPos >= TimelineManager.Instance.MaxX)
                xPos--;

            Ellipse ellipse = new Ellipse();
            RadialGradientBrush fillBrush = new RadialGradientBrush();
            fillBrush.GradientOrigin = new Point(0.75, 0.25);
            fillBrush.GradientStops.Add(new GradientStop(Colors.White, 0.0));
            fillBrush.GradientStops.Add(new GradientStop(Colors.Orange, 0.5));
            fillBrush.GradientStops.Add(new GradientStop(Colors.Red, 1.0));

            ellipse.Fill = fillBrush;
            ellipse.StrokeThickness = 0.25;
            ellipse.Stroke = Brushes.Black;
            ellipse.Width = 8;
            ellipse.Height = 8;
            ellipse.RenderTransform = new TranslateTransform((xPos * 8), y_);
            ellipse.ToolTip = ToolTipMessage;

            // Force the tooltip to show for 10000 seconds
            // Not elegant, but whatever works
            ToolTipService.SetShowDuration(ellipse, 10000000);

            x_ = (int)xPos;
            // Must come before Children.Add, or the shift it may trigger would move the new event
            // out of the last column.
            TimelineManager.Instance.X += 1;

            CanvasTimelineGraph.Children.Add(ellipse);
           
        }

        // Timeline_SizeChanged - MaxX needs to be calculated every time
        // Timeline is resized. If the smallest box size width changes (obviously Actual Width/ 8)
        // we need to shift events to the left, which is what is being done here.
        private void Timeline_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            int oldMaxX = maxX_;

            // E.g. 805 px wide gives floor(100.6) = 100 columns. TimelineManager gets 100; this
            // control keeps 98 after the offset below.
            maxX_ = (int)Math.Floor(e.NewSize.Width / 8);
            // Notify TimelineManager that MaxX has changed.
            TimelineManager.Instance.MaxX = maxX_;

            maxX_ += scrollBarOffset;

            // Only shrinking trims. E.g. 110 children and 98 columns shift 12 times.
            if (oldMaxX > maxX_)
            {
                if (maxX_ < CanvasTimelineGraph.Children.Count)
                {
                    ShiftEventsLeft(CanvasTimelineGraph.Children.Count - maxX_);
                }
            }
        }
    }
}
