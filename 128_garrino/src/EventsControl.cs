/*
 * Lets the user pick a door-station external device, one of its enabled custom buttons, and a
 * pressed or released state. It turns that choice into a numeric event index and a readable
 * description and raises EventItemChanged with them. Load fills the device list from the agent,
 * and selecting a device refills the button list. Each selection change and radio click then runs
 * ShowCurrentEvent, which raises the event only once m_pageLoaded is set. When the agent runs in
 * server mode, a second list offers communication server events, and their own Id is reported
 * instead.
 */
using System;
using Quasario.Designer.Interfaces;
using System.Windows.Forms;

namespace garrino
{
    public partial class EventsControl : UserControl, IEventControl
    {
        /// <summary>
        /// Read in Load, so the control must be built through the Agent constructor before it
        /// loads.
        /// </summary>
        private readonly Agent m_agent;
        /// <summary>
        /// Stays false during Load so the selections made there do not raise EventItemChanged; it
        /// is set just before the initial event is reported.
        /// </summary>
        private bool m_pageLoaded=false;

        /// <summary>
        /// Device IDs count from this base plus one, so ID 101001 is the first device in the event
        /// index.
        /// </summary>
        private const int BASE_EXTERNAL_DEVICE_ID = 101000;

        public event EventItemChangedEventHandler EventItemChanged;

        public EventsControl()
        {
            InitializeComponent();
        }

        public EventsControl(Agent agent) : this()
        {
            m_agent = agent;
        }

        /// <summary>
        /// Maps position 0 to button 1 and position 1 to button 2, adding a label only when that
        /// button is enabled. So index 0 of the button list is button 2 when button 1 is disabled.
        /// </summary>
        private void addCustomButtonLabel(int buttonId, ExternalDevice exDevice)
        {
            if(buttonId==0 && exDevice.Button1Enabled)
            {
                cbCustomBtns.Items.Add(exDevice.Button1Label);
            }

            if(buttonId==1 && exDevice.Button2Enabled)
            {
                cbCustomBtns.Items.Add(exDevice.Button2Label);
            }
        }

        private void EventsControl_Load(object sender, EventArgs e)
        {
            ExternalDevice first = null;

            // Only door stations with at least one enabled button are listed, since only they have
            // custom button events.
            foreach (ExternalDevice exDevice in m_agent.AgentExDevices)
            {
                if (exDevice.IsDoorStation && (exDevice.Button1Enabled || exDevice.Button2Enabled))
                {
                    cbExDevices.Items.Add(exDevice);
                    if(first == null)
                    {
                        first = exDevice;
                    }
                }
            }

            if(first != null)
            {
                addCustomButtonLabel(0, first);
                addCustomButtonLabel(1, first);
                // Setting the selection from -1 raises cbExDevices_SelectedIndexChanged, which
                // refills the button list; no event is raised yet because m_pageLoaded is false.
                cbExDevices.SelectedIndex = 0;
                cbCustomBtns.SelectedIndex = 0;
            }
            if (m_agent.CommServerMode == CommServerMode.Server)
            {
                // add comm server events
                commServerGroupBox.Visible = true;
                // If reading the server events throws, the list is emptied so that no partial list
                // is shown.
                try
                {
                    foreach (CommServerEvent ev in m_agent.CommServerEvents)
                    {
                        commServerEventComboBox.Items.Add(ev);
                    }
                    
                }
                catch
                {
                    commServerEventComboBox.Items.Clear();
                }
            }

            m_pageLoaded = true;

            // Setting Checked in code does not raise Click, so the initial event is reported by
            // the explicit call below.
            rbPressed.Checked = true;
            rbReleased.Checked = false;
            ShowCurrentEvent(rbPressed.Checked);
        }

        private void FireEventItemChanged(int EventIndex, string EventDescription)
        {
            if (EventItemChanged != null)
            {
                EventItemChanged(EventIndex, EventDescription);
            }
        }

        /// <summary>
        /// Gives four slots per device: button 1 and button 2 pressed, then released. For example,
        /// device 101002 with button 2 released gives 4*1 + 2 + 2 = 8.
        /// </summary>
        private int GetExCustomEventIdx(int device_id, int button_id, bool is_pressed)
        {
            int first_dev_id = BASE_EXTERNAL_DEVICE_ID + 1;
            return 4 * (device_id - first_dev_id) + (button_id + (is_pressed == true ? 0 : 2));
        }

