/*
 * Sets up the power-supply driver with its identifiers and sends a GET_PROPERTIES command through
 * DataToDriver; data coming back from the driver is ignored.
 */
using Quasario.Common.Driver;

namespace bus_power_supply
{
    public partial class Driver : ProtocolBase
    {
        public Driver()
            : base("ee0382f2-1887-4cce-90a5-b155da49fa03", "bus_power_supply", "power_supply")
        {
        }

        public string GetProperties()
        {
            DriverCommand command = new DriverCommand("GET_PROPERTIES");
            DataToDriver(command.Data);
            // The method only sends the command and returns no properties.
            return null;
        }

        public override void OnDataFromDriver(string xml)
        {
        }
    }
}
