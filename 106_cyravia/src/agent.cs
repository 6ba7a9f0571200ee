/*
 * Registers the Light Properties agent with the host and supplies its view. It offers no events
 * and ignores data sent from drivers. The host learns which control types exist through HasControl
 * and then asks CreateControl to build them.
 */
using System.Windows.Forms;
using Quasario.Common.Driver;
using Quasario.Client;
using Quasario.Designer.Interfaces;
using Quasario.Designer.Controls;
using Quasario.Common.Driver.Collections;

namespace cyravia
{
    public class Agent : AgentBase
    {
        public Agent()
            : base("meaningless", "Light Properties", "cyravia")
        {
        }
        public override Quasario.Common.Driver.Collections.DriverEventList GetEvents()
        {
            return new Quasario.Common.Driver.Collections.DriverEventList();
        }
        public override void OnDataFromDriver(string xml)
        {
        }
        public override string SmallImage { get { return @"devices_sm\C4.gif"; } }

        public override string LargeImage { get { return @"devices_lg\C4.gif"; } }

        public override bool HasControl(DriverControlType controlType)
        {
            switch (controlType)
            {
                // Connections is reported as well, but CreateControl builds only the agent view
                // and returns null for any other type.
                case DriverControlType.AgentView:
                case DriverControlType.Connections:
                    return true;
            }

            return false;
        }

        public override Control CreateControl(DriverControlType controlType)
        {
            switch (controlType)
            {
                case DriverControlType.AgentView:
                    // A new control on each call; it finds the lights in its constructor.
                    return new AgentViewControl();
            }

            return null;
        }
    }
}
