/*
 * Three button behaviors, implicitly numbered 0, 1 and 2 in declared order.
 */
namespace brivedex
{
    public enum ButtonBehavior
    {
        SelectMRU,
        ShowDeviceList,
        NoAction
    }
}
