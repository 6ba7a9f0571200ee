using System.Windows.Forms;
using System.ComponentModel;
using System.Security.Cryptography;
using Microsoft.Win32;
using Quasario.Common.Driver;

namespace din_rail_panel
{
    /// <summary>
    /// Adapter between the designer tool and the module driver.
    /// </summary>
    public class Driver : ProtocolBase, Quasario.Designer.Interfaces.IDriverProperties
    {
        /// <summary>
        /// Constructor
        /// </summary>
        #region Constructor
        public Driver() : base("f831af83-885b-49cc-a81a-1de149c2fda6", "din_rail_panel", "module") // Driver GUID, with an arbitrary device type.
        {
            // Default rail count until a different value is set through NumberRails.
            numberRails = 5;
        }
        #endregion

        /// <summary>
        /// Requests the properties from the driver.
        /// </summary>
        /// <returns>Returns null;</returns>
        #region Driver Properties Functions (internal)
        public string GetProperties()
        {
            DriverCommand dc = new DriverCommand("GET_PROPERTIES");
            // The request is only sent here; any reply arrives asynchronously through
            // OnDataFromDriver, so nothing is available to return yet.
            this.DataToDriver(dc.Data);
            // Always null, because the properties are not known at the time of the call.
            return null;
        }


        /// <summary>
        /// Set Properties is required by IDriverProperties.
        /// </summary>
        /// <param name="prop">Parameter is not used</param>
        /// <returns>Returns nothing;</returns>

        public void SetProperties(string prop)
        {
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Handle data from driver 
        /// </summary>
        /// <param name="xml">A string in XML</param>
        public override void OnDataFromDriver(string xml)
        {
        }

        /// <summary>
        /// This property is necessary in order to store the property sent in the Driver Details Page of Composer.
        /// </summary>
        private int numberRails;
        public int NumberRails
        {
            get { return this.numberRails; }
            set { this.numberRails = value; }
        }

        public override Control ConnectionsControl
        {
            get
            {
                // A new control is built on every read, each bound to this driver instance, so
                // callers should not expect the same object twice.
                return new ConnectionsControl(this);
            }
        }
    }
    #endregion

}
