/*
 * Relays messages between a camera driver and its configuration and command screens. Incoming XML
 * goes to OnDataFromDriver, which looks up each known tag anywhere in the document and re-raises
 * its text through OnEvent for whatever control has subscribed. Outgoing requests are built as
 * DriverCommand objects, with or without named parameters, and their Data is passed to
 * base.DataToDriver. The two screens are created with a reference to this driver, so they can call
 * its send methods and listen on OnEvent.
 */
using System.Windows.Forms;
using System.Xml;
using Quasario.Common;
using Quasario.Common.Driver;


namespace camera_ip_http
{
	public class Driver : Quasario.Common.Driver.ProtocolBase
	{
		public string DebugText
		{
			get{ return m_propDebugText; }
			set{ if (OnEvent != null) OnEvent(Event.DebugText, m_propDebugText); }
		}
		private bool m_propDebugOn = false;
		// xml fields
		public string m_propDebugText = "";

		public string m_SnapFilename = "";
		public string m_decodedtext;

		public bool m_capturing = false;

		public event EventHandlerEvent OnEvent;

		/// <summary>
		/// The base class receives a type name and then the same name string twice.
		/// </summary>
		public Driver()
			: base("HTTP_IP_CAMERA", "camera_ip_http", "camera_ip_http")
		{
			// A no-op handler is subscribed so that OnEvent is never null while this subscription
			// stays in place, which lets the unguarded invocations below run without a null check.
			this.OnEvent += new EventHandlerEvent(this.EventHandlerDummy);
		}

		protected override System.Windows.Forms.Form OnGetWizardForm()
		{
			return null;
		}
		private void EventHandlerDummy(Event e, string val)
		{
		}

		// data from C4 Director
		public override void OnDataFromDriver(string xml)
		{
			XmlDocument xmlDoc = new XmlDocument();
			// LoadXml throws XmlException on malformed text, and nothing here catches it, so the
			// error reaches the caller.
			xmlDoc.LoadXml(xml);
			XmlNode dataNode;

			// "//" matches the first element with that name at any depth. Each tag is checked
			// independently in this fixed order, so one message with both capture and commands
			// raises CaptureChanged and then CommandList.
			dataNode = xmlDoc.SelectSingleNode("//recverror");
			if (dataNode != null)
			{
				if(OnEvent != null) OnEvent(Event.RecvError, dataNode.InnerXml);
			}

			dataNode = xmlDoc.SelectSingleNode("//datain");
			if (dataNode != null)
			{
				DebugText = dataNode.InnerXml;
				m_propDebugText = dataNode.InnerXml;
				OnEvent(Event.DebugText, m_propDebugText);
			}

			dataNode = xmlDoc.SelectSingleNode("//new_snap");
			if (dataNode != null)
			{
				// The filename is kept in a public field so it can be read after the event has
				// fired.
				m_SnapFilename = dataNode.InnerXml;
				OnEvent(Event.NewSnap, m_SnapFilename);
			}

			dataNode = xmlDoc.SelectSingleNode("//capture");
			if (dataNode != null)
			{
				OnEvent(Event.CaptureChanged, dataNode.InnerXml);
			}

			dataNode = xmlDoc.SelectSingleNode("//basic_auth");
			if (dataNode != null)
			{
				// OuterXml passes the element with its own tag and children, unlike the InnerXml
				// events above, so the listener parses the content itself.
				OnEvent(Event.BasicAuthChanged, dataNode.OuterXml);
			}

			dataNode = xmlDoc.SelectSingleNode("//host_and_port");
			if (dataNode != null)
			{
				OnEvent(Event.HostPortChanged, dataNode.OuterXml);
			}

			dataNode = xmlDoc.SelectSingleNode("//serialdebug");
			if (dataNode != null)
			{
				if (OnEvent != null)
				{
					// Only the exact text "1" turns this flag on; "true" or " 1" leaves it false.
					m_propDebugOn = (dataNode.InnerXml == "1") ? true : false;
					OnEvent(Event.SerialDebug, dataNode.InnerXml);
				}
			}

			dataNode = xmlDoc.SelectSingleNode("//commands");
			if (dataNode != null)
			{
				// dispatch event with results
				if (OnEvent != null) OnEvent(Event.CommandList, dataNode.OuterXml);
			}
		}

		// data from driver controls to C4 Director
		public void GetProperties()
		{
			// Three queries are sent back to back with nothing returned here. Any replies arrive
			// later through OnDataFromDriver.
			DriverCommand command = new DriverCommand(0, "CURRENT_SETTINGS", "", false);
			base.DataToDriver(command.Data);

            command = new DriverCommand(0, "GET_HOST_INFO", "", false);
            base.DataToDriver(command.Data);

            command = new DriverCommand(0, "GET_BASIC_AUTH", "", false);
            base.DataToDriver(command.Data);
        }

