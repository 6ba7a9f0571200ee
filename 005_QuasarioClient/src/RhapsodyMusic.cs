/*
 * Two media entry types, for playlists and stations, each carry an id and a display name. Equality
 * and hashing use only the id, so two entries with the same id and different names count as one in
 * sets and dictionaries. ToXml and FromXml round-trip both fields through child elements under a
 * root named after the class.
 */
using System.Xml;
using System.IO;

using log4net;

namespace Quasario.Client
{
	#region RhapsodyMusicInfo

    public class RhapsodyPlaylistInfo : MediaInfo
    {
        public string Name = "";

        public string PlaylistId = "";

        public RhapsodyPlaylistInfo()
        {
            // empty
        }

        /// <summary>
        /// The hash uses only PlaylistId, so entries that are equal always get the same hash.
        /// </summary>
        public override int GetHashCode()
        {
            // Concatenating with "" turns a null id into "", so GetHashCode does not throw on a
            // null id.
            string s = "" + PlaylistId;
            return s.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            RhapsodyPlaylistInfo info = obj as RhapsodyPlaylistInfo;
            // The name is ignored, and objects of any other type compare as not equal.
            return (info != null && info.PlaylistId == this.PlaylistId);
        }

        public override string ToString()
        {
            return Name;
        }

        #region Xml

        public override void FromXml(XmlNode node)
        {
            PlaylistId = XmlConvert.ToText(node["playlistId"]);
            Name = XmlConvert.ToText(node["name"]);
        }

        /// <summary>
        /// Writes the element names playlistId and name, the same names FromXml reads.
        /// </summary>
        public override string ToXml(bool all)
        {
            StringWriter stringWriter = new StringWriter();
            XmlTextWriter writer = new XmlTextWriter(stringWriter);
            // FromXml reads only the child elements and never checks this root name; the all flag
            // does not change the output.
            writer.WriteStartElement("RhapsodyPlaylistInfo");
            writer.WriteElementString("playlistId", this.PlaylistId);
            writer.WriteElementString("name", this.Name);
            writer.WriteEndElement();
            // Close flushes the writer, so the string below holds the complete element.
            writer.Close();
            return stringWriter.ToString();
        }
        #endregion

		public override string ImagePath
		{
			get
			{
                // Playlists have no image, so callers get null.
                return null;
			}
		}

        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
	}

	public class RhapsodyStationInfo : MediaInfo
	{
		public string Name = "";

        public string StationId = "";

		public RhapsodyStationInfo()
		{
			// empty
		}

		/// <summary>
		/// The hash uses only StationId, so entries that are equal hash the same.
		/// </summary>
		public override int GetHashCode()
		{
            string s = "" + StationId;
			return s.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			RhapsodyStationInfo info = obj as RhapsodyStationInfo;
			return (info != null && info.StationId == this.StationId);
		}

		public override string ToString()
		{
			return Name;
		}

		#region Xml
		/// <summary>
		/// Reads the same stationId and name child elements that ToXml writes.
		/// </summary>
		public override void FromXml(XmlNode node)
		{
			StationId = XmlConvert.ToText(node["stationId"]);
			Name = XmlConvert.ToText(node["name"]);
		}

		public override string ToXml(bool all)
		{
			StringWriter stringWriter = new StringWriter();
			XmlTextWriter writer = new XmlTextWriter(stringWriter);
			writer.WriteStartElement("RhapsodyStationInfo");
			writer.WriteElementString("stationId", this.StationId);
			writer.WriteElementString("name", this.Name);
			writer.WriteEndElement();
			writer.Close();
			return stringWriter.ToString();
		}
		#endregion

		public override string ImagePath
		{
			get
			{
				// Stations have no image, so callers get null.
				return null;
			}
		}

		private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
	}
	#endregion
}
