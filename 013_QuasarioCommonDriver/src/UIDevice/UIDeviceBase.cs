using System.Xml;

namespace Quasario.Common.Driver.UIDevice
{
	/// <summary>
	/// Abstract class UIDeviceBase is for all of those items that only interface with the UIDevice protocol.  Similar to ControllerBase
	/// in function, this class has the basic functionality needed to interact with the Snaps and connect to the display.
	/// </summary>
	public abstract class UIDeviceBase:ProtocolBase
	{
		/// <summary>
		/// -1 means no version reported yet.
		/// </summary>
		protected int m_HardwareVersion = -1;
		/// <summary>
		/// Constructor for UIDeviceBase class
		/// </summary>
		/// <param name="driverId">A unique driver id (i.e. net:a79bbcb) that is usually in the device.cpp after term:CallCTORs for
		/// Ex.
		/// 
		/// \verbatim
		/// 
		/// TheSnap::TheSnap() :
		///		Quasario::UIDevice::UIDevice( DRIVER_KEY )
		/// {
		///	}
		///	
		/// \endverbatim
		/// </param>
		public UIDeviceBase( string driverId )
			: base( driverId, "uidevice", "uidevice" )
		{
            // Incoming device data is routed by key to the handlers below.
            RegisterDeviceDataHandler("has_camera", new DataFromUIHandler(OnDriverData_HasCamera));
            RegisterDeviceDataHandler("camera_enabled", new DataFromUIHandler(OnDriverData_CameraEnabled));
            RegisterDeviceDataHandler("hardware_version", new DataFromUIHandler(OnDriverData_HardwareVersion));
		}

        #region Event handling
        /// <summary>
        /// bool.Parse throws on anything other than true or false (case-insensitive). The handlers
        /// below have the same rule, and int.Parse throws on non-integers.
        /// </summary>
        private void OnDriverData_HasCamera(string xml, XmlAttributeCollection Attributes)
        {
            // Writes the field directly. HasCamera has no setter and sends nothing back to the
            // driver.
            m_HasCamera = bool.Parse(xml);
        }

        private void OnDriverData_CameraEnabled(string xml, XmlAttributeCollection Attributes)
        {
            this.CameraEnabled = bool.Parse(xml);
        }

        private void OnDriverData_HardwareVersion(string xml, XmlAttributeCollection Attributes)
        {
            this.HardwareVersion = int.Parse(xml);
        }
        #endregion


		/// <summary>
		/// Runs once unless forced. Setup is applied before state. The flag is set only after both
		/// replies are processed, so an exception leaves it false and the next call retries.
		/// </summary>
		public void QueryUIDeviceSetup( bool ForceIt )
		{
            if (ForceIt || !m_HaveBeenInitialized)
            {
                string xml = SendRequestToDriver("GET_SETUP");
                OnDataFromDriver(xml);

                string state = SendRequestToDriver("GET_STATE");
                OnDataFromDriver(state);

                m_HaveBeenInitialized = true;
            }
        }

        protected bool m_HaveBeenInitialized;

        #region Driver state

        protected bool m_HasCamera;
        public bool HasCamera
        {
            get { return m_HasCamera; }
        }

        protected bool m_CameraEnabled;
        public bool CameraEnabled
        {
            set
            {
                if (m_CameraEnabled != value)
                {
                    m_CameraEnabled = value;
                    // Changes that arrive from the device are not echoed back to it. Local changes
                    // are sent. The display refreshes in both cases, but only when the value
                    // actually changes.
                    if (this.GettingFromDevice == false)
                        SendCommandToDriver("SET_CAMERA_ENABLED", "IS_ENABLED", m_CameraEnabled.ToString());
                    DoUpdateDisplay();
                }
            }
            get
            {
                return m_CameraEnabled;
            }
        }
        public int HardwareVersion
        {
            set
            {
                if ( m_HardwareVersion != value )
                {
                    m_HardwareVersion = value;
                    if ( this.GettingFromDevice == false )
                        SendCommandToDriver( "SET_HARDWARE_VERSION", "VERSION", m_HardwareVersion.ToString() );
                    DoUpdateDisplay();
                }
            }
            get
            {
                return m_HardwareVersion;
            }
        }
        public string HWRev2String
        {
            get
            {
                // Zero and -1 give an empty string. Example: 3 gives "HWRev 3".
                return m_HardwareVersion > 0 ? "HWRev " + m_HardwareVersion : "";
            }
        }
        #endregion
        #region Virtual functions
        abstract protected void DoUpdateDisplay();
        #endregion
    }
}
