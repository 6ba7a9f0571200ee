using System;
using Quasario.Common.Driver.Lighting;

namespace valnelia
{
	#region Events
	/// <summary>
	/// A delegate used to signal a button press/release.
	/// </summary>
	public delegate void ButtonDelegate(int index);
	/// <summary>
	/// A delegate used to signal a rocker button press/release.
	/// </summary>
	public delegate void RockerButtonDelegate(int changed);
	/// <summary>
	/// A delegate used to signal a dimming mode change.
	/// </summary>
	public delegate void DimmingModeDelegate(DimmingModes value);
	/// <summary>
	/// A delegate used to signal an energy event.
	/// </summary>
	public delegate void EnergyDelegate(EnergyData data, int value);
	/// <summary>
	/// A delegate used to signal a fault event.
	/// </summary>
	public delegate void FaultDelegate(FaultConditions value);
	/// <summary>
	/// A delegate used to signal a miscellaneous event.
	/// </summary>
	public delegate void MiscDelegate();
	/// <summary>
	/// A delegate used to signal a network event.
	/// </summary>
	public delegate void NetworkDelegate(NetworkData data, string value);
	/// <summary>
	/// A delegate used to signal a rocker event.
	/// </summary>
	public delegate void RockerDelegate(RockerSetting setting, bool value);
	/// <summary>
	/// A delegate used to signal a switch leg mode change.
	/// </summary>
	public delegate void SwitchLegModeDelegate(SwitchLegModes value);
	/// <summary>
	/// A delegate used to signal a warning event.
	/// </summary>
	public delegate void WarningDelegate(WarningConditions value);
	#endregion
	#region Enumerations
	/// <summary>
	/// The various dimming modes supported by TRIAC dimmers.
	/// </summary>
	public enum DimmingModes
	{
		/// <summary>
		/// Automatically detect whether the load is a forward-phase or reverse-phase load by examining your wiring.
		/// </summary>
		AUTO_DETECT = 0,
		/// <summary>
		/// Assume it is a forward phase load, can force if needed.
		/// </summary>
		DETECT_FORWARD = 1,
		/// <summary>
		/// Assume it is a reverse phase load, can force if needed.
		/// </summary>
		DETECT_REVERSE = 2,
		/// <summary>
		/// Force this dimmer to behave as a forward-phase dimmer regardless of detection.
		/// </summary>
		FORCE_FORWARD_PHASE = 3,
		/// <summary>
		/// Force this dimmer to behave as a reverse-phase dimmer regardless of detection.
		/// </summary>
		FORCE_REVERSE_PHASE = 4
	}
	/// <summary>
	/// The various switch leg modes supported by dimmers.
	/// </summary>
	public enum SwitchLegModes
	{
		/// <summary>
		/// This dimmer is not being used in a switch leg configuration.
		/// </summary>
		NON_SWITCH_LEG = 0,
		/// <summary>
		/// This dimmer is being used in a switch leg configuration, always on and dimmable.
		/// </summary>
		SWITCH_LEG = 1
	}
	/// <summary>
	/// The various network information that can be requested from a compatible load controller.
	/// </summary>
	public enum NetworkData
	{
		/// <summary>
		/// Current firmware version of the load controller.
		/// </summary>
		FIRMWARE_VERSION = 0,
		/// <summary>
		/// Current firmware version of the auxiliary processor.
		/// </summary>
		AUX_FIRMWARE_VERSION = 1,
		/// <summary>
		/// Maximum addressable area.
		/// </summary>
		MAX_ADDRESS = 2
	}
	/// <summary>
	/// The various faults that can occur with a load controller that has gone in to shutdown mode.
	/// If multiple faults occur, this value will be OR'd with the faults that have occurred.
	/// </summary>
	[Flags]
	public enum FaultConditions
	{
		/// <summary>
		/// No fault that has forced a shutdown has occurred.
		/// </summary>
		OK = 0x00,
		/// <summary>
		/// A short circuit has been detected.
		/// </summary>
		ShortCircuit = 0x01,
		/// <summary>
		/// An over wattage condition has been detected.
		/// </summary>
		OverWattage = 0x02,
		/// <summary>
		/// The unit has overheated.
		/// </summary>
		OverTemperature = 0x04,
		/// <summary>
		/// The unit has had a mosfet failure.
		/// </summary>
		MosfetFailure = 0x08
	}
	/// <summary>
	/// The various warnings that can occur with a load controller.
	/// </summary>
	public enum WarningConditions
	{
		/// <summary>
		/// No warning has occurred.
		/// </summary>
		OK = 0x00,
		/// <summary>
		/// A load is not connected to the output.
		/// </summary>
		NoLoad = 0x01,
		/// <summary>
		/// Found a variance in medium current, but failed to properly initialize the zero cross circuit.  Zero cross based features will not work.
		/// </summary>
		ZeroCrossFailedInitialization = 0x02
	}
	/// <summary>
	/// The various load curve types that an LED driver can use.
	/// </summary>
	public enum LoadTypes
	{
		/// <summary>
		/// A regular 0-10V load that ramps 0-100%.
		/// </summary>
		REGULAR_0_10V,
		/// <summary>
		/// A regular 1-10V load that ramps 0-100%.
		/// </summary>
		REGULAR_1_10V,
		/// <summary>
		/// An inverted load that ramps 0-100%.
		/// </summary>
		INVERTED_0_10V,
		/// <summary>
		/// An inverted load that ramps 0-100% starting with 1V.
		/// </summary>
		INVERTED_1_10V
	}
	/// <summary>
	/// Different LED mode behaviors for rocker based devices.
	/// </summary>
	public enum LEDBehaviors
	{
		/// <summary>
		/// The LED should follow its associated bound device.
		/// </summary>
		FOLLOW_BOUND_DEV = 0,
		/// <summary>
		/// The LED should follow the behavior of its actual load.
		/// </summary>
		FOLLOW_LOAD = 1,
		/// <summary>
		/// The LED should only be on when the rocker is pressed.
		/// </summary>
		PUSH_RELEASE = 2,
		/// <summary>
		/// The LED should be programmed by a program.
		/// </summary>
		PROGRAMMED = 10
	}
	/// <summary>
	/// Settings available for rocker based devices.
	/// </summary>
	public enum RockerSetting
	{
		/// <summary>
		/// Set whether the rocker actually controls its load or if the load is controlled from an external control system.
		/// </summary>
		CONTROL_LOAD = 0,
		/// <summary>
		/// Set whether the LED follow the load or not.
		/// </summary>
		LED_FOLLOW_LOAD = 1,
		/// <summary>
		/// Set whether the rocker should be a single button switch or a rocker.
		/// </summary>
		USE_AS_ROCKER = 2
	}
	/// <summary>
	/// Engraving language text for keypad based devices.
	/// </summary>
	public enum EngravingLanguage
	{
		/// <summary>
		/// The unknown language off of keypad based devices.
		/// </summary>
		Unknown = 0,
		/// <summary>
		/// Engravings in English.
		/// </summary>
		English = 1,
		/// <summary>
		/// Engravings in Chinese.
		/// </summary>
		Chinese = 2,
	}
	#endregion
}
