/*
 * Defines three numbered temperature modes and a handler signature that takes an integer id.
 */
using System.Windows;
using System.Windows.Forms;
using System.Security.AccessControl;
using System.Security.Principal;

namespace fenmelia
{
    /// <summary>
    /// Explicit values keep each member's number fixed even if the members are reordered.
    /// </summary>
    public enum TemperatureType
    {
        Wakeup = 0,
        SingleSetPoint = 1,
        DualSetPoint = 2
    }

    internal delegate void WakeupDeletedEventHandler(int id);
}
