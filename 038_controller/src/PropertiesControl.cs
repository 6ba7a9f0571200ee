/*
 * Shows the controller's MAC address and either its serial number or its service tag in read-only
 * boxes. The control subscribes to the driver's UpdateDisplay event when it is built and
 * unsubscribes in Dispose. On Load it requests fresh state and then redraws. A redraw called from
 * another thread is moved to the UI thread before any control is touched.
 */
using System;
using System.Windows.Forms;
using Quasario.Common.Driver;

namespace controller
{
    public partial class PropertiesControl : System.Windows.Forms.UserControl
    {
        Driver driver_ = null;
        public PropertiesControl(Driver driver)
        {
            InitializeComponent();
            driver.UpdateDisplay += new UpdateDisplayHandler(this.UpdatePropertiesControlDisplay);
            driver_ = driver;
        }

        private void PropertiesControl_Load(object sender, EventArgs e)
        {
            // Requests GET_STATE first, then redraws directly so both boxes are filled even if no
            // display update fires.
            driver_.QueryControllerInfo(true);
            this.UpdatePropertiesControlDisplay();
        }

        private void UpdatePropertiesControlDisplay()
        {
            if (this.InvokeRequired)
            {
                // BeginInvoke queues this same method on the UI thread without waiting. The return
                // keeps the calling thread from touching the controls.
                this.BeginInvoke((UpdateDisplayHandler)UpdatePropertiesControlDisplay);
                return;
            }

            // Determine whether a Service Tag should be shown
            // instead of a Serial Number

            int nSerialNumber = driver_.ControllerSerialNumber;
            string szServiceTag = driver_.ControllerServiceTag;
            bool bDisplaySerialNumber = false;
            int nServiceTag= 0;
            // Example: serial 12345 with tag "12345" parses as equal, so the serial number is
            // shown. The tag "ABC12" does not parse and is shown as a service tag.
            if ( int.TryParse(szServiceTag, out nServiceTag))
            {
                if ( nSerialNumber == nServiceTag )
                {
                    bDisplaySerialNumber = true;
                }
            }

            // A null, empty or ERROR-prefixed tag also falls back to the serial number, and a
            // serial of 0 shows " -- ".
            if ( bDisplaySerialNumber || string.IsNullOrEmpty(szServiceTag) || szServiceTag.StartsWith("ERROR"))
            {
                label_SerialNumber.Text = "Serial Number:";
                if (nSerialNumber != 0)
                {
                    textBox_SerialNumber.Text = nSerialNumber.ToString(); 
                }
                else
                {
                    textBox_SerialNumber.Text = " -- ";
                }

            }
            else
            {
                label_SerialNumber.Text = "Service Tag:";
                textBox_SerialNumber.Text = szServiceTag;
            }
 
            string mac = driver_.ControllerMacAddress;
            // The MAC field starts empty, so " -- " is shown until the driver reports an address.
            if (!String.IsNullOrEmpty(mac))
            {
                textBox_MacAddress.Text = mac;
            }
            else
            {
                textBox_MacAddress.Text = " -- ";
            }
        }
    }
}
