using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

using Quasario.Client.Logger;
using Quasario.Designer.Interfaces;

namespace Quasario.Client
{
	/// <summary>
	/// The media of the project's devices (albums and their songs, playlists, movies, broadcast
	/// channels), kept on the Director as media items (GetMedia, AddMedia, ModifyMedia,
	/// RemoveMedia, ...; stubs/director/PROTOCOL.md). C4System.Instance.MediaManager.
	///
	/// The Get methods read from the Director each time and return new objects (GetAlbumMediaInfo
	/// the album object handed out before, filled anew: m_albums); they return null (logged) when
	/// the Director cannot be asked. Changes go to the Director as requests and throw
	/// C4SoapException when it refuses them. The Director's media events are taken in order
	/// on a worker thread, which reads what else it needs and raises C4System's events
	/// (MediaAdded, MediaModified, MediaRemoved, AllMediaRemoved, SongAddedToPlaylist,
	/// SongRemovedFromPlaylist) on the UI thread: a change to the songs of an album comes as
	/// MediaModified of the album (with its songs) after the songs' own events.
	/// </summary>
	public partial class MediaManager
	{
		private static readonly IConfiguredLogger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		// The Director's media types.
		internal const string ALBUM = "ALBUM";
		internal const string SONG = "SONG";
		internal const string PLAYLIST = "PLAYLIST";
		internal const string MOVIE = "MOVIE";
		internal const string BROADCAST_AUDIO = "BROADCAST_AUDIO";
		internal const string BROADCAST_VIDEO = "BROADCAST_VIDEO";

		private readonly C4System m_system;
		private readonly WebService m_webService = new WebService();
		private readonly object m_eventLock = new object();
		private readonly Queue<XmlElement> m_events = new Queue<XmlElement>();
		private bool m_processingEvents;
		private readonly List<int> m_scanningDevices = new List<int>();
		private bool m_allowMediaLookup = true;

		// The album object last handed out for each album id (by a list of albums, an event, or
		// GetAlbumMediaInfo). The views keep the album they were given and compare albums by
		// reference, so GetAlbumMediaInfo fills that object with what the Director has and gives
		// it back. The events hand out new objects, as a view shows a changed album anew.
		private readonly Dictionary<int, AlbumInfo> m_albums = new Dictionary<int, AlbumInfo>();

		internal MediaManager(C4System system)
		{
			m_system = system;
			system.DirectorEvent += OnDirectorEvent;
		}

		/// <summary>
		/// The online media lookup services.
		/// </summary>
		public WebService Webservice
		{
			get { return m_webService; }
		}

		/// <summary>
		/// Whether media scans may look media up online; set by the media view before a scan.
		/// </summary>
		public bool AllowMediaLookup
		{
			get { return m_allowMediaLookup; }
			set { m_allowMediaLookup = value; }
		}

		#region Reading

		/// <summary>
		/// A device's albums with their songs; null when the Director cannot be asked.
		/// </summary>
		public ArrayList GetAlbumMediaByDevice(int deviceId)
		{
			return GetAlbumMediaByDevice(deviceId, false);
		}

		/// <summary>
		/// A device's albums (not its playlists); with summaryOnly without their songs, which
		/// GetAlbumMediaInfo reads, but with their number (AlbumInfo.Tracks). Null when the
		/// Director cannot be asked.
		/// </summary>
		public ArrayList GetAlbumMediaByDevice(int deviceId, bool summaryOnly)
		{
			try
			{
				List<XmlElement> albumItems = ReadItems(deviceId, 0, 0, ALBUM);
				Dictionary<int, List<XmlElement>> songsOfAlbum = new Dictionary<int, List<XmlElement>>();
				foreach (XmlElement songItem in ReadItems(deviceId, 0, 0, SONG))
				{
					int albumId = XmlConvert.ToInt(songItem["parentid"]);
					List<XmlElement> songs;
					if (!songsOfAlbum.TryGetValue(albumId, out songs))
					{
						songs = new List<XmlElement>();
						songsOfAlbum[albumId] = songs;
					}
					songs.Add(songItem);
				}
				ArrayList albums = new ArrayList();
				foreach (XmlElement item in albumItems)
				{
					AlbumInfo album = (AlbumInfo)FromItem(item);
					List<XmlElement> songs;
					songsOfAlbum.TryGetValue(album.ID, out songs);
					if (summaryOnly)
					{
						album.TrackCount = songs != null ? songs.Count : 0;
					}
					else if (songs != null)
					{
						foreach (XmlElement songItem in songs)
						{
							album.Songs.Add(Song(songItem, album.Title));
						}
					}
					albums.Add(Keep(album));
				}
				return albums;
			}
			catch (C4SoapException ex)
			{
				log.Error(string.Format("Unable to read the albums of device {0}", deviceId), ex);
				return null;
			}
		}

		/// <summary>
		/// A device's movies; null when the Director cannot be asked.
		/// </summary>
		public ArrayList GetMovieMediaByDevice(int deviceId)
		{
			return GetMediaByDevice(deviceId, MOVIE);
		}

		/// <summary>
		/// A device's broadcast channels, audio and video, in the order they were added; null
		/// when the Director cannot be asked.
		/// </summary>
		public ArrayList GetBroadcastMediaByDevice(int deviceId)
		{
			return GetMediaByDevice(deviceId, BROADCAST_AUDIO, BROADCAST_VIDEO);
		}

