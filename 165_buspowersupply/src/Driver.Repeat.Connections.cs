/*
 * Gives the driver's connections UI, building a new ConnectionsControl bound to this driver on
 * every read.
 */
using System.Windows.Forms;

namespace bus_power_supply
{
    partial class Driver
    {
        public override Control ConnectionsControl
        {
            get
            {
                return new ConnectionsControl(this);
            }
        }
    }
}
