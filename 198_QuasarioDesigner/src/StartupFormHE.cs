using System.Drawing;
using System.Windows.Forms;

namespace Quasario.Designer
{
    /// <summary>
    /// The startup form of the Home Edition: the same choices, with the Home Edition's picture
    /// and wording.
    /// </summary>
    public class StartupFormHE : StartupForm
    {
        protected override Image HeaderImage
        {
            get { return Properties.Resources.about_he; }
        }

        protected override string HeadingText
        {
            get { return string.Format("Welcome to {0}. Connect to your home's Director to see and change your system.", Application.ProductName); }
        }
    }
}
