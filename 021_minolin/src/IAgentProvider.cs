/*
 * Declares what an agent provider exposes: a readable and writable value for each access option,
 * mostly strings, with booleans for AgentEnabled and HideDigits and an integer for
 * LockScreenTimeout. It also declares a way to list users and switch the selected one.
 */
using System.Collections.Generic;

namespace minolin
{
    /// <summary>
    /// The controller layer of this MVC driver
    /// </summary>
    public interface IAgentProvider
    {
        bool AgentEnabled { get; set; }
        string BackButton { get; set; }
        /// <summary>
        /// Changes the current selected user
        /// </summary>
        void ChangeSelectedUser(string user);
        string CurrentCode { get; set; }
        string EditLightingScenes { get; set; }
        string ExperienceMenu { get; set; }
        string Favorites { get; set; }
        /// <summary>
        /// Returns the users as a generic List, which is why System.Collections.Generic is
        /// imported.
        /// </summary>
        List<string> GetUsers();
        bool HideDigits { get; set; }
        string Home { get; set; }
        string Intercom { get; set; }
        string LockScreen { get; set; }
        int LockScreenTimeout { get; set; }
        string MediaSessions { get; set; }
        string MediaSharing { get; set; }
        string RoomAllOptions { get; set; }
        string RoomSelector { get; set; }
        string Settings { get; set; }
        string ThermostatPresets { get; set; }
        string ThermostatSchedule { get; set; }
    }
}
