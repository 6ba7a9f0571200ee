/*
 * Holds one media item's id, type, name, image path and metadata, mirrored as a "media" XML
 * fragment in Variable. The internal constructor writes that fragment from its arguments, and
 * FromXml reads it back, updating only the fields whose elements are present. Image loads the
 * picture from the stored path on first use and caches it.
 */
using System.Drawing;
using System.IO;
using System.Xml;
using Quasario.Client;

namespace Quasario.Designer.Controls
{
	
	public class MediaInfo
	{
		// For actions
		public int MediaID;
		
		// For all
		public string MediaType;
		public string Name;
		
		// For image
		private Image m_image;
		public string Variable;
		// metadata variable. 
		public string MetaData;

		private string m_path = "";


		internal MediaInfo(int id, string type, string name, string path, string metaData)
		{
			MediaID = id;
			MediaType = type;
			Name = name;
			MetaData = metaData;
			// A null path is stored as empty so that the Image getter's length check cannot fail.
			m_path = (path == null) ? "" : path;

			XmlTextWriter xmlWriter;
			StringWriter str;
			str = new StringWriter();
			xmlWriter = new XmlTextWriter(str);
			xmlWriter.WriteStartElement("media");

			xmlWriter.WriteElementString("type", type);
			xmlWriter.WriteElementString("id",id.ToString());
			xmlWriter.WriteElementString("name",name);
			xmlWriter.WriteElementString("image",path);
			xmlWriter.WriteElementString("metadata",metaData);
			
			xmlWriter.WriteEndElement();
			xmlWriter.Close();
			Variable = str.ToString();
		}


		public MediaInfo()
		{
		}


		public override string ToString()
		{
			return Name;
		}


		public void FromXml(string xml)
		{
			try
			{
				// Variable keeps the given XML even if parsing fails; any exception is swallowed,
				// and fields already read stay set.
				Variable= xml;
				System.Xml.XmlDocument doc = Quasario.Client.XmlConvert.CreateDocument(xml);
				if(doc != null)
				{
					System.Xml.XmlNode m = doc["media"];

					if(m["id"] != null) MediaID = System.Convert.ToInt32(m["id"].InnerText);
					if(m["type"] != null) MediaType = m["type"].InnerText;
					if(m["name"] != null) Name = m["name"].InnerText;
					if(m["image"] != null) m_path = m["image"].InnerText;
					if(m["metadata"] != null) MetaData = m["metadata"].InnerText;
				}
			}
			catch(System.Exception )
			{
			}
		}



		public Image Image
		{
			get
			{	
				// The image is loaded from the stored path's directory and file name; a null
				// result is tried again on the next read.
				if(m_image == null && m_path.Length > 0)
				{	
					m_image = C4System.Instance.FileManager.LoadImageOnController(Path.GetDirectoryName(m_path), Path.GetFileName(m_path));
				}

				return m_image;										
			}
		}
		
	}
}
