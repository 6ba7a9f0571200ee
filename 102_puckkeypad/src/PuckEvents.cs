using Quasario.Common;

namespace puck_keypad
{
    /// <summary>
    /// Events that can be fired - corresponds to the Events of the node
    /// </summary>
    public enum PuckEvents
    {
        /// <summary>
        /// Press lifecycle events; click counts are reported as separate events.
        /// </summary>
        RELEASED,
        PRESSED,
        SINGLE_CLICK,
        DOUBLE_CLICK,
        TRIPLE_CLICK
    }
}