		private ArrayList GetMediaByDevice(int deviceId, params string[] types)
		{
			try
			{
				List<XmlElement> items = new List<XmlElement>();
				foreach (string type in types)
				{
					items.AddRange(ReadItems(deviceId, 0, 0, type));
				}
				items.Sort(delegate(XmlElement a, XmlElement b) { return XmlConvert.ToInt(a["id"]).CompareTo(XmlConvert.ToInt(b["id"])); });
				ArrayList media = new ArrayList();
				foreach (XmlElement item in items)
				{
					media.Add(FromItem(item));
				}
				return media;
			}
			catch (C4SoapException ex)
			{
				log.Error(string.Format("Unable to read the {0} media of device {1}", string.Join(", ", types), deviceId), ex);
				return null;
			}
		}

		/// <summary>
		/// An album with its songs (a playlist album with the playlist's songs): the object last
		/// handed out for it, filled anew; null when there is no such album or the Director cannot
		/// be asked.
		/// </summary>
		public AlbumInfo GetAlbumMediaInfo(int id)
		{
			AlbumInfo album = ReadAlbumMediaInfo(id);
			AlbumInfo kept;
			lock (m_albums)
			{
				if (album == null || !m_albums.TryGetValue(id, out kept))
				{
					return album != null ? Keep(album) : null;
				}
				kept.Apply(album);
				return kept;
			}
		}

		/// <summary>
		/// An album with its songs, as a new object; null as GetAlbumMediaInfo.
		/// </summary>
		private AlbumInfo ReadAlbumMediaInfo(int id)
		{
			try
			{
				return ReadAlbum(ReadItem(id));
			}
			catch (C4SoapException ex)
			{
				log.Error(string.Format("Unable to read album {0}", id), ex);
				return null;
			}
		}

		/// <summary>
		/// Notes an album as the one last handed out for its id (see m_albums); other media pass.
		/// </summary>
		private T Keep<T>(T media) where T : MediaInfo
		{
			AlbumInfo album = media as AlbumInfo;
			if (album != null)
			{
				lock (m_albums)
				{
					m_albums[album.ID] = album;
				}
			}
			return media;
		}

		/// <summary>
		/// A playlist with its songs; null when there is no such playlist or the Director cannot
		/// be asked.
		/// </summary>
		public PlaylistInfo GetPlaylistMediaInfo(int id)
		{
			try
			{
				XmlElement item = ReadItem(id);
				if (XmlConvert.ToText(item["type"]) != PLAYLIST)
				{
					return null;
				}
				return new PlaylistInfo(ReadAlbum(item));
			}
			catch (C4SoapException ex)
			{
				log.Error(string.Format("Unable to read playlist {0}", id), ex);
				return null;
			}
		}

		/// <summary>
		/// The playlists of all devices, without their songs; null when the Director cannot be
		/// asked.
		/// </summary>
		public List<PlaylistInfo> GetAllPlaylists()
		{
			try
			{
				List<PlaylistInfo> playlists = new List<PlaylistInfo>();
				foreach (XmlElement item in ReadItems(0, 0, 0, PLAYLIST))
				{
					playlists.Add(new PlaylistInfo((AlbumInfo)FromItem(item)));
				}
				return playlists;
			}
			catch (C4SoapException ex)
			{
				log.Error("Unable to read the playlists", ex);
				return null;
			}
		}

		/// <summary>
		/// The media items of GetMedia that match the filters given (0 and "" match all).
		/// </summary>
		private List<XmlElement> ReadItems(int deviceId, int id, int parentId, string type)
		{
			List<C4SoapParam> parameters = new List<C4SoapParam>();
			if (deviceId != 0)
			{
				parameters.Add(C4SoapParam.Int("deviceid", deviceId));
			}
			if (id != 0)
			{
				parameters.Add(C4SoapParam.Int("id", id));
			}
			if (parentId != 0)
			{
				parameters.Add(C4SoapParam.Int("parentid", parentId));
			}
			if (type.Length > 0)
			{
				parameters.Add(C4SoapParam.String("type", type));
			}
			XmlElement media = m_system.Controller.Request("GetMedia", parameters.ToArray())["media"];
			List<XmlElement> items = new List<XmlElement>();
			if (media != null)
			{
				foreach (XmlNode node in media.ChildNodes)
				{
					if (node is XmlElement && node.Name == "item")
					{
						items.Add((XmlElement)node);
					}
				}
			}
			return items;
		}

		/// <summary>
		/// One media item; throws C4SoapException when there is none.
		/// </summary>
		private XmlElement ReadItem(int id)
		{
			List<XmlElement> items = ReadItems(0, id, 0, "");
			if (items.Count == 0)
			{
				throw new C4SoapException(string.Format("No media {0}", id));
			}
			return items[0];
		}

		/// <summary>
		/// The album of an ALBUM or PLAYLIST item, with its songs; null for other items.
		/// </summary>
		private AlbumInfo ReadAlbum(XmlElement item)
		{
			AlbumInfo album = FromItem(item) as AlbumInfo;
			if (album == null)
			{
				return null;
			}
			if (album.PlayList)
			{
				album.Songs.AddRange(ReadPlaylistSongs(item));
			}
			else
			{
				foreach (XmlElement songItem in ReadItems(0, 0, album.ID, SONG))
				{
					album.Songs.Add(Song(songItem, album.Title));
				}
			}
			return album;
		}

