/*
 * Provides a driver for a SIP intercom device that exchanges XML with the device. Initialize asks
 * the device for its properties, and each XML reply updates four cached values: user name,
 * password, display flag and camera flag. After every reply, all four cached values are sent to
 * subscribers of dataChanged. PropertiesControl gives each caller a new editor bound to this
 * driver.
 */
using System;
using System.Windows.Forms;
using Quasario.Common;
using Quasario.Common.Driver;
using System.Xml;


namespace sip_phone
{
    public class Driver : ProtocolBase
    {

        private bool display = false;
        private bool camera = false;
        private string userName;
        private string password;

        /// <summary>
        /// Signature shared with PropertiesControl.dataChanged, which also uses it to re-invoke
        /// itself on the UI thread.
        /// </summary>
        public delegate void DataDelegate(string name, string pass, bool display, bool camera);

        public event DataDelegate dataChanged;

        public Driver() : base("SipPhone", "sip_phone", "intercom")
        {
        }

        public override void Initialize()
        {
            SendCommandToDriver(new DriverCommand("GET_PROPERTIES"));
        }

        public void SendCommandToDriver(DriverCommand cmd)
        {
            DataToDriver(cmd.Data);
        }

        /// <summary>
        /// Each tag is optional, so a reply holding only some tags leaves the other cached values
        /// unchanged.
        /// </summary>
        public override void OnDataFromDriver(string xml)
        {
            base.OnDataFromDriver(xml);
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(xml);
            
            //handle update of propery states
            XmlNode node = xmlDoc.SelectSingleNode("//has_display");
            if (node != null)
            {
                // Boolean.Parse accepts only "true" or "false" in any case and throws on any other
                // text.
                display = Boolean.Parse(node.InnerText);
            }

            node = xmlDoc.SelectSingleNode("//has_camera");
            if (node != null)
            {
                camera = Boolean.Parse(node.InnerText);
            }

            node = xmlDoc.SelectSingleNode("//password");
            if (node != null)
            {
                password = node.InnerText;
            }

            node = xmlDoc.SelectSingleNode("//user");
            if (node != null)
            {
                userName = node.InnerText;

            }

            // Fires even when no known tag was present, so subscribers get the full cached state
            // each time. Values not yet received are false or null.
            if (dataChanged != null)
            {
                dataChanged(userName, password, display, camera);
            }
        }

        public override Control PropertiesControl
        {
            // Each read builds a new control, which subscribes to dataChanged and unsubscribes in
            // its Dispose.
            get { return new PropertiesControl(this); }
        }
    }
}
