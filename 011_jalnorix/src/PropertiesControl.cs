/*
 * Shows and edits a door station's settings through its Driver. On load it asks the driver for the
 * current properties as XML and fills the check boxes, text boxes, group list and LED controls
 * from that reply. After that, each user change becomes a DriverCommand sent back through the same
 * driver. Wi-Fi strength is requested without waiting and appears only when the driver raises
 * wifiChanged, which the Driver constructor subscribes to and Dispose unsubscribes. The LED area
 * takes one of two forms, chosen by the bound network address: a single backlight check box
 * sending 0 or 255, or red, green and blue On/Off pairs combined into one RGB mask. Several values
 * are kept both in the controls and on the driver, such as LedVaule, the custom button names and
 * UseConservativeAEC.
 */
using System;
using System.Xml;
using System.Timers;
using System.Windows;
using System.Windows.Forms;
using System.Collections;
using System.Resources;
using Quasario;
using Quasario.Client;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Touchscreen;

namespace jalnorix
{
	/// <summary>
	/// The Load and Enter events drive the reads from the device, and each control's change or
	/// click event drives a write.
	/// </summary>
	public class PropertiesControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Every handler sends through this driver, and only the Driver overload of the constructor
		/// sets it; the parameterless constructor leaves it null.
		/// </summary>
		private readonly Driver m_driver;
		private System.Windows.Forms.ComboBox cbIntercomGroup;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.CheckBox checkBox2;
		private System.Windows.Forms.TextBox customButtonName_1;
		private System.Windows.Forms.TextBox customButtonName_2;
        private System.Windows.Forms.TextBox wifiTxt;
        private System.Windows.Forms.Button wifiBtn;
        private System.Windows.Forms.CheckBox checkBroadcastCall;
        private System.Windows.Forms.CheckBox checkDoorBellRing;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox enableCameraCB;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button rebootBtn;
        private System.Windows.Forms.CheckBox enanleBLiteCB;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox versionTxt;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbBlueLedOn;
        private System.Windows.Forms.RadioButton rbBlueLedOff;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rbGreenLedOff;
        private System.Windows.Forms.RadioButton rbGreenLedOn;
        private System.Windows.Forms.GroupBox groupBoxRed;
        private System.Windows.Forms.RadioButton rbRedLedOff;
        private System.Windows.Forms.RadioButton rbRedLedOn;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox cb_ConservativeAEC;
        /// <summary>
        /// Tells setButtonSelection which colour's field to update.
        /// </summary>
        private enum ButtonType
        {
            Red, 
            Blue,
            Green
        }

        /// <summary>
        /// On is the zero value, so the three LED fields below start as On until a radio click
        /// changes them.
        /// </summary>
        private enum ButtonState
        {
            On, 
            Off
        }

        /// <summary>
        /// Last state clicked for each colour. GetProperties and getLedButtonSelection set the
        /// radio buttons directly and leave these fields as they are, and setButtonSelection builds
        /// its mask from the radios, not from these fields.
        /// </summary>
        private ButtonState m_redLed;
        private ButtonState m_blueLed;
        private ButtonState m_greenLed;

		/// <summary>
		/// Leaves m_driver null; the two Checked settings repeat the designer's initial values.
		/// </summary>
		public PropertiesControl()
		{
            InitializeComponent();
            checkBroadcastCall.Checked = true;
            checkDoorBellRing.Checked = true;
        }

		/// <summary>
		/// The wifiChanged handler added here is removed in Dispose, so the driver stops calling
		/// into a disposed control.
		/// </summary>
		public PropertiesControl(Driver driver)
		{
            InitializeComponent();
            this.m_driver = driver;
            m_driver.wifiChanged += new Quasario.Common.Driver.Touchscreen.TouchscreenBase.IntercomWifiStrength(wifiChanged);
			versionTxt.Text = m_driver.GetDriverVersion;
		}

        private void PropertiesControl_Load(object sender, System.EventArgs e)
		{
            PopulateIntercomGroup();
			// DataToDriver returns nothing used here; wifiTxt changes only when the driver later
			// raises wifiChanged.
			DriverCommand refreshWifi = new DriverCommand("GET_WIFI_STRENGTH");
			m_driver.DataToDriver(refreshWifi.Data);
            // Copies into ServiceType the address of the network binding whose DeviceID matches
            // this driver. With several matches the last one wins, and with none ServiceType keeps
            // its earlier value.
            ArrayList netBinds = C4System.Instance.BindingManager.GetNetworkBindings(0);
            foreach (NetworkBinding networkBinding in netBinds)
            {
                if (networkBinding.DeviceID == m_driver.DeviceID)
                {
                    m_driver.ServiceType = networkBinding.Address;
                }
            }
            // A door station address switches the LED area from the single backlight box to the
            // RGB group. This must happen before GetProperties, which reads groupBox3.Visible to
            // choose which controls receive led_value.
            if (m_driver.ServiceType.Contains("quasario_bcmdssc_doorstation"))
            {
                this.groupBox3.Visible = true;
                this.enanleBLiteCB.Visible = false;

            }
            GetProperties();
            // The box is shown only when the driver reports it can set the option; GetProperties
            // has already filled its checked state either way.
            this.cb_ConservativeAEC.Visible = m_driver.CanSetConservativeAEC;;
        }

