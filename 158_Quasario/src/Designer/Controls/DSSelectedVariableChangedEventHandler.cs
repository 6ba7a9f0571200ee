/*
 * Callback signature that passes one Variable from Quasario.Client to each subscriber.
 */
using Quasario.Client;

namespace Quasario.Designer.Controls
{
	public delegate void SelectedVariableChangedEventHandler(Variable variable);
}
