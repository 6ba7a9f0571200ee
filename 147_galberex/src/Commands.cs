// The id the push notification agent's template commands carry (NavigationControl's ADD_TEMPLATE
// and DELETE_TEMPLATE).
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