        /// <summary>
        /// Runs on the control's Enter event and rebuilds the group list each time, because
        /// PopulateIntercomGroup only appends.
        /// </summary>
        private void IntercomGroup_Load(object sender, System.EventArgs e)
        {
            IntercomGroup selectedGroup = (IntercomGroup)cbIntercomGroup.SelectedItem;
            // Detached while the list is cleared and refilled so that restoring the selection does
            // not send SET_DOOR_STATION_GROUP; it is attached again at the end.
            cbIntercomGroup.SelectedIndexChanged -= new System.EventHandler(this.cbIntercomGroup_SelectedIndexChanged);
            cbIntercomGroup.Items.Clear();
            PopulateIntercomGroup();
            if (selectedGroup != null)
            {
                // The items are fresh objects from BuildGroupList, so the old choice is matched by
                // Text; if no item matches, nothing is selected.
                foreach (IntercomGroup item in cbIntercomGroup.Items)
                {
                    if (item.Text == selectedGroup.Text)
                    {
                        cbIntercomGroup.SelectedItem = item;
                        break;
                    }
                }
            }
            cbIntercomGroup.SelectedIndexChanged += new System.EventHandler(this.cbIntercomGroup_SelectedIndexChanged);
        }

        /// <summary>
        /// Reads every property with one synchronous GET_PROPERTIES call; an empty reply leaves all
        /// controls as they were.
        /// </summary>
        private void GetProperties()
        {
            DriverCommand GetProperties = new DriverCommand("GET_PROPERTIES");
            string strResponse = m_driver.DataToDriverEx(GetProperties.Data);
            if (strResponse != "")
            {
                // Setting Checked or a selection below raises the change handlers whenever a value
                // actually changes, and those handlers send SET commands. This flag stays true for
                // the whole update, and the finally block clears it even if the XML fails to
                // parse.
                m_driver.m_ReceivingFromDevice = true;
                try
                {
                XmlDocument xDoc = new XmlDocument();
                xDoc.LoadXml(strResponse);

                XmlNode tempNode;
                XmlNode xNodes;

                // now get properties
                xNodes = xDoc.SelectSingleNode("//properties");
                if (xNodes != null)
                {
                    tempNode = xNodes.SelectSingleNode("door_bell_ring");
                    // Only the text false, in any letter case, clears the box; any other text
                    // checks it.
                    if (tempNode.InnerText.ToLower() == "false")
                        checkDoorBellRing.Checked = false;
                    else
                        checkDoorBellRing.Checked = true;

                    // The element is read under the name braodcast_calls, with the same false-only
                    // rule as door_bell_ring.
                    tempNode = xNodes.SelectSingleNode("braodcast_calls");
                    if (tempNode.InnerText.ToLower() == "false")
                        checkBroadcastCall.Checked = false;
                    else
                        checkBroadcastCall.Checked = true;

                    tempNode = xNodes.SelectSingleNode("camera_enabled");
                    if (tempNode.InnerText.ToLower() == "false")
                        enableCameraCB.Checked = false;
                    else
                        enableCameraCB.Checked = true;

                    tempNode = xNodes.SelectSingleNode("conservative_aec");
                    // Only "true" or "false" in any case is taken; a missing node or any other
                    // text keeps the driver's value.
                    bool conservativeAEC;
                    if (tempNode != null && Boolean.TryParse(tempNode.InnerText, out conservativeAEC))
                        m_driver.UseConservativeAEC = conservativeAEC;

                    tempNode = xNodes.SelectSingleNode("led_value");
                    // A missing led_value keeps the driver's current LedVaule; a present one must
                    // parse as an Int32.
                    if (tempNode != null)
                        m_driver.LedVaule = Int32.Parse(tempNode.InnerText);

                    // A hidden RGB group means the single backlight box is used, and any nonzero
                    // value checks it, so 0x00FF00 also shows as checked.
                    if (!this.groupBox3.Visible)
                    {
                        if (m_driver.LedVaule == 0)
                            enanleBLiteCB.Checked = false;
                        else
                            enanleBLiteCB.Checked = true;
                    }
                    else
                    {
                        // Maps the packed RGB value onto the three On/Off radio pairs.
                        getLedButtonSelection(m_driver.LedVaule);    
                    }      

                    tempNode = xNodes.SelectSingleNode("door_station_group");
                    // The reported group is selected only when some list item has the same Text.
                    // Otherwise the first item is picked, which can raise SelectedIndexChanged and
                    // send that group to the device.
                    bool groupExists = false;
                    foreach (IntercomGroup item in cbIntercomGroup.Items)
                    {
                        if (item.Text == tempNode.InnerText)
                        {
                            groupExists = true;
                            break;
                        }
                    }

                    if (tempNode.InnerText != "" && groupExists != false)
                        cbIntercomGroup.Text = tempNode.InnerText;
                    else if (cbIntercomGroup.Items != null && cbIntercomGroup.Items.Count > 0)
                        cbIntercomGroup.SelectedIndex = 0;

                    // re-load configuration
                    XmlNode tempValueNode;
                    XmlNode tempStateNode;
                    XmlNode tempValueNode1;
                    XmlNode tempStateNode1;

                    tempValueNode = xNodes.SelectSingleNode("custom_button_value_0");
                    tempStateNode = xNodes.SelectSingleNode("custom_button_state_0");
                    tempValueNode1 = xNodes.SelectSingleNode("custom_button_value_1");
                    tempStateNode1 = xNodes.SelectSingleNode("custom_button_state_1");

                    // Names are set before the check boxes so that any SET_CUSTOM_BUTTON raised by
                    // a changed Checked carries the device's name. The text boxes send on Leave,
                    // not on text change, so setting Text here sends nothing.
                    this.customButtonName_1.Text = tempValueNode.InnerText;
                    this.customButtonName_2.Text = tempValueNode1.InnerText;
                    m_driver.CustomButtonName1 = this.customButtonName_1.Text;
                    m_driver.CustomButtonName2 = this.customButtonName_2.Text;
                    // Only the exact lower-case text on checks a button; anything else, including
                    // On, leaves it unchecked.
                    checkBox1.Checked = (tempStateNode.InnerText == "on");
                    checkBox2.Checked = (tempStateNode1.InnerText == "on");
                    // This box is wired to Click, so setting Checked here does not write back to
                    // the driver.
                    this.cb_ConservativeAEC.Checked = m_driver.UseConservativeAEC;
                }
                }
                finally
                {
                    m_driver.m_ReceivingFromDevice = false;
                }
            }

        }

