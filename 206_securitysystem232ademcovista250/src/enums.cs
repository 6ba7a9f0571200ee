/*
 * Declares the enumerations and event delegate shared across this namespace, with no logic of its
 * own.
 */
namespace securitysystem_232_ademco_vista250
{
    enum Capability
    {
        has_button_list,
        has_display_type
    };

    enum ControlConnection
    {
        RS_232 = 1
    };

    public enum Event
    {
        /// <summary>
        /// NumZones is pinned to 1, so the members after it count upward from 2 through 7.
        /// </summary>
        NumZones = 1,
        DebugText,
        RecvError,
        SerialDebug,
        Display,
        AutoSetup,
        UserNumber
    };


    public delegate void EventHandlerEvent(Event e, string val);
    
    enum ProxyConnection
    {
        SECURITYSYSTEM = 5001,

    }
}
