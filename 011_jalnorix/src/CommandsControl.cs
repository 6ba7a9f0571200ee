/*
 * Lets a user pick one door-station, intercom or button-LED command and reports it as a code item.
 * Click and selection handlers either set the currentButtonSelection property or change one LED
 * state through setButtonSelection. Both paths build a DriverCommand and hand its data, with
 * readable text, to InformCodeItem, which raises CodeItemChanged. The paths share the radio
 * buttons, and each clears the other's checks so only one kind of choice shows as selected. The
 * Load handler uses the driver from the second constructor to decide whether the LED group shows
 * and to fill the device and group lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Quasario.Common;
using Quasario.Client;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace jalnorix
{
    public partial class CommandsControl : UserControl, ICodeItemControl
    {
        // Define the names of the commands
        // must match entries in the driverworks xml file
        public const string LedStateStr        = "SET_DOOR_STATION_LED_STATE";
        /// <summary>
        /// Key of the one static parameter on an LED command; its value packs all three LED states
        /// into a single integer built in setButtonSelection.
        /// </summary>
        public const string ParamStateStr      = "STATE";
        public const string RedParamStateStr   = "RED_LED_STATE";
        public const string BlueParamStateStr  = "BLUE_LED_STATE";
        public const string GreenParamStateStr = "GREEN_LED_STATE";

        /// <summary>
        /// The int values of SipCall (4), SipBroadcast (5) and SipEnd (6) are passed as command ids
        /// to DriverCommand, so reordering or inserting members changes the ids those commands
        /// carry.
        /// </summary>
        private enum ButtonId { RingDoorbell, EnableButtonBacklight, DisableButtonBacklight, EnableToggle, SipCall, SipBroadcast, SipEnd };

        // for controlling LEDs
        private enum ButtonState { On, Off };
        private enum ButtonType { Red, Blue, Green };

        /// <summary>
        /// Load reads this field without a null check, so the control must be built through the
        /// Driver overload before it loads.
        /// </summary>
        private Driver m_driver;   // must be set by the Driver via the overloaded constructor

        /// <summary>
        /// Starts as RingDoorbell, but no command is sent for that start value until a handler
        /// assigns the property.
        /// </summary>
        private ButtonId m_currentButtonSelection = ButtonId.RingDoorbell;

        /// <summary>
        /// The three LED fields are reset to Off whenever an intercom or door command is chosen, so
        /// an LED command always starts from all-off plus the one changed colour.
        /// </summary>
        private ButtonState m_redLed   = ButtonState.Off;
        private ButtonState m_blueLed  = ButtonState.Off;
        private ButtonState m_greenLed = ButtonState.Off;

        /// <summary>
        /// Raised by InformCodeItem with the command type, the readable text and the command data
        /// each time a choice is made.
        /// </summary>
        public event CodeItemChangedEventHandler CodeItemChanged;

        /// <summary>
        /// Calls ResetLED first to clear all LED and intercom checks, then checks only the radio
        /// matching the current selection.
        /// </summary>
        private void HighlightChosenIntercomButton()
        {
            ResetLED();
            radioRingDoor.Checked = (m_currentButtonSelection == ButtonId.RingDoorbell);
            radioEnableButonLite.Checked = (m_currentButtonSelection == ButtonId.EnableButtonBacklight);
            radioEnableToggle.Checked = (m_currentButtonSelection == ButtonId.EnableToggle);

            regCallRB.Checked = (m_currentButtonSelection == ButtonId.SipCall);
            broadcastRB.Checked = (m_currentButtonSelection == ButtonId.SipBroadcast);
            endCallRB.Checked = (m_currentButtonSelection == ButtonId.SipEnd);
        }

        /// <summary>
        /// The setter has no equality check, so assigning the same value again still re-highlights
        /// and re-sends the command; the combo box handlers rely on this to resend with a new list
        /// selection.
        /// </summary>
        private ButtonId currentButtonSelection
        {
            get
            {
                return m_currentButtonSelection;
            }
            set
            {
                m_currentButtonSelection = value;
                // Highlight before building the command so the LED state is already cleared when
                // the new command is reported.
                HighlightChosenIntercomButton();
                switch (m_currentButtonSelection)
                {
                    case ButtonId.RingDoorbell:
                        {
                            DriverCommand command = new DriverCommand("PRO_RING_DOOR_STATION", "Ring the doorbell");
                            InformCodeItem(command, "Ring the doorbell");
                            break;
                        }

                    case ButtonId.EnableButtonBacklight:
                        {
                            DriverCommand command = new DriverCommand("PRO_ENABLE_BUTTON_BACKLIGHT", "Enable button backlight");
                            InformCodeItem(command, "Enable button backlight");
                            break;
                        }

                    case ButtonId.DisableButtonBacklight:
                        {
                            DriverCommand command = new DriverCommand("PRO_DISABLE_BUTTON_BACKLIGHT", "Disable button backlight");
                            InformCodeItem(command, "Disable button backlight");
                            break;
                        }
                    
                    case ButtonId.EnableToggle:
                        {
                            DriverCommand command = new DriverCommand("PRO_ENABLE_TOGGLE", "Enable toggle");
                            InformCodeItem(command, "Enable toggle");
                            break;
                        }

                    case ButtonId.SipEnd:
                        {
                            string transText = "End Current Session on NAME";
                            // End-call, start-call and broadcast commands use the overload that
                            // also takes the enum value as an id; the door and backlight commands
                            // do not.
                            DriverCommand command = new DriverCommand((int)ButtonId.SipEnd, "PRO_DOOR_STATION_END_CALL", transText);
                            InformCodeItem(command, transText);
                            break;
                        }

                    case ButtonId.SipCall:
                        {
                            // With no device selected (index -1) nothing is reported, so picking
                            // Regular Call before choosing a device sends no command until a
                            // device is chosen.
                            int index = deviceNames.SelectedIndex;
                            if (index >= 0)
                            {
                                string aor = deviceNames.Items[index].ToString();
                                aor.Trim();
                                string transText = "Start a Call to '" + aor + "' from NAME";
                                DriverCommand command = new DriverCommand((int)ButtonId.SipCall, "PRO_DOOR_STATION_START_CALL", transText);
                                // The display text comes from the combo item, but the aor
                                // parameter comes from the driver by the same index, so the list
                                // must stay in the order BuildDeviceList returned.
                                command.AddStaticParameter("aor", m_driver.GetAOR(index));
                                InformCodeItem(command, transText);
                            }
                            break;
                        }
                        
                    case ButtonId.SipBroadcast:
                        {
                            int selectedIndex = groupNames.SelectedIndex;
                            // As with calls, no broadcast is reported until a group is selected;
                            // here the parameter is the item's text rather than a driver lookup.
                            if (selectedIndex >= 0)
                            {
                                string groupName = groupNames.Items[selectedIndex].ToString();
                                groupName.Trim();
                                string transText = "Start a Broadcast to group '" + groupName + "' from NAME";
                                DriverCommand command = new DriverCommand((int)ButtonId.SipBroadcast, "PRO_DOOR_STATION_START_BROADCAST", transText);
                                command.AddStaticParameter("groupName", groupName);
                                InformCodeItem(command, transText);
                            }
                            break;
                        }
                }
            }
        }
        
        /// <summary>
        /// Clears the LED fields and both radios of each colour, plus the three intercom radios;
        /// the door-station radios are left for the caller to set.
        /// </summary>
        private void ResetLED()
        {
            m_redLed   = ButtonState.Off;
            rbRedLedOn.Checked = false;
            rbRedLedOff.Checked = false;

            m_blueLed  = ButtonState.Off;
            rbBlueLedOn.Checked = false;
            rbBlueLedOff.Checked = false;

            m_greenLed = ButtonState.Off;
            rbGreenLedOn.Checked = false;
            rbGreenLedOff.Checked = false;

            regCallRB.Checked = false;
            broadcastRB.Checked = false;
            endCallRB.Checked = false;
        }

        public CommandsControl() 
        {
            InitializeComponent();
            // Called after InitializeComponent because it touches the designer-created radio
            // buttons.
            ResetLED();
        }
        
        public CommandsControl(Driver driver) : this()
        {
            m_driver = driver;
        }

        /// <summary>
        /// Syncs the LED radios from the three state fields, one pair per colour.
        /// </summary>
        private void HighlightChosenButton()
        {
            rbRedLedOn.Checked   = (m_redLed == ButtonState.On);
            rbRedLedOff.Checked  = (m_redLed == ButtonState.Off);

            rbBlueLedOn.Checked  = (m_blueLed == ButtonState.On);
            rbBlueLedOff.Checked = (m_blueLed == ButtonState.Off);

            rbGreenLedOn.Checked = (m_greenLed == ButtonState.On);
            rbGreenLedOn.Checked = (m_greenLed == ButtonState.Off);
        }

        /// <summary>
        /// Returns the stored state for a colour, or Off if the value matches no case.
        /// </summary>
        private ButtonState getButtonSelection(ButtonType button)
        {
            ButtonState value = ButtonState.Off;
            switch (button)
            {
                case ButtonType.Red:
                    value = m_redLed;
                    break;
                case ButtonType.Blue:
                    value = m_blueLed;
                    break;
                case ButtonType.Green:
                    value = m_greenLed;
                    break;
            }


            return value;
        }

        /// <summary>
        /// Updates one colour's field, then builds a command from all three fields so every LED
        /// command carries the full state, not only the change.
        /// </summary>
        private void setButtonSelection(ButtonType button, ButtonState btnStateValue)
        {
            string transText = "";
            DriverCommand command;
            int RGBLEDState = 0;
                           
            switch (button)
            {
                case ButtonType.Red:
                    m_redLed = btnStateValue;
                    break;
                case ButtonType.Blue:
                    m_blueLed = btnStateValue;
                    break;
                case ButtonType.Green:
                    m_greenLed = btnStateValue;
                    break;
            }

            // Each flag follows its field; the transText gets one clause per colour, with ToString
            // giving "On" or "Off".
            bool r_val = false, b_val = false, g_val = false;

            if (m_redLed == ButtonState.Off)
            {
                transText = "Set the Red LED " + m_redLed.ToString();
                r_val = false;
            } else if (m_redLed == ButtonState.On)
            {
                transText = "Set the Red LED " + m_redLed.ToString();
                r_val = true;
            }
            if (m_blueLed == ButtonState.Off)
            {
                transText += ", set the Blue LED " + m_blueLed.ToString();
                b_val = false;
            } else if (m_blueLed == ButtonState.On)
            {
                transText += ", set the Blue LED " + m_blueLed.ToString();
                b_val = true;
            }
            if (m_greenLed == ButtonState.Off)
            {
                transText += ", set the Green LED " + m_greenLed.ToString() + ". ";
                g_val = false;
            } else if (m_greenLed == ButtonState.On)
            {
                transText += ", set the Green LED " + m_greenLed.ToString() + ". ";
                g_val = true;
            }

            // Each colour owns its own byte, so the additions never carry and act like a bitwise
            // OR. Example: red On, blue On, green Off gives 0xFF0000 + 0x000000 + 0x0000FF =
            // 0xFF00FF.
            if (r_val)
            {
                RGBLEDState = 0xFF0000;
            } else {
                RGBLEDState = 0x000000;
            }

            if (g_val)
            {
                RGBLEDState += 0x00FF00;
            } else
            {
                RGBLEDState += 0x000000;
            }

            if (b_val)
            {
                RGBLEDState += 0x0000FF;
            } else
            {
                RGBLEDState += 0x000000;
            }

            command = new DriverCommand(LedStateStr, transText);
            command.AddStaticParameter(ParamStateStr, RGBLEDState);
            InformCodeItem(command, transText);

            // Clears the door and intercom radios so only the LED choice looks selected, since
            // this command replaces them.
            radioRingDoor.Checked = false;
            regCallRB.Checked    = false;
            broadcastRB.Checked  = false;
            endCallRB.Checked    = false;
        }

        /// <summary>
        /// The LED group is hidden by the designer and shown here only for RGB drivers or for a
        /// matching service type.
        /// </summary>
        private void CommandsControl_Load(object sender, EventArgs e)
        {
            if (m_driver.HasRGBLight)
            {
                this.groupBox3.Visible = true;
            } else {
                // Looks up this device's network binding to learn its service type; if several
                // bindings share the DeviceID, the last one found wins, and with none ServiceType
                // keeps its earlier value.
                ArrayList bindings = C4System.Instance.BindingManager.GetNetworkBindings(AddressType.ANY_ADDR);
    
                foreach (NetworkBinding binding in bindings)
                {
                    if (binding.DeviceID == m_driver.DeviceID)
                    {
                        m_driver.ServiceType = binding.Address;
                    }
                }
                if(m_driver.ServiceType.Contains("quasario_bcmdssc_doorstation"))
                {
                    this.groupBox3.Visible = true;
                }
            }
            // Items are added in the driver's list order, which the call path depends on when it
            // maps a selected index back through GetAOR.
            System.Collections.IList groups = m_driver.BuildGroupList();
            foreach(IntercomGroup group in groups)
            {
                groupNames.Items.Add(group);
            }
            System.Collections.IList aors = m_driver.BuildDeviceList();
            foreach(string aor in aors)
            {
                deviceNames.Items.Add(aor);
            }

            // The LED radios are shown or hidden together from the one HasLeds flag, separately
            // from whether their group box is visible.
            rbRedLedOn.Visible   = m_driver.HasLeds;
            rbRedLedOff.Visible  = m_driver.HasLeds;
            rbBlueLedOn.Visible  = m_driver.HasLeds;
            rbBlueLedOff.Visible = m_driver.HasLeds;
            rbGreenLedOn.Visible = m_driver.HasLeds;
            rbGreenLedOff.Visible= m_driver.HasLeds;

        }
        
        /// <summary>
        /// Does nothing when there are no subscribers, so choices made before the host attaches a
        /// handler are lost.
        /// </summary>
        private void InformCodeItem(DriverCommand command, string text)
        {
            if (CodeItemChanged != null)
            {
                CodeItemChanged(CodeItemType.Command, text, command.Data);
            }
        }

		/// <summary>
		/// Each LED handler changes one colour and sends the combined state of all three.
		/// </summary>
		private void rbRedLedOn_Click(object sender, EventArgs e)
        {            
            setButtonSelection(ButtonType.Red, ButtonState.On);
        }

        private void rbRedLedOff_Click(object sender, EventArgs e)
        {
            setButtonSelection(ButtonType.Red, ButtonState.Off);
        }

        private void rbBlueLedOn_Click(object sender, EventArgs e)
        {
            setButtonSelection(ButtonType.Blue, ButtonState.On);
        }

        private void rbBlueLedOff_Click(object sender, EventArgs e)
        {
            setButtonSelection(ButtonType.Blue, ButtonState.Off);
        }

		private void rbGreenLedOn_Click(object sender, EventArgs e)
		{
            setButtonSelection(ButtonType.Green, ButtonState.On);
		}

        private void rbGreenLedOff_Click(object sender, EventArgs e)
        {
            setButtonSelection(ButtonType.Green, ButtonState.Off);
        }

        /// <summary>
        /// The door, call, broadcast and end-call handlers go through the property setter, which
        /// clears the LED state and sends the matching command.
        /// </summary>
        private void radioRingDoor_Click(object sender, EventArgs e)
        {
            currentButtonSelection = ButtonId.RingDoorbell;
        }

        private void regCallRB_Click(object sender, EventArgs e)
        {
            currentButtonSelection = ButtonId.SipCall;
        }

        private void broadcastRB_Click(object sender, EventArgs e)
        {
            currentButtonSelection = ButtonId.SipBroadcast;
        }

        private void endCallRB_Click(object sender, EventArgs e)
        {
            currentButtonSelection = ButtonId.SipEnd;
        }

        /// <summary>
        /// Picking a device switches to a regular call, or resends the call with the new device if
        /// that mode was already chosen.
        /// </summary>
        private void deviceNames_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (currentButtonSelection != ButtonId.SipCall)
            {
                currentButtonSelection = ButtonId.SipCall;
            }
            else
            {
                // Self-assignment re-runs the setter so the call is re-sent to the newly selected
                // device.
                currentButtonSelection = currentButtonSelection;
            }
        }

        /// <summary>
        /// Same pattern as device selection, for broadcast groups.
        /// </summary>
        private void groupNames_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (currentButtonSelection != ButtonId.SipBroadcast)
            {
                currentButtonSelection = ButtonId.SipBroadcast;
            }
            else
            {
                currentButtonSelection = currentButtonSelection;
            }
        }

        /// <summary>
        /// The toggle and both backlight handlers send commands with no parameters.
        /// </summary>
        private void radioEnableToggle_Click(object sender, EventArgs e)
        {
            currentButtonSelection = ButtonId.EnableToggle;
        }

        private void radioEnableButonLite_Click(object sender, EventArgs e)
        {
            currentButtonSelection = ButtonId.EnableButtonBacklight;
        }

        private void radioDisableButonLite_Click(object sender, EventArgs e)
        {
            currentButtonSelection = ButtonId.DisableButtonBacklight;
        }
    }
}
