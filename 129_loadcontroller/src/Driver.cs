/*
 * Client-side proxy for a load controller: it turns named data pushed from the driver into events
 * and schedule state, and turns UI calls into driver commands. The constructor registers one
 * handler per data name and builds a WeeklySchedule of 6 entries per day. The schedule handlers
 * fill that schedule by day and entry index, and the schedule dialog reads it through
 * MasterSchedule. ScheduleUpdatesToDriver later gathers every entry flagged IsDirty into one
 * UPDATE_SCHEDULE_ENTRIES command. Incoming values go through int.Parse and bool.Parse, so
 * malformed text throws out of the handler that received it.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Xsl;

using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace load_controller
{
	public class Driver : ProxyBase, IDriverProperties
	{
		// Control
		public delegate void UpdatePowerHandler( int power );
		public event UpdatePowerHandler UpdatePower;
		public event UpdatePowerHandler UpdateWattHour;
		public delegate void UpdateRelayStateHandler( int relayState );
		public event UpdateRelayStateHandler UpdateRelayState;
		/// <summary>
		/// Raised once after a whole "schedule" batch has been applied, not once per entry.
		/// </summary>
		public event UpdateDisplayHandler UpdateScheduleEntry;

		private bool m_InDRLCEvent;
		private int m_ScheduleEntriesPerDay;
		/// <summary>
		/// Replaced whenever ScheduleEntriesPerDay changes, so a reference taken earlier through
		/// MasterSchedule keeps pointing at the old schedule.
		/// </summary>
		private WeeklySchedule m_WeeklySchedule;

		public Driver() : base( "20100922", "load_controller", "load_controller" )
		{
			// One handler per data name; each receives the payload text and the attributes of the
			// element that carried it.
			RegisterDeviceDataHandler("load_controller_info",
				new DataFromUIHandler(OnDriverData_LoadControllerInfo));

			RegisterDeviceDataHandler("relay_state",
				new DataFromUIHandler(OnDriverData_RelayState));

			RegisterDeviceDataHandler("power",
				new DataFromUIHandler(OnDriverData_Power));

			RegisterDeviceDataHandler("power_wh",
				new DataFromUIHandler(OnDriverData_WattHour));

			RegisterDeviceDataHandler("in_drlc_event",
				new DataFromUIHandler(OnDriverData_InDRLCEvent));

			RegisterDeviceDataHandler("schedule",
				new DataFromUIHandler(OnDriverData_Schedule));

			RegisterDeviceDataHandler("schedule_defaults",
				new DataFromUIHandler(OnDriverData_ScheduleDefaults));

			RegisterDeviceDataHandler("single_schedule_entry",
				new DataFromUIHandler(OnDriverData_SingleScheduleEntry));

			RegisterDeviceDataHandler("controlled_load",
				new DataFromUIHandler(OnDriverData_ControlledLoad));

			RegisterDeviceDataHandler("controlled_load_defaults",
				new DataFromUIHandler(OnDriverData_ControlledLoadDefaults));

			// The field starts at 0, so this differs and the setter builds the schedule; without
			// this line m_WeeklySchedule would stay null and every schedule handler would fail.
			this.ScheduleEntriesPerDay = 6;
		}

		#region IDriverProperties Members

		string IDriverProperties.GetProperties()
		{
			return null;
		}

		string[] IDriverProperties.GetDeviceTypes()
		{
			return null;
		}

		public void SetProperties( string properties )
		{
		}

		#endregion

		public override Control PropertiesControl
		{
			get { return new PropertiesControl(this); }
		}

		public override Control IconControl
		{
			get { return new IconControl(this); }
		}

		public override Control IdentifyControl
		{
			get { return null; }
		}

		public void EnsureScheduleValid()
		{
			// Send untargeted command to force the driver to notify the client
			// where the schedule should currently be
			SendCommandToDriver( "QUERY_SCHEDULE" );
		}

		public void QueryCurrentSettings()
		{
			// Send untargeted command to force the driver to notify the client
			// of its current settings
			SendCommandToDriver( "QUERY_CURRENT_SETTINGS" );
		}

		public void QueryScheduleDefaults()
		{
			SendCommandToDriver( "QUERY_SCHEDULE_DEFAULTS" );
		}

		public void RelayStateToDriver( int relayState )
		{
			SendCommandToDriver( "SET_RELAY_STATE", "STATE", relayState.ToString() );
		}

		/// <summary>
		/// Walks all 7 days times ScheduleEntriesPerDay slots (42 with the default of 6) and writes
		/// each dirty entry into a single ScheduleUpdate element.
		/// </summary>
		public void ScheduleUpdatesToDriver()
		{
			StringWriter Writer = new StringWriter();
			XmlTextWriter XmlOut = new XmlTextWriter(Writer);
			XmlOut.WriteStartElement("ScheduleUpdate");

			bool PushScheduleUpdate = false;
			for (int DayIndex = 0; DayIndex < 7; DayIndex++)
				for (int EntryIndex = 0; EntryIndex < this.ScheduleEntriesPerDay; EntryIndex++)
				{
					ScheduleEntry Entry = m_WeeklySchedule[DayIndex, EntryIndex];
					if (Entry.IsDirty)
					{
						PushScheduleUpdate = true;
						Entry.AddUpdateDocumentXml(XmlOut);
						// The flag is cleared as soon as the entry is written, so a second call
						// right after sends nothing for it.
						Entry.IsDirty = false;
					}
				}

			XmlOut.WriteEndElement();
			// Nothing is sent when no entry was dirty, even though the empty element has already
			// been written.
			if (PushScheduleUpdate)
				SendCommandToDriver( "UPDATE_SCHEDULE_ENTRIES", "ENTRIES", Writer.ToString() );
		}



		#region Driver to UI handlers

		public int ScheduleEntriesPerDay
		{
			get { return m_ScheduleEntriesPerDay; }
			// Assigning the current value keeps the existing schedule; any other value discards
			// every entry, dirty or not, and starts a fresh one.
			set
			{
				if (m_ScheduleEntriesPerDay != value)
				{
					m_ScheduleEntriesPerDay = value;
					m_WeeklySchedule = new WeeklySchedule(m_ScheduleEntriesPerDay);
				}
			}
		}

		public WeeklySchedule MasterSchedule
		{
			get { return m_WeeklySchedule; }
		}

		public bool InDRLCEvent
		{
			get { return m_InDRLCEvent; }
			set
			{
				// The display update fires on every assignment, even when the value is unchanged.
				m_InDRLCEvent = value;
				DoUpdateDisplay();
			}
		}

		public bool HasScheduling
		{
			// False only when entries per day is zero or negative.
			get { return (this.ScheduleEntriesPerDay > 0); }
		}

		private void OnDriverData_LoadControllerInfo( String xml, XmlAttributeCollection Attributes )
		{
			foreach(XmlAttribute xmlAttribute in Attributes)
			{
				String attrName = xmlAttribute.Name;
				switch (attrName)
				{
				case "controlled_load" : break;
				}
			}
		}

		private void OnDriverData_RelayState( String xml, XmlAttributeCollection Attributes )
		{
			// The payload must be a plain integer; anything else makes int.Parse throw before any
			// subscriber is called.
			int value = int.Parse(xml);
			if (UpdateRelayState != null)
				UpdateRelayState(value);
		}

		private void OnDriverData_Power( String xml, XmlAttributeCollection Attributes )
		{
			int value = int.Parse(xml);
			if (UpdatePower != null)
				UpdatePower(value);
		}

		private void OnDriverData_WattHour( String xml, XmlAttributeCollection Attributes )
		{
			int value = int.Parse(xml);
			if (UpdateWattHour != null)
				UpdateWattHour(value);
		}

		private void OnDriverData_InDRLCEvent( String xml, XmlAttributeCollection Attributes )
		{
			// bool.Parse accepts "true" or "false" in any letter case and throws on other text.
			this.InDRLCEvent = bool.Parse(xml);
		}

		private void OnDriverData_Schedule( String xml, XmlAttributeCollection Attributes )
		{
			// Insert a root NodeName for parsing, Load XML
			String ScheduleXml = "<root>" + xml + "</root>";
			// A payload may hold several sibling entry elements, and LoadXml needs one root, so
			// each child is handled as if it had arrived alone.
			XmlDataDocument XmlDoc = new XmlDataDocument();
			XmlDoc.LoadXml(ScheduleXml);
			XmlNode RootNode = XmlDoc.SelectSingleNode("root");
			foreach (XmlNode EntryNode in RootNode.ChildNodes)
				OnDriverData_SingleScheduleEntry( EntryNode.OuterXml, EntryNode.Attributes );

			// Signalled after every child is applied, so listeners refresh once for the full
			// batch.
			if (UpdateScheduleEntry != null)
				UpdateScheduleEntry();
		}

		private void OnDriverData_ScheduleDefaults( String xml, XmlAttributeCollection Attributes )
		{
			// Insert a root NodeName for parsing, Load XML
			String ScheduleXml = "<root>" + xml + "</root>";
			XmlDataDocument XmlDoc = new XmlDataDocument();
			XmlDoc.LoadXml(ScheduleXml);
			XmlNode RootNode = XmlDoc.SelectSingleNode("root");
			foreach (XmlNode EntryNode in RootNode.ChildNodes)
				OnDriverData_ScheduleEntryDefaults( EntryNode.OuterXml, EntryNode.Attributes );
		}

		private void OnDriverData_ScheduleEntryDefaults( String xml, XmlAttributeCollection Attributes )
		{
			// Attributes absent from the element keep these zero or false values, so a missing
			// DayOfWeek or EntryIndex lands on day 0, entry 0.
			int DayOfWeek = 0;
			int EntryIndex = 0;
			int DefaultEntryTime = 0;
			bool DefaultIsEnabled = false;
			int DefaultRelayState = 0;

			foreach(XmlAttribute xmlAttribute in Attributes)
			{
				String attrName = xmlAttribute.Name;
				switch (attrName)
				{
				case "DayOfWeek"          : DayOfWeek = int.Parse(xmlAttribute.Value); break;
				case "EntryIndex"         : EntryIndex = int.Parse(xmlAttribute.Value); break;
				case "DefaultEntryTime"   : DefaultEntryTime = int.Parse(xmlAttribute.Value); break;
				case "DefaultIsEnabled"   : DefaultIsEnabled = bool.Parse(xmlAttribute.Value); break;
				case "DefaultRelayState"  : DefaultRelayState = int.Parse(xmlAttribute.Value); break;
				}
			}

			// Only the default fields change here and no display update is raised; these values
			// are what SetToDefault can later restore.
			ScheduleEntry Entry = m_WeeklySchedule[DayOfWeek, EntryIndex];
			Entry.DefaultEntryTime = DefaultEntryTime;
			Entry.DefaultEnableFlag = DefaultIsEnabled;
			Entry.DefaultRelayState = DefaultRelayState;
		}

		private void OnDriverData_SingleScheduleEntry( String xml, XmlAttributeCollection Attributes )
		{
			// As with the defaults, a missing attribute falls back to 0, an empty name or false.
			int DayOfWeek = 0;
			int EntryIndex = 0;
			string EntryName = "";
			int EntryTime = 0;
			bool IsEnabled = false;
			int RelayState = 0;

			foreach(XmlAttribute xmlAttribute in Attributes)
			{
				String attrName = xmlAttribute.Name;
				switch (attrName)
				{
				case "DayOfWeek"  : DayOfWeek = int.Parse(xmlAttribute.Value); break;
				case "EntryIndex" : EntryIndex = int.Parse(xmlAttribute.Value); break;
				case "EntryName"  : EntryName = xmlAttribute.Value; break;
				case "EntryTime"  : EntryTime = int.Parse(xmlAttribute.Value); break;
				case "IsEnabled"  : IsEnabled = bool.Parse(xmlAttribute.Value); break;
				case "RelayState" : RelayState = int.Parse(xmlAttribute.Value); break;
				}
			}

			ScheduleEntry Entry = m_WeeklySchedule[DayOfWeek, EntryIndex];
			Entry.EntryName = EntryName;
			Entry.EntryTime = EntryTime;
			Entry.IsEnabled = IsEnabled;
			Entry.RelayState = RelayState;

			// The label belongs to the row index, not the day, so the last entry processed for an
			// index sets the row's name for all seven days.
			this.MasterSchedule.SetEntryLabel(EntryIndex, EntryName);

			// Called once per entry, so a full "schedule" batch of 42 entries raises 42 display
			// updates before the single UpdateScheduleEntry.
			DoUpdateDisplay();
		}

		private void OnDriverData_ControlledLoad( String xml, XmlAttributeCollection Attributes )
		{
		}

		private void OnDriverData_ControlledLoadDefaults( String xml, XmlAttributeCollection Attributes )
		{
		}
		#endregion
	}
}
