// The driver update agent's list event, written from its callers (Agent.OnDatachanged,
// ManageDriversControl): the drivers and agents the driver reported.
using System.Collections.Generic;

namespace selnevex_driverupdate
{
    public delegate void EventHandlerDataChanged(List<AutoUpdateDriver> drivers);
}
