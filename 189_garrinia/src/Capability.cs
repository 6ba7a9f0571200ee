/*
 * Declares two capability keys, valued 0 and 1 by declaration order.
 */
namespace garrinia {
	internal enum Capability {
		does_management,
		button_count
	}
}
