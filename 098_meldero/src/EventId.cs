// The IDs of the shortcut button's events, the same numbers as Event.SHORTCUT_PRESSED and
// Event.SHORTCUT_RELEASED.
namespace meldero
{
	enum EventId
	{
		SHORTCUT = Event.SHORTCUT_PRESSED,
		SHORTCUTRELEASE = Event.SHORTCUT_RELEASED
	}
}
