/*
 * Supplies the options a view can offer for each access setting, so the view can fill its choices
 * and then hand the chosen shared Option instance back to the presenter's SaveSetting.
 */
namespace minolin
{
    public static class Extensions
    {
        /// <summary>
        /// Takes an <see cref="AccessSettings"/> and determines which <see cref="AccessOptions.Option"/> list should be used for its data source.
        /// </summary>
        public static AccessOptions.Option[] DataSource(this AccessSettings setting)
        {
            // The lists follow the agent's setting objects: two-option settings get Unlocked and
            // Locked, three-option settings add Hidden, and LockScreen gets the Auto and Manual
            // display modes the presenter translates. A new array is built on each call, and a
            // setting not listed here gets Unlocked alone.
            switch(setting)
            {
                case AccessSettings.AgentEnabled:
                case AccessSettings.HideDigits:
                    return new AccessOptions.Option[] { AccessOptions.Enabled, AccessOptions.Disabled };
                case AccessSettings.BackButton:
                case AccessSettings.ExperienceMenu:
                case AccessSettings.Home:
                case AccessSettings.Intercom:
                case AccessSettings.Settings:
                    return new AccessOptions.Option[] { AccessOptions.Unlocked, AccessOptions.Locked };
                case AccessSettings.EditLightingScenes:
                case AccessSettings.Favorites:
                case AccessSettings.MediaSessions:
                case AccessSettings.MediaSharing:
                case AccessSettings.RoomAllOptions:
                case AccessSettings.RoomSelector:
                case AccessSettings.ThermostatPresets:
                case AccessSettings.ThermostatSchedule:
                    return new AccessOptions.Option[] { AccessOptions.Unlocked, AccessOptions.Locked, AccessOptions.Hidden };
                case AccessSettings.LockScreen:
                    return new AccessOptions.Option[] { AccessOptions.Unlocked, AccessOptions.Auto, AccessOptions.Manual };
                default:
                    return new AccessOptions.Option[] { AccessOptions.Unlocked };
            }
        }
    }
}
