/*
 * Designer-side agent for a hospitality driver. It turns room, endpoint, welcome-template, screen
 * saver and multi-suite requests into DriverCommand messages, parses the XML replies, and creates
 * the UI controls the designer asks for. The endpoint and welcome template are cached in fields:
 * their getters fill them lazily, and OnDataFromDriver notifications refresh them and raise the
 * matching change events. The multi-suite setting is instead queried from the driver on each
 * HasControl or CreateControl call. Screen saver delays are read in Initialize with a flag set, so
 * the property setters do not send them back.
 */
using System;
using System.Windows.Forms;
using System.Xml;

using Quasario.Common.Driver;
using Quasario.Common.Driver.Collections;
using Quasario.Designer.Interfaces;
using Quasario.Common;

namespace elsaren
{
	/// <summary>
	/// Snapshot filled by GetRoomState; missing elements leave "", false or 0.
	/// </summary>
	public class RoomState
	{
		public bool CheckedIn;
		public string Building;
		public string Room;
		public string CustomerName;
		public string WelcomeMessage;
		public int ProjectVersion;
	}

	public class Agent : Quasario.Common.Driver.AgentBase
	{
		public event ServiceEndpointChangedEventHandler ServiceEndpointChanged;
		public event WelcomeTemplateChangedEventHandler WelcomeTemplateChanged;
		public event MultiSuiteProjectChangedEventHandler MultiSuiteProjectChanged;
		public event OutsideTemperatureChangedEventHandler OutsideTemperatureChanged;

		private static readonly IConfiguredLogger log = C4SystemHelper.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Null means the endpoint is not fetched yet or the driver has none. Because
		/// GetServiceEndpoint re-queries whenever this is null, an absent endpoint is requested on
		/// every call.
		/// </summary>
		private Uri m_endpointUri = null;
		/// <summary>
		/// Null means not yet fetched. The parser returns "" rather than null, so even an empty
		/// template is cached after the first fetch.
		/// </summary>
		private string m_welcomeTemplate = null;
		/// <summary>
		/// Updated only by multi_suite_changed notifications; GetMultiSuiteProject asks the driver
		/// instead of reading this field.
		/// </summary>
		private bool m_multiSuiteProject = false;

		// Variables that need to be retrieved from the navigator
		private bool m_GettingFromDevice = false;
		/// <summary>
		/// -1 until Initialize reads the real value from the device.
		/// </summary>
		private int m_OnscreenScreenSaverDelay = -1;
		private int m_SevenInchScreenSaverDelay = -1;


		public Agent() : base("121", "Hospitality", "elsaren")
		{
			m_OnscreenScreenSaverDelay = -1;
			m_SevenInchScreenSaverDelay = -1;
			m_GettingFromDevice = false;
		}

		public override void Initialize()
		{
			base.Initialize();
			// While this flag is true, the property setters store the values read from the device
			// without sending SET_NAV_SCREENSAVER_DELAY back.
			m_GettingFromDevice = true;
			OnscreenScreenSaverDelay = GetNavigatorScreenSaverDelay(NavigatorType.OnScreen);
			SevenInchScreenSaverDelay = GetNavigatorScreenSaverDelay(NavigatorType.SevenInch);
			m_GettingFromDevice = false;
		}

		public override string SmallImage
		{
			get { return "devices_sm\\c4.gif"; }
		}

		public override string LargeImage
		{
			get { return "devices_sm\\c4.gif"; }
		}

		public override DriverEventList GetEvents()
		{
			// No events for this agent
			return new DriverEventList();
		}

		public override bool HasControl(DriverControlType controlType)
		{
			switch (controlType)
			{
				case DriverControlType.AgentView:
					return true;
				case DriverControlType.AgentNavigation:
					return true;
				case DriverControlType.Commands:
					// Each multi-suite check is a synchronous round trip to the driver. While it
					// is on, commands, events, conditionals and loops are reported as unavailable.
					return !GetMultiSuiteProject();
				case DriverControlType.Events:
					return !GetMultiSuiteProject();
				case DriverControlType.Conditionals:
					return !GetMultiSuiteProject();
				case DriverControlType.Loops:
					return !GetMultiSuiteProject();
			}
			return false;
		}

