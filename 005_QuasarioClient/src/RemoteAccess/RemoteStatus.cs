namespace Quasario.Client
{
	/// <summary>
	/// The steps and outcomes of a remote connection to a customer's controller, reported by the
	/// remote access methods (the secure proxy channel and the older VPN) to the status window.
	/// </summary>
	public enum RemoteStatus
	{
		Initializing,
		Initializing1,
		Initializing2,
		HostNotFound,
		WaitingForDataServerAuthentication,
		FailedToConnectToDataServer,
		Authenticating,
		InvalidCredentials,
		TapAdapterNotFound,
		TAPAdapterFailed,
		StartingRemoteSession,
		CreatingChannel,
		ChannelCreationFailed,
		Connecting,
		ProxyFailed,
		Connected,
		TimedOut,
		ConnectionError,
		PatchRequired,
		Failed_Controller_Version_Unsupported,
		DisconnectRemoteStopping,
		ErrorDisconnectFromServerHasStopped
	}
}
