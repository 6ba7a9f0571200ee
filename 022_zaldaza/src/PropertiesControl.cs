/*
 * Shows the device settings and lets the user change the switches. On load it refreshes the driver
 * state and copies it into the controls; each checkbox's change handler then writes its value back
 * to the matching driver property, whose setter decides whether a command is sent.
 */
using System;
using Quasario.Common.Driver;
using System.Windows.Forms;

namespace zaldaza
{
    public partial class PropertiesControl : UserControl
    {
        private Driver driver;

        public PropertiesControl(Driver driver)
        {
            InitializeComponent();
            this.driver = driver;
        }

        private void PropertiesControl_Load(object sender, EventArgs e)
        {
            driver.GetProperties();
            fwVersionBox.Text = driver.FwVersion;
            busAddrTB.Text = driver.BusAddress;
            macAddrTB.Text = driver.MacAddress;
            // Assigning Checked raises CheckedChanged only when the box changes; the handler then
            // writes back the value the driver already holds, so its setter sends nothing.
            power12vCB.Checked = driver.Power12vOutput;
            buttonFRS1.Checked = driver.Button1FRS;
            buttonFRS2.Checked = driver.Button2FRS;
            buttonFRS3.Checked = driver.Button3FRS;
            buttonFRS4.Checked = driver.Button4FRS;
        }

        private void power12vCB_CheckedChanged(object sender, EventArgs e)
        {
            driver.Power12vOutput = power12vCB.Checked;
        }
        private void buttonFRS1_CheckedChanged(object sender, EventArgs e)
        {
            driver.Button1FRS = buttonFRS1.Checked;
        }

        private void buttonFRS2_CheckedChanged(object sender, EventArgs e)
        {
            driver.Button2FRS = buttonFRS2.Checked;
        }

        private void buttonFRS3_CheckedChanged(object sender, EventArgs e)
        {
            driver.Button3FRS = buttonFRS3.Checked;
        }

        private void buttonFRS4_CheckedChanged(object sender, EventArgs e)
        {
            driver.Button4FRS = buttonFRS4.Checked;
        }
    }
}
