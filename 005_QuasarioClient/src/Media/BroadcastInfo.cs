using System.Xml;

namespace Quasario.Client
{
	/// <summary>
	/// A broadcast channel or station of a tuner; its Location is the channel or frequency. The
	/// Director keeps it as BROADCAST_AUDIO (AudioOnly) or BROADCAST_VIDEO media. XML:
	/// &lt;broadcast&gt;&lt;id/&gt;&lt;name/&gt;&lt;location/&gt;&lt;description/&gt;&lt;genre/&gt;&lt;audioonly/&gt;&lt;image/&gt;&lt;/broadcast&gt;.
	/// </summary>
	public class BroadcastInfo : MediaInfo
	{
		private string m_name = "";
		private string m_description = "";
		private string m_genre = "";
		private bool m_audioOnly;

		public BroadcastInfo()
		{
		}

		/// <summary>
		/// The channel's or station's name.
		/// </summary>
		public string Name
		{
			get { return m_name; }
			set { m_name = value ?? ""; }
		}

		public string Description
		{
			get { return m_description; }
			set { m_description = value ?? ""; }
		}

		public string Genre
		{
			get { return m_genre; }
			set { m_genre = value ?? ""; }
		}

		/// <summary>
		/// True for a radio station, false for a video channel.
		/// </summary>
		public bool AudioOnly
		{
			get { return m_audioOnly; }
			set { m_audioOnly = value; }
		}

		public override string ToString()
		{
			return m_name;
		}

		#region Xml

		public override void FromXml(XmlNode node)
		{
			ReadCommon(node);
			Name = XmlConvert.ToText(node["name"]);
			Description = XmlConvert.ToText(node["description"]);
			Genre = XmlConvert.ToText(node["genre"]);
			m_audioOnly = XmlConvert.ToBoolean(node["audioonly"]);
		}

		/// <summary>
		/// With all, the image as well.
		/// </summary>
		public override string ToXml(bool all)
		{
			return WriteElement("broadcast", delegate(XmlWriter writer)
			{
				WriteCommon(writer, all);
				writer.WriteElementString("name", m_name);
				writer.WriteElementString("description", m_description);
				writer.WriteElementString("genre", m_genre);
				writer.WriteElementString("audioonly", m_audioOnly ? "True" : "False");
			});
		}

		#endregion
	}
}
