// The fixed preset IDs and origins and the colour rate behaviours the light proxy's pages compare
// with the driver's values.
using Quasario.Designer.Interfaces;

namespace light_v2
{
    public partial class LightUtility
    {
        /// <summary>
        /// The "previous level" brightness on mode is the brightness preset PREVIOUS_ON.
        /// </summary>
        public const uint ON_MODE_PREVIOUS_TYPE = (uint)FixedPresetIDs.PREVIOUS_ON;

        /// <summary>
        /// The "previous on" colour on mode: the device's own colour preset 10.
        /// </summary>
        public const uint ON_MODE_PREVIOUS_LEVEL_ID = (uint)FixedPresetIDs.PREVIOUS_ON;
        public const PresetOrigin ON_MODE_PREVIOUS_LEVEL_ORIGIN = PresetOrigin.FACTORY;

        /// <summary>
        /// The device's own "On Color" and "Dim Color" presets (IDs 1 and 2, origin 1).
        /// </summary>
        public const uint COLOR_ON = (uint)FixedPresetIDs.ON;
        public const uint COLOR_DIM = (uint)FixedPresetIDs.OFF;
        public const PresetOrigin ON_MODE_PRESET_LUMINOUS_ORIGIN1 = PresetOrigin.FACTORY;

        /// <summary>
        /// The fade slot of a colour on mode that does not fade: ID 0, no origin.
        /// </summary>
        public const uint DEFAULT_ON_MODE_PRESET_ID = 0;
        public const PresetOrigin DEFAULT_ON_MODE_PRESET_ORIGIN = PresetOrigin.Unknown;

        /// <summary>
        /// LightColor.ColorRateBehavior (0 to 2): no colour rate, or the brightness rate serves
        /// colour too (2, a colour rate of its own, is ColorRateType.COLOR_RATE_UNIQUE).
        /// </summary>
        public const int RATE_BEHAVIOR_NONE = 0;
        public const int RATE_BEHAVIOR_FROM_BRIGHTNESS = 1;
    }

    /// <summary>
    /// The same colour rate behaviours by the names the commands page uses.
    /// </summary>
    public static class ColorRateType
    {
        public const int COLOR_RATE_LOCKED = LightUtility.RATE_BEHAVIOR_NONE;
        public const int COLOR_RATE_SHARED = LightUtility.RATE_BEHAVIOR_FROM_BRIGHTNESS;
        public const int COLOR_RATE_UNIQUE = 2;
    }

    /// <summary>
    /// The brightness preset ID the commands page sends for "previous level".
    /// </summary>
    public enum PresetID
    {
        PREVIOUS_ON = FixedPresetIDs.PREVIOUS_ON,
    }
}
