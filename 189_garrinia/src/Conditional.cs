/*
 * Four conditional kinds, valued 0 to 3 by declaration order.
 */
namespace garrinia {
	internal enum Conditional {
		LED_STATE_ON,
		LED_STATE_OFF,
		LED_COLOR_EQ,
		LED_COLOR_NEQ
	}
}
