/*
 * Describes an agent that offers a menu entry: its text, the form it opens, and whether that form
 * is modeless.
 */
using System.Windows.Forms;

namespace Quasario.Designer.Interfaces
{
    public interface IMenuAgent
    {
        string MenuText
        {
            get;
        }

        Form MenuForm
        {
            get;
        }

        bool Modeless
        {
            get;
        }

    }
}
