/*
 * Registers a module-type driver with the protocol base under a fixed identifier and name, sends a
 * properties request through that base, and supplies a connections control bound to itself.
 */
namespace din_rail_ethernet_switch
{
    using Quasario.Common.Driver;
    using Quasario.Designer.Interfaces;
    using System.Windows.Forms;

    public class Driver : ProtocolBase, IDriverProperties
    {
        public Driver() : base("f831af83-885b-49cc-a81a-1de149c2fda6", "din_rail_ethernet_switch", "module")
        {
        }

        public string GetProperties()
        {
            DriverCommand command = new DriverCommand("GET_PROPERTIES");
            // Only the command's data payload is handed to the base class.
            base.DataToDriver(command.Data);
            return null;
        }

        public override void OnDataFromDriver(string xml)
        {
        }

        public void SetProperties(string prop)
        {
        }

        public override Control ConnectionsControl
        {
            get
            {
                // Each read builds a new control holding this driver.
                return new ConnectionsControl(this);
            }
        }
    }
}