        /// <summary>
        /// Appends to whatever is already in the list; IntercomGroup_Load clears it first when
        /// refilling.
        /// </summary>
        private void PopulateIntercomGroup()
        {
            foreach (IntercomGroup group in m_driver.BuildGroupList())
            {
                cbIntercomGroup.Items.Add(group);
            }
        }

        /// <summary>
        /// Sends the group's name and id and reports the outcome. A null or empty reply gives
        /// false, and unparsable XML throws with the raw reply in the message. Otherwise the result
        /// is false only when the document's root element is named fail.
        /// </summary>
        bool SendGroupState(IntercomGroup icg)
        {
            DriverCommand cmd = new DriverCommand(0, "SET_DOOR_STATION_GROUP", "");
            cmd.AddStaticParameter("name", "INT", icg.Text);
            cmd.AddStaticParameter("groupId", "INT", icg.groupId.ToString());

            string response = m_driver.DataToDriverEx(cmd.Data);

            if (!string.IsNullOrEmpty(response))
            {
                XmlDocument document = new XmlDocument();
                try
                {
                    document.LoadXml(response);
                }
                catch (XmlException ex)
                {
                    throw new Exception("XML Parsing Error. XML follows:\r\n" + response, ex);
                }

                return document.SelectSingleNode("fail") == null;
            }

            // If response is null then it was an error.
            return false;
        }

		/// <summary>
		/// Sends index 0 with on or off and the current text of the first name box, so toggling
		/// also resends the name.
		/// </summary>
		private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
		{
			DriverCommand cmd = new DriverCommand("SET_CUSTOM_BUTTON");
			cmd.AddStaticParameter("INDEX", "STRING", "0");
			if (checkBox1.Checked)
			{
				cmd.AddStaticParameter("STATE", "BOOL", "on");
			}
			else
			{
				cmd.AddStaticParameter("STATE", "BOOL", "off");
			}
			cmd.AddStaticParameter("VALUE", "STRING", customButtonName_1.Text);
			m_driver.DataToDriverEx(cmd.Data);
		}

		/// <summary>
		/// Same as checkBox1_CheckedChanged, but for index 1 and the second name box.
		/// </summary>
		private void checkBox2_CheckedChanged(object sender, System.EventArgs e)
		{
			DriverCommand cmd = new DriverCommand("SET_CUSTOM_BUTTON");
			cmd.AddStaticParameter("INDEX", "STRING", "1");
			if (checkBox2.Checked)
			{
				cmd.AddStaticParameter("STATE", "BOOL", "on");
			}
			else
			{
				cmd.AddStaticParameter("STATE", "BOOL", "off");
			}
			cmd.AddStaticParameter("VALUE", "STRING", customButtonName_2.Text);
			m_driver.DataToDriverEx(cmd.Data);
		}


		/// <summary>
		/// Wired to the text box's Leave event. STATE is added only when the box is checked, so an
		/// unchecked button sends its name with no state; the name is then stored on the driver.
		/// </summary>
		private void customButtonName_1_TextChanged(object sender, System.EventArgs e)
		{
			DriverCommand cmd = new DriverCommand("SET_CUSTOM_BUTTON");
			cmd.AddStaticParameter("INDEX", "STRING", "0");
            if (checkBox1.Checked)
            {
                cmd.AddStaticParameter("STATE", "BOOL", "on");
            }
			cmd.AddStaticParameter("VALUE", "STRING", customButtonName_1.Text);
			m_driver.DataToDriverEx(cmd.Data);
			m_driver.CustomButtonName1 = customButtonName_1.Text;
		}

		/// <summary>
		/// Same as the first name handler, for index 1, checkBox2 and CustomButtonName2.
		/// </summary>
		private void customButtonName_2_TextChanged(object sender, System.EventArgs e)
		{
			DriverCommand cmd = new DriverCommand("SET_CUSTOM_BUTTON");
			cmd.AddStaticParameter("INDEX", "STRING", "1");
            if (checkBox2.Checked)
            {
                cmd.AddStaticParameter("STATE", "BOOL", "on");
            }
			cmd.AddStaticParameter("VALUE", "STRING", customButtonName_2.Text);
			m_driver.DataToDriverEx(cmd.Data);
			m_driver.CustomButtonName2 = customButtonName_2.Text;
		}

