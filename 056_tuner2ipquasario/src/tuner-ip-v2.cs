/*
 * Implements a tuner driver that declares its tuner, audio output and radio input connections,
 * keeps a fixed table of regional band settings, and exchanges those settings with the device as
 * XML. The region in use is an index, m_locationCode, into that table; the index one past the last
 * entry selects a separate manual entry whose values come from the device. GetState queries the
 * firmware version and reads the current location back, and SendCurrentLocationInfoToDevice writes
 * the selected entry out. OnDataFromDriver picks firmware version replies out of incoming XML and
 * raises FirmwareVersionReceived. Both directions translate de-emphasis between table values and
 * device codes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Quasario.Common.Driver;
using System.Xml;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Common.Driver.WizardPages;

namespace tuner2_ip_quasario
{
    public delegate void FirmwareVersionHandler(string version);

    public class Driver : ProtocolBase
    {
        /// <summary>
        /// Device-side codes for FM de-emphasis. The table stores 75 or 50, and GetState and
        /// SendCurrentLocationInfoToDevice map between those values and these codes.
        /// </summary>
        private const int FM_DEEMPHASIS_75 = 2;
        private const int FM_DEEMPHASIS_50 = 1;

        /// <summary>
        /// Device-side codes for AM de-emphasis: a stored 50 maps to code 1, and anything else maps
        /// to code 0.
        /// </summary>
        private const int AM_DEEMPHASIS_0 = 0;
        private const int AM_DEEMPHASIS_50 = 1;

        public event FirmwareVersionHandler FirmwareVersionReceived;

        /// <summary>
        /// Each entry's list position is the location code exchanged with the device, so reordering
        /// or inserting entries changes which region each code means.
        /// </summary>
        private readonly List<LocationInfo> m_locations = new List<LocationInfo>();
        /// <summary>
        /// Code m_locations.Count selects this entry; with the 34 built-in regions that code is 34.
        /// </summary>
        private readonly LocationInfo m_manualLocation;

        private int m_locationCode;

        /// <summary>
        /// Updated only when OnDataFromDriver sees a firmware_version reply; stays at this default
        /// until then.
        /// </summary>
        private string m_firmwareVersion = "0.0";

        public Driver()
            : base("TunerV2Driver", "tuner2_ip_quasario", "tuner")
        {
            // Three tuner connections with ids 5001 to 5003, followed by outputs 4000 to 4002 and
            // inputs 3003 to 3005.
            Connections.Add(new DriverConnection(5001, "Tuner A", 2, false, "TUNER"));
            Connections.Add(new DriverConnection(5002, "Tuner B", 2, false, "TUNER"));
            Connections.Add(new DriverConnection(5003, "Tuner C", 2, false, "TUNER"));

            // The same list instance is passed to all three stereo outputs below.
            ArrayList stereoClasses = new ArrayList();
            stereoClasses.Add("STEREO");
            stereoClasses.Add("DIGITAL_COAX");

            // audio output connections
            Connections.Add(new DriverConnection(4000, "Stereo Out 1", 6, false, stereoClasses));
            Connections.Add(new DriverConnection(4001, "Stereo Out 2", 6, false, stereoClasses));
            Connections.Add(new DriverConnection(4002, "Stereo Out 3", 6, false, stereoClasses));

            // audio / radio input connections
            Connections.Add(new DriverConnection(3003, "AM/FM Radio 1", 6, true, "RF_AM_FM"));
            Connections.Add(new DriverConnection(3004, "AM/FM Radio 2", 6, true, "RF_AM_FM"));
            Connections.Add(new DriverConnection(3005, "XM Satellite Radio", 6, true, "RF_XM"));

            #region Location info

            // Index 0. Besides being code 0, this entry is the template copied into the manual
            // entry at the end of the constructor.
            m_locations.Add(new LocationInfo("United States", 8790, 10790, 20, 75, 540, 1710, 10, AM_DEEMPHASIS_0));
            m_locations.Add(new LocationInfo("Australia", 8770, 10800, 10, 50, 531, 1620, 9, AM_DEEMPHASIS_0));
            m_locations.Add(new LocationInfo("Austria", 8750, 10800, 5, 50, 531, 1620, 9, AM_DEEMPHASIS_0));
            m_locations.Add(new LocationInfo("Belgium", 8750, 10800, 10, 50, 531, 1620, 9, AM_DEEMPHASIS_0));
            m_locations.Add(new LocationInfo("Brazil", 8790, 10790, 20, 75, 540, 1710, 10, AM_DEEMPHASIS_0));
            m_locations.Add(new LocationInfo("Canada", 8790, 10790, 20, 75, 540, 1710, 10, AM_DEEMPHASIS_0));
            m_locations.Add(new LocationInfo("China", 8700, 10800, 10, 50, 531, 1620, 9, AM_DEEMPHASIS_0));
            m_locations.Add(new LocationInfo("Czech Republic", 8750, 10800, 10, 50, 531, 1620, 9, AM_DEEMPHASIS_0));
            m_locations.Add(new LocationInfo("Denmark", 8750, 10800, 5, 50, 531, 1620, 9, AM_DEEMPHASIS_0));
            m_locations.Add(new LocationInfo("Finland", 8750, 10800, 10, 50, 531, 1620, 9, AM_DEEMPHASIS_0));
            m_locations.Add(new LocationInfo("France", 8750, 10800, 10, 50, 531, 1620, 9, AM_DEEMPHASIS_0));
            m_locations.Add(new LocationInfo("Germany", 8750, 10800, 5, 50, 531, 1620, 9, AM_DEEMPHASIS_0));
            m_locations.Add(new LocationInfo("Greece", 8750, 10800, 5, 50, 531, 1620, 9, AM_DEEMPHASIS_0));
            m_locations.Add(new LocationInfo("Hong Kong", 8750, 10800, 10, 50, 531, 1620, 9, AM_DEEMPHASIS_0));
            m_locations.Add(new LocationInfo("India", 9100, 10640, 10, 50, 531, 1620, 9, AM_DEEMPHASIS_0));
            m_locations.Add(new LocationInfo("Ireland", 8750, 10800, 5, 50, 531, 1620, 9, AM_DEEMPHASIS_0));
            m_locations.Add(new LocationInfo("Italy", 8750, 10800, 5, 50, 531, 1620, 9, AM_DEEMPHASIS_0));
            m_locations.Add(new LocationInfo("Japan", 7600, 10800, 5, 50, 531, 1620, 9, AM_DEEMPHASIS_0));
            m_locations.Add(new LocationInfo("Korea", 8750, 10790, 20, 75, 531, 1620, 9, AM_DEEMPHASIS_0));
            m_locations.Add(new LocationInfo("Mexico", 8810, 10790, 20, 75, 540, 1710, 10, AM_DEEMPHASIS_0));
            m_locations.Add(new LocationInfo("Netherlands", 8750, 10800, 10, 50, 531, 1620, 9, AM_DEEMPHASIS_0));
            m_locations.Add(new LocationInfo("New Zealand", 8800, 10700, 10, 50, 531, 1620, 1, AM_DEEMPHASIS_0));
            m_locations.Add(new LocationInfo("Norway", 8750, 10800, 10, 50, 531, 1620, 9, AM_DEEMPHASIS_0));
            m_locations.Add(new LocationInfo("Poland", 8800, 10800, 10, 50, 531, 1620, 9, AM_DEEMPHASIS_0));
            m_locations.Add(new LocationInfo("Portugal", 8750, 10800, 5, 50, 531, 1620, 9, AM_DEEMPHASIS_0));
            m_locations.Add(new LocationInfo("Russia", 8750, 10800, 10, 50, 531, 1620, 9, AM_DEEMPHASIS_0));
            m_locations.Add(new LocationInfo("Singapore", 8800, 10800, 10, 50, 531, 1620, 9, AM_DEEMPHASIS_0));
            m_locations.Add(new LocationInfo("Slovakia", 8750, 10800, 10, 50, 531, 1620, 9, AM_DEEMPHASIS_0));
            m_locations.Add(new LocationInfo("Spain", 8750, 10800, 10, 50, 531, 1620, 9, AM_DEEMPHASIS_0));
            m_locations.Add(new LocationInfo("Sweden", 8750, 10800, 10, 50, 531, 1620, 9, AM_DEEMPHASIS_0));
            m_locations.Add(new LocationInfo("Switzerland", 8750, 10800, 10, 50, 531, 1620, 9, AM_DEEMPHASIS_0));
            m_locations.Add(new LocationInfo("Taiwan", 8750, 10800, 10, 75, 531, 1620, 9, AM_DEEMPHASIS_0));
            m_locations.Add(new LocationInfo("Turkey", 8750, 10800, 10, 50, 531, 1620, 9, AM_DEEMPHASIS_0));
            m_locations.Add(new LocationInfo("United Kingdom", 8750, 10800, 10, 50, 531, 1620, 9, AM_DEEMPHASIS_0));
            #endregion

            // Built after the table is filled so it can copy the first entry; GetState later
            // overwrites its fields with what the device reports.
            m_manualLocation = new LocationInfo("Manual", m_locations[0]);
        }

        /// <summary>
        /// Builds a one-page wizard whose info page receives this driver instance.
        /// </summary>
        protected override Form OnGetWizardForm()
        {
            VirtualDriverWizard globalWiz = new VirtualDriverWizard("IP Controlled Tuner V2");

            globalWiz.AddPage(new InfoWizardPage(this, "Information"));

            return globalWiz;
        }

        /// <summary>
        /// Saves the driver specific configuration items.
        /// </summary>
        protected override void OnSaveConfigData(XmlWriter writer)
        {
            // Writes an rfs element with two rf children, one per radio input kind.
            writer.WriteStartElement("rfs");
            {
                writer.WriteElementString("rf", "rf_am_fm");
                writer.WriteElementString("rf", "rf_xm");
            }
            writer.WriteEndElement(); // rfs

            // The TCP/IP connection is added only when no 6001 entry is present, so repeated saves
            // do not add it twice.
            if (!Connections.Contains(6001))
            {
                DriverConnection conn = new DriverConnection(6001, "TCP/IP", 4, true, "TCPIP");
                conn.Ports.Add(new ConnectionPort((6001).ToString(), true));
                Connections.Add(conn);
            }
        }

        public override Control IdentifyControl
        {
            get
            {
                // Each read loads the embedded image afresh and returns a new control instance.
                Stream imageStream = this.GetType().Assembly.GetManifestResourceStream("tuner2_ip_quasario.res.multituner_identifyAni.gif");
                Image identifyImage = Image.FromStream(imageStream);
                string detail = "Press the select dial on the Tuner, or type the network address below.";
                return new IdentifyControl(identifyImage, detail);
            }
        }

        public override Control PropertiesControl
        {
            get { return new PropertiesControl(this); }
        }

        /// <summary>
        /// Handles the xml received from the driver.
        /// </summary>
        public override void OnDataFromDriver(string xml)
        {
            XmlDocument document = new XmlDocument();
            // LoadXml throws XmlException on malformed text, so a bad message stops here before
            // any state changes.
            document.LoadXml(xml);

            // A path without slashes is evaluated against the document node, so this matches only
            // when firmware_version is the root element.
            XmlNode firmwareNode = document.SelectSingleNode("firmware_version");
            if (firmwareNode != null)
            {
                // The field is set before handlers run, and each subscriber then gets the same
                // text; with no subscribers, only the field changes.
                m_firmwareVersion = firmwareNode.InnerText;
                if (FirmwareVersionReceived != null)
                {
                    FirmwareVersionReceived.Invoke(m_firmwareVersion);
                }
            }
        }

        internal void GetState()
        {
            // DataToDriver returns nothing used here, so the version reply is not parsed in this
            // method; only OnDataFromDriver sets m_firmwareVersion.
            DriverCommand command = new DriverCommand("QUERY_FIRMWARE_VERSION");
            DataToDriver(command.Data);

            command = new DriverCommand("GET_LOCATION");
            // Unlike the previous call, this reply is returned and parsed below; a null or empty
            // reply leaves all state unchanged.
            string xml = DataToDriverEx(command.Data);

            if (!string.IsNullOrEmpty(xml))
            {
                XmlDocument document = new XmlDocument();
                document.LoadXml(xml);

                XmlNode node = document.SelectSingleNode("//Location");
                if (node != null)
                {
                    // Int32.Parse throws on non-numeric text. Any code is stored, but only the
                    // manual code also pulls band values from the reply.
                    m_locationCode = Int32.Parse(node.InnerText);

                    // For a built-in region only the code changes, since its values come from the
                    // table; for code 34 the device's own values fill the manual entry.
                    if (m_locationCode == m_locations.Count)
                    {
                        // Each field is optional: a missing element keeps the manual entry's
                        // previous value, which starts as the first table entry's.
                        node = document.SelectSingleNode("//MinFMFrequency");
                        if (node != null)
                        {
                            m_manualLocation.MinFmChannel = Int32.Parse(node.InnerText);
                        }

                        node = document.SelectSingleNode("//MaxFMFrequency");
                        if (node != null)
                        {
                            m_manualLocation.MaxFmChannel = Int32.Parse(node.InnerText);
                        }

                        node = document.SelectSingleNode("//FMSpacing");
                        if (node != null)
                        {
                            m_manualLocation.FmSpacing = Int32.Parse(node.InnerText);
                        }

                        node = document.SelectSingleNode("//FMDeemphasis");
                        if (node != null)
                        {
                            // Device code 2 becomes 75; every other code, including unknown ones,
                            // becomes 50.
                            if (Int32.Parse(node.InnerText) == FM_DEEMPHASIS_75)
                            {
                                m_manualLocation.FmDeEmphasis = 75;
                            }
                            else
                            {
                                m_manualLocation.FmDeEmphasis = 50;
                            }
                        }

                        node = document.SelectSingleNode("//MinAMFrequency");
                        if (node != null)
                        {
                            m_manualLocation.MinAmChannel = Int32.Parse(node.InnerText);
                        }

                        node = document.SelectSingleNode("//MaxAMFrequency");
                        if (node != null)
                        {
                            m_manualLocation.MaxAmChannel = Int32.Parse(node.InnerText);
                        }

                        node = document.SelectSingleNode("//AMSpacing");
                        if (node != null)
                        {
                            m_manualLocation.AmSpacing = Int32.Parse(node.InnerText);
                        }

                        node = document.SelectSingleNode("//AMDeemphasis");
                        if (node != null)
                        {
                            // Device code 1 becomes 50; any other code becomes 0.
                            if (Int32.Parse(node.InnerText) == AM_DEEMPHASIS_50)
                            {
                                m_manualLocation.AmDeEmphasis = 50;
                            }
                            else
                            {
                                m_manualLocation.AmDeEmphasis = 0;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the list itself, so callers that modify it change the codes this driver uses.
        /// </summary>
        internal List<LocationInfo> Locations
        {
            get
            {
                return m_locations;
            }
        }

        /// <summary>
        /// Setting the code sends nothing; SendCurrentLocationInfoToDevice must be called
        /// afterwards to apply it.
        /// </summary>
        internal int LocationCode
        {
            get
            {
                return m_locationCode;
            }
            set
            {
                m_locationCode = value;
            }
        }

        internal LocationInfo ManualLocation
        {
            get
            {
                return m_manualLocation;
            }
        }

        internal void SendCurrentLocationInfoToDevice()
        {
            // Codes below the table size pick a built-in region, and any larger code falls back to
            // the manual entry. Example: code 5 picks Canada and sends MinFMFrequency 8790 and
            // FMDeemphasis 2.
            LocationInfo li = m_locationCode < m_locations.Count ? m_locations[m_locationCode] : m_manualLocation;

            XmlDocument xmlDoc = new XmlDocument();
            XmlElement stateElement = xmlDoc.CreateElement("State");

            XmlElement locationElement = xmlDoc.CreateElement("Location");
            // The code is sent together with the values, using the same element names that
            // GetState reads back.
            locationElement.InnerText = m_locationCode.ToString();
            stateElement.AppendChild(locationElement);

            XmlElement minFM = xmlDoc.CreateElement("MinFMFrequency");
            minFM.InnerText = li.MinFmChannel.ToString();
            stateElement.AppendChild(minFM);

            XmlElement maxFM = xmlDoc.CreateElement("MaxFMFrequency");
            maxFM.InnerText = li.MaxFmChannel.ToString();
            stateElement.AppendChild(maxFM);

            XmlElement fmSpacing = xmlDoc.CreateElement("FMSpacing");
            fmSpacing.InnerText = li.FmSpacing.ToString();
            stateElement.AppendChild(fmSpacing);

            XmlElement fmDeemp = xmlDoc.CreateElement("FMDeemphasis");
            // Inverse of GetState's mapping: 75 becomes code 2, and any other value becomes code
            // 1.
            if (li.FmDeEmphasis == 75)
            {
                fmDeemp.InnerText = FM_DEEMPHASIS_75.ToString();
            }
            else
            {
                fmDeemp.InnerText = FM_DEEMPHASIS_50.ToString();
            }
            stateElement.AppendChild(fmDeemp);

            XmlElement minAM = xmlDoc.CreateElement("MinAMFrequency");
            minAM.InnerText = li.MinAmChannel.ToString();
            stateElement.AppendChild(minAM);

            XmlElement maxAM = xmlDoc.CreateElement("MaxAMFrequency");
            maxAM.InnerText = li.MaxAmChannel.ToString();
            stateElement.AppendChild(maxAM);

            XmlElement amSpacing = xmlDoc.CreateElement("AMSpacing");
            amSpacing.InnerText = li.AmSpacing.ToString();
            stateElement.AppendChild(amSpacing);

            XmlElement amDeemp = xmlDoc.CreateElement("AMDeemphasis");
            // A stored 50 becomes code 1 and anything else becomes code 0, matching how GetState
            // reads it.
            if (li.AmDeEmphasis == 50)
            {
                amDeemp.InnerText = AM_DEEMPHASIS_50.ToString();
            }
            else
            {
                amDeemp.InnerText = AM_DEEMPHASIS_0.ToString();
            }
            stateElement.AppendChild(amDeemp);

            xmlDoc.AppendChild(stateElement);

            DriverCommand command = new DriverCommand("SET_LOCATION");
            // The whole State document goes as one XML string parameter of a SET_LOCATION command.
            command.AddStaticParameter("LOCATION_XML", "XML", xmlDoc.OuterXml);
            DataToDriver(command.Data);
        }

        public static decimal ConvertFmFrequencyToDecimal(int freq)
        {
            // Converts channel units to a display value by dividing by 100, which is exact in
            // decimal: 8790 becomes 87.90.
            return (decimal)freq / 100M;
        }

        public static int ConvertDecimalToFmFrequency(decimal freq)
        {
            // Multiplies by 100 and truncates toward zero: 87.9 gives 8790, and 87.905 also gives
            // 8790.
            return (int)(freq * 100M);
        }
    }
}
