// Stand-in for the part's generated resource class (its .resx is not in the repository): the
// images the pages name, blank placeholders from Resources.resx beside this file.
using System.Drawing;
using System.Resources;

namespace lock_proxy.Properties
{
	internal static class Resources
	{
		private static readonly ResourceManager s_manager = new ResourceManager("lock_proxy.Properties.Resources", typeof(Resources).Assembly);

		internal static Bitmap relaysingle_doorlock_close_lg
		{
			get { return (Bitmap)s_manager.GetObject("relaysingle_doorlock_close_lg"); }
		}

		internal static Bitmap relaysingle_doorlock_open_lg
		{
			get { return (Bitmap)s_manager.GetObject("relaysingle_doorlock_open_lg"); }
		}

		internal static Bitmap ico_sec_eme_panic
		{
			get { return (Bitmap)s_manager.GetObject("ico_sec_eme_panic"); }
		}
	}
}