		/// <summary>
		/// Skips the send when nothing is selected, as happens right after Items.Clear.
		/// </summary>
		private void cbIntercomGroup_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			IntercomGroup icg = (IntercomGroup)cbIntercomGroup.SelectedItem;
			if (icg != null)
			{
				SendGroupState(icg);
			}
		}

		/// <summary>
		/// Like the load-time request, this only asks for the value; it appears through
		/// wifiChanged.
		/// </summary>
		private void wifiBtn_Click(object sender, System.EventArgs e)
		{
			DriverCommand refreshWifi = new DriverCommand("GET_WIFI_STRENGTH");
			m_driver.DataToDriver(refreshWifi.Data);
		}

		/// <summary>
		/// The driver may raise this off the UI thread, so the handler re-posts itself with
		/// BeginInvoke and returns. On the UI thread, zero or below shows N/A, and 73 shows 73%.
		/// </summary>
		private void wifiChanged(int strength)
		{
			if (this.InvokeRequired)
			{
				BeginInvoke(new Quasario.Common.Driver.Touchscreen.TouchscreenBase.IntercomWifiStrength(wifiChanged), new object[]{strength});
				return;
			}

			if (strength <= 0)
			{
				this.wifiTxt.Text = "N/A";
			}
			else
			{
				this.wifiTxt.Text = (strength.ToString() + "%");
			}
		}

		private void checkBroadcastCall_CheckedChanged(object sender, System.EventArgs e)
		{
			// Sends 1 when the box is checked and 0 when it is cleared.
			DriverCommand cmd = new DriverCommand("SET_BRAODCAST_CALLS");
			if (checkBroadcastCall.Checked)
			{
				cmd.AddStaticParameter("broadcastCalls", "STRING", "1");
			}
			else
			{
				cmd.AddStaticParameter("broadcastCalls", "STRING", "0");
			}
			m_driver.DataToDriverEx(cmd.Data);
		}

		private void checkDoorBellRing_CheckedChanged(object sender, System.EventArgs e)
		{
			// Sends 1 or 0 for the door bell ring setting, following the box.
			DriverCommand cmd = new DriverCommand("SET_DOOR_BELL_RING");
			if (checkDoorBellRing.Checked)
			{
				cmd.AddStaticParameter("doorBellRing", "STRING", "1");
			}
			else
			{
				cmd.AddStaticParameter("doorBellRing", "STRING", "0");
			}
			m_driver.DataToDriverEx(cmd.Data);
		}

		private void enableCameraCB_CheckedChanged(object sender, System.EventArgs e)
		{
			// Sends 1 or 0 for the camera setting, following the box.
			DriverCommand cmd = new DriverCommand("SET_CAMERA_ENABLED");
			if (enableCameraCB.Checked)
			{
				cmd.AddStaticParameter("cameraEnabled", "STRING", "1");
			}
			else
			{
				cmd.AddStaticParameter("cameraEnabled", "STRING", "0");
			}
			m_driver.DataToDriverEx(cmd.Data);
		}

		private void rebootBtn_Click(object sender, System.EventArgs e)
		{
			// Sends the reboot command with no parameters and ignores the reply.
			DriverCommand cmd = new DriverCommand("REBOOT_DOORSTATION");
			m_driver.DataToDriverEx(cmd.Data);
		}

		private void enanleBLiteCB_CheckedChanged(object sender, System.EventArgs e)
		{
            // Stores 255 or 0 on the driver first, then sends that same value, so LedVaule matches
            // what was sent.
            if (enanleBLiteCB.Checked)
                m_driver.LedVaule = 255;
            else
                m_driver.LedVaule = 0;  

            DriverCommand cmd = new DriverCommand("SET_BUTTON_BACKLIGHT");

            cmd.AddStaticParameter("buttonLightEnabled", m_driver.LedVaule);
			m_driver.DataToDriverEx(cmd.Data);
		}

		private void versionTxt_TextChanged(object sender, System.EventArgs e)
		{

		}

        /// <summary>
        /// Sends GET_LED_STATE and discards whatever DataToDriverEx returns.
        /// </summary>
        private void GetLED()
        {
            DriverCommand getLedInfo = new DriverCommand("GET_LED_STATE");
            m_driver.DataToDriverEx(getLedInfo.Data); 
        }

        /// <summary>
        /// Makes each On/Off pair show exactly one checked button, taken from the stored field for
        /// that colour.
        /// </summary>
        private void HighlightChosenButton()
        {
            rbRedLedOn.Checked = m_redLed == ButtonState.On;
            rbRedLedOff.Checked = m_redLed == ButtonState.Off;

            rbBlueLedOn.Checked = m_blueLed == ButtonState.On;
            rbBlueLedOff.Checked = m_blueLed == ButtonState.Off;

            rbGreenLedOn.Checked = m_greenLed == ButtonState.On;
            rbGreenLedOff.Checked = m_greenLed == ButtonState.Off;
        }

        /// <summary>
        /// Records the clicked colour's state, then builds the full mask from the radio buttons,
        /// which the click has already checked.
        /// </summary>
        private void setButtonSelection(ButtonType button, ButtonState btnStateValue)
        {
            int ledState = 0;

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
       
            // A colour counts as off only when its Off button is checked and its On button is not,
            // so a pair with neither button checked counts as on.
            bool red   = true;  
            bool blue  = true;
            bool green = true;
         
            if (!rbRedLedOn.Checked && rbRedLedOff.Checked) 
                red = false; 
            if (!rbBlueLedOn.Checked && rbBlueLedOff.Checked) 
                blue = false;
            if (!rbGreenLedOn.Checked && rbGreenLedOff.Checked) 
                green = false;

            // turn Red LED on 0xFF0000
            if (red)
                ledState = 0xFF0000;
            else
                ledState = 0x000000;

            // turn Green LED on 0x00FF00
            if (green)
                ledState += 0x00ff00;
            else
                ledState = ledState;

            // turn Blue LED on 0x0000FF
            if (blue)
                ledState += 0x0000ff;
            else
                ledState = ledState;

            // this is the new state of the LEDs
            m_driver.LedVaule = ledState;

            // Example: red On, green Off and blue On give 0xFF0000 + 0x0000FF = 0xFF00FF, which is
            // stored in LedVaule and sent as STATE.
            DriverCommand cmd = new DriverCommand("SET_DOOR_STATION_LED_STATE");

            cmd.AddStaticParameter("STATE", ledState);

            m_driver.DataToDriverEx(cmd.Data); 
        }

        /// <summary>
        /// Recognises only the seven exact sums of 0xFF0000, 0x00FF00 and 0x0000FF that include at
        /// least one colour. The value 0, and any other value such as 0x800000, shows all three
        /// colours as Off; the three LED fields are not touched.
        /// </summary>
        private void getLedButtonSelection(int ledStateValue)
        {
            int ledState = ledStateValue;

            switch (ledState)
            {
                case 0x0000ff:
                    rbRedLedOn.Checked = false;
                    rbRedLedOff.Checked = true;
                    rbBlueLedOn.Checked = true;
                    rbBlueLedOff.Checked = false;
                    rbGreenLedOn.Checked = false;
                    rbGreenLedOff.Checked = true;
                    break;
                case 0x00ff00:
                    rbRedLedOn.Checked = false;
                    rbRedLedOff.Checked = true;
                    rbBlueLedOn.Checked = false;
                    rbBlueLedOff.Checked = true;
                    rbGreenLedOn.Checked = true;
                    rbGreenLedOff.Checked = false;
                    break;
                // 0x00FFFF is green plus blue, so only red shows Off.
                case 0x00ffff:
                    rbRedLedOn.Checked = false;
                    rbRedLedOff.Checked = true;
                    rbBlueLedOn.Checked = true;
                    rbBlueLedOff.Checked = false;
                    rbGreenLedOn.Checked = true;
                    rbGreenLedOff.Checked = false;
                    break;
                case 0xFF0000:
                    rbRedLedOn.Checked = true;
                    rbRedLedOff.Checked = false;
                    rbBlueLedOn.Checked = false;
                    rbBlueLedOff.Checked = true;
                    rbGreenLedOn.Checked = false;
                    rbGreenLedOff.Checked = true;
                    break;
                case 0xFF00FF:
                    rbRedLedOn.Checked = true;
                    rbRedLedOff.Checked = false;
                    rbBlueLedOn.Checked = true;
                    rbBlueLedOff.Checked = false;
                    rbGreenLedOn.Checked = false;
                    rbGreenLedOff.Checked = true;
                    break;
                case 0xFFFF00:
                    rbRedLedOn.Checked = true;
                    rbRedLedOff.Checked = false;
                    rbBlueLedOn.Checked = false;
                    rbBlueLedOff.Checked = true;
                    rbGreenLedOn.Checked = true;
                    rbGreenLedOff.Checked = false;
                    break;
                case 0xFFFFFF:
                    rbRedLedOn.Checked = true;
                    rbRedLedOff.Checked = false;
                    rbBlueLedOn.Checked = true;
                    rbBlueLedOff.Checked = false;
                    rbGreenLedOn.Checked = true;
                    rbGreenLedOff.Checked = false;
                    break;
                default:
                    rbRedLedOn.Checked = false;
                    rbRedLedOff.Checked = true;
                    rbBlueLedOn.Checked = false;
                    rbBlueLedOff.Checked = true;
                    rbGreenLedOn.Checked = false;
                    rbGreenLedOff.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Each of the six radio handlers passes its own colour and state to setButtonSelection.
        /// </summary>
        private void rbRedLedOn_Click(object sender, System.EventArgs e)
        {
            setButtonSelection(ButtonType.Red, ButtonState.On);
        }

        private void rbRedLedOff_Click(object sender, System.EventArgs e)
        {
            setButtonSelection(ButtonType.Red, ButtonState.Off);
        }
        
        private void rbBlueLedOn_Click(object sender, System.EventArgs e)
        {
            setButtonSelection(ButtonType.Blue, ButtonState.On);
        }

        private void rbBlueLedOff_Click(object sender, System.EventArgs e)
        {
            setButtonSelection(ButtonType.Blue, ButtonState.Off);
        }

        private void rbGreenLedOn_Click(object sender, System.EventArgs e)
        {
            setButtonSelection(ButtonType.Green, ButtonState.On);
        }

        private void rbGreenLedOff_Click(object sender, System.EventArgs e)
        {
            setButtonSelection(ButtonType.Green, ButtonState.Off);
        }

		/// <summary>
		/// Wired to Click, not CheckedChanged, so only a user click writes the value to the driver.
		/// </summary>
		private void cb_ConservativeAEC_Click(object sender, System.EventArgs e)
		{
			this.m_driver.UseConservativeAEC = this.cb_ConservativeAEC.Checked;
		}

        /// <summary>
        /// Removes the wifiChanged handler before anything else, whether or not disposing is true.
        /// A new delegate for the same method and target equals the one added in the constructor,
        /// so the removal matches it.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			m_driver.wifiChanged -= new Quasario.Common.Driver.Touchscreen.TouchscreenBase.IntercomWifiStrength(wifiChanged);
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            this.cbIntercomGroup = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.customButtonName_1 = new System.Windows.Forms.TextBox();
            this.customButtonName_2 = new System.Windows.Forms.TextBox();
            this.wifiTxt = new System.Windows.Forms.TextBox();
            this.wifiBtn = new System.Windows.Forms.Button();
            this.checkBroadcastCall = new System.Windows.Forms.CheckBox();
            this.checkDoorBellRing = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.enableCameraCB = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.rebootBtn = new System.Windows.Forms.Button();
            this.enanleBLiteCB = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.versionTxt = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbBlueLedOn = new System.Windows.Forms.RadioButton();
            this.rbBlueLedOff = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rbGreenLedOff = new System.Windows.Forms.RadioButton();
            this.rbGreenLedOn = new System.Windows.Forms.RadioButton();
            this.groupBoxRed = new System.Windows.Forms.GroupBox();
            this.rbRedLedOff = new System.Windows.Forms.RadioButton();
            this.rbRedLedOn = new System.Windows.Forms.RadioButton();
            this.cb_ConservativeAEC = new System.Windows.Forms.CheckBox();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBoxRed.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbIntercomGroup
            // 
            this.cbIntercomGroup.FormattingEnabled = true;
            this.cbIntercomGroup.Location = new System.Drawing.Point(174, 86);
            this.cbIntercomGroup.Name = "cbIntercomGroup";
            this.cbIntercomGroup.Size = new System.Drawing.Size(181, 21);
            this.cbIntercomGroup.TabIndex = 16;
            this.cbIntercomGroup.Text = "Select a Group";
            this.cbIntercomGroup.SelectedIndexChanged += new System.EventHandler(this.cbIntercomGroup_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(12, 87);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(141, 16);
            this.label3.TabIndex = 15;
            this.label3.Text = "Select Intercom Group:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBox1.Location = new System.Drawing.Point(25, 165);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(114, 17);
            this.checkBox1.TabIndex = 17;
            this.checkBox1.Text = "Button 1 Name:";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBox2.Location = new System.Drawing.Point(25, 198);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(114, 17);
            this.checkBox2.TabIndex = 18;
            this.checkBox2.Text = "Button 2 Name:";
            this.checkBox2.UseVisualStyleBackColor = true;
            this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // customButtonName_1
            // 
            this.customButtonName_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.customButtonName_1.Location = new System.Drawing.Point(174, 163);
            this.customButtonName_1.MaxLength = 16;
            this.customButtonName_1.Name = "customButtonName_1";
            this.customButtonName_1.Size = new System.Drawing.Size(182, 20);
            this.customButtonName_1.TabIndex = 21;
            this.customButtonName_1.Text = "Custom Button 1";
            this.customButtonName_1.Leave += new System.EventHandler(this.customButtonName_1_TextChanged);
            // 
            // customButtonName_2
            // 
            this.customButtonName_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.customButtonName_2.Location = new System.Drawing.Point(174, 196);
            this.customButtonName_2.MaxLength = 16;
            this.customButtonName_2.Name = "customButtonName_2";
            this.customButtonName_2.Size = new System.Drawing.Size(182, 20);
            this.customButtonName_2.TabIndex = 22;
            this.customButtonName_2.Text = "Custom Button 2";
            this.customButtonName_2.Leave += new System.EventHandler(this.customButtonName_2_TextChanged);
            // 
            // wifiTxt
            // 
            this.wifiTxt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.wifiTxt.Location = new System.Drawing.Point(174, 50);
            this.wifiTxt.Name = "wifiTxt";
            this.wifiTxt.ReadOnly = true;
            this.wifiTxt.Size = new System.Drawing.Size(75, 20);
            this.wifiTxt.TabIndex = 24;
            // 
            // wifiBtn
            // 
            this.wifiBtn.Location = new System.Drawing.Point(280, 48);
            this.wifiBtn.Name = "wifiBtn";
            this.wifiBtn.Size = new System.Drawing.Size(75, 23);
            this.wifiBtn.TabIndex = 23;
            this.wifiBtn.Text = "Refresh";
            this.wifiBtn.UseVisualStyleBackColor = true;
            this.wifiBtn.Click += new System.EventHandler(this.wifiBtn_Click);
            // 
            // checkBroadcastCall
            // 
            this.checkBroadcastCall.AutoSize = true;
            this.checkBroadcastCall.Checked = true;
            this.checkBroadcastCall.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBroadcastCall.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBroadcastCall.Location = new System.Drawing.Point(25, 230);
            this.checkBroadcastCall.Name = "checkBroadcastCall";
            this.checkBroadcastCall.Size = new System.Drawing.Size(114, 17);
            this.checkBroadcastCall.TabIndex = 25;
            this.checkBroadcastCall.Text = "Broadcast Calls";
            this.checkBroadcastCall.UseVisualStyleBackColor = true;
            this.checkBroadcastCall.CheckedChanged += new System.EventHandler(this.checkBroadcastCall_CheckedChanged);
            // 
            // checkDoorBellRing
            // 
            this.checkDoorBellRing.AutoSize = true;
            this.checkDoorBellRing.Checked = true;
            this.checkDoorBellRing.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkDoorBellRing.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkDoorBellRing.Location = new System.Drawing.Point(174, 230);
            this.checkDoorBellRing.Name = "checkDoorBellRing";
            this.checkDoorBellRing.Size = new System.Drawing.Size(108, 17);
            this.checkDoorBellRing.TabIndex = 30;
            this.checkDoorBellRing.Text = "Door Bell Ring";
            this.checkDoorBellRing.UseVisualStyleBackColor = true;
            this.checkDoorBellRing.CheckedChanged += new System.EventHandler(this.checkDoorBellRing_CheckedChanged);
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.label8.Location = new System.Drawing.Point(12, 50);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(152, 19);
            this.label8.TabIndex = 31;
            this.label8.Text = "WiFi Signal Strength (%): ";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // enableCameraCB
            // 
            this.enableCameraCB.AutoSize = true;
            this.enableCameraCB.Checked = true;
            this.enableCameraCB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.enableCameraCB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.enableCameraCB.Location = new System.Drawing.Point(25, 262);
            this.enableCameraCB.Name = "enableCameraCB";
            this.enableCameraCB.Size = new System.Drawing.Size(111, 17);
            this.enableCameraCB.TabIndex = 32;
            this.enableCameraCB.Text = "Enable Camera";
            this.enableCameraCB.UseVisualStyleBackColor = true;
            this.enableCameraCB.CheckedChanged += new System.EventHandler(this.enableCameraCB_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(11, 122);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(398, 14);
            this.label1.TabIndex = 33;
            this.label1.Text = "Door Station Options | * Check the boxes below to enable the selection.";
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.Black;
            this.button1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.ForeColor = System.Drawing.Color.Black;
            this.button1.Location = new System.Drawing.Point(14, 139);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(425, 3);
            this.button1.TabIndex = 34;
            this.button1.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.button1.UseVisualStyleBackColor = false;
            // 
            // rebootBtn
            // 
            this.rebootBtn.Location = new System.Drawing.Point(280, 12);
            this.rebootBtn.Name = "rebootBtn";
            this.rebootBtn.Size = new System.Drawing.Size(75, 23);
            this.rebootBtn.TabIndex = 35;
            this.rebootBtn.Text = "Reboot";
            this.rebootBtn.UseVisualStyleBackColor = true;
            this.rebootBtn.Click += new System.EventHandler(this.rebootBtn_Click);
            // 
            // enanleBLiteCB
            // 
            this.enanleBLiteCB.AutoSize = true;
            this.enanleBLiteCB.Checked = true;
            this.enanleBLiteCB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.enanleBLiteCB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.enanleBLiteCB.Location = new System.Drawing.Point(174, 262);
            this.enanleBLiteCB.Name = "enanleBLiteCB";
            this.enanleBLiteCB.Size = new System.Drawing.Size(163, 17);
            this.enanleBLiteCB.TabIndex = 36;
            this.enanleBLiteCB.Text = "Enable Button Backlight";
            this.enanleBLiteCB.UseVisualStyleBackColor = true;
            this.enanleBLiteCB.CheckedChanged += new System.EventHandler(this.enanleBLiteCB_CheckedChanged);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(12, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(141, 16);
            this.label2.TabIndex = 37;
            this.label2.Text = "Driver Version:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // versionTxt
            // 
            this.versionTxt.BackColor = System.Drawing.SystemColors.Control;
            this.versionTxt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.versionTxt.Location = new System.Drawing.Point(174, 14);
            this.versionTxt.Name = "versionTxt";
            this.versionTxt.ReadOnly = true;
            this.versionTxt.Size = new System.Drawing.Size(76, 20);
            this.versionTxt.TabIndex = 38;
            this.versionTxt.TextChanged += new System.EventHandler(this.versionTxt_TextChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.groupBox1);
            this.groupBox3.Controls.Add(this.groupBox2);
            this.groupBox3.Controls.Add(this.groupBoxRed);
            this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.Location = new System.Drawing.Point(25, 324);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(257, 143);
            this.groupBox3.TabIndex = 39;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Button Backlight LEDs";
            this.groupBox3.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(5, 102);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(234, 13);
            this.label4.TabIndex = 23;
            this.label4.Text = "User may select more than single LED if desired.";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbBlueLedOn);
            this.groupBox1.Controls.Add(this.rbBlueLedOff);
            this.groupBox1.Location = new System.Drawing.Point(94, 19);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(69, 64);
            this.groupBox1.TabIndex = 21;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Blue";
            // 
            // rbBlueLedOn
            // 
            this.rbBlueLedOn.AutoSize = true;
            this.rbBlueLedOn.Location = new System.Drawing.Point(14, 17);
            this.rbBlueLedOn.Name = "rbBlueLedOn";
            this.rbBlueLedOn.Size = new System.Drawing.Size(39, 17);
            this.rbBlueLedOn.TabIndex = 16;
            this.rbBlueLedOn.TabStop = true;
            this.rbBlueLedOn.Text = "On";
            this.rbBlueLedOn.UseVisualStyleBackColor = true;
            this.rbBlueLedOn.Click += new System.EventHandler(this.rbBlueLedOn_Click);
            // 
            // rbBlueLedOff
            // 
            this.rbBlueLedOff.AutoSize = true;
            this.rbBlueLedOff.Location = new System.Drawing.Point(14, 37);
            this.rbBlueLedOff.Name = "rbBlueLedOff";
            this.rbBlueLedOff.Size = new System.Drawing.Size(39, 17);
            this.rbBlueLedOff.TabIndex = 17;
            this.rbBlueLedOff.TabStop = true;
            this.rbBlueLedOff.Text = "Off";
            this.rbBlueLedOff.UseVisualStyleBackColor = true;
            this.rbBlueLedOff.Click += new System.EventHandler(this.rbBlueLedOff_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.Transparent;
            this.groupBox2.Controls.Add(this.rbGreenLedOff);
            this.groupBox2.Controls.Add(this.rbGreenLedOn);
            this.groupBox2.Location = new System.Drawing.Point(169, 19);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(69, 64);
            this.groupBox2.TabIndex = 22;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Green";
            // 
            // rbGreenLedOff
            // 
            this.rbGreenLedOff.AutoSize = true;
            this.rbGreenLedOff.Location = new System.Drawing.Point(17, 37);
            this.rbGreenLedOff.Name = "rbGreenLedOff";
            this.rbGreenLedOff.Size = new System.Drawing.Size(39, 17);
            this.rbGreenLedOff.TabIndex = 19;
            this.rbGreenLedOff.TabStop = true;
            this.rbGreenLedOff.Text = "Off";
            this.rbGreenLedOff.UseVisualStyleBackColor = true;
            this.rbGreenLedOff.Click += new System.EventHandler(this.rbGreenLedOff_Click);
            // 
            // rbGreenLedOn
            // 
            this.rbGreenLedOn.AutoSize = true;
            this.rbGreenLedOn.Location = new System.Drawing.Point(17, 17);
            this.rbGreenLedOn.Name = "rbGreenLedOn";
            this.rbGreenLedOn.Size = new System.Drawing.Size(39, 17);
            this.rbGreenLedOn.TabIndex = 18;
            this.rbGreenLedOn.TabStop = true;
            this.rbGreenLedOn.Text = "On";
            this.rbGreenLedOn.UseVisualStyleBackColor = true;
            this.rbGreenLedOn.Click += new System.EventHandler(this.rbGreenLedOn_Click);
            // 
            // groupBoxRed
            // 
            this.groupBoxRed.Controls.Add(this.rbRedLedOff);
            this.groupBoxRed.Controls.Add(this.rbRedLedOn);
            this.groupBoxRed.Location = new System.Drawing.Point(19, 19);
            this.groupBoxRed.Name = "groupBoxRed";
            this.groupBoxRed.Size = new System.Drawing.Size(69, 64);
            this.groupBoxRed.TabIndex = 20;
            this.groupBoxRed.TabStop = false;
            this.groupBoxRed.Text = "Red";
            // 
            // rbRedLedOff
            // 
            this.rbRedLedOff.AutoSize = true;
            this.rbRedLedOff.Location = new System.Drawing.Point(6, 40);
            this.rbRedLedOff.Name = "rbRedLedOff";
            this.rbRedLedOff.Size = new System.Drawing.Size(39, 17);
            this.rbRedLedOff.TabIndex = 15;
            this.rbRedLedOff.TabStop = true;
            this.rbRedLedOff.Text = "Off";
            this.rbRedLedOff.UseVisualStyleBackColor = true;
            this.rbRedLedOff.Click += new System.EventHandler(this.rbRedLedOff_Click);
            // 
            // rbRedLedOn
            // 
            this.rbRedLedOn.AutoSize = true;
            this.rbRedLedOn.Location = new System.Drawing.Point(6, 20);
            this.rbRedLedOn.Name = "rbRedLedOn";
            this.rbRedLedOn.Size = new System.Drawing.Size(39, 17);
            this.rbRedLedOn.TabIndex = 14;
            this.rbRedLedOn.TabStop = true;
            this.rbRedLedOn.Text = "On";
            this.rbRedLedOn.UseVisualStyleBackColor = true;
            this.rbRedLedOn.Click += new System.EventHandler(this.rbRedLedOn_Click);
            // 
            // cb_ConservativeAEC
            // 
            this.cb_ConservativeAEC.AutoSize = true;
            this.cb_ConservativeAEC.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_ConservativeAEC.Location = new System.Drawing.Point(25, 289);
            this.cb_ConservativeAEC.Name = "cb_ConservativeAEC";
            this.cb_ConservativeAEC.Size = new System.Drawing.Size(128, 17);
            this.cb_ConservativeAEC.TabIndex = 40;
            this.cb_ConservativeAEC.Text = "Conservative AEC";
            this.cb_ConservativeAEC.UseVisualStyleBackColor = true;
            this.cb_ConservativeAEC.Click += new System.EventHandler(this.cb_ConservativeAEC_Click);
            // 
            // PropertiesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cb_ConservativeAEC);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.versionTxt);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.enanleBLiteCB);
            this.Controls.Add(this.rebootBtn);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.enableCameraCB);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.checkDoorBellRing);
            this.Controls.Add(this.checkBroadcastCall);
            this.Controls.Add(this.wifiTxt);
            this.Controls.Add(this.wifiBtn);
            this.Controls.Add(this.customButtonName_2);
            this.Controls.Add(this.customButtonName_1);
            this.Controls.Add(this.checkBox2);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cbIntercomGroup);
            this.Name = "PropertiesControl";
            this.Size = new System.Drawing.Size(552, 524);
            this.Load += new System.EventHandler(this.PropertiesControl_Load);
            this.Enter += new System.EventHandler(this.IntercomGroup_Load);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBoxRed.ResumeLayout(false);
            this.groupBoxRed.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
	}
}
