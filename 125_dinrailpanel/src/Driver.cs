/*
 * Defines a protocol driver for a DIN rail panel module. It registers with ProtocolBase under a
 * fixed identifier, name and category, and keeps a rail count that callers read and write through
 * NumberRails. GetProperties sends a GET_PROPERTIES command toward the driver through
 * DataToDriver.
 */
namespace din_rail_panel
{
    using System.Windows.Forms;

    using Quasario.Common;
    using Quasario.Common.Driver;
    using Quasario.Designer.Controls;
    using Quasario.Designer.Connections;
    using Quasario.Designer.Interfaces;

    public class Driver : ProtocolBase, IDriverProperties
    {
        /// <summary>
        /// Starts at 5 and changes only through the NumberRails setter.
        /// </summary>
        private int numberRails = 5;

        public Driver () 
            : base("f831af83-885b-49cc-a81a-1de149c2fda6", "din_rail_panel", "module")
        {
        }
#region IDriverProperties Members

        public string GetProperties()
        {
            DriverCommand cmd = new DriverCommand("GET_PROPERTIES");
            // Sends the command's Data payload, not the command object itself.
            this.DataToDriver(cmd.Data);

            return null;
        }

        public string[] GetDeviceTypes(){
            return null;
        }

        public void SetProperties(string prop)
        {
        
        }

#endregion

        public override void OnDataFromDriver(string xml)
        {
            
        }

        /// <summary>
        /// The number of rails.
        /// </summary>
        public int NumberRails
        {
            get
            {
                return numberRails;
            }

            set
            {
                numberRails = value;
            }
        }

        /// <summary>
        /// Returns the control to be used for editing connection information
        /// </summary>
        public override Control ConnectionsControl
        {
            get
            {
                // Each read builds a new ConnectionsControl bound to this driver, so callers get a
                // separate instance every time.
                return new ConnectionsControl(this);
            }
        }
    }
}
