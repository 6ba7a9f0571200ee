/*
 * Declares the enums and the delegate: capability names, connection identifiers with fixed numeric
 * values, event kinds numbered from one, a command code, and a callback signature that pairs an
 * event with a string value.
 */
using System;
using System.Xml.XPath;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace securitysystem_232_hai_omnipro2
{
    internal enum Capability
    {
        has_button_list,
        has_display_type
    }

    internal enum ControlConnection
    {
        RS_232 = 1
    }

    internal enum ProxyConnection
    {
        SECURITYSYSTEM = 5001
    }

    public enum Event
    {
        /// <summary>
        /// Later members count up by one from here, so Done is 11 and NumSensors is 14.
        /// </summary>
        NumZones = 1,
        DebugText,
        RecvError,
        SerialDebug,
        Display,
        AutoSetup,
        NumStats,
        RefreshTimerRate,
        ScaleChanged,
        MacroList,
        Done,
        ValidDummy,
        Model,
        NumSensors
    }

    public enum Command
    {
        BUTTON_PRESS = 0
    }

    public delegate void EventHandlerEvent(Event e, String val);
}
