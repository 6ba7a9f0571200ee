/*
 * Callback carrying two independent flags, one for showing events and one for showing actions.
 */
namespace Quasario.Designer.Controls
{
	public delegate void ShowEventsHandler( bool showEvents, bool showActions );
}
