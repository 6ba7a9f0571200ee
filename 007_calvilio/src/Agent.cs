/*
 * Lets a UI plugin talk to its driver and to a SIP proxy over HTTP. Driver requests are built as
 * DriverCommand objects and sent through the base DataToDriverEx, and their XML replies become
 * lists of groups, devices and services. The proxy address comes from the driver in Initialize,
 * and the proxy is reached on port 5080 for ACL, route, domain, user and registration data. Driver
 * notifications arrive in OnDataFromDriver, which raises the matching events and clears the device
 * cache so the Devices property rebuilds it on next use. Until Initialize finds a non-empty
 * sipProxyIP, every proxy call stops early because the address is still the loopback default.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Xml;
using Quasario.Client;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Collections;
using Quasario.Designer.Interfaces;

namespace calvilio
{
	/// <summary>
	/// Notification signatures for the Agent's events; only SipProxyUpdate carries data, a status
	/// text for display.
	/// </summary>
	public delegate void GroupChanged();
	public delegate void AclChanged();
	public delegate void DeviceChanged();
	public delegate void DeviceRemoved();
	public delegate void RouteChanged();
	public delegate void DomainChanged();
	public delegate void SipProxyUpdate(string msg);
	public delegate void ServiceChanged();
	public class Agent : AgentBase
	{
		#region Initialization

        public event GroupChanged OnGroupChanged;
		public event DeviceChanged OnDeviceChanged;
		public event DeviceRemoved OnDeviceRemoved;
		public event RouteChanged OnRouteChanged;
		public event DomainChanged OnDomainChanged;
		public event AclChanged OnAclChanged;
		public event SipProxyUpdate OnSipProxyUpdate;
		public event ServiceChanged OnServiceChanged;

		/// <summary>
		/// Starts as LOOPBACK, and that value means "no proxy known": every Http* and Edit* method
		/// compares against it with string equality and returns before building a URI.
		/// </summary>
		private string m_sipProxyIP = LOOPBACK;
		public const string LOOPBACK = "127.0.0.1";
		public string SipProxyIP
		{
			get { return m_sipProxyIP; }
		}

		/// <summary>
		/// Device cache behind the Devices property; null means "rebuild from the driver on next
		/// read", which is how OnDataFromDriver invalidates it.
		/// </summary>
		public ArrayList m_allDevices;
		
		public Agent() : base("122", "Intercom", "calvilio")
		{
		}

		/// <summary>
		/// Asks the driver for the proxy address; an empty reply, malformed XML (XmlException is
		/// swallowed) or an empty sipProxyIP element all leave m_sipProxyIP at LOOPBACK.
		/// </summary>
		public override void Initialize()
		{
			string sipProxyIPData = GetSipProxyIP();
			if(string.IsNullOrEmpty(sipProxyIPData))
				return;

			XmlDocument xmlDoc = new XmlDocument();
			try
			{
				xmlDoc.LoadXml(sipProxyIPData);
				// The "//" path takes the first sipProxyIP element anywhere in the reply, whatever
				// its parent.
				XmlNode sipProxyNode = xmlDoc.SelectSingleNode("//sipProxyIP");
				if(sipProxyNode != null)
				{
					if(sipProxyNode.InnerText.Length > 0)
						m_sipProxyIP = sipProxyNode.InnerText;
				}
			}
			catch(XmlException)
			{
			}
		}
#endregion

		public override DriverEventList GetEvents()
		{
			return new DriverEventList();
		}

        /// <summary>
        /// Scans one driver notification for known element names anywhere in the document, sets one
        /// flag per category, then raises events in a fixed order: device changed, device removed,
        /// group, route, domain, ACL, service. LoadXml is not guarded here, so malformed input
        /// throws to the caller before any event fires. A payload holding both DeviceAdded and
        /// DeviceRemoved fires OnDeviceChanged and then OnDeviceRemoved.
        /// </summary>
        public override void OnDataFromDriver(string xml)
        {
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.LoadXml(xml);
			
			bool changedDefaultGroup = false, changedDevice = false, removedDevice = false, changedRoute = false, changedDomain = false, changedAcl = false;
			
			// Test to see if our registered device has come online, or has disappeared
			// Causes update to group(s)
			XmlNode node = xmlDoc.SelectSingleNode("//DeviceAdded");
			if(node != null)
			{
				changedDevice = true;
			}
			node = xmlDoc.SelectSingleNode("//DeviceStateChanged");
			if(node != null)
			{
				changedDevice = true;
			}
			node = xmlDoc.SelectSingleNode("//DeviceChanged");
			if(node != null)
			{
				changedDevice = true;
			}
			node = xmlDoc.SelectSingleNode("//DeviceRemoved");
			if(node != null)
			{
				removedDevice = true;
			}
			// Test to see if we need to refresh our local group record(s)
			node = xmlDoc.SelectSingleNode("//GroupAdded");
			if(node != null)
			{
				changedDefaultGroup = true;
			}
			node = xmlDoc.SelectSingleNode("//GroupRemoved");
			if(node != null)
			{
				changedDefaultGroup = true;
			}
			node = xmlDoc.SelectSingleNode("//GroupChanged");
			if(node != null)
			{
				changedDefaultGroup = true;
			}
			// The device cache is cleared inside the handler check, so it is reset only when a
			// subscriber exists; the next Devices read then queries the driver again.
			if(changedDevice && OnDeviceChanged != null)
			{
				m_allDevices = null;
				OnDeviceChanged();
			}
			if(removedDevice && OnDeviceRemoved != null)
			{
				m_allDevices = null;
				OnDeviceRemoved();
			}
			if(changedDefaultGroup && OnGroupChanged != null)
			{
				OnGroupChanged();
			}
			// Only the first devicecommand/command element is read; its text maps by pairs, e.g.
			// "addRoute" or "eraseRoute" sets changedRoute, "addAcl" or "eraseAcl" sets
			// changedAcl.
			node = xmlDoc.SelectSingleNode("//devicecommand/command");
			if(node != null)
			{
				if(node.InnerText == "eraseRoute" || node.InnerText == "addRoute")
					changedRoute = true;
				if(node.InnerText == "eraseConfig" || node.InnerText == "addConfig")
					changedDomain = true;
				if(node.InnerText == "eraseAcl" || node.InnerText == "addAcl")
					changedAcl = true;
			}

			if(changedRoute && OnRouteChanged != null)
				OnRouteChanged();
			if(changedDomain && OnDomainChanged != null)
				OnDomainChanged();
			if(changedAcl && OnAclChanged != null)
				OnAclChanged();

			// ServiceChanged raises its event directly without a flag, after all the other events.
			node = xmlDoc.SelectSingleNode("//ServiceChanged");
			if(node != null)
				if(OnServiceChanged != null)
					OnServiceChanged();
		}

		public override string SmallImage
		{
			get { return @"devices_sm\c4.gif"; }
		}


		public override string LargeImage
		{
			get { return @"devices_sm\c4.gif"; }
		}

		/// <summary>
		/// Reports support for exactly two control types, matching the two cases CreateControl
		/// builds.
		/// </summary>
		public override bool HasControl(DriverControlType controlType)
		{
			switch (controlType)
			{
				case DriverControlType.AgentNavigation:	return true;
				case DriverControlType.AgentView:			return true;
				default:					return false;
			}
		}

		/// <summary>
		/// A navigation control is created fresh on each call and not kept; the view control
		/// replaces m_viewControl, so IsDirty and UpdateGroupData always use the most recently
		/// created view.
		/// </summary>
		public override Control CreateControl(DriverControlType controlType)
		{
			Control ctrl = null;
			switch(controlType)
			{
				case DriverControlType.AgentNavigation:
					ctrl = new NavigationControl(this);
					break;
				case DriverControlType.AgentView:
					m_viewControl = new ViewControl(this);
					return m_viewControl;
				default:
					ctrl = null;
					break;
			}
			return ctrl;
		}
		private ViewControl m_viewControl;

		/// <summary>
		/// Depends on CreateControl(AgentView) having run first, since m_viewControl starts null.
		/// </summary>
		public bool IsDirty()
		{
			return m_viewControl.IsDirty();
		}

		/// <summary>
		/// Succeeds only for a non-empty reply whose root element is not named fail:
		/// "&lt;fail/&gt;" gives false, "&lt;ok/&gt;" gives true, an empty reply gives false. The
		/// raw reply is handed back either way.
		/// </summary>
		private bool DataToDriverEx(string data, out string response)
		{
			response = base.DataToDriverEx(data);
			if(!string.IsNullOrEmpty(response))
			{
				XmlDocument doc = AgentBase.CreateDocument(response);
				XmlNode failNode = doc.SelectSingleNode("fail");
				if(failNode == null)
					return true;
			}
			return false;
		}

		/// <summary>
		/// These getters return the raw reply text without the fail check; callers treat null or
		/// empty as "no data".
		/// </summary>
		private string GetSipProxyIP()
		{
			DriverCommand command = new DriverCommand(0, "getSipProxyIP", "");
			return base.DataToDriverEx(command.Data);
		}
		private string GetGroupList()
		{
			DriverCommand command = new DriverCommand(0, "getGroupList", "");
			return base.DataToDriverEx(command.Data);
		}
		private string GetDeviceList()
		{
			DriverCommand command = new DriverCommand(0, "getDeviceList", "");
			return base.DataToDriverEx(command.Data);
		}
		private string GetServiceList()
		{
			DriverCommand command = new DriverCommand(0, "getServiceList", "");
			return base.DataToDriverEx(command.Data);
		}
		/// <summary>
		/// Sends all four fields, so the service record is written as a whole; the result follows
		/// the fail-root rule of the private DataToDriverEx.
		/// </summary>
		public bool EditService(ServiceInfo service)
		{
			DriverCommand command = new DriverCommand(0, "editService", "");
			command.AddStaticParameter("name", "STRING", service.Name);
			command.AddStaticParameter("host", "STRING", service.Host);
			command.AddStaticParameter("username", "STRING", service.Username);
			command.AddStaticParameter("password", "STRING", service.Password);
			string response;
			return DataToDriverEx(command.Data, out response);
		}
		/// <summary>
		/// Identifies the service by name only.
		/// </summary>
		public bool RemoveService(ServiceInfo service)
		{
			DriverCommand command = new DriverCommand(0, "removeService", "");
			command.AddStaticParameter("name", "STRING", service.Name);
			string response;
			return DataToDriverEx(command.Data, out response);
		}

		#region Repro
		/// <summary>
		/// Fetches ACLs from the proxy with a 500 ms timeout and turns each child of the first
		/// repro/acls element into a ReproAcl. ReproAcl.MaxAcls only sets the list's initial
		/// capacity, not a limit. A loopback address or a WebException gives an empty list, with
		/// the reason sent to OnSipProxyUpdate.
		/// </summary>
		public ArrayList HttpGetAclList()
		{
			ArrayList list = new ArrayList(ReproAcl.MaxAcls);
			if(m_sipProxyIP == LOOPBACK)
			{
				OnSipProxyUpdate("No IP for the Sip Proxy- aborting HTTP request.");
				return list;
			}
			Uri uri = new Uri("http://" + m_sipProxyIP + ":5080/acls");
			NetworkCredential credentials = new NetworkCredential("admin", "admin");
			HttpWebRequest request = formHttpRequest(uri, credentials);
			if(request != null)
			{
				HttpWebResponse response;
				try
				{
					OnSipProxyUpdate("Making HTTP Request");
					response = performHttpRequest(request, 500);
				}
				catch (WebException ex)
				{
					OnSipProxyUpdate("HTTP Request Error: " + ex.Message);
					return list;
				}
				OnSipProxyUpdate("HTTP Request Success");
				if(response != null)
				{
					XmlDocument xmlDoc = toXmlResponse(response);
					XmlNode joinedAclNode = xmlDoc.SelectSingleNode("//repro/acls");
					if(joinedAclNode != null)
					{
						foreach(XmlNode node in joinedAclNode.ChildNodes)
						{
							ReproAcl acl = new ReproAcl(node);
							acl.ToString();
							list.Add(acl);
						}
					}
				}
			}
			return list;
		}
		/// <summary>
		/// Same flow as HttpGetAclList, reading children of repro/routes into ReproRoute objects.
		/// </summary>
		public ArrayList HttpGetRouteList()
		{
			ArrayList list = new ArrayList(ReproRoute.MaxRoutes);
			if(m_sipProxyIP == LOOPBACK)
			{
				OnSipProxyUpdate("No IP for the Sip Proxy- aborting HTTP request.");
				return list;
			}
			Uri uri = new Uri("http://" + m_sipProxyIP + ":5080/routes");
			NetworkCredential credentials = new NetworkCredential("admin", "admin");
			HttpWebRequest request = formHttpRequest(uri, credentials);
			if(request != null)
			{
				HttpWebResponse response;
				try
				{
					OnSipProxyUpdate("Making HTTP Request");
					response = performHttpRequest(request, 500);
				}
				catch (WebException ex)
				{
					OnSipProxyUpdate("HTTP Request Error: " + ex.Message);
					return list;
				}
				OnSipProxyUpdate("HTTP Request Success");
				if(response != null)
				{
					XmlDocument xmlDoc = toXmlResponse(response);
					XmlNode routesNode = xmlDoc.SelectSingleNode("//repro/routes");
					if(routesNode != null)
					{
						foreach(XmlNode node in routesNode.ChildNodes)
						{
							ReproRoute route = new ReproRoute(node);
							list.Add(route);
						}
					}
				}
			}
			return list;
		}
		/// <summary>
		/// Same flow against the domains path; each child of repro/domains becomes a ReproConfig.
		/// </summary>
		public ArrayList HttpGetDomainList()
		{
			ArrayList list = new ArrayList(ReproConfig.MaxDomains);
			if(m_sipProxyIP == LOOPBACK)
			{
				OnSipProxyUpdate("No IP for the Sip Proxy- aborting HTTP request.");
				return list;
			}
			Uri uri = new Uri("http://" + m_sipProxyIP + ":5080/domains");
			NetworkCredential credentials = new NetworkCredential("admin", "admin");
			HttpWebRequest request = formHttpRequest(uri, credentials);
			if(request != null)
			{
				HttpWebResponse response;
				try
				{
					OnSipProxyUpdate("Making HTTP Request");
					response = performHttpRequest(request, 500);
				}
				catch (WebException ex)
				{
					OnSipProxyUpdate("HTTP Request Error: " + ex.Message);
					return list;
				}
				OnSipProxyUpdate("HTTP Request Success");
				if(response != null)
				{
					XmlDocument xmlDoc = toXmlResponse(response);
					XmlNode domainsNode = xmlDoc.SelectSingleNode("//repro/domains");
					if(domainsNode != null)
					{
						foreach(XmlNode node in domainsNode.ChildNodes)
						{
							ReproConfig config = new ReproConfig(node);
							list.Add(config);
						}
					}
				}
			}
			return list;
		}
		/// <summary>
		/// Same flow against the users path; each child of repro/users becomes a ReproUser.
		/// </summary>
		public ArrayList HttpGetUserList()
		{
			ArrayList list = new ArrayList(ReproUser.MaxUsers);
			if(m_sipProxyIP == LOOPBACK)
			{
				OnSipProxyUpdate("No IP for the Sip Proxy- aborting HTTP request.");
				return list;
			}
			Uri uri = new Uri("http://" + m_sipProxyIP + ":5080/users");
			NetworkCredential credentials = new NetworkCredential("admin", "admin");
			HttpWebRequest request = formHttpRequest(uri, credentials);
			if(request != null)
			{
				HttpWebResponse response;
				try
				{
					OnSipProxyUpdate("Making HTTP Request");
					response = performHttpRequest(request, 500);
				}
				catch (WebException ex)
				{
					OnSipProxyUpdate("HTTP Request Error: " + ex.Message);
					return list;
				}
				OnSipProxyUpdate("HTTP Request Success");
				if(response != null)
				{
					XmlDocument xmlDoc = toXmlResponse(response);
					XmlNode usersNode = xmlDoc.SelectSingleNode("//repro/users");
					if(usersNode != null)
					{
						foreach(XmlNode node in usersNode.ChildNodes)
						{
							ReproUser user = new ReproUser(node);
							list.Add(user);
						}
					}
				}
			}
			return list;
		}
		public ArrayList HttpGetRegistrationList()
		{
			// 100 is only the starting capacity; more registrations simply grow the list.
			ArrayList list = new ArrayList(100);
			if(m_sipProxyIP == LOOPBACK)
			{
				OnSipProxyUpdate("No IP for the Sip Proxy- aborting HTTP request.");
				return list;
			}
			Uri uri = new Uri("http://" + m_sipProxyIP + ":5080/registrations");
			NetworkCredential credentials = new NetworkCredential("admin", "admin");
			HttpWebRequest request = formHttpRequest(uri, credentials);
			if(request != null)
			{
				HttpWebResponse response;
				try
				{
					OnSipProxyUpdate("Making HTTP Request");
					response = performHttpRequest(request, 500);
				}
				catch (WebException ex)
				{
					OnSipProxyUpdate("HTTP Request Error: " + ex.Message);
					return list;
				}
				OnSipProxyUpdate("HTTP Request Success");
				if(response != null)
				{
					XmlDocument xmlDoc = toXmlResponse(response);
					XmlNode registrationsNode = xmlDoc.SelectSingleNode("//repro/registrations");
					if(registrationsNode != null)
					{
						foreach(XmlNode node in registrationsNode.ChildNodes)
						{
							ReproRegistration registration = new ReproRegistration(node);
							list.Add(registration);
						}
					}
				}
			}
			return list;
		}
		/// <summary>
		/// The method string is used as the HTTP verb, and the route is sent as its ToXml body;
		/// true only when the proxy's repro/route element reads exactly "Success".
		/// </summary>
		public bool EditRoute(ReproRoute route, string method)
		{
			if(m_sipProxyIP == LOOPBACK) 
			{
				OnSipProxyUpdate("No IP for the Sip Proxy- aborting HTTP request.");
				return false;
			}
			Uri uri = new Uri("http://" + m_sipProxyIP + ":5080/routes");
			return performHttpUpdate(uri, method, route.ToXml(), "//repro/route");
		}
		/// <summary>
		/// Domains are posted to the domains path but checked against repro/config in the reply.
		/// </summary>
		public bool EditConfig(ReproConfig domain, string method)
		{
			if(m_sipProxyIP == LOOPBACK) 
			{
				OnSipProxyUpdate("No IP for the Sip Proxy- aborting HTTP request.");
				return false;
			}
			Uri uri = new Uri("http://" + m_sipProxyIP + ":5080/domains");
			return performHttpUpdate(uri, method, domain.ToXml(), "//repro/config");
		}
		/// <summary>
		/// Returns false on the loopback address without sending a status message.
		/// </summary>
		public bool EditAcl(ReproAcl acl, string method)
		{
			if(m_sipProxyIP == LOOPBACK) 
			{
				return false;
			}
			Uri uri = new Uri("http://" + m_sipProxyIP + ":5080/acls");
			return performHttpUpdate(uri, method, acl.ToXml(), "//repro/acl");
		}
		/// <summary>
		/// A null uri yields a null request, which callers test before use; WebRequest.Create
		/// returns an HttpWebRequest for an http URI, so the cast holds.
		/// </summary>
		public static HttpWebRequest formHttpRequest(Uri uri, NetworkCredential credentials)
		{
			HttpWebRequest request = null;
			if(uri != null)
			{
				request = (HttpWebRequest)WebRequest.Create(uri);
				request.Credentials = credentials;
			}
			return request;
		}
		/// <summary>
		/// With a body, the text is sent as UTF-8 and ContentLength is set to its byte count before
		/// the request stream opens, since it cannot change afterwards. Opening the stream connects
		/// to the server and can throw WebException, which is why performHttpUpdate wraps this
		/// call. A null postData sets only the method.
		/// </summary>
		public static HttpWebRequest formHttpRequest(Uri uri, NetworkCredential credentials, string method, string postData, string contentType)
		{
			HttpWebRequest request = formHttpRequest(uri, credentials);
			if(request != null)
			{
				request.Method = method;
				if(postData != null)
				{
					byte[] requestData = Encoding.UTF8.GetBytes(postData);
					request.ContentType = contentType;
					request.ContentLength = requestData.Length;
					Stream requestStream = request.GetRequestStream();
					requestStream.Write(requestData, 0, requestData.Length);
					requestStream.Close();
				}
			}
			return request;
		}
		/// <summary>
		/// HttpWebRequest.Timeout is in milliseconds, so callers passing 500 allow half a second.
		/// GetResponse throws WebException on timeout or on a non-success status, which callers
		/// catch.
		/// </summary>
		public static HttpWebResponse performHttpRequest(HttpWebRequest request, int timeOut)
		{
			request.Timeout = timeOut;
			HttpWebResponse response = (HttpWebResponse)request.GetResponse();
			return response;
		}

		/// <summary>
		/// Reads the whole body as text and parses it; a body that is not XML throws XmlException,
		/// and a null stream gives a null document.
		/// </summary>
		public static XmlDocument toXmlResponse(HttpWebResponse response)
		{
			XmlDocument xmlDoc = null;

			Stream receiveStream = response.GetResponseStream();
			if(receiveStream != null)
			{
				using (StreamReader readStream = new StreamReader(receiveStream))
				{
					string responseStream = readStream.ReadToEnd();
					xmlDoc = new XmlDocument();
					xmlDoc.LoadXml(responseStream);
				}
			}

			return xmlDoc;
		}
		/// <summary>
		/// Sends content with an application/xml type and reports back through OnSipProxyUpdate.
		/// Success needs the node at responseXPath to read exactly "Success"; any other text is
		/// sent as the status and false is returned, while a missing node gives "HTTP Response
		/// Error". Each failure path returns false.
		/// </summary>
		public bool performHttpUpdate(Uri uri, string method, string content, string responseXPath)
		{
			bool success = false;
			NetworkCredential credentials = new NetworkCredential("admin", "admin");
			HttpWebRequest request;
			try
			{
				request = formHttpRequest(uri, credentials, method, content, "application/xml");
			}
			catch (WebException ex)
			{
				OnSipProxyUpdate("HTTP Request Error: " + ex.Message);
				return success;
			}
			if(request != null)
			{
				// The outer catch covers WebException thrown while reading the response.
				try
				{
					HttpWebResponse response;
					try
					{
						OnSipProxyUpdate("Making HTTP Request");
						response = performHttpRequest(request, 500);
					}
					catch (WebException ex)
					{
						OnSipProxyUpdate("HTTP Request Error: " + ex.Message);
						return success;
					}
					if(response != null)
					{
						XmlDocument xmlDoc = toXmlResponse(response);
						if(xmlDoc != null)
						{
							XmlNode node = xmlDoc.SelectSingleNode(responseXPath);
							if(node != null)
							{
								success = (node.InnerText == "Success");
								OnSipProxyUpdate(node.InnerText);
							}
							else
							{
								OnSipProxyUpdate("HTTP Response Error");
							}
						}
					}
				}
				catch (WebException e)
				{
					OnSipProxyUpdate("HTTP Request Error: " + e.Message);
				}

			}
			return success;
		}
		#endregion
		/// <summary>
		/// The timeout is sent as decimal text typed INT; GetPopupTimeout reads it back.
		/// </summary>
		public bool SendPopupTimeout(int timeout)
		{
			DriverCommand command = new DriverCommand(0, "setPopupTimeout", "");
			command.AddStaticParameter("timeout", "INT", timeout.ToString());
			string response;
			return DataToDriverEx(command.Data, out response);
		}
		/// <summary>
		/// Boolean flags become "1"/"0", except excludeFromNav, which is sent as bool.ToString()
		/// ("True"/"False") and read back with Convert.ToBoolean. privacySetting is the inverse of
		/// m_dndMode: with DND on, dndSetting is "1" and privacySetting "0".
		/// </summary>
		public bool SendDeviceSettings(IntercomDevice icd)
		{
			DriverCommand command = new DriverCommand(0, "setDeviceState", "");
			command.AddStaticParameter("idDevice", "INT", icd.m_idDevice.ToString());
			command.AddStaticParameter("speakerVol", "INT", icd.m_speakerVol.ToString());
			command.AddStaticParameter("excludeFromNav", "BOOL", icd.m_excludeFromNav.ToString());
			command.AddStaticParameter("ringtonDoorbell", "INT", icd.m_ringtonDoorbell ? "1" : "0");
			command.AddStaticParameter("privacySetting", "INT", icd.m_dndMode ? "0" : "1");
			command.AddStaticParameter("dndSetting", "INT", icd.m_dndMode ? "1" : "0");
			command.AddStaticParameter("autoAnswer", "INT", icd.m_autoAsnwer ? "1" : "0");
			command.AddStaticParameter("monitorMode", "INT", icd.m_monitorMode ? "1" : "0");
			command.AddStaticParameter("answerWithVideo", "INT", icd.m_videoMode ? "1" : "0");
			string response;
			return DataToDriverEx(command.Data, out response);
		}
		/// <summary>
		/// Items must be boxed ints, since the foreach casts each to int. For ids 5 and 9 the xml
		/// parameter is
		/// &lt;devices&gt;&lt;idDevice&gt;5&lt;/idDevice&gt;&lt;idDevice&gt;9&lt;/idDevice&gt;&lt;/devices&gt;.
		/// A null or empty list still sends the command, just without an xml parameter.
		/// </summary>
		public bool SendDeviceOrder(ArrayList devices)
		{
			DriverCommand command = new DriverCommand(0, "setDeviceOrder", "");
			if(devices != null && devices.Count > 0)
			{
				StringWriter sWriter = new StringWriter();
				XmlTextWriter xWriter = new XmlTextWriter(sWriter);
				xWriter.WriteStartElement("devices");
					foreach(int deviceId in devices)
					{
						xWriter.WriteElementString("idDevice", deviceId.ToString());
					}
				xWriter.WriteEndElement();
				command.AddStaticParameter("xml", "XML", sWriter.ToString());
			}
			string response;
			return DataToDriverEx(command.Data, out response);
		}

		/// <summary>
		/// Writes the group's device ids in the same devices/idDevice layout as SendDeviceOrder; a
		/// group with no devices is sent without the xml parameter.
		/// </summary>
		public bool SendGroupState(IntercomGroup icg)
		{
			DriverCommand command = new DriverCommand(0, "setGroupState", "");
			command.AddStaticParameter("name", "INT", icg.Text);
			command.AddStaticParameter("groupId", "INT", icg.groupId.ToString());
			if(icg.devices != null && icg.devices.Count > 0)
			{
				StringWriter sWriter = new StringWriter();
				XmlTextWriter xWriter = new XmlTextWriter(sWriter);
				xWriter.WriteStartElement("devices");
					foreach(int deviceId in icg.devices)
					{
						xWriter.WriteElementString("idDevice", deviceId.ToString());
					}
				xWriter.WriteEndElement();
				command.AddStaticParameter("xml", "XML", sWriter.ToString());
			}
			string response;
			return DataToDriverEx(command.Data, out response);
		}
		/// <summary>
		/// Walks the children of the first groups element. A group's devices list stays null when
		/// the devices element is missing or empty, and groups without both name and groupId are
		/// skipped. Convert.ToInt32 throws FormatException on non-numeric ids.
		/// </summary>
		public ArrayList BuildGroupList()
		{
			ArrayList list = new ArrayList();
			string groupsData = GetGroupList();
			if(!String.IsNullOrEmpty(groupsData))
			{
				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.LoadXml(groupsData);
				XmlNode getGroupNode = xmlDoc.SelectSingleNode("//groups");
				if(getGroupNode != null)
				{
					foreach(XmlNode dataNode in getGroupNode)
					{
						XmlNode nameNode = dataNode.SelectSingleNode("name");
						XmlNode groupIdNode = dataNode.SelectSingleNode("groupId");
						XmlNode devicesNode = dataNode.SelectSingleNode("devices");
						ArrayList devices = null;
						if(devicesNode != null && devicesNode.HasChildNodes)
						{
							devices = new ArrayList();
							XmlNodeList idDeviceNodes = devicesNode.ChildNodes;
							foreach(XmlNode idDeviceNode in idDeviceNodes)
							{
								int deviceId = Convert.ToInt32(idDeviceNode.InnerText);
								devices.Add(deviceId);
							}
						}
						if(nameNode != null && groupIdNode != null)
						{
							IntercomGroup icg = new IntercomGroup(nameNode.InnerText, Convert.ToInt32(groupIdNode.InnerText), devices);
							list.Add(icg);
						}
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Returns 0 when the driver gives no reply or the reply's root element is not named
		/// timeout.
		/// </summary>
		public int GetPopupTimeout()
		{
			int timeout = 0;
			DriverCommand command = new DriverCommand(0, "getPopupTimeout", "");
			string getTimeout = base.DataToDriverEx(command.Data);
			if(!String.IsNullOrEmpty(getTimeout))
			{
				XmlDocument timeoutDoc = new XmlDocument();
				timeoutDoc.LoadXml(getTimeout);
				XmlNode getTimeoutNode = timeoutDoc.SelectSingleNode("timeout");
				if(getTimeoutNode != null)
				{
					timeout = Convert.ToInt32(getTimeoutNode.InnerText);
				}
			}
			return timeout;
		}

		/// <summary>
		/// Built on first read after the cache is cleared, so a read after a device notification
		/// makes a driver round trip.
		/// </summary>
		public ArrayList Devices
		{
			get 
			{
				if(m_allDevices == null)
				{
					m_allDevices = BuildDeviceList();
				}
				return m_allDevices;
			}
		}
		/// <summary>
		/// Merges the driver's per-device settings with names and rooms from the item manager. A
		/// missing idDevice becomes 0, and entries are skipped when the item manager is unavailable
		/// or has no device for the id, so only devices known there are listed. Flags mostly
		/// compare against "1", but excludeFromNav and is3rdParty go through Convert.ToBoolean,
		/// which accepts "True"/"False" and throws on "1".
		/// </summary>
		private ArrayList BuildDeviceList()
		{
			ArrayList list = new ArrayList();
			string groupsData = GetDeviceList();
			if(!String.IsNullOrEmpty(groupsData))
			{
				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.LoadXml(groupsData);
				XmlNode getDeviceNode = xmlDoc.SelectSingleNode("//devices");
				if(getDeviceNode != null)
				{
					foreach(XmlNode dataNode in getDeviceNode)
					{
						XmlNode currentStateNode = dataNode.SelectSingleNode("currentState");
						XmlNode idDeviceNode = dataNode.SelectSingleNode("idDevice");
						XmlNode micVolNode = dataNode.SelectSingleNode("micVol");
						XmlNode speakerVolNode = dataNode.SelectSingleNode("speakerVol");
						XmlNode excludeFromNavNode = dataNode.SelectSingleNode("excludeFromNav");
						XmlNode ringtonDoorbellNode = dataNode.SelectSingleNode("ringtonDoorbell");
						XmlNode dndNode = dataNode.SelectSingleNode("dndSetting");
						XmlNode autoAnswerNode = dataNode.SelectSingleNode("autoAnswer");
						XmlNode answerWithVideoNode = dataNode.SelectSingleNode("answerWithVideo");
						XmlNode monitorModeNode = dataNode.SelectSingleNode("monitorMode");
						XmlNode hasCameraNode = dataNode.SelectSingleNode("hasCamera");
						XmlNode isDoorStationNode = dataNode.SelectSingleNode("isDoorStation");
						XmlNode is3rdPartyNode = dataNode.SelectSingleNode("is3rdParty");
						int thisDevId = (idDeviceNode != null ?  Convert.ToInt32(idDeviceNode.InnerText) : 0);
						ItemManager itemMgr = C4System.Instance.ItemManager;
						if(itemMgr == null)
							continue;
						Device dev = itemMgr.DeviceFromID(thisDevId);
						if(dev == null)
							continue;
						IntercomDevice icd = new IntercomDevice(
								(currentStateNode != null ? Convert.ToInt32(currentStateNode.InnerText) : 0),
								thisDevId,
								dev.Name,
								dev.Room.ToString(),
								(speakerVolNode != null ? Convert.ToInt32(speakerVolNode.InnerText) : 0),
								(excludeFromNavNode != null ? Convert.ToBoolean(excludeFromNavNode.InnerText) : false),
								(ringtonDoorbellNode != null ? ringtonDoorbellNode.InnerText == "1" : false),
								(dndNode != null ? dndNode.InnerText == "1" : false),
								(autoAnswerNode != null ? autoAnswerNode.InnerText == "1" : false),
								(answerWithVideoNode != null ? answerWithVideoNode.InnerText == "1" : false),
								(monitorModeNode != null ? monitorModeNode.InnerText == "1" : false),
								(hasCameraNode != null ? hasCameraNode.InnerText == "1" : false),
								(isDoorStationNode != null ? (isDoorStationNode.InnerText == "1") : false),
								(is3rdPartyNode != null ? Convert.ToBoolean(is3rdPartyNode.InnerText) : false)
							);
						list.Add(icd);
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Each child of services must have name, host, username and password elements, since their
		/// InnerText is read without a null check.
		/// </summary>
		private ArrayList BuildServiceList()
		{
			ArrayList list = new ArrayList();
			string data = GetServiceList();
			if(!String.IsNullOrEmpty(data))
			{
				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.LoadXml(data);
				XmlNode servicesNode = xmlDoc.SelectSingleNode("//services");
				if(servicesNode != null)
				{
					foreach(XmlNode serviceNode in servicesNode)
					{
						XmlNode nameNode = serviceNode.SelectSingleNode("name");
						XmlNode hostNode = serviceNode.SelectSingleNode("host");
						XmlNode usernameNode = serviceNode.SelectSingleNode("username");
						XmlNode passwordNode = serviceNode.SelectSingleNode("password");
						ServiceInfo service = new ServiceInfo(nameNode.InnerText, hostNode.InnerText, usernameNode.InnerText, passwordNode.InnerText);
						list.Add(service);
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Not cached: every read sends getServiceList to the driver and parses a new list.
		/// </summary>
		public ArrayList Services
		{
			get 
			{
				return BuildServiceList();
			}
		}
			
		/// <summary>
		/// Groups are deleted by id, added by name alone, and copied by id with a new name; each
		/// result follows the fail-root rule.
		/// </summary>
		public bool DeleteGroup(int groupId)
		{
			DriverCommand command = new DriverCommand(0, "deleteGroup", "");
			command.AddStaticParameter("groupId", "INT", groupId.ToString());
			string response;
			return DataToDriverEx(command.Data, out response);
		}
		
		public bool AddGroup(string groupName)
		{
			DriverCommand command = new DriverCommand(0, "addGroup", "");
			command.AddStaticParameter("name", "STRING", groupName);
			string response;
			return DataToDriverEx(command.Data, out response);
		}
		public bool CopyGroup(int groupId, string groupName)
		{
			DriverCommand command = new DriverCommand(0, "copyGroup", "");
			command.AddStaticParameter("groupId", "INT", groupId.ToString());
			command.AddStaticParameter("name", "STRING", groupName);
			string response;
			return DataToDriverEx(command.Data, out response);
		}

		/// <summary>
		/// Does nothing before a view control exists; otherwise passes the Devices list, which may
		/// query the driver first if the cache was cleared.
		/// </summary>
		public void UpdateGroupData(IntercomGroup group)
		{
			if(m_viewControl != null)
			{
				m_viewControl.UpdateGroupData(Devices, group);
			}
		}
	}

}
