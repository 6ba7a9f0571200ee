/*
 * Connects the designer to a system-diagnostics driver. Request methods send driver commands, and
 * OnDataFromDriver parses the XML replies by root element name into sysinfo,
 * trouble-reporting-state and report-result events. The class also supplies the icons, the menu
 * text and a modeless menu form for the designer.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

// Quasario namespaces
using Quasario.Client;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Collections;
using Quasario.Designer.Interfaces;
using System.Linq;

namespace galroto
{
	public class Agent : AgentBase, IMenuAgent
	{
        /// <summary>
        /// Used only to record exceptions swallowed while parsing driver replies.
        /// </summary>
        private static readonly IConfiguredLogger log = C4SystemHelper.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);


		/// <summary>
		/// These events are raised only from OnDataFromDriver, and only when a subscriber is
		/// attached.
		/// </summary>
		internal event ReceivedSysInfoEventHandler ReceivedSysInfo;
		internal event IsTroubleReportingEventHandler IsTroubleReportingEvent;
		internal event ReportTroubleResultEventHandler ReportTroubleResultEvent;

		#region Constructors & Destructors
		public Agent() : base("115", "System Diagnostics", "galroto") { 
		}
		#endregion

		#region agent base functions (protected)
		#region base functions

		/// <summary>
		/// Each value is a distinct bit, so categories combine with bitwise OR; None is the empty
		/// combination.
		/// </summary>
		[Flags]
		public enum LogCatergories
		{
			None = 0x0,
			Errors = 0x1,
			Info = 0x2,
			Drivers = 0x4,
			Programming = 0x8,
			Sockets = 0x10,
			Timers = 0x20,
			Audio = 0x80,
			FileSharing = 0x100,
			ZServer = 0x200,
			DTServer = 0x400,
		}

        public override DriverEventList GetEvents() {
			// An empty list means the agent exposes no driver events.
			return new DriverEventList();
		}

		public override void OnDataFromDriver(string xml)
		{
			// Any failure, such as malformed XML, a missing deviceid element or non-numeric text,
			// is logged and swallowed, so no event fires for that reply.
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(xml);
				XmlNode elem = doc.FirstChild;
				if(elem != null)
				{
					if(doc.FirstChild.Name == "sysinfo")
					{
						// find the correct item based on the deviceID
						int deviceID = int.Parse(elem["deviceid"].InnerText);
						// Because the path begins with "//", it searches the whole document, not
						// only beneath elem.
						XmlNode sysInfo = elem.SelectSingleNode("//data/sysinfo");
						
						Device device = C4System.Instance.ItemManager.DeviceFromID(deviceID);
						// Unknown device IDs and replies without a sysinfo node are dropped
						// silently.
						if(device != null && sysInfo != null && ReceivedSysInfo != null)
						{
							ReceivedSysInfo(device, sysInfo);
						}
					}
					else if(doc.FirstChild.Name == "is_trouble_reporting_enabled")
					{
						bool isEnabled = bool.Parse(elem.InnerText);
						if(IsTroubleReportingEvent != null) IsTroubleReportingEvent(isEnabled);
					}
					else if(doc.FirstChild.Name == "report_trouble_result")
					{
						int resultInt = int.Parse(elem.InnerText);
						// Codes other than 1, 2 or 3 map to SUCCESS; for example 2 gives BUSY,
						// while 0 or 7 give SUCCESS.
						ReportTroubleResult result = ReportTroubleResult.SUCCESS;
						if(resultInt == 1)
						{
							result = ReportTroubleResult.FAILURE;
						}
						else if(resultInt == 2)
						{
							result = ReportTroubleResult.BUSY;
						}
						else if(resultInt == 3)
						{
							result = ReportTroubleResult.UNLICENSED;
						}
						if(ReportTroubleResultEvent != null)
						{
							ReportTroubleResultEvent(result);
						}
					}
				}
			}
			catch(Exception e)
			{
				log.Error("Error parsing data from driver", e);
			}
		}

		public void RequestSysInfo()
		{
			DriverCommand cmd = new DriverCommand("GET_SYSINFO");
			base.DataToDriver(cmd.Data);
		}

        public void SetTroubleReporting(bool isEnabled)
        {
            // bool.ToString sends "True" or "False".
            SendCommandToDriver("SET_TROUBLE_REPORTING", "ENABLED", isEnabled.ToString());
        }

		public void IsTroubleReporting()
		{
			// The reply is passed through the same parser, so the answer reaches callers through
			// IsTroubleReportingEvent rather than a return value.
			string xml = SendRequestToDriver("IS_TROUBLE_REPORTING_ENABLED");
			OnDataFromDriver(xml);
		}

		public void ReportTrouble(string message)
		{
			SendCommandToDriver("REPORT_TROUBLE", "MESSAGE", message);
		}
		#endregion

		public override string SmallImage
		{
			get 
			{
				return "devices_sm\\c4.gif";
			}
		}

		public override string LargeImage
		{
			get
			{
				return "devices_sm\\c4.gif";
			}
		}

		#region designer support functions
		/// <summary>
		/// Returns whether the agent has a specific control.
		/// NET_CTRL_TYPE_MENU is the only one supported.
		/// </summary>
		public override bool HasControl(DriverControlType controlType) {
			bool hasControl = false;
			// Menu is the only control type that returns true.
			if(controlType == DriverControlType.Menu)
			{
				hasControl = true;
			}
			return hasControl;
		}

		public override System.Windows.Forms.Control CreateControl(DriverControlType controlType) {
			// Returns null for every control type; the menu UI comes from MenuForm instead.
			return null;
		}
		#endregion

		#region IMenuAgent memebers
		public string MenuText
		{
			get
			{
				return "System Diagnostics";
			}
		}

		public bool Modeless
		{
			get
			{
				return true;
			}
		}
		/// <summary>
		/// Returns a new menu form for this agent.
		/// </summary>
		public System.Windows.Forms.Form MenuForm
		{
			get
			{
				// Each read builds a new form bound to this agent.
				return new MenuForm(this);
			}
		}
		#endregion
		#endregion
	}
}
