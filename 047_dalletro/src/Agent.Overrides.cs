using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Collections;
using Quasario.Client;
using Quasario.Designer.Interfaces;

namespace dalletro
{
    public partial class Agent : AgentBase
    {
		private Dictionary<int, MediaRoom> m_possibleRooms = new Dictionary<int, MediaRoom>();
		#region Agent Methods

		public event UpperVolumeThresholdChangedEventHandler UpperVolumeThresholdChanged;
		public delegate void UpperVolumeThresholdChangedEventHandler(int threshold);

		#region Properties
		public int UpperVolumeThreshold
		{
			get { return m_upperVolumeThreshold; }
		}
		
		public int MinUpperVolumeThreshold
		{
			get { return m_minUpperVolumeThreshold; }
		}

		public int MaxUpperVolumeThreshold
		{
			get { return m_maxUpperVolumeThreshold; }
		}
		#endregion

		public override void Initialize()
        {
            base.Initialize();
			
			// The subscription is added on every call, so calling Initialize twice would run
			// OnVariableModified twice per change.
			C4System.Instance.VariableModified += new VariableModifiedEventHandler(OnVariableModified);
			// The agent's own device ID is needed to pick out its variables in OnVariableModified;
			// without it the agent cannot work, so a missing agent is fatal.
			SystemAgent schTask = C4System.Instance.ItemManager.GetAgentByName("Media Sessions");
			if (schTask != null)
				m_deviceID = schTask.ID;
			else
				throw new Exception("Critical Error - Can't find 'Media Sessions' agent.");
		}

		/// <summary>
		/// Only nodes that are present and parse as integers overwrite a threshold; the others keep
		/// their previous values, which start at zero.
		/// </summary>
		public void LoadAgentInfo()
		{
			DriverCommand cmd = new DriverCommand("GET_AGENT_INFO");
			string response = base.DataToDriverEx(cmd.Data);

			if (!String.IsNullOrEmpty(response))
			{
				XmlDocument xmlDocument = new XmlDocument();
				xmlDocument.LoadXml(response);
				// An empty document leaves all three thresholds unchanged.
				if (!xmlDocument.HasChildNodes)
					return;

				XmlNode volNode = xmlDocument.SelectSingleNode("//media_sessions_agent_info/upper_volume_threshold");
				if(volNode != null && volNode.FirstChild != null)
				{
					Int32.TryParse(volNode.FirstChild.Value, out m_upperVolumeThreshold);
				}

				volNode = xmlDocument.SelectSingleNode("//media_sessions_agent_info/min_upper_volume_threshold");
				if(volNode != null && volNode.FirstChild != null)
				{
					Int32.TryParse(volNode.FirstChild.Value, out m_minUpperVolumeThreshold);					
				}

				volNode = xmlDocument.SelectSingleNode("//media_sessions_agent_info/max_upper_volume_threshold");
				if(volNode != null && volNode.FirstChild != null)
				{
					Int32.TryParse(volNode.FirstChild.Value, out m_maxUpperVolumeThreshold);					
				}
			}
		}

		public void SetUpperVolumeThreshold(int threshold)
		{
			// The local value is not updated here; it changes only when the variable update
			// arrives in OnVariableModified, which then raises UpperVolumeThresholdChanged.
			if( m_upperVolumeThreshold != threshold )
			{
				DriverCommand cmd = new DriverCommand("SET_UPPER_VOLUME_THRESHOLD");
				cmd.AddStaticParameter("upper_volume_threshold", threshold);
				base.DataToDriver(cmd.Data);	
			}
		}

        /// <summary>
        /// Returns the path of the small image of the agent.
        /// </summary>
        public override string SmallImage
        {
            get { return @"devices_sm\c4.gif"; }
        }

        /// <summary>
        /// Returns the path of the large image of the agent.
        /// </summary>
        public override string LargeImage
        {
            get { return @"devices_lg\c4.gif"; }
        }

		/// <summary>
		/// The agent is a fixed part of the project and cannot be removed by the user.
		/// </summary>
		public override bool AllowUserToDelete
		{
			get { return false; }
		}

		#endregion

		#region Control Methods

		public override bool HasControl(DriverControlType controlType)
		{
			switch (controlType)
			{
				case DriverControlType.AgentView:
				case DriverControlType.AgentNavigation:
					return true;
				default:
					return false;
			}
		}
		
		/// <summary>
		/// Create the requested controls for this agent.
		/// </summary>
		/// <param name="controlType">One of the DriverControlType enum values</param>
		public override System.Windows.Forms.Control CreateControl(DriverControlType controlType)
		{
			// The pair of controls is built once and reused, and both control types return members of
			// the same pair, so the navigator and view stay linked to each other.
			if (m_navCtrl == null || m_navCtrl.IsDisposed || m_viewCtrl == null || m_viewCtrl.IsDisposed)
				CreateControls();

			switch (controlType)
			{
				//Under navigators message
				case DriverControlType.AgentView:
					return m_viewCtrl;
				//Agent embedded in the Navigator
				case DriverControlType.AgentNavigation:
					return m_navCtrl;
				default:
					return null;
			}
		}

		private void CreateControls()
		{
			m_navCtrl = new NavigationControl(this);
			m_viewCtrl = new AgentViewControl(this);
			// The view must be attached before the default tab is activated so the tab can use it.
			m_navCtrl.AgentView = m_viewCtrl;

			m_navCtrl.ActivateDefaultTab();
		}
		
		/// <summary>
		/// This function is called by the agent loader to return a list of events.
		/// </summary>
		public override DriverEventList GetEvents()
		{
			// The agent declares no events to the agent loader.
			return null;
		}

		#endregion
    }
}
