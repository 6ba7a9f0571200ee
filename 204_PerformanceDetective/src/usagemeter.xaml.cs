using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;


// UseMeter displays the overal system usage and gameplay metrics
namespace PerformanceDetective
{
    /// <summary>
    /// Interaction logic for UsageMeter.xaml
    /// </summary>
    public partial class UsageMeter : UserControl
    {
        // Our meter info
        private double min_;
        private double max_;
        private double warn_;
        private double crit_;
        private double val_;
        private string label_;

        // Show value or text in meter
        private bool showPercent_;

        // Our linear brush background
        private LinearGradientBrush lgbBackground;

        // Our original height of the meter if we need
        // to draw it differently for some reason
        private double rectOrigHeight_;



        // Default constructor, nothing special
        public UsageMeter()
        {
            InitializeComponent();
            lgbBackground = new LinearGradientBrush();
            // The gradient runs from bottom (0,1) to top (0,0), so the first stop colours the base
            // of the bar.
            lgbBackground.StartPoint = new Point(0, 1);
            lgbBackground.EndPoint = new Point(0, 0);
        }

        // Init
        // Our main initializer, since this class will never need
        // an animationg-value and parent constructors aren't callable
        // from the front-end, I added this method. This basically sets
        // up all of the member fields and down below, UpdateMeterRead
        // is our draw method.
        public void Init(string label, double Min, double Max, double Warn, double Critical, bool ShowPercent)
        {
            // Call once, before the first UpdateMeterRead: it records the bar's current height,
            // 100 from the XAML, as the full-scale height.
            label_ = label;
            labelLabel.Content = label_;

            min_ = Min;
            max_ = Max;
            warn_ = Warn;
            crit_ = Critical;
            showPercent_ = ShowPercent;

            // Save original height
            rectOrigHeight_ = RectagleColorGraph.Height;
        }

        // UpdateMeterRead
        // Pretty self-explanitory, this will update the bar inside based on the 
        // % of utilization. Will take care to re-draw the actual number that its respresenting
        // as well as save the old value so it can be transtioning smoothly
        public void UpdateMeterRead(double Val)
        {
            // Below min_ becomes 0, not min_; above max_ becomes max_.
            double adjustedVal = 0;


            // Check to make sure Value is'nt out of range for our
            // meter, if so, scale it back to its highest/lowest allowed value
            if (Val < min_)
                adjustedVal = 0;
            else if (Val > max_)
                adjustedVal = max_;
            else
                adjustedVal = Val;



            val_ = adjustedVal;
            // -1 shows N/A while the bar draws the clamped value, 0 when min_ is above -1.
            // Otherwise 42.6 shows as 43% in percent mode.
            if (Val == -1)
                TextBlockUsage.Text = "N/A";
            else if (showPercent_)
                TextBlockUsage.Text = String.Format("{0:#0}%", val_);
            else
                TextBlockUsage.Text = String.Format("{0:f}", val_);

            DrawHeight();
            DrawColor();

        }
        // Below are some dumb abstractions, so
        // they didn't get comments :) There are
        // three color palets used: Critical, Warn & Good
        // where Critical is Red, 
        // Warn is Yellow
        // Good is LightGreen
        private void SetBackgroundCritical()
        {
            // Stops run bottom to top: DarkGreen at the base, Red at the top of the bar.
            lgbBackground.GradientStops.Add(new GradientStop(Colors.DarkGreen, 0));
            lgbBackground.GradientStops.Add(new GradientStop(Colors.Yellow, 0.5));
            lgbBackground.GradientStops.Add(new GradientStop(Colors.Red, 1));

        }

        private void SetBackgroundWarn()
        {
            lgbBackground.GradientStops.Add(new GradientStop(Colors.DarkGreen, 0));
            lgbBackground.GradientStops.Add(new GradientStop(Colors.Yellow, 1));


        }

        private void SetBackgroundGood()
        {

            lgbBackground.GradientStops.Add(new GradientStop(Colors.DarkGreen, 0));
            lgbBackground.GradientStops.Add(new GradientStop(Colors.LightGreen, 1));

        }

        // Draw Height needs to be calculated when the 'bar'
        // has a new val_ which is memeber field of type double
        // This also takes into account the original height
        // and writes out the result.
        private void DrawHeight()
        {
            // E.g. val_ 50, max_ 100 and an original 100 px give a 50 px bar.
            RectagleColorGraph.Height = ((val_ / max_) * rectOrigHeight_); ;
        }

        // Checks to make sure we are computing all of the
        // gradients correctly. Calls the setting methods
        // above, and sets our updated fill on the rectangle
        private void DrawColor()
        {
            // Make sure we have an empty list
            lgbBackground.GradientStops.Clear();

            // Make sure that we keep the bar red when
            // we are over critical, unless we drop below the critical thresh
            if (val_ > crit_)
            {
                // Thresholds are strict, so a value equal to crit_ shows the warning colours and
                // one equal to warn_ shows green.
                SetBackgroundCritical();
            }
            // Set a warning color, make Dark Green -> Yellow
            // if we are above warning thresh
            else if (val_ > warn_)
            {
                SetBackgroundWarn();
            }
            // Default color, nothing is out of bounds, so make
            // a nice green meter
            else
            {
                SetBackgroundGood();
            }

            // The same brush is reused on every update; the Clear above stops the gradient stops
            // from piling up.
            RectagleColorGraph.Fill = lgbBackground;
        }
    }
}
