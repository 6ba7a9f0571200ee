using System;
using System.Xml;
using System.Windows.Forms;
using System.Drawing;
using Quasario.Designer.Interfaces;
using Quasario.Common.Driver.UIDevice;
using Quasario.Common.Driver;

namespace uidevice_glassedge
{
    public delegate void UpdateDisplayHandler();

    /// <summary>
    /// Holds the panel's proximity-sensor and brightness state and builds the Designer pages bound
    /// to it.
    /// </summary>
    public class Driver : UIDeviceBase
    {	// ---------------------------------------------------------------------------------
		#region Member Variables
		// Note:
		// Do not put member-vars here as you will need to add them in reset()
		// Put vars here if they are set by properties and don't need to be reset
        public event UpdateDisplayHandler UpdateDisplay;

		// ---------------------------------------------------------------------------------
        // "registered" member vars
        // When edit driver is initially loaded, these are set to default status by the non-zero initializers
        //
        private    bool  m_ProximitySensorEnabled       = true;
        private    bool  m_AdaptiveBrightnessEnabled    = true;
        private bool m_HasProximitySensor;

        #endregion
        #region Public properties

         public bool HasProximitySensor
        {
            get { return m_HasProximitySensor; }
        }
        /// <summary>
        /// Assigning the current value does nothing. bool.ToString() sends "True" or "False". The
        /// send is skipped while values are arriving from the device, so they are not echoed back,
        /// but the display is refreshed either way.
        /// </summary>
        public bool ProximitySensorEnabled
        {
            get { return m_ProximitySensorEnabled; }
            set
            {
                if (m_ProximitySensorEnabled != value)
                {
                    m_ProximitySensorEnabled = value;
                    // only send to the driver if not currently getting data from the device
                    if (!base.GettingFromDevice)
                    {
                        SendCommandToDriver("SET_PROXIMITY_SENSOR_ENABLED", "IS_ENABLED", m_ProximitySensorEnabled.ToString());
                    }
                    DoUpdateDisplay();
                }
            }
        }

        #endregion
        #region constructor
        public Driver():base("20141218")
            {
                // Subscribing a private no-op handler keeps the event non-null, so
                // UpdateDisplay.Invoke in DoUpdateDisplay does not throw when no one else has
                // subscribed.
                this.UpdateDisplay+=new UpdateDisplayHandler(UpdateDisplayDummy);
                // Each handler runs when data with that name arrives through OnDataFromDriver.
                this.RegisterDeviceDataHandler("has_proximity_sensor",this.OnDriverData_HasProximitySensor);
                this.RegisterDeviceDataHandler("proximity_sensor_enabled",this.OnDriverData_ProximitySensorEnabled);
            }
        #endregion
        #region QueryInfo
        /// <summary>
        // Query all info. Must be called at the beginning on any commands state change.
        // Will get the latest data from the hardware and update all command states.
        /// </summary>
        /// <param name="ForceIt">True to query even if current state is initialized.</param>
        public void QueryInfo( bool ForceIt)
        {
            // execute query only if not have been initialized.
            if ( ForceIt || (m_HaveBeenInitialized == false) )
            {
                // BEGIN Query Setup

                // -----------------------------------
                //                  SETUP
                // -----------------------------------
                string SetupData = base.SendRequestToDriver("GET_SETUP");                
                // Setup data is applied before state data.
                this.OnDataFromDriver( SetupData );

                // -----------------------------------
                //                 STATE
                // -----------------------------------
                string StateData = base.SendRequestToDriver("GET_STATE");                
                this.OnDataFromDriver( StateData );
                // END Query Setup 
                m_HaveBeenInitialized = true;
            }
        }
        #endregion
        #region OnData event handlers
        private void OnDriverData_HasProximitySensor(string  xml, System.Xml.XmlAttributeCollection Attributes)
        {
            // Boolean.Parse accepts "true" or "false" in any case, with surrounding whitespace.
            // Any other text throws FormatException, and null throws ArgumentNullException.
            m_HasProximitySensor = Boolean.Parse( xml );
        }
        private void OnDriverData_ProximitySensorEnabled(string  xml, System.Xml.XmlAttributeCollection Attributes)
        {
            // This writes the field directly rather than using the property, so no command is sent
            // and no display update is raised.
            m_ProximitySensorEnabled = Boolean.Parse( xml );
        }
        #endregion
        #region UI's
        /// <summary>
        /// Each property read builds a new control.
        /// </summary>
        public override Control CommandsControl    { get { return new CommandsControl(this); } }
        public override Control ConditionalsControl{ get { return new ConditionalsControl(this, CodeItemType.Conditional); } }
        public override Control IdentifyControl
        {
            get
            {
                // Load the image
                Image NewImage;
                // The name must match the embedded resource path exactly.
                // GetManifestResourceStream returns null when no resource has that name, and
                // Image.FromStream then throws.
                System.IO.Stream image = this.GetType().Assembly.GetManifestResourceStream("uidevice_glassedge.res.touchscreen_identify_glassedge.gif");
                NewImage = Image.FromStream( image );

                // Form the instructions
                string strInstructions;
                strInstructions =
                    "Select the Identify option from the touch screen or type the network address below.";

                return new IdentifyControl(NewImage, strInstructions);
            }
        }
        public override Control PropertiesControl  { get { return new PropertiesControl(this); } }
        #endregion
        protected override void DoUpdateDisplay()
        {
            this.UpdateDisplay.Invoke() ;
        }
        private void UpdateDisplayDummy()
        {
            
        }
    }
}
