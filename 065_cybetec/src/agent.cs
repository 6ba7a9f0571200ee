/*
 * Configures SNMP settings on controllers by passing XML between a driver and the designer UI.
 * Driver notifications arrive in OnDataFromDriver, which drops the cached device list and raises
 * OnManagedListChanged when managed devices are added or removed. GetAllDevices rebuilds that
 * cache on demand from a GetDeviceList reply, turning each entry into an SNMPDevice, and
 * BuildManagedDeviceList shows the managed ones in a ListView. SendDeviceSettings turns an
 * SNMPDevice back into a SetDeviceState command. The navigation and view controls are stored by
 * CreateControl, and every member that uses them needs CreateControl to have run first.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Collections;
using Quasario.Designer;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;
using Quasario.Client;

namespace cybetec
{
    /// <summary>
    /// Agent with a navigation tree and a view pane; it holds the device cache and project-info
    /// values that the controls read through it.
    /// </summary>
    public class Agent : AgentBase
    {
        public event ManagedListChanged OnManagedListChanged;

        public Agent() : base("123", "SNMP Configuration", "cybetec")
        {
        }

        #region Quasario.Client.InitialProjectInfoHelper
        // get sys owner and dealer info
        private string systemOwnerAddress_;
        /// <summary>
        /// Reads the system owner's "Address" and the dealer's "Primary Contact" into fields. If
        /// the system root is null, nothing is read and both fields keep their earlier values, null
        /// at first. When a tab holds the same entry name more than once, the last entry wins. It
        /// must run before SystemOwnerAddress or DealerPrimaryContact give anything but null.
        /// </summary>
        public void InitProjectInfo()
        {
            SystemRoot systemRoot = Quasario.Client.C4System.Instance.SystemRoot;
            if (systemRoot != null)
            {
                ProjectInfo projectInfo = Quasario.Client.C4System.Instance.FileManager.ProjectInfo;
                // Combine is applied to the file manager's project info before the scan, so the
                // tab search also sees the entries taken from the system root.
                projectInfo.Combine(systemRoot.ProjectInfo);
                foreach (Quasario.Client.ProjectInfoTab tab in projectInfo.Tabs)
                {
                    if (tab.Name == "System Owner")
                    {
                        foreach (Quasario.Client.ProjectInfoEntry entry in tab.Entries)
                        {
                            if (entry.Name == "Address")
                            {
                                systemOwnerAddress_ = entry.Value;
                            }
                        }
                    }
                    else if (tab.Name == "Dealer")
                    {
                        foreach (Quasario.Client.ProjectInfoEntry entry in tab.Entries)
                        {
                            if (entry.Name == "Primary Contact")
                            {
                                primaryContact_ = entry.Value;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Holds null until InitProjectInfo finds an "Address" entry on the "System Owner" tab.
        /// </summary>
        public string SystemOwnerAddress
        {
            get
            {
                return this.systemOwnerAddress_;
            }
        }

        private string primaryContact_;
        public string DealerPrimaryContact
        {
            get
            {
                return this.primaryContact_;
            }
        }
        #endregion
        /// <summary>
        /// Needs CreateControl(AgentNavigation) to have run first. Before that navigationControl_
        /// is null and this getter throws NullReferenceException.
        /// </summary>
        public ListView ManagedDeviceListView
        {
            get
            {
                return this.navigationControl_.ManagedDeviceListView;
            }
        }

        #region Agent Messages
        /// <summary>
        /// A new, empty list is returned on each call, so this agent reports no driver events.
        /// </summary>
        public override DriverEventList GetEvents()
        {
            DriverEventList de_Events = new DriverEventList();
            return (de_Events);
        }

        // If anything changes on any of our devices, then just blow away the device list and rebuild it when or if
        //  the user requests it.
        public override void OnDataFromDriver(string xml)
        {
            // Any change message clears the cache, and only managed-device add or delete messages
            // also raise OnManagedListChanged. For example, a message holding ManagedDeviceAdded
            // sets both flags, while one holding only DeviceChanged sets just bSomethingChanged.
            bool bSomethingChanged = false;
            bool bManagedChanged = false;

            XmlDocument messageXML = new XmlDocument();
            // Malformed XML throws XmlException here, before any flag is set, so the cache is left
            // as it was.
            messageXML.LoadXml(xml);

            // The "//" path finds the element at any depth, so a marker nested inside a wrapper
            // element still counts.
            XmlNode xmlNode = messageXML.SelectSingleNode("//DeviceAdded");
            if (xmlNode != null) bSomethingChanged = true;

            xmlNode = messageXML.SelectSingleNode("//DeviceDeleted");
            if (xmlNode != null) bSomethingChanged = true;

            xmlNode = messageXML.SelectSingleNode("//ManagedDeviceAdded");
            if (xmlNode != null) { bManagedChanged = true; bSomethingChanged = true; }

            xmlNode = messageXML.SelectSingleNode("//ManagedDeviceDeleted");
            if (xmlNode != null) { bManagedChanged = true; bSomethingChanged = true; }

            xmlNode = messageXML.SelectSingleNode("//DeviceChanged");
            if (xmlNode != null) bSomethingChanged = true;
            // Setting the cache to null is the only step needed; the next GetAllDevices call sees
            // null and fetches a fresh list from the driver.
            if (bSomethingChanged)
                this.deviceList_ = null;

            if (bManagedChanged)
            {
                // The null check covers the case where no handler is subscribed, since raising an
                // event with no handlers would throw.
                if (this.OnManagedListChanged != null)
                    this.OnManagedListChanged();
            }
        }
        #endregion

        public override string SmallImage
        {
            get { return @"devices_sm\c4.gif"; }
        }

        public override string LargeImage
        {
            get { return @"devices_sm\c4.gif"; }
        }

        #region Driver Control
        /// <summary>
        /// Returns true for the navigation, view and properties kinds, and false for Control and
        /// any other kind.
        /// </summary>
        public override bool HasControl(DriverControlType controlType)
        {
            bool hasIt = false;

            switch (controlType)
            {
                case DriverControlType.AgentNavigation:
                    hasIt = true; // left navigation tree control

                    break;

                case DriverControlType.AgentView:
                    hasIt = true; // right view control

                    break;

                case DriverControlType.Control:
                    hasIt = false;

                    break;

                case DriverControlType.Properties:
                    hasIt = true;

                    break;

                default:
                    hasIt = false; // all others

                    break;
            }

            return hasIt;
        }

        private ViewControl viewControl_;
        private NavigationControl navigationControl_;

        /// <summary>
        /// Each call builds a new control and replaces the stored one, so later calls such as
        /// UpdateViewControl act on the control made most recently. Kinds other than navigation and
        /// view give null.
        /// </summary>
        public override Control CreateControl(DriverControlType controlType)
        {
            Control control = null;

            switch (controlType)
            {
                case DriverControlType.AgentNavigation:
                    {
                        navigationControl_ = new NavigationControl(this);
                        return this.navigationControl_;
                    }

                case DriverControlType.AgentView:
                    {
                        viewControl_ = new ViewControl(this);
                        return viewControl_;
                    }

                default:
                    control = null;

                    break;
            }

            return control;
        }
        #endregion

        #region QuasarioSpecific
        /// <summary>
        /// Builds one state element in the driver's format and sends it as SetDeviceState. Booleans
        /// are written with ToString as "True" or "False", which Convert.ToBoolean in
        /// BuildDeviceList reads back. Unlike the other Send methods, this one counts only an exact
        /// "&lt;Success /&gt;" reply as success.
        /// </summary>
        public bool SendDeviceSettings(SNMPDevice snmpDevice)
        {
            DriverCommand workingCommand = new DriverCommand("SetDeviceState");
            StringWriter sw = new StringWriter( );
            XmlTextWriter xtw = new XmlTextWriter(sw);
            xtw.WriteStartElement("state");

            // Write the settings
            xtw.WriteElementString("snmpIsManagedDevice", snmpDevice.IsManagedDevice.ToString());
            xtw.WriteElementString("snmpEnabledSetting", snmpDevice.EnabledSetting.ToString());
            xtw.WriteElementString("snmpCommunityReadSetting", snmpDevice.CommunityReadSetting);
            xtw.WriteElementString("snmpCommunityWriteSetting", snmpDevice.CommunityWriteSetting);
            xtw.WriteElementString("snmpSysContactSetting", snmpDevice.SysContactSetting);
            xtw.WriteElementString("snmpUsePrimaryContactSetting", snmpDevice.UsePrimaryContactSetting.ToString());
            xtw.WriteElementString("snmpSysLocationSetting", snmpDevice.SysLocationSetting);
            xtw.WriteElementString("snmpUseProjectOwnerAddressSetting", snmpDevice.UseProjectOwnerAddressSetting.ToString());
            xtw.WriteElementString("snmpSysNameSetting", snmpDevice.SysNameSetting);
            xtw.WriteElementString("snmpUseRoomDeviceSetting", snmpDevice.UseRoomDeviceSetting.ToString());
            // The trap-target block is left out when the list is empty, and BuildDeviceList reads
            // a missing block as no targets. Each entry is a string[3] in the order target,
            // community, port; one entry gives snmpTrapTargets/trapTarget with three child
            // elements.
            if (snmpDevice.TrapTargetsSetting.Count > 0)
            {
                xtw.WriteStartElement("snmpTrapTargets");
                foreach (string[] trap in snmpDevice.TrapTargetsSetting)
                {
                    xtw.WriteStartElement("trapTarget");
                    xtw.WriteElementString("target", trap[0]);
                    xtw.WriteElementString("community", trap[1]);
                    xtw.WriteElementString("port", trap[2]);
                    xtw.WriteEndElement();
                }
                xtw.WriteEndElement();
            }
            xtw.WriteElementString("deviceId", snmpDevice.DeviceId.ToString());

            xtw.WriteEndElement();
            // The whole state document goes to the driver as one static parameter of type "XML".
            workingCommand.AddStaticParameter("xml", "XML", sw.ToString());
            string res = DataToDriverEx(workingCommand.Data);
            return (res == "<Success />");
        }

        /// <summary>
        /// Any reply other than exactly "&lt;Fail /&gt;" counts as success, including an empty one.
        /// The start and stop methods below follow the same rule.
        /// </summary>
        public bool SendRebootController(string deviceId)
        {
            DriverCommand workingCommand = new DriverCommand("RebootController");
            workingCommand.AddStaticParameter("deviceId", "INT", deviceId);
            string res = DataToDriverEx(workingCommand.Data);
            return (res != "<Fail />");
        }

        public bool SendStopMasterAgent(string deviceId)
        {
            DriverCommand workingCommand = new DriverCommand("StopMasterAgent");
            workingCommand.AddStaticParameter("deviceId", "INT", deviceId);
            string res = DataToDriverEx(workingCommand.Data);
            return (res != "<Fail />");
        }

        public bool SendStartMasterAgent(string deviceId)
        {
            DriverCommand workingCommand = new DriverCommand("StartMasterAgent");
            workingCommand.AddStaticParameter("deviceId", "INT", deviceId);
            string res = DataToDriverEx(workingCommand.Data);
            return (res != "<Fail />");
        }

        /// <summary>
        /// Cache of SNMPDevice objects. Null means stale: OnDataFromDriver sets it to null and
        /// GetAllDevices refills it.
        /// </summary>
        private ArrayList deviceList_;
        public ArrayList GetAllDevices()
        {
            bool bCached = true;

            // A non-null list, even an empty one, is returned as it is. An empty driver reply
            // therefore stays cached until the next change message.
            if (this.deviceList_ == null)
            {
                this.deviceList_ = new ArrayList();
                bCached = false;
            }

            if (bCached)
                return deviceList_;

            // The fresh list is assigned before it is filled; an exception while building
            // drops it again so the next call rebuilds.
            try
            {
                BuildDeviceList(this.deviceList_);
            }
            catch
            {
                this.deviceList_ = null;
                throw;
            }

            return deviceList_;
        }

        /// <summary>
        /// Sends GetDeviceList and fills the given list in place, one SNMPDevice per child of the
        /// first managedDevices element. A null or empty reply, or one with no managedDevices
        /// element, leaves the list empty.
        /// </summary>
        private void BuildDeviceList(ArrayList deviceList)
        {
            // Do everything in a hourglass cursor
            Cursor.Current = Cursors.WaitCursor;

            deviceList.Clear();
            DriverCommand command = new DriverCommand(0, "GetDeviceList", "");
            string xml = DataToDriverEx(command.Data);
            if (!string.IsNullOrEmpty(xml))
            {
                XmlDocument deviceListDoc = new XmlDocument();
                deviceListDoc.LoadXml(xml);
                XmlNode devices = deviceListDoc.SelectSingleNode("//managedDevices");
                if (devices != null)
                {
                    // Each device entry must hold every setting element and deviceId. A missing
                    // element throws NullReferenceException, and text that does not parse throws
                    // FormatException; either exception reaches GetAllDevices, which then drops
                    // the half-built cache.
                    foreach (XmlNode device in devices)
                    {
                        //build information for this device
                        XmlNode snmpIsManagedDevice = device.SelectSingleNode("snmpIsManagedDevice");
                        XmlNode snmpEnabledSetting = device.SelectSingleNode("snmpEnabledSetting");
                        XmlNode snmpCommunityReadSetting = device.SelectSingleNode("snmpCommunityReadSetting");
                        XmlNode snmpCommunityWriteSetting = device.SelectSingleNode("snmpCommunityWriteSetting");
                        XmlNode snmpSysContactSetting = device.SelectSingleNode("snmpSysContactSetting");
                        XmlNode snmpUsePrimaryContactSetting = device.SelectSingleNode("snmpUsePrimaryContactSetting");
                        XmlNode snmpSysLocationSetting = device.SelectSingleNode("snmpSysLocationSetting");
                        XmlNode snmpUseProjectOwnerAddressSetting = device.SelectSingleNode("snmpUseProjectOwnerAddressSetting");
                        XmlNode snmpSysNameSetting = device.SelectSingleNode("snmpSysNameSetting");
                        XmlNode snmpUseRoomDeviceSetting = device.SelectSingleNode("snmpUseRoomDeviceSetting");
                        XmlNode snmpTrapTargetsSetting = device.SelectSingleNode("snmpTrapTargets");
                        ArrayList snmpTrapTargetsSettingList = new ArrayList();
                        // A device entry without an snmpTrapTargets element has no targets.
                        // SendDeviceSettings leaves that element out when there are no targets.
                        if (snmpTrapTargetsSetting != null && snmpTrapTargetsSetting.HasChildNodes)
                        {
                            foreach (XmlNode trap in snmpTrapTargetsSetting)
                            {
                                XmlNode target = trap.SelectSingleNode("target");
                                XmlNode community = trap.SelectSingleNode("community");
                                XmlNode port = trap.SelectSingleNode("port");
                                // The order target, community, port matches the indices that
                                // SendDeviceSettings reads, so settings keep their places when a
                                // device is read and written back.
                                snmpTrapTargetsSettingList.Add(new string[3] {target.InnerText, community.InnerText, port.InnerText});
                            }
                        }
                        XmlNode deviceId = device.SelectSingleNode("deviceId");
                        // The deviceId text is parsed as a decimal integer, so "42" gives 42, and
                        // the id is kept as an int on SNMPDevice.
                        int convertedDeviceId = Convert.ToInt32(deviceId.InnerText);
                        // The arguments follow the SNMPDevice constructor order: the flag and
                        // setting pairs in the same order as the XML elements, then the trap list
                        // and the id.
                        SNMPDevice snmpDevice = new SNMPDevice(Convert.ToBoolean(snmpIsManagedDevice.InnerText), Convert.ToBoolean(snmpEnabledSetting.InnerText), Convert.ToString(snmpCommunityReadSetting.InnerText), Convert.ToString(snmpCommunityWriteSetting.InnerText), Convert.ToString(snmpSysContactSetting.InnerText), Convert.ToBoolean(snmpUsePrimaryContactSetting.InnerText), Convert.ToString(snmpSysLocationSetting.InnerText), Convert.ToBoolean(snmpUseProjectOwnerAddressSetting.InnerText), Convert.ToString(snmpSysNameSetting.InnerText), Convert.ToBoolean(snmpUseRoomDeviceSetting.InnerText), snmpTrapTargetsSettingList, convertedDeviceId);
                        deviceList.Add(snmpDevice);
                    }
                }
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// The device cache is not cleared here. It is cleared only when OnDataFromDriver receives
        /// a change message.
        /// </summary>
        public bool AddManagedDevice(string deviceId)
        {
            DriverCommand command = new DriverCommand(0, "AddManagedDevice", "");
            command.AddStaticParameter("deviceId", "INT", deviceId);
            string xml = DataToDriverEx(command.Data);
            return (xml != "<Fail />");
        }

        /// <summary>
        /// Same precondition as ManagedDeviceListView: the navigation control must already exist.
        /// </summary>
        public ListView GetManagedDeviceListView()
        {
            return this.navigationControl_.ManagedDeviceListView;
        }

        public void DisbleNavigationControls()
        {
            this.navigationControl_.DisableAll();
        }

        public void EnableNavigationControls()
        {
            this.navigationControl_.EnableBase();
        }

        /// <summary>
        /// Clears the list view, then adds one row per managed device, holding its room and name
        /// from the item manager. The SNMPDevice goes in Tag so that whatever handles selection can
        /// reach its settings. It may start a device-list request to the driver if the cache is
        /// stale.
        /// </summary>
        public void BuildManagedDeviceList(ListView managedDevices)
        {
            managedDevices.Items.Clear();
            ArrayList deviceList = this.GetAllDevices();
            foreach (SNMPDevice d in deviceList)
            {
                if (d.IsManagedDevice)
                {
                    Device device = C4System.Instance.ItemManager.DeviceFromID(d.DeviceId);
                    string[] deviceHosts = { device.Room.ToString(), device.Name };
                    ListViewItem lvi = new ListViewItem(deviceHosts);
                    lvi.Tag = d;
                    managedDevices.Items.Add(lvi);
                }
            }
        }

        /// <summary>
        /// Like AddManagedDevice, it counts any reply but "&lt;Fail /&gt;" as success and leaves
        /// the cache as it is.
        /// </summary>
        public bool DeleteManagedDevice(string deviceId)
        {
            DriverCommand command = new DriverCommand(0, "DeleteManagedDevice", "");
            command.AddStaticParameter("deviceId", "INT", deviceId);
            string xml = DataToDriverEx(command.Data);
            return (xml != "<Fail />");
        }

        /// <summary>
        /// Needs CreateControl(AgentView) to have run first, or viewControl_ is null and this
        /// throws.
        /// </summary>
        public void UpdateViewControl()
        {
            this.viewControl_.UpdatePropertiesControls();
        }
        #endregion
    }
}
