/*
 * Connects the designer to a serial security panel driver: OnDataFromDriver parses each XML
 * message, stores the values it carries and raises OnEvent so open views can react. The macro list
 * also goes to COnEvent, which CommandsControl subscribes to. Requests travel the other way
 * through DataToDriver, as in GetProperties, and their answers arrive later as XML. It also builds
 * the setup wizard and fresh properties and commands controls on each request.
 */
using System.Xml;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Common.Driver.WizardPages;
using System.Windows.Forms;

namespace securitysystem_232_hai_omnipro2
{
	 public class Driver : ProtocolBase
	 {
			public string   m_propDebugText = "";
			public string	 m_Scale		 = "F";
			/// <summary>
			/// Counts stay 0 until the driver reports them.
			/// </summary>
			int      m_propNumZones = 0;
			int      m_propNumStats = 0;
			/// <summary>
			/// Default before the driver reports a refresh rate.
			/// </summary>
			int      m_propRefresh  = 10;
          	public string   m_validCode    = "";
        	public string   m_Model		   = "";
			bool     m_propDebugOn;
			int		 m_propSelectedPartition;
			public string	m_decodedtext;
			public int		m_propNumSensors = 0;

			public event EventHandlerEvent OnEvent;

			public event EventHandlerEvent COnEvent;

			public Driver() : base("id_securitysystem_232_hai_omnipro2", "securitysystem_232_hai_omnipro2", "security")
			{
				// Two connections are registered, one for the security system and one for the
				// serial link.
				Connections.Add(new DriverConnection(5001, "Security System", 2, false, "SECURITY"));
				Connections.Add(new DriverConnection(1, "Serial 232", 1, true, "RS_232"));
			}

			#region Properties

            public int SelectedPartition
            {
                get { return m_propSelectedPartition; }
				set	{m_propSelectedPartition = value;}
            }

            public bool DebugOn
            {
                get { return m_propDebugOn; }
				set	{m_propDebugOn = value;}
            }

			public int NumZones
			{
				get { return m_propNumZones; }
				set
				{
					// The event fires on every set, even when the value is unchanged.
					m_propNumZones = value;
					if(OnEvent != null)
						OnEvent(Event.NumZones, m_propNumZones.ToString());
				}
			}

			public int NumStats
			{
				get { return m_propNumStats; }
				set
				{
					m_propNumStats = value;
					if(OnEvent != null)
						OnEvent(Event.NumStats, m_propNumStats.ToString());
				}
			}

			public int NumSensors
			{
				get { return m_propNumSensors; }
				set
				{
					m_propNumSensors = value;
					if(OnEvent != null)
						OnEvent(Event.NumSensors, m_propNumSensors.ToString());
				}
			}

 			public int RefreshTimerRate
			{
				get { return m_propRefresh; }
				set
				{
					m_propRefresh = value;
					if(OnEvent != null)
						OnEvent(Event.RefreshTimerRate, m_propRefresh.ToString());
				}
			}

			public string Scale
			{
				get { return m_Scale;}
				set { m_Scale = value;}
			}

			/// <summary>
			/// The panel model the driver last reported (m_Model); empty until it reports one.
			/// </summary>
			public new string Model
			{
				get { return m_Model; }
			}

			public string DebugText
			{
				get { return m_propDebugText; }
				set 
				{
					m_propDebugText = value;
					if(OnEvent != null)
						OnEvent(Event.DebugText, m_propDebugText);
				}
			}
		#endregion

		protected override Form OnGetWizardForm()
		{
			VirtualDriverWizard virtualDriverWizard = new VirtualDriverWizard("Serial Controlled Security Panel");
			virtualDriverWizard.AddPage(new InfoWizardPage(this, "Information"));
			return virtualDriverWizard;
		}

		// **********************************************
		// Receive Event from driver
		// **********************************************