		public override Control CreateControl(DriverControlType controlType)
		{
			switch (controlType)
			{
				case DriverControlType.AgentView:
					return new ViewControl(this);
				case DriverControlType.AgentNavigation:
					return new NavigationControl(this);
				case DriverControlType.Commands:
					// Returns null in multi-suite mode; the events control is created regardless
					// of that setting.
					return GetMultiSuiteProject() ? null : new CommandsControl(this);
				case DriverControlType.Events:
					return new EventsControl(this);
				case DriverControlType.Conditionals:
					return GetMultiSuiteProject() ? null : new ConditionalsControl(CodeItemType.If);
				case DriverControlType.Loops:
					return GetMultiSuiteProject() ? null : new ConditionalsControl(CodeItemType.While);
			}
			return null;
		}

		public override void OnDataFromDriver(string xml)
		{
			if (!String.IsNullOrEmpty(xml))
			{
				try
				{
					XmlDocument xmlDoc = new XmlDocument();
					xmlDoc.LoadXml(xml);

					// The root element's name selects the update kind; unrecognised names are
					// ignored.
					string updateType = xmlDoc.FirstChild.Name;
					if (updateType == "service_endpoint_changed")
					{
						m_endpointUri = ParseEndpointXml(xmlDoc);
						if (ServiceEndpointChanged != null)
						{
							ServiceEndpointChanged(m_endpointUri);
						}
					}
					else if (updateType == "welcome_template_changed")
					{
						m_welcomeTemplate = ParseWelcomeTemplateXml(xmlDoc);
						if (WelcomeTemplateChanged != null)
						{
							WelcomeTemplateChanged(m_welcomeTemplate);
						}
					}
					else if (updateType == "multi_suite_changed")
					{
						m_multiSuiteProject = ParseMultiSuiteProject(xmlDoc);
						if (MultiSuiteProjectChanged != null)
						{
							MultiSuiteProjectChanged(m_multiSuiteProject);
						}
					}
					else if (updateType == "outside_temperature")
					{
						// The temperature is passed on as the document's raw text, unparsed.
						string value = xmlDoc.InnerText;
						if (OutsideTemperatureChanged != null)
						{
							OutsideTemperatureChanged(value);
						}
					}
				}
				catch (Exception ex)
				{
					// Malformed XML or a failing handler is logged here, so no exception reaches
					// the caller.
					log.Error("Error parsing DataFromDriver", ex);
				}
			}
		}

		// Surface the Hospitality driver commands
		public void CheckIn(string room, string customer)
		{
			// These commands are one-way: DataToDriver sends them and no reply is read.
			DriverCommand command = new DriverCommand("CHECK_IN");
			command.AddStaticParameter("room", "STRING", room);
			command.AddStaticParameter("customer_name", "STRING", customer);
			DataToDriver(command.Data);
		}
		public void CheckOut(string room)
		{
			DriverCommand command = new DriverCommand("CHECK_OUT");
			command.AddStaticParameter("room", "STRING", room);
			DataToDriver(command.Data);
		}
		public void Reprovision(string room, string customer)
		{
			DriverCommand command = new DriverCommand("REPROVISION");
			command.AddStaticParameter("room", "STRING", room);
			command.AddStaticParameter("customer_name", "STRING", customer);
			DataToDriver(command.Data);
		}

