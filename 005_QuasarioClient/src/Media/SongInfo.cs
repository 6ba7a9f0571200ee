using System.Xml;

namespace Quasario.Client
{
	/// <summary>
	/// A song (track) of an album, or an entry of a playlist. Its Location is the file, relative
	/// to the device's media path. XML:
	/// &lt;song&gt;&lt;id/&gt;&lt;name/&gt;&lt;track/&gt;&lt;artist/&gt;&lt;genre/&gt;&lt;albumtitle/&gt;&lt;location/&gt;&lt;type/&gt;&lt;/song&gt;.
	/// </summary>
	public class SongInfo : MediaInfo
	{
		/// <summary>
		/// Where a song is played from.
		/// </summary>
		public enum AudioTypes
		{
			/// <summary>A file stored on a media device.</summary>
			Stored,
			/// <summary>A stream of an online music service.</summary>
			Streamed
		}

		private string m_name = "";
		private string m_track = "";
		private string m_artist = "";
		private string m_genre = "";
		private string m_albumTitle = "";
		private AudioTypes m_type = AudioTypes.Stored;

		/// <summary>
		/// The album the song belongs to on the Director; 0 when not known.
		/// </summary>
		internal int AlbumId;

		public SongInfo()
		{
		}

		/// <summary>
		/// The song's title.
		/// </summary>
		public string Name
		{
			get { return m_name; }
			set { m_name = value ?? ""; }
		}

		/// <summary>
		/// The track number, as text ("" when not known).
		/// </summary>
		public string Track
		{
			get { return m_track; }
			set { m_track = value ?? ""; }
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

		/// <summary>
		/// The title of the song's album.
		/// </summary>
		public string AlbumTitle
		{
			get { return m_albumTitle; }
			set { m_albumTitle = value ?? ""; }
		}

		public AudioTypes Type
		{
			get { return m_type; }
			set { m_type = value; }
		}

		public override string ToString()
		{
			return m_name;
		}

		internal SongInfo Clone()
		{
			SongInfo song = new SongInfo();
			song.CopyCommon(this);
			song.m_name = m_name;
			song.m_track = m_track;
			song.m_artist = m_artist;
			song.m_genre = m_genre;
			song.m_albumTitle = m_albumTitle;
			song.m_type = m_type;
			song.AlbumId = AlbumId;
			return song;
		}

		#region Xml

		public override void FromXml(XmlNode node)
		{
			ReadCommon(node);
			Name = XmlConvert.ToText(node["name"]);
			Track = XmlConvert.ToText(node["track"]);
			Artist = XmlConvert.ToText(node["artist"]);
			Genre = XmlConvert.ToText(node["genre"]);
			AlbumTitle = XmlConvert.ToText(node["albumtitle"]);
			m_type = XmlConvert.ToText(node["type"]) == AudioTypes.Streamed.ToString() ? AudioTypes.Streamed : AudioTypes.Stored;
		}

		public override string ToXml(bool all)
		{
			return WriteElement("song", delegate(XmlWriter writer)
			{
				WriteCommon(writer, all);
				writer.WriteElementString("name", m_name);
				writer.WriteElementString("track", m_track);
				writer.WriteElementString("artist", m_artist);
				writer.WriteElementString("genre", m_genre);
				writer.WriteElementString("albumtitle", m_albumTitle);
				writer.WriteElementString("type", m_type.ToString());
			});
		}

		#endregion
	}
}
