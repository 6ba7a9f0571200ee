/*
 * Presents a network-controlled tuner to the host as a driver. The constructor registers its tuner
 * and audio connections. OnDataFromDriver reads XML replies to update the tuning mode and firmware
 * versions, then raises OnTuningModeChange. The config methods choose between Zigbee and TCP/IP
 * for the network connection with id 6001: IsZigbee holds that choice, loading sets it from an
 * existing 6001 connection, and saving creates that connection only when it is missing.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Common.Driver.WizardPages;


namespace tuner_ip_quasario
{
	/// <summary>
	/// The enum values are used directly as connection ids in the constructor.
	/// </summary>
	internal enum ProxyConnection
	{
		TUNER = 5001,
	}

	internal enum AV
	{
		STEREO_OUT_1 = 4000,
		STEREO_OUT_2 = 4001,
		STEREO_OUT_3 = 4002,
		AM_FM_1 = 3003,
		AM_FM_2 = 3004,
		XM = 3005,
	}

	/// <summary>
	/// Carries the tuning mode, which is true only when the driver reported "1".
	/// </summary>
	public delegate void EventTuningModeChange(bool bMode);

	public class Driver : ProtocolBase
	{
		public event EventTuningModeChange OnTuningModeChange;

		/// <summary>
		/// Starts true and keeps that value when loaded config has no network connection of a known
		/// class.
		/// </summary>
		private bool m_zigbee = true;

		private bool m_Mode;

		/// <summary>
		/// Holds "0.0" until a firmware reply arrives; the properties page clears both versions to
		/// empty before querying.
		/// </summary>
		private string m_DeviceFirmwareVersion = "0.0";
		
		private string m_ZigbeeFirmwareVersion = "0.0";

		public Driver() : base("100027", "tuner_ip_quasario", "tuner")
		{
			Connections.Add(new DriverConnection((int)ProxyConnection.TUNER, "Tuner", 2, false, "TUNER"));
			Connections.Add(new DriverConnection((int)AV.STEREO_OUT_1, "Stereo 1", 6, false, "STEREO"));
			Connections.Add(new DriverConnection((int)AV.STEREO_OUT_2, "Stereo 2", 6, false, "STEREO"));
			Connections.Add(new DriverConnection((int)AV.STEREO_OUT_3, "Stereo 3", 6, false, "STEREO"));
			Connections.Add(new DriverConnection((int)AV.AM_FM_1, "AM/FM Radio 1", 6, true, "RF_AM_FM"));
			Connections.Add(new DriverConnection((int)AV.AM_FM_2, "AM/FM Radio 2", 6, true, "RF_AM_FM"));
			Connections.Add(new DriverConnection((int)AV.XM, "XM Satellite Radio", 6, true, "RF_XM"));
		}
		public override void OnDataFromDriver(string xml)
		{
			// Set when any recognised element appears, so firmware-only replies also fire the
			// event, passing the unchanged m_Mode.
			bool fFromTunerCmd = false;

			XmlDocument Data = new XmlDocument();
			Data.LoadXml(xml);

			// "//mode" matches at any depth, but the two firmware lookups below are relative to
			// the document, so they match only a root element of that name;
			// "<x><firmware_version>2</firmware_version></x>" is ignored.
			XmlNode modeNode = Data.SelectSingleNode("//mode");
			if (modeNode != null)
			{
				// Any other text, such as "0" or " 1", gives false.
				this.m_Mode = modeNode.InnerXml == "1";
				fFromTunerCmd = true;
			}

			modeNode = Data.SelectSingleNode("aux_firmware_version");
			if (modeNode != null)
			{
				this.ZigbeeFirmwareVersion = modeNode.InnerText;
				fFromTunerCmd = true;
			}

			modeNode = Data.SelectSingleNode("firmware_version");
			if (modeNode != null)
			{
				this.DeviceFirmwareVersion = modeNode.InnerText;
				fFromTunerCmd = true;
			}

			if(fFromTunerCmd)
			{
				if(OnTuningModeChange != null)
				{
					OnTuningModeChange(this.m_Mode);	
				}
			}
		}

		public bool TuningMode
		{
			get
			{
				return this.m_Mode;
			}
			set
			{
				this.m_Mode = value;
			}
		}

		public string DeviceFirmwareVersion
		{
			get
			{
				return this.m_DeviceFirmwareVersion;
			}
			set
			{
				this.m_DeviceFirmwareVersion = value;
			}
		}
		
		public string ZigbeeFirmwareVersion
		{
			get
			{
				return this.m_ZigbeeFirmwareVersion;
			}
			set
			{
				this.m_ZigbeeFirmwareVersion = value;
			}
		}

		public bool IsZigbee
		{
			get
			{
				return this.m_zigbee;
			}
			set
			{
				this.m_zigbee = value;

				// tell the driver the new value
				DriverCommand cmd = new DriverCommand(0, "IS_ZIGBEE", "", true);
				// bool.ToString sends "True" or "False", not 1 or 0.
				cmd.AddStaticParameter("IS_ZIGBEE", "STRING", this.m_zigbee.ToString());
				DataToDriver(cmd.Data);
			}
		}

		protected override Form OnGetWizardForm()
		{
			VirtualDriverWizard wizard = new VirtualDriverWizard("IP Controlled Tuner");
			wizard.AddPage(new InfoWizardPage(this, "Information"));

			return wizard;
		}
		public override Control IdentifyControl
		{
			get
			{
				// Reads the embedded GIF on every get, so each access builds a new image and
				// control.
				System.Drawing.Image image = System.Drawing.Image.FromStream(base.GetType().Assembly.GetManifestResourceStream("tuner_ip_quasario.res.multituner_identifyAni.gif"));
				string info = "Press the select dial on the Tuner, or type the network address below.";

				return new IdentifyControl(image, info);
			}
		}
		
		public override Control PropertiesControl
		{
			get
			{
				return new PropertiesControl(this);
			}
		}
		/// <summary>
		/// A network connection (type 4) of class ZIGBEE switches to Zigbee and one of class TCPIP
		/// switches to TCP/IP; otherwise the field keeps its current value, which starts as true.
		/// </summary>
		protected override void OnLoadConfigData(XmlNode node)
		{
			// Assigning IsZigbee here runs its setter, so loading config also sends IS_ZIGBEE to
			// the driver.
			DriverConnection con = Connections[6001];

			if (null != con)
			{
				if((int)con.Type == 4)
				{
					if(con.HasClass("ZIGBEE"))
					{
						this.IsZigbee = true;
					}
					else if(con.HasClass("TCPIP"))
					{
						this.IsZigbee = false;
					}
				}
			}
		}
		protected override void OnSaveConfigData(XmlWriter writer)
		{
			// The two rf entries are the lower-case forms of the RF_AM_FM and RF_XM classes on the
			// radio connections.
			writer.WriteStartElement("rfs");
			writer.WriteElementString("rf", "rf_am_fm");
			writer.WriteElementString("rf", "rf_xm");
			writer.WriteEndElement(); // </rfs>

			// Only a missing connection is created, so an existing 6001 connection keeps its class
			// even if IsZigbee has changed since load.
			if(null == Connections[6001])
			{
				if(this.IsZigbee)
				{
					DriverConnection zigbeeConn = new DriverConnection(6001, "ZIGBEE", 4, true, "ZIGBEE");
					zigbeeConn.Ports.Add(new ConnectionPort(6001.ToString(), true));
					Connections.Add(zigbeeConn);
				}
				else
				{
					DriverConnection conn = new DriverConnection(6001, "TCP/IP", 4, true, "TCPIP");
					conn.Ports.Add(new ConnectionPort("6001", true));
					Connections.Add(conn);
				}
			}
		}
	}
}
