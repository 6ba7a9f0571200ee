namespace Quasario.Client
{
	#region Delegates

	/// <summary>
	/// Media was added to a device: an AlbumInfo (also a playlist, AlbumInfo.PlayList), a
	/// MovieInfo or a BroadcastInfo.
	/// </summary>
	public delegate void MediaAddedEventHandler(int deviceID, MediaInfo media);
	/// <summary>
	/// Media of a device changed: the media as it is now (an album with its songs).
	/// </summary>
	public delegate void MediaModifiedEventHandler(int deviceID, MediaInfo media);
	/// <summary>
	/// A change of the media was asked for (the object the change was asked with); MediaModified
	/// follows when the Director has made it.
	/// </summary>
	public delegate void BeginMediaModifiedEventHandler(int deviceID, MediaInfo media);
	/// <summary>
	/// Media was removed; type is the Director's media type (ALBUM, SONG, PLAYLIST, MOVIE,
	/// BROADCAST_AUDIO, BROADCAST_VIDEO).
	/// </summary>
	public delegate void MediaRemovedEventHandler(int deviceID, int mediaID, string type);
	/// <summary>
	/// All media of a device was removed: of one type, or ALL.
	/// </summary>
	public delegate void AllMediaRemovedEventHandler(int deviceID, string type);
	/// <summary>
	/// A device's media scan went on: current of total done. -1 and -1 while the scan is being
	/// prepared; total equal to current when it has ended.
	/// </summary>
	public delegate void MediaScanProgressEventHandler(int deviceID, int total, int current);
	/// <summary>
	/// A device's media changed as a whole (an import); its media should be read again.
	/// </summary>
	public delegate void MediaDeviceChangedHandler(int deviceID);
	/// <summary>
	/// The user stopped the media scans (C4System.FireMediaScanStopButtonPressed).
	/// </summary>
	public delegate void MediaScanStopButtonPressedHandler();
	/// <summary>
	/// A song was put in a playlist (albumID: the playlist's id).
	/// </summary>
	public delegate void SongAddedToPlaylistEventHandler(int albumID, SongInfo song);
	/// <summary>
	/// A song (every entry of it) was taken out of a playlist (albumID: the playlist's id).
	/// </summary>
	public delegate void SongRemovedFromPlaylistEventHandler(int albumID, int songID);

	#endregion
}
