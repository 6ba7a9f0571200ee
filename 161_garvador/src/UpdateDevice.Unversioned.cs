// The UpdateDevice constructor for a device listed before any update version is known
// (MenuForm.OnDeviceStatusChanged with no version chosen).
using System.Collections.Generic;

namespace garvador
{
    internal partial class UpdateDevice
    {
        /// <summary>
        /// No version is chosen yet, so there is no minimum version to meet and no new version.
        /// </summary>
        public UpdateDevice(DeviceStatus deviceStatus, Dictionary<string, string> endOfLifeDevices, Dictionary<string, Quasario.Client.ProjectRestriction> endOfSupportDevices, List<string> slaveOnlyControllers)
            : this(deviceStatus, endOfLifeDevices, endOfSupportDevices, slaveOnlyControllers, "", "")
        {
        }
    }
}
