/*
 * Declares shared enums plus two delegate types: one notified with a changed Property value, one
 * receiving a DriverCommand from a controller.
 */
using Quasario.Common.Driver;
using Quasario.Common;

namespace av_gen
{
	#region Properties

	public enum Property
	{
		up_down_swap,
		custom_programming
	}

	#endregion

	#region Commands

	/// <summary>
	/// Without an access modifier this enum is internal to the assembly.
	/// </summary>
	enum Command
	{
		EMIT_CODE,
		EMIT_MACRO
	}

	#endregion

	#region Custom Events

	public delegate void EventHandlerProperty(Property prop);

	#endregion
}

namespace av_gen.Wizard
{
	#region Event Handlers

	public delegate void CommandFromControllerEventHandler( DriverCommand command );

	#endregion
}
