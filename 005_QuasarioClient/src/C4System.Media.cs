namespace Quasario.Client
{
	/// <summary>
	/// The project's media (MediaManager) and its events. The events are raised on the UI thread
	/// when there is one (see C4System).
	/// </summary>
	public partial class C4System
	{
		/// <summary>
		/// Made in the constructor.
		/// </summary>
		private readonly MediaManager m_mediaManager;

		public MediaManager MediaManager
		{
			get { return m_mediaManager; }
		}

		#region Media events

		public event MediaAddedEventHandler MediaAdded;
		public event MediaModifiedEventHandler MediaModified;
		public event BeginMediaModifiedEventHandler BeginMediaModified;
		public event MediaRemovedEventHandler MediaRemoved;
		public event AllMediaRemovedEventHandler AllMediaRemoved;
		public event MediaScanProgressEventHandler MediaScanProgress;
		public event MediaDeviceChangedHandler MediaDeviceChanged;
		public event MediaScanStopButtonPressedHandler MediaScanStopButtonPressed;
		public event SongAddedToPlaylistEventHandler SongAddedToPlaylist;
		public event SongRemovedFromPlaylistEventHandler SongRemovedFromPlaylist;

		/// <summary>
		/// Tells every media view that the user stopped the media scans (MediaScanStopButtonPressed).
		/// </summary>
		public void FireMediaScanStopButtonPressed()
		{
			Raise(delegate() { if (MediaScanStopButtonPressed != null) MediaScanStopButtonPressed(); });
		}

		internal void OnMediaAdded(int deviceId, MediaInfo media)
		{
			Raise(delegate() { if (MediaAdded != null) MediaAdded(deviceId, media); });
		}

		internal void OnMediaModified(int deviceId, MediaInfo media)
		{
			Raise(delegate() { if (MediaModified != null) MediaModified(deviceId, media); });
		}

		internal void OnBeginMediaModified(int deviceId, MediaInfo media)
		{
			Raise(delegate() { if (BeginMediaModified != null) BeginMediaModified(deviceId, media); });
		}

		internal void OnMediaRemoved(int deviceId, int mediaId, string type)
		{
			Raise(delegate() { if (MediaRemoved != null) MediaRemoved(deviceId, mediaId, type); });
		}

		internal void OnAllMediaRemoved(int deviceId, string type)
		{
			Raise(delegate() { if (AllMediaRemoved != null) AllMediaRemoved(deviceId, type); });
		}

		/// <summary>
		/// A driver's media scan went on (IDriver.MediaScanningProgressChanged).
		/// </summary>
		internal void OnMediaScanProgress(int deviceId, int total, int current)
		{
			Raise(delegate() { if (MediaScanProgress != null) MediaScanProgress(deviceId, total, current); });
		}

		internal void OnMediaDeviceChanged(int deviceId)
		{
			Raise(delegate() { if (MediaDeviceChanged != null) MediaDeviceChanged(deviceId); });
		}

		internal void OnSongAddedToPlaylist(int playlistId, SongInfo song)
		{
			Raise(delegate() { if (SongAddedToPlaylist != null) SongAddedToPlaylist(playlistId, song); });
		}

		internal void OnSongRemovedFromPlaylist(int playlistId, int songId)
		{
			Raise(delegate() { if (SongRemovedFromPlaylist != null) SongRemovedFromPlaylist(playlistId, songId); });
		}

		#endregion
	}
}
