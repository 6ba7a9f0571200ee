/*
 * Lists nineteen access settings as enum values; their order fixes the default integers, from 0
 * for AgentEnabled to 18 for ThermostatSchedule.
 */
namespace minolin
{
    public enum AccessSettings
    {
        AgentEnabled,
        BackButton,
        Code,
        EditLightingScenes,
        ExperienceMenu,
        Favorites,
        HideDigits,
        Home,
        Intercom,
        LockScreen,
        LockScreenTimeout,
        MediaSessions,
        MediaSharing,
        RoomAllOptions,
        RoomSelector,
        SelectedUser,
        Settings,
        ThermostatPresets,
        ThermostatSchedule
    }
}