        public void SendBasicAuth(string Username, string Password)
        {
            DriverCommand command = new DriverCommand(0, "SET_BASIC_AUTH", "", true);
            // Values are sent as given, with no validation, so an empty or non-numeric Port is
            // passed on unchanged.
            command.AddStaticParameter("Username", "STRING", Username);
            command.AddStaticParameter("Password", "STRING", Password);
            base.DataToDriver(command.Data);
        }

        public void SendNoBasicAuth()
        {
            DriverCommand command = new DriverCommand(0, "NO_BASIC_AUTH", "", true);
            base.DataToDriver(command.Data);
        }

        public void SendHostPort(string Hostname, string Port)
        {
            DriverCommand command = new DriverCommand(0, "SET_HOST_AND_PORT", "", true);
            command.AddStaticParameter("Hostname", "STRING", Hostname);
            command.AddStaticParameter("Port", "STRING", Port);
            base.DataToDriver(command.Data);
        }

        public void SendURL(string URL, string RefreshMinutes)
        {
            DriverCommand command = new DriverCommand(0, "SET_URL", "", true);
            command.AddStaticParameter("URL", "STRING", URL);
            // The refresh value goes under the REFRESH name as a string, with no check on its unit
            // or range.
            command.AddStaticParameter("REFRESH", "STRING", RefreshMinutes);
            base.DataToDriver(command.Data);
        }

        public void CaptureOn()
		{
			// Parameterless commands use the single-name constructor. This method and the ones
			// below each send one fixed command name and change no local state, so m_capturing is
			// not updated here.
			DriverCommand command = new DriverCommand("CAPTURE_ON");
			base.DataToDriver(command.Data);
		}
		public void CaptureOff()
		{
			DriverCommand command = new DriverCommand("CAPTURE_OFF");
			base.DataToDriver(command.Data);
		}

		public void TiltUp()
		{
			DriverCommand command = new DriverCommand("TILT_UP");
			base.DataToDriver(command.Data);
		}
		public void TiltDown()
		{
			DriverCommand command = new DriverCommand("TILT_DOWN");
			base.DataToDriver(command.Data);
		}
		public void TiltScan()
		{
			DriverCommand command = new DriverCommand("TILT_SCAN");
			base.DataToDriver(command.Data);
		}
		public void PanLeft()
		{
			DriverCommand command = new DriverCommand("PAN_LEFT");
			base.DataToDriver(command.Data);
		}
		public void PanRight()
		{
			DriverCommand command = new DriverCommand("PAN_RIGHT");
			base.DataToDriver(command.Data);
		}
		public void PanScan()
		{
			DriverCommand command = new DriverCommand("PAN_SCAN");
			base.DataToDriver(command.Data);
		}

		public void ZoomIn()
		{
			DriverCommand command = new DriverCommand("ZOOM_IN");
			base.DataToDriver(command.Data);
		}
		public void ZoomOut()
		{
			DriverCommand command = new DriverCommand("ZOOM_OUT");
			base.DataToDriver(command.Data);
		}

		public void FocusNear()
		{
			DriverCommand command = new DriverCommand("FOCUS_NEAR");
			base.DataToDriver(command.Data);
		}
		public void FocusNearX2()
		{
			DriverCommand command = new DriverCommand("FOCUS_NEAR_X2");
			base.DataToDriver(command.Data);
		}
		public void FocusAuto()
		{
			DriverCommand command = new DriverCommand("FOCUS_AUTO");
			base.DataToDriver(command.Data);
		}
		public void FocusFar()
		{
			DriverCommand command = new DriverCommand("FOCUS_FAR");
			base.DataToDriver(command.Data);
		}
		public void FocusFarX2()
		{
			DriverCommand command = new DriverCommand("FOCUS_FAR_X2");
			base.DataToDriver(command.Data);
		}

		public void HomePosition()
		{
			DriverCommand command = new DriverCommand("HOME_POSITION");
			base.DataToDriver(command.Data);
		}

		public void GotoPreset(string Preset)
		{
			DriverCommand command = new DriverCommand(0, "PRESET", "", true);
			// The preset is declared as INTEGER but is passed as a string without parsing, so any
			// conversion happens on the receiving side.
			command.AddStaticParameter("Preset", "INTEGER", Preset);
			base.DataToDriver(command.Data);
		}
		public override System.Windows.Forms.Control PropertiesControl
		{
			get
			{
				// Each get creates a new control bound to this driver, so repeated reads never
				// return the same instance.
				return new PropertiesControl(this);
			}
		}
		public override System.Windows.Forms.Control CommandsControl
		{
			get
			{
				return new CommandsControl(this);
			}
		}
		public override System.Windows.Forms.Control ControlControl
		{
			get
			{
				// Like OnGetWizardForm, this returns null, so the driver supplies no control of
				// this kind.
				return null;
			}
		}
	}
}
