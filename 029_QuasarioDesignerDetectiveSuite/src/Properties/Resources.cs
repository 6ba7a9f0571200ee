// Stand-in for the detective suite's strongly typed resources (Properties.Resources): the code
// item pictures DetectiveSuiteForm loads by name, kept in Resources.resx beside this file.
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace Quasario.Designer.DetectiveSuite.Properties
{
    internal class Resources
    {
        private static ResourceManager resourceMan;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("Quasario.Designer.DetectiveSuite.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture { get; set; }

        internal static Bitmap command
        {
            get { return (Bitmap)ResourceManager.GetObject("command", Culture); }
        }

        internal static Bitmap conditional
        {
            get { return (Bitmap)ResourceManager.GetObject("conditional", Culture); }
        }

        internal static Bitmap loop
        {
            get { return (Bitmap)ResourceManager.GetObject("loop", Culture); }
        }

        internal static Bitmap _else
        {
            get { return (Bitmap)ResourceManager.GetObject("else", Culture); }
        }

        internal static Bitmap hashtag
        {
            get { return (Bitmap)ResourceManager.GetObject("hashtag", Culture); }
        }

        internal static Bitmap Unknown
        {
            get { return (Bitmap)ResourceManager.GetObject("Unknown", Culture); }
        }
    }
}
