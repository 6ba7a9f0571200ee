/*
 * Defines a callback that reports one setting from the enum below with an untyped Object value.
 */
using System;

namespace avswitch_ip_quasario
{
    public delegate void EventHandlerProperty(Property prop, Object val);

    public enum Property
    {
        input,
        input_gain,

        volume,
        balance,
        bass,
        treble,

        network,
        none
    }
}
