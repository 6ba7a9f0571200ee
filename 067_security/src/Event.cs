/*
 * Enum of event codes, starting at 1 with no zero member.
 */
namespace security
{
    public enum Event
    {
        HOME                  = 1,
        AWAY                  = 2,
        ALARM                 = 3,
        ALARM_CLEAR           = 4,
        TROUBLE               = 5,
        DISARMED              = 6,
        ARMED                 = 7,
        /// <summary>
        /// Unnumbered members continue from ARMED = 7, so this is 8 and ARM_STATUS_CHANGED ends at
        /// 12.
        /// </summary>
        PARTITION_STATE_CHANGED,
        ARM_FAILED,
        DISARM_FAILED,
        EMERGENCY_TRIGGERED,
        ARM_STATUS_CHANGED
    }
}
