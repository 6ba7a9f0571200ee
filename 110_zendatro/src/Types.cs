// The names CommandsControl and EventsControl give the kind of the command they build and the event
// they report.
using Quasario.Common.Driver;

namespace zendatro
{
    /// <summary>
    /// SEND_EMAIL is a plain command with static parameters.
    /// </summary>
    internal static class CommandType
    {
        internal const DriverCommandTypes Static = DriverCommandTypes.ACTION;
    }

    /// <summary>
    /// The agent's one event (Agent.GetEvents: 0x0001, "emailEvent").
    /// </summary>
    internal static class EventType
    {
        internal const int Named = 0x0001;
    }
}
