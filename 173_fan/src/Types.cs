/*
 * Fan command, condition and event codes; events start at 101, so Event.OFF is 102.
 */
namespace fan
{
     enum Command { ON, OFF, TOGGLE, DESIGNATE_PRESET, SET_SPEED, CYCLE_SPEED_UP, CYCLE_SPEED_DOWN, SET_DIRECTION, TOGGLE_DIRECTION }
     enum Conditional { IS_ON, IS_OFF, CURRENT_SPEED, IS_REVERSED }
     enum Event { ON = 101, OFF, SPEED_CHANGED, DIRECTION_CHANGED }
}
