/*
 * Plugs the Hospitality WMB driver into the designer: it names the driver, says which editing
 * panels exist and builds them, sends commands to the driver, and turns XML from the driver into
 * .NET events. Commands go out through DataToDriver, or through DataToDriverEx when a reply is
 * wanted. Replies from the Get methods are passed to OnDataFromDriver, the same override that
 * receives driver data, and it routes on the root element name to the pin-code or device handlers.
 * Those handlers raise PinCodeChanged, WMBDeviceChanged and HosModeChanged for listeners.
 */
using Quasario.Client;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Collections;
using Quasario.Designer.Interfaces;
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace valretro
{
    public class Agent : AgentBase
    {
        private static readonly IConfiguredLogger log = C4SystemHelper.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public event PinCodeChangedEventHandler PinCodeChanged;
        public event WMBDeviceChangedEventHandler WMBDeviceChanged;
        /// <summary>
        /// Raised once per wmb_devices message with true when at least one device has HosMode
        /// false; see update_wmb_devices.
        /// </summary>
        public event HospitalityModeChangedEventhandler HosModeChanged;

        /// <summary>
        /// The project name given here is also the item name that get_item_id searches for, so the
        /// two strings must stay equal.
        /// </summary>
        public Agent() : base(
            "424E528B-BEE4-4eda-8D0A-D7C829D2E3CD",     // Project GUID
            "Hospitality WMB",                          // Project Name
            @"valretro")         // Driver Name
        {
        }

        public override string SmallImage { get { return @"devices_sm\c4.gif"; } }
        public override string LargeImage { get { return @"devices_sm\c4.gif"; } }

/* ------ Interface ------ */
        public override DriverEventList GetEvents()
        {
            return (new DriverEventList());
        }

        /// <summary>
        /// Only these five panel types are reported as supported; any other type returns false.
        /// </summary>
        public override bool HasControl(DriverControlType controlType)
        {
            switch (controlType)
            {
                case DriverControlType.Events:
                case DriverControlType.Commands:
                case DriverControlType.Conditionals:
                case DriverControlType.Navigation:
                case DriverControlType.View:
                    return (true);
            }

            return (false);
        }

        public override Control CreateControl(DriverControlType controlType)
        {
            switch (controlType)
            {
                case DriverControlType.View:
                    return (new ViewControl(this));

                case DriverControlType.Navigation:
                    return (new NavigationControl(this));

                case DriverControlType.Commands:
                    return (new CommandsControl(this));

                case DriverControlType.Events:
                    return (new EventsControl(this));

                // Unlike the other panels, this one gets only the code item type and not the
                // agent; types outside the five return null.
                case DriverControlType.Conditionals:
                    return (new ConditionalsControl(CodeItemType.Conditional));
            }

            return (null);
        }

/* ------ Notifications ------ */

        public override void OnDataFromDriver(string xml)
        {
            // Null or empty input, including an empty reply from DataToDriverEx, is ignored.
            if (!string.IsNullOrEmpty(xml))
            {
                // Malformed XML, a missing valid attribute, a non-boolean valid value or an
                // exception from an event handler is logged here and never reaches the caller.
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(xml);
                    string root_name = doc.FirstChild.Name;
                    // The parent of the document element is the document itself, so handlers
                    // searching from it with paths that start with // see the whole message.
                    XmlNode root_node = doc.DocumentElement.ParentNode;

                    // Both pin_code and pin_code_changed go to the same handler; any other root
                    // name is dropped without a log entry.
                    if (root_name == "pin_code" && root_node != null)
                    {
                        update_pin_code(root_node);
                    }
                    if (root_name == "pin_code_changed" && root_node != null)
                    {
                        update_pin_code(root_node);
                    }
                    if (root_name == "wmb_devices" && root_node != null)
                    {
                        update_wmb_devices(root_node);
                    }
                }
                catch (Exception e)
                {
                    log.Error("Error parsing DataFromDriver", e);
                }
            }
        }

        /* ***** Calls from C4 Programming ***** */
        public void PinCodeGenerate()
        {
            DriverCommand cmd = new DriverCommand("GENERATE_PIN_CODE");
            DataToDriver(cmd.Data);
        }

        public void PinCodeReset()
        {
            DriverCommand cmd = new DriverCommand("RESET_PIN_CODE");
            DataToDriver(cmd.Data);
        }

        public void GetPinCode()
        {
            DriverCommand cmd = new DriverCommand("GET_PIN_CODE");
            // The reply is handled exactly like incoming driver data, so the result reaches
            // callers through PinCodeChanged rather than as a return value.
            string xml = DataToDriverEx(cmd.Data);
            OnDataFromDriver(xml);
        }

        public void GetWMBDevices()
        {
            DriverCommand cmd = new DriverCommand("GET_WMB_DEVICES");
            string xml = DataToDriverEx(cmd.Data);
            OnDataFromDriver(xml);
        }

        public void SetHospitalityMode(int id)
        {
            DriverCommand cmd = new DriverCommand("SET_HOSPITALITY_MODE");
            cmd.AddStaticParameter("id", id);
            DataToDriver(cmd.Data);
        }

        /* Update Hospitality driver with pin_code */
        void update_pin_code(System.Xml.XmlNode root_node)
        {
            // A path starting with // is absolute, so the search begins at the document root
            // whatever node is passed in, and the first pin_code in the message is used.
            XmlNode pin_code_node = root_node.SelectSingleNode("//pin_code");
            if (pin_code_node != null)
            {
                // Convert.ToBoolean accepts only true or false, in any letter case; any other text
                // throws and ends in the catch in OnDataFromDriver.
                bool valid = Convert.ToBoolean(pin_code_node.Attributes["valid"].Value);
                string pin_code = pin_code_node.InnerText;

                if (PinCodeChanged != null)
                {
                    PinCodeChanged(pin_code, valid);
                }
            }
        }

        WMBDevice update_wmb_device(XmlNode wmb_node)
        {
            if (wmb_node != null)
            {
                WMBDevice wmb_device = new WMBDevice(wmb_node);
                if (WMBDeviceChanged != null)
                {
                    WMBDeviceChanged(wmb_device);
                }
                return wmb_device;
            }

            return null;
        }

        void update_wmb_devices(System.Xml.XmlNode root_node)
        {
            // Stays false until the first device with HosMode false, then stays true. Example:
            // HosMode true, false, true gives false, then true, and the third device is skipped,
            // so listeners get true. An empty list or all true gives false, and the event is still
            // raised.
            bool bfalse = false;
            XmlNodeList wmb_devices = root_node.SelectNodes("//wmb_device");

            foreach (XmlNode wmb_node in wmb_devices)
            {
                update_pin_code(wmb_node);
                WMBDevice device = update_wmb_device(wmb_node);
                if (bfalse == false && device != null)
                {
                    bfalse = !device.HosMode;
                }
            }

            if (HosModeChanged != null)
            {
                HosModeChanged(bfalse);
            }
        }

        /**
         * Get the item id of this driver instance on the Composer project
         * */
        public int get_item_id()
        {
            // Returns the ID of the first SystemItem with the matching name, or -1 when none
            // matches; all items are scanned on every call.
            int id = -1;
            foreach (Object iobject in C4System.Instance.ItemManager.GetAllItems())
            {
                if (iobject is SystemItem)
                {
                    SystemItem item = iobject as SystemItem;

                    if (item.Name == "Hospitality WMB")
                    {
                        id = item.ID;
                        break;
                    }
                }
            }
            return id;
        }
    }
}
