// Stand-in for the part's generated resource class (its .resx is not in the repository): the
// images the driver names, loaded from blank placeholders embedded under res/.
using System.Drawing;

namespace fentato.Properties
{
    internal static class Resources
    {
        /// <summary>
        /// The picture of the CA-1's back for the Identify page; a new bitmap on every read.
        /// </summary>
        internal static Bitmap CA_1_ID
        {
            get { return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("fentato.res.CA_1_ID.png")); }
        }
    }
}
