/*
 * Wraps a controller device behind ProxyBase and stores facts about it that the device reports.
 * The constructor registers one handler per named item of device data; each handler parses the
 * text it receives into a field, and the public properties read those fields. The fields keep
 * their defaults (false, 0, empty) until data arrives. Initialize reads the controller-disabled
 * flag and a capability that decides whether PropertiesControl yields a WinForms panel.
 * QueryProxySetup sends GET_SETUP only once unless forced, while QueryControllerInfo sends
 * GET_STATE on every call and passes the reply to OnDataFromDriver.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using Quasario.Common;
using Quasario.Common.Driver;

namespace controller
{
    enum Command
    {
        GET_CURRENT_STATE,
        SHOW_NAVIGATOR,
        SET_NAVIGATOR_MODE,
        SET_HDMI_PASSTHROUGH
    }

    /// <summary>
    /// These members are sent as text through ToString(), so GET_SETUP goes out as "GET_SETUP".
    /// Renaming a member changes what the driver receives.
    /// </summary>
    enum Request
    {
        GET_SETUP,
        GET_STATE
    }

    enum Event
    {
        IDENTIFY_BUTTON_PUSHED = 1,
        IDENTIFY_BUTTON_RELEASED = 2
    }

    public class Driver : ProxyBase
    {
        public Driver()
            : base("20150520", "Controller", "controller")
        {
            // The three flag handlers use bool.Parse, which accepts "true" or "false" in any
            // letter case and throws on any other text.
            RegisterDeviceDataHandler("has_video_output", this.OnDriverData_HasVideoOutput);
            RegisterDeviceDataHandler("has_video_input", this.OnDriverData_HasVideoInput);
            RegisterDeviceDataHandler("has_hdmi_passthrough", this.OnDriverData_HasHDMIPassthrough);
            RegisterDeviceDataHandler("serial_number", this.OnDriverData_SerialNumber);
            RegisterDeviceDataHandler("mac_address", this.OnDriverData_MacAddress);
            RegisterDeviceDataHandler("service_tag", this.OnDriverData_ServiceTag);
        }

        public override bool IsControllerProxy
        {
            get { return true; }
        }

        public override void Initialize()
        {
            DriverCommand driverCommand = new DriverCommand("GET_CONTROLLER_DISABLED");
            XmlDocument results = CreateDocument(DataToDriverEx(driverCommand.Data));
            if (results != null)
            {
                XmlNode resultNode = results.SelectSingleNode(@"//result");
                if (resultNode != null)
                {
                    // Only the exact text "true" sets the flag, so "True" or "1" gives false. A
                    // null document or a missing result node leaves the property at its current
                    // value, which starts as false.
                    IsControllerDisabled = (resultNode.InnerXml == "true") ? true : false;
                }
            }
            // Convert.ToBoolean on a string throws FormatException unless the text is "true" or
            // "false", ignoring case. When the result is true, PropertiesControl returns null.
            m_HasHtmlPropertiesPage = Convert.ToBoolean(GetCapability("has_html_properties_page", "false"));
        }

        /// <summary>
        /// Set after the first setup reply is handled, so QueryProxySetup skips later unforced
        /// calls.
        /// </summary>
        bool m_HaveBeenInitialized = false;

        bool m_HasVideoOutput = false;
        bool m_HasVideoInput = false;
        bool m_HasHDMIPassthrough = false;
        int m_SerialNumber = 0;
        string m_MacAddress = String.Empty;
        string m_ServiceTag = String.Empty;

        public void QueryControllerInfo(bool ForceIt)
        {
            // ForceIt is not read here, so GET_STATE is sent on every call.
            string result = SendRequestToDriver(Request.GET_STATE.ToString());
            OnDataFromDriver(result);
        }

        public void QueryControllerSetup()
        {
            // Passes true, so the setup request is sent again even after the first one.
            this.QueryProxySetup(true);
        }

        public void QueryProxySetup(bool ForceIt)
        {
            if (ForceIt || !m_HaveBeenInitialized)
            {
                string result = SendRequestToDriver(Request.GET_SETUP.ToString());
                OnDataFromDriver(result);
                // Set only after the reply is handled. If the request or its handling throws, the
                // flag stays false and the next call tries again.
                m_HaveBeenInitialized = true;
            }
        }

        public bool IsControllerDisabled
        {
            get;
            set;
        }

        private void OnDriverData_HasVideoOutput(string xml, XmlAttributeCollection Attributes)
        {
            m_HasVideoOutput = bool.Parse(xml);
        }

        private void OnDriverData_HasVideoInput(string xml, XmlAttributeCollection Attributes)
        {
            m_HasVideoInput = bool.Parse(xml);
        }

        private void OnDriverData_HasHDMIPassthrough(string xml, XmlAttributeCollection Attributes)
        {
            m_HasHDMIPassthrough = bool.Parse(xml);
        }

        private void OnDriverData_SerialNumber(string xml, XmlAttributeCollection Attributes)
        {
            // int.Parse throws on empty or non-numeric text, or on a value outside the int range.
            // When it throws, the display update on the next line does not run.
            m_SerialNumber = int.Parse(xml);
            DoUpdateDisplay();
        }

        private void OnDriverData_MacAddress(string xml, XmlAttributeCollection Attributes)
        {
            m_MacAddress = (string)xml;
            DoUpdateDisplay();
        }

        private void OnDriverData_ServiceTag(string xml, XmlAttributeCollection Attributes)
        {
            m_ServiceTag = xml;
            DoUpdateDisplay();
        }

        public bool HasVideoOutput
        {
            get { return m_HasVideoOutput; }
        }

        public bool HasVideoInput
        {
            get { return m_HasVideoInput; }
        }

        public bool HasHDMIPassthrough
        {
            // Reported only when all three flags are true. For example, passthrough true with no
            // video input gives false.
            get { return (m_HasHDMIPassthrough && m_HasVideoInput && m_HasVideoOutput); }
        }

        public int ControllerSerialNumber
        {
            get { return m_SerialNumber; }
        }

        public string ControllerMacAddress
        {
            get { return m_MacAddress; }
        }

        public string ControllerServiceTag
        {
            get { return m_ServiceTag; }
        }

        bool m_HasHtmlPropertiesPage = false;
        public override Control PropertiesControl
        {
            // Builds a new control on each read, and each instance subscribes to UpdateDisplay in
            // its constructor.
            get { return m_HasHtmlPropertiesPage ? null : new PropertiesControl(this); }
        }
    }
}