        /// <summary>
        /// Reverses addCustomButtonLabel: index 0 is button 1, or button 2 when button 1 is
        /// disabled, and index 1 is button 2.
        /// </summary>
        private int GetCustomButtonId(int selectedIdx, ExternalDevice exDevice)
        {
            int buttonNum = selectedIdx + 1;
            if (selectedIdx == 0 && !exDevice.Button1Enabled)
            {
                buttonNum += 1;
            }
            return buttonNum;
        }

        private void ShowCurrentEvent(bool buttonPressed)
        {
            int eventIdx = 0;
            string eventDesc = "";
            ExternalDevice mCurExternal = (ExternalDevice)cbExDevices.SelectedItem;

            // Nothing is selected when no device qualified in Load.
            if (mCurExternal == null)
            {
                return;
            }

            /*
             * The event idx uses the following assignments.
             * Base Event Id 101000
                1 - ExDev1 Btn 1 Pressed
                2 - ExDev1 Btn 2 Pressed
                3 - ExDev1 Btn 1 Released
                4 - ExDev1 Btn 2 Released
                5 - ExDev2 Btn 1 Pressed
                6 - ExDev2 Btn 2 Pressed
                7 - ExDev2 Btn 1 Released
                8 - ExDev2 Btn 2 Released
             * 
             * Only DoorStation type External Devices have Custom Buttons
             */

            int ex_dev_id = mCurExternal.ID;
            int btnId = GetCustomButtonId(cbCustomBtns.SelectedIndex, mCurExternal);
            bool btn_enabled = (btnId == 1) ? mCurExternal.Button1Enabled : mCurExternal.Button2Enabled;
            string btnLabel = (btnId == 1) ? mCurExternal.Button1Label : mCurExternal.Button2Label;

            if (mCurExternal.IsDoorStation & btn_enabled)
            {
                string btnState = (buttonPressed == true) ? "pressed" : "released";
                eventIdx = GetExCustomEventIdx(ex_dev_id, btnId, buttonPressed);
                eventDesc = "When External Device '" + mCurExternal.CallerId + "' " + "Custom Button '" + btnLabel + "' is " + btnState;

                if (m_pageLoaded)
                {
                    FireEventItemChanged(eventIdx, eventDesc);
                }
            }
        }

        /// <summary>
        /// Refills the button labels for the new device and resets the selection to its first
        /// button before the event is reported.
        /// </summary>
        private void cbExDevices_SelectedIndexChanged(object sender, EventArgs e)
        {
            ExternalDevice exDev = (ExternalDevice)cbExDevices.SelectedItem;
            gbEvents.Enabled = exDev.IsDoorStation;

            if((rbPressed.Checked == false) && (rbReleased.Checked == false))
            {
                rbPressed.Checked = true;
            }

            cbCustomBtns.Items.Clear();
            addCustomButtonLabel(0, exDev);
            addCustomButtonLabel(1, exDev);
            cbCustomBtns.SelectedIndex = 0;
            ShowCurrentEvent(rbPressed.Checked);
        }

        private void cbCustomBtns_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((rbPressed.Checked == false) && (rbReleased.Checked == false))
            {
                rbPressed.Checked = true;
            }
            ShowCurrentEvent(rbPressed.Checked);
        }

        private void rbPressed_Click(object sender, EventArgs e)
        {
            // Keeps the two radio buttons exclusive, since each click handler sets the other one.
            rbReleased.Checked = !rbPressed.Checked;
            ShowCurrentEvent(rbPressed.Checked);
        }

        private void rbReleased_Click(object sender, EventArgs e)
        {
            rbPressed.Checked = !rbReleased.Checked;
            // The argument is the pressed flag, so the released state is negated here.
            ShowCurrentEvent(!rbReleased.Checked);
        }

        private void commServerEventComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            CommServerEvent temp = (CommServerEvent)commServerEventComboBox.SelectedItem;

            string description = "When remote event " + temp.Name + " is received";

            // Reports the server event's own Id rather than an index from GetExCustomEventIdx.
            if (m_pageLoaded)
                FireEventItemChanged(temp.Id, description);
        }
    }
}
