/*
 * Turns the user's choice of a doorbell button state or an intercom state into a DriverConditional
 * and raises it through CodeItemChanged. Intercom states are do-not-disturb, answer-with-video,
 * monitor mode, active call, or a caller name picked from the driver's device list. Doorbell
 * clicks go through SetDoorbellState, while intercom radio clicks and device-list changes go
 * through generateIntercomConditional. Each path first unchecks the other group's radio buttons,
 * because the two sets sit in different group boxes and WinForms only auto-unchecks radio buttons
 * within one container. Every conditional gets an "If " or "While " label and an ACTION integer
 * taken from the local Conditional enum.
 */
using System;
using System.Windows.Forms;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace jalnorix
{
    public partial class ConditionalsControl : UserControl, ICodeItemControl
    {
        /// <summary>
        /// The integer values are sent as the ACTION parameter: intercom values are cast directly,
        /// and the doorbell path adds 0 or 1 to DOORSTATION_RELEASED to reach 113 or 114.
        /// </summary>
        private enum Conditional: int
        {
            ON							            = 0, 
            OFF						                = 1, 
            BACKLIGHT_LEVEL                         = 2, 
            BACKLIGHT_PRESET_LEVEL                  = 3, 
            REMOTE_NAME                             = 100,
            IN_SESSION                              = 101,
            NOT_IN_SESSION                          = 102,
            DnD_ON                        		    = 103,
            DnD_OFF                       		    = 104,
            CAMERA_ON                               = 105,      // unused for the VELLELOR
            CAMERA_OFF                              = 106,      // unused for the VELLELOR
            ANSWER_W_VIDEO_ON                       = 107,
            ANSWER_W_VIDEO_OFF                      = 108,
            AUTO_ANSWER_ON                          = 109,      // unused for the VELLELOR
            AUTO_ANSWER_OFF                         = 110,      // unused for the VELLELOR
            MONITOR_MODE_ON                         = 111,
            MONITOR_MODE_OFF                        = 112,
            DOORSTATION_RELEASED                    = 113,      // ACTION = 113
            DOORSTATION_PRESSED                     = 114       // ACTION = 114
        } ;
        
        /// <summary>
        /// Source of the device names and of the Conditionals list that SetDoorbellState indexes by
        /// event id.
        /// </summary>
        private readonly Driver m_driver;
        /// <summary>
        /// Decides the "While"/"If" prefix and is passed to every CodeItemChanged listener.
        /// </summary>
        private readonly CodeItemType m_codeItemType;

		#region ICodeItemControl Members

		/// <summary>
		/// Raised with the code item type, the display label and the conditional's Data.
		/// </summary>
		public event CodeItemChangedEventHandler CodeItemChanged;

		#endregion


        /// <summary>
        /// Builds only the child controls; m_driver stays null here, so driver-dependent paths need
        /// the two-argument constructor.
        /// </summary>
        public ConditionalsControl()
        {
            InitializeComponent();
        }


		/// <summary>
		/// Chains to this() so the designer controls exist before they are touched below.
		/// </summary>
		public ConditionalsControl(Driver driver, CodeItemType codeItemType)
			: this()
		{
            m_driver = driver;
            m_codeItemType = codeItemType;

            rbDoorbellReleased.Checked = false;
            rbDoorbellReleased.Checked = false;
            // Clearing first makes the combo box hold exactly the names the driver returns.
            deviceNames.Items.Clear();

            foreach (string name in m_driver.BuildDeviceList())
            {
                deviceNames.Items.Add(name);
            }
		}

        private void ConditionalsControl_Load(object sender, System.EventArgs e)
        {
            rbDoorbellReleased.Checked = false;
            rbDoorbellReleased.Checked = false;
            deviceNames.Items.Clear();

            foreach (string name in m_driver.BuildDeviceList())
            {
                deviceNames.Items.Add(name);
            }
        }


		/// <summary>
		/// Skips the raise when there are no subscribers.
		/// </summary>
		private void NotifyListener(DriverConditional conditional, string text)
		{
			if (CodeItemChanged != null)
			{
				CodeItemChanged(m_codeItemType, text, conditional.Data);
			}
		}

		/// <summary>
		/// A WhileConditional item with RawDescription "X" gives "While X"; every other item type
		/// gives "If X".
		/// </summary>
		private string Prepend(DriverConditional conditional)
		{
			if (m_codeItemType == CodeItemType.WhileConditional)
			{
				return "While " + conditional.RawDescription;
			} else {
				return "If " + conditional.RawDescription;
			}
        }

        /// <summary>
        /// After a click the released button is checked, so the negation passes false, which
        /// SetDoorbellState maps to BUTTON_RELEASED with event id 0.
        /// </summary>
        private void rbDoorbellReleased_Click(object sender, EventArgs e)
        {
            SetDoorbellState(!rbDoorbellReleased.Checked, Driver.DoorStationDevice.BUTTON);
        }

        private void rbDoorbellPressed_Click(object sender, EventArgs e)
        {
            SetDoorbellState(rbDoorbellPressed.Checked, Driver.DoorStationDevice.BUTTON);
        }

        /// <summary>
        /// Maps pressed to event id 1 and released to 0, then takes the description from
        /// m_driver.Conditionals at that index. The driver list must therefore hold at least two
        /// entries. For any device type other than BUTTON, the id stays 0 and the name stays empty.
        /// </summary>
        private void SetDoorbellState(bool doorbellPressed, Driver.DoorStationDevice deviceType)
        {
            int eventId = 0;
            string eventName = "";


            // Clears the intercom selection so only the doorbell choice appears selected.
            uncheckAllIntercomRB();

            switch (deviceType)
            {
                case Driver.DoorStationDevice.BUTTON:
                    if (doorbellPressed == false)
                    {
                        eventId = 0;
                        eventName = Driver.Conditional.BUTTON_RELEASED.ToString();
                    }
                    else
                    {
                        eventId = 1;
                        eventName = Driver.Conditional.BUTTON_PRESSED.ToString();
                    }
                    break;
                default:
                    break;
            }

            DriverConditional conditional = new DriverConditional((int)eventId, eventName, m_driver.Conditionals[(int)eventId].RawDescription);

            string label = Prepend(conditional);
            // Released gives 113 + 0 = 113, and pressed gives 113 + 1 = 114.
            int nextaction = (int)Conditional.DOORSTATION_RELEASED + eventId;
            conditional.AddStaticParameter("ACTION", "INT", nextaction.ToString());
           
            NotifyListener(conditional, label);

        }

        /// <summary>
        /// Shared by all intercom radio buttons. The handler clears the doorbell radios, which sit
        /// in the other group box, and then works out which intercom radio is checked.
        /// </summary>
        private void processRadio_Click(object sender, EventArgs e)
        {
            rbDoorbellReleased.Checked = false;
            rbDoorbellPressed.Checked = false;
            Conditional cndl = getIntercomConditional();
            generateIntercomConditional(cndl);
        }

        private void uncheckAllIntercomRB()
        {
            dndOffRB.Checked = false;
            dndOnRB.Checked = false;
            answerWithVidRBOff.Checked = false;
            answerWithVidRBOn.Checked = false;
            monitorModeRBOff.Checked = false;
            monitorModeRBOn.Checked = false;
            currentSessionRBNo.Checked = false;
            currentSessionRBYes.Checked = false;
            callerNameRB.Checked = false;
        }

        /// <summary>
        /// Tests the radios in a fixed order and the first checked one wins. If none of the eight
        /// on/off or yes/no buttons is checked, for instance after a click on callerNameRB, it
        /// falls back to REMOTE_NAME.
        /// </summary>
        private Conditional getIntercomConditional()
        {
            if (dndOnRB.Checked)
                return Conditional.DnD_ON;
            else if (dndOffRB.Checked)
                return Conditional.DnD_OFF;
            else if (answerWithVidRBOn.Checked)
                return Conditional.ANSWER_W_VIDEO_ON;
            else if (answerWithVidRBOff.Checked)
                return Conditional.ANSWER_W_VIDEO_OFF;
            else if (monitorModeRBOn.Checked)
                return Conditional.MONITOR_MODE_ON;
            else if (monitorModeRBOff.Checked)
                return Conditional.MONITOR_MODE_OFF;
            else if (currentSessionRBYes.Checked)
                return Conditional.IN_SESSION;
            else if (currentSessionRBNo.Checked)
                return Conditional.NOT_IN_SESSION;
            else
                return Conditional.REMOTE_NAME;
        }

        /// <summary>
        /// Builds a conditional whose id and name are the enum's name and whose description is
        /// "Intercom on NAME: " plus a fixed phrase. For REMOTE_NAME the conditional is built only
        /// when a device is selected and its trimmed name is non-empty. Otherwise it stays null and
        /// nothing is raised.
        /// </summary>
        private void generateIntercomConditional(Conditional cndl)
        {
            string sceneText = "Intercom on NAME: ";
            DriverConditional conditional = null;
            
            switch(cndl)
            {
                case Conditional.DnD_ON:
                   conditional = new DriverConditional(cndl.ToString(), sceneText + "Do Not Disturb is on", cndl.ToString());
                   break;

                case Conditional.DnD_OFF:
                   conditional = new DriverConditional(cndl.ToString(), sceneText + "Do Not Disturb is off", cndl.ToString());
                   break;

                case Conditional.CAMERA_ON:
                    conditional = new DriverConditional(cndl.ToString(), sceneText + "Camera is on", cndl.ToString());
                    break;

                case Conditional.CAMERA_OFF:
                    conditional = new DriverConditional(cndl.ToString(), sceneText + "Camera is off", cndl.ToString());
                    break;

                case Conditional.AUTO_ANSWER_ON:
                    conditional = new DriverConditional(cndl.ToString(), sceneText + "Auto Answer is on", cndl.ToString());
                    break;

                case Conditional.AUTO_ANSWER_OFF:
                    conditional = new DriverConditional(cndl.ToString(), sceneText + "Auto Answer is off", cndl.ToString());
                    break;

                case Conditional.ANSWER_W_VIDEO_ON:
                    conditional = new DriverConditional(cndl.ToString(), sceneText + "Answer with Video is on", cndl.ToString());
                    break;

                case Conditional.ANSWER_W_VIDEO_OFF:
                    conditional = new DriverConditional(cndl.ToString(), sceneText + "Answer with Video is off", cndl.ToString());
                    break;

                case Conditional.MONITOR_MODE_ON:
                    conditional = new DriverConditional(cndl.ToString(), sceneText + "Monitor Mode is on", cndl.ToString());
                    break;

                case Conditional.MONITOR_MODE_OFF:
                    conditional = new DriverConditional(cndl.ToString(), sceneText + "Monitor Mode is off", cndl.ToString());
                    break;

                case Conditional.IN_SESSION:
                    conditional = new DriverConditional(cndl.ToString(), sceneText + "There is an active call", cndl.ToString());
                    break;

                case Conditional.NOT_IN_SESSION:
                    conditional = new DriverConditional(cndl.ToString(), sceneText + "There is no active call", cndl.ToString());
                    break;

                case Conditional.REMOTE_NAME:
                    // SelectedIndex is -1 when no device is selected.
                    int selectedIndex = deviceNames.SelectedIndex;
                    if (selectedIndex >= 0)
                    {
                        string callerName = deviceNames.Items[selectedIndex].ToString();
                        string strippedName = callerName;
                        // For example, "  Front Door " becomes "Front Door", while a name made
                        // only of whitespace ends up with length 0 and produces no conditional.
                        strippedName = strippedName.Trim();
                        if (strippedName.Length > 0)
                        {
                            conditional = new DriverConditional(cndl.ToString(), sceneText + "The remote caller's name is: " + strippedName, cndl.ToString());
                            // Carries the trimmed caller name to the driver alongside the ACTION
                            // parameter added below.
                            conditional.AddStaticParameter("NAME", "STRING", strippedName);
                        }
                    }
                    break;
                default: break;
            }

            if (conditional != null)
            {
               
                string label = Prepend(conditional);
                // The enum value itself is the action; for example, DnD_ON gives 103 and
                // MONITOR_MODE_OFF gives 112.
                int nextaction = (int)cndl;
                conditional.AddStaticParameter("ACTION", "INT", nextaction.ToString());

                CodeItemChanged(m_codeItemType, label, conditional.Data);
            }

        }

        /// <summary>
        /// Picking a device name selects callerNameRB in code and builds the REMOTE_NAME
        /// conditional directly. Setting Checked in code does not raise Click, so
        /// processRadio_Click does not also run.
        /// </summary>
        private void callNameChanged(object sender, System.EventArgs e)
        {
            rbDoorbellReleased.Checked = false;
            rbDoorbellPressed.Checked = false;
            callerNameRB.Checked = true;
            generateIntercomConditional(Conditional.REMOTE_NAME);
        }
    }
}
