namespace avswitch_232_extronMAV
{
    using System;
    using System.Windows.Forms;
    using System.Xml;
    using Quasario.Common.Driver;

    /// <summary>
    /// Delegate for firing control updated event
    /// </summary>
    public delegate void EventHandlerEvent(string xml);

    /// <summary>
    /// This is the driver class that holds the list of data connections, and also the OnDataReceived
    /// method that is used to process data from the drivers and the program manager.
    /// </summary>
    public class Driver : ProtocolBase
    {
        /// <summary>
        /// Event to use to update the UI in the property pane when
        /// the underlying data changes.
        /// </summary>
        public event EventHandlerEvent OnUpdateUI;

        /// <summary>
        /// Class Constructor
        /// </summary>
        public Driver()
            : base("AUTOPATCH_232", "avswitch_232_extronMAV", "avswitch")
        {
            // The IDs 5001 and 1 must equal ProxyConnection.AVSWITCH and ControlConnection.RS_232.
            this.Connections.Add(new DriverConnection(5001, "A/V Switch", eConnectionOwnership.ePrivate, false, "AVSWITCH"));
            this.Connections.Add(new DriverConnection(1, "RS232 Serial", eConnectionOwnership.eDriverOwned, true, "RS_232"));
        }

        /// <summary>
        /// Ask the driver to send its properties
        /// </summary>
        public void GetProperties()
        {
            // Send a refresh bindings message to C4 to get our own front face properties back
            DriverCommand Commands = new DriverCommand("REFRESH_BINDINGS");
            // The reply comes back asynchronously through OnDataFromDriver, not as a return value.
            DataToDriver(Commands.Data);
        }

        /// <summary>
        /// When binding data is returned, fire the update UI event
        /// </summary>
        public override void OnDataFromDriver(string xml)
        {
            XmlDocument doc = new XmlDocument();
            // Malformed XML throws XmlException here, and nothing in this method catches it.
            doc.LoadXml(xml);

            // "//" matches the element at any depth. Messages without a bindingcategories element
            // are ignored, and the whole original string is forwarded rather than just the node.
            XmlNode root = doc.SelectSingleNode("//bindingcategories");

            if ((null != root) && (null != OnUpdateUI))
            {
                OnUpdateUI(xml);
            }
        }

        /// <summary>
        /// The DisplayDriver framework requires that we override the following two methods to provide usable GUI
        /// for the user.
        /// </summary>		
        public override Control PropertiesControl
        {
            // Every read builds a new control bound to this driver.
            get { return new PropertiesControl(this); }
        }

        /// <summary>
        /// This is for providing GUI for the commands interface
        /// </summary>
        public override Control CommandsControl
        {
            get { return new CommandsControl(this); }
        }
    }

}
