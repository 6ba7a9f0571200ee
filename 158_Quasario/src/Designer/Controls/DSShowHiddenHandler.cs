/*
 * Callback carrying a single boolean flag to each subscriber.
 */
namespace Quasario.Designer.Controls
{
	public delegate void ShowHiddenHandler( bool b );
}
