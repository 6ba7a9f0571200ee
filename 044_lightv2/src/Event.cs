/*
 * Event codes numbered 1 to 11; no member has value zero, so default(Event) matches none of them.
 */
namespace light_v2
{
	public enum Event
	{
		PUSH_ONE = 1,
		RELEASE_ONE = 2,
		PUSH_TWO = 3,
		RELEASE_TWO = 4,
		LEVEL_CHANGED = 5,
		Online = 6,
		PresetLevel = 7,
		ClickRampRateUp = 8,
		ClickRampRateDown = 9,
		LIGHT_ON=10,
		LIGHT_OFF=11
	}
}