		public AgentService.RoomEvent[] GetRoomEvents()
		{
			// Starts as an empty array, so callers get an empty array rather than null when there
			// is no endpoint or the call fails.
			AgentService.RoomEvent[] events = new AgentService.RoomEvent[0];

			Uri endpoint = GetServiceEndpoint();
			if (endpoint != null)
			{
				try
				{
					AgentService.HospitalityAgent service = new AgentService.HospitalityAgent();
					service.Url = endpoint.AbsoluteUri;
					events = service.GetRoomEvents();
				}
				catch (System.Web.Services.Protocols.SoapException ex)
				{
					log.Error("Error making web service call", ex);
					// A SOAP fault shows the service's own message; any other failure, such as a
					// network error, shows a generic hint to check the address.
					MessageBox.Show(string.Format("The Hospitality Web Service experienced the following error:\n{0}", ex.Message), "Hospitality Web Service", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				catch (Exception ex)
				{
					log.Error("Get Room Events web service call failed: ", ex);
					MessageBox.Show("Unable to communicate with the Hospitality Web Service\n\nCheck the Hospitality Agent Service address.", "Hospitality Web Service", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}

			return events;
		}

		public RoomState GetRoomState()
		{
			RoomState state = new RoomState();

			DriverCommand command = new DriverCommand("GET_ROOM_STATE");
			string xml = DataToDriverEx(command.Data);
			XmlDocument xmlDoc = new XmlDocument();
			// Unlike the other getters, this load is unguarded, so a non-XML reply throws to the
			// caller.
			xmlDoc.LoadXml(xml);

			XmlNode checkedInNode = xmlDoc.SelectSingleNode("//checked_in");
			XmlNode buildingNode = xmlDoc.SelectSingleNode("//building");
			XmlNode roomNode = xmlDoc.SelectSingleNode("//room");
			XmlNode customerNode = xmlDoc.SelectSingleNode("//customer_name");
			XmlNode messageNode = xmlDoc.SelectSingleNode("//welcome_message");
			XmlNode versionNode = xmlDoc.SelectSingleNode("//project_version");

			string checkedInValue = checkedInNode != null ? checkedInNode.InnerText : "";
			// Only the exact text "True" counts; "true" or "1" gives false.
			state.CheckedIn = checkedInValue == "True" ? true : false;
			state.Building = buildingNode != null ? buildingNode.InnerText : "";
			state.Room = roomNode != null ? roomNode.InnerText : "";
			state.CustomerName = customerNode != null ? customerNode.InnerText : "";
			state.WelcomeMessage = messageNode != null ? messageNode.InnerText : "";
			// Int32.Parse throws if the version text is not a number.
			state.ProjectVersion = versionNode != null ? Int32.Parse(versionNode.InnerText) : 0;

			return state;
		}

		public Uri GetServiceEndpoint()
		{
			if (m_endpointUri == null)
			{
				DriverCommand command = new DriverCommand("GET_SERVICE_ENDPOINT");
				string xml = DataToDriverEx(command.Data);
				XmlDocument xmlDoc = new XmlDocument();
				try
				{
					xmlDoc.LoadXml(xml);
				}
				catch (XmlException ex)
				{
					log.Error("Error getting service endpoint from director", ex);
				}
				// If the reply was not XML, the empty document parses to null, so the next call
				// asks the driver again.
				m_endpointUri = ParseEndpointXml(xmlDoc);
			}
			return m_endpointUri;
		}

		public void SetServiceEndpoint(Uri uri)
		{
			SetServiceEndpoint(uri.AbsoluteUri);
		}

		public void SetServiceEndpoint(string str)
		{
			DriverCommand command = new DriverCommand("SET_SERVICE_ENDPOINT");
			command.AddStaticParameter("endpoint", "STRING", str);
			// The cached endpoint is not changed here; it changes only when the driver sends
			// service_endpoint_changed.
			DataToDriver(command.Data);
		}

		public string GetWelcomeTemplate()
		{
			if (m_welcomeTemplate == null)
			{
				DriverCommand command = new DriverCommand("GET_WELCOME_TEMPLATE");
				string xml = DataToDriverEx(command.Data);
				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.LoadXml(xml);

				m_welcomeTemplate = ParseWelcomeTemplateXml(xmlDoc);
			}

			return m_welcomeTemplate;
		}

		public void SetWelcomeTemplate(string template)
		{
			DriverCommand command = new DriverCommand("SET_WELCOME_TEMPLATE");
			command.AddStaticParameter("template", "STRING", template);
			// As with the endpoint, the cached template changes only on a welcome_template_changed
			// notification.
			DataToDriver(command.Data);
		}

		/// <summary>
		/// A missing or empty endpoint element gives null, and a string that is not a valid URI is
		/// logged and also gives null.
		/// </summary>
		private static Uri ParseEndpointXml(XmlDocument xmlDoc)
		{
			Uri uri = null;
			try
			{
				XmlNode activeNode = xmlDoc.SelectSingleNode("//endpoint");
				string uriString = activeNode != null ? activeNode.InnerText : "";
				if (uriString.Length > 0)
				{
					uri = new Uri(uriString);
				}
			}
			catch (Exception ex)
			{
				log.Error("Error getting service endpoint from director", ex);
			}

			return uri;
		}

		private string ParseWelcomeTemplateXml(XmlDocument xmlDoc)
		{
			string template = "";
			try
			{
				XmlNode templateNode = xmlDoc.SelectSingleNode("//template");
				template = templateNode != null ? templateNode.InnerText : "";
			}
			catch (Exception ex)
			{
				log.Error("Error getting welcome template from director", ex);
			}

			return template;
		}

		private bool ParseMultiSuiteProject(XmlDocument xmlDoc)
		{
			bool enabled = false;
			try
			{
				XmlNode node = xmlDoc.SelectSingleNode("//enabled");
				string value = node != null ? node.InnerText : "";
				// Pairs with SetMultiSuiteProject, whose bool.ToString sends "True" or "False".
				enabled = value == "True" ? true : false;
			}
			catch (Exception ex)
			{
				log.Error("Error getting multi-suite project setting from director", ex);
			}

			return enabled;
		}

		/// <summary>
		/// Produces the driver's type parameter for the two navigators; any other value maps to "".
		/// </summary>
		private string GetNavTypeString(NavigatorType type)
		{
			if (type == NavigatorType.OnScreen)
			{
				return "OS";
			}
			else if (type == NavigatorType.SevenInch)
			{
				return "800x480";
			}

			return "";
		}

		// Handle the screen saver delay update
		public int OnscreenScreenSaverDelay
		{
			get
			{
				return m_OnscreenScreenSaverDelay;
			}
			set
			{
				// Sends only on a real change and only outside Initialize. For example, changing
				// 10 to 5 sends delay "5" with type "OS".
				if (m_OnscreenScreenSaverDelay != value)
				{
					m_OnscreenScreenSaverDelay = value;
					if (!m_GettingFromDevice)
					{
						SetNavigatorScreenSaverDelay(m_OnscreenScreenSaverDelay, NavigatorType.OnScreen);
					}
				}
			}
		}

		public int SevenInchScreenSaverDelay
		{
			get
			{
				return m_SevenInchScreenSaverDelay;
			}
			set
			{
				if (m_SevenInchScreenSaverDelay != value)
				{
					m_SevenInchScreenSaverDelay = value;
					if (!m_GettingFromDevice)
					{
						SetNavigatorScreenSaverDelay(m_SevenInchScreenSaverDelay, NavigatorType.SevenInch);
					}
				}
			}
		}

		public void SetNavigatorScreenSaverDelay(int mins, NavigatorType type)
		{
			DriverCommand command = new DriverCommand("SET_NAV_SCREENSAVER_DELAY");
			command.AddStaticParameter("delay", "STRING", mins.ToString());
			command.AddStaticParameter("type", "STRING", GetNavTypeString(type));
			DataToDriver(command.Data);
		}

		public int GetNavigatorScreenSaverDelay(NavigatorType type)
		{
			DriverCommand command = new DriverCommand("GET_NAV_SCREENSAVER_DELAY");
			command.AddStaticParameter("type", "STRING", GetNavTypeString(type));
			string xml = DataToDriverEx(command.Data);
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.LoadXml(xml);

			XmlNode delayNode = xmlDoc.SelectSingleNode("//delay");
			// A missing element gives 0. Non-numeric text also gives 0, because TryParse leaves
			// the out value at 0.
			if (delayNode == null)
			{
				return 0;
			}

			int delay;
			Int32.TryParse(delayNode.InnerText, out delay);

			return delay;
		}

		public void SetMultiSuiteProject(bool enabled)
		{
			DriverCommand command = new DriverCommand("SET_MULTI_SUITE");
			command.AddStaticParameter("enabled", "BOOL", enabled.ToString());
			DataToDriver(command.Data);
		}

		public bool GetMultiSuiteProject()
		{
			DriverCommand command = new DriverCommand("GET_MULTI_SUITE");
			string xml = DataToDriverEx(command.Data);
			XmlDocument xmlDoc = new XmlDocument();
			try
			{
				xmlDoc.LoadXml(xml);
			}
			catch (XmlException ex)
			{
				log.Error("Error getting service endpoint from director", ex);
			}

			// A non-XML reply leaves the document empty, so the result is false.
			return ParseMultiSuiteProject(xmlDoc);
		}

		public string GetOutsideTemperature()
		{
			DriverCommand command = new DriverCommand("GET_OUTSIDE_TEMPERATURE");
			string xml = DataToDriverEx(command.Data);
			XmlDocument xmlDoc = new XmlDocument();
			try
			{
				xmlDoc.LoadXml(xml);
			}
			catch (XmlException ex)
			{
				log.Error("Error getting outside temperature from director", ex);
			}

			// The whole document's text is returned; it is "" if the reply was not XML.
			return xmlDoc.InnerText;
		}
	}
}