		/// <summary>
		/// The songs of a PLAYLIST item, in order; songs that are gone are left out.
		/// </summary>
		private List<SongInfo> ReadPlaylistSongs(XmlElement item)
		{
			List<SongInfo> songs = new List<SongInfo>();
			XmlElement entries = item["songs"];
			if (entries == null)
			{
				return songs;
			}
			Dictionary<int, SongInfo> read = new Dictionary<int, SongInfo>();
			Dictionary<int, string> albumTitles = new Dictionary<int, string>();
			foreach (XmlNode entry in entries.SelectNodes("songid"))
			{
				int songId = XmlConvert.ToInt(entry);
				SongInfo song;
				if (!read.TryGetValue(songId, out song))
				{
					song = ReadSong(songId, albumTitles);
					read[songId] = song;
				}
				if (song != null)
				{
					songs.Add(song.Clone());
				}
			}
			return songs;
		}

		/// <summary>
		/// A song with its album's title (titles read are kept in albumTitles); null when there is
		/// no such song.
		/// </summary>
		private SongInfo ReadSong(int id, Dictionary<int, string> albumTitles)
		{
			XmlElement item;
			try
			{
				item = ReadItem(id);
			}
			catch (C4SoapException ex)
			{
				log.Warn(string.Format("Song {0} cannot be read", id), ex);
				return null;
			}
			if (XmlConvert.ToText(item["type"]) != SONG)
			{
				return null;
			}
			int albumId = XmlConvert.ToInt(item["parentid"]);
			string title;
			if (!albumTitles.TryGetValue(albumId, out title))
			{
				title = "";
				if (albumId != 0)
				{
					try
					{
						AlbumInfo album = FromItem(ReadItem(albumId)) as AlbumInfo;
						title = album != null ? album.Title : "";
					}
					catch (C4SoapException)
					{
						// The song's album is gone: no title.
					}
				}
				albumTitles[albumId] = title;
			}
			return Song(item, title);
		}

		private static SongInfo Song(XmlElement item, string albumTitle)
		{
			SongInfo song = (SongInfo)FromItem(item);
			song.AlbumTitle = albumTitle;
			return song;
		}

		/// <summary>
		/// The media a Director media item stands for (its data read by the kind's FromXml, its
		/// id, device and name from the item); null for a type not known here.
		/// </summary>
		private static MediaInfo FromItem(XmlElement item)
		{
			string type = XmlConvert.ToText(item["type"]);
			MediaInfo info;
			switch (type)
			{
				case ALBUM:
				case PLAYLIST:
					info = new AlbumInfo();
					break;
				case SONG:
					info = new SongInfo();
					break;
				case MOVIE:
					info = new MovieInfo();
					break;
				case BROADCAST_AUDIO:
				case BROADCAST_VIDEO:
					info = new BroadcastInfo();
					break;
				default:
					return null;
			}
			XmlElement data = item["data"];
			if (data != null)
			{
				foreach (XmlNode node in data.ChildNodes)
				{
					if (node is XmlElement)
					{
						info.FromXml(node);
						break;
					}
				}
			}
			info.ID = XmlConvert.ToInt(item["id"]);
			info.DeviceId = XmlConvert.ToInt(item["deviceid"]);
			string name = XmlConvert.ToText(item["name"]);
			if (info is AlbumInfo)
			{
				AlbumInfo album = (AlbumInfo)info;
				album.PlayList = type == PLAYLIST;
				album.Title = name;
			}
			else if (info is SongInfo)
			{
				((SongInfo)info).AlbumId = XmlConvert.ToInt(item["parentid"]);
				((SongInfo)info).Name = name;
			}
			else if (info is MovieInfo)
			{
				((MovieInfo)info).Title = name;
			}
			else
			{
				((BroadcastInfo)info).AudioOnly = type == BROADCAST_AUDIO;
				((BroadcastInfo)info).Name = name;
			}
			return info;
		}

		#endregion

		#region Albums and songs

		/// <summary>
		/// Adds an album with its songs to a device (a playlist album as AddPlaylistMedia does);
		/// returns its id, which the album and its songs get too.
		/// </summary>
		public int AddAlbumMedia(int deviceId, AlbumInfo info)
		{
			if (info.PlayList)
			{
				return AddPlaylistMedia(deviceId, info);
			}
			info.ID = AddItem(deviceId, ALBUM, info.Title, info.ToDataXml(), 0);
			info.DeviceId = deviceId;
			foreach (object song in info.Songs)
			{
				SongInfo songInfo = song as SongInfo;
				if (songInfo != null)
				{
					AddSong(deviceId, info, songInfo);
				}
			}
			return info.ID;
		}

		/// <summary>
		/// Stores an album's fields and the songs it holds: a song it holds that the Director has
		/// is changed (and moved to the album), one it does not have is added. Songs the album
		/// does not hold are left as they are, so an album with no songs changes only its own
		/// fields. Raises BeginMediaModified with the album first. An album not yet added is
		/// added.
		/// </summary>
		public void EditAlbumMedia(int deviceId, AlbumInfo info)
		{
			if (info.ID == 0)
			{
				AddAlbumMedia(deviceId, info);
				return;
			}
			m_system.OnBeginMediaModified(deviceId, info);
			if (info.PlayList)
			{
				ModifyItem(info.ID, info.Title, PlaylistData(info.ID, info.Title), -1);
				return;
			}
			ModifyItem(info.ID, info.Title, info.ToDataXml(), -1);
			foreach (object song in info.Songs)
			{
				SongInfo songInfo = song as SongInfo;
				if (songInfo != null)
				{
					SaveSong(deviceId, info, songInfo);
				}
			}
		}

