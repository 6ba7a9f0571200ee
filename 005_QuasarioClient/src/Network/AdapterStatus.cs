namespace Quasario.Client.Network
{
	/// <summary>
	/// The state of the virtual network adapter a remote connection runs over. Up is the same
	/// state as Connected: the adapter has its address and its ports can be bound.
	/// </summary>
	public enum AdapterStatus
	{
		Unknown,
		NotFound,
		Unavailable,
		Error,
		Conflict,
		Connected,
		Up = Connected,
		Disconnected
	}

	/// <summary>
	/// The connection state of a network adapter as the system reports it.
	/// </summary>
	public enum NetworkConnectionStatus
	{
		Unknown,
		Disconnected,
		Connected,
		HardwareNotPresent,
		Disabled,
		MediaDisconnected
	}
}
