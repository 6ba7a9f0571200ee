/*
 * Numeric codes for contact states, events and checkable conditions.
 */
namespace bridelio{
	public enum ContactState{
		OPENED = 1,
		CLOSED = 2
	}

	internal enum Event{
		OPENED = 1,
		CLOSED = 2
	}

	internal enum Conditional{
		IS_OPEN = 0,
		IS_CLOSED = 1,
		IS_VERIFIED = 2
	}
}
