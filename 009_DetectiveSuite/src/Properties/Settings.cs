// Written for the detective suite from its callers (ChooseDirector): the user's settings.
using System.Collections.Specialized;
using System.Configuration;

namespace DetectiveSuite.Properties
{
    /// <summary>
    /// The suite's user settings: the Directors the user entered by hand, as two lists of the
    /// same length (the names and, at the same index, the IP addresses).
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [UserScopedSetting]
        public StringCollection DirectorsHostname
        {
            get
            {
                return (StringCollection)this["DirectorsHostname"];
            }
            set
            {
                this["DirectorsHostname"] = value;
            }
        }

        [UserScopedSetting]
        public StringCollection DirectorsIP
        {
            get
            {
                return (StringCollection)this["DirectorsIP"];
            }
            set
            {
                this["DirectorsIP"] = value;
            }
        }
    }
}
