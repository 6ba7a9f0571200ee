/*
 * Builds driver commands for the low-voltage output and hands them to whatever listens on
 * CodeItemChanged, rather than sending them to the device itself. Each radio-button click creates
 * a DriverCommand, picks a description string and raises the event with the command's Data.
 */
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;
using System;
using System.Windows.Forms;

namespace zaldaza
{
    public partial class CommandsControl : UserControl, ICodeItemControl
    {
        private Driver m_driver;

        public CommandsControl(Driver driver)
        {
            InitializeComponent();

            m_driver = driver;
        }

        // Occurs when the device is changed by user interaction with this control
        public event CodeItemChangedEventHandler CodeItemChanged;

        /// <summary>
        /// Shared by the on and off buttons; any sender other than lowVoltageOnRB is treated as
        /// off.
        /// </summary>
        private void lowVoltage_Click(object sender, EventArgs e)
        {
            RadioButton rbutton = sender as RadioButton;
            if (rbutton == null) { return; }

            // Notify Composer that the device has been changed by the user
            if (CodeItemChanged != null)
            {
                // The command is only built when a listener exists, so a click with no subscriber
                // does nothing.
                DriverCommand cmd = new DriverCommand("Power12vOutput");

                string operation;

                if (rbutton == lowVoltageOnRB)
                {
                    operation = "Turn ON the Low Voltage output on NAME";
                    cmd.AddStaticParameter("power_12v", true.ToString());
                }
                else
                {
                    operation = "Turn OFF the Low Voltage output on NAME";
                    cmd.AddStaticParameter("power_12v", false.ToString());
                }

                CodeItemChanged(CodeItemType.Command, operation, cmd.Data);
            }
        }

        private void toggleRB_Click(object sender, EventArgs e)
        {
            // Notify Composer that the device has been changed by the user
            if (CodeItemChanged != null)
            {
                // Unlike the on/off command, toggle carries no static parameter.
                DriverCommand cmd = new DriverCommand("Toggle12vOutput");

                string operation = "Toggle the Low Voltage output on NAME";

                CodeItemChanged(CodeItemType.Command, operation, cmd.Data);
            }
        }
    }
}
