// What the camera driver tells its pages (Driver.OnEvent) and the handler type of that event. They
// live in this namespace, as other drivers keep their own (a nested Event in ProtocolBase would
// hide the Event enums of every driver built on it).
namespace camera_ip_http
{
	public enum Event
	{
		DebugText,
		RecvError,
		NewSnap,
		CaptureChanged,
		BasicAuthChanged,
		HostPortChanged,
		SerialDebug,
		CommandList
	}

	public delegate void EventHandlerEvent(Event e, string val);
}
