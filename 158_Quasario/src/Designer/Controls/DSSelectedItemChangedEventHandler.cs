/*
 * Callback signature that hands each subscriber a single SystemItem and expects no return value.
 */
using Quasario.Client;

namespace Quasario.Designer.Controls
{
	public delegate void SelectedItemChangedEventHandler(SystemItem item);
}
