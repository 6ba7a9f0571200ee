/*
 * Contract for yes/no questions and messages shown over an owner window.
 */
using System.Windows.Forms;

namespace Quasario.RemoteAccess
{
    public interface IUserInteraction
    {
        IWin32Window Owner { get; set; }

        bool Ask(string message, string caption);
        void Tell(string message, string caption);
    }
}