		/// <summary>
		/// Removes an album and its songs from its device; the songs leave the playlists too.
		/// </summary>
		public void RemoveAlbumInfo(int deviceId, AlbumInfo info)
		{
			RemoveAlbumInfo(deviceId, info, false);
		}

		/// <summary>
		/// Removes an album and its songs; with removeFiles the songs' files are deleted from the
		/// device's media share as well (when it can be reached).
		/// </summary>
		public void RemoveAlbumInfo(int deviceId, AlbumInfo info, bool removeFiles)
		{
			if (removeFiles)
			{
				AlbumInfo album = GetAlbumMediaInfo(info.ID) ?? info;
				foreach (object song in album.Songs)
				{
					SongInfo songInfo = song as SongInfo;
					if (songInfo != null)
					{
						DeleteFile(deviceId, songInfo);
					}
				}
			}
			RemoveItem(info.ID);
		}

		/// <summary>
		/// Puts a song in an album: a song the Director has moves there (on the album's device),
		/// any other is added to it. The song gets its id.
		/// </summary>
		public void AddSongToAlbum(AlbumInfo album, SongInfo song)
		{
			int deviceId = album.DeviceId != 0 ? album.DeviceId : XmlConvert.ToInt(ReadItem(album.ID)["deviceid"]);
			SaveSong(deviceId, album, song);
		}

		/// <summary>
		/// Removes a song from its album (and from the playlists); with removeFiles its file is
		/// deleted as well.
		/// </summary>
		public void RemoveSongFromAlbum(int deviceId, AlbumInfo album, SongInfo song, bool removeFiles)
		{
			if (removeFiles)
			{
				DeleteFile(deviceId, song);
			}
			RemoveItem(song.ID);
		}

		/// <summary>
		/// Removes songs (SongInfo) as RemoveSongFromAlbum does.
		/// </summary>
		public void RemoveSongsFromAlbum(int deviceId, AlbumInfo album, ArrayList songs, bool removeFiles)
		{
			foreach (object song in songs)
			{
				SongInfo songInfo = song as SongInfo;
				if (songInfo != null)
				{
					RemoveSongFromAlbum(deviceId, album, songInfo, removeFiles);
				}
			}
		}

		/// <summary>
		/// Changes a song the Director has and puts it in the album; adds it when the Director
		/// does not have it (or cannot move it to the album).
		/// </summary>
		private void SaveSong(int deviceId, AlbumInfo album, SongInfo song)
		{
			if (song.ID != 0)
			{
				try
				{
					ModifyItem(song.ID, song.Name, song.ToXml(false), album.ID);
					song.AlbumId = album.ID;
					song.AlbumTitle = album.Title;
					return;
				}
				catch (C4SoapException ex)
				{
					log.Info(string.Format("Song {0} is added to album {1} as a new song", song.ID, album.ID), ex);
				}
			}
			AddSong(deviceId, album, song);
		}

		private void AddSong(int deviceId, AlbumInfo album, SongInfo song)
		{
			song.AlbumTitle = album.Title;
			song.ID = AddItem(deviceId, SONG, song.Name, song.ToXml(false), album.ID);
			song.AlbumId = album.ID;
			song.DeviceId = deviceId;
		}

		/// <summary>
		/// Deletes a song's file from the device's media share; a file that cannot be reached or
		/// deleted is logged.
		/// </summary>
		private void DeleteFile(int deviceId, SongInfo song)
		{
			if (song.Location.Length == 0)
			{
				return;
			}
			string path = GetNormalizeAudioPath(GetAbsoluteAudioPath(m_system.ItemManager.DeviceFromID(deviceId), song.Location));
			if (path == null)
			{
				log.WarnFormat("The media share of device {0} cannot be reached: {1} is not deleted", deviceId, song.Location);
				return;
			}
			try
			{
				if (File.Exists(path))
				{
					File.Delete(path);
				}
			}
			catch (Exception ex)
			{
				if (!(ex is IOException) && !(ex is UnauthorizedAccessException))
				{
					throw;
				}
				log.Warn(string.Format("Unable to delete {0}", path), ex);
			}
		}

		#endregion

		#region Movies and broadcasts

		/// <summary>
		/// Adds a movie to a device; returns its id, which the movie gets too.
		/// </summary>
		public int AddMovieMedia(int deviceId, MovieInfo info)
		{
			info.ID = AddItem(deviceId, MOVIE, info.Title, info.ToXml(true), 0);
			info.DeviceId = deviceId;
			return info.ID;
		}

		/// <summary>
		/// Stores a movie's fields; raises BeginMediaModified with it first. A movie not yet added
		/// is added.
		/// </summary>
		public void EditMovieMedia(int deviceId, MovieInfo info)
		{
			if (info.ID == 0)
			{
				AddMovieMedia(deviceId, info);
				return;
			}
			m_system.OnBeginMediaModified(deviceId, info);
			ModifyItem(info.ID, info.Title, info.ToXml(true), -1);
		}

