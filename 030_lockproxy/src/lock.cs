/*
 * Declares three enums of lock codes whose numbers differ per type: Conditional's IS_LOCKED is 0
 * but LockStatus.LOCKED is 1.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;

namespace lock_proxy 
{
    // List of Conditionals
    enum Conditional
    {
        IS_LOCKED = 0,
        IS_UNLOCKED = 1,
        IS_FAULT = 2,
        IS_UNKNOWN = 3,
        IS_BATTERY_NORMAL = 4,
        IS_BATTERY_WARNING = 5,
        IS_BATTERY_CRITICAL = 6
    }
    // List of Events
    enum Event
    {
        LOCKED = 1,
        UNLOCKED = 2,
        LOCKED_MANUALLY = 3,
        UNLOCKED_MANUALLY = 4,
        LOCKED_PROXY = 5,
        UNLOCKED_PROXY = 6,
        FAULT = 7,
        BATTERY_NORMAL = 8,
        BATTERY_WARNING = 9,
        BATTERY_CRITICAL = 10
    }
    public enum LockStatus
    {
        LOCKED = 1,
        /// <summary>
        /// Takes 2, with FAULT 3 and UNKNOWN 4, counting on from LOCKED; default(LockStatus) is 0,
        /// which no member names.
        /// </summary>
        UNLOCKED,
        FAULT,
        UNKNOWN
    };    
}
