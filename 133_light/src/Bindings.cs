/*
 * Declares the delegates and enumerations shared by the light driver and its controls. IconControl
 * and PropertiesControl subscribe EventHandlerEvent handlers to driver events, and
 * PropertiesControl answers GetPropertiesEventHandler requests.
 */
namespace light {
	public delegate void EventHandlerEvent( Event e, int val );
	internal delegate string GetPropertiesEventHandler();
	public enum Command {
		ON,
		OFF,
		SET_LEVEL,
		RAMP_TO_LEVEL,
		TOGGLE,
		SET_ALL_LED,
		SET_TOP_LED_ON,
		SET_TOP_LED_OFF,
		SET_BOTTOM_LED_ON,
		SET_BOTTOM_LED_OFF,
		PUSH_TOP_BUTTON,
		RELEASE_TOP_BUTTON,
		CLICK_TOP_BUTTON,
		PUSH_BOTTOM_BUTTON,
		RELEASE_BOTTOM_BUTTON,
		CLICK_BOTTOM_BUTTON,
		PUSH_TOGGLE_BUTTON,
		RELEASE_TOGGLE_BUTTON,
		CLICK_TOGGLE_BUTTON,
	};
	
	enum LedColor {
		top_on,
		top_off,
		bottom_on,
		bottom_off,
		all
	};

	/// <summary>
	/// Numbering starts at 1, so RELEASE_ONE is 2 and LEVEL_CHANGED is 5. No member has the value
	/// 0.
	/// </summary>
	public enum Event {
		PUSH_ONE = 1,
		RELEASE_ONE,
		PUSH_TWO,
		RELEASE_TWO,
		LEVEL_CHANGED,
		Online,
		PresetLevel,
		ClickRampRateUp,
		ClickRampRateDown,
	};

	enum Conditional {
		ON,
		OFF,
		LEVEL
	}
}
