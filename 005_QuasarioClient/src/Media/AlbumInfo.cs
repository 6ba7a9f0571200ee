using System.Collections;
using System.Xml;

namespace Quasario.Client
{
	/// <summary>
	/// An album (a CD, a folder of music files) with its songs (Songs, SongInfo), or a playlist
	/// (PlayList). A list of albums read without songs carries their number in Tracks. XML:
	/// &lt;album&gt;&lt;id/&gt;&lt;title/&gt;&lt;artist/&gt;&lt;genre/&gt;&lt;description/&gt;&lt;recordlabel/&gt;&lt;releasedate/&gt;
	/// &lt;location/&gt;&lt;tracks/&gt;&lt;playlist/&gt;&lt;image/&gt;&lt;songs&gt;&lt;song/&gt;...&lt;/songs&gt;&lt;/album&gt;;
	/// a &lt;playlist&gt; element (PlaylistInfo) reads as a playlist album.
	/// </summary>
	public class AlbumInfo : MediaInfo
	{
		private string m_title = "";
		private string m_artist = "";
		private string m_genre = "";
		private string m_description = "";
		private string m_recordLabel = "";
		private string m_releaseDate = "";
		private bool m_playList;
		private int m_trackCount;
		private readonly ArrayList m_songs = new ArrayList();

		/// <summary>
		/// True once the album's details were read from the online lookup service.
		/// </summary>
		public bool HasDetails;

		/// <summary>
		/// The lookup service's attribution ("{url}"), added to the Description by the album
		/// editor; not kept with the album.
		/// </summary>
		public string attribUrl = "";

		public AlbumInfo()
		{
		}

		/// <summary>
		/// A copy of the album, with copies of its songs.
		/// </summary>
		public AlbumInfo(AlbumInfo info)
		{
			Apply(info);
		}

		public string Title
		{
			get { return m_title; }
			set { m_title = value ?? ""; }
		}

		public string Artist
		{
			get { return m_artist; }
			set { m_artist = value ?? ""; }
		}

		public string Genre
		{
			get { return m_genre; }
			set { m_genre = value ?? ""; }
		}

		public string Description
		{
			get { return m_description; }
			set { m_description = value ?? ""; }
		}

		public string RecordLabel
		{
			get { return m_recordLabel; }
			set { m_recordLabel = value ?? ""; }
		}

		/// <summary>
		/// The release year or date, as text.
		/// </summary>
		public string ReleaseDate
		{
			get { return m_releaseDate; }
			set { m_releaseDate = value ?? ""; }
		}

		/// <summary>
		/// True for a playlist: its songs are songs of other albums.
		/// </summary>
		public bool PlayList
		{
			get { return m_playList; }
			set { m_playList = value; }
		}

		/// <summary>
		/// The songs (SongInfo), in order; empty when the album was read without them.
		/// </summary>
		public ArrayList Songs
		{
			get { return m_songs; }
		}

		/// <summary>
		/// The number of songs: of Songs when it holds any, else as the Director counted them.
		/// </summary>
		public int Tracks
		{
			get { return m_songs.Count > 0 ? m_songs.Count : m_trackCount; }
		}

		internal int TrackCount
		{
			set { m_trackCount = value; }
		}

		/// <summary>
		/// Makes this album a copy of another one, its songs copied too.
		/// </summary>
		public void Apply(AlbumInfo info)
		{
			CopyCommon(info);
			m_title = info.m_title;
			m_artist = info.m_artist;
			m_genre = info.m_genre;
			m_description = info.m_description;
			m_recordLabel = info.m_recordLabel;
			m_releaseDate = info.m_releaseDate;
			m_playList = info.m_playList;
			m_trackCount = info.m_trackCount;
			HasDetails = info.HasDetails;
			attribUrl = info.attribUrl;
			ArrayList songs = new ArrayList();
			foreach (object song in info.m_songs)
			{
				SongInfo songInfo = song as SongInfo;
				songs.Add(songInfo != null ? songInfo.Clone() : song);
			}
			m_songs.Clear();
			m_songs.AddRange(songs);
		}

		public override string ToString()
		{
			return m_title;
		}

		#region Xml

		public override void FromXml(XmlNode node)
		{
			ReadCommon(node);
			m_playList = node.Name == "playlist" || XmlConvert.ToBoolean(node["playlist"]);
			Title = node["title"] != null ? node["title"].InnerText : XmlConvert.ToText(node["name"]);
			Artist = XmlConvert.ToText(node["artist"]);
			Genre = XmlConvert.ToText(node["genre"]);
			Description = XmlConvert.ToText(node["description"]);
			RecordLabel = XmlConvert.ToText(node["recordlabel"]);
			ReleaseDate = XmlConvert.ToText(node["releasedate"]);
			m_trackCount = XmlConvert.ToInt(node["tracks"]);
			m_songs.Clear();
			XmlNode songs = node["songs"];
			if (songs != null)
			{
				foreach (XmlNode songNode in songs.SelectNodes("song"))
				{
					SongInfo song = new SongInfo();
					song.FromXml(songNode);
					song.AlbumId = ID;
					m_songs.Add(song);
				}
			}
		}

		/// <summary>
		/// With all, the image and the songs as well.
		/// </summary>
		public override string ToXml(bool all)
		{
			return WriteElement("album", delegate(XmlWriter writer)
			{
				WriteFields(writer, all);
				if (all)
				{
					writer.WriteStartElement("songs");
					foreach (object song in m_songs)
					{
						SongInfo songInfo = song as SongInfo;
						if (songInfo != null)
						{
							WriteRaw(writer, songInfo.ToXml(true));
						}
					}
					writer.WriteEndElement();
				}
			});
		}

		/// <summary>
		/// The album as the Director keeps it: the fields and the image, not the songs (each song
		/// is media of its own).
		/// </summary>
		internal string ToDataXml()
		{
			return WriteElement("album", delegate(XmlWriter writer)
			{
				WriteFields(writer, true);
			});
		}

		private void WriteFields(XmlWriter writer, bool image)
		{
			WriteCommon(writer, image);
			writer.WriteElementString("title", m_title);
			writer.WriteElementString("artist", m_artist);
			writer.WriteElementString("genre", m_genre);
			writer.WriteElementString("description", m_description);
			writer.WriteElementString("recordlabel", m_recordLabel);
			writer.WriteElementString("releasedate", m_releaseDate);
			writer.WriteElementString("tracks", Tracks.ToString());
			writer.WriteElementString("playlist", m_playList ? "True" : "False");
		}

		#endregion
	}

	/// <summary>
	/// An album found by the online music lookup service (WebService.AlbumSearch); its details
	/// come with PopulateAlbumDetails.
	/// </summary>
	public class AMGAlbumInfo : AlbumInfo
	{
	}
}
