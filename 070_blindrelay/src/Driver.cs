/*
 * Configures a blind driven by one or two relays: it holds the pulse, delay and stop settings,
 * saves and restores them as XML, and gives the setup wizard and properties page their
 * connections. The constructor registers a default blind connection and two relay connections.
 * Saving rebuilds that connection list from NumRelays before it writes the settings. The Prop*
 * properties do not touch the local fields. Each one sends a GET or SET command to the running
 * driver and reads any reply through GetRetValueFromXml.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using Quasario.Common.Driver;
using Quasario.Common.Driver.WizardPages;

namespace blind_relay
{
	public class Driver : ProtocolBase
	{
		bool m_CanStop;
		/// <summary>
		/// Defaults to two relays, which matches the separate up and down relay connections the
		/// constructor adds.
		/// </summary>
		byte m_NumRelays = 2;
		byte m_PulseType = 1;
		Int16 m_PulseTime = 1000;
		Int16 m_StopPulse = 250;
		Int16 m_DelayUp = 30;
		Int16 m_DelayDown = 30;

		/// <summary>
		/// The default connections are replaced at save time once NumRelays is known, so they only
		/// hold until the first save.
		/// </summary>
		public Driver() : base("100016","blind_relay","blind")
		{
			Connections.Add(new DriverConnection(5001,"Blinds",2,false,"BLIND"));
			Connections.Add(new DriverConnection(1,"Relay up",1,true,"RELAY"));
			Connections.Add(new DriverConnection(2,"Relay down",1,true,"RELAY"));
		}

		/// <summary>
		/// Builds a new two-page wizard (information, then additional options) on every call,
		/// passing this driver to each page.
		/// </summary>
		protected override System.Windows.Forms.Form OnGetWizardForm()
		{

			VirtualDriverWizard wiz = new VirtualDriverWizard("Relay Controlled Blind");
			wiz.AddPage(new InfoWizardPage(this, "Information"));
			wiz.AddPage(new AdditionalOptionsPage(this, "Additional Options"));

			return wiz;
		}

		/// <summary>
		/// Each setting is read only when its element is found, so a missing element keeps the
		/// current value. A value that cannot convert, such as num_relays "300" (too big for a
		/// byte), makes Convert throw before base.OnLoadConfigData runs.
		/// </summary>
		protected override void OnLoadConfigData(XmlNode node)
		{
			// A path starting with "//" searches the whole document that holds node, so the first
			// matching element anywhere is used.
			if(node.SelectSingleNode("//num_relays") != null)
				NumRelays = Convert.ToByte(node.SelectSingleNode("//num_relays").InnerText);
			if(node.SelectSingleNode("//pulse_type") != null)
				PulseType = Convert.ToByte(node.SelectSingleNode("//pulse_type").InnerText);
			if(node.SelectSingleNode("//pulse_time") != null)
				PulseTime = Convert.ToInt16(node.SelectSingleNode("//pulse_time").InnerText);
			if(node.SelectSingleNode("//stop_pulse") != null)
				StopPulse = Convert.ToInt16(node.SelectSingleNode("//stop_pulse").InnerText);
			if(node.SelectSingleNode("delay_up") != null)
				DelayUp = Convert.ToInt16(node.SelectSingleNode("//delay_up").InnerText);
			if(node.SelectSingleNode("delay_down") != null)
				DelayDown = Convert.ToInt16(node.SelectSingleNode("delay_down").InnerText);
			if(node.SelectSingleNode("can_stop") != null)
				CanStop = Convert.ToBoolean(node.SelectSingleNode("//can_stop").InnerText);

			base.OnLoadConfigData(node);
		}

		/// <summary>
		/// The relay connections must be rebuilt before base.OnSaveConfigData so that the saved
		/// connection list matches NumRelays.
		/// </summary>
		protected override void OnSaveConfigData(XmlWriter writer)
		{
			// Clearing first stops connections from earlier saves or the constructor from piling
			// up.
			Connections.Clear();

			DriverConnection connBlind = new DriverConnection(Convert.ToInt32(ProxyConnection.BLIND), "Blinds", 2, false, "Blinds");
			connBlind.AddClass("BLIND");
			base.Connections.Add(connBlind);

			// Any NumRelays other than 1 or 2 falls through both branches, so only the blind
			// connection is saved.
			if(NumRelays == 2) // if there are 2 relays
			{
				DriverConnection connRelayUp = new DriverConnection(Convert.ToInt32(ControlConnection2.RELAY_UP), "Relay up", 1, true, "Relay Up");
				connRelayUp.AddClass("RELAY");
				base.Connections.Add(connRelayUp);
				DriverConnection connRelayDown = new DriverConnection(Convert.ToInt32(ControlConnection2.RELAY_DOWN), "Relay down", 1, true, "Relay Down");
				connRelayDown.AddClass("RELAY");
				base.Connections.Add(connRelayDown);
			}
			else if (NumRelays == 1) // if there is 1 relay
			{
				DriverConnection connRelayUp = new DriverConnection(Convert.ToInt32(ControlConnection1.RELAY), "Relay", 1, true, "Relay");
				connRelayUp.AddClass("RELAY");
				base.Connections.Add(connRelayUp);
			}

			// Removing the stored entries before writing them out keeps each setting from being
			// written twice.
			RemoveConfig("num_relays");
			RemoveConfig("pulse_type");
			RemoveConfig("pulse_time");
			RemoveConfig("stop_pulse");
			RemoveConfig("delay_up");
			RemoveConfig("delay_down");
			RemoveConfig("can_stop");

			writer.WriteElementString("num_relays", NumRelays.ToString());
			writer.WriteElementString("pulse_type", PulseType.ToString());
			writer.WriteElementString("pulse_time", PulseTime.ToString());
			writer.WriteElementString("stop_pulse", StopPulse.ToString());
			writer.WriteElementString("delay_up", DelayUp.ToString());
			writer.WriteElementString("delay_down", DelayDown.ToString());
			// bool.ToString writes "True" or "False", which Convert.ToBoolean accepts again on
			// load.
			writer.WriteElementString("can_stop", CanStop.ToString());

			base.OnSaveConfigData(writer);
		}

		public override void OnDataFromDriver(string xml)
		{
		}

		/// <summary>
		/// Each read builds a new PropertiesControl bound to this driver, so callers that need one
		/// instance should keep it.
		/// </summary>
		public override Control PropertiesControl
		{
			get
			{
				return (Control)new PropertiesControl(this);
			}
		}
		
		#region Public stuff related to config data

		public byte NumRelays
		{
			get { return m_NumRelays; }
			set { m_NumRelays = value; }
		}
		
		public byte PulseType
		{
			get { return m_PulseType; }
			set { m_PulseType = value; }
		}

		public Int16 PulseTime
		{
			get { return m_PulseTime; }
			set { m_PulseTime = value; }
		}

		public Int16 StopPulse
		{
			get { return m_StopPulse; }
			set { m_StopPulse = value; }
		}
		
		public Int16 DelayUp
		{
			get { return m_DelayUp; }
			set { m_DelayUp = value; }
		}

		public Int16 DelayDown
		{
			get { return m_DelayDown; }
			set { m_DelayDown = value; }
		}

		public bool CanStop
		{
			get { return m_CanStop; }
			set { m_CanStop = value; }
		}

		#endregion

		#region Properties page

		/// <summary>
		/// Parses a driver reply and returns the inner text of its first child node, or "" when the
		/// document has none. LoadXml throws on an empty or malformed reply, so a failed GET
		/// surfaces as an exception here.
		/// </summary>
		public string GetRetValueFromXml(string xml)
		{
			XmlDocument db = new XmlDocument();
			db.LoadXml(xml);

			string ret = "";

			XmlNode n = db.FirstChild;

			if(n != null)
				ret = n.InnerText;

			return ret;
		}
		
		/// <summary>
		/// GET commands go through DataToDriverEx because they need the reply. SET commands go
		/// through DataToDriver and ignore any reply.
		/// </summary>
		public string PropNumRelays
		{
			get
			{
				DriverCommand command = new DriverCommand(0, "GET_NUM_RELAYS", "", true);
				string retstr = DataToDriverEx(command.Data);
				return GetRetValueFromXml(retstr);
			}
			set
			{
				DriverCommand command = new DriverCommand(0, "SET_NUM_RELAYS", "", true);
				// The count is passed as the caller's string with no check, so the driver receives
				// it as given.
				command.AddStaticParameter("NUM_RELAYS", "INTEGER", value);
				DataToDriver(command.Data);
			}
		}

		/// <summary>
		/// Pulse type is encoded as "1" for true and "0" for false. Any other reply, including "",
		/// reads as false.
		/// </summary>
		public bool PropPulseTypeDual
		{
			get
			{
				DriverCommand command = new DriverCommand(0, "GET_PULSE_TYPE_DUAL", "", true);
				string retstr = DataToDriverEx(command.Data);
				string ret = GetRetValueFromXml(retstr);

				if(ret == "1")
					return true;

				return false;
			}
			set
			{
				DriverCommand command = new DriverCommand(0, "SET_PULSE_TYPE_DUAL", "", true);
				command.AddStaticParameter("PULSE_TYPE_DUAL", "INTEGER", value == true ? "1" : "0");
				DataToDriver(command.Data);
			}
		}

		/// <summary>
		/// Returns the raw reply text. Callers must parse it themselves and handle "".
		/// </summary>
		public string PropPulseLengthDual
		{
			get
			{
				DriverCommand command = new DriverCommand(0, "GET_PULSE_LENGTH_DUAL", "", true);
				string retstr = DataToDriverEx(command.Data);
				return GetRetValueFromXml(retstr);
			}
			set
			{
				DriverCommand command = new DriverCommand(0, "SET_PULSE_LENGTH_DUAL", "", true);
				command.AddStaticParameter("PULSE_LENGTH_DUAL", "INTEGER", value);
				DataToDriver(command.Data);
			}
		}

		/// <summary>
		/// Uses the same "1"/"0" encoding as PropPulseTypeDual, but for the single-relay setting.
		/// </summary>
		public bool PropPulseTypeSingle
		{
			get
			{
				DriverCommand command = new DriverCommand(0, "GET_PULSE_TYPE_SINGLE", "", true);
				string retstr = DataToDriverEx(command.Data);
				string ret = GetRetValueFromXml(retstr);

				if(ret == "1")
					return true;

				return false;
			}
			set
			{
				DriverCommand command = new DriverCommand(0, "SET_PULSE_TYPE_SINGLE", "", true);
				command.AddStaticParameter("PULSE_TYPE_SINGLE", "INTEGER", value == true ? "1" : "0");
				DataToDriver(command.Data);
			}
		}

		public string PropPulseLengthSingle
		{
			get
			{
				DriverCommand command = new DriverCommand(0, "GET_PULSE_LENGTH_SINGLE", "", true);
				string retstr = DataToDriverEx(command.Data);
				return GetRetValueFromXml(retstr);
			}
			set
			{
				DriverCommand command = new DriverCommand(0, "SET_PULSE_LENGTH_SINGLE", "", true);
				command.AddStaticParameter("PULSE_LENGTH_SINGLE", "INTEGER", value);
				DataToDriver(command.Data);
			}
		}

		/// <summary>
		/// The stop pulse is a separate driver setting from the local StopPulse field, and nothing
		/// here syncs the two.
		/// </summary>
		public string PropStopPulseTime
		{
			get
			{
				DriverCommand command = new DriverCommand(0, "GET_STOP_PULSE", "", true);
				string retstr = DataToDriverEx(command.Data);
				return GetRetValueFromXml(retstr);
			}
			set
			{
				DriverCommand command = new DriverCommand(0, "SET_STOP_PULSE", "", true);
				command.AddStaticParameter("STOP_PULSE", "INTEGER", value);
				DataToDriver(command.Data);
			}
		}

		/// <summary>
		/// Sends and returns the value as text, just like PropDelayDown.
		/// </summary>
		public string PropDelayUp
		{
			get
			{
				DriverCommand command = new DriverCommand(0, "GET_UP_DELAY", "", true);
				string retstr = DataToDriverEx(command.Data);
				return GetRetValueFromXml(retstr);
			}
			set
			{
				DriverCommand command = new DriverCommand(0, "SET_UP_DELAY", "", true);
				command.AddStaticParameter("UP_DELAY", "INTEGER", value);
				DataToDriver(command.Data);
			}
		}

		public string PropDelayDown
		{
			get
			{
				DriverCommand command = new DriverCommand(0, "GET_DOWN_DELAY", "", true);
				string retstr = DataToDriverEx(command.Data);
				return GetRetValueFromXml(retstr);
			}
			set
			{
				DriverCommand command = new DriverCommand(0, "SET_DOWN_DELAY", "", true);
				command.AddStaticParameter("DOWN_DELAY", "INTEGER", value);
				DataToDriver(command.Data);
			}
		}

		/// <summary>
		/// Unlike the pulse type flags, this flag is sent and compared as lowercase "true"/"false".
		/// A reply of "True" or "1" therefore reads as false.
		/// </summary>
		public bool PropCanStop
		{
			get
			{
				DriverCommand command = new DriverCommand(0, "GET_CAN_STOP", "", true);
				string retstr = DataToDriverEx(command.Data);
				string ret = GetRetValueFromXml(retstr);

				if(ret == "true")
					return true;

				return false;
			}
			set
			{
				DriverCommand command = new DriverCommand(0, "SET_CAN_STOP", "", true);
				// The text "true" or "false" is sent even though the parameter is declared as
				// INTEGER.
				command.AddStaticParameter("CAN_STOP", "INTEGER", value == true ? "true" : "false");
				DataToDriver(command.Data);
			}
		}

		#endregion
	}
}
