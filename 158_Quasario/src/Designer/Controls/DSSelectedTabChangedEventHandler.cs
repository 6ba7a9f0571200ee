/*
 * Callback signature that passes a Windows Forms TabPage to each subscriber.
 */
using System.Windows.Forms;

namespace Quasario.Designer.Controls
{
	public delegate void SelectedTabChangedEventHandler(TabPage tab);
}
