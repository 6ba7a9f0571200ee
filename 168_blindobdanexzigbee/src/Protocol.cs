/*
 * Shade commands, event ids and motor types. Command names reach the COMMAND parameter as text
 * through ToString.
 */
namespace blind_obdanex_zigbee
{
    enum Command
    {
        UP,
        DOWN,
        STOP,
        PRESET,
        POSITION
    }

    public delegate void StatusChangedHandler(bool Contact1, bool Contact2, bool Contact3, string Temperature0, string Temperature1);

    enum EventOffset
    {
        EVENT_ID_BATTERY_LOW, // 0
        EVENT_ID_BATTERY_CRITICAL, // 1
        /// <summary>
        /// The explicit values leave 2 to 9 unnamed.
        /// </summary>
        EVENT_ID_BATTERY_LOW_PIR = 10, // 10
        EVENT_ID_BATTERY_CRITICAL_PIR = 11 // 11
    }

    public enum MotorTypes
    {
        MOTOR_UNKNOWN,
        MOTOR_IQMLC,
        MOTOR_WHISPERTRACK,
        MOTOR_SOMFY
    }

}
