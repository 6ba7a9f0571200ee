// Stand-in for the part's generated resource class (its .resx is not in the repository): the
// picture NavigatorForm shows when an image is missing, a blank placeholder from Resources.resx beside this file.
using System.Drawing;
using System.Resources;

namespace prirador.Properties
{
    internal static class Resources
    {
        private static readonly ResourceManager s_manager = new ResourceManager("prirador.Properties.Resources", typeof(Resources).Assembly);

        internal static Bitmap NoImage
        {
            get { return (Bitmap)s_manager.GetObject("NoImage"); }
        }
    }
}
