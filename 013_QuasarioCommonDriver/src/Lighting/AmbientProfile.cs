/*
 * Holds lux and brightness bounds for a status line and a backlight line, grouped into profiles
 * with a peak value. LinePoints reads its four integers from an XML node's MIN_LUX, MAX_LUX,
 * MIN_BRIGHTNESS and MAX_BRIGHTNESS children or takes them directly. AmbientProfile copies the
 * lines it is given, and four static presets build fresh profiles on each read.
 */
using System;
using System.Xml;

namespace Quasario.Common.Driver.Lighting
{
    public class LinePoints
    {
        public int minLux;
        public int maxLux;
        public int minBrightness;
        public int maxBrightness;

        /// <summary>
        /// A missing child makes SelectSingleNode return null, so reading InnerText throws;
        /// non-numeric text makes Convert.ToInt32 throw.
        /// </summary>
        public LinePoints(XmlNode node)
        {
            minLux = Convert.ToInt32(node.SelectSingleNode("MIN_LUX").InnerText);
            maxLux = Convert.ToInt32(node.SelectSingleNode("MAX_LUX").InnerText);
            minBrightness = Convert.ToInt32(node.SelectSingleNode("MIN_BRIGHTNESS").InnerText);
            maxBrightness = Convert.ToInt32(node.SelectSingleNode("MAX_BRIGHTNESS").InnerText);
        }
        public LinePoints(int minL, int maxL, int minB, int maxB)
        {
            minLux = minL;
            maxLux = maxL;
            minBrightness = minB;
            maxBrightness = maxB;
        }

        public LinePoints Clone()
        {
            return new LinePoints(minLux, maxLux, minBrightness, maxBrightness);
        }

        /// <summary>
        /// Typed overload: it matches only when all four bounds are equal, and a null argument
        /// gives false.
        /// </summary>
        public bool Equals(LinePoints line)
        {
            if (line == null) return false;

            if ((minBrightness == line.minBrightness) &&
                (maxBrightness == line.maxBrightness) &&
                (minLux == line.minLux) &&
                (maxLux == line.maxLux)) return true;
            else return false;
        }
    }

    public class AmbientProfile
    {
        public int peak;
        public LinePoints status;
        public LinePoints backlight;

        public AmbientProfile(LinePoints status, LinePoints backlight, int peak)
        {
            // A null line stays null. Otherwise the clone keeps later edits to the caller's
            // LinePoints out of this profile.
            if (status != null) this.status = status.Clone();
            if (backlight != null) this.backlight = backlight.Clone();

            this.peak = peak;
        }


        public bool Equals(AmbientProfile profile)
        {
            // A profile with a null line equals nothing, not even itself. A null line in the other
            // profile is handled by LinePoints.Equals returning false.
            if (status == null || backlight == null || profile == null) return false;

            return ((status.Equals(profile.status))
                         &&
                        (backlight.Equals(profile.backlight))
                        &&
                        peak == profile.peak);
        }

        public AmbientProfile Clone()
        {
            // The constructor clones both lines again, so the copy shares no LinePoints with this
            // profile.
            return new AmbientProfile(status, backlight, peak);
        }


        /// <summary>
        /// Each read builds new objects, so callers may change the result without affecting later
        /// reads.
        /// </summary>
        public static AmbientProfile Profile1
        {
            get
            {
                LinePoints statusLine = new LinePoints(2, 75, 25, 210);  //interior lighting
                LinePoints backlightLine = new LinePoints(1, 100, 25, 180); //exterior lighting
                return new AmbientProfile(statusLine, backlightLine, 4);
            }
        }
        /// <summary>
        /// Same as Profile1 except that both minimum brightness values are 0.
        /// </summary>
        public static AmbientProfile Profile2
        {
            get
            {
                LinePoints statusLine = new LinePoints(2, 75, 0, 210);
                LinePoints backlightLine = new LinePoints(1, 100, 0, 180);
                return new AmbientProfile(statusLine, backlightLine, 4);
            }
        }
        public static AmbientProfile Profile3
        {
            get
            {
                LinePoints statusLine = new LinePoints(2, 75, 25, 210);
                // Backlight maximum lux is 255 here, against 100 in Profile1.
                LinePoints backlightLine = new LinePoints(1, 255, 25, 180);
                return new AmbientProfile(statusLine, backlightLine, 4);
            }
        }
        public static AmbientProfile Profile4
        {
            get
            {
                // Combines Profile2's zero minimum brightness with Profile3's backlight maximum
                // lux of 255.
                LinePoints statusLine = new LinePoints(2, 75, 0, 210);
                LinePoints backlightLine = new LinePoints(1, 255, 0, 180);
                return new AmbientProfile(statusLine, backlightLine, 4);
            }
        }
    }

}
