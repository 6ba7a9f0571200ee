/*
 * Lists ten commands, each valued by its zero-based declaration position.
 */
namespace garrinia {
	internal enum Command {
		SET_LED_COLOR,
		SET_LED_STATE,
		DO_PUSH,
		DO_RELEASE,
		DO_CLICK,
		SET_ALL_LED_COLOR,
		SET_ALL_LED_OFF_COLOR,
		SET_ALL_LED_ON_COLOR,
		SET_LED_ON,
		SET_LED_OFF
	}
}
