// Stand-in for the UI configuration agent's strongly typed resources (Properties.Resources): the
// logo and arrow pictures WallpaperControl loads by name, kept in Resources.resx beside this file.
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace daltavan.Properties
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
                    resourceMan = new ResourceManager("daltavan.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture { get; set; }

        internal static Bitmap _4_ball_brand_osd_10
        {
            get { return (Bitmap)ResourceManager.GetObject("_4_ball_brand_osd_10", Culture); }
        }

        internal static Bitmap arrow_left_blue
        {
            get { return (Bitmap)ResourceManager.GetObject("arrow_left_blue", Culture); }
        }

        internal static Bitmap arrow_right_blue
        {
            get { return (Bitmap)ResourceManager.GetObject("arrow_right_blue", Culture); }
        }
    }
}
