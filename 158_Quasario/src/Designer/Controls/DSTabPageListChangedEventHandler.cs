/*
 * Parameterless callback with no access modifier, so it defaults to internal visibility within the
 * assembly.
 */
using System.Windows.Forms;

namespace Quasario.Designer.Controls
{
    delegate void TabPageListChangedEventHandler();
}
