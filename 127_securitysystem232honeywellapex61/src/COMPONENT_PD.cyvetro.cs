/*
 * Implements a serial security-panel driver that turns XML from the driver runtime into typed
 * events for listeners. The constructor registers a security proxy connection and an RS-232
 * control connection. OnDataFromDriver parses each incoming message, updates the cached zone
 * count, debug text and debug flag, and raises one event per recognised element through the
 * OnEvent multicast delegate. PropertiesControl builds a new page on each read; that page
 * subscribes to OnEvent and sends commands back through DataToDriver.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Quasario.Common.Driver;
using Quasario.Common.Driver.WizardPages;
using System.Xml;

namespace securitysystem_232_honeywell_apex_6100
{
	internal enum Capability
	{
		has_button_list = 0,
		has_display_type = 1
	}

	internal enum ControlConnection
	{
		RS_232 = 1
	}

	internal enum ProxyConnection
	{
		SECURITYSYSTEM = 5001
	}

	// events that the driver supports sending to the Controller
	public enum Event
	{
        NumZones = 1,
        DebugText = 2,
        RecvError = 3,
        SerialDebug = 4,
        Display = 5,
        AutoSetup = 6
	}

	/// <summary>
	/// Listeners get the event kind plus the element's raw inner text, except for DebugText, which
	/// passes the stripped text.
	/// </summary>
	public delegate void EventHandlerEvent(Event e, string val);

	public class Driver : ProtocolBase
	{
		/// <summary>
		/// Multicast backing delegate for OnEvent; it is null while nobody is subscribed, so every
		/// raise checks it first.
		/// </summary>
		private EventHandlerEvent m_eventHandlerEvent;
		private int m_propNumZones = 0;
		private bool m_propDebugOn = false;
		private int m_propSelectedPartition = 0;
		public string m_decodedtext;
		public string m_propDebugText = "";
		
		public Driver()
		: base( "100057", "securitysystem_232_honeywell_apex_6100", "security" )
		{
			// register control connections 
			Connections.Add( 
                new DriverConnection( 
                    (int)ProxyConnection.SECURITYSYSTEM,
					"Security System",
					2,
					false,
					"SECURITY" 
                    )
				);
             // The connection ids come from the enums above: 5001 for the security proxy and 1 for
             // RS-232.
             Connections.Add( 
                new DriverConnection(
                    (int)ControlConnection.RS_232,
					"Serial 232",
					1,
					true,
					"RS_232"
                    )
				);

		}
		public int SelectedPartition
		{
		    get { return m_propSelectedPartition; }
		    set { m_propSelectedPartition = value; }
		}

		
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
				// Listeners are notified on every set, even when the value is unchanged.
				m_propNumZones = value;
				// fire event for host
                if (m_eventHandlerEvent != null)
                    m_eventHandlerEvent(Event.NumZones, m_propNumZones.ToString());
			}
		}
		
        public string DebugText
        {
			get { return m_propDebugText; }
			set
			{
			    // The cached value is the stripped text, so readers of DebugText never see the two
			    // leading and two trailing characters.
			    m_propDebugText = StripStuff(value);
				// fire event for host
                if (m_eventHandlerEvent != null)
                    m_eventHandlerEvent(Event.DebugText, m_propDebugText);
			}
		}
		
        // to keep responses the proper length, this strips off bookends
	    private string StripStuff(string val)
	    {
	        // Example: " 12ABCD34 " trims to "12ABCD34", loses "12" and then "34", giving "ABCD";
	        // a three-character "abc" becomes "c", because after the front cut only one character
	        // is left.
	        string text = val.Trim();
	        if (text.Length >= 2)
	        {
	            text = text.Substring(2);
	        }
	        if (text.Length >= 2)
	        {
                text = text.Substring(0, text.Length - 2);
	        }
            return text;
	    }
		#region ProtocolBase overrides
		
		protected override Form OnGetWizardForm()
		{
			VirtualDriverWizard wizard = new VirtualDriverWizard("Serial Controlled Security Panel");
			wizard.AddPage(new InfoWizardPage(this, "Information") );

			return wizard;
		}
		
		public override void OnDataFromDriver(string xml)
		{
			XmlDocument doc = new XmlDocument();
			// Elements are searched anywhere in the document and handled independently in this
			// fixed order, so one message can update the zone count, the debug text and several
			// events; a malformed string makes LoadXml throw before any of them run.
			doc.LoadXml(xml);

			XmlNode node = doc.SelectSingleNode("//numzones");
			if (node != null)
			{
				// int.Parse needs a plain integer as the element body.
				NumZones = int.Parse(node.InnerXml);
			}
			
			node = doc.SelectSingleNode("//datain");
			if (node != null)
			{
				DebugText = node.InnerXml;
            }

			node = doc.SelectSingleNode("//recverror");
			if (node != null)
			{
				if (m_eventHandlerEvent != null)
					m_eventHandlerEvent(Event.RecvError, node.InnerXml);
			}

			node = doc.SelectSingleNode("//text");
			if (node != null)
			{
				if (m_eventHandlerEvent != null)
					m_eventHandlerEvent(Event.Display, node.InnerXml);
			}

			node = doc.SelectSingleNode("//serialdebug");
			if (node != null)
			{
				if (m_eventHandlerEvent != null)
				{
		        	// Only exactly "1" turns debugging on; any other content turns it off.
		        	m_propDebugOn = node.InnerXml == "1" ? true : false;
					m_eventHandlerEvent(Event.SerialDebug, node.InnerXml);
				}
			}

			node = doc.SelectSingleNode("//autosetup");
			if (node != null)
			{
				if (m_eventHandlerEvent != null)
					m_eventHandlerEvent(Event.AutoSetup, node.InnerXml);
			}

		}
		
		public override System.Windows.Forms.Control PropertiesControl
		{
			// provide a Properties page to driver
			get
			{
				// A fresh control is built on every read, and each one subscribes to OnEvent when
				// it loads.
				PropertiesControl control = new PropertiesControl(this);
				return (Control)control;
			}
		}
		public void GetProperties()
		{
            // The command data is handed to DataToDriver and nothing is read back here.
            DriverCommand cmdGetProperties = new DriverCommand("GET_PROPERTIES");
            DataToDriver(cmdGetProperties.Data);
		}
		#endregion
		public event EventHandlerEvent OnEvent
		{ add { m_eventHandlerEvent = (EventHandlerEvent)System.Delegate.Combine(m_eventHandlerEvent, value); }
            remove { m_eventHandlerEvent = (EventHandlerEvent)System.Delegate.Remove(m_eventHandlerEvent, value); }
		}
	}
}
