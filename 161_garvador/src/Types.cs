// Types of this part: the update manager's enums and the events the agent raises to its forms.
using System.Collections;
using System.Collections.Generic;

namespace garvador
{
	/// <summary>
	/// Where an update version was found: on a USB device at the controller or at the web service.
	/// </summary>
	public enum VersionType
	{
		Unknown,
		Usb,
		Web
	}

	/// <summary>
	/// A device's update state, as the agent's device_status messages name it, and the states the
	/// update list gives a device that is not updating (MenuForm, UpdateDevice).
	/// </summary>
	public enum UpdateState
	{
		Unknown,
		Idle,
		Downloading,
		Updating,
		Failed,
		Complete,
		Connecting,
		Canceled,
		Retrying,
		Offline,
		Rebooting,
		Unidentified,
		UpdateAvailable,
		UpToDate
	}

	public delegate void DeviceStatusChangedEventHandler(DeviceStatus status);
	public delegate void ComponentStatusChangedEventHandler(string componentUrl);
	public delegate void DownloadedPackagesChangedEventHandler(int total, int downloaded);
	public delegate void UpdatedPackagesChangedEventHandler(int total, int updated);
	public delegate void ControllerRestartingEventHandler();
	public delegate void AgentStateChangedEventHandler(Agent.AgentState state);
	public delegate void ReceivedInfoMessageEventHandler(string message);
	public delegate void TotalProgressChangedEventHandler(int total, int progress);
	public delegate void USBVersionsChangedHandler(Dictionary<string, ArrayList> versions);
}
