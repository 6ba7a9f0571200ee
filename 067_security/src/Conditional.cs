/*
 * Enum of states that can be tested, such as home, away, alarm, entry or exit delay, and current
 * or previous arm status.
 */
namespace security
{
    public enum Conditional
    {
        IS_HOME              = 0,
        IS_AWAY              = 1,
        IS_DISARMED          = 2,
        IS_ALARM             = 3,
        IS_ARMED             = 4,

        IS_IN_EXIT_DELAY     = 5,
        IS_IN_ENTRY_DELAY    = 6,

        CURRENT_ARM_STATUS   = 7,
        PREVIOUS_ARM_STATUS  = 8
    }
}
