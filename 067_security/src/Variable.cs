/*
 * Enum of variable identifiers, numbered from 1000 so they stay apart from the small codes in the
 * other enums.
 */
namespace security
{
    public enum Variable
    {
        HOME_STATE         = 1000,
        AWAY_STATE         = 1001,
        DISARMED_STATE     = 1002,
        ALARM_STATE        = 1003,
        DISPLAY_TEXT       = 1004,
        TROUBLE_TEXT       = 1005,
        IS_ACTIVE          = 1006,
        PARTITION_STATE    = 1007,
        DELAY_TIME_TOTAL   = 1008,
        /// <summary>
        /// Implicitly 1009; the later members count on from here up to FAILURE_REASON = 1013.
        /// </summary>
        DELAY_TIME_REMAINING,
        OPEN_ZONE_COUNT,
        ALARM_TYPE,
        ARMED_TYPE,
        FAILURE_REASON
    }
}
