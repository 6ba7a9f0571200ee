/*
 * Turns the user's choice of target and action into a device command, which it reports through
 * CodeItemChanged. The dropdown holds two contact entries first, then one entry per driver button,
 * and the driver's button-name events rename those button entries in place. Radio clicks, colour
 * picks and target changes all go through getSelectedCommand and then generateDirectorCommand.
 * When the dropdown shows index 0 or 1, the code treats the target as a contact, allows only
 * press, release and click, and disables the LED and colour options.
 */
using System;
using System.Windows.Forms;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;
using Quasario.Designer.Controls;
using System.Drawing;

namespace puck_keypad
{
    public partial class CommandsControl : UserControl, ICodeItemControl
    {
        /// <summary>
        /// Builds the child controls only. The driver overload chains here first, so every control
        /// exists before the driver subscription is made.
        /// </summary>
        public CommandsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Keeps the driver and subscribes to its button renames; Dispose in the designer half
        /// removes this handler whenever m_driver is set.
        /// </summary>
        public CommandsControl(Driver driver)
            : this()
        {
            m_driver = driver;
            m_driver.buttonNameChanged += buttonNameChangedEvent;
        }

        /// <summary>
        /// Fills the list in a fixed layout: contacts at 0 and 1, then "Button 1" to "Button N".
        /// For example, NumButtons of 3 gives five entries. GetProperties is called after the list
        /// is filled, because buttonNameChangedEvent overwrites entries by index, and the entries
        /// it targets need to exist.
        /// </summary>
        private void CommandsControl_Load(object sender, EventArgs e)
        {
            pressRB.Checked = true;
            cbButtonSelect.Items.Add("Contact 1");
            cbButtonSelect.Items.Add("Contact 2");
            for (int x = 0; x < m_driver.NumButtons; ++x)
            {
                cbButtonSelect.Items.Add("Button " + (x+1));
            }
            m_driver.GetProperties();
        }

        /// <summary>
        /// Renames one button entry. The index counts buttons from zero, so it is shifted past the
        /// contact entries: with NUM_CONTACTS of 2, index 0 replaces entry 2.
        /// </summary>
        public void buttonNameChangedEvent(int index, string name)
        {
            // The driver may raise this off the UI thread; the call is re-queued on the control's
            // thread and this pass returns without touching the list.
            if (InvokeRequired)
            {
                BeginInvoke(new Driver.ButtonNameDelegate(buttonNameChangedEvent), new object[] { index, name });
                return;
            }
            
            cbButtonSelect.Items[index + m_driver.NUM_CONTACTS] = name.Trim();
        }

        /// <summary>
        /// Returns the enum member's name, for example PRESS_BTN becomes "PRESS_BTN".
        /// </summary>
        private string propToString(PuckCommands prop)
        {
            return Enum.GetName(typeof(PuckCommands), prop);
        }

        /// <summary>
        /// Raised with the item type, a readable description and the command data built in
        /// generateDirectorCommand.
        /// </summary>
        public event CodeItemChangedEventHandler CodeItemChanged;

