/*
 * Drives an IP-controlled audio switch: each control method builds a DriverCommand and sends its
 * Data through DataToDriver, and the device's answers come back as XML into OnDataFromDriver. That
 * method caches firmware and network values in the private fields and raises OnPropertyChanged,
 * passing a Property value and either an int pair {index, level} or null. Listeners such as the
 * PropertiesControl built on this driver can then read the refreshed properties. OnLoadConfigData
 * reads the "has_input_control" capability into the advanced-controls flag. inputList, the
 * driver's sound inputs, is filled once in the constructor and rebuilt in reversed order after
 * every reply.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Reflection;
using System.Xml;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Common.Driver.WizardPages;

namespace avswitch_ip_quasario
{
    /// <summary>
    /// Every get method returns void, so a device value is only seen once OnDataFromDriver parses
    /// the reply and raises OnPropertyChanged.
    /// </summary>
    public class Driver : ProtocolBase
    {
        /*
         * Private members
         */
        bool m_has_advanced_controls;
        /// <summary>
        /// The firmware and network fields keep these placeholder values until the matching reply
        /// element is parsed.
        /// </summary>
        private string m_DeviceFirmwareVersion = "0.0";
        private string m_ZigbeeFirmwareVersion = "0.0";
        private bool   m_DeviceDHCPEnabled = true;
        private string m_DeviceIpAddress = "0.0.0.0";
        private string m_DeviceSubnetMask = "0.0.0.0";
        private string m_DeviceGateway = "0.0.0.0";
        /// <summary>
        /// Element order depends on timing: constructor order at first, reversed order after any
        /// reply; getInputBinding and setUnityGainSettings both read it.
        /// </summary>
        ArrayList inputList;

        // Send notice to parent
        public event EventHandlerProperty OnPropertyChanged;

        // Quasario default Unity Gain settings.
        private const int UnityGainVolume  = 100;
        private const int UnityGainBass    = 0;
        private const int UnityGainTreble  = 0;
        private const int UnityGainBalance = 50;
        /// <summary>
        /// Input gain is in driver units; both ConvertInputGain methods map 7 to 0.
        /// </summary>
        private const int UnityGainInput   = 7;

        public Driver() :
            // Init the Base Class with Driver ID, Driver Name, and Driver Type
            base("100034", "avswitch_ip_quasario", "avswitch")
        {
            // This list is not reversed, unlike the rebuild in OnDataFromDriver, so
            // getInputBinding(0) returns a different connection before and after the first reply.
            inputList = GetInputs(ConnectionType.kSound);
        }

        /*
			Used internally by the wizard if you choose to use it.	
		*/
        protected override System.Windows.Forms.Form OnGetWizardForm()
        {
            VirtualDriverWizard wiz = new VirtualDriverWizard("IP Controlled Audio Switch");
            // The wizard has a single information page.
            wiz.AddPage(new InfoWizardPage(this, "Information"));

            return wiz;
        }

        /*
			This method is called every time your driver is loaded into the device
			during a project update (via Director) with the xml properties of the driver.
		*/
        protected override void OnLoadConfigData(XmlNode node)
        {
            base.OnLoadConfigData(node);

            // A present capability must read "true" or "false" in any letter case, or
            // Boolean.Parse throws FormatException. An absent one leaves advanced controls off.
            string has_input_control = GetCapability("has_input_control");
            if (has_input_control != null)
            {
                m_has_advanced_controls = Boolean.Parse(has_input_control);
            }
            else
            {
                m_has_advanced_controls = false;
            }
        }

        public override Control IdentifyControl
        {
            get
            {
                //create an instance of IdentifyControl(image, text);
                if (Model.Contains("C4-16ZAMS-V3-B"))
                {
                    // The choice is a substring test on Model. If a resource name does not match
                    // an embedded resource, GetManifestResourceStream returns null and
                    // Image.FromStream throws.
                    Image image = Image.FromStream(this.GetType().Assembly.GetManifestResourceStream("avswitch_ip_quasario.res.ID_Audio_Matrix_V3.gif"));
                    string text = "Press the id button on the back of Audo Switch,";
                    return(new IdentifyControl(image, text));
                }
                else
                {
                    Image image = Image.FromStream(this.GetType().Assembly.GetManifestResourceStream("avswitch_ip_quasario.res.media_controller_identifyAni.gif"));
                    string text = "Press the select dial on the  A/V Switch, or type the network address below.";
                    return(new IdentifyControl(image, text));
                }
            }
        }

        /// <summary>
        /// A bare name in SelectSingleNode on an XmlDocument matches only the root element, so each
        /// reply fills at most one of the blocks below. A reply with any other root still reaches
        /// the final rebuild and notification.
        /// </summary>
        public override void OnDataFromDriver(string xml)
        {
            //we have already load the config data into our DOM; pass in the
            //xml that has been returned to us
            XmlDocument configDOM = new XmlDocument();
            // Malformed XML throws XmlException here, before any field or event is touched.
            configDOM.LoadXml(xml);

            XmlNode statusNode;
            statusNode = configDOM.SelectSingleNode("aux_firmware_version");
            if (statusNode != null)
            {
                // Firmware values raise no event of their own; the closing Property.none
                // notification is their only signal.
                ZigbeeFirmwareVersion = statusNode.InnerText;
            }

            statusNode = configDOM.SelectSingleNode("firmware_version");
            if (statusNode != null)
            {
                DeviceFirmwareVersion = statusNode.InnerText;
            }

            statusNode = configDOM.SelectSingleNode("InputGainStatus");
            if (statusNode != null)
            {
                XmlNode inputID = statusNode.SelectSingleNode("InputID");
                XmlNode inputLevel = statusNode.SelectSingleNode("InputGainLevel");

                // If InputID or InputGainLevel is missing or non-numeric, this throws, and the
                // rest of the method, final notification included, is skipped.
                int input_index = int.Parse(inputID.InnerText);
                int gain_level = int.Parse(inputLevel.InnerText);

                // For example,
                // <InputGainStatus><InputID>3</InputID><InputGainLevel>5</InputGainLevel></InputGainStatus>
                // raises input_gain with {3, 5}. The level is passed raw, not run through a
                // ConvertInputGain method.
                if (OnPropertyChanged != null)
                    OnPropertyChanged(Property.input_gain, new int[] { input_index, gain_level });
            }

            statusNode = configDOM.SelectSingleNode("VolumeLevelStatus");
            if (statusNode != null)
            {
                // Output replies use upper-case child names, unlike the input-gain reply, and
                // XPath names are case-sensitive.
                XmlNode outputID = statusNode.SelectSingleNode("OUTPUTID");
                XmlNode volumeLevel = statusNode.SelectSingleNode("LEVEL");
                int output_index = int.Parse(outputID.InnerText);
                int volume_level = int.Parse(volumeLevel.InnerText);

                if (OnPropertyChanged != null)
                    OnPropertyChanged(Property.volume, new int[] { output_index, volume_level });
            }

            // Bass, treble and balance replies share the volume reply's OUTPUTID/LEVEL layout and
            // differ only in root name and the Property raised.
            statusNode = configDOM.SelectSingleNode("BassLevelStatus");
            if (statusNode != null)
            {
                XmlNode outputID = statusNode.SelectSingleNode("OUTPUTID");
                XmlNode lvl = statusNode.SelectSingleNode("LEVEL");
                int output_index = int.Parse(outputID.InnerText);
                int bass = int.Parse(lvl.InnerText);

                if (OnPropertyChanged != null)
                    OnPropertyChanged(Property.bass, new int[] { output_index, bass });
            }

            statusNode = configDOM.SelectSingleNode("TrebleLevelStatus");
            if (statusNode != null)
            {
                XmlNode outputID = statusNode.SelectSingleNode("OUTPUTID");
                XmlNode lvl = statusNode.SelectSingleNode("LEVEL");
                int output_index = int.Parse(outputID.InnerText);
                int treble = int.Parse(lvl.InnerText);

                if (OnPropertyChanged != null)
                    OnPropertyChanged(Property.treble, new int[] { output_index, treble });
            }

            statusNode = configDOM.SelectSingleNode("BalanceLevelStatus");
            if (statusNode != null)
            {
                XmlNode outputID = statusNode.SelectSingleNode("OUTPUTID");
                XmlNode lvl = statusNode.SelectSingleNode("LEVEL");
                int output_index = int.Parse(outputID.InnerText);
                int balance = int.Parse(lvl.InnerText);

                if (OnPropertyChanged != null)
                    OnPropertyChanged(Property.balance, new int[] { output_index, balance });
            }

            statusNode = configDOM.SelectSingleNode("NetworkSettings");
            if (statusNode != null)
            {
                XmlNode dhcp = statusNode.SelectSingleNode("DHCP");
                XmlNode ipaddress = statusNode.SelectSingleNode("IPADDRESS");
                XmlNode subnet = statusNode.SelectSingleNode("SUBNETMASK");
                XmlNode gateway = statusNode.SelectSingleNode("GATEWAY");

                m_DeviceDHCPEnabled = bool.Parse(dhcp.InnerText);
                m_DeviceIpAddress   = ipaddress.InnerText.Replace("\"", "");
                m_DeviceSubnetMask  = subnet.InnerText.Replace("\"", "");
                m_DeviceGateway     = gateway.InnerText.Replace("\"", "");

                // No payload is sent; listeners read the DeviceDHCPENABLE, DeviceIPAddress,
                // DeviceSubnetMask and DeviceGateway properties instead.
                if (OnPropertyChanged != null)
                    OnPropertyChanged(Property.network, null);
            }

            inputList = GetInputs(ConnectionType.kSound);
            // After the reverse, index 0 is the last connection GetInputs returned: with
            // connections A, B, C, getInputBinding(0) yields C's ID.
            inputList.Reverse();
            
            // Raised after every parsed reply, recognised or not, and after any specific
            // notification above.
            if (OnPropertyChanged != null)
                OnPropertyChanged(Property.none, null);
        }

        public override System.Windows.Forms.Control PropertiesControl
        {
            get
            {
                // Each read builds a fresh control bound to this driver instance.
                return new PropertiesControl(this);
            }
        }

        /*
        * Read/Write Properties 
        * Note:: 'Property Name' corelates with the 'Name' element of Properties from the XML file. (Case Sensitive)
        */

        public bool DeviceHasAdvanceControls
        {
            // Filled from the "has_input_control" capability when config data loads.
            get
            {
                return m_has_advanced_controls;
            }
            set
            {
                m_has_advanced_controls = value;
            }
        }

        public string DeviceFirmwareVersion
        {
            get
            {
                return m_DeviceFirmwareVersion;
            }
            set
            {
                m_DeviceFirmwareVersion = value;
            }
        }

        public string ZigbeeFirmwareVersion
        {
            get
            {
                return m_ZigbeeFirmwareVersion;
            }
            set
            {
                m_ZigbeeFirmwareVersion = value;
            }
        }

        /// <summary>
        /// These network setters change only the cached values; SetNetworkConfig is the call that
        /// sends settings to the device.
        /// </summary>
        public bool DeviceDHCPENABLE
        {
            get
            {
                return m_DeviceDHCPEnabled;
            }
            set
            {
                m_DeviceDHCPEnabled = value;
            }
        }

        public string DeviceIPAddress
        {
            get
            {
                return m_DeviceIpAddress;
            }
            set
            {
                m_DeviceIpAddress = value;
            }
        }

        public string DeviceSubnetMask
        {
            get
            {
                return m_DeviceSubnetMask;
            }
            set
            {
                m_DeviceSubnetMask = value;
            }
        }

        public string DeviceGateway
        {
            get
            {
                return m_DeviceGateway;
            }
            set
            {
                m_DeviceGateway = value;
            }
        }

        /*
         ControlMethods API:: 
        */

        public void QueryAllOutputStatus()
        {
            // build command
            DriverCommand driverCommand = new DriverCommand("QUERY_ALL_OUTPUT_STATUS");
            // send data to driver
            DataToDriver(driverCommand.Data);
        }

        /// <summary>
        /// The answer is parsed by the InputGainStatus branch of OnDataFromDriver.
        /// </summary>
        public void GetInputGainLevel(int inputIndex)
        {
            // build command
            DriverCommand driverCommand = new DriverCommand("GET_INPUTGAIN_LEVEL");
            driverCommand.AddStaticParameter("INPUT", "INTEGER", inputIndex.ToString());

            // send data to driver
            DataToDriver(driverCommand.Data);
        }

        /// <summary>
        /// The answer is parsed by the NetworkSettings branch, which stores the values and raises
        /// Property.network.
        /// </summary>
        public void GetNetworkConfig()
        {
            // build command
            DriverCommand driverCommand = new DriverCommand("GET_NETWORK_SETTINGS");

            // send data to driver
            DataToDriver(driverCommand.Data);
        }

        public void SetNetworkConfig(bool dchp_enabled, string ip_address, string subnet_mask, string gatway)
        {
            // build command
            DriverCommand driverCommand = new DriverCommand("SET_NETWORK_SETTINGS");
            // The bool is sent as "True" or "False". The parameter names differ from the reply's
            // SUBNETMASK and GATEWAY, and a null address string throws at its ToString call.
            driverCommand.AddStaticParameter("DHCP",        "BOOL",    dchp_enabled.ToString());
            driverCommand.AddStaticParameter("IPADDRESS",   "STRING",  ip_address.ToString());
            driverCommand.AddStaticParameter("MASKADDRESS", "STRING",  subnet_mask.ToString());
            driverCommand.AddStaticParameter("GATEWAYADDRESS", "STRING", gatway.ToString());

            // send data to driver
            DataToDriver(driverCommand.Data);
        }

        public void SetInputGainLevel(int inputIndex, int level)
        {
            // build command
            DriverCommand driverCommand = new DriverCommand("SET_INPUTGAIN_LEVEL");
            driverCommand.AddStaticParameter("INPUT", "INTEGER", inputIndex.ToString());
            // The level is sent unchanged; no ConvertInputGain method is applied here.
            driverCommand.AddStaticParameter("LEVEL", "INTEGER", level.ToString());

            // send data to driver
            DataToDriver(driverCommand.Data);
        }

        public int ConvertInputGain_to_switch(int level)
        {
            // This computes 7 - level, so the two conversions are the same function and each
            // undoes itself: 2 gives 5, and 5 gives 2. No range is checked.
            return -level + 7;
        }

        public int ConvertInputGain_to_driver(int level)
        {
            // Identical arithmetic to ConvertInputGain_to_switch.
            return 7 - level;
        }

        public int getInputBinding(int index)
        {
            // An index outside inputList throws ArgumentOutOfRangeException. The result depends on
            // whether a reply has reversed the list yet.
            DriverConnection dc = (DriverConnection)inputList[index];
            return dc.ID;
        }

        public void getVolumeLevel(int index)
        {
            // build command
            DriverCommand driverCommand = new DriverCommand("GET_VOLUME_LEVEL");
            // The output index is passed through as given, with no range check.
            driverCommand.AddStaticParameter("OUTPUT", "INTEGER", index.ToString());

            // send data to driver
            DataToDriver(driverCommand.Data);
        }

        public void setVolumeLevel(int index, int value)
        {
            // build command
            DriverCommand driverCommand = new DriverCommand("SET_VOLUME_LEVEL");
            // Neither index nor value is range-checked before sending.
            driverCommand.AddStaticParameter("OUTPUT", "INTEGER", index.ToString());
            driverCommand.AddStaticParameter("LEVEL", "INTEGER", value.ToString());

            // send data to driver
            DataToDriver(driverCommand.Data);
        }

        public void getBassLevel(int index)
        {
            // build command
            DriverCommand driverCommand = new DriverCommand("GET_BASS_LEVEL");
            driverCommand.AddStaticParameter("OUTPUT", "INTEGER", index.ToString());

            // send data to driver
            DataToDriver(driverCommand.Data);
        }

        public void setBassLevel(int index, int value)
        {
            // build command
            DriverCommand driverCommand = new DriverCommand("SET_BASS_LEVEL");
            driverCommand.AddStaticParameter("OUTPUT", "INTEGER", index.ToString());
            driverCommand.AddStaticParameter("LEVEL", "INTEGER", value.ToString());

            // send data to driver
            DataToDriver(driverCommand.Data);
        }

        public void getBalanceLevel(int index)
        {
            // build command
            DriverCommand driverCommand = new DriverCommand("GET_BALANCE_LEVEL");
            driverCommand.AddStaticParameter("OUTPUT", "INTEGER", index.ToString());

            // send data to driver
            DataToDriver(driverCommand.Data);
        }

        public void setBalanceLevel(int index, int value)
        {
            // build command
            DriverCommand driverCommand = new DriverCommand("SET_BALANCE");
            // Unlike the other setters, this command name has no _LEVEL suffix.
            driverCommand.AddStaticParameter("OUTPUT", "INTEGER", index.ToString());
            driverCommand.AddStaticParameter("LEVEL", "INTEGER", value.ToString());

            // send data to driver
            DataToDriver(driverCommand.Data);
        }

        public void getTrebleLevel(int index)
        {
            // build command
            DriverCommand driverCommand = new DriverCommand("GET_TREBLE_LEVEL");
            driverCommand.AddStaticParameter("OUTPUT", "INTEGER", index.ToString());

            // send data to driver
            DataToDriver(driverCommand.Data);
        }

        public void setTrebleLevel(int index, int value)
        {
            // build command
            DriverCommand driverCommand = new DriverCommand("SET_TREBLE_LEVEL");
            driverCommand.AddStaticParameter("OUTPUT", "INTEGER", index.ToString());
            driverCommand.AddStaticParameter("LEVEL", "INTEGER", value.ToString());

            // send data to driver
            DataToDriver(driverCommand.Data);
        }

        public void setFactoryDefaults()
        {
            // build command
            DriverCommand driverCommand = new DriverCommand("SET_FACTORY_DEFAULTS");

            // send data to driver
            DataToDriver(driverCommand.Data);
        }

        public void setUnityGainSettings()
        {
            // The input count also bounds the outputs set here, and each index is used as both
            // output and input number. With 4 inputs, 20 commands are sent, 5 per index.
            for (int index = 0; index < inputList.Count; index++)
            {
                setVolumeLevel(index, UnityGainVolume);
                setBalanceLevel(index, UnityGainBalance);
                setBassLevel(index, UnityGainBass);
                setTrebleLevel(index, UnityGainTreble);
                // The input gain is sent in driver units, the same raw value SetInputGainLevel
                // always forwards.
                SetInputGainLevel(index, UnityGainInput);
            }
        }
    }
}
