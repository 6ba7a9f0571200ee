/*
 * Registers a driver with the protocol base class under a fixed identifier, name and kind, and
 * exposes property access to the designer; of the property members, only the property request
 * sends anything, and incoming driver data is ignored.
 */
using Quasario.Common.Driver;
using System.Windows.Forms;
using Quasario.Common;
using Quasario.Designer.Interfaces;


namespace din_rail_ethernet_switch
{
    public class Driver:  Quasario.Common.Driver.ProtocolBase, Quasario.Designer.Interfaces.IDriverProperties 
    {
        public Driver()
            : base("f831af83-885b-49cc-a81a-1de149c2fda6", "din_rail_ethernet_switch", "module")
        {
        }

        public string GetProperties()
        {
            DriverCommand driverData = new DriverCommand("GET_PROPERTIES");
            // The command's data is sent through the base class, and null is returned, so no
            // properties come back from this call.
            base.DataToDriver(driverData.Data);
            return null;
        }

        public string[] GetDeviceTypes()
        {
            return null;
        }

        public void SetProperties(string prop)
        {
        }

        /// <summary>
        /// Process data coming from the driver.
        /// </summary>
        /// <param name="xml">Data element sent from the Director directed toward the driver.</param>
        public override void OnDataFromDriver(string xml)
        {
        }

        public override System.Windows.Forms.Control ConnectionsControl
        {
            get
            {
                // Each read of this property builds a new control bound to this driver.
                return new ConnectionsControl(this);
            }
        }
    }
}
