/*
 * Turns XML messages from the driver side into property values and OnEvent notifications for the
 * properties page. OnDataFromDriver looks for the numzones, numfobs, datain, recverror, text and
 * serialdebug elements and handles each one it finds. Setting NumZones, NumFobs or DebugText
 * stores the value and raises the matching event, so subscribers see every change made through
 * those setters. The constructor registers the proxy and serial connections, and GetProperties
 * sends a GET_PROPERTIES command back through DataToDriver.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using Quasario.Common.Driver;
using Quasario.Common.Driver.WizardPages;

namespace securitysystem_232_geadvent
{
	/// <summary>
	/// Handlers get the event code and a string payload; for NumZones and NumFobs the payload is
	/// the number as decimal text.
	/// </summary>
	public delegate void EventHandlerEvent(Event e, string val);

	public enum Event
	{
		NumZones = 1,
		DebugText = 2,
		RecvError = 3,
		SerialDebug = 4,
		Display = 5,
		NumFobs = 6,
	}

	internal enum ProxyConnection
	{
		SECURITYSYSTEM = 5001,
	}

	internal enum ControlConnection
	{
		RS_232 = 1,
	}

	internal enum Capability
	{
		has_button_list,
		has_display_type,
	}

	public class Driver : ProtocolBase
	{
		public int SelectedPartition
		{
			get {return m_propSelectedPartition;}
			set {m_propSelectedPartition = value;}
		}

		public bool DebugOn
		{
			get { return m_propDebugOn; }
			set { m_propDebugOn = value; }
		}

		public int NumZones
		{
			get { return m_propNumZones; }
			set { m_propNumZones = value; if (OnEvent != null) { OnEvent(Event.NumZones, m_propNumZones.ToString()); }}
		}

		public int NumFobs
		{
			get { return m_propNumFobs; }
			set { m_propNumFobs = value; if (OnEvent != null) { OnEvent(Event.NumFobs, m_propNumFobs.ToString()); }}
		}
		public string DebugText
		{
			get { return m_propDebugText; }
			// The stored and reported text is the trimmed value with two characters removed from
			// each end.
			set { m_propDebugText = StripStuff(value); if (OnEvent != null) { OnEvent(Event.DebugText, m_propDebugText); }}
		}
		public event EventHandlerEvent OnEvent;
		private int m_propNumZones = 0;
		private int m_propNumFobs = 0;
		private bool m_propDebugOn = false;
		public string m_decodedtext;
		public string m_propDebugText = "";
		private int m_propSelectedPartition;

		/// <summary>
		/// Example: "  AB0102CD " trims to "AB0102CD", loses its first two characters to give
		/// "0102CD", then its last two to give "0102". A three-character value "ABC" becomes "C",
		/// because the second cut needs at least two characters left. Shorter input comes back only
		/// trimmed.
		/// </summary>
		private string StripStuff(string val)
		{
			string response = val.Trim();

			if (response.Length >= 2)
				response = response.Substring(2);

			if (response.Length >= 2)
				response = response.Substring(0, response.Length - 2);

			return response;
		}

		public Driver()
			: base("100057", "securitysystem_232_geadvent", "security")
		{
			Connections.Add(new DriverConnection(
				(int)ProxyConnection.SECURITYSYSTEM,
				"Security System",
				2,
				false,
				"SECURITY"));

			Connections.Add(new DriverConnection(
				(int)ControlConnection.RS_232,
				"Serial 232",
				1,
				true,
				"RS_232"));
		}

        protected override System.Windows.Forms.Form OnGetWizardForm() 
		{
			VirtualDriverWizard Form = new VirtualDriverWizard( "Serial Controlled Security Panel" );
			Form.AddPage( new InfoWizardPage( this, "Information" ) );
			return Form;
        }
       
		protected override void OnSaveConfigData(XmlWriter writer)
		{
			base.OnSaveConfigData(writer);
		}

		public override void OnDataFromDriver(string xml)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(xml);
			// The "//" path matches the first element of that name anywhere in the document, and
			// each element is checked on its own, so one message can carry several values.
			XmlNode node = doc.SelectSingleNode("//numzones");
			if (node != null)
			{
				// int.Parse throws FormatException on non-numeric text; on success the NumZones
				// setter raises Event.NumZones.
				NumZones = int.Parse(node.InnerXml);
			}

			node = doc.SelectSingleNode("//numfobs");
			if (node != null)
			{
				NumFobs = int.Parse(node.InnerXml);
			}

			node = doc.SelectSingleNode("//datain");
			if (node != null)
			{
				DebugText = node.InnerXml;
			}

			node = doc.SelectSingleNode("//recverror");
			if (node != null)
			{
				if (OnEvent != null)
					OnEvent(Event.RecvError, node.InnerXml);
			}

			node = doc.SelectSingleNode("//text");
			if (node != null)
			{
				if (OnEvent != null)
					OnEvent(Event.Display, node.InnerXml);
			}

			node = doc.SelectSingleNode("//serialdebug");
			// The debug flag is updated only when at least one handler is attached to OnEvent.
			if (node != null && OnEvent != null)
			{
				// Only the exact text "1" turns the flag on; "0", empty or any other text turns it
				// off.
				if (node.InnerXml == "1")
					m_propDebugOn = true;
				else
					m_propDebugOn = false;

				OnEvent(Event.SerialDebug, node.InnerXml);
			}
		}

		public override Control PropertiesControl
		{
			get
			{
				// A new control is built on every read of this property.
				return new PropertiesControl(this);
			}
		}

		public void GetProperties()
		{
			DriverCommand command = new DriverCommand("GET_PROPERTIES");
			base.DataToDriver(command.Data);
		}
	}
}
