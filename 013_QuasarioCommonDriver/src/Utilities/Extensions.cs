/*
 * Sorts a list of controller drivers into two caller-supplied lists: those whose Z server needs
 * attention and those that need a coordinator. Both methods only append, so the lists should be
 * empty on entry. Each entry is cast to IController and IZServerDriver, so any other driver type
 * throws InvalidCastException.
 */
using Quasario.Client;
using Quasario.Common.Driver.Controller;
using Quasario.Designer.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace Quasario.Common.Driver.Utilities
{
    public static class Extensions
    {
        /// <summary>
        /// Here coordinators are a subset of servers: a coordinator must be online, have zap not
        /// enabled, and already be chosen as a server.
        /// </summary>
        public static void FindZigbeeControllers330(this List<IDriver> controllers, List<IZServerDriver> zServers, List<IZServerDriver> zCoordinators)
        {
            //Go through and figure out which controllers we need to look at
            foreach (IController controller in controllers.Cast<IController>())
            {
                IZServerDriver zServer = (IZServerDriver)controller;

                if (controller.SupportsZServer2 && zServer.ZServerUserState != "Running" && controller.SupportsZap)
                {
                    zServers.Add(zServer);
                    if (!zServer.ZapEnabled && ((ControllerBase)controller).IsOnline)
                        zCoordinators.Add(zServer);
                }
            }
        }
        public static void FindZigbeeControllers(this List<IDriver> controllers, List<IZServerDriver> zServers, List<IZServerDriver> zCoordinators)
        {
            // Maps each device to whether its mini-app is current. A device missing from the map
            // is treated as not current, because TryGetValue leaves the flag false.
            Dictionary<Device, bool> versions = C4System.Instance.Controller.GetMiniAppUpgradeStatus();

            //Go through and figure out which controllers we need to look at
            foreach (IController controller in controllers.Cast<IController>())
            {
                IZServerDriver zServer = (IZServerDriver)controller;
                bool isOnline = ((ControllerBase)controller).IsOnline;

                if (controller.SupportsZServer2 && zServer.ZServerUserState != "Running" && isOnline)
                {
                    zServers.Add(controller as IZServerDriver);
                }
                // Unlike the 330 variant, this test does not depend on the server test, so a
                // controller can land in either list or both.
                if (controller.SupportsZap && isOnline)
                {
                    bool iscurrent = false;
                    versions.TryGetValue(C4System.Instance.ItemManager.DeviceFromID(controller.DeviceID), out iscurrent);
                    if (!iscurrent && !zServer.ZapEnabled)
                    {
                        zCoordinators.Add(controller as IZServerDriver);
                    }
                }
            }
        }
    }
}
