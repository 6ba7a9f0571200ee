using System;

namespace Quasario.Client
{
	/// <summary>
	/// The kind of a binding; the numbers are the connection types of the driver files and the
	/// Director (&lt;type&gt;). Several names stand for one kind: an audio binding is an audio
	/// input on a consumer and an audio output on a provider.
	/// </summary>
	public enum BindingType
	{
		Unknown = 0,
		Control = 1,
		ControlStandard = Control,
		Protocol = 2,
		AudioVideo = 3,
		Network = 4,
		NETWORK = Network,
		Video = 5,
		VideoOutput = Video,
		BidirectionalVideo = Video,
		Audio = 6,
		AudioOutput = Audio,
		BidirectionalAudio = Audio,
		Room = 7,
		DeviceNetwork = 8,
		PowerManage = 9
	}

	/// <summary>
	/// How a network binding is addressed. Unknown (also ANY_ADDR, BindingNotSet, 0) asks for
	/// every kind in GetNetworkBindings and is the kind of a network binding whose driver file
	/// names no known class.
	/// </summary>
	public enum AddressType
	{
		Unknown = 0,
		ANY_ADDR = Unknown,
		BindingNotSet = Unknown,
		IPAddress = 1,
		IP = IPAddress,
		IPv4 = IPAddress,
		Hostname = 2,
		HostName = Hostname,
		Serial = 3,
		ZigBee = 4,
		ZIGBEE = ZigBee,
		ADDR_ZIGBEE_16 = 5,
		Zwave = 6,
		ZWAVE = Zwave,
		Network = 7,
		NetworkRS485 = 8,
		HostnameRS485 = 9,
		NetworkCable = 10,
		TCPUDP = 11,
		Trunk = 12,
		Composite = 13,
		Music = 14
	}

	/// <summary>
	/// Flags of a binding kept by the Director (SetBindingFlag). Arc_Enabled marks an HDMI
	/// binding that carries the audio return channel.
	/// </summary>
	[Flags]
	public enum BindingAttribFlags
	{
		None = 0x00,
		Arc_NotEnabled = None,
		Arc_Enabled = 0x01
	}

	#region Delegates

	/// <summary>
	/// A binding changed (bound, unbound or its flags); binding is its new state.
	/// </summary>
	public delegate void BindingChangedEventHandler(Binding binding);

	/// <summary>
	/// Bindings appeared or were read again (a device was added, or the project was read).
	/// </summary>
	public delegate void BindingsUpdatedEventHandler(Binding[] newBindings);

	/// <summary>
	/// A network binding got or lost its address; binding is its new state.
	/// </summary>
	public delegate void NetworkBindingChangedEventHandler(NetworkBinding binding);

	/// <summary>
	/// The device that answered an identify request was already identified as the device with
	/// that id.
	/// </summary>
	public delegate void DeviceAlreadyIdentifiedHandler(int deviceId);

	#endregion
}
