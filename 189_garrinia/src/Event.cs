/*
 * Numbers button events from 1: button n pressed is 2n+1, released 2n+2.
 */
namespace garrinia {
	internal enum Event {
		PRESSED_0 = 1,
		RELEASED_0,
		PRESSED_1,
		RELEASED_1,
		PRESSED_2,
		RELEASED_2,
		PRESSED_3,
		RELEASED_3,
		PRESSED_4,
		RELEASED_4,
		PRESSED_5,
		RELEASED_5
	}
	public delegate void EventHandlerDisplayUpdate();
}
