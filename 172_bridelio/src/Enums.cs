/*
 * Fixed numeric codes for a connection type, properties and a variable.
 */
namespace bridelio
{
    enum ControlConnection
    {
        CONTACT_SENSOR = 1,
    }

    enum Property
    {
        InvertSensor = 0,
        /// <summary>
        /// Takes 1 implicitly, so DebounceType is 2.
        /// </summary>
        Debouncetime,
        DebounceType
    }

    enum Variable
    {
        CONTACT_STATE = 1000
    }
}