		public void RemoveMovieInfo(int deviceId, MovieInfo info)
		{
			RemoveItem(info.ID);
		}

		/// <summary>
		/// Adds broadcast channels (BroadcastInfo) to a device; each gets its id.
		/// </summary>
		public void BulkAddBroadcastMedia(int deviceId, ArrayList list)
		{
			foreach (object item in list)
			{
				BroadcastInfo info = item as BroadcastInfo;
				if (info != null)
				{
					info.ID = AddItem(deviceId, info.AudioOnly ? BROADCAST_AUDIO : BROADCAST_VIDEO, info.Name, info.ToXml(true), 0);
					info.DeviceId = deviceId;
				}
			}
		}

		public void RemoveBroadcastInfo(int deviceId, BroadcastInfo info)
		{
			RemoveItem(info.ID);
		}

		/// <summary>
		/// Removes all media of a device (AllMediaRemoved with ALL follows).
		/// </summary>
		public void RemoveMediaByDevice(int deviceId)
		{
			m_system.Controller.Request("RemoveAllMedia", C4SoapParam.Int("deviceid", deviceId));
		}

		#endregion

		#region Playlists

		/// <summary>
		/// Adds a playlist (an album with PlayList set) to a device, with those of its songs the
		/// Director has; returns its id, which the album gets too.
		/// </summary>
		public int AddPlaylistMedia(int deviceId, AlbumInfo info)
		{
			info.PlayList = true;
			info.ID = AddItem(deviceId, PLAYLIST, info.Title, PlaylistData(0, info.Title), 0);
			info.DeviceId = deviceId;
			foreach (object song in info.Songs)
			{
				SongInfo songInfo = song as SongInfo;
				if (songInfo != null && songInfo.ID != 0)
				{
					m_system.Controller.Request("AddSongToPlaylist", C4SoapParam.Int("id", info.ID), C4SoapParam.Int("songid", songInfo.ID));
				}
			}
			return info.ID;
		}

		/// <summary>
		/// Gives a playlist a new title; raises BeginMediaModified with it first.
		/// </summary>
		public void RenamePlaylist(int deviceId, PlaylistInfo info, string name)
		{
			m_system.OnBeginMediaModified(deviceId, info);
			ModifyItem(info.ID, name, PlaylistData(info.ID, name), -1);
		}

		public void RemovePlaylistInfo(int deviceId, PlaylistInfo info)
		{
			RemoveItem(info.ID);
		}

		/// <summary>
		/// Removes the playlists of every device (AllMediaRemoved with PLAYLIST follows for each
		/// device that had some).
		/// </summary>
		public void RemoveAllPlaylists()
		{
			List<int> devices = new List<int>();
			foreach (XmlElement item in ReadItems(0, 0, 0, PLAYLIST))
			{
				int deviceId = XmlConvert.ToInt(item["deviceid"]);
				if (!devices.Contains(deviceId))
				{
					devices.Add(deviceId);
				}
			}
			foreach (int deviceId in devices)
			{
				m_system.Controller.Request("RemoveAllMedia", C4SoapParam.Int("deviceid", deviceId), C4SoapParam.String("type", PLAYLIST));
			}
		}

		/// <summary>
		/// Puts a song (one the Director has) in a playlist at a position counted from 1; 0, or a
		/// position past the end, puts it last.
		/// </summary>
		public void AddSongToPlayList(PlaylistInfo playlist, SongInfo song, int position)
		{
			m_system.Controller.Request("AddSongToPlaylist",
				C4SoapParam.Int("id", playlist.ID),
				C4SoapParam.Int("songid", song.ID),
				C4SoapParam.Int("index", position > 0 ? position - 1 : -1));
		}

		/// <summary>
		/// Takes the song (every entry of it) out of the playlist; nothing happens when it is not
		/// in it.
		/// </summary>
		public void RemoveSongFromPlaylist(PlaylistInfo playlist, SongInfo song)
		{
			m_system.Controller.Request("RemoveSongFromPlaylist", C4SoapParam.Int("id", playlist.ID), C4SoapParam.Int("songid", song.ID));
		}

		private static string PlaylistData(int id, string title)
		{
			PlaylistInfo playlist = new PlaylistInfo();
			playlist.ID = id;
			playlist.Title = title;
			return playlist.ToXml(false);
		}

		#endregion

		#region Director requests

		private int AddItem(int deviceId, string type, string name, string data, int parentId)
		{
			List<C4SoapParam> parameters = new List<C4SoapParam>();
			parameters.Add(C4SoapParam.Int("deviceid", deviceId));
			parameters.Add(C4SoapParam.String("type", type));
			parameters.Add(C4SoapParam.String("name", name));
			parameters.Add(C4SoapParam.Xml("data", data));
			if (parentId != 0)
			{
				parameters.Add(C4SoapParam.Int("parentid", parentId));
			}
			return XmlConvert.ToInt(m_system.Controller.Request("AddMedia", parameters.ToArray())["id"]);
		}

		/// <summary>
		/// Changes a media item's name and data, and its parent unless parentId is -1.
		/// </summary>
		private void ModifyItem(int id, string name, string data, int parentId)
		{
			List<C4SoapParam> parameters = new List<C4SoapParam>();
			parameters.Add(C4SoapParam.Int("id", id));
			parameters.Add(C4SoapParam.String("name", name));
			parameters.Add(C4SoapParam.Xml("data", data));
			if (parentId != -1)
			{
				parameters.Add(C4SoapParam.Int("parentid", parentId));
			}
			m_system.Controller.Request("ModifyMedia", parameters.ToArray());
		}

