// Data types and completion callbacks of the hospitality web service proxy (HospitalityAgent.cs).
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace elsaren.AgentService
{
	[XmlType(Namespace = "http://QuasarioSchema")]
	public class BaseDomainObject
	{
		public int ID { get; set; }
	}

	/// <summary>
	/// A room event the hospitality service offers (ID, its event id and description).
	/// </summary>
	[XmlType(Namespace = "http://QuasarioSchema")]
	public class RoomEvent : BaseDomainObject
	{
		public string EventID { get; set; }
		public string EventDescription { get; set; }
	}

	[XmlType(Namespace = "http://QuasarioSchema")]
	public class DeviceUpdateInfo
	{
	}

	[XmlType(Namespace = "http://QuasarioSchema")]
	public enum DeviceBindingNetworkStatus
	{
	}

	[XmlType(Namespace = "http://QuasarioSchema")]
	public enum AddressType
	{
	}

	[XmlType(Namespace = "http://QuasarioSchema")]
	public enum UpdateAgentState
	{
	}

	public delegate void GetOutdoorTempFCompletedEventHandler(object sender, GetOutdoorTempFCompletedEventArgs e);
	public delegate void GetRoomEventsCompletedEventHandler(object sender, GetRoomEventsCompletedEventArgs e);
	public delegate void SendRoomEventCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
	public delegate void BindingStatusChangedCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
	public delegate void BindingAddedCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
	public delegate void BindingRemovedCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
	public delegate void NotifyControllerResponsiveCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
	public delegate void NotifyAgentInitializedCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
	public delegate void UpdateAgentLogMessageChangedCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
	public delegate void UpdateAgentStateChangedCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
	public delegate void UpdateAgentUpdateTakingLongTimeCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
	public delegate void UpdateAgentDownloadedPackagesStatsChangedCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
	public delegate void UpdateAgentPackagesUpdatedChangedCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
	public delegate void UpdateAgentSoftwareDeviceStatusChangedCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
	public delegate void UpdateAgentSoftwareDevicesStatusChangedCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
	public delegate void UpdateAgentDirectorUpdateStartingCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
	public delegate void FirmwareDeviceVersionChangedCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
	public delegate void SysmanResponseCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

	/// <summary>
	/// The outcome of GetOutdoorTempFAsync: the temperature and whether the service gave one.
	/// </summary>
	public class GetOutdoorTempFCompletedEventArgs : AsyncCompletedEventArgs
	{
		private readonly object[] results;

		internal GetOutdoorTempFCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
			: base(exception, cancelled, userState)
		{
			this.results = results;
		}

		public float GetOutdoorTempFResult
		{
			get
			{
				RaiseExceptionIfNecessary();
				return (float)results[0];
			}
		}

		public bool GetOutdoorTempFResultSpecified
		{
			get
			{
				RaiseExceptionIfNecessary();
				return (bool)results[1];
			}
		}
	}

	/// <summary>
	/// The outcome of GetRoomEventsAsync: the room events.
	/// </summary>
	public class GetRoomEventsCompletedEventArgs : AsyncCompletedEventArgs
	{
		private readonly object[] results;

		internal GetRoomEventsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
			: base(exception, cancelled, userState)
		{
			this.results = results;
		}

		public RoomEvent[] Result
		{
			get
			{
				RaiseExceptionIfNecessary();
				return (RoomEvent[])results[0];
			}
		}
	}
}
