// The driver update agent's list event: the drivers and agents the driver reported.
using System.Collections.Generic;

namespace selnevex_driverupdate
{
    public delegate void EventHandlerDataChanged(List<AutoUpdateDriver> drivers);
}
