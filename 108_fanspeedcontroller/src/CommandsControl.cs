/*
 * Offers three device commands as radio-button choices and turns the one the user picks into a
 * code item. Each handler builds a DriverCommand, writes a readable line containing NAME, and
 * raises CodeItemChanged with the command's data. The color box and the numeric field re-run the
 * matching handler when their values change, so the item follows the user's edits. The driver
 * given to the constructor is asked for its properties once, when the control is built.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Designer.Controls;
using Interfaces = Quasario.Designer.Interfaces;
using Quasario.Designer.Interfaces;
using Quasario.Common.Driver;

namespace fan_speed_controller
{
    public partial class CommandsControl : UserControl, ICodeItemControl
    {
        public event CodeItemChangedEventHandler CodeItemChanged;
        private Driver m_driver;

        public CommandsControl(Driver driver)
        {
            InitializeComponent();
            m_driver = driver;

            // GetProperties sends GET_PROPERTIES and applies the reply to the driver's state; the
            // XML it returns is not used here.
            m_driver.GetProperties();
        }

        private void colorSelectBox_Click(object sender, EventArgs e)
        {
            Color oldColor = colorSelectBox.BackColor;
            Color newColor = Utility.getNewColor(oldColor);
            // Only a real change re-raises the backlight item; picking the same color leaves the
            // current code item alone.
            if (newColor != oldColor)
            {
                colorSelectBox.BackColor = newColor;
                backlightRB_Click(null,null);
            }
        }

        private void backlightRB_Click(object sender, EventArgs e)
        {
            Color c = colorSelectBox.BackColor;

            DriverCommand cmd = new DriverCommand("SET_BACKLIGHT_COLOR");
            cmd.AddStaticParameter("COLOR", Utility.colorToString(c));

            string display = "Set backlight color on NAME to ";
            if (c.IsKnownColor)
            {
                display += c.ToKnownColor().ToString();
            }
            else
            {
                display += Utility.colorToString(c);
            }

             
             if (CodeItemChanged != null)
                 CodeItemChanged(Interfaces.CodeItemType.CodeCommand, display, cmd.Data);
        }

        /// <summary>
        /// Also wired to the numeric field's ValueChanged event; the designer bounds that field to
        /// 30 through 14400, and the cast to int keeps whole seconds.
        /// </summary>
        private void autoOffRB_Click(object sender, EventArgs e)
        {
            int time = (int)autoOffNumeric.Value;

            DriverCommand cmd = new DriverCommand("SET_AUTO_OFF");
            cmd.AddStaticParameter("TIME", time);

            string display;
            if(time > 0)
                display =  "Set the auto-off time on NAME to " + time + " seconds";
            else
                display = "Turn off auto-off functionality on NAME";

            if (CodeItemChanged != null)
                CodeItemChanged(Interfaces.CodeItemType.CodeCommand, display, cmd.Data);
        }

        private void resetAutoOffRB_Click(object sender, EventArgs e)
        {
            DriverCommand cmd = new DriverCommand("RESTART_AUTO_OFF");

            string display = "Restart auto-off timer on NAME";

            if (CodeItemChanged != null)
                CodeItemChanged(Interfaces.CodeItemType.CodeCommand, display, cmd.Data);
        }
    }
}
