// Missing piece of the push notification agent, written from its callers (NavigationControl's
// ADD_TEMPLATE and DELETE_TEMPLATE): the id its template commands carry.
namespace galberex
{
    internal static class Commands
    {
        /// <summary>
        /// The commands the agent's driver runs in its Lua code; like the agent's other commands
        /// (SEND_NOTIFICATION) they carry id 0.
        /// </summary>
        public const int ExecuteLUA = 0;
    }
}
