// Written for this part: the command ids the keypad's Commands page gives the commands it builds
// (CommandsControl.cs); the ids go into each DriverCommand.
namespace garrinia {
	internal enum DRIVER_COMMAND {
		PRESS,
		RELEASE,
		LedSmart,
		LedSmartColor,
		LedSetOnColorOne,
		LedSetOffColorOne,
		LedSetOnColorAll,
		LedSetOffColorAll,
		LedSmartColorAll
	}
}
