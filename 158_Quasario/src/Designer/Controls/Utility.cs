/*
 * Collects static helpers for designer controls. It wraps one shared ColorDialog whose 16 custom
 * colors are saved to the project's SystemRoot as a hex string. It converts between Color and
 * six-digit hex or '#'-prefixed HTML strings, builds colors from HSV values or a color
 * temperature, makes rounded-rectangle paths, tests points against ellipses and offers small math
 * helpers. The dialog, its custom colors and the LastColorValid flag are static state shared by
 * every caller, so check LastColorValid right after getNewColor, before another call overwrites
 * it. FromTemperature hands its result to AdjustBrightness, which rebuilds the color through
 * FromHsv.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Quasario.Designer.Interfaces;
using Quasario.Designer.Controls.Properties;

namespace Quasario.Designer.Controls
{
    /// <summary>
    /// Miscellaneous utility functions for the Quasario Designer.
    /// </summary>
    public class Utility
    {
        /// <summary>
        /// Clamp range in kelvin for FromTemperature, which then divides by 100 and works on 12
        /// through 100.
        /// </summary>
        public const int MINIMUM_TEMPERATURE = 1200;
        public const int MAXIMUM_TEMPERATURE = 10000;
        public const double LOCKED_BRIGHTNESS = 1.0;
        public const double BRIGHTNESS_MAX = 1.0;
        public const double SATURATION_MAX = 1.0;
        public const int DEFAULT_TEMPERATURE_STEP_SIZE = 10;
        public const int COLOR_ROTATION_OFFSET = 90;
        public const int HUE_MAX = 360;

        /// <summary>
        /// LaunchWhatsNew reports its failures through this logger instead of throwing.
        /// </summary>
        static readonly IConfiguredLogger _log = Client.Logger.LogManager.GetLogger( MethodBase.GetCurrentMethod().DeclaringType );

        #region Loading the application icon.
        public static System.Drawing.Icon LoadApplicationIcon( )
        {
            return Quasario.Designer.Controls.Properties.Resources.App;
        }
        #endregion

        #region Color functions.
        /// <summary>
        /// Check the most recent value returned from getNewColor (always calls cancel in ColorDialog).
        /// </summary>
        public static bool LastColorValid
        {
            get { return lastColorValid; }
        }

        /// <summary>
        /// Calls the ColorDialog and returns the chosen color.
        /// </summary>
        private static ColorDialog colorSelection = new ColorDialog();
        /// <summary>
        /// Set to true on entry to getNewColor and back to false only when the dialog is not closed
        /// with OK, so it describes the latest call alone.
        /// </summary>
        private static bool lastColorValid = false;
        /// <summary>
        /// Shows the shared dialog modally, seeded with displayedColor and the project's saved
        /// custom colors. It returns the picked color on OK and displayedColor otherwise. Edited
        /// custom colors are saved even when the user cancels.
        /// </summary>
        public static System.Drawing.Color getNewColor(System.Drawing.Color displayedColor)
        {
            lastColorValid = true;

            // Copy the current custom colors and compare them after the dialog is dismissed
            // to see if anything changed and needs to be saved.
            // Since we can't tell if this is the first time the colorSelection
            // has been shown, always load the values when the dialog is shown.
            
            loadCustomColors();
            // Snapshot taken before ShowDialog; the loop below compares it with the colors the
            // dialog holds after it closes.
            int[] customColors = (int[])colorSelection.CustomColors.Clone( );
            colorSelection.Color = displayedColor;
            DialogResult res = colorSelection.ShowDialog();
            // Reset after each showing, so every later call starts with the compact form of the
            // dialog.
            colorSelection.FullOpen = false;

            // Compare the custom colors one by one to see if anything changed.
            int[] currentCustomColors = (int[])colorSelection.CustomColors.Clone( );
            for(int i=0; i<currentCustomColors.Length; i++)
            {
                // The first entry that differs triggers a single save of all custom colors and
                // ends the loop.
                if(currentCustomColors[i] != customColors[i]) 
                {
                    saveCustomColors();
                    break;
                }                
            }
                        
            if(res == DialogResult.OK)
            {                
                return colorSelection.Color;
            }
            lastColorValid = false;
            return displayedColor;
        }



        /// <summary>
        /// Converting from/to RGB hex strings.
        /// </summary>
        public static Color stringToColor(string toConvert)
        {
            // Only exactly six characters are parsed, as three two-digit hex pairs: "ff8000" gives
            // (255,128,0). Any other length gives black, and non-hex characters make
            // Convert.ToInt32 throw a FormatException.
            if(toConvert.Length == 6)
                return Color.FromArgb(Convert.ToInt32(toConvert.Substring(0,2), 16), 
                    Convert.ToInt32(toConvert.Substring(2,2), 16),
                    Convert.ToInt32(toConvert.Substring(4,2), 16));
            
            return Color.Black;
        }
        public static string colorToString(Color toConvert)
        {
            int red = Convert.ToInt32(toConvert.R);
            int green = Convert.ToInt32(toConvert.G);
            int blue = Convert.ToInt32(toConvert.B);
            // Lowercase, zero-padded pairs with alpha dropped: (255,128,0) gives "ff8000", the
            // form that stringToColor and loadCustomColors read back.
            return  red.ToString("x02") + green.ToString("x02") + blue.ToString("x02");
        }

        /// <summary>
        /// Save the contents of colorSelection.CustomColors in the project file.
        /// (Can only hold 16 colors at a time.)
        /// </summary>
        private static void saveCustomColors()
        {
            string customColors = "";
            // Each custom color adds six hex characters, so 16 colors give 96. FromArgb followed
            // by colorToString keeps the low 24 bits of each int, and loadCustomColors parses
            // those back to the same value.
            foreach(int customColor in colorSelection.CustomColors)
            {
                Color tempColor = Color.FromArgb(customColor);
                customColors += colorToString(tempColor);
            }
            Quasario.Client.C4System.Instance.SystemRoot.CustomColors = customColors;
            // The string is stored on SystemRoot first and then written out with the project
            // properties.
            Quasario.Client.C4System.Instance.ItemManager.StoreProjectProperties();
        }
        private static void loadCustomColors()
        {
            string customColors = Quasario.Client.C4System.Instance.SystemRoot.CustomColors;
            // With no saved string, the dialog keeps the custom colors it already has.
            if ((customColors == null) || (customColors.Length == 0))
                return;
            // Expects at least 96 characters: sixteen six-digit groups at offsets 0, 6, and so on
            // up to 90, matching what saveCustomColors writes.
            int[] colorArray = new int[16];
            for (int i = 0; i < colorArray.Length; i++)
            {
                string justOne = customColors.Substring(i * 6, 6);
                colorArray[i] = Convert.ToInt32(justOne, 16);
            }
            colorSelection.CustomColors = colorArray;
        }

        /// <summary> Produce a color from hue, saturation and brightness.  Corrects for hue wraparound. </summary>
        public static Color FromHsv(double hue, double saturation, double brightness)
        {
            hue %= HUE_MAX; // if hue < 0, the result is negative, add 360 to correct.
            // For example, -30 stays -30 after the %, then becomes 330; 725 becomes 5.
            if ( hue < 0 ) { hue += HUE_MAX;  }
            double newRed, newGreen, newBlue;
            // Zero or negative brightness gives black, and zero or negative saturation gives a
            // gray at level brightness, before any hue math is done.
            if ( brightness <= 0 ) {
                newRed = newGreen = newBlue = 0;
            }
            else if ( saturation <= 0 ) {
                newRed = newGreen = newBlue = brightness;
            }
            else {
                // Trace for hue 90, saturation 1, brightness 1: sector 1.5, index 1, fraction 0.5,
                // p=0, q=0.5, t=0.5, so case 1 gives (0.5, 1, 0) and the result is (127, 255, 0).
                double hueSector = hue/60.0; // each sector is 60 degrees apart.
                int sectorIndex = (int)Math.Floor(hueSector);
                double unquantizedPortion = hueSector - sectorIndex;
                double p = brightness * (1.0 - saturation);
                double q = brightness * (1.0 - (saturation * unquantizedPortion));
                double t = brightness * (1.0 - (saturation * (1.0 - unquantizedPortion)));
                // Once hue lies in [0, 360) the index is 0 through 5, so the default case is
                // reached only when hue did not land in that range.
                switch ( sectorIndex ) {
                    case 0:
                        newRed = brightness; newGreen = t; newBlue = p;
                        break;
                    case 1:
                        newRed = q; newGreen = brightness; newBlue = p;
                        break;
                    case 2:
                        newRed = p; newGreen = brightness; newBlue = t;
                        break;
                    case 3:
                        newRed = p; newGreen = q; newBlue = brightness;
                        break;
                    case 4:
                        newRed = t; newGreen = p; newBlue = brightness;
                        break;
                    case 5:
                        newRed = brightness; newGreen = p; newBlue = q;
                        break;
                    default:
                        throw new InvalidOperationException( "Unknown color value" );
                }
            }
            // Channels are truncated, not rounded, after scaling by 255. Nothing here clamps
            // brightness, so a brightness above 1 scales past 255, and Color.FromArgb rejects that
            // with an ArgumentException.
            return Color.FromArgb( 255, (int)( newRed*255 ), (int)( newGreen*255 ), (int)( newBlue*255 ) );
        }

        /// <summary> Gets a uniform color based on the temperature supplied which is in Kelvins. </summary>
        public static Color FromTemperature(int kelvin, double brightness)
        {
            // Out-of-range temperatures are clamped, not rejected.
            if (kelvin < MINIMUM_TEMPERATURE)
            {
                kelvin = MINIMUM_TEMPERATURE;
            }
            else if (kelvin > MAXIMUM_TEMPERATURE)
            {
                kelvin = MAXIMUM_TEMPERATURE;
            }
            // Integer division drops the last two digits: 6550 K and 6500 K both become 65.
            kelvin = kelvin / 100;

            // calculate red
            double new_val;
            byte red;
            // Red is full below 66 and falls along a power curve from 66 up. For 100 (10000 K) it
            // gives 329.70 * 40^-0.1332, about 201; at 66 the curve exceeds 255 and is clamped.
            if (kelvin < 66)
            {
                red = 255;
            }
            else
            {
                new_val = kelvin - 60;
                new_val = 329.698727446 * Math.Pow(new_val, -0.1332047592);
                if (new_val < 0)
                    new_val = 0;
                else if (new_val > 255)
                    new_val = 255;
                red = (byte)new_val;
            }

            // calculate green
            new_val = kelvin;
            byte green;
            // The thresholds differ per channel (red < 66, green <= 66, blue >= 66), so 66 takes
            // red's curve and green's log branch. Green at 65 is 99.47 * ln 65 - 161.12, about
            // 254; at 100 it is about 218.
            if (kelvin <= 66)
            {
                new_val = 99.4708025861 * Math.Log(new_val) - 161.1195681661;
                if (new_val < 0)
                    new_val = 0;
                if (new_val > 255)
                    new_val = 255;
                green = (byte)new_val;
            }
            else
            {
                new_val = kelvin - 60;
                new_val = 288.1221695283 * Math.Pow(new_val, -0.0755148492);
                if (new_val < 0)
                    new_val = 0;
                if (new_val > 255)
                    new_val = 255;
                green = (byte)new_val;
            }

            // calculate blue
            byte blue;
            if (kelvin >= 66)            
                blue = 255;            
            else
            {
                // Blue is zero below 2000 K and follows a log curve up to 66. At 65 it is 138.52 *
                // ln 55 - 305.04, about 250, so 6500 K comes out as (255, 254, 250) before the
                // brightness step.
                if (kelvin <= 19)
                    blue = 0;
                else
                {
                    new_val = kelvin - 10;
                    new_val = 138.5177312231 * Math.Log(new_val) - 305.0447927307;
                    if (new_val < 0)                    
                        new_val = 0;                    
                    if (new_val  > 255)                    
                        new_val = 255;                    
                    blue = (byte)new_val;
                }
            }

            Color c = Color.FromArgb(255, (int)red, (int)green, (int)blue);
            // The temperature tint keeps its hue and saturation, while the brightness argument
            // becomes its value.
            return AdjustBrightness(c, brightness);
        }


        public static Color AdjustBrightness(Color color, double brightness)
        {            
            double hue, saturation, value;
            // Hue and saturation come from ToHsv and its value is discarded. Alpha is not carried
            // over, because FromHsv always returns 255.
            color.ToHsv(out hue, out saturation, out value);
            return Utility.FromHsv(hue, saturation, brightness);
        }
        #endregion
        public static void LaunchWhatsNew( )
        {
            try 
            {   
                // Everything sits inside the try. A section of another type or a failing
                // Process.Start is logged, while a missing section or an empty whatsnew value does
                // nothing.
                var docConfig = ( NameValueCollection )ConfigurationManager.GetSection( "Documentation" );

                if ( docConfig != null ) {
                    var whatsNewUrl = docConfig[ "whatsnew" ];
                    if ( !string.IsNullOrEmpty( whatsNewUrl ) ) {
                        System.Diagnostics.Process.Start( whatsNewUrl );
                    }
                }
            }
            catch ( Exception ex) 
            {
                _log.Error( "Failed to launch what's new", ex );
            }
        }



        /// <summary>
        /// Make a nice rounded rectangle.
        /// </summary>
        /// <param name="bounds">Rectangle to put outline around.</param>
        /// <param name="radius">How much to round it.</param>
        /// <returns></returns>
        public static GraphicsPath RoundedRect(Rectangle bounds, int radius)
        {
            // Example: bounds (0,0,100,50) with radius 10 gives a 20x20 corner square placed at
            // (0,0), (80,0), (80,30) and (0,30) in turn. A zero radius returns a plain rectangle
            // path instead.
            int diameter = radius * 2;
            Size roundCorners = new Size(diameter, diameter);
            Rectangle cornerArc = new Rectangle(bounds.Location, roundCorners);
            // A new path is created on each call, and disposing it is left to the caller.
            GraphicsPath path = new GraphicsPath();

            if (radius == 0)
            {
                // No curves necessary.
                path.AddRectangle(bounds);
                return path;
            }

            // Top left arc  
            path.AddArc(cornerArc, 180, 90);

            // Top right arc  
            cornerArc.X = bounds.Right - diameter;
            // Each arc sweeps 90 degrees clockwise, starting at 180, 270, 0 and 90. AddArc joins
            // each arc to the end of the previous one, and those joins form the straight edges.
            path.AddArc(cornerArc, 270, 90);

            // Bottom right arc  
            cornerArc.Y = bounds.Bottom - diameter;
            path.AddArc(cornerArc, 0, 90);

            // Bottom left arc 
            cornerArc.X = bounds.Left;
            path.AddArc(cornerArc, 90, 90);

            // Closing the figure adds the left edge back to the start of the first arc.
            path.CloseFigure();
            return path;
        }

        /// <summary>
        /// Returns the normalized ellipse equation value, not a bool: below 1 is inside, 1 is on
        /// the edge and above 1 is outside. For area (0,0,100,50), the center (50,25) gives 0 and
        /// (100,25) gives 1.
        /// </summary>
        public static Double PointIsInEllipse(Rectangle ellipseArea, Point location)
        {
            double centerX = ellipseArea.X + ellipseArea.Width/2.0;
            double centerY = ellipseArea.Y + ellipseArea.Height/2.0;
            double radiusX = ellipseArea.Width/2.0;
            double radiusY = ellipseArea.Height/2.0;

            return (Math.Pow((location.X - centerX), 2)/Math.Pow(radiusX, 2)) + ((Math.Pow((location.Y - centerY), 2)/Math.Pow(radiusY, 2)));
        }
        public static bool PointIsInOrOnEllipse(Rectangle ellipseArea, Point location)
        {
            return PointIsInEllipse( ellipseArea, location) <= 1.0;
        }

        #region "Math Convienence Functions"

        public static double RadiansToDegrees(double radians)
        {
            // The % keeps the sign, so results lie in (-360, 360): -π/2 gives -90 and 3π gives
            // 180.
            return (((radians * 180.0)/Math.PI) % 360.0);
        }

        public static double DegreesToRadians(double degrees)
        {
            // No wraparound is applied: 720 gives 4π.
            return (degrees*Math.PI/180.0);
        }

        public static double DistanceBetweenPoints(Point point1, Point point2)
        {
            // Example: (0,0) to (3,4) gives 5.
            return Math.Sqrt((point2.X - point1.X)*(point2.X - point1.X) + (point2.Y - point1.Y)*(point2.Y - point1.Y));
        }
        /// <summary>
        /// The weight is not clamped: 0 gives value1 and 1 gives value2, while 1.5 with 10 and 20
        /// extrapolates to 25.
        /// </summary>
        public static double Lerp(double value1, double value2, double weight)
        {
            // Sadly, System.Math.Lerp does not exist.
            return value1 + ((value2 - value1) * weight);
        }

        /// <summary>
        /// Max is tested before min, so when min exceeds max a value above max returns max.
        /// Constrain(15, 0, 10) gives 10 and Constrain(-3, 0, 10) gives 0.
        /// </summary>
        public static T Constrain<T>(T value, T min, T max) where T : IComparable<T>
        {
            if (value.CompareTo(max) > 0)
            {
                return max;
            }
            if (value.CompareTo(min) < 0)
            {
                return min;
            }
            return value;
        }
        #endregion
        #region "Static Methods For HTML Colors"

        public static Color ParseColor(string colorString)
        {
            // Only strings starting with '#' reach ColorConverter, for example "#ff8000" gives
            // (255,128,0). Anything else, and any string the converter rejects, gives black, so
            // black and a failed parse look the same to the caller.
            if (!colorString.StartsWith("#"))
            {
                return Color.Black;
            }
            try
            {
                return (Color)new ColorConverter().ConvertFromString(colorString);
            }
            catch (Exception)
            {                
                return Color.Black;
            }
        }

        public static string ColorToHTMLFormat(Color color)
        {
            var builder = new StringBuilder();
            // Writes '#' and then lowercase two-digit red, green and blue, dropping alpha:
            // (255,128,0) gives "#ff8000", which ParseColor reads back.
            builder.AppendFormat("#");
            builder.AppendFormat("{0:x2}", color.R);
            builder.AppendFormat("{0:x2}", color.G);
            builder.AppendFormat("{0:x2}", color.B);

            return builder.ToString();       
        }
        #endregion
    }
}
