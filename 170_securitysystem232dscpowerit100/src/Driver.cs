/*
 * Acts as the driver-side object for a serial security panel. The constructor registers one
 * security proxy connection and one RS-232 control connection. XML messages arriving through
 * OnDataFromDriver are parsed into properties, and OnEvent tells any subscribed UI about each
 * change. GetProperties only sends a request, so its answers come back later through
 * OnDataFromDriver. The NumZones, DefaultPartition and DebugText setters raise events, while the
 * SelectedPartition and DebugOn setters do not.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using Quasario;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Common.Driver.WizardPages;

namespace securitysystem_232_dsc_powerit100
{
	public class Driver : ProtocolBase
	{
		public Driver() : base("ID_DSC_232_POWERIT100", "securitysystem_232_dsc_powerit100", "security")
		{
			// The connection ids come from the ProxyConnection (5001) and ControlConnection (1)
			// enums.
			base.Connections.Add(new DriverConnection((int)ProxyConnection.SECURITYSYSTEM, "Security System", 2, false, "SECURITY")); 
			base.Connections.Add(new DriverConnection((int)ControlConnection.RS_232, "Serial 232", 1, true, "RS_232"));

		}
		private int m_propNumZones = 0;
		public int SelectedPartition
		{
			get { return m_propSelectedPartition; }
			set { m_propSelectedPartition = value; }
		}
		private bool m_propDebugOn = false;
		public bool DebugOn
		{
			get { return m_propDebugOn; }
			set { m_propDebugOn = value; }
		}
		public int NumZones
		{
			get { return m_propNumZones; }
			set 
			{ 
				m_propNumZones = value;
				if (OnEvent != null) OnEvent(Event.NumZones, m_propNumZones.ToString());
			}
		}

		
		private int m_propSelectedPartition = 0;
		/// <summary>
		/// This starts at 1, which matches the partition NumericUpDown minimum, so the control's
		/// Load can assign it without going out of range.
		/// </summary>
		private int m_propDefPartition = 1;
		public int DefaultPartition
		{
			get { return m_propDefPartition; }
			set 
			{ 
				m_propDefPartition = value; 
				if (OnEvent != null) OnEvent(Event.DefPartition, m_propDefPartition.ToString());
			}
		}

		/// <summary>
		/// Both strings are public so PropertiesControl can read and clear them directly, skipping
		/// the DebugText setter and its event.
		/// </summary>
		public string m_decodedtext;
		public string m_propDebugText = "";
		public string DebugText
		{
			get { return m_propDebugText; }
			set 
			{ 
				m_propDebugText = StripStuff(value); 
				if (OnEvent != null) OnEvent(Event.DebugText, m_propDebugText);
			}
		}
		/// <summary>
		/// Trims whitespace and then drops the last two characters when more than two remain. For
		/// example, " 609012AB " gives "609012", and "AB" is returned unchanged.
		/// </summary>
		private string StripStuff(string val)
		{
			string ns = val.Trim();
			if (ns.Length > 2)
				ns = ns.Substring(0,ns.Length-2);
			return ns;
		}
		protected override System.Windows.Forms.Form OnGetWizardForm()
		{
			VirtualDriverWizard wiz = new VirtualDriverWizard("Serial Controlled Security Panel");
				wiz.AddPage(new InfoWizardPage(this, "Information"));
			return wiz;
		}
		/// <summary>
		/// Each element is searched for anywhere in the document, and each search is independent,
		/// so one message may update several values. Malformed XML, or a non-integer numzones or
		/// default_partition, throws.
		/// </summary>
		public override void OnDataFromDriver(string xml)
		{

			XmlDocument doc = new XmlDocument();
			doc.LoadXml(xml);
			
			XmlNode nd;
			nd = doc.SelectSingleNode("//numzones");
			if (nd != null)
			{
				NumZones = int.Parse(nd.InnerXml);
			}			
			
			nd = doc.SelectSingleNode("//default_partition");
			if (nd != null)
			{
				DefaultPartition = int.Parse(nd.InnerXml);
			}

			nd = doc.SelectSingleNode("//datain");
			if (nd != null)
			{
				DebugText = nd.InnerXml;
			}

			nd = doc.SelectSingleNode("//recverror");
			if (nd != null && OnEvent != null) OnEvent(Event.RecvError, nd.InnerXml);

			nd = doc.SelectSingleNode("//text");
			if (nd != null && OnEvent != null) OnEvent(Event.Display, nd.InnerXml);

			nd = doc.SelectSingleNode("//serialdebug");
			// DebugOn is set only here and only while OnEvent has a subscriber. "1" means on and
			// any other text means off.
			if (nd != null && OnEvent != null) { m_propDebugOn = (nd.InnerXml=="1"); OnEvent(Event.SerialDebug, nd.InnerXml);}

		}
		public override System.Windows.Forms.Control PropertiesControl
		{
			get
			{
				// Each read builds a new control bound to this driver.
				return new PropertiesControl (this);
			}
		}
		
		/// <summary>
		/// Nothing is returned here, because the values arrive later as XML handled by
		/// OnDataFromDriver.
		/// </summary>
		public void GetProperties()
		{
			DriverCommand driverCommand = new DriverCommand("GET_PROPERTIES");
			base.DataToDriver(driverCommand.Data);
		}
		
		public event EventHandlerEvent OnEvent;
		
	}
}
