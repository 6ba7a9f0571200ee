/*
 * Defines small data holders built from XML nodes. CategoryList wraps a name and returns it from
 * ToString. SongInfo fills each field from an optional child element, while ChannelData requires
 * all three of its children.
 */
namespace tunerXM
{
	public class CategoryList
	{
		private string m_Name;

		public CategoryList(string Name)
		{
			m_Name = Name;
		}

		/// <summary>
		/// Returns the stored name as given, including null.
		/// </summary>
		override public string ToString()
		{
			return(m_Name);
		}
	}

	public class SongInfo
	{
		/// <summary>
		/// Every child is optional, and a missing child leaves its field null. InnerText includes
		/// the text of any nested elements.
		/// </summary>
		public SongInfo(System.Xml.XmlNode channelNode)
		{
			System.Xml.XmlNode channelNameNode = channelNode.SelectSingleNode("artist");
			if(channelNameNode != null)
			{
				artist = channelNameNode.InnerText;
			}

			channelNameNode = channelNode.SelectSingleNode("title");
			if(channelNameNode != null)
			{
				title = channelNameNode.InnerText;
			}

			channelNameNode = channelNode.SelectSingleNode("category");
			if(channelNameNode != null)
			{
				category = channelNameNode.InnerText;
			}

			channelNameNode = channelNode.SelectSingleNode("name");
			if(channelNameNode != null)
			{
				name = channelNameNode.InnerText;
			}

			channelNameNode = channelNode.SelectSingleNode("channel");
			if(channelNameNode != null)
			{
				channel = channelNameNode.InnerText;
			}
		}
		public string artist;
		public string title;
		public string category;
		public string name;
		public string channel;
	}

	public class ChannelData
	{
		/// <summary>
		/// Every child is required. A missing channel, category or name element makes
		/// SelectSingleNode return null, which throws NullReferenceException here.
		/// </summary>
		public ChannelData(System.Xml.XmlNode channelNode)
		{
			channel = channelNode.SelectSingleNode("channel").InnerText;
			category = channelNode.SelectSingleNode("category").InnerText;
			name = channelNode.SelectSingleNode("name").InnerText;
		}
		public string channel;
		public string category;
		public string name;
	}
}
