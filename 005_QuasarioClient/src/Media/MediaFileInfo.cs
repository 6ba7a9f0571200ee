/*
 * Wraps one media file path: TagLib reads the tags and FileInfo supplies names. Title, Album,
 * Artist and Genre read the tag first and fall back to the file name, parent folder name, "Unknown
 * Artist" or "".
 */
using System;
using System.IO;
namespace Quasario.Client.Media
{
	class MediaFileInfo : IDisposable
	{
		public MediaFileInfo(string file)
		{
			m_fileInfo = new FileInfo(file);
			// TagLib.File.Create parses the file here, so a missing or unreadable file fails in
			// the constructor rather than in a property.
			m_file = TagLib.File.Create(file);
		}
		#region IDisposable Members
		public void Dispose()
		{
		}
		protected virtual void Dispose(bool disposing)
		{
		}

		#endregion

		private FileInfo m_fileInfo;
		private TagLib.File m_file;

		/// <summary>
		/// The tag's unsigned track number is cast to int, and 0 means no track is set.
		/// </summary>
		public int Track { get { return (int)m_file.Tag.Track; } }
		public string Title
		{
			get
			{
				string title = m_file.Tag.Title;
				if (!string.IsNullOrEmpty(title))
				{
					return title;
				}
				// For example, "01 Song.mp3" gives the title "01 Song".
				return Path.GetFileNameWithoutExtension(m_fileInfo.Name);
			}
		}
		public string Artist
		{
			get
			{
				string artist = m_file.Tag.FirstPerformer;
				if (!string.IsNullOrEmpty(artist))
				{
					return artist;
				}
				return "Unknown Artist";
			}
		}
		public string Album
		{
			get
			{
				string album = m_file.Tag.Album;
				if (!string.IsNullOrEmpty(album))
				{
					return album;
				}

				return m_fileInfo.Directory.Name;
			}
		}
		public string Genre
		{
			get
			{
				string genre = m_file.Tag.FirstGenre;
				if (!string.IsNullOrEmpty(genre))
				{
					return genre;
				}

				return "";
			}
		}

		public byte[] ImageBytes
		{
			get
			{
				if (m_file.Tag.Pictures.Length > 0)
				{
					// Only the first embedded picture is returned, as raw bytes; null when there
					// are none.
					return m_file.Tag.Pictures[0].Data.Data;
				}
				return null;
			}
		}
	}
}
