// Stand-in for the part's generated resource class (its .resx is not in the repository): the
// overlay images the icon page names, blank placeholders from Resources.resx beside this file.
using System.Drawing;
using System.Resources;

namespace bridelio.Properties
{
	internal static class Resources
	{
		private static readonly ResourceManager s_manager = new ResourceManager("bridelio.Properties.Resources", typeof(Resources).Assembly);

		internal static Bitmap Unbound_sm
		{
			get { return (Bitmap)s_manager.GetObject("Unbound_sm"); }
		}

		internal static Bitmap Unverified_sm
		{
			get { return (Bitmap)s_manager.GetObject("Unverified_sm"); }
		}

		internal static Bitmap Unbound_lg
		{
			get { return (Bitmap)s_manager.GetObject("Unbound_lg"); }
		}

		internal static Bitmap Unverified_lg
		{
			get { return (Bitmap)s_manager.GetObject("Unverified_lg"); }
		}
	}
}
