// Stand-in for the part's generated resource class (its .resx is not in the repository): the
// images the routing grid names, blank placeholders from Resources.resx beside this file.
using System.Drawing;
using System.Resources;

namespace avswitch.Properties
{
	internal static class Resources
	{
		private static readonly ResourceManager s_manager = new ResourceManager("avswitch.Properties.Resources", typeof(Resources).Assembly);

		internal static Bitmap selected
		{
			get { return (Bitmap)s_manager.GetObject("selected"); }
		}

		internal static Bitmap AudioOnly
		{
			get { return (Bitmap)s_manager.GetObject("AudioOnly"); }
		}

		internal static Bitmap VideoOnly
		{
			get { return (Bitmap)s_manager.GetObject("VideoOnly"); }
		}
	}
}
