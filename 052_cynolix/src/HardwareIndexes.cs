// The row and column positions the properties page indexes its lists by: rows in the order
// CreateHardwareListViewItems adds them, and the column after the status light, which holds the
// device name and its icon.
namespace cynolix
{
    public enum HardwareOrder : int
    {
        DRIVEONE = 0, DRIVETWO, ETHERNET1, ETHERNET2, FANONE, FANTWO, POWERPRIMARY, POWERSECONDARY, TEMP
    };

    public enum HardwareSubItemIndex : int
    {
        STATE = 0, HARDWARE_ICON
    };

    public enum FaultSubItemIndex : int
    {
        STATE = 0, HARDWARE_ICON
    };
}
