/*
 * Defines one shared Option instance per access mode string and maps a raw driver string back to
 * its instance. Option has no equality override, so code elsewhere compares options with ==, which
 * matches by reference; that works because GetOptionForValue hands back these same static objects
 * rather than building new ones.
 */
namespace minolin
{
    /// <summary>
    /// Collection of static options used to compare and control the different modes
    /// for the access settings. 
    /// </summary>
    public struct AccessOptions
    {
        /// <summary>
        /// Wraps one mode string, which cannot change after construction because the setter is
        /// private.
        /// </summary>
        public class Option
        {
            public string Value { get; private set; }

            public Option(string value)
            {
                Value = value;
            }
        }

        public static Option Auto = new Option("Auto");
        public static Option Disabled = new Option("Disabled");
        public static Option Enabled = new Option("Enabled");
        public static Option Hidden = new Option("Hidden");
        public static Option Locked = new Option("Locked");
        public static Option Manual = new Option("Manual");
        public static Option PrimaryUser = new Option("primaryuser");
        public static Option Unlocked = new Option("Unlocked");

        /// <summary>
        /// Returns an <see cref="Option"/> based on its value.
        /// </summary>
        public static Option GetOptionForValue(string value)
        {
            // Unmatched input falls back to Unlocked, including null or a case variant such as
            // "locked", since string == compares by value and is case-sensitive.
            Option outOption = Unlocked;

            if (value == Enabled.Value)
            {
                outOption = Enabled;
            }
            else if (value == Disabled.Value)
            {
                outOption = Disabled;
            }
            else if (value == Auto.Value)
            {
                outOption = Auto;
            }
            else if (value == Hidden.Value)
            {
                outOption = Hidden;
            }
            else if (value == Locked.Value)
            {
                outOption = Locked;
            }
            else if (value == Manual.Value)
            {
                outOption = Manual;
            }
            else if (value == PrimaryUser.Value)
            {
                outOption = PrimaryUser;
            }

            return outOption;
        }
    }
}
