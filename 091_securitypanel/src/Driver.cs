/*
 * Acts as the security-panel proxy: it keeps a local picture of the panel's zones, partitions,
 * trouble text and capability flags, built from replies and messages arriving through the handlers
 * registered in the constructor. QueryPanelSetup and QueryProxySetup pull the full setup, and the
 * OnDriverData handlers create or update PanelZoneInfo and PanelPartitionInfo entries, then ask
 * for a display refresh. Edits go back through SendZone, SendPartition and SynchronizeTime, each
 * tagged with this instance's interface id. The ProxyBase properties hand out new editor and
 * status controls that read this state.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;

using Quasario;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace securitypanel {
    public class Driver : ProxyBase {
        private bool m_HaveBeenInitialized;
        private bool m_CanEnablePartitions;
        private bool m_CanSetTime = true;
        private string m_CurrentTroubleType = "";
        private IDictionary<int, PanelZoneInfo> m_Zones = new Dictionary<int, PanelZoneInfo>();
        private IDictionary<int, PanelPartitionInfo> m_Partitions = new Dictionary<int, PanelPartitionInfo>();
        /// <summary>
        /// A new GUID per Driver instance, sent as INTERFACE_ID on outgoing commands and compared
        /// against incoming additional-info requests so each proxy instance answers only prompts
        /// addressed to it or to everyone.
        /// </summary>
        private string m_MyInterfaceID = Guid.NewGuid().ToString();

        public Driver() : 
            base("20130919", "Security Panel", "securitypanel")
        {
            RegisterDeviceDataHandler("trouble_type", new DataFromUIHandler(this.OnDriverData_TroubleType));
            RegisterDeviceDataHandler("can_set_time", new DataFromUIHandler(this.OnDriverData_CanSetTime));
            RegisterDeviceDataHandler("can_activate_partitions", new DataFromUIHandler(this.OnDriverData_CanActivatePartitions));
            RegisterDeviceXMLHandler("zone_info", new DataFromUIXMLHandler(this.OnDriverData_ZoneInfo));
            RegisterDeviceXMLHandler("zone_state", new DataFromUIXMLHandler(this.OnDriverData_ZoneState));
            RegisterDeviceXMLHandler("partition", new DataFromUIXMLHandler(this.OnDriverData_PartitionInfo));
            RegisterDeviceXMLHandler("request_additional_info", new DataFromUIXMLHandler(this.OnDriverXMLHandlerAdditionalPanelInfo));

            // Events is a DriverEventCollection, so the default events can be cleared before adding our own.
            this.Events.Clear();
            // Conditional.IN_TROUBLE.ToString() yields "IN_TROUBLE", the same key
            // ConditionalsControl reads from its radio button Tag, and Event names match the Tags
            // that EventsControl turns back into enum values, so these enum names and those Tags
            // must stay in step.
            this.Events.Add(new DriverEvent((int)Event.TROUBLE_START, "Trouble Start", "When NAME receives a TROUBLE notification"));
            this.Events.Add(new DriverEvent((int)Event.TROUBLE_CLEAR, "Trouble Clear", "When NAME clears its TROUBLE status"));
            this.Conditionals.Add(new DriverConditional(Conditional.IN_TROUBLE.ToString(), "NAME is in a TROUBLE state"));
        }

        public void QueryPanelSetup()
        {
            SendCommandToDriver(Command.READ_PANEL_INFO.ToString());
            QueryProxySetup(true);
        }

        public void QueryProxySetup(bool ForceIt)
        {
            // With ForceIt false the setup is read only once; the flag is set only after both
            // requests finish, so an exception part-way leaves it false and the next call retries.
            if (ForceIt || !m_HaveBeenInitialized)
            {
                var ret = SendRequestToDriver(Request.GET_SETUP.ToString());
                // Both maps are emptied before the setup reply is handled, so zones and partitions
                // missing from a new reply are dropped rather than kept from an earlier read.
                m_Zones.Clear();
                m_Partitions.Clear();
                OnDataFromDriver(ret);

                ret = SendRequestToDriver(Request.GET_TROUBLE_TYPE.ToString());
                OnDataFromDriver(ret);
                m_HaveBeenInitialized = true;
            }
        }

        #region Accessors

        public bool HasTroubleText
        {
            get
            {
                // An empty trouble type means no current trouble; ControlControl uses this to draw
                // its "Current Trouble" label gray instead of black.
                return m_CurrentTroubleType != "";
            }
        }

        public bool CanSetTime
        {
            get
            {
                return m_CanSetTime;
            }
        }

        public bool CanEnablePartitions
        {
            get
            {
                return m_CanEnablePartitions;
            }
        }

        public string CurrentTroubleType
        {
            get
            {
                return m_CurrentTroubleType;
            }
        }

        #endregion

        #region Public Method
        public void SynchronizeTime()
        {
            // Sends local time as separate unpadded strings from int.ToString: at 2:05 PM, HOUR is
            // "14" and MINUTE is "5".
            var cmd = new DriverCommand(Command.SET_PANEL_TIME_DATE.ToString());
            cmd.AddStaticParameter("YEAR", DateTime.Now.Year.ToString());
            cmd.AddStaticParameter("MONTH", DateTime.Now.Month.ToString());
            cmd.AddStaticParameter("DAY", DateTime.Now.Day.ToString());
            cmd.AddStaticParameter("HOUR", DateTime.Now.Hour.ToString());
            cmd.AddStaticParameter("MINUTE", DateTime.Now.Minute.ToString());
            cmd.AddStaticParameter("SECOND", DateTime.Now.Second.ToString());
            cmd.AddStaticParameter("INTERFACE_ID", this.m_MyInterfaceID);
            DataToDriver(cmd.Data);
        }

        public ICollection<PanelPartitionInfo> GetAllPartitions()
        {
            // Returns the dictionary's live value view, so later handler updates show in it, and
            // enumerating it while a handler adds an entry throws.
            return m_Partitions.Values;
        }

        public ICollection<PanelZoneInfo> GetAllZones()
        {
            return m_Zones.Values;
        }

        public void SendPartition(PanelPartitionInfo partitionInfo, string userCode)
        {
            // IsEnabled goes out as bool.ToString, so "True" or "False"; PanelPartitionInfo calls
            // this when an edit session ends with changes.
            SendCommandToDriver(Command.SET_PARTITION_ENABLED.ToString(), 
                "PARTITION_ID", Convert.ToString(partitionInfo.Id), 
                "ENABLED", partitionInfo.IsEnabled.ToString(), 
                "INTERFACE_ID", m_MyInterfaceID);
        }

        public void SendZone(PanelZoneInfo zoneInfo)
        {
            // Booleans are sent as "True" or "False" and the zone number and type as decimal text.
            var cmd = new DriverCommand(Command.SET_ZONE_INFO.ToString());
            cmd.AddStaticParameter("ZONE_ID", zoneInfo.ZoneNumber.ToString());
            cmd.AddStaticParameter("NAME", zoneInfo.ZoneName);
            cmd.AddStaticParameter("TYPE_ID", zoneInfo.ZoneTypeInt.ToString());
            cmd.AddStaticParameter("PARTITIONS", "");
            cmd.AddStaticParameter("CAN_CONTROL", zoneInfo.CanControl.ToString());
            cmd.AddStaticParameter("PULSE_CONTROL", zoneInfo.PulseControl.ToString());
            cmd.AddStaticParameter("HIDE_FROM_UI", zoneInfo.HideFromUI.ToString());
            cmd.AddStaticParameter("IS_CHIMEABLE", zoneInfo.Chimes.ToString());
            cmd.AddStaticParameter("INTERFACE_ID", this.m_MyInterfaceID);
            DataToDriver(cmd.Data);
        }

        #endregion

        #region Driver messages

        private void OnDriverData_CanSetTime(string xml, XmlAttributeCollection Attributes)
        {
            // bool.Parse accepts "true" or "false" in any case with surrounding whitespace; any
            // other text throws FormatException and the flag keeps its old value.
            m_CanSetTime = bool.Parse(xml);
        }

        private void OnDriverData_CanActivatePartitions(string xml, XmlAttributeCollection Attributes)
        {
            m_CanEnablePartitions = bool.Parse(xml);
        }

        private void OnDriverData_TroubleType(string xml, XmlAttributeCollection Attributes)
        {
            // Stores the raw text as the current trouble; an empty string clears the trouble state
            // shown by HasTroubleText.
            m_CurrentTroubleType = xml;
            DoUpdateDisplay();
        }

        private void OnDriverXMLHandlerAdditionalPanelInfo(XmlNode xml)
        {
            // Each of the five child elements must be present, because SelectSingleNode returns
            // null for a missing one and reading InnerText then throws.
            var prompt = xml.SelectSingleNode("prompt").InnerText;
            var infoString = xml.SelectSingleNode("info_string").InnerText;
            var functionName = xml.SelectSingleNode("function_name").InnerText;
            var maskData = bool.Parse(xml.SelectSingleNode("mask_data").InnerText);
            string interfaceId = xml.SelectSingleNode("interface_id").InnerText;
            // An empty interface_id counts as a broadcast, so every proxy instance prompts for it.
            if(interfaceId==m_MyInterfaceID || interfaceId=="")
            {
                using (var userCode = new UserCode(prompt, maskData))
                {
                    // The modal prompt's answer is sent back only when the user presses OK with
                    // non-blank text; the using block disposes the form either way.
                    if (userCode.ShowDialog() == DialogResult.OK && !string.IsNullOrWhiteSpace(userCode.response))
                    {
                        SendCommandToDriver("ADDITIONAL_PANEL_INFO", "INFO_STRING", infoString, "NEW_INFO", userCode.response, "FUNCTION_NAME", functionName, "INTERFACE_ID", m_MyInterfaceID);
                    }
                }
            }
        }

        private void OnDriverData_PartitionInfo(XmlNode xml)
        {
            var ret = xml.OuterXml;

            // Defaults cover elements the message leaves out; a message with no id element updates
            // partition 0.
            int id = 0;
            bool enabled = false;
            bool haveEnabled = false;
            string name = "Partition";
            bool haveName = false;
            string state = "Unknown";
            string type = "";
            foreach (XmlNode node in xml.ChildNodes)
            {
                switch (node.Name)
                {
                    case "id":
                        id = int.Parse(node.InnerText);
                        break;
                    case "enabled":
                        enabled = bool.Parse(node.InnerText);
                        haveEnabled = true;
                        break;
                    case "name":
                        name = node.InnerText;
                        haveName = true;
                        break;
                    case "state":
                        state = node.InnerText;
                        break;
                    case "type":
                        type = node.InnerText;
                        break;
                }
            }

            PanelPartitionInfo info = null;
            // Name and enabled are applied only when their elements were present, so a partial
            // message such as one carrying just id 2 and state "Armed" keeps partition 2's name
            // and enabled flag; a new partition is named "Partition" until a name arrives.
            if (m_Partitions.ContainsKey(id))
            {
                info = m_Partitions[id];
                if (haveName)
                    info.Name = name;
            }
            else
            {
                info = new PanelPartitionInfo(this, id, name);
                m_Partitions[id] = info;
            }

            if (haveEnabled)
            {
                info.IsEnabled = enabled;
            }

            // State and type are always overwritten, falling back to "Unknown" and "" when absent.
            info.CurrentState = state;
            info.StateType = type;

            DoUpdateDisplay();
        }

        private void OnDriverData_ZoneInfo(XmlNode xml)
        {
            var ret = xml.OuterXml;
            int id = 0;
            string name = "";
            int type = 0;
            string partitions = "";
            bool isOpen = false;
            bool canControl = false;
            bool pulseControl = false;
            bool hideFromUI = false;
            bool isChimeable = false;

            foreach (XmlNode node in xml.ChildNodes)
            {
                switch (node.Name)
                {
                    case ("id"):
                        id = int.Parse(node.InnerText);
                        break;
                    case ("name"):
                        name = node.InnerText;
                        break;
                    case ("type"):
                        type = int.Parse(node.InnerText);
                        break;
                    case ("partitions"):
                        partitions = node.InnerText;
                        break;
                    case ("open"):
                        isOpen = bool.Parse(node.InnerText);
                        break;
                    case ("can_control"):
                        canControl = bool.Parse(node.InnerText);
                        break;
                    case ("pulse_control"):
                        pulseControl = bool.Parse(node.InnerText);
                        break;
                    case ("hide_from_ui"):
                        hideFromUI = bool.Parse(node.InnerText);
                        break;
                    case ("is_chimeable"):
                        isChimeable = bool.Parse(node.InnerText);
                        break;
                }
            }

            PanelZoneInfo info = null;
            // Unlike partitions, an existing zone's name and type are always replaced, so a
            // message without a name element blanks the name and one without type sets it to 0.
            if (m_Zones.ContainsKey(id))
            {
                info = m_Zones[id];
                info.ZoneName = name;
                info.ZoneTypeInt = type;
            }
            else
            {
                info = new PanelZoneInfo(this, id, name, false, true, type);
                m_Zones[id] = info;
            }

            // These flags are also reset to false whenever their elements are missing.
            info.IsOpen = isOpen;
            info.CanControl = canControl;
            info.PulseControl = pulseControl;
            info.HideFromUI = hideFromUI;
            info.Chimes = isChimeable;

            var parts = partitions.Split(new char[] { ',' });
            // The length check matters because splitting "" yields one empty string, which
            // int.Parse would reject; "0,2" adds the zone to partitions 0 and 2.
            if (partitions.Length > 0)
            {
                // This is a string of the form: "0,1,2,3", representing the partitions this zone belongs to
                for (int i = 0; i < parts.Length; i++)
                {
                    info.AddToPartition(int.Parse(parts[i]));
                }
            }

            DoUpdateDisplay();
        }

        private void OnDriverData_ZoneState(XmlNode xml)
        {
            var ret = xml.OuterXml;
            int id = 0;
            bool isOpen = false;
            foreach (XmlNode node in xml.ChildNodes)
            {
                switch (node.Name)
                {
                    case ("id"):
                        id = int.Parse(node.InnerText);
                        break;
                    case ("open"):
                        isOpen = bool.Parse(node.InnerText);
                        break;
                }
            }

            // A state change for a zone not yet known from zone_info is ignored and no display
            // update is requested.
            if (m_Zones.ContainsKey(id))
            {
                m_Zones[id].IsOpen = isOpen;

                DoUpdateDisplay();
            }
        }
        #endregion

        #region ProxyBase Methods

        public override System.Windows.Forms.Control PropertiesControl
        {
            // Each property read builds a new control, so callers own and must dispose it;
            // ControlControl unhooks its UpdateDisplay handler only in Dispose.
            get { return new PropertiesControl(this); }
        }

        public override System.Windows.Forms.Control ConditionalsControl
        {
            // The same control serves conditionals and loops; the CodeItemType passed here decides
            // whether descriptions start with "If " or "While ".
            get { return new ConditionalsControl(this, CodeItemType.Conditional); }
        }

        public override System.Windows.Forms.Control LoopsControl
        {
            get { return new ConditionalsControl(this, CodeItemType.Loop); }
        }

        public override System.Windows.Forms.Control EventsControl
        {
            get { return new EventsControl(this); }
        }

        public override System.Windows.Forms.Control ControlControl
        {
            get { return new ControlControl(this); }
        }
        #endregion
    }
}
