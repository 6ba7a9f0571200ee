/*
 * Event kinds, numbered from 1, plus a delegate passing a value.
 */
namespace securitysystem_232_dsc_powerit100
{
	public enum Event
	{
		NumZones = 1,
		DebugText,
		RecvError,
		SerialDebug,
		Display,
		AutoSetup,
		DefPartition
	}

	public delegate void EventHandlerEvent(Event e, string val);
}
