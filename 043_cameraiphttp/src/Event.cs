// Missing from the part, written from its callers: what the camera driver tells its pages
// (Driver.OnEvent) and the handler type of that event. Driver.cs named them
// Quasario.Common.EventHandlerEvent and ProtocolBase.Event, while its pages name them plainly in
// this namespace; they live here, as other drivers keep their own (a nested Event in ProtocolBase
// would hide the Event enums of every driver built on it).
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
