using System;
using Quasario.Common;
using System.Windows.Forms;
using Quasario.Designer.Interfaces;
using Quasario.Designer.Controls;

namespace quarania
{
    public enum NetworkData
    {
        FIRMWARE_VERSION = 0,
        AUX_FIRMWARE_VERSION,
        /// <summary>
        /// MAX_ADDRESS follows the real entries, so its value (2) is the count of them; new data
        /// belongs above it.
        /// </summary>
        MAX_ADDRESS
    };

    /// <summary>
    /// Emitted any time network data on the modlet changes.
    /// </summary>
    /// <param name="data">Which datum is being emitted</param>
    /// <param name="value">The value of the datum</param>
    public delegate void NetworkDelegate(NetworkData data, string value);

    /// <summary>
    /// What language is engraved on the device
    /// </summary>
    public enum EngravingLanguage
    {
        Unknown = 0,
        English,
        Chinese
    };

    /// <summary>
    /// Switch Leg Modes
    /// </summary>
    public enum SwitchLegModes
    {
        NON_SWITCH_LEG = 0,
        SWITCH_LEG
    };

    /// <summary>
    /// Emitted when the switch leg mode changes
    /// </summary>
    /// <param name="value">The new switch leg mode</param>
    public delegate void SwitchLegModeDelegate(SwitchLegModes value);

    /// <summary>
    /// Abilities to control aspects of the rocker button(s), or of the device in general
    /// </summary>
    public enum RockerSetting
    {
        CONTROL_LOAD = 0,
        LED_FOLLOW_LOAD,
        USE_AS_ROCKER
    }

    /// <summary>
    /// Emitted when a setting to control aspects of the rocker button(s) or of the device changes
    /// </summary>
    /// <param name="setting">Indicates which setting changed</param>
    /// <param name="value">True if the corresponding requested-state is achieved, false otherwise</param>
    public delegate void RockerDelegate(RockerSetting setting, bool value);

    /// <summary>
    /// Dimming Modes
    /// </summary>
    public enum DimmingModes
    {
        AUTO_DETECT = 0,
        DETECT_FORWARD,
        DETECT_REVERSE,
        FORCE_FORWARD_PHASE,
        FORCE_REVERSE_PHASE,
        // Asks the dimmer to sense the load again; the driver resends it even when unchanged.
        FORCE_AUTOMATIC_SENSE
    };

    /// <summary>
    /// Emitted when the dimming mode changes, carrying the new mode.
    /// </summary>
    public delegate void DimmingModeDelegate(DimmingModes value);

    /// <summary>
    /// Behaviors of the LED strip
    /// </summary>
    public enum LEDBehaviors
    {
        FOLLOW_BOUND_DEV = 0,
        FOLLOW_LOAD,
        PUSH_RELEASE,
        /// <summary>
        /// Value jumps to 10, so the members are not contiguous; code that treats these values as a
        /// zero-based range or array index will not cover PROGRAMMED.
        /// </summary>
        PROGRAMMED = 10
    };

    /// <summary>
    /// Fault conditions of the modlet firmware. Values may be combined, in case more than one fault condition applies, and will be sent together.
    /// </summary>
    [Flags]
    public enum FaultConditions
    {
        /// <summary>
        /// OK is zero, so test for a specific fault with HasFlag or a mask, since HasFlag(OK) is
        /// true for every value.
        /// </summary>
        OK = 0,
        /// <summary>
        /// Each flag is a distinct bit so several faults can be OR-ed into one value; a new fault
        /// needs the next power of two (16) to stay separable.
        /// </summary>
        ShortCircuit = 1,
        OverWattage = 2,
        OverTemperature = 4,
        MosfetFailure = 8,
    };

    /// <summary>
    /// Emitted when one or more fault conditions in the firmware occurs, and the dimmer has been shut down (requiring reset by error correcting).
    /// </summary>
    /// <param name="value">The currently-known fault conditions that occurred.</param>
    public delegate void FaultDelegate(FaultConditions value);

    /// <summary>
    /// Emitted when a physical rocker button is pressed (or otherwise manipulated)
    /// </summary>
    /// <param name="changed">The index of the rocker button that changed</param>
    public delegate void RockerButtonDelegate(int changed);

    /// <summary>
    /// Load Types
    /// </summary>
    public enum LoadTypes
    {
        /// <summary>
        /// The numbers in each name give the control-voltage range; INVERTED members name the
        /// opposite sense of the REGULAR ones.
        /// </summary>
        REGULAR_0_10V = 0,
        REGULAR_1_10V,
        INVERTED_0_10V,
        INVERTED_1_10V
    };

    /// <summary>
    /// Reports a button by its index, in the same way RockerButtonDelegate reports a rocker.
    /// </summary>
    public delegate void ButtonDelegate(int index);

    /// <summary>
    /// Takes no arguments, so a handler learns nothing from the call beyond the fact that it was
    /// raised.
    /// </summary>
    public delegate void MiscDelegate();
}
