using System;

namespace Quasario.Designer.Programming
{
	// the various possible states for the control
	// note: not all combinations of these states are allowed
	[System.Flags]
	public enum ProgrammingControlButtonState
	{
		NONE = 0,
		DELAY = 0x1,
		BREAK = 0x2,
		STOP = 0x4,
		ELSE = 0x8,
		ELSE_IF = 0x10,
		COMMENT = 0x20,
		AND = 0x40,
		OR = 0x80,
		/// <summary>
		/// Sets all eight flags at once; NONE clears every flag.
		/// </summary>
		ALL_ITEMS = 0xFF
	}
}