		public override void OnDataFromDriver(string xml)
        {
            // Load Xml and Select Node
            System.Xml.XmlDocument xmldoc = new XmlDocument();
            // Malformed XML makes LoadXml throw, and none of the tags below is read.
            xmldoc.LoadXml(xml);

            // ***************************************************
			// Receive Properties From Driver
			// ***************************************************
  			System.Xml.XmlNode node = xmldoc.SelectSingleNode("//numzones");
            if (node != null)
				NumZones = int.Parse(node.InnerXml);
             
  			node = xmldoc.SelectSingleNode("//numstats");
            if (node != null)
				NumStats = int.Parse(node.InnerXml);

  			// The tag is matched exactly as spelled here.
  			node = xmldoc.SelectSingleNode("//numssensors");
            if (node != null)
				NumSensors = int.Parse(node.InnerXml);

  			node = xmldoc.SelectSingleNode("//refreshrate");
            if (node != null)
				RefreshTimerRate = int.Parse(node.InnerXml);

  			node = xmldoc.SelectSingleNode("//celsius");
            // The raw text is stored as given, without checking it.
            if (node != null)
				Scale = node.InnerXml;

  			node = xmldoc.SelectSingleNode("//datain");
            if (node != null)
				DebugText = node.InnerXml;

  			node = xmldoc.SelectSingleNode("//recverror");
            if (node != null)
			{
                if (OnEvent != null)
                    OnEvent(Event.RecvError, node.InnerXml);
			 }		

			// **************************************************
			// Send To Terminal
			// **************************************************
  			node = xmldoc.SelectSingleNode("//text");
			if (node != null)
			{
                if (OnEvent != null)
                    OnEvent(Event.Display, node.InnerXml);
			}

 			// **************************************************
			// Serial Debug
			// **************************************************
  			node = xmldoc.SelectSingleNode("//serialdebug");
			if (node != null)
			{
                if (OnEvent != null)
                {
				    // The debug flag and the event are only updated when OnEvent has a subscriber;
				    // "1" turns it on and any other text turns it off.
				    m_propDebugOn = (node.InnerXml == "1");
                    OnEvent(Event.SerialDebug, node.InnerXml);
                }
			}		

 			// **************************************************
			// Receive MacroList
			// **************************************************
  			node = xmldoc.SelectSingleNode("//macro_list");
			if (node != null)
			{
                // The commands control is told first, then the general listeners get the same raw
                // list.
                if (COnEvent != null)
                    COnEvent(Event.MacroList, node.InnerXml);
                if (OnEvent != null)
                    OnEvent(Event.MacroList, node.InnerXml);
			}		

 			// **************************************************
			// Receive Done
			// **************************************************
  			node = xmldoc.SelectSingleNode("//done");
			if (node != null)
			{
                if (OnEvent != null)
                    OnEvent(Event.Done, node.InnerXml);
			}		

			// *******************************************
			// * Dummy feedback validation code
			// *******************************************
			node = xmldoc.SelectSingleNode("//dummyvalid");
            if (node != null)
            {
                if (OnEvent != null)
                {
                    // As with serial debug, the code is stored only while someone listens to
                    // OnEvent.
                    m_validCode = node.InnerXml;
                    OnEvent(Event.ValidDummy, node.InnerXml);
                }
            }

			// *******************************************
			// * Model
			// *******************************************
			node = xmldoc.SelectSingleNode("//model");

			// m_Model starts empty, so the first non-empty report always raises Event.Model;
			// repeats of the same model do not.
			if(node != null && Model != node.InnerXml)
			{
				m_Model = node.InnerXml;
                if (OnEvent != null)
                    OnEvent(Event.Model, node.InnerXml);
            }			
		}

		public override System.Windows.Forms.Control PropertiesControl
		{
			get
			{
				// A new control is built on every read, bound to this driver.
				return (System.Windows.Forms.Control)new PropertiesControl(this);
			}
		}

		public override System.Windows.Forms.Control CommandsControl
		{
			get
			{
				// Each new CommandsControl gets this driver and requests the macro names again
				// when it loads.
				return (System.Windows.Forms.Control)new CommandsControl(this);
			}
		}
		
        public void GetProperties()
        {
            // PROPERTIES DATA REQUEST
            DriverCommand dc = new DriverCommand("GET_PROPERTIES");
            // Only sends the request; the properties come back through OnDataFromDriver.
            DataToDriver(dc.Data);
        }
	}
}
