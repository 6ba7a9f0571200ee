/*
 * Lets the user view and change a door station's settings through a Driver. The driver constructor
 * subscribes to Wi-Fi strength updates. On Load, the control fills the intercom group list, works
 * out the device's service type from the network bindings, and only then reads the current
 * settings. Those settings are written into the controls, and many of the controls' handlers send
 * SET commands back through the same driver, so loading values can itself produce commands. The
 * backlight is shown either as a single on/off checkbox or, on door stations whose service type
 * matches, as red/green/blue radio pairs packed into one 0xRRGGBB value in LedVaule.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Quasario.Common;
using Quasario.Common.Driver.Touchscreen;
using Quasario.Common.Driver;
using System.Xml;
using Quasario.Designer.Interfaces;
using Quasario.Client;

namespace ixlarel
{
    public partial class PropertiesControl : UserControl
    {
        #region types---
        /// <summary>
        /// On is the first member, so the three m_*Led fields start as On until a radio click sets
        /// them.
        /// </summary>
        enum ButtonState { On, Off };
        enum ButtonType { Red, Blue, Green };

        /// <summary>
        /// Leaves m_driver null and is used where no driver is supplied.
        /// </summary>
        public PropertiesControl()
        {
            InitializeComponent();
            // The designer already sets this box to checked, so the value does not change and
            // CheckedChanged does not fire here.
            checkDoorBellRing.Checked = true;

        }

        private readonly Driver m_driver;
        private ButtonState m_redLed;
        private ButtonState m_blueLed;
        private ButtonState m_greenLed;

        public PropertiesControl(Driver driver)
        {
            InitializeComponent();
            m_driver = driver;
            // wifiChanged may be raised off the UI thread, and the handler marshals itself back
            // onto it.
            m_driver.wifiChanged += new Driver.IntercomWifiStrength(wifiChanged);

            versionTxt.Text = m_driver.GetDriverVersion;
        }

        #endregion

        #region actions--
        /// <summary>
        /// The steps run in order for two reasons. The group list must be filled before
        /// GetProperties looks up the saved group name in it. groupBox3's visibility must be set
        /// first because GetProperties decides between the checkbox and the radio buttons by
        /// reading it.
        /// </summary>
        private void PropertiesControl_Load(object sender, EventArgs e)
        {
            PopulateIntercomGroup();

            // The reply is not read here. The strength comes back through the wifiChanged
            // subscription.
            DriverCommand cmd = new DriverCommand("GET_WIFI_STRENGTH");
            m_driver.DataToDriver(cmd.Data);

            #region determine service type of device
            // Every Music binding is checked, so if several match this device the last one's
            // address becomes the ServiceType.
            System.Collections.ArrayList bindings = C4System.Instance.BindingManager.GetNetworkBindings(AddressType.Music);
                foreach (NetworkBinding nb in bindings)
                {
                    if (nb.DeviceID == m_driver.DeviceID)
                        m_driver.ServiceType = nb.Address;
                }
            #endregion
            // On matching devices, the per-colour LED group replaces the plain backlight checkbox.
            if (m_driver.ServiceType.Contains("quasario_bcmdssc_doorstation"))
            {
                this.groupBox3.Visible = true;    // show button backlight group items
                enableBLiteCB.Visible = false;
            }
            GetProperties();
            cb_ConservativeAEC.Visible = m_driver.CanSetConservativeAEC;
        }

        /// <summary>
        /// Runs on Enter. It clears the list first so the groups are not appended a second time on
        /// top of the ones added during Load.
        /// </summary>
        private void IntercomGroup_Load(object sender, EventArgs e)
        {
            cbIntercomGroup.Items.Clear();
            PopulateIntercomGroup();
        }

        /// <summary>
        /// Queries the device with a call that waits for a string reply. An empty reply leaves
        /// every control as it was.
        /// </summary>
        void GetProperties()
        {
            DriverCommand dc = new DriverCommand("GET_PROPERTIES");
            string str = m_driver.DataToDriverEx(dc.Data);
            if (str != "")
            {
                // Raised while device values are written into controls, because those writes
                // trigger the change handlers that send commands through m_driver. It is lowered
                // again at the end.
                m_driver.m_ReceivingFromDevice = true;
                XmlDocument xmlProperties = new XmlDocument();
                xmlProperties.LoadXml(str);
                XmlNode properties = xmlProperties.SelectSingleNode("//properties");
                if (null != properties)
                {
                    XmlNode nodeDoorBellRing = properties.SelectSingleNode("door_bell_ring");
                    // Any text other than "false", compared without regard to case, counts as
                    // ringing on.
                    if(nodeDoorBellRing.InnerText.ToLower() == "false")
                    {
                        checkDoorBellRing.Checked = false;
                    }
                    else
                    {
                        checkDoorBellRing.Checked = true;
                    }

                    nodeDoorBellRing = properties.SelectSingleNode("doorstation_mode");
                    // A missing mode node selects index 0. Setting SelectedIndex fires
                    // cmbDoorBellButton_SelectedIndexChanged, which sends the mode back to the
                    // device.
                    cmbDoorBellButton.SelectedIndex = (nodeDoorBellRing != null) ? selectedIndex_from_mode(int.Parse(nodeDoorBellRing.InnerText)) : 0;

                    XmlNode nodeCameraEnabled = properties.SelectSingleNode("camera_enabled");
                    if(nodeCameraEnabled.InnerText.ToLower() == "false")
                    {
                        enableCameraCB.Checked = false;
                    }
                    else
                    {
                        enableCameraCB.Checked = true;
                    }

                    XmlNode nodeAEC = properties.SelectSingleNode("conservative_aec");
                    // bool.Parse accepts only "true" or "false" in any case.
                    m_driver.UseConservativeAEC = bool.Parse(nodeAEC.InnerText);

                    XmlNode nodeFrontButton = properties.SelectSingleNode("led_value");
                    // If led_value is absent, LedVaule keeps whatever value it already had.
                    if (nodeFrontButton != null)
                    {
                        m_driver.LedVaule = int.Parse(nodeFrontButton.InnerText);
                    }
                    if (!groupBox3.Visible)
                    {
                        // With the checkbox layout, any nonzero value, such as 0xFF00, shows as
                        // enabled.
                        if (m_driver.LedVaule == 0)
                        {
                            enableBLiteCB.Checked = false;
                        }
                        else
                        {
                            enableBLiteCB.Checked = true;
                        }
                    }
                    else
                    {
                       getLedButtonSelection(m_driver.LedVaule);
                    }


                    XmlNode nodeIntercomGroup = properties.SelectSingleNode("door_station_group");
                    bool found = false;

                    // Matches the reply's group name against the Name of each group already placed
                    // in the combo box.
                    foreach (IntercomGroup group in this.cbIntercomGroup.Items)
                    {
                        if (group.Name == nodeIntercomGroup.InnerText)
                        {
                            found = true;
                            break;
                        }
                    }
                    if ((nodeIntercomGroup.InnerText != "") && found != false)
                    {
                        this.cbIntercomGroup.Text = nodeIntercomGroup.InnerText;
                    }
                    else
                    {
                        // Falls back to the first group when the name is empty or unknown.
                        // Changing the selection from none to 0 fires
                        // cbIntercomGroup_SelectedIndexChanged, which sends that group to the
                        // device.
                        if (this.cbIntercomGroup.Items != null)
                            if (this.cbIntercomGroup.Items.Count > 0)
                                this.cbIntercomGroup.SelectedIndex = 0;
                    }

                    // The AEC box reacts to Click, not CheckedChanged, so setting it here does not
                    // write the value back.
                    cb_ConservativeAEC.Checked = m_driver.UseConservativeAEC;
                }
                m_driver.m_ReceivingFromDevice = false;
            }
        }

        private void PopulateIntercomGroup()
        {
            List<IntercomGroup> icGroupList;

            // The items are cast to IntercomGroup, because cbIntercomGroup_SelectedIndexChanged
            // and GetProperties cast the combo box items back to that type.
            icGroupList = m_driver.BuildGroupList().Cast<IntercomGroup>().ToList();
            foreach (IntercomGroup group in icGroupList)
            {
                cbIntercomGroup.Items.Add(group);
            }
        }

        /// <summary>
        /// Returns false when the reply is null or empty. Otherwise it returns true unless the
        /// reply's root element is named "fail". A reply that is not valid XML is rethrown with the
        /// raw text included in the message.
        /// </summary>
        private bool SendGroupState(IntercomGroup icg)
        {
            string str;
            XmlDocument xmlProperties;
            DriverCommand command = new DriverCommand(0, "SET_DOOR_STATION_GROUP", "");

            command.AddStaticParameter("name", "INT", icg.Name);
            command.AddStaticParameter("groupId", "INT", icg.Group_ID.ToString());
            str = m_driver.DataToDriverEx(command.Data);
            if (!string.IsNullOrEmpty(str))
            {
                xmlProperties = new XmlDocument();
                try
                {
                    xmlProperties.LoadXml(str);
                }
                catch (XmlException exception)
                {
                    throw new Exception("XML Parsing Error. XML follows:\r\n" + str, exception);
                }
                return (xmlProperties.SelectSingleNode("fail") == null);
            }
            return false;
        }

        private void cbIntercomGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            IntercomGroup icg = (IntercomGroup)cbIntercomGroup.SelectedItem;

            if (icg != null)
            {

                // The success result is ignored, and the combo box keeps the new selection either
                // way.
                SendGroupState(icg);
            }
        }
        private void wifiBtn_Click(object sender, EventArgs e)
        {
            DriverCommand setVolume = new DriverCommand("GET_WIFI_STRENGTH");
            m_driver.DataToDriver(setVolume.Data);
        }

        /// <summary>
        /// Calls from another thread re-enter through BeginInvoke, which queues the update without
        /// waiting for it. For example, 73 shows as "73%", while 0 or a negative value shows as
        /// "N/A".
        /// </summary>
        private void wifiChanged(int strength)
        {
            if (this.InvokeRequired)
            {
                Quasario.Common.Driver.Touchscreen.TouchscreenBase.IntercomWifiStrength intercomWifiStrength = new Quasario.Common.Driver.Touchscreen.TouchscreenBase.IntercomWifiStrength(wifiChanged);
                this.BeginInvoke(intercomWifiStrength, strength);
            }
            else
            {
                if (strength <= 0)
                    wifiTxt.Text = "N/A";
                else
                    wifiTxt.Text = strength.ToString() + "%";
            }
        }

        /// <summary>
        /// Sends the state as the string "1" or "0". This also runs when GetProperties changes the
        /// box.
        /// </summary>
        private void checkDoorBellRing_CheckedChanged(object sender, EventArgs e)
        {
            DriverCommand setDoorBellRing = new DriverCommand("SET_DOOR_BELL_RING");
            if (checkDoorBellRing.Checked == true)
                setDoorBellRing.AddStaticParameter("doorBellRing", "STRING", "1");
            else
                setDoorBellRing.AddStaticParameter("doorBellRing", "STRING", "0");

            m_driver.DataToDriverEx(setDoorBellRing.Data);
        }

        private void enableCameraCB_CheckedChanged(object sender, EventArgs e)
        {
            DriverCommand setCameraEnabled = new DriverCommand("SET_CAMERA_ENABLED");
            if (enableCameraCB.Checked == true)
                setCameraEnabled.AddStaticParameter("cameraEnabled", "STRING", "1");
            else
                setCameraEnabled.AddStaticParameter("cameraEnabled", "STRING", "0");

            m_driver.DataToDriverEx(setCameraEnabled.Data);
        }

        private void rebootBtn_Click(object sender, EventArgs e)
        {
            DriverCommand reboot = new DriverCommand("REBOOT_DOORSTATION");
            m_driver.DataToDriverEx(reboot.Data);
        }

        private void enanleBLiteCB_CheckedChanged(object sender, EventArgs e)
        {

            // 255 is 0xFF, the same value that getLedButtonSelection reads as blue only.
            if (enableBLiteCB.Checked == true)
                m_driver.LedVaule = 255;
            else
                m_driver.LedVaule = 0;

            DriverCommand cmd = new DriverCommand("SET_BUTTON_BACKLIGHT");

            cmd.AddStaticParameter("buttonLightEnabled", m_driver.LedVaule);
            m_driver.DataToDriverEx(cmd.Data);
        }

        private void versionTxt_TextChanged(object sender, EventArgs e)
        {

        }
        #endregion- 
        #region LED State---
        void GetLED()
        {
            DriverCommand d = new DriverCommand("GET_LED_STATE");
            m_driver.DataToDriverEx(d.Data);
        }

        /// <summary>
        /// Sets each colour's On/Off pair from the stored m_*Led fields.
        /// </summary>
        void HighlightChosenButton()
        {
            rbRedLedOn.Checked = (m_redLed == ButtonState.On); rbRedLedOff.Checked = (m_redLed == ButtonState.Off);
            rbBlueLedOn.Checked = (m_blueLed == ButtonState.On); rbBlueLedOff.Checked = (m_blueLed == ButtonState.Off);
            rbGreenLedOn.Checked = (m_greenLed == ButtonState.On); rbGreenLedOff.Checked = (m_greenLed == ButtonState.Off);
        }

        /// <summary>
        /// Stores the clicked colour's state in its field. The value it sends, however, is built
        /// from the radio buttons themselves.
        /// </summary>
        void setButtonSelection(ButtonType button, ButtonState btnStateValue)
        {
            int intensity = 0;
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
            #region determine led state---
            // A colour counts as lit unless its Off button is checked and its On button is not, so
            // a pair with neither button checked counts as on.
            bool red = true;
            bool blue = true;
            bool green = true;
            if (rbRedLedOn.Checked == false && rbRedLedOff.Checked == true) red = false;
            if (rbBlueLedOn.Checked == false && rbBlueLedOff.Checked == true) blue = false;;
            if (rbGreenLedOn.Checked == false && rbGreenLedOff.Checked == true) green = false;
            // Red fills the top byte, and green and blue are added below it. For example, red off,
            // green on and blue on give 0 + 0xFF00 + 0xFF = 0xFFFF.
            if (red == true) intensity = 0xff0000; else intensity = 0;
            if (green == true) intensity += 0xff00; else intensity = intensity;
            if (blue == true) intensity += 0xff; else intensity = intensity;

            #endregion 
            #region now set to new state---
            // Storing the value keeps LedVaule in step with what was last sent to the device.
            m_driver.LedVaule = intensity;
            DriverCommand d = new DriverCommand("SET_DOOR_STATION_LED_STATE");
            d.AddStaticParameter("STATE", intensity);
            m_driver.DataToDriverEx(d.Data);
            #endregion------

        }
        /// <summary>
        /// Only the seven exact full-byte combinations are recognised. Any other value, for example
        /// 0x7F0000, falls to default and shows every colour as off. These are programmatic Checked
        /// changes, and the handlers listen for Click, so no commands are sent from here.
        /// </summary>
        void getLedButtonSelection(int ledStateValue)
        {
            int ls = ledStateValue;
            switch (ls)
            {
                case 0xFF:       // Blue
                    rbRedLedOn.Checked = false; rbRedLedOff.Checked = true;
                    rbBlueLedOn.Checked = true; rbBlueLedOff.Checked = false;
                    rbGreenLedOn.Checked = false; rbGreenLedOff.Checked = true;
                    break;
                case 0xFF00:       // Green
                    rbRedLedOn.Checked = false; rbRedLedOff.Checked = true;
                    rbBlueLedOn.Checked = false; rbBlueLedOff.Checked = true;
                    rbGreenLedOn.Checked = true; rbGreenLedOff.Checked = false;
                    break;
                case 0xFFFF:       // Green + Blue
                    rbRedLedOn.Checked = false; rbRedLedOff.Checked = true;
                    rbBlueLedOn.Checked = true; rbBlueLedOff.Checked = false;
                    rbGreenLedOn.Checked = true; rbGreenLedOff.Checked = false;
                    break;
                case 0xFF0000:     // Red
                    rbRedLedOn.Checked = true; rbRedLedOff.Checked = false;
                    rbBlueLedOn.Checked = false; rbBlueLedOff.Checked = true;
                    rbGreenLedOn.Checked = false; rbGreenLedOff.Checked = true;
                    break;
                case 0xFF00FF:     // red and Blue
                    rbRedLedOn.Checked = true; rbRedLedOff.Checked = false;
                    rbBlueLedOn.Checked = true; rbBlueLedOff.Checked = false;
                    rbGreenLedOn.Checked = false; rbGreenLedOff.Checked = true;
                    break;
                case 0xFFFF00:     // Red + Green
                    rbRedLedOn.Checked = true; rbRedLedOff.Checked = false;
                    rbBlueLedOn.Checked = false; rbBlueLedOff.Checked = true;
                    rbGreenLedOn.Checked = true; rbGreenLedOff.Checked = false;
                    break;
                case 0xFFFFFF:     // Red, Green and Blue (White)
                    rbRedLedOn.Checked = true; rbRedLedOff.Checked = false;
                    rbBlueLedOn.Checked = true; rbBlueLedOff.Checked = false;
                    rbGreenLedOn.Checked = true; rbGreenLedOff.Checked = false;
                    break;
                default:
                    rbRedLedOn.Checked = false; rbRedLedOff.Checked = true;
                    rbBlueLedOn.Checked = false; rbBlueLedOff.Checked = true;
                    rbGreenLedOn.Checked = false; rbGreenLedOff.Checked = true;
                    break;
            }
        }

        #endregion
        #region LED Button State change event---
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
        /// Only updates the driver property and sends no command from this control.
        /// </summary>
        private void cb_ConservativeAEC_Click(object sender, EventArgs e)
        {
            m_driver.UseConservativeAEC = this.cb_ConservativeAEC.Checked;
        }
        #endregion

        /// <summary>
        /// Index 1 ("Programming Only") maps to mode 2. Every other index, including -1 when
        /// nothing is selected, maps to mode 0.
        /// </summary>
        int mode_from_selectedIndex(int index)
        {
            int ret_val = 0;
            switch (index)
            {
                case 0:
                default:
                    ret_val = 0;
                    break;
                case 1:
                    ret_val = 2;
                    break;
            }
            return ret_val;
        }
        /// <summary>
        /// The inverse of mode_from_selectedIndex. Mode 2 maps to index 1, and any unknown mode
        /// maps to index 0.
        /// </summary>
        int selectedIndex_from_mode(int mode)
        {
            int ret_val = 0;
            switch (mode)
            {
                case 0:
                default:
                    ret_val = 0;
                    break;
                case 2:
                    ret_val = 1;
                    break;
            }
            return ret_val;
        }

        private void cmbDoorBellButton_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The command name comes from the driver's SET_DOORSTATION_MODE_CMD member, not from a
            // string literal.
            DriverCommand cmd = new DriverCommand(m_driver.SET_DOORSTATION_MODE_CMD);
            int i = this.cmbDoorBellButton.SelectedIndex;
            cmd.AddStaticParameter("doorstation_mode", "INT", mode_from_selectedIndex(i).ToString());
            // Sent through DataToDriver, not through the Ex variant whose returned string other
            // methods read.
            m_driver.DataToDriver(cmd.Data);
        }

    }
}