		private void RemoveItem(int id)
		{
			m_system.Controller.Request("RemoveMedia", C4SoapParam.Int("id", id));
		}

		#endregion

		#region Paths

		/// <summary>
		/// Where a location of a device's media is on its media share: the share, the media path
		/// and the location joined with '/' (the share as the driver names it, e.g.
		/// smb://host:139/...). Null when the device has no file-based media driver or its share
		/// cannot be reached.
		/// </summary>
		public string GetAbsoluteAudioPath(Device device, string location)
		{
			IFileBasedMediaDriver driver = device != null ? device.Driver as IFileBasedMediaDriver : null;
			if (driver == null || !driver.IsOnline || string.IsNullOrEmpty(driver.MediaSharePath))
			{
				return null;
			}
			string path = driver.MediaSharePath.TrimEnd('/', '\\');
			foreach (string part in new string[] { driver.MediaPath, location })
			{
				string trimmed = (part ?? "").Trim('/', '\\');
				if (trimmed.Length > 0)
				{
					path += "/" + trimmed;
				}
			}
			return path;
		}

		/// <summary>
		/// A share path as Windows opens it: scheme://host[:port]/rest becomes \\host\rest
		/// (file:///path becomes path), and '/' becomes '\'. Null for null.
		/// </summary>
		public string GetNormalizeAudioPath(string path)
		{
			if (path == null)
			{
				return null;
			}
			Match match = Regex.Match(path, @"^(?<scheme>[A-Za-z][A-Za-z0-9+.-]*)://(?<host>[^/:\\]*)(:\d+)?(?<rest>.*)$");
			if (match.Success)
			{
				string rest = match.Groups["rest"].Value;
				if (match.Groups["scheme"].Value.ToLowerInvariant() == "file")
				{
					// file:///C:/x names C:/x; file:///home/x names /home/x.
					path = Regex.IsMatch(rest, @"^/[A-Za-z]:") ? rest.Substring(1) : rest;
				}
				else
				{
					path = @"\\" + match.Groups["host"].Value + rest;
				}
			}
			return path.Replace('/', '\\');
		}

		#endregion

		#region Scanning

		/// <summary>
		/// The schedule of the Director's own scans of the digital media devices; a new schedule
		/// when none was set or the Director cannot be asked (logged).
		/// </summary>
		public MediaDigitalScanSchedule GetDigitalScanSchedule()
		{
			try
			{
				XmlElement schedule = m_system.Controller.Request("GetMediaScanSchedule")["scanschedule"];
				return MediaDigitalScanSchedule.FromXml(schedule != null ? schedule["schedule"] : null);
			}
			catch (C4SoapException ex)
			{
				log.Error("Unable to read the media scan schedule", ex);
				return new MediaDigitalScanSchedule();
			}
		}

		public void SetDigitalScanSchedule(MediaDigitalScanSchedule schedule)
		{
			m_system.Controller.Request("SetMediaScanSchedule", C4SoapParam.Xml("schedule", schedule.ToXml()));
		}

		/// <summary>
		/// Starts a scan of the whole media path of each device (its file-based media driver
		/// scans; its progress comes as MediaScanProgress).
		/// </summary>
		public void StartDigitalScan(List<int> deviceIds, List<string> audioExtensions, List<string> videoExtensions, bool useLookup, bool setImageFromLookup, bool removeStaleMedia, bool syncFromTags, bool playlists, bool iTunes)
		{
			foreach (int deviceId in deviceIds)
			{
				IFileBasedMediaDriver driver = FileBasedDriver(deviceId);
				if (driver == null)
				{
					log.WarnFormat("Device {0} has no media files to scan", deviceId);
					continue;
				}
				driver.StartScan(null, audioExtensions, videoExtensions, useLookup && m_allowMediaLookup, setImageFromLookup, removeStaleMedia, syncFromTags, playlists, iTunes);
				lock (m_scanningDevices)
				{
					if (!m_scanningDevices.Contains(deviceId))
					{
						m_scanningDevices.Add(deviceId);
					}
				}
			}
		}

		/// <summary>
		/// Stops the scans StartDigitalScan started.
		/// </summary>
		public void StopDigitalScan()
		{
			List<int> devices;
			lock (m_scanningDevices)
			{
				devices = new List<int>(m_scanningDevices);
				m_scanningDevices.Clear();
			}
			foreach (int deviceId in devices)
			{
				IFileBasedMediaDriver driver = FileBasedDriver(deviceId);
				if (driver != null)
				{
					driver.StopScan();
				}
			}
		}

		private IFileBasedMediaDriver FileBasedDriver(int deviceId)
		{
			Device device = m_system.ItemManager.DeviceFromID(deviceId);
			return device != null ? device.Driver as IFileBasedMediaDriver : null;
		}

		/// <summary>
		/// Has a disc changer identify the discs in the slots given (int); its progress comes as
		/// MediaScanProgress.
		/// </summary>
		public void ScanDiscChanger(Device device, ArrayList locations)
		{
			if (device != null && device.Driver != null)
			{
				device.Driver.IdentifyMedia(locations);
			}
		}

