/*
 * Callback signature that pairs an Event code with an integer value passed alongside it.
 */
namespace light_v2
{
	public delegate void EventHandlerEvent(Event e, int val);
}
