namespace Quasario.Client
{
	/// <summary>
	/// Broadcast search kinds a tuner may give as its Device.BroadcastSearchType (compared by
	/// name) for which the media view offers no lineup search: the tuner finds its stations itself.
	/// </summary>
	public enum BroadcastSearchType
	{
		RadioBrowser,
		RadioPlayer
	}
}
