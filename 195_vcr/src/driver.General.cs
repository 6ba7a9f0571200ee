/*
 * Declares the callback signatures the driver uses; IconControl subscribes to the parameterless
 * power-change one.
 */
using Quasario.Common.Driver;

namespace vcr
{
	public delegate void EventHandlerPowerChanged();
	public delegate void EventHandlerInputListChanged();
	public delegate void EventHandlerInputChanged( int input );
	public delegate void EventUpDownChanged( bool state );
	public delegate void EventDiscreteInputChanged( bool state );
}
