/*
 * Contract for a yes/no validity check given an owner window.
 */
using System.Windows.Forms;

namespace Quasario.RemoteAccess
{
    public interface IValidator
    {
        bool IsValid(IWin32Window owner);
    }
}
