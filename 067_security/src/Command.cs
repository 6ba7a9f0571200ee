/*
 * Enum of command codes, numbered 0 through 8, for buttons, arming, emergencies, functions, zone
 * bypass, user codes, additional information and cancelling arming.
 */
namespace security
{
    public enum Command
    {
        BUTTON_PRESS       = 0,

        PARTITION_ARM      = 1,
        PARTITION_DISARM   = 2,

        EXECUTE_EMERGENCY  = 3,
        EXECUTE_FUNCTION   = 4,
        BYPASS_ZONE        = 5,

        SEND_USER_CODE     = 6,
        ADDITIONAL_INFO    = 7,
        ARM_CANCEL         = 8
    }
}
