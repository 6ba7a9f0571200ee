/*
 * Keeps a local mirror of one security partition and turns user actions into commands for the
 * panel driver. Tagged values from the driver arrive through the handlers registered in the
 * constructor; they are parsed into fields, and the partition state is refreshed through
 * DoUpdateDisplay. Commands that can fail, or that can lead to a prompt, carry m_MyInterfaceID,
 * and replies are acted on only when they echo that same id. Arming goes through AttemptToArm,
 * which saves the arm type and user code. An arm_failed reply then either asks for a code and
 * retries, or shows the zones so ContinueToArmWithBypass can resend with bypass. A one-second
 * timer counts the entry or exit delay down between driver updates.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using System.Windows.Forms;
using System.Xml;

using Quasario;
using Quasario.Common.Driver;

namespace security
{
    public class Driver : ProxyBase
	{
        /// <summary>
        /// Signature of the zone view callback; OnDriverData_ArmFailed passes true after a BYPASS
        /// failure.
        /// </summary>
        public delegate void ZoneDisplayer(bool ShowContinueButton);
        /// <summary>
        /// Starts with a do-nothing handler in the constructor, so the Invoke in
        /// OnDriverData_ArmFailed has a target even before any view adds its own.
        /// </summary>
        public ZoneDisplayer DisplayZones;

        //---------------------
        #region constructor
        public Driver()
            : base("25", "SecuritySystem", "security")
		{
            // The dummy is added, not assigned, so views that add handlers later are called
            // alongside it.
            DisplayZones += new ZoneDisplayer(ZoneDisplayDummy);

            m_ArmTypesList = new List<string>();
            m_FunctionsList = new List<FunctionInfo>();
            m_ZoneInfoDictionary = new Dictionary<int, PartitionZoneInfo>();

            m_AllV1Buttons = new List<V1StyleButton>();
            m_KeypadV1Buttons = new List<V1StyleKeypadButton>();
            m_OtherV1Buttons = new List<V1StyleButton>();
            m_BasicV1Buttons = new List<V1StyleButton>();

            m_UIAssociations = new UIAssociations();
            m_CurrentPartitionState = new PartitionState();

            // Captured on the constructing thread; it is only non-null when the driver is built on
            // a thread that has a synchronization context, such as a WinForms UI thread.
            m_UIContext = System.Threading.SynchronizationContext.Current;
            m_CountdownTimer = new System.Timers.Timer();
            // With a 1000 ms interval and AutoReset, the timer ticks every second until stopped,
            // and each tick removes one from DelayTimeRemaining. A reported 30 therefore reaches 0
            // after about 30 ticks, and the timer then stops itself.
            m_CountdownTimer.Interval = 1000;
            m_CountdownTimer.AutoReset = true;
            // The timer is not started here; only the DelayTimeRemaining setter starts or stops
            // it, depending on whether the new value is non-zero.
            m_CountdownTimer.Elapsed += CountdownTimerTick;

            // Each handler receives the raw text of the tagged value; handlers that call
            // bool.Parse or uint.Parse throw on text that is not a valid literal.
            RegisterDeviceDataHandler("enabled", new DataFromUIHandler(OnDriverData_Enabled));
            RegisterDeviceDataHandler("partition_state", new DataFromUIHandler(OnDriverData_CurrentState));
            RegisterDeviceDataHandler("ui_version", new DataFromUIHandler(OnDriverData_UIVersion));
            RegisterDeviceDataHandler("panel_name", new DataFromUIHandler(OnDriverData_PanelName));

            RegisterDeviceDataHandler("armed_type", new DataFromUIHandler(OnDriverData_ArmedType));
            RegisterDeviceDataHandler("alarm_type", new DataFromUIHandler(OnDriverData_AlarmType));
            RegisterDeviceDataHandler("delay_time_remaining", new DataFromUIHandler(OnDriverData_DelayTimeRemaining));
            RegisterDeviceDataHandler("text", new DataFromUIHandler(OnDriverData_Text));
            RegisterDeviceDataHandler("trouble", new DataFromUIHandler(OnDriverData_Trouble));

            RegisterDeviceDataHandler("has_fire", new DataFromUIHandler(OnDriverData_HasFire));
            RegisterDeviceDataHandler("has_medical", new DataFromUIHandler(OnDriverData_HasMedical));
            RegisterDeviceDataHandler("has_police", new DataFromUIHandler(OnDriverData_HasPolice));
            RegisterDeviceDataHandler("has_panic", new DataFromUIHandler(OnDriverData_HasPanic));
            RegisterDeviceDataHandler("has_alien_invasion", new DataFromUIHandler(OnDriverData_HasAlienInvasion));

            RegisterDeviceDataHandler("default_user_code", new DataFromUIHandler(OnDriverData_DefaultUserCode));
            RegisterDeviceDataHandler("code_required_to_arm", new DataFromUIHandler(OnDriverData_CodeRequiredToArm));
            RegisterDeviceDataHandler("supports_virtual_keypad", new DataFromUIHandler(OnDriverData_SupportsVirtualKeypad));
            RegisterDeviceDataHandler("allow_remote_disarming", new DataFromUIHandler(OnDriverData_AllowRemoteDisarming));

            RegisterDeviceDataHandler("arm_types", new DataFromUIHandler(OnDriverData_ArmTypes));
            RegisterDeviceDataHandler("functions", new DataFromUIHandler(OnDriverData_Functions));
            RegisterDeviceDataHandler("button_list", new DataFromUIHandler(OnDriverData_ButtonList));
            
            RegisterDeviceDataHandler("emergency_triggered", new DataFromUIHandler(OnDriverData_EmergencyTriggered));
            RegisterDeviceDataHandler("zones", new DataFromUIHandler(OnDriverData_Zones));
            RegisterDeviceDataHandler("zone_state", new DataFromUIHandler(OnDriverData_ZoneState));

            RegisterDeviceDataHandler("arm_failed", new DataFromUIHandler(OnDriverData_ArmFailed));
            RegisterDeviceDataHandler("disarm_failed", new DataFromUIHandler(OnDriverData_DisarmFailed));

            RegisterDeviceDataHandler("star_label", new DataFromUIHandler(OnDriverData_StarLabel));
            RegisterDeviceDataHandler("pound_label", new DataFromUIHandler(OnDriverData_PoundLabel));
            RegisterDeviceDataHandler("button_A", new DataFromUIHandler(OnDriverData_ButtonA));
            RegisterDeviceDataHandler("button_B", new DataFromUIHandler(OnDriverData_ButtonB));
            RegisterDeviceDataHandler("button_C", new DataFromUIHandler(OnDriverData_ButtonC));
            RegisterDeviceDataHandler("button_D", new DataFromUIHandler(OnDriverData_ButtonD));

            RegisterDeviceDataHandler("device_associations", new DataFromUIHandler(OnDriverData_DeviceAssociations));

            // Unlike the text handlers above, this one receives the parsed XmlNode and reads its
            // children directly.
            RegisterDeviceXMLHandler("request_additional_info", new DataFromUIXMLHandler(OnDriverXMLHandlerAdditionalInfo));

            // The list is emptied first, so the events offered are exactly these twelve, with ids
            // 1 to 12.
            Events.Clear();
            Events.Add(new DriverEvent(1, "Home", "When NAME has been armed to Home"));
            Events.Add(new DriverEvent(2, "Away", "When NAME has been armed to Away"));
            Events.Add(new DriverEvent(3, "Alarm", "When NAME is in Alarm"));
            Events.Add(new DriverEvent(4, "AlarmClear", "When NAME Alarm is Cleared"));
            Events.Add(new DriverEvent(5, "Trouble", "When NAME registers a Trouble condition"));
            Events.Add(new DriverEvent(6, "Disarmed", "When NAME has been Disarmed"));
            Events.Add(new DriverEvent(7, "Armed", "When NAME has been Armed"));
            Events.Add(new DriverEvent(8, "Partition State Changed", "When NAME state changes"));
            Events.Add(new DriverEvent(9, "Arm Failed", "When ARM command failed on NAME"));
            Events.Add(new DriverEvent(10, "Disarm Failed", "When DISARM command failed onNAME"));
            Events.Add(new DriverEvent(11, "Emergency Triggered", "When an emergency is triggered on NAME"));
            Events.Add(new DriverEvent(12, "Arm Status Changed", "When the arm status changes on NAME"));
        }
        #endregion
        //----------------------------

        //------- local vars
        private bool m_HaveBeenInitialized = false;
        /// <summary>
        /// Stays true until an "enabled" or "partition_state" value arrives; ControlControl falls
        /// back to the base control when it is false.
        /// </summary>
        private bool m_IsEnabled = true;
        /// <summary>
        /// 1 means the basic interface; UseCoolUI is true only for values above 1.
        /// </summary>
        private uint m_UIVersion = 1;
        private bool m_HasFire = false;
        private bool m_HasMedical = false;
        private bool m_HasPolice = false;
        private bool m_HasPanic = false;
        private bool m_HasAlienInvasion = false;

        private bool m_SupportsVirtualKeypad = true;
        private bool m_CodeRequiredToArm = false;
        /// <summary>
        /// Changed only by a full partition_state message; no separate handler is registered for
        /// it.
        /// </summary>
        private bool m_CodeRequiredToClear = true;
        private bool m_CanRemotelyDisarm = true;

        private System.Timers.Timer m_CountdownTimer;
        /// <summary>
        /// Guards m_DelayTimeRemaining and the timer start and stop, because timer ticks and driver
        /// messages can reach them from different threads.
        /// </summary>
        private readonly object m_DelayLock = new object();
        /// <summary>
        /// Null when the constructing thread had no context, in which case ticks decrement directly
        /// on the timer's thread.
        /// </summary>
        private System.Threading.SynchronizationContext m_UIContext;

        private string m_PanelName = "--";

        /// <summary>
        /// Set by AttemptToArm and read back by ContinueToArmWithBypass and AskForUserCode; reset
        /// to empty once the partition reports armed.
        /// </summary>
        private string m_ArmTypeSave = "";
        private string m_UserCodeSave = "";

        private string m_DisplayText = "";
        private string m_TroubleText = "";

        private uint m_DelayTimeRemaining = 0;
        private string m_DefaultUserCode = "";

        /// <summary>
        /// Set from outside; it decides whether an emergency_triggered message opens a dialog.
        /// </summary>
        private bool m_ControlControlActive = false;

        private List<string> m_ArmTypesList;
        private List<FunctionInfo> m_FunctionsList;

        /// <summary>
        /// A random id made once per driver instance; it is attached to outgoing commands and
        /// compared with the interface_id of failure and additional-info replies.
        /// </summary>
        private string m_MyInterfaceID = Guid.NewGuid().ToString();

        /// <summary>
        /// Keyed by zone id; rebuilt from scratch by each "zones" message and updated in place by
        /// "zone_state".
        /// </summary>
        private Dictionary<int, PartitionZoneInfo> m_ZoneInfoDictionary;
        private List<V1StyleButton> m_AllV1Buttons;
        private List<V1StyleKeypadButton> m_KeypadV1Buttons;
        private List<V1StyleButton> m_OtherV1Buttons;
        private List<V1StyleButton> m_BasicV1Buttons;
        /// <summary>
        /// Starts as an empty root element, so the getter returns well-formed XML before any button
        /// list has arrived.
        /// </summary>
        private string m_ButtonListInfo = "<button_list></button_list>";

        // UI Associations
        private UIAssociations m_UIAssociations;

        //---------------
        //--- userkeypad
        private UserKeypad m_UserKeypadInfo = new UserKeypad();

        // partition state
        private PartitionState m_CurrentPartitionState;

        #region Local Funcs

        /// <summary>
        /// Runs on a thread-pool thread; the decrement is posted to the UI context when one was
        /// captured, and a count of 0 is never decremented.
        /// </summary>
        public void CountdownTimerTick(object sender, ElapsedEventArgs e)
        {
            // Posting moves the decrement onto the captured UI context, so the display update
            // inside the setter runs there.
            if (m_UIContext != null)
            {
                m_UIContext.Post(delegate { DecrementDelay(); }, null);
            }
            else
            {
                DecrementDelay();
            }
        }

        private void DecrementDelay()
        {
            // The DelayTimeRemaining setter takes this same lock again on the same thread; C#
            // locks are re-entrant, so this does not deadlock.
            lock (m_DelayLock)
            {
                // Without this check, a tick that was already queued when the timer stopped would
                // decrement 0 and wrap the unsigned value to 4294967295, which would restart the
                // timer.
                if (m_DelayTimeRemaining > 0)
                {
                    DelayTimeRemaining--;
                }
            }
        }

        //-------------------
        public void QueryPartitionInfo(bool ForceIt)
        {
            // The four requests run on the first call, and afterwards only when forced; the
            // display refresh at the end happens on every call.
            if (ForceIt || (!m_HaveBeenInitialized))
            {
                { // first send a setup
                    string Resp;

                    // The setup is requested first, and each reply is handed to OnDataFromDriver
                    // before the next request is sent.
                    Resp = SendRequestToDriver("GET_SETUP", "WITH_DEFAULT_USER_CODE", true.ToString());
                    OnDataFromDriver(Resp);
                }

                { // now send a state
                    string Resp;

                    Resp = SendRequestToDriver("GET_STATE");
                    OnDataFromDriver(Resp);
                }

                { // Now get zones
                    string Resp;
                    Resp = SendRequestToDriver("GET_ZONE_LIST");
                    OnDataFromDriver(Resp);
                }

                { // Now get partitions
                    // The reply to this request is not read here.
                    SendRequestToDriver("GET_PARTITIONS");
                }

                // Set only after all four requests have returned, so an exception partway through
                // leaves the flag false and the next call tries again.
                m_HaveBeenInitialized = true;
            }

            DoUpdateDisplay();
        }

        //-------------------------
        #endregion
        //-------------------------

        //--------------------------- DATA FROM UI
        #region Incoming quasario driver data

        private void OnDriverData_Enabled(string xml, XmlAttributeCollection Attributes)
        {
            // bool.Parse accepts "true" or "false" in any case and throws on other text.
            m_IsEnabled = bool.Parse(xml);
        }

        private void OnDriverData_CurrentState(string xml, XmlAttributeCollection Attributes)
        {
            // The payload is a run of sibling elements with no single root; wrapping it gives
            // LoadXml one root element.
            string XMLstr = "<partition_state>" + xml + "</partition_state>";
            XmlDocument XMLdoc = new XmlDocument();
            XMLdoc.LoadXml(XMLstr);
            XmlNode xmlNode = XMLdoc.FirstChild;

            // Every child read here except delay_time_remaining must be present; SelectSingleNode
            // returns null for a missing child, and reading InnerXml on it throws
            // NullReferenceException.
            m_IsEnabled = bool.Parse(xmlNode.SelectSingleNode("enabled").InnerXml);
            m_CurrentPartitionState.CurrentArmedType = xmlNode.SelectSingleNode("armed_type").InnerXml;
            m_CurrentPartitionState.CurrentAlarmType = xmlNode.SelectSingleNode("alarm_type").InnerXml;
            XmlNode DelayNode = xmlNode.SelectSingleNode("delay_time_remaining");
            // An absent delay counts as 0; going through the property stops the countdown timer
            // and refreshes the display.
            DelayTimeRemaining = (DelayNode != null) ? uint.Parse(DelayNode.InnerXml) : 0;
            m_CodeRequiredToClear = bool.Parse(xmlNode.SelectSingleNode("code_required_to_clear").InnerXml);
            m_CodeRequiredToArm = bool.Parse(xmlNode.SelectSingleNode("code_required_to_arm").InnerXml);

            m_DisplayText = xmlNode.SelectSingleNode("text").InnerXml;
            m_TroubleText = xmlNode.SelectSingleNode("trouble").InnerXml;

            // The private setter stores the state string and refreshes the display; it runs before
            // the IsArmed check below.
            CurrentPartitionStateStr = xmlNode.SelectSingleNode("state").InnerXml;

            // A fresh armed state clears any saved arm attempt, so ContinueToArmWithBypass
            // afterwards sends empty values.
            if (m_CurrentPartitionState.IsArmed)
            {
                m_UserCodeSave = "";
                m_ArmTypeSave = "";
            }
        }

        private void OnDriverData_UIVersion(string xml, XmlAttributeCollection Attributes)
        {
            // Copied into the partition state as well, so both hold the same version number.
            m_UIVersion = uint.Parse(xml);
            m_CurrentPartitionState.UIVersionNumber = m_UIVersion;
        }

        private void OnDriverData_ArmedType(string xml, XmlAttributeCollection Attributes)
        {
            m_CurrentPartitionState.CurrentArmedType = xml;
            // Only the armed type changes; the alarm type, text and delay are left as they were.
            base.DoUpdateDisplay();
        }

        private void OnDriverData_AlarmType(string xml, XmlAttributeCollection Attributes)
        {
            m_CurrentPartitionState.CurrentAlarmType = xml;
            base.DoUpdateDisplay();
        }

        private void OnDriverData_Text(string xml, XmlAttributeCollection Attributes)
        {
            // Assigned through the property, so the display refreshes on every update, even when
            // the text is unchanged.
            DisplayText = xml;
        }

        private void OnDriverData_Trouble(string xml, XmlAttributeCollection Attributes)
        {
            // The TroubleText setter refreshes the display only when the text actually differs.
            TroubleText = xml;
        }

        private void OnDriverData_DelayTimeRemaining(string xml, XmlAttributeCollection Attributes)
        {
            // Going through the property starts the timer for a non-zero value and stops it at 0.
            DelayTimeRemaining = uint.Parse(xml);
        }

        private void OnDriverData_PanelName(string xml, XmlAttributeCollection Attributes)
        {
            m_PanelName = xml;
        }

        private void OnDriverData_HasFire(string xml, XmlAttributeCollection Attributes)
        {
            m_HasFire = bool.Parse(xml);
        }

        private void OnDriverData_HasMedical(string xml, XmlAttributeCollection Attributes)
        {
            m_HasMedical = bool.Parse(xml);
        }

        private void OnDriverData_HasPolice(string xml, XmlAttributeCollection Attributes)
        {
            m_HasPolice = bool.Parse(xml);
        }

        private void OnDriverData_HasPanic(string xml, XmlAttributeCollection Attributes)
        {
            m_HasPanic = bool.Parse(xml);
        }

        private void OnDriverData_StarLabel(string xml, XmlAttributeCollection Attributes)
        {
            m_UserKeypadInfo.StarText = xml;
        }

        private void OnDriverData_PoundLabel(string xml, XmlAttributeCollection Attributes)
        {
            m_UserKeypadInfo.PoundText = xml;
        }

        private void OnDriverData_HasAlienInvasion(string xml, XmlAttributeCollection Attributes)
        {
            m_HasAlienInvasion = bool.Parse(xml);
         }

        /// <summary>
        /// Writes the field only; no command is sent back to the driver.
        /// </summary>
        private void OnDriverData_CodeRequiredToArm(string xml, XmlAttributeCollection Attributes)
        {
            m_CodeRequiredToArm = bool.Parse(xml);
        }

        private void OnDriverData_SupportsVirtualKeypad(string xml, XmlAttributeCollection Attributes)
        {
            m_SupportsVirtualKeypad = bool.Parse(xml);
        }

        private void OnDriverData_AllowRemoteDisarming(string xml, XmlAttributeCollection Attributes)
        {
            m_CanRemotelyDisarm = bool.Parse(xml);
        }

        /// <summary>
        /// Writes the field directly, so unlike the DefaultUserCode property it does not send
        /// SET_DEFAULT_USER_CODE back.
        /// </summary>
        private void OnDriverData_DefaultUserCode(string xml, XmlAttributeCollection Attributes)
        {
            m_DefaultUserCode = xml;
        }

        private void OnDriverData_ArmTypes(string xml, XmlAttributeCollection Attributes)
        {
            // The old list is replaced entirely. For example, "Away,Home" gives two entries, and
            // an empty payload gives one empty entry, because Split on an empty string returns a
            // single empty element.
            m_ArmTypesList.Clear();

            string[] ArmTypes = xml.Split(new char[] { ',' });
            foreach (string ArmType in ArmTypes)
            {
                m_ArmTypesList.Add(ArmType);
            }
        }

        private void OnDriverData_Functions(string xml, XmlAttributeCollection Attributes)
        {
            m_FunctionsList.Clear();

            // Without this check, an empty payload would add one FunctionInfo built from an empty
            // string.
            if (xml.Length > 0)
            {
                // Note: displayed strings must be comma separated
                string[] Functions = xml.Split(new char[] { ',' });
                foreach (string Function in Functions)
                {
                    FunctionInfo Info = new FunctionInfo(Function);
                    m_FunctionsList.Add(Info);
                }
            }
        }

        private void OnDriverData_ButtonList(string xml, XmlAttributeCollection Attributes)
        {
            // The ButtonListInfo setter wraps, parses and splits the payload into the button
            // lists.
            ButtonListInfo = xml;
        }

        private void OnDriverData_EmergencyTriggered(string xml, XmlAttributeCollection Attributes)
        {
            // ShowDialog is modal, so this handler does not return until the dialog is closed.
            if (ControlControlActive)
            {
                EmergencyTriggeredDialog EmDialog = new EmergencyTriggeredDialog(xml);
                EmDialog.ShowDialog();
            }
        }

        private void OnDriverData_Zones(string xml, XmlAttributeCollection Attributes)
        {
            // Wrapped in a root element so that several sibling zone elements can be loaded.
            string XMLstr = "<zones>" + xml + "</zones>";
            XmlDocument XMLdoc = new XmlDocument();
            XMLdoc.LoadXml(XMLstr);
            XmlNodeList ZoneNodes = XMLdoc.SelectNodes("/zones/zone");

            // Zones that are missing from the new list are dropped, not kept.
            m_ZoneInfoDictionary.Clear();

            foreach (XmlNode ZoneNode in ZoneNodes)
            {
                int ZoneID = 0;
                string Name = "";
                bool CanControl = false;
                bool IsOpen = false;
                // These values apply when a zone omits a child: it can be bypassed, but it is not
                // open, not bypassed and not controllable.
                bool CanBypass = true;
                bool IsBypassed = false;
                int TypeID = 0;
                PartitionZoneInfo ZoneInfo;

                foreach (XmlNode ZoneDetail in ZoneNode.ChildNodes)
                {
                    // Child elements with other names are ignored.
                    switch (ZoneDetail.Name)
                    {
                        case "id":
                            ZoneID = int.Parse(ZoneDetail.InnerText);
                            break;
                        case "name":
                            Name = ZoneDetail.InnerText;
                            break;
                        case "is_open":
                            IsOpen = bool.Parse(ZoneDetail.InnerText);
                            break;
                        case "can_control":
                            CanControl = bool.Parse(ZoneDetail.InnerText);
                            break;
                        case "can_bypass":
                            CanBypass = bool.Parse(ZoneDetail.InnerText);
                            break;
                        case "is_bypassed":
                            IsBypassed = bool.Parse(ZoneDetail.InnerText);
                            break;
                        case "type_id":
                            TypeID = int.Parse(ZoneDetail.InnerText);
                            break;
                    }
                }

                ZoneInfo = new PartitionZoneInfo(ZoneID, Name, CanControl, CanBypass, TypeID);
                ZoneInfo.IsOpen = IsOpen;
                ZoneInfo.IsBypassed = IsBypassed;

                // Add throws ArgumentException if two zones in one message share an id; zones
                // without an id element all get the key 0.
                m_ZoneInfoDictionary.Add(ZoneID, ZoneInfo);
            }

            DoUpdateDisplay();
        }

        private void OnDriverData_ZoneState(string xml, XmlAttributeCollection Attributes)
        {
            string XMLstr = "<zone_state>" + xml + "</zone_state>";
            XmlDocument XMLdoc = new XmlDocument();
            XMLdoc.LoadXml(XMLstr);
            XmlNode ZoneStateNode = XMLdoc.SelectSingleNode("/zone_state/id");
            XmlNode IsOpenNode = XMLdoc.SelectSingleNode("/zone_state/is_open");
            XmlNode IsBypassedNode = XMLdoc.SelectSingleNode("/zone_state/is_bypassed");

            // All three children are required. The indexer below throws KeyNotFoundException for
            // an id that was not in the last zones message, and no display refresh follows.
            int ChangedZoneID = int.Parse(ZoneStateNode.InnerText);
            bool IsOpen = bool.Parse(IsOpenNode.InnerText);
            bool IsBypassed = bool.Parse(IsBypassedNode.InnerText);

            m_ZoneInfoDictionary[ChangedZoneID].IsOpen = IsOpen;
            m_ZoneInfoDictionary[ChangedZoneID].IsBypassed = IsBypassed;
        }

        private void OnDriverData_ArmFailed(string xml, XmlAttributeCollection Attributes)
        {
            string XMLstr = "<arm_failed>" + xml + "</arm_failed>";
            XmlDocument XMLdoc = new XmlDocument();
            XMLdoc.LoadXml(XMLstr);
            XmlNode ActionNode = XMLdoc.SelectSingleNode("/arm_failed/action");
            XmlNode InterfaceIDNode = XMLdoc.SelectSingleNode("/arm_failed/interface_id");

            // Upper-casing makes the KEYPAD and BYPASS checks below case-insensitive.
            string ActionStr = ActionNode.InnerText.ToUpper();

            // type we want next
            if (InterfaceIDNode.InnerText == m_MyInterfaceID)
            {
                if (ActionStr == "KEYPAD")
                {
                    // KEYPAD: prompt for a code, then retry the same arm type with it.
                    AskForUserCode();
                }
                else if (ActionStr == "BYPASS")
                {
                    string Resp;
                    // The zone list is fetched and applied before the view is invoked, so the
                    // zones shown reflect current open and bypass states; true asks for the option
                    // that leads to ContinueToArmWithBypass.
                    Resp = SendRequestToDriver("GET_ZONE_LIST");
                    OnDataFromDriver(Resp);
                    DisplayZones.Invoke(true);
                }
            }
        }

        private void OnDriverData_DisarmFailed(string xml, XmlAttributeCollection Attributes)
        {
            string XMLstr = "<disarm_failed>" + xml + "</disarm_failed>";
            XmlDocument XMLdoc = new XmlDocument();
            XMLdoc.LoadXml(XMLstr);
            // Unlike arm_failed, this message is only checked for an interface_id child, and no
            // action is read.
            XmlNode InterfaceIDNode = XMLdoc.SelectSingleNode("/disarm_failed/interface_id");

            if (InterfaceIDNode.InnerText == m_MyInterfaceID)
            {
            }

        }

        private void OnDriverData_ButtonA(string xml, XmlAttributeCollection Attributes)
        {
            // The A to D handlers hand the raw payload to UserKeypad, tagged with the key letter.
            m_UserKeypadInfo.SetKeyInfoFromXML("A", xml);
        }

        private void OnDriverData_ButtonB(string xml, XmlAttributeCollection Attributes)
        {
            m_UserKeypadInfo.SetKeyInfoFromXML("B", xml);
        }

        private void OnDriverData_ButtonC(string xml, XmlAttributeCollection Attributes)
        {
            m_UserKeypadInfo.SetKeyInfoFromXML("C", xml);
        }

        private void OnDriverData_ButtonD(string xml, XmlAttributeCollection Attributes)
        {
            m_UserKeypadInfo.SetKeyInfoFromXML("D", xml);
        }

        private void OnDriverData_DeviceAssociations(string xml, XmlAttributeCollection Attributes)
        {
            // Wrapped in a root so that several association elements can be loaded together.
            string XMLstr = "<device_associations>" + xml + "</device_associations>";
            XmlDocument XMLdoc = new XmlDocument();
            XMLdoc.LoadXml(XMLstr);
            XmlNodeList AssociationNodes = XMLdoc.SelectNodes("/device_associations/association");

            m_UIAssociations.Clear();

            foreach (XmlNode AssociationNode in AssociationNodes)
            {
                int DeviceID = 0;
                bool ShowPanel = false;
                bool EntryExit = false;
                bool PanelChime = false;

                 foreach (XmlNode AssociationDetail in AssociationNode.ChildNodes)
                {
                    switch (AssociationDetail.Name)
                    {
                        case "device_id":
                            DeviceID = int.Parse(AssociationDetail.InnerText);
                            break;
                        case "show_panel":
                            ShowPanel = bool.Parse(AssociationDetail.InnerText);
                            break;
                        case "entry_exit_chime":
                            EntryExit = bool.Parse(AssociationDetail.InnerText);
                            break;
                        case "panel_chime":
                            PanelChime = bool.Parse(AssociationDetail.InnerText);
                            break;
                    }
                }

                // DeviceID stays 0 when an association has no device_id child, and such entries
                // are skipped.
                if (DeviceID != 0)
                {
                    UIAssociationInfo Info = m_UIAssociations[DeviceID];

                    Info.ShowPanel = ShowPanel;
                    Info.EntryExitChime = EntryExit;
                    Info.PanelChime = PanelChime;

                    // Marks the values just received from the driver as the clean baseline, so
                    // only later user edits count as changes.
                    Info.MakeClean();
                }
            }

            // The display refreshes once, after all associations are applied.
            DoUpdateDisplay();
        }

        private void OnDriverXMLHandlerAdditionalInfo(XmlNode xml)
        {
            // All five children are required, and mask_data must be a bool literal.
            string PromptStr = xml.SelectSingleNode("prompt").InnerText;
            string InfoStr = xml.SelectSingleNode("info_string").InnerText;
            string FunctionName = xml.SelectSingleNode("function_name").InnerText;
            string InterfaceID = xml.SelectSingleNode("interface_id").InnerText;
            bool Mask = bool.Parse(xml.SelectSingleNode("mask_data").InnerText);

            // type we want next

            if (InterfaceID == m_MyInterfaceID)
            {
                StringWrapper StrWrap = new StringWrapper();

                // The dialog writes the entered text into StrWrap; Mask is passed through to it.
                UserKeypadDialog Dialog = new UserKeypadDialog(this, PromptStr, StrWrap, Mask);
                DialogResult Result = Dialog.ShowDialog();
                if (Result == DialogResult.OK)
                {
                    // Only OK sends anything. The reply echoes info_string and function_name from
                    // the request next to the entered value; cancelling sends nothing.
                    SendCommandToDriver("ADDITIONAL_INFO", 
                        "InfoString", InfoStr,
                        "NewInfo", StrWrap.StrValue,
                        "FunctionName", FunctionName,
                        "InterfaceID", m_MyInterfaceID);
                }
            }
        }

        #endregion
        //------------------------------ Properties

        #region Partition_Info_Properties

        public List<PartitionZoneInfo> ZoneInfoList
        {
            get
            {
                // Builds a new list on each call, in dictionary enumeration order rather than
                // sorted by id; changing the list does not change the dictionary, but changing the
                // zone objects in it does.
                List<PartitionZoneInfo> RetList = new List<PartitionZoneInfo>();

                foreach (PartitionZoneInfo Info in m_ZoneInfoDictionary.Values)
                {
                    RetList.Add(Info);
                }

                return RetList;
            }
        }

        public List<V1StyleButton> AllV1Buttons
        {
            // Returns the live list; the ButtonListInfo setter clears and refills it in place, so
            // holders of the reference see each new button list.
            get { return m_AllV1Buttons; }
        }

        public List<V1StyleKeypadButton> KeypadV1Buttons
        {
            get { return m_KeypadV1Buttons; }
        }

        public List<V1StyleButton> OtherV1Buttons
        {
            get { return m_OtherV1Buttons; }
        }

        public List<V1StyleButton> BasicV1Buttons
        {
            get { return m_BasicV1Buttons; }
        }

        public string ButtonListInfo
        {
            get { return m_ButtonListInfo; }
            set
            {
                // Stores the wrapped form, so the getter returns the payload inside a button_list
                // root.
                m_ButtonListInfo = "<button_list>" + value + "</button_list>";

                // All four lists are rebuilt together. Each button goes into AllV1Buttons and into
                // exactly one group list, in the order keypad, other, basic.
                m_AllV1Buttons.Clear();
                m_KeypadV1Buttons.Clear();
                m_OtherV1Buttons.Clear();
                m_BasicV1Buttons.Clear();

                XmlDocument XMLdoc = new XmlDocument();
                XMLdoc.LoadXml(m_ButtonListInfo);
                XmlNode KeypadButtonsNode = XMLdoc.SelectSingleNode("/button_list/keypad");
                XmlNode OtherButtonsNode = XMLdoc.SelectSingleNode("/button_list/other");
                XmlNode BasicButtonsNode = XMLdoc.SelectSingleNode("/button_list/basic");

                // Each group element is optional; a missing group leaves its list empty.
                if (KeypadButtonsNode != null)
                {
                    foreach (XmlNode KeypadButtonNode in KeypadButtonsNode.ChildNodes)
                    {
                        string ButtonID = "";
                        string ButtonText = "";
                        string Location = "";
                        int Width = 0;

                        foreach (XmlNode ButtonDetailNode in KeypadButtonNode.ChildNodes)
                        {
                            switch (ButtonDetailNode.Name)
                            {
                                case "id":
                                    ButtonID = ButtonDetailNode.InnerText;
                                    break;
                                case "button_text":
                                    ButtonText = ButtonDetailNode.InnerText;
                                    break;
                                case "location":
                                    Location = ButtonDetailNode.InnerText;
                                    break;
                                case "width":
                                    // An empty width leaves 0; non-empty text must parse as an
                                    // int.
                                    if (ButtonDetailNode.InnerText.Length > 0)
                                    {
                                        Width = int.Parse(ButtonDetailNode.InnerText);
                                    }
                                    break;
                            }
                        }

                        V1StyleKeypadButton KeypadButton = new V1StyleKeypadButton(ButtonText, ButtonID, Location, Width);
                        m_AllV1Buttons.Add(KeypadButton);
                        m_KeypadV1Buttons.Add(KeypadButton);
                    }
                }

                if (OtherButtonsNode != null)
                {
                    foreach (XmlNode OtherButtonNode in OtherButtonsNode.ChildNodes)
                    {
                        string ButtonID = "";
                        string ButtonText = "";

                        foreach (XmlNode ButtonDetailNode in OtherButtonNode.ChildNodes)
                        {
                            switch (ButtonDetailNode.Name)
                            {
                                case "id":
                                    ButtonID = ButtonDetailNode.InnerText;
                                    break;
                                case "button_text":
                                    ButtonText = ButtonDetailNode.InnerText;
                                    break;
                            }
                        }

                        V1StyleButton OtherButton = new V1StyleButton(ButtonText, ButtonID);
                        m_AllV1Buttons.Add(OtherButton);
                        m_OtherV1Buttons.Add(OtherButton);
                    }
                }

                if (BasicButtonsNode != null)
                {
                    foreach (XmlNode BasicButtonNode in BasicButtonsNode.ChildNodes)
                    {
                        string ButtonID = "";
                        string ButtonText = "";

                        foreach (XmlNode ButtonDetailNode in BasicButtonNode.ChildNodes)
                        {
                            switch (ButtonDetailNode.Name)
                            {
                                case "id":
                                    ButtonID = ButtonDetailNode.InnerText;
                                    break;
                                case "button_text":
                                    ButtonText = ButtonDetailNode.InnerText;
                                    break;
                            }
                        }

                        V1StyleButton BasicButton = new V1StyleButton(ButtonText, ButtonID);
                        m_AllV1Buttons.Add(BasicButton);
                        m_BasicV1Buttons.Add(BasicButton);
                    }
                }
            }
        }

        public uint DelayTimeRemaining
        {
            get { return m_DelayTimeRemaining; }
            set
            {
                // Changed is recorded inside the lock, and the display refresh runs after the lock
                // is released, so display code never runs while the lock is held.
                bool Changed = false;
                lock (m_DelayLock)
                {
                    // Setting the same value again does nothing, so repeated driver reports
                    // neither touch the timer nor refresh the display.
                    if (m_DelayTimeRemaining != value)
                    {
                        m_DelayTimeRemaining = value;
                        if (m_DelayTimeRemaining == 0)
                        {
                            m_CountdownTimer.Stop();
                        }
                        else
                        {
                            m_CountdownTimer.Start();
                        }
                        Changed = true;
                    }
                }
                if (Changed)
                {
                    base.DoUpdateDisplay();
                }
            }
        }

        public string CurrentPartitionStateDisplay
        {
            get { return m_CurrentPartitionState.ToString(); }
        }

        public PartitionState.States CurrentPartitionState
        {
            get { return m_CurrentPartitionState.CurrentState; }
        }

        /// <summary>
        /// Write-only; the state is read back through CurrentPartitionState and
        /// CurrentPartitionStateDisplay.
        /// </summary>
        private string CurrentPartitionStateStr
        {
            set
            {
                m_CurrentPartitionState.StateStr = value;
                base.DoUpdateDisplay();
            }
        }

        public bool HasFire
        {
            get { return m_HasFire; }
            set
            {
                // Each emergency setter stores the flag and sends SET_HAS_EMERGENCY with the
                // emergency name and "True" or "False", even when the value did not change; the
                // incoming has_* handlers write the fields directly, so they send nothing back.
                m_HasFire = value;
                SendCommandToDriver("SET_HAS_EMERGENCY"
                    ,"EMERGENCY_NAME", "Fire"
                    ,"HAS_IT", m_HasFire.ToString()
                    );
            }
        }

        public bool HasMedical
        {
            get { return m_HasMedical; }
            set
            {
                m_HasMedical = value;
                SendCommandToDriver("SET_HAS_EMERGENCY"
                    , "EMERGENCY_NAME", "Medical"
                    , "HAS_IT", m_HasMedical.ToString()
                    );
            }
        }

        public bool HasPolice
        {
            get { return m_HasPolice; }
            set
            {
                m_HasPolice = value;
                SendCommandToDriver("SET_HAS_EMERGENCY"
                    , "EMERGENCY_NAME", "Police"
                    , "HAS_IT", m_HasPolice.ToString()
                    );
            }
        }

        public bool HasPanic
        {
            get { return m_HasPanic; }
            set
            {
                m_HasPanic = value;
                SendCommandToDriver("SET_HAS_EMERGENCY"
                    , "EMERGENCY_NAME", "Panic"
                    , "HAS_IT", m_HasPanic.ToString()
                    );
            }
        }

        public bool HasAlienInvasion
        {
            get { return m_HasAlienInvasion; }
            set
            {
                m_HasAlienInvasion = value;
                SendCommandToDriver("SET_HAS_EMERGENCY"
                    , "EMERGENCY_NAME", "Alien Invasion"
                    , "HAS_IT", m_HasAlienInvasion.ToString()
                    );
            }
        }

        public string PanelName
        {
            get { return m_PanelName; }
        }

        public bool IsEnabled
        {
            get { return m_IsEnabled; }
        }

        public bool HasEmergency
        {
            // True when any of the five emergency flags is set.
            get { return HasFire || HasMedical || HasPolice || HasPanic || HasAlienInvasion; }
        }

        public bool CodeRequiredToArm
        {
            get { return m_CodeRequiredToArm; }
        }

        public bool CodeRequiredToClear
        {
            get { return m_CodeRequiredToClear; }
        }

        public bool SupportsVirtualKeypad
        {
            get { return m_SupportsVirtualKeypad; }
        }

        public string StateType
        {
            get { return m_CurrentPartitionState.CurrentStateType; }
        }

        public bool InDelay
        {
            get { return m_CurrentPartitionState.InDelay; }
        }

        public bool PartitionArmed
        {
            get { return m_CurrentPartitionState.IsArmed; }
        }

        public int ArmTypesCount
        {
            get { return m_ArmTypesList.Count; }
        }

        public List<string> ArmTypesList
        {
            get { return m_ArmTypesList; }
        }

        public int FunctionsCount
        {
            get { return m_FunctionsList.Count; }
        }

        public List<FunctionInfo> FunctionsList
        {
            get { return m_FunctionsList; }
        }

        public bool UseCoolUI
        {
            // Version 1, the default, gives false; any reported version of 2 or more gives true.
            get { return (m_UIVersion > 1); }
        }

        public bool ControlControlActive
        {
            get { return m_ControlControlActive; }
            // Plain storage with no side effects; only OnDriverData_EmergencyTriggered reads it.
            set { m_ControlControlActive = value; }
        }

        public string DefaultUserCode
        {
            get { return m_DefaultUserCode; }
            set
            {
                // Stores the code, sends it to the driver, then refreshes the display.
                m_DefaultUserCode = value;
                SendCommandToDriver("SET_DEFAULT_USER_CODE", "Code", m_DefaultUserCode);
                base.DoUpdateDisplay();
            }
        }

        public string DisplayText
        {
            get { return m_DisplayText; }
            set
            {
                m_DisplayText = value;
                base.DoUpdateDisplay();
            }
        }

        public bool CanRemotelyDisarm
        {
            get { return m_CanRemotelyDisarm; }
            set
            {
                m_CanRemotelyDisarm = value;
                // Sent on every assignment, whether or not the value changed.
                SendCommandToDriver("SET_REMOTE_DISARM_FLAG", "CAN_REMOTELY_DISARM", m_CanRemotelyDisarm.ToString());
            }
        }

        public string TroubleText
        {
            get { return m_TroubleText; }
            set
            {
                // Repeated identical trouble text does not cause another display refresh.
                if (m_TroubleText != value)
                {
                    m_TroubleText = value;
                    base.DoUpdateDisplay();
                }
            }
        }

        #endregion
        //------------------------ Driver commands
        #region Driver Commands

        public void SendZoneBypassCommand(int ZoneID, bool BypassState)
        {
            // bool.ToString sends "True" or "False"; the interface id lets failures be matched to
            // this instance.
            SendCommandToDriver("BYPASS_ZONE"
                    , "ZoneID", ZoneID.ToString()
                    , "DoBypass", BypassState.ToString()
                    , "InterfaceID", m_MyInterfaceID
                    );
        }

        public void SendZoneToggleCommand(int ZoneID)
        {
            // Unlike most commands, this one carries no interface id.
            SendCommandToDriver("TOGGLE_ZONE_CONTROL"
                    , "ZoneID", ZoneID.ToString()
                    );
        }

        public void SendEmergencyCommand(string CommandStr)
        {
            SendCommandToDriver("EXECUTE_EMERGENCY"
                    , "EmergencyType", CommandStr
                    , "InterfaceID", m_MyInterfaceID
                    );
        }

        public void SendArmCommand(string ArmType, string UserCode, bool BypassAll)
        {
            SendCommandToDriver("PARTITION_ARM"
                , "ArmType", ArmType
                , "UserCode", UserCode
                , "Bypass", BypassAll.ToString()
                , "InterfaceID", m_MyInterfaceID
                );
        }

        public void AttemptToArm(string ArmType, string UserCode)
        {
            // Saved before sending, so a later arm_failed reply can retry with a new code or
            // continue with bypass using the same arm type.
            m_ArmTypeSave = ArmType;
            m_UserCodeSave = UserCode;

            SendArmCommand(ArmType, UserCode, false);
        }

        public void ContinueToArmWithBypass()
        {
            // Resends the saved values with bypass set to true; after the partition reports armed,
            // both saved values are empty strings.
            SendArmCommand(m_ArmTypeSave, m_UserCodeSave, true);
        }
        
        public void CancelArming()
        {
            SendCommandToDriver("ARM_CANCEL", "InterfaceID", m_MyInterfaceID);
        }

        public void SendDisarmCommand(string UserCode)
        {
            SendCommandToDriver("PARTITION_DISARM", "UserCode", UserCode, "InterfaceID", m_MyInterfaceID);
        }

        //------------
        public void SendConfirmationCommand()
        {
            SendCommandToDriver("SEND_CONFIRMATION", "InterfaceID", m_MyInterfaceID);
        }
        
        //---------------
        public void SendFunctionCommand(string FunctionText)
        {
            SendCommandToDriver("EXECUTE_FUNCTION", "Function", FunctionText, "InterfaceID", m_MyInterfaceID);
        }

        public void SendUserCodeCommand(string UserCode)
        {
            // Sent without an interface id.
            SendCommandToDriver("SEND_USER_CODE", "UserCode", UserCode);
        }

        public void SendSingleKeyClick(string KeyValue)
        {
            SendCommandToDriver("KEY_PRESS", "KeyName", KeyValue, "InterfaceID", m_MyInterfaceID);
        }

        public void SendUIAssociationCommand(UIAssociationInfo TargetInfo)
        {
            SendCommandToDriver("UI_ASSOCIATION"
                                , "DEVICE_ID", TargetInfo.DeviceID.ToString()
                                , "SHOW_PANEL", TargetInfo.ShowPanel.ToString()
                                , "ENTRY_EXIT_CHIME", TargetInfo.EntryExitChime.ToString() 
                                , "PANEL_CHIME", TargetInfo.PanelChime.ToString()
                                );
        }

        public void TestGetPartition()
        {

        }
        #endregion
        //------------------------

        #region Properties

        public UserKeypad UserKeypadInfo
        {
            get
            {
                return m_UserKeypadInfo;
            }
        }

        public UIAssociations DriverUIAssociations
        {
            get
            {
                return m_UIAssociations;
            }
        }

        #endregion
        //------------------------
        #region Control Overrides

        //-------------------- Custom Controls for Composer
        #region Properties Control
        public override System.Windows.Forms.Control PropertiesControl
        {
            get
            {
                // Each read of this property builds a new control instance.
                return new PropertiesControl(this);
            }
        }

        #endregion
        //-------------------
        #region Events Control
        public override System.Windows.Forms.Control EventsControl
        {
            get
            {
                return new EventsControl(this);
            }
        }

        #endregion
        //-------------------
        #region Commands Control
        public override System.Windows.Forms.Control CommandsControl
        {
            get
            {
                return new CommandsControl(this);
            }
        }

        #endregion
        //-------------------
        #region Conditionals Control
        public override System.Windows.Forms.Control ConditionalsControl
        {
            get
            {
                // Conditionals and loops share ConditionalsControl and differ only in the
                // CodeItemType passed to it.
                return new ConditionalsControl(this, Quasario.Designer.Interfaces.CodeItemType.CONDITIONAL);
            }
        }

        #endregion
        //-------------------
        #region Loops Control
        public override System.Windows.Forms.Control LoopsControl
        {
            get
            {
                return new ConditionalsControl(this, Quasario.Designer.Interfaces.CodeItemType.INT_CONDITIONAL);
            }
        }

        public override System.Windows.Forms.Control ControlControl
        {
            get
            {
                // A disabled driver gets the base control instead of the custom one.
                if (!IsEnabled)
                {
                    return base.ControlControl;
                }
                else
                {
                    return new ControlControl(this);
                }
            }
        }

        #endregion
        #endregion
        //------------------------
        #region 'Dummy' Functions

        private void ZoneDisplayDummy(bool ShowContinueButton)
        {

        }

        private void KeypadDisplayDummy()
        {

        }

        #endregion
        //------------------------

        private void AskForUserCode()
        {
            // The dialog writes the entered code into StrWrap. On OK, AttemptToArm saves it as the
            // new code, so a further KEYPAD failure prompts again and the loop ends only when
            // arming succeeds or the dialog is cancelled.
            StringWrapper StrWrap = new StringWrapper();

            UserKeypadDialog Dialog = new UserKeypadDialog(this, true, StrWrap);
            DialogResult Result = Dialog.ShowDialog();
            if (Result == DialogResult.OK)
            {
                // try the arm again
                AttemptToArm(m_ArmTypeSave, StrWrap.StrValue);
            }
        }
    }
}
