/*
 * Declares the connection ids, capability flags, event kinds and callback signature that the
 * driver and its properties control share.
 */
namespace securitysystem_232_dsc_maxsys
{
	internal enum Capability
	{
		has_button_list = 0,
		has_display_type = 1
	};

	internal enum ProxyConnection
	{
		SECURITYSYSTEM = 5001
	};

	internal enum ControlConnection
	{
		RS_232 = 1
	};

	public enum Event
	{
		NumZones = 1,
		DebugText,
		RecvError,
		SerialDebug,
        Display
	};

	public delegate void EventHandlerEvent(Event e, string val);
}
