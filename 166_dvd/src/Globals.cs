/*
 * Defines consecutive command codes from 0 for power, playback, navigation and keypad keys, plus
 * two power-state conditions.
 */
namespace dvd
{
    internal enum Command
    {
        ON              =  0,
        OFF				=  1,
		PLAY			=  2,
		STOP			=  3,
		PAUSE			=  4,
		SKIP_FWD		=  5,
		SKIP_REV		=  6,
		SCAN_FWD		=  7,
		SCAN_REV		=  8,
		OPEN_CLOSE		=  9,
		MENU			= 10,
		UP				= 11,
		DOWN			= 12,
		LEFT			= 13,
		RIGHT			= 14,
		ENTER			= 15,
		GO_TO_TRACK		= 16,
		/// <summary>
		/// The digits are contiguous, so digit d is NUMBER_0 + d; for example 3 gives 20.
		/// </summary>
		NUMBER_0		= 17,
		NUMBER_1		= 18,
		NUMBER_2		= 19,
		NUMBER_3		= 20,
		NUMBER_4		= 21,
		NUMBER_5		= 22,
		NUMBER_6		= 23,
		NUMBER_7		= 24,
		NUMBER_8		= 25,
		NUMBER_9		= 26,
		STAR			= 27,
		POUND			= 28,
        DASH            = 29,
    }

    internal enum Conditional
    {
        IS_ON		= 0,
        IS_OFF	    = 1,
    }
}
