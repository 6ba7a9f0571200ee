/*
 * Public callback signature with no parameters and no return value, so subscribers get no details
 * of what changed.
 */
using Quasario.Client;

namespace Quasario.Designer.Controls
{
	public delegate void RefreshListHandler();
}