		public void StopScanningDiscChanger(Device device)
		{
			if (device != null && device.Driver != null)
			{
				device.Driver.StopIdentifyMedia();
			}
		}

		#endregion

		#region Export and import

		/// <summary>
		/// Asks for a file and writes the device's media into it (XML: &lt;media&gt; with the
		/// albums and their songs, movies, broadcasts and playlists with their songs). A failure
		/// is logged and shown.
		/// </summary>
		public void ExportDeviceMedia(Device device)
		{
			if (device == null)
			{
				return;
			}
			string fileName;
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				dialog.Filter = "XML Files(*.xml)|*.xml";
				dialog.FileName = device.Name + ".xml";
				dialog.OverwritePrompt = true;
				if (dialog.ShowDialog(m_system.OwnerWindow) != DialogResult.OK)
				{
					return;
				}
				fileName = dialog.FileName;
			}
			try
			{
				ArrayList albums = GetAlbumMediaByDevice(device.ID);
				ArrayList movies = GetMovieMediaByDevice(device.ID);
				ArrayList broadcasts = GetBroadcastMediaByDevice(device.ID);
				if (albums == null || movies == null || broadcasts == null)
				{
					throw new C4SoapException("The media cannot be read from the Director");
				}
				XmlWriterSettings settings = new XmlWriterSettings();
				settings.Indent = true;
				using (XmlWriter writer = XmlWriter.Create(fileName, settings))
				{
					writer.WriteStartElement("media");
					writer.WriteAttributeString("device", device.Name);
					foreach (ArrayList list in new ArrayList[] { albums, movies, broadcasts })
					{
						foreach (MediaInfo media in list)
						{
							WriteXml(writer, media.ToXml(true));
						}
					}
					foreach (XmlElement item in ReadItems(device.ID, 0, 0, PLAYLIST))
					{
						WriteXml(writer, new PlaylistInfo(ReadAlbum(item)).ToXml(true));
					}
					writer.WriteEndElement();
				}
			}
			catch (Exception ex)
			{
				if (!(ex is C4SoapException) && !(ex is IOException) && !(ex is UnauthorizedAccessException))
				{
					throw;
				}
				log.Error(string.Format("Unable to export the media of {0}", device.Name), ex);
				m_system.ShowMessageBox(string.Format("Unable to export the media of {0}.\n{1}", device.Name, ex.Message),
					m_system.ApplicationTargetName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Adds the media of a file ExportDeviceMedia wrote to a device: with importMedia its
		/// albums, movies, broadcasts and playlists, else its playlists only. A playlist's songs
		/// are the project's songs of the same location (or, without one, title and album title);
		/// others are left out. Raises MediaDeviceChanged at the end. A failure is logged and
		/// shown.
		/// </summary>
		public void ImportDeviceMedia(string fileName, Device device, bool importMedia)
		{
			if (device == null)
			{
				return;
			}
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(fileName);
				XmlElement root = doc.DocumentElement;
				if (importMedia)
				{
					foreach (XmlNode node in root.SelectNodes("album"))
					{
						AlbumInfo album = new AlbumInfo();
						album.FromXml(node);
						album.ID = 0;
						foreach (SongInfo song in album.Songs)
						{
							song.ID = 0;
						}
						AddAlbumMedia(device.ID, album);
					}
					foreach (XmlNode node in root.SelectNodes("movie"))
					{
						MovieInfo movie = new MovieInfo();
						movie.FromXml(node);
						AddMovieMedia(device.ID, movie);
					}
					ArrayList broadcasts = new ArrayList();
					foreach (XmlNode node in root.SelectNodes("broadcast"))
					{
						BroadcastInfo broadcast = new BroadcastInfo();
						broadcast.FromXml(node);
						broadcasts.Add(broadcast);
					}
					BulkAddBroadcastMedia(device.ID, broadcasts);
				}
				XmlNodeList playlists = root.SelectNodes("playlist");
				if (playlists.Count > 0)
				{
					List<SongInfo> projectSongs = ReadAllSongs();
					foreach (XmlNode node in playlists)
					{
						PlaylistInfo playlist = new PlaylistInfo();
						playlist.FromXml(node);
						AlbumInfo album = new AlbumInfo();
						album.PlayList = true;
						album.Title = playlist.Title;
						foreach (SongInfo song in playlist.Songs)
						{
							SongInfo match = FindSong(projectSongs, song);
							if (match != null)
							{
								album.Songs.Add(match);
							}
						}
						AddPlaylistMedia(device.ID, album);
					}
				}
			}
			catch (Exception ex)
			{
				if (!(ex is C4SoapException) && !(ex is IOException) && !(ex is XmlException) && !(ex is UnauthorizedAccessException))
				{
					throw;
				}
				log.Error(string.Format("Unable to import {0} to {1}", fileName, device.Name), ex);
				m_system.ShowMessageBox(string.Format("Unable to import {0}.\n{1}", fileName, ex.Message),
					m_system.ApplicationTargetName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			m_system.OnMediaDeviceChanged(device.ID);
		}

		/// <summary>
		/// Every song of the project, with its album's title.
		/// </summary>
		private List<SongInfo> ReadAllSongs()
		{
			Dictionary<int, string> titles = new Dictionary<int, string>();
			foreach (XmlElement item in ReadItems(0, 0, 0, ALBUM))
			{
				titles[XmlConvert.ToInt(item["id"])] = ((AlbumInfo)FromItem(item)).Title;
			}
			List<SongInfo> songs = new List<SongInfo>();
			foreach (XmlElement item in ReadItems(0, 0, 0, SONG))
			{
				string title;
				titles.TryGetValue(XmlConvert.ToInt(item["parentid"]), out title);
				songs.Add(Song(item, title ?? ""));
			}
			return songs;
		}

		private static SongInfo FindSong(List<SongInfo> songs, SongInfo song)
		{
			foreach (SongInfo candidate in songs)
			{
				if (song.Location.Length > 0
					? string.Equals(candidate.Location, song.Location, StringComparison.OrdinalIgnoreCase)
					: candidate.Name == song.Name && candidate.AlbumTitle == song.AlbumTitle)
				{
					return candidate;
				}
			}
			return null;
		}

		private static void WriteXml(XmlWriter writer, string xml)
		{
			XmlDocument doc = XmlConvert.CreateDocument(xml);
			doc.DocumentElement.WriteTo(writer);
		}

		#endregion

		#region Director events

		/// <summary>
		/// A Director event, on the reader thread: media events are queued for the worker.
		/// </summary>
		private void OnDirectorEvent(XmlElement message)
		{
			switch (message.GetAttribute("name"))
			{
				case "MediaAdded":
				case "MediaModified":
				case "MediaRemoved":
				case "AllMediaRemoved":
				case "SongAddedToPlaylist":
				case "SongRemovedFromPlaylist":
					break;
				default:
					return;
			}
			lock (m_eventLock)
			{
				m_events.Enqueue(message);
				if (m_processingEvents)
				{
					return;
				}
				m_processingEvents = true;
			}
			ThreadPool.QueueUserWorkItem(ProcessEvents);
		}

		/// <summary>
		/// Takes the queued events in order, a batch at a time; the albums whose songs changed in
		/// a batch are read and reported (MediaModified) after it.
		/// </summary>
		private void ProcessEvents(object state)
		{
			while (true)
			{
				List<XmlElement> batch;
				lock (m_eventLock)
				{
					if (m_events.Count == 0)
					{
						m_processingEvents = false;
						return;
					}
					batch = new List<XmlElement>(m_events);
					m_events.Clear();
				}
				if (!m_system.Connected)
				{
					continue;
				}
				List<int> changedAlbums = new List<int>();
				List<int> removed = new List<int>();
				foreach (XmlElement message in batch)
				{
					try
					{
						Apply(message, changedAlbums, removed);
					}
					catch (Exception ex)
					{
						log.Error(string.Format("Unable to take in the Director's {0} event", message.GetAttribute("name")), ex);
					}
				}
				foreach (int albumId in changedAlbums)
				{
					if (!removed.Contains(albumId))
					{
						AlbumInfo album = Keep(ReadAlbumMediaInfo(albumId));
						if (album != null)
						{
							m_system.OnMediaModified(album.DeviceId, album);
						}
					}
				}
			}
		}

		private void Apply(XmlElement message, List<int> changedAlbums, List<int> removed)
		{
			switch (message.GetAttribute("name"))
			{
				case "MediaAdded":
				case "MediaModified":
				{
					bool added = message.GetAttribute("name") == "MediaAdded";
					XmlElement item = message["item"];
					string type = XmlConvert.ToText(item["type"]);
					int id = XmlConvert.ToInt(item["id"]);
					if (type == SONG)
					{
						AddOnce(changedAlbums, XmlConvert.ToInt(item["parentid"]));
						AddOnce(changedAlbums, XmlConvert.ToInt(message["oldparentid"]));
					}
					else if (type == ALBUM && !added)
					{
						// Reported with its songs after the batch.
						AddOnce(changedAlbums, id);
					}
					else
					{
						MediaInfo media = Keep(FromItem(item));
						if (media != null)
						{
							if (added)
							{
								m_system.OnMediaAdded(media.DeviceId, media);
							}
							else
							{
								m_system.OnMediaModified(media.DeviceId, media);
							}
						}
					}
					break;
				}
				case "MediaRemoved":
				{
					int id = XmlConvert.ToInt(message["id"]);
					string type = XmlConvert.ToText(message["type"]);
					removed.Add(id);
					if (type == SONG)
					{
						AddOnce(changedAlbums, XmlConvert.ToInt(message["parentid"]));
					}
					m_system.OnMediaRemoved(XmlConvert.ToInt(message["deviceid"]), id, type);
					break;
				}
				case "AllMediaRemoved":
					m_system.OnAllMediaRemoved(XmlConvert.ToInt(message["deviceid"]), XmlConvert.ToText(message["type"]));
					break;
				case "SongAddedToPlaylist":
				{
					SongInfo song = ReadSong(XmlConvert.ToInt(message["songid"]), new Dictionary<int, string>());
					if (song != null)
					{
						m_system.OnSongAddedToPlaylist(XmlConvert.ToInt(message["id"]), song);
					}
					break;
				}
				case "SongRemovedFromPlaylist":
					m_system.OnSongRemovedFromPlaylist(XmlConvert.ToInt(message["id"]), XmlConvert.ToInt(message["songid"]));
					break;
			}
		}

		private static void AddOnce(List<int> ids, int id)
		{
			if (id != 0 && !ids.Contains(id))
			{
				ids.Add(id);
			}
		}

		#endregion
	}
}
