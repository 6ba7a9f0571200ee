/*
 * Reads two custom button names from the driver with a GET_PROPERTIES command, assigns them to the
 * driver's buttons and lists those buttons in a combo box. Radio-button choices are then turned
 * into an index into the driver's event list. EventItemChanged is raised with that event's ID and
 * raw description. The doorbell pair uses fixed indices, while the custom pair takes indices from
 * the selected ButtonSelectionInfo. Choosing in either group clears the other group, and
 * m_pageLoaded holds back events until Load has filled the combo box.
 */
using System;
using System.Windows.Forms;
using Quasario.Designer.Interfaces;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Touchscreen;
using System.Xml;

namespace jalnorix
{
    public partial class EventsControl : UserControl, IEventControl
    {
        /// <summary>
        /// Supplies buttons, events, custom names and the command channel; it must be set through
        /// the Driver constructor, because Load dereferences it.
        /// </summary>
        private Driver m_driver;
        /// <summary>
        /// Stays false until Load has filled the combo box, so earlier ShowCurrentEvent calls
        /// update radio buttons without raising EventItemChanged.
        /// </summary>
        private bool m_pageLoaded;

        public event EventItemChangedEventHandler EventItemChanged;

        public EventsControl()
        {
            InitializeComponent();
        }

        public EventsControl(Driver driver)
            : this()
        {
            m_driver = driver;
        }

        private void EventsControl_Load(object sender, EventArgs e)
        {
            GetCustomButtonProperties();
            int count = 0;
            // The button at count 0 gets CustomButtonName1 and every later button gets
            // CustomButtonName2; SetCustomEventName receives the button's position.
            foreach (ButtonSelectionInfo btn in m_driver.Buttons)
            {
                if (count == 0)
                {
                    btn.Name = m_driver.CustomButtonName1;
                }
                else
                {
                    btn.Name = m_driver.CustomButtonName2;
                }
                this.customComboBox.Items.Add(btn);
                m_driver.SetCustomEventName(count, btn);
                count++;
            }
            rbDoorbellReleased.Checked = false;
            rbDoorbellPressed.Checked = false;
            Pressed_radioButton.Checked = true;
            // Set before SelectedIndex so that the SelectedIndexChanged handler already raises
            // EventItemChanged for the first button.
            this.m_pageLoaded = true;
            this.customComboBox.SelectedIndex = 0;
            ShowCurrentEvent(true, Driver.DoorStationDevice.CUSTOMBUTTON);
        }

        /// <summary>
        /// Passes the event's ID and RawDescription to subscribers; with no subscribers nothing
        /// happens.
        /// </summary>
        private void FireEventItemChanged(DriverEvent Event)
        {
            if (EventItemChanged != null)
                EventItemChanged(Event.ID, Event.RawDescription);
        }

        private void rbDoorbellReleased_Click(object sender, EventArgs e)
        {
            // A click leaves this radio checked, so the negation passes false and selects event
            // index 0, while the pressed handler passes true for index 1.
            ShowCurrentEvent(!this.rbDoorbellReleased.Checked, Driver.DoorStationDevice.BUTTON);
        }

        private void rbDoorbellPressed_Click(object sender, EventArgs e)
        {
            ShowCurrentEvent(this.rbDoorbellPressed.Checked, Driver.DoorStationDevice.BUTTON);
        }

        /// <summary>
        /// Maps a device and its pressed or released state to an index into m_driver.Events; a
        /// device matching no case keeps index 0.
        /// </summary>
        private void ShowCurrentEvent(bool buttonPressed, Driver.DoorStationDevice deviceType)
        {
            int eventIndex = 0;
            ButtonSelectionInfo buttonSelInfo;
            
            switch (deviceType)
            {
                case Driver.DoorStationDevice.BUTTON:
                    // Clearing the custom pair means only the doorbell group shows a selection.
                    this.Pressed_radioButton.Checked = false;
                    this.Release_radioButton.Checked = false;

                    if (buttonPressed)
                        eventIndex = 1;
                    else
                        eventIndex = 0;
                    break;

                case Driver.DoorStationDevice.IDENTIFYBUTTON:
                    if (buttonPressed)
                        eventIndex = 3;
                    else
                        eventIndex = 2;
                    break;

                case Driver.DoorStationDevice.CUSTOMBUTTON:
                    this.rbDoorbellReleased.Checked = false;
                    this.rbDoorbellPressed.Checked = false;
                    // Needs a selected ButtonSelectionInfo, whose PressEvent or ReleaseEvent is
                    // used directly as the event index.
                    buttonSelInfo = this.customComboBox.SelectedItem as ButtonSelectionInfo;

                    if (buttonPressed)
                    {
                        eventIndex = buttonSelInfo.PressEvent; 
                        this.Pressed_radioButton.Checked = true; 
                    }
                    else 
                    {
                        eventIndex = buttonSelInfo.ReleaseEvent; 
                        this.Release_radioButton.Checked = true; 
                    }
                    break;
            }
            if (this.m_pageLoaded)
                FireEventItemChanged(m_driver.Events[eventIndex]);
        }

        private void Pressed_radioButton_Click(object sender, EventArgs e)
        {
            ShowCurrentEvent(this.Pressed_radioButton.Checked, Driver.DoorStationDevice.CUSTOMBUTTON);
        }

        private void Release_radioButton_Click(object sender, EventArgs e)
        {
            ShowCurrentEvent(!this.Release_radioButton.Checked, Driver.DoorStationDevice.CUSTOMBUTTON);
        }

        private void customComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.Pressed_radioButton.Checked && !this.Release_radioButton.Checked)
            {
                this.Pressed_radioButton.Checked = true;            // if nothing was selected , select Pressed state by default
            }
            ShowCurrentEvent(this.Pressed_radioButton.Checked, Driver.DoorStationDevice.CUSTOMBUTTON);
        }

        private void GetCustomButtonProperties()
        {
            // Expects an XML reply with a properties element; an empty reply leaves the driver's
            // custom names unchanged.
            DriverCommand getProp = new DriverCommand("GET_PROPERTIES");
            String response = m_driver.DataToDriverEx(getProp.Data);

            if (response != "")
            {
                XmlDocument xmlDoc = new XmlDocument();
                // A null resolver stops the parser from fetching external DTDs or entities
                // referenced by the reply.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(response);
                XmlNode root = xmlDoc.SelectSingleNode("//properties");

                if (root != null)
                {
                    XmlNode custom_button_name_0 = root.SelectSingleNode("custom_button_value_0");
                    XmlNode custom_button_state_0 = root.SelectSingleNode("custom_button_state_0");
                    XmlNode custom_button_name_1 = root.SelectSingleNode("custom_button_value_1");
                    XmlNode custom_button_state_1 = root.SelectSingleNode("custom_button_state_1");
                    // Both custom_button_value nodes must exist under properties; their text
                    // becomes the names Load gives the first and later buttons.
                    m_driver.CustomButtonName1 = custom_button_name_0.InnerText;
                    m_driver.CustomButtonName2 = custom_button_name_1.InnerText;
                }
            }
        }
    }
}
