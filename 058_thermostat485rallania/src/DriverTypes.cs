/*
 * Declares the callback signatures the driver raises toward its properties panel, plus numeric
 * codes for connections and for the events passed through EventHandlerEvent.
 */
namespace thermostat_485_rallania
{
    public delegate void NumStatsChangedHandler(int m_numstats);
    public delegate void ScaleChangedHandler(string m_scale);
    public delegate void EventHandlerEvent(Event e, string val);

    enum ControlConnection
    {
        RS_485 = 1,
    }

    enum ProxyConnection
    {
        THERMOSTAT_PROXY = 5001
    }

    public enum Event
    {
        RecvError = 1,
        SerialDebug = 2,
        DebugText = 3,
    }
}