        /// <summary>
        /// Builds one command for the selected target and action, then raises CodeItemChanged. The
        /// command name is taken from the enum member name, and the colour is read from the picker
        /// button's background.
        /// </summary>
        private void generateDirectorCommand(PuckCommands cmd)
        {
            DriverCommand dirCmd = new DriverCommand(Enum.GetName(typeof(PuckCommands), cmd));
            string param = m_driver.propToString(ButtonProperties.BUTTON_NUMBER);
            Color buttonColor = LEDColorPickButton.BackColor;
            string colorName;
            // Named colours show their name in the description; other colours fall back to
            // Color.ToString(). The parameter value is always the driver's hex form.
            if (buttonColor.IsNamedColor)
                colorName = buttonColor.Name;
            else
                colorName = buttonColor.ToString();
            string colorHex = m_driver.colorToString(buttonColor);

            int buttonNum = cbButtonSelect.SelectedIndex;
            // SelectedIndex is -1 when nothing is selected, so no command is built or raised.
            if(buttonNum < 0)
            {
                return;
            }
            else if(buttonNum > 1)
            {
                // Converts the list index into a zero-based button number. For example, entry 4
                // with NUM_CONTACTS of 2 becomes button 2, which is listed as "Button 3".
                buttonNum -= m_driver.NUM_CONTACTS;
                // The per-button commands carry the button number, the single-LED colour commands
                // also carry COLOR, and the "all" colour commands carry only COLOR. The default
                // case leaves the command with no description or parameters.
                switch(cmd)
                {
                    case PuckCommands.PRESS_BTN:
                        dirCmd.RawDescription = "Press button NAME: " + cbButtonSelect.SelectedItem;
                        dirCmd.AddStaticParameter(param, buttonNum);
                        break;
                    case PuckCommands.RELEASE_BTN:
                        dirCmd.RawDescription = "Release button NAME: " + cbButtonSelect.SelectedItem;
                        dirCmd.AddStaticParameter(param, buttonNum);
                        break;
                    case PuckCommands.CLICK_BTN:
                        dirCmd.RawDescription = "Click button NAME: " + cbButtonSelect.SelectedItem;
                        dirCmd.AddStaticParameter(param, buttonNum);
                        break;
                    case PuckCommands.TURN_LED_ON:
                        dirCmd.RawDescription = "Turn LED NAME: " + cbButtonSelect.SelectedItem + " on";
                        dirCmd.AddStaticParameter(param, buttonNum);
                        break;
                    case PuckCommands.TURN_LED_OFF:
                        dirCmd.RawDescription = "Turn LED NAME: " + cbButtonSelect.SelectedItem + " off";
                        dirCmd.AddStaticParameter(param, buttonNum);
                        break;
                    case PuckCommands.SET_ON_COLOR:
                        dirCmd.RawDescription = "Set LED NAME: " + cbButtonSelect.SelectedItem + " on color to " + colorName;
                        dirCmd.AddStaticParameter(param, buttonNum);
                        dirCmd.AddStaticParameter("COLOR", colorHex);
                        break;
                    case PuckCommands.SET_OFF_COLOR:
                        dirCmd.RawDescription = "Set LED NAME: " + cbButtonSelect.SelectedItem + " off color to " + colorName;
                        dirCmd.AddStaticParameter(param, buttonNum);
                        dirCmd.AddStaticParameter("COLOR", colorHex);
                        break;
                    case PuckCommands.SET_CUR_COLOR:
                        dirCmd.RawDescription = "Set LED NAME: " + cbButtonSelect.SelectedItem + " current color to " + colorName;
                        dirCmd.AddStaticParameter(param, buttonNum);
                        dirCmd.AddStaticParameter("COLOR", colorHex);
                        break;
                    case PuckCommands.SET_ALL_ON_COLOR:
                        dirCmd.RawDescription = "Set all NAME LED on colors to " + colorName;
                        dirCmd.AddStaticParameter("COLOR", colorHex);
                        break;
                    case PuckCommands.SET_ALL_OFF_COLOR:
                        dirCmd.RawDescription = "Set all NAME LED off colors to " + colorName;
                        dirCmd.AddStaticParameter("COLOR", colorHex);
                        break;
                    case PuckCommands.SET_ALL_CUR_COLOR:
                        dirCmd.RawDescription = "Set all NAME LED current colors to " + colorName;
                        dirCmd.AddStaticParameter("COLOR", colorHex);
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // Contacts use the CONTACT_NUMBER parameter, and the list index (0 or 1) is used
                // as the number directly.
                param = m_driver.propToString(ContactProperties.CONTACT_NUMBER);
                // Press, release and click are remapped to their contact commands. Any other
                // command keeps the initial dirCmd with no description or parameters; those
                // options are disabled while a contact is selected.
                switch (cmd)
                {
                    case PuckCommands.PRESS_BTN:
                        dirCmd = new DriverCommand(Enum.GetName(typeof(PuckCommands), PuckCommands.PRESS_CNT));
                        dirCmd.RawDescription = "Press Contact NAME: " + cbButtonSelect.Items[buttonNum];
                        dirCmd.AddStaticParameter(param, buttonNum);
                        break;
                    case PuckCommands.RELEASE_BTN:
                        dirCmd = new DriverCommand(Enum.GetName(typeof(PuckCommands), PuckCommands.RELEASE_CNT));
                        dirCmd.RawDescription = "Release Contact NAME: " + cbButtonSelect.Items[buttonNum];
                        dirCmd.AddStaticParameter(param, buttonNum);
                        break;
                    case PuckCommands.CLICK_BTN:
                        dirCmd = new DriverCommand(Enum.GetName(typeof(PuckCommands), PuckCommands.CLICK_CNT));
                        dirCmd.RawDescription = "Click Contact NAME: " + cbButtonSelect.Items[buttonNum];
                        dirCmd.AddStaticParameter(param, buttonNum);
                        break;
                }
            }
            // The event is raised only if some handler is subscribed.
            if (dirCmd != null && CodeItemChanged != null)
            {
                this.CodeItemChanged(CodeItemType.Command, dirCmd.RawDescription, dirCmd.Data);
            }
        }

        /// <summary>
        /// A command is regenerated only when the returned colour differs from the current one, so
        /// choosing the same colour raises nothing.
        /// </summary>
        private void LEDColorButton_click(object sender, EventArgs e)
        {
            Color oldColor = LEDColorPickButton.BackColor;
            Color btnColor = Utility.getNewColor(LEDColorPickButton.BackColor);
            if(btnColor != oldColor)
            {
                LEDColorPickButton.BackColor = btnColor;
                PuckCommands command = getSelectedCommand();
                generateDirectorCommand(command);
            }
        }

        /// <summary>
        /// Checks the radios in a fixed order and returns the first one checked. SET_ALL_ON_COLOR
        /// is the fallback, returned both when allOnColorRB is checked and when nothing else
        /// matched.
        /// </summary>
        private PuckCommands getSelectedCommand()
        {
            if (pressRB.Checked)
                return PuckCommands.PRESS_BTN;
            if (releaseRB.Checked)
                return PuckCommands.RELEASE_BTN;
            if (clickRB.Checked)
                return PuckCommands.CLICK_BTN;
            if (ledOnRB.Checked)
                return PuckCommands.TURN_LED_ON;
            if (ledOffRB.Checked)
                return PuckCommands.TURN_LED_OFF;
            if (curColorRB.Checked)
                return PuckCommands.SET_CUR_COLOR;
            if (offColorRB.Checked)
                return PuckCommands.SET_OFF_COLOR;
            if (onColorRB.Checked)
                return PuckCommands.SET_ON_COLOR;
            if (allCurColorRB.Checked)
                return PuckCommands.SET_ALL_CUR_COLOR;
            if (allOffColorRB.Checked)
                return PuckCommands.SET_ALL_OFF_COLOR;
            return PuckCommands.SET_ALL_ON_COLOR;
            
        }

        /// <summary>
        /// Every radio button is wired here, so any action click immediately rebuilds and reports
        /// the command.
        /// </summary>
        private void processRadio_Click(object sender, EventArgs e)
        {
            PuckCommands command = getSelectedCommand();
            generateDirectorCommand(command);
        }

        private void cbButtonSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 and 1 are the contact entries, and anything above them is a button.
            if(cbButtonSelect.SelectedIndex > 1)
            {
                enableNonContactOptions();
                PuckCommands command = getSelectedCommand();
                generateDirectorCommand(command);
            }
            else
            {
                // While a contact is selected, the LED and colour actions are disabled. If one of
                // them was checked, Press is forced on, so the command built next maps to a
                // contact command.
                disableNonContactOptions();
                if (!pressRB.Checked && !releaseRB.Checked && !clickRB.Checked)
                {
                    pressRB.Checked = true;
                }
                PuckCommands command = getSelectedCommand();
                generateDirectorCommand(command);
            }
        }

        /// <summary>
        /// Disables all eight LED and colour radios, leaving only press, release and click usable.
        /// </summary>
        private void disableNonContactOptions()
        {
            ledOffRB.Enabled = false;
            ledOnRB.Enabled = false;
            onColorRB.Enabled = false;
            offColorRB.Enabled = false;
            curColorRB.Enabled = false;
            allOffColorRB.Enabled = false;
            allOnColorRB.Enabled = false;
            allCurColorRB.Enabled = false;
        }

        /// <summary>
        /// Re-enables exactly the radios that disableNonContactOptions turned off.
        /// </summary>
        private void enableNonContactOptions()
        {
            ledOffRB.Enabled = true;
            ledOnRB.Enabled = true;
            onColorRB.Enabled = true;
            offColorRB.Enabled = true;
            curColorRB.Enabled = true;
            allOffColorRB.Enabled = true;
            allOnColorRB.Enabled = true;
            allCurColorRB.Enabled = true;
        }
    }
}
