using System.Collections;
using System.Xml;

namespace Quasario.Client
{
	/// <summary>
	/// A playlist: songs of other albums, in order (a song may stand more than once). The Director
	/// keeps it as PLAYLIST media on the device that holds the playlists. XML:
	/// &lt;playlist&gt;&lt;id/&gt;&lt;title/&gt;&lt;songs&gt;&lt;song/&gt;...&lt;/songs&gt;&lt;/playlist&gt;.
	/// </summary>
	public class PlaylistInfo : MediaInfo
	{
		private string m_title = "";
		private readonly ArrayList m_songs = new ArrayList();

		public PlaylistInfo()
		{
		}

		/// <summary>
		/// The playlist an album of the playlist kind (AlbumInfo.PlayList) stands for: its id,
		/// title and songs.
		/// </summary>
		public PlaylistInfo(AlbumInfo album)
		{
			CopyCommon(album);
			m_title = album.Title;
			m_songs.AddRange(album.Songs);
		}

		public string Title
		{
			get { return m_title; }
			set { m_title = value ?? ""; }
		}

		/// <summary>
		/// The songs (SongInfo), in order.
		/// </summary>
		public ArrayList Songs
		{
			get { return m_songs; }
		}

		public override string ToString()
		{
			return m_title;
		}

		#region Xml

		public override void FromXml(XmlNode node)
		{
			ReadCommon(node);
			Title = node["title"] != null ? node["title"].InnerText : XmlConvert.ToText(node["name"]);
			m_songs.Clear();
			XmlNode songs = node["songs"];
			if (songs != null)
			{
				foreach (XmlNode songNode in songs.SelectNodes("song"))
				{
					SongInfo song = new SongInfo();
					song.FromXml(songNode);
					m_songs.Add(song);
				}
			}
		}

		/// <summary>
		/// With all, the songs as well.
		/// </summary>
		public override string ToXml(bool all)
		{
			return WriteElement("playlist", delegate(XmlWriter writer)
			{
				WriteCommon(writer, all);
				writer.WriteElementString("title", m_title);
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

		#endregion
	}
}
