/*
 * Public parameterless callback; subscribers receive no details and must read any changed state
 * themselves.
 */
namespace Quasario.Designer.Controls
{
	public delegate void TreeChangedEventHandler();
}
