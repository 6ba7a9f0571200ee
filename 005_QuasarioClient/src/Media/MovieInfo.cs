using System.Xml;

namespace Quasario.Client
{
	/// <summary>
	/// A movie (a DVD in a changer slot, a video file). XML:
	/// &lt;movie&gt;&lt;id/&gt;&lt;title/&gt;&lt;genre/&gt;&lt;description/&gt;&lt;cast/&gt;&lt;directors/&gt;&lt;rating/&gt;&lt;length/&gt;
	/// &lt;releasecompany/&gt;&lt;releasedate/&gt;&lt;movieid/&gt;&lt;location/&gt;&lt;image/&gt;&lt;/movie&gt;.
	/// </summary>
	public class MovieInfo : MediaInfo
	{
		private string m_title = "";
		private string m_genre = "";
		private string m_description = "";
		private string m_cast = "";
		private string m_directors = "";
		private string m_rating = "";
		private string m_length = "";
		private string m_releaseCompany = "";
		private string m_releaseDate = "";
		private string m_movieId = "";

		/// <summary>
		/// True once the movie's details were read from the online lookup service.
		/// </summary>
		public bool HasDetails;

		/// <summary>
		/// The lookup service's attribution ("{url}"), added to the Description by the movie
		/// editor; not kept with the movie.
		/// </summary>
		public string attribUrl = "";

		public MovieInfo()
		{
		}

		public string Title
		{
			get { return m_title; }
			set { m_title = value ?? ""; }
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

		/// <summary>
		/// The actors, as one text.
		/// </summary>
		public string Cast
		{
			get { return m_cast; }
			set { m_cast = value ?? ""; }
		}

		public string Directors
		{
			get { return m_directors; }
			set { m_directors = value ?? ""; }
		}

		public string Rating
		{
			get { return m_rating; }
			set { m_rating = value ?? ""; }
		}

		/// <summary>
		/// The running time, as text.
		/// </summary>
		public string Length
		{
			get { return m_length; }
			set { m_length = value ?? ""; }
		}

		/// <summary>
		/// The studio.
		/// </summary>
		public string ReleaseCompany
		{
			get { return m_releaseCompany; }
			set { m_releaseCompany = value ?? ""; }
		}

		public string ReleaseDate
		{
			get { return m_releaseDate; }
			set { m_releaseDate = value ?? ""; }
		}

		/// <summary>
		/// The movie's id at the online lookup service; "" when not looked up.
		/// </summary>
		public string MovieID
		{
			get { return m_movieId; }
			set { m_movieId = value ?? ""; }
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
			Genre = XmlConvert.ToText(node["genre"]);
			Description = XmlConvert.ToText(node["description"]);
			Cast = XmlConvert.ToText(node["cast"]);
			Directors = XmlConvert.ToText(node["directors"]);
			Rating = XmlConvert.ToText(node["rating"]);
			Length = XmlConvert.ToText(node["length"]);
			ReleaseCompany = XmlConvert.ToText(node["releasecompany"]);
			ReleaseDate = XmlConvert.ToText(node["releasedate"]);
			MovieID = XmlConvert.ToText(node["movieid"]);
		}

		/// <summary>
		/// With all, the image as well.
		/// </summary>
		public override string ToXml(bool all)
		{
			return WriteElement("movie", delegate(XmlWriter writer)
			{
				WriteCommon(writer, all);
				writer.WriteElementString("title", m_title);
				writer.WriteElementString("genre", m_genre);
				writer.WriteElementString("description", m_description);
				writer.WriteElementString("cast", m_cast);
				writer.WriteElementString("directors", m_directors);
				writer.WriteElementString("rating", m_rating);
				writer.WriteElementString("length", m_length);
				writer.WriteElementString("releasecompany", m_releaseCompany);
				writer.WriteElementString("releasedate", m_releaseDate);
				writer.WriteElementString("movieid", m_movieId);
			});
		}

		#endregion
	}
}
