/*
 * Numeric codes for relay states, relay events, commands and conditionals; only RelayState is
 * public.
 */
using Quasario.Common.Driver;
using Quasario.Designer.Controls;
using System.Timers;

namespace talvonor
{
    public enum RelayState
    {
        OPENED = 1,
        CLOSED = 2
    }
    enum Event
    {
        RELAY_OPENED = 1,
        RELAY_CLOSED = 2
    }
    enum Command
    {
        OPEN = 0,
        CLOSE = 1,
        TOGGLE = 2
    }
    enum Conditional
    {
        IS_OPEN = 0,
        IS_CLOSED = 1,
        IS_VERIFIED = 2
    }
}
