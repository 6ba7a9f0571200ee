/*
 * Declares what a view receives for display: an AccessOptions.Option for each access toggle,
 * strings for the current and working codes, and an integer lock screen timeout.
 */
namespace minolin
{
    /// <summary>
    /// The view layer of this MVC driver
    /// </summary>
    public interface IAgentView
    {
        /// <summary>
        /// Every member is setter-only, so a view cannot be read back and current values must be
        /// kept by whoever sets them.
        /// </summary>
        AccessOptions.Option AgentEnabled { set; }
        AccessOptions.Option BackButton { set; }
        string CurrentCode { set; }
        AccessOptions.Option EditLightingScenes { set; }
        AccessOptions.Option ExperienceMenu { set; }
        AccessOptions.Option Favorites { set; }
        AccessOptions.Option HideDigits { set; }
        AccessOptions.Option Home { set; }
        AccessOptions.Option Intercom { set; }
        AccessOptions.Option LockScreen { set; }
        int LockScreenTimeout { set; }
        AccessOptions.Option MediaSessions { set; }
        AccessOptions.Option MediaSharing { set; }
        AccessOptions.Option RoomAllOption { set; }
        AccessOptions.Option RoomSelector { set; }
        AccessOptions.Option Settings { set; }
        AccessOptions.Option ThermostatPresets { set; }
        AccessOptions.Option ThermostatSchedule { set; }
        string WorkingCode { set; }
    }
}
