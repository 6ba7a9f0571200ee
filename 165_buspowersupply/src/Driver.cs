using System.Windows.Forms;
using Quasario.Common.Driver;

namespace bus_power_supply
{
    public class Driver : ProtocolBase
    {
        /// <summary>
        /// Prepare the driver
        /// </summary>
        public Driver()
            : base( "ee0382f2-1887-4cce-90a5-b155da49fa03", "bus_power_supply", "power_supply" )
        {                        
        }

        /// <summary>
        /// Send the command to get the properties from the power supply
        /// </summary>
        public string GetProperties()
        {
            var cmd = new DriverCommand( "GET_PROPERTIES" );
            DataToDriver( cmd.Data );
            // Always returns null, because the command is only sent here and no reply is read.
            return null;
        }

        public override void OnDataFromDriver(string xml)
        {
            
        }

        /// <summary>
        /// The connections control.
        /// </summary>
        public override Control ConnectionsControl
        {
            // Each read of this property builds a new control bound to this driver, so callers
            // never share an instance.
            get { return new ConnectionsControl( this ); }
        }
    }
}
